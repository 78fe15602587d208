using System;
using System.Collections;

using Rallato.PORep;
using Rallato.PORep.Practice;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.Entries.Procedures
{
	/// <summary>
	/// Charts new procedures for a patient: stores them and adds them to the patient's progress.
	/// </summary>
	public class ProcedureAdder
	{
		/// <summary>
		/// Creates one procedure per code, and per tooth for the codes charted on a tooth, in the
		/// given chart status with the fee of the patient's fee schedule. Unknown codes are passed
		/// over. Returns the procedures stored.
		/// </summary>
		public static ProcedureContainer[] CreateNewProcedures(string[] codes, Patient patient, string providerId,
			ERallatoToothNumber[] teeth, EChartStatus status)
		{
			ArrayList added = new ArrayList();
			if (teeth == null || teeth.Length == 0)
				teeth = new ERallatoToothNumber[] { ERallatoToothNumber.Mouth };
			// The stored schedule is zero-based, as the provider's (Provider.FeeScheduleId).
			short feeScheduleId = (short)(patient.FeeSchedule + 1);
			foreach (string code in codes)
			{
				ProcedureCodeRecord procCode = RallatoSysCache.ProcedureCodes.LookUpByADACode(code);
				if (procCode == null)
					continue;
				ERallatoToothNumber[] procTeeth = IsChartedOnTooth(procCode) ? teeth : new ERallatoToothNumber[] { ERallatoToothNumber.Mouth };
				decimal fee = new FeeScheduleRecord(procCode.CodeId, feeScheduleId).Amount;
				foreach (ERallatoToothNumber tooth in procTeeth)
				{
					ProcedureRecord rec = new ProcedureRecord();
					rec.ProcCodeId = procCode.CodeId;
					rec.ChartStatus = status;
					rec.ProviderId = providerId;
					rec.RangeStart = tooth;
					rec.RangeEnd = tooth;
					rec.Amount = fee;
					rec.Date = DateTime.Today;
					rec.CreateDate = DateTime.Now;
					if (status >= EChartStatus.TreatmentPlanned)
						rec.TpDate = DateTime.Today;
					ProcedureContainer procedure = new ProcedureContainer(rec);
					if (procedure.DbAdd(patient).Result == EDBResult.Success)
						added.Add(procedure);
				}
			}
			// The mouth repaints teeth on a refresh, not on the targeted add of a tooth procedure.
			if (added.Count > 0)
				patient.Progress.Items.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
			return (ProcedureContainer[])added.ToArray(typeof(ProcedureContainer));
		}

		private static bool IsChartedOnTooth(ProcedureCodeRecord procCode)
		{
			return procCode.TreatmentArea == EProcedureTreatmentArea.Tooth
				|| procCode.TreatmentArea == EProcedureTreatmentArea.Surface
				|| procCode.TreatmentArea == EProcedureTreatmentArea.RootFlag;
		}
	}
}
