using System;
using Rallato.Shared.Nondb;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// Hands out connections to the database named by the setting Database/ConnectionString in
	/// Rallato.ini.
	/// </summary>
	public class Manager
	{
		public Connection CreateConnection()
		{
			return new Connection(RegFuncs.GetAppSettingsString("Database", "ConnectionString", ""));
		}
	}
}
