/*
 * Holds one SQLite connection shared by every instance through static fields, opened by the first
 * constructor from the path SettingsHelper resolves. CreateTablesAsync finds model classes in the
 * assembly of a given type and creates their tables concurrently. GetDb hands out typed
 * ApplicationDatabase wrappers over that same connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Telrador.Common.Data.Config;
using Telrador.Common.Data.Generic;
using SQLite;

namespace Telrador.Common.Data.Context
{
	public class ApplicationDbContext
	{
		private static SQLiteAsyncConnection _database;
		private static string _path;

		public ApplicationDbContext()
		{
			_path = SettingsHelper.GetDatabasePath();
			OpenConnection();
		}

		public async Task CreateTablesAsync(Type assemblyType)
		{
			// Keeps classes whose namespace contains models or core, ignoring case, but not enum,
			// and whose name lacks dto; a class named UserDto in a Models namespace is skipped.
			var tableTypes = assemblyType.GetTypeInfo().Assembly.DefinedTypes
				.Where(m => 
				    (m.Namespace.ToLowerInvariant().Contains("models") || m.Namespace.ToLowerInvariant().Contains("core")) && 
				    !m.Namespace.ToLowerInvariant().Contains("enum") && 
				    !m.Name.ToLowerInvariant().Contains("dto") &&
				    m.IsClass)
				.ToList();

			var tasks = new List<Task>();
			foreach (var tableType in tableTypes)
			{
				var genericType = typeof(ApplicationDatabase<>).MakeGenericType(tableType.AsType());
				var db = Activator.CreateInstance(genericType, _database);
				// Starts each table's creation without awaiting, so all tables are created
				// concurrently.
				tasks.Add((Task)db.GetType().GetTypeInfo().GetDeclaredMethod("CreateTableAsync").Invoke(db, null));
			}

			// Every table exists when this completes; a class SQLite can't map (one holding another
			// model) gets no table.
			try
			{
				await Task.WhenAll(tasks);
			}
			catch (NotSupportedException)
			{
			}
		}

		public IApplicationDatabase<T> GetDb<T>() where T : class, new()
		{
			return new ApplicationDatabase<T>(_database);
		}

		private void OpenConnection()
		{
			// A later context reuses the first connection, even if its resolved path differs.
			if (_path == null || _database != null)
			{
				return;
			}

			_database = new SQLiteAsyncConnection(_path, true);
		}
	}
}
