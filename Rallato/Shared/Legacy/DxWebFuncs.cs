using System;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The old program's functions of the web referral service.
	/// </summary>
	public class DxWebFuncs
	{
		/// <summary>
		/// Opens the dialog that sends the patient's referral over the web.
		/// </summary>
		public static void LaunchSendReferralViaDxWebDlg(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "sending a referral over the web", patientId);
		}
	}
}
