/*
 * Lazily resolves the database path through a registered function and caches it, so
 * SetResolveDatabasePathFunction must run before the first GetDatabasePath call.
 */
using System;

namespace Telrador.Common.Data.Config
{
	public static class SettingsHelper
	{
		private static string _databasePath;
		private static Func<string> _resolveDatabasePath;

		public static string GetDatabasePath()
		{
			if (_databasePath == null)
			{
				if (_resolveDatabasePath == null)
				{
					throw new Exception("Missing function for resolving database path!");
				}
				// Once a non-null path is cached, a resolver registered later has no effect; a
				// null result is resolved again on the next call.
				_databasePath = _resolveDatabasePath();
			}
			return _databasePath;
		}

		public static void SetResolveDatabasePathFunction(Func<string> resolveDatabasePathFunc)
		{
			_resolveDatabasePath = resolveDatabasePathFunc;
		}
	}
}
