using System;
using System.IO;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// The program's settings, kept in Rallato.ini in the program folder: sections in brackets,
	/// then key=value lines.
	/// </summary>
	public class RegFuncs
	{
		#region Public methods
		/// <summary>
		/// The value of key in section (both matched ignoring case), or defaultValue when the file,
		/// the section or the key is missing.
		/// </summary>
		public static string GetAppSettingsString(string section, string key, string defaultValue)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rallato.ini");
			if (!File.Exists(path))
				return defaultValue;
			bool inSection = false;
			foreach (string rawLine in File.ReadAllLines(path))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("["))
					inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
				else if (inSection && line.IndexOf('=') > 0
					&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return line.Substring(line.IndexOf('=') + 1).Trim();
			}
			return defaultValue;
		}
		#endregion
	}
}
