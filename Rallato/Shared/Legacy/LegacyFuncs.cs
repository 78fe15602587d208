using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.PORep.Referral;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Functions of the old program, answered from the project's own tables where they hold the
	/// data; the others are in stubs/Legacy.
	/// </summary>
	public partial class LegacyFuncs
	{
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
