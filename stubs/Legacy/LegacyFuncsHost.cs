// Stand-in for the old program's modules behind Rallato.Shared.Legacy.LegacyFuncs whose data this
// project does not read: prescriptions and questionnaires (TableNames.cs names RXPAT_DAT and the PQ_*
// tables, but no record class maps them and the schema has none) and the ledger's month-end close.
namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The members of LegacyFuncs whose data lives in the old program: they answer "none".
	/// </summary>
	public partial class LegacyFuncs
	{
		/// <summary>
		/// No prescriptions are kept here: false.
		/// </summary>
		public static bool DoesPatientHaveRx(int patientId)
		{
			return false;
		}

		/// <summary>
		/// No questionnaires are kept here: false.
		/// </summary>
		public static bool DoesPatientHaveQuestionaire(int patientId)
		{
			return false;
		}

		/// <summary>
		/// No month-end close is recorded here: DateTime.MinValue.
		/// </summary>
		public static System.DateTime LastMonthEndCloseDate()
		{
			return System.DateTime.MinValue;
		}
	}
}
