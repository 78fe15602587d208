using System;
using System.Windows.Forms;

using Rallato.Common;
using Rallato.Shared.Legacy;
using Rallato.SmartUpdate;

namespace Rallato.Chart
{
	public partial class ChartForm
	{
		#region Fields
		private int m_startupPatientId = 0;
		#endregion

		/// <summary>
		/// Starts the chart, as the planner does: update check, error log, sign-in and the chart
		/// right through the splash startup, then the patient of the /ID argument once it has loaded.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (SmartUpdateDlg.CheckForUpdates(0) == 1)
				return;

			GenericErrorLog myErrorLogger = new GenericErrorLog("Chart");
			try
			{
				ChartForm appForm = (ChartForm)Rallato.Splash.Startup.LaunchForm(
					EPelneroModule.Chart,
					Password.EPermission.Chart,
					typeof(ChartForm),
					args);
				if (appForm != null)
				{
					appForm.SetStartupPatientOnLoad(ProcessCommandLine(args));
					Application.Run(appForm);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error launching Chart : " + ex.Message);
				MessageBox.Show("Unable to launch Chart.\n If the problem persists please contact Pelnero Support.", "Pelnero Dental Systems, Inc.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			myErrorLogger.Dispose();
		}

		/// <summary>
		/// The patient id of the last /ID argument ("/ID42" or "/ID 42"); 0 when there is none or
		/// it is no number.
		/// </summary>
		static int ProcessCommandLine(string[] args)
		{
			for (int i = args.Length - 1; i >= 0; i--)
			{
				string cmdLine = args[i].Trim();
				if (string.Compare("/ID", 0, cmdLine, 0, 3, true) != 0)
					continue;
				string id = (cmdLine.Length == 3 && i + 1 < args.Length) ? args[i + 1] : cmdLine.Substring(3);
				int patientID;
				return int.TryParse(id, out patientID) ? patientID : 0;
			}
			return 0;
		}

		/// <summary>
		/// Selects the patient once the form has loaded (its Load blanks the patient's name and
		/// provider), as a later selection is made.
		/// </summary>
		private void SetStartupPatientOnLoad(int patientId)
		{
			m_startupPatientId = patientId;
			Load += new EventHandler(ChartForm_StartupPatientLoad);
		}

		private void ChartForm_StartupPatientLoad(object sender, EventArgs e)
		{
			SetStartupPatient(m_startupPatientId);
		}
	}
}
