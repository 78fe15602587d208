using System;
using System.Collections;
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
		#region Private data
		/// <summary>The settings of forms not loaded yet, applied when each one loads.</summary>
		private static Hashtable m_pendingSettings = new Hashtable();
		#endregion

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
			// A form not loaded yet gets its settings once it has loaded, so that the sizes kept
			// are not scaled again by the form's automatic scaling.
			System.Windows.Forms.Form form = item as System.Windows.Forms.Form;
			if (form != null && !form.Visible)
			{
				m_pendingSettings[form] = savedSettings;
				form.Load += new EventHandler(Form_Load);
				return;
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

		/// <summary>
		/// Keeps what the customizable gives for a layout (Layout_User) as the user's layout of the
		/// set under the name.
		/// </summary>
		public static void SaveLayout(int userId, ICustomizable item, string layoutSet, string layoutName)
		{
			object setting = item.GetSaveSetting(new CustomizationInfo(ECustomizationType.Layout_User));
			string path = GetLayoutPath(userId, layoutSet, layoutName);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream stream = File.Create(path))
			{
				new BinaryFormatter().Serialize(stream, setting);
			}
		}

		/// <summary>
		/// Hands the user's layout of the set to the customizable; false when there is no such layout.
		/// </summary>
		public static bool ApplyLayout(int userId, ICustomizable item, string layoutSet, string layoutName, ECustomizationType type)
		{
			string path = GetLayoutPath(userId, layoutSet, layoutName);
			if (!File.Exists(path))
				return false;
			object savedSettings;
			using (FileStream stream = File.OpenRead(path))
			{
				savedSettings = new BinaryFormatter().Deserialize(stream);
			}
			item.ApplyResourceSetting(new CustomizationInfo(type), savedSettings);
			return true;
		}

		/// <summary>
		/// The names of the user's layouts of the set, sorted.
		/// </summary>
		public static string[] GetLayoutNames(int userId, string layoutSet)
		{
			string folder = Path.GetDirectoryName(GetLayoutPath(userId, layoutSet, "x"));
			if (!Directory.Exists(folder))
				return new string[0];
			string[] names = Directory.GetFiles(folder, "*.cust");
			for (int i = 0; i < names.Length; i++)
				names[i] = Path.GetFileNameWithoutExtension(names[i]);
			Array.Sort(names, StringComparer.OrdinalIgnoreCase);
			return names;
		}

		/// <summary>
		/// Removes the user's layout of the set.
		/// </summary>
		public static void DeleteLayout(int userId, string layoutSet, string layoutName)
		{
			string path = GetLayoutPath(userId, layoutSet, layoutName);
			if (File.Exists(path))
				File.Delete(path);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Applies the settings kept for the form that has just loaded.
		/// </summary>
		private static void Form_Load(object sender, EventArgs e)
		{
			System.Windows.Forms.Form form = (System.Windows.Forms.Form)sender;
			form.Load -= new EventHandler(Form_Load);
			object savedSettings = m_pendingSettings[form];
			m_pendingSettings.Remove(form);
			((ICustomizable)form).ApplyResourceSetting(new CustomizationInfo(ECustomizationType.User), savedSettings);
		}

		private static string GetLayoutPath(int userId, string layoutSet, string layoutName)
		{
			return Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(GetPath(userId, "x")), "Layouts"),
				layoutSet), layoutName + ".cust");
		}

		private static string GetPath(int userId, string lookupKey)
		{
			return Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customization"),
				userId.ToString()), lookupKey + ".cust");
		}
		#endregion
	}
}
