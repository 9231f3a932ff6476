/*
 * Wraps a sqlite-net connection with per-type create, read, update and delete operations, keyed by
 * a Guid primary key. Adds and updates both go through SaveAsync, which reads the key by
 * reflection and updates the row when one with that id exists. Otherwise it assigns a new Guid if
 * the key is empty, then inserts. Bulk add and delete stop issuing calls after the first one
 * reports false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Telrador.Common.Data.Helpers;
using SQLite;

namespace Telrador.Common.Data.Generic
{
	public interface IApplicationDatabase<T> where T : class, new()
	{
		Task<bool> AddAsync(T item);
		Task<bool> AddMultipleAsync(List<T> list);
		Task<bool> DeleteAllAsync(List<T> list = null);
		Task<bool> DeleteAsync(T item);
		Task<List<T>> GetAllAsync();
		Task<T> GetByIdAsync(Guid id);
		Task<T> GetFirstAsync();
		Task<bool> UpdateAsync(T item);
	}

	public class ApplicationDatabase<T> : IApplicationDatabase<T>
		where T : class, new()
	{
		private readonly string _primaryKeyIndentifier = "Id";
		private readonly string _tableName;
		private SQLiteAsyncConnection _database;
		private string _currentPrimaryKeyIndentifier = "Id";

		public ApplicationDatabase()
		{
		}

		public ApplicationDatabase(SQLiteAsyncConnection sqliteConnection)
		{
			// The class name doubles as the table name in the raw query of GetByIdAsync; the
			// parameterless constructor leaves both this and the connection null.
			_tableName = typeof(T).Name;
			_database = sqliteConnection;
		}

		public Task<bool> AddAsync(T item)
		{
			return SaveAsync(item);
		}

		public async Task<bool> AddMultipleAsync(List<T> list)
		{
			var result = true;
			if (list != null && list.Count > 0)
			{
				foreach (var item in list)
				{
					// After the first failure the remaining items are skipped and false is
					// returned; a null or empty list yields true.
					if (result)
					{
						result = await AddAsync(item);
					}
				}
			}
			return result;
		}

		public async Task<bool> DeleteAllAsync(List<T> list = null)
		{
			var result = true;
			// With no list given, every row is loaded first and then deleted one at a time.
			list = list ?? await GetAllAsync();

			foreach (var item in list)
			{
				if (result)
				{
					result = await DeleteAsync(item);
				}
			}
			return result;
		}

		public async Task<bool> DeleteAsync(T item)
		{
			// Succeeds only if at least one row was removed.
			return await _database.DeleteAsync(item) > 0;
		}

		public Task<List<T>> GetAllAsync()
		{
			return _database.Table<T>().ToListAsync();
		}

		public async Task<T> GetByIdAsync(Guid id)
		{
			return (await _database.QueryAsync<T>($"SELECT * FROM [{_tableName}] WHERE [{GetPrimaryKeyIndentifierName()}] = ?", id)).FirstOrDefault();
		}

		public async Task<T> GetFirstAsync()
		{
			// With no connection, CreateTableAsync does nothing and the second check returns null.
			if (_database?.Table<T>() == null)
			{
				await CreateTableAsync();
				if (_database?.Table<T>() == null)
				{
					return null;
				}
			}
			return await _database.Table<T>().FirstOrDefaultAsync();
		}

		public Task<bool> UpdateAsync(T item)
		{
			return SaveAsync(item);
		}

		private async Task<CreateTableResult?> CreateTableAsync()
		{
			// Also invoked by name through reflection from ApplicationDbContext.CreateTablesAsync,
			// so renaming it breaks table creation there.
			return _database == null ? null : await _database.CreateTableAsync<T>();
		}

		private Guid GetId(T item)
		{
			// A missing key property or null value makes GetProperty return an empty string, and
			// ToGuid then gives a fresh random Guid, not Guid.Empty.
			return GetProperty(item, GetPrimaryKeyIndentifierName()).ToGuid();
		}

		private string GetPrimaryKeyIndentifierName()
		{
			// The PrimaryKey attribute lookup runs only when the cached name is null; the name
			// falls back to Id.
			_currentPrimaryKeyIndentifier = _currentPrimaryKeyIndentifier ?? (typeof(T).GetRuntimeProperties()
				.FirstOrDefault(prop => prop.IsDefined(typeof(PrimaryKeyAttribute)))?.Name);
			return _currentPrimaryKeyIndentifier ?? _primaryKeyIndentifier;
		}

		private string GetProperty(T item, string propertyName)
		{
			try
			{
				return item.GetType().GetRuntimeProperty(propertyName).GetValue(item).ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}

		private async Task<bool> SaveAsync(T item)
		{
			var id = GetId(item);

			int result;
			// An id that is set but has no matching row is inserted with that id unchanged.
			if (id != Guid.Empty && await GetByIdAsync(id) != null)
			{
				result = await _database.UpdateAsync(item);
			}
			else
			{
				if (id == Guid.Empty)
				{
					// Mutates the caller's item, so it carries its new key after the insert.
					SetId(item, Guid.NewGuid());
				}
				result = await _database.InsertAsync(item);
			}
			return result > 0;
		}

		private void SetId(T item, object value)
		{
			SetProperty(item, GetPrimaryKeyIndentifierName(), value);
		}

		private void SetProperty(T item, string propertyName, object value)
		{
			// Unlike GetProperty, a missing property throws here.
			item.GetType().GetRuntimeProperty(propertyName).SetValue(item, value);
		}
	}
}
