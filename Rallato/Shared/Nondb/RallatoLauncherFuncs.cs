using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// Starts the sibling programs from the programs' folder and opens the help addresses.
	/// </summary>
	public class RallatoLauncherFuncs
	{
		#region Public enums
		/// <summary>
		/// The help addresses of the Help menu, each a key of section HelpURL in Rallato.ini.
		/// </summary>
		public enum EHelpURLType
		{
			Knowledgebase,
			OnDemand,
			Enhancement
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Starts &lt;General/Exepath&gt;exe with the arguments; true when a process was started.
		/// </summary>
		public static bool LaunchPelneroApp(string exe, string args)
		{
			string path = RegFuncs.GetPelneroExePath() + exe;
			if (!File.Exists(path))
				return false;
			try
			{
				ProcessStartInfo info = new ProcessStartInfo(path, args);
				info.UseShellExecute = false;
				info.WorkingDirectory = RegFuncs.GetPelneroExePath();
				return Process.Start(info) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Opens the address that Rallato.ini gives for this kind of help.
		/// </summary>
		public static void LaunchHelpURL(EHelpURLType type)
		{
			string url = RegFuncs.GetAppSettingsString("HelpURL", type.ToString(), "");
			if (url.Length == 0)
			{
				MessageBox.Show("No address is set for " + type.ToString() + " (section HelpURL of Rallato.ini).", "Help");
				return;
			}
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to open " + url + ": " + ex.Message, "Help");
			}
		}

		/// <summary>
		/// Starts the link program.
		/// </summary>
		public static void LaunchPelneroLink()
		{
			LaunchPelneroApp("PelneroLink.exe", "");
		}

		/// <summary>
		/// Whether the patient education program is in the programs' folder.
		/// </summary>
		public static bool IsPatientEducationInstalled()
		{
			return File.Exists(RegFuncs.GetPelneroExePath() + "Pated.exe");
		}

		/// <summary>
		/// Starts the patient education program.
		/// </summary>
		public static bool LaunchPatientEducation(string exe, string args)
		{
			return LaunchPelneroApp(exe, args);
		}
		#endregion
	}
}
