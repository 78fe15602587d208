using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rallato.Customizer
{
	/// <summary>
	/// Keeps each user's settings of a customizable in the file
	/// Customization\&lt;user id&gt;\&lt;LookupKey&gt;.cust in the program folder.
	/// </summary>
	public class Customization
	{
		#region Public methods
		/// <summary>
		/// Hands the user's saved settings to the customizable; does nothing when none were saved.
		/// </summary>
		public static void Apply(int userId, ICustomizable item)
		{
			string path = GetPath(userId, item.LookupKey);
			if (!File.Exists(path))
				return;
			object savedSettings;
			using (FileStream stream = File.OpenRead(path))
			{
				savedSettings = new BinaryFormatter().Deserialize(stream);
			}
			item.ApplyResourceSetting(new CustomizationInfo(ECustomizationType.User), savedSettings);
		}

		/// <summary>
		/// Keeps the settings the customizable gives for the user, unless it skips the save; a null
		/// setting removes what was kept.
		/// </summary>
		public static void Save(int userId, ICustomizable item)
		{
			CustomizationInfo info = new CustomizationInfo(ECustomizationType.User);
			if (item.SkipSave(info))
				return;
			object setting = item.GetSaveSetting(info);
			string path = GetPath(userId, item.LookupKey);
			if (setting == null)
			{
				if (File.Exists(path))
					File.Delete(path);
				return;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream stream = File.Create(path))
			{
				new BinaryFormatter().Serialize(stream, setting);
			}
		}
		#endregion

		#region Private methods
		private static string GetPath(int userId, string lookupKey)
		{
			return Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customization"),
				userId.ToString()), lookupKey + ".cust");
		}
		#endregion
	}
}
