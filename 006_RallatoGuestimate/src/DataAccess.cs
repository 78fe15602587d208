namespace Rallato.Guestimate
{
	using System;
	using Rallato.PORep.Misc.Guestimate;
	using Rallato.Persist;

	/// <summary>
	/// IDataAccess over the database, through the guesstimate records' own loaders; the estimator
	/// uses it when it is given no other.
	/// </summary>
	public class DataAccess : IDataAccess
	{
		/// <summary>
		/// The patient, or null when there is no such row.
		/// </summary>
		public PatRecord GetPatRecordByID(int patId)
		{
			PatRecord pat = new PatRecord(patId);
			return pat.PatId == 0 ? null : pat;
		}

		/// <summary>
		/// The patients covered, as primary or secondary, through the insured row.
		/// </summary>
		public EntityCollection PatRecordSelectByInsuredId(int InsuredId)
		{
			return new Rallato.Persist.Core.Manager().CreateConnection().GetEntities(typeof(PatRecord), "SelectByInsuredId", InsuredId, InsuredId);
		}

		/// <summary>
		/// The insured row, or null when there is none.
		/// </summary>
		public InsuredRecord InsuredRecordLoadInsByInsId(int insuredId)
		{
			return (InsuredRecord)First(InsuredRecord.LoadInsByInsId(insuredId));
		}

		/// <summary>
		/// The carrier of the plan, or null when there is none.
		/// </summary>
		public InsCarrierRecord InsCarrierRecordLoadInsByInsId(int InsPlanId)
		{
			return (InsCarrierRecord)First(InsCarrierRecord.LoadInsByInsId(InsPlanId));
		}

		public EntityCollection LoadClaimByGuarIdAndInsParty(int guarId, int InsPartyID, DateTime today, out EntityCollection guestimateProcedureCollection, out EntityCollection todaysProcedureCollection)
		{
			return GuesClaimAndProcedures.LoadClaimByGuarIdAndInsParty(null, guarId, InsPartyID, today, out guestimateProcedureCollection, out todaysProcedureCollection);
		}

		public EntityCollection Gues_da2RecordSelectByInsId(int InsId)
		{
			return Gues_da2Record.SelectByInsId(null, InsId);
		}

		public EntityCollection GetProceduresByGuarAndDate(int GuarId, DateTime Date)
		{
			return GuesProcedureRecord.GetProceduresByGuarAndDate(null, GuarId, Date);
		}

		public EntityCollection GetTxProceduresByGuar(int GuarId)
		{
			return GuesProcedureRecord.GetTxByGuar(null, GuarId);
		}

		public EntityCollection GetTxProceduresByCase(int PatientId, int CaseId)
		{
			return GuesProcedureRecord.GetProceduresByCaseId(null, PatientId, CaseId);
		}

		public EntityCollection LoadInsTab2ByInsTabId(int insTabId)
		{
			return InsTab2Record.LoadInsTab2ByInsTabId(null, insTabId);
		}

		public DateTime GetCurrentDate()
		{
			return DateTime.Today;
		}

		private static object First(EntityCollection rows)
		{
			return rows.Count == 0 ? null : rows[0];
		}
	}
}
