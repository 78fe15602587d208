/*
 * Declares the reads that guestimate code needs: patient, insured and carrier records, claims,
 * procedures, and the current date.
 */
namespace Rallato.Guestimate
{
	using System;
	using Rallato.PORep.Misc.Guestimate;
	using Rallato.Persist;
	
	public interface IDataAccess
	{
		Rallato.PORep.Misc.Guestimate.PatRecord GetPatRecordByID(int patId);
		EntityCollection PatRecordSelectByInsuredId(int InsuredId);
		InsuredRecord InsuredRecordLoadInsByInsId(int insuredId);
		InsCarrierRecord InsCarrierRecordLoadInsByInsId(int InsPlanId);
		/// <summary>
		/// Besides the returned collection, this method hands back two procedure collections
		/// through out parameters.
		/// </summary>
		EntityCollection LoadClaimByGuarIdAndInsParty(int guarId, int InsPartyID, DateTime today, out EntityCollection guestimateProcedureCollection, out EntityCollection todaysProcedureCollection);
		EntityCollection Gues_da2RecordSelectByInsId(int InsId);
		EntityCollection GetProceduresByGuarAndDate(int GuarId, DateTime Date);
		EntityCollection GetTxProceduresByGuar(int GuarId);
		EntityCollection GetTxProceduresByCase(int PatientId, int CaseId);
		EntityCollection LoadInsTab2ByInsTabId(int insTabId);
		/// <summary>
		/// The date comes through the interface, so each implementation decides what today is.
		/// </summary>
		DateTime GetCurrentDate();
	}
}
