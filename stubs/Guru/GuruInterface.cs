// Stand-in for the Guru patient education viewer's interface (Guru.GuruInterface), which is outside code
// and not installed here: MVIsInstalled reports it not installed, so the chart shows its install prompt.
// Used only by the chart: compiled by 001_RallatoChart/Chart.csproj.
using System;

namespace Guru
{
	/// <summary>
	/// The Guru viewer's calls the chart makes; the viewer is not installed.
	/// </summary>
	public class GuruInterface
	{
		/// <summary>
		/// Install status of the viewer.
		/// </summary>
		public enum DXM_STATUS
		{
			DXM_STATUS_NOT_INSTALLED = 0,
			DXM_STATUS_INSTALL = 1
		}

		/// <summary>
		/// Result of starting the viewer.
		/// </summary>
		public enum E_MV_ERROR
		{
			MV_SUCCESS = 0,
			MV_NOT_INSTALLED = 1
		}

		/// <summary>
		/// The patient handed to the viewer.
		/// </summary>
		public class MVPatientData
		{
			public string LastName;
			public string FirstName;
			public string MiddleName;
			public string ID;
			public string Directory;
		}

		/// <summary>
		/// The viewer is not installed.
		/// </summary>
		public static int MVIsInstalled()
		{
			return (int)DXM_STATUS.DXM_STATUS_NOT_INSTALLED;
		}

		/// <summary>
		/// The viewer cannot start: it is not installed.
		/// </summary>
		public static E_MV_ERROR MVStart(IntPtr hWnd, string commandLine, uint flags)
		{
			return E_MV_ERROR.MV_NOT_INSTALLED;
		}

		/// <summary>
		/// Nothing to send the patient to.
		/// </summary>
		public static void MVSendPatient(MVPatientData patient)
		{
		}
	}
}
