using System;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The old program's referral functions.
	/// </summary>
	public class ReferralFuncs
	{
		/// <summary>
		/// Opens the dialog of the patient's referrals.
		/// </summary>
		public static void LaunchPatientNameReferralDlg(int patientId)
		{
			LegacyHost.Ask(IntPtr.Zero, "the patient's referrals", patientId);
		}
	}
}
