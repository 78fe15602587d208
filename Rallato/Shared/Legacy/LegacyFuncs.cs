using System;
using System.Text;
using System.Windows.Forms;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.PORep.Referral;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The old program's functions the modules call. What the project's tables hold is shown from
	/// them; the old program's own modules are asked of LegacyHost.
	/// </summary>
	public partial class LegacyFuncs
	{
		#region Public methods
		/// <summary>
		/// Lists the patient's appointments by date and time.
		/// </summary>
		public static void ShowOtherAppointmentsList(int patientId)
		{
			StringBuilder text = new StringBuilder();
			ApptRecord[] appts = (ApptRecord[])ApptRecord.GetAppointmentsForPatient(patientId).ToArray(typeof(ApptRecord));
			DateTime[] dates = new DateTime[appts.Length];
			for (int i = 0; i < appts.Length; i++)
				dates[i] = appts[i].ApptDate;
			Array.Sort(dates, appts);
			foreach (ApptRecord appt in appts)
				text.Append(appt.DateTimeString + "   " + appt.ProviderId + Environment.NewLine);
			if (text.Length == 0)
				text.Append("The patient has no appointments.");
			MessageBox.Show(text.ToString(), "Other Appointments");
		}

		/// <summary>
		/// Shows the patient's medical alerts; true when they were changed.
		/// </summary>
		public static bool DisplayMedAlerts(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "the medical alerts", patientId);
			return false;
		}

		/// <summary>
		/// Sets up the patient's alerts; true when they were changed.
		/// </summary>
		public static bool SetupPatientAlert(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "the patient alert setup", patientId);
			return false;
		}

		/// <summary>
		/// Pops up the patient's alerts meant for the display area.
		/// </summary>
		public static void PopupPatientAlert(IntPtr owner, int patientId, EPatientAlertDisplayAreas area)
		{
			LegacyHost.Note("the patient alerts of area " + area.ToString(), patientId);
		}

		/// <summary>
		/// Tells the other running modules which patient this one shows.
		/// </summary>
		public static void UpdateDdePatient(Form form, int patientId, string name)
		{
			LegacyHost.Note("the patient shown by " + form.Text, patientId);
		}

		/// <summary>
		/// Prints a quick label of the patient.
		/// </summary>
		public static void PrintQuickLabel(IntPtr owner, int patientId, EPelneroModule module)
		{
			LegacyHost.Ask(owner, "a quick label (from " + module.ToString() + ")", patientId);
		}

		/// <summary>
		/// Shows the continuing care (recall) of the guarantor's family.
		/// </summary>
		public static void CreateRecallDisplay(IntPtr owner, int guarantorId)
		{
			LegacyHost.Ask(owner, "the continuing care display of guarantor", guarantorId);
		}

		/// <summary>
		/// Prints the referral recap report of the patient.
		/// </summary>
		public static void ReferralRecapReport(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "the referral recap report", patientId);
		}

		/// <summary>
		/// Prints the referral slip of the patient.
		/// </summary>
		public static void ReferralSlipReport(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "the referral slip", patientId);
		}

		/// <summary>
		/// Opens the patient's clinical record.
		/// </summary>
		public static void LaunchClinicalRecord(IntPtr owner, int patientId)
		{
			LegacyHost.Ask(owner, "the clinical record", patientId);
		}
		#endregion

		#region Patient status
		/// <summary>
		/// True when the patient was referred by or to someone.
		/// </summary>
		public static bool DoesPatientHaveReferral(int patientId)
		{
			return ReferralActsRecord.LoadAllReferralForPatientByType(null, patientId, EProviderReferralType.By).Count > 0
				|| ReferralActsRecord.LoadAllReferralForPatientByType(null, patientId, EProviderReferralType.To).Count > 0;
		}

		/// <summary>
		/// True when the patient has a treatment case.
		/// </summary>
		public static bool DoesPatientHaveTreatmentPlan(int patientId)
		{
			return TxCaseRecord.LoadByPatientId(patientId).Count > 0;
		}

		/// <summary>
		/// True when the patient has a perio exam.
		/// </summary>
		public static bool DoesPatientHavePerio(int patientId)
		{
			return PerioRecord.LoadAllForPatient(patientId).Count > 0;
		}
		#endregion
	}
}
