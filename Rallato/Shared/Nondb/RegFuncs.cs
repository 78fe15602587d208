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

		/// <summary>
		/// The value of key in section read as a number, or defaultValue when it is missing or no
		/// number.
		/// </summary>
		public static int GetAppSettingsInt(string section, string key, int defaultValue)
		{
			int value;
			if (int.TryParse(GetAppSettingsString(section, key, ""), out value))
				return value;
			return defaultValue;
		}

		/// <summary>
		/// A setting of the old program's INI sections (LEDGER, ...), kept in the same file.
		/// </summary>
		public static string GetInfString(string section, string key, string defaultValue)
		{
			return GetAppSettingsString(section, key, defaultValue);
		}

		/// <summary>
		/// The folder of the patient photos, General/PatientPicturePath; the program folder when
		/// unset.
		/// </summary>
		public static string GetPatientPicturePath()
		{
			return GetAppSettingsString("General", "PatientPicturePath", AppDomain.CurrentDomain.BaseDirectory);
		}

		/// <summary>
		/// Writes key=value into section, adding the key or the section when missing.
		/// </summary>
		public static void WriteAppSettings(string section, string key, int value)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rallato.ini");
			System.Collections.ArrayList lines = new System.Collections.ArrayList();
			if (File.Exists(path))
				lines.AddRange(File.ReadAllLines(path));
			int sectionAt = -1;
			int insertAt = lines.Count;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = ((string)lines[i]).Trim();
				if (line.StartsWith("["))
				{
					if (sectionAt >= 0)
						break;
					if (string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
						sectionAt = i;
				}
				else if (sectionAt >= 0 && line.IndexOf('=') > 0
					&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					lines[i] = key + "=" + value;
					File.WriteAllLines(path, (string[])lines.ToArray(typeof(string)));
					return;
				}
				if (sectionAt >= 0 && line.Length > 0)
					insertAt = i + 1;
			}
			if (sectionAt < 0)
			{
				lines.Add("[" + section + "]");
				insertAt = lines.Count;
			}
			lines.Insert(insertAt, key + "=" + value);
			File.WriteAllLines(path, (string[])lines.ToArray(typeof(string)));
		}
		#endregion
	}
}
