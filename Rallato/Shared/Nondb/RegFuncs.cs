using System;
using System.Collections.Generic;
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
			string path = IniPath;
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

		/// <summary>
		/// The value of key in section read as an integer, or defaultValue when it is missing or
		/// not a number.
		/// </summary>
		public static int GetAppSettingsInt(string section, string key, int defaultValue)
		{
			int value;
			if (int.TryParse(GetAppSettingsString(section, key, null), out value))
				return value;
			return defaultValue;
		}

		/// <summary>
		/// A setting of the old program's INF sections (LEDGER, ...), kept in the same file.
		/// </summary>
		public static string GetInfString(string section, string key, string defaultValue)
		{
			return GetAppSettingsString(section, key, defaultValue);
		}

		/// <summary>
		/// Stores value under key in section, adding the key (and the section) when missing.
		/// </summary>
		public static void WriteAppSettings(string section, string key, int value)
		{
			WriteAppSettings(section, key, value, true);
		}

		/// <summary>
		/// Stores value under key in section. A missing key is added only when createIfMissing is set.
		/// </summary>
		public static void WriteAppSettings(string section, string key, int value, bool createIfMissing)
		{
			string path = IniPath;
			List<string> lines = new List<string>();
			if (File.Exists(path))
				lines.AddRange(File.ReadAllLines(path));
			string newLine = key + "=" + value.ToString();
			int sectionEnd = -1;
			bool inSection = false;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("["))
				{
					inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
					if (inSection)
						sectionEnd = i + 1;
				}
				else if (inSection)
				{
					if (line.IndexOf('=') > 0
						&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
					{
						lines[i] = newLine;
						File.WriteAllLines(path, lines.ToArray());
						return;
					}
					if (line.Length > 0)
						sectionEnd = i + 1;
				}
			}
			if (!createIfMissing)
				return;
			if (sectionEnd < 0)
			{
				lines.Add("[" + section + "]");
				sectionEnd = lines.Count;
			}
			lines.Insert(sectionEnd, newLine);
			File.WriteAllLines(path, lines.ToArray());
		}

		/// <summary>
		/// The folder of the programs, ending in a separator: General/Exepath, or the folder of
		/// this program when that is empty.
		/// </summary>
		public static string GetPelneroExePath()
		{
			return WithSeparator(GetAppSettingsString("General", "Exepath", ""), AppDomain.CurrentDomain.BaseDirectory);
		}

		/// <summary>
		/// The folder of the patients' pictures, ending in a separator: General/PatientPicturePath,
		/// or the programs' folder when that is empty.
		/// </summary>
		public static string GetPatientPicturePath()
		{
			return WithSeparator(GetAppSettingsString("General", "PatientPicturePath", ""), GetPelneroExePath());
		}
		#endregion

		#region Private methods
		private static string IniPath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rallato.ini"); }
		}

		private static string WithSeparator(string folder, string defaultFolder)
		{
			if (folder == null || folder.Length == 0)
				folder = defaultFolder;
			if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !folder.EndsWith("\\"))
				folder += Path.DirectorySeparatorChar;
			return folder;
		}
		#endregion
	}
}
