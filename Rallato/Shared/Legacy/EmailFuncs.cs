using System;
using Rallato.PORep.Misc.SelectPatient;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The old program's e-mail functions.
	/// </summary>
	public class EmailFuncs
	{
		/// <summary>
		/// Opens a message to the patient from the provider.
		/// </summary>
		public static void SendPatientEMail(IntPtr owner, int patientId, string providerId, EPelneroModule module, EPatientAlertDisplayAreas area)
		{
			LegacyHost.Ask(owner, "an e-mail from provider " + providerId + " (from " + module.ToString() + ")", patientId);
		}

		/// <summary>
		/// Opens a message to the patient.
		/// </summary>
		public static void SendPatientEMail(IntPtr owner, SelectPatientRecord patient, EPelneroModule module, EPatientAlertDisplayAreas area)
		{
			LegacyHost.Ask(owner, "an e-mail (from " + module.ToString() + ")", patient.Patientid);
		}
	}
}
