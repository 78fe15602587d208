using System;
using System.Data;

using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Shared.Legacy;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// The treatment case report: the planned procedures of one case of a patient by visit, with
	/// fee, primary and secondary insurance estimate and patient portion, and their totals.
	/// </summary>
	public class TreatmentCaseBiz
	{
		/// <summary>
		/// The module that runs the report.
		/// </summary>
		private EPelneroModule m_module;

		public TreatmentCaseBiz(EPelneroModule module)
		{
			m_module = module;
		}

		#region Public methods
		/// <summary>
		/// Works out the report of the case and shows it in a print preview; with no case, of all
		/// the patient's treatment-planned procedures.
		/// </summary>
		public void RunReport(Patient patient, TxCase txCase)
		{
			string subtitle = patient.Name_LFMP + "   " + (txCase == null ? "All planned procedures" : txCase.Description)
				+ "   " + DateTime.Today.ToShortDateString();
			ReportPreview preview = new ReportPreview(GetReportData(patient, txCase), subtitle);
			preview.ShowPreview();
		}

		/// <summary>
		/// One row a planned procedure of the case (all the patient's with a null case), then a
		/// total row; plan maximums as the planner's option says.
		/// </summary>
		public DataTable GetReportData(Patient patient, TxCase txCase)
		{
			DataTable table = new DataTable("Treatment Case");
			table.Columns.Add("Visit", typeof(string));
			table.Columns.Add("Code", typeof(string));
			table.Columns.Add("Tooth", typeof(string));
			table.Columns.Add("Surface", typeof(string));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("Fee", typeof(decimal));
			table.Columns.Add("Primary Ins.", typeof(decimal));
			table.Columns.Add("Secondary Ins.", typeof(decimal));
			table.Columns.Add("Patient Portion", typeof(decimal));

			InsuranceEstimator estimator = new InsuranceEstimator(null, patient.PatientId, txCase == null ? 0 : txCase.CaseId, PatientCaseReportBiz.PlanMaximumsOption());
			ProcGroupEstimator group = new ProcGroupEstimator(estimator);
			foreach (GuesProcedureRecord procedure in estimator.Procedures)
			{
				DataRow row = table.NewRow();
				row["Visit"] = procedure.TxCaseVistNumber > 0 ? procedure.TxCaseVistNumber.ToString() : "";
				row["Code"] = procedure.AdaCode;
				row["Tooth"] = procedure.RangeStart > 0 ? procedure.RangeStart.ToString() : "";
				row["Surface"] = SurfaceOf(patient, procedure.ProcedureId);
				row["Description"] = RallatoSysCache.ProcedureCodes.LookUpById(procedure.ProcCodeId).Description;
				row["Fee"] = procedure.Amount;
				row["Primary Ins."] = procedure.AmtPInsPaid;
				row["Secondary Ins."] = procedure.AmtSInsPaid;
				row["Patient Portion"] = ProcGroupEstimator.PatientPortion(procedure);
				table.Rows.Add(row);
			}

			DataRow total = table.NewRow();
			total["Description"] = "Total";
			total["Fee"] = group.TotalFee;
			total["Primary Ins."] = group.TotalPrimaryEstimate;
			total["Secondary Ins."] = group.TotalSecondaryEstimate;
			total["Patient Portion"] = group.TotalPatientPortion;
			table.Rows.Add(total);
			return table;
		}
		#endregion

		#region Private methods
		private static string SurfaceOf(Patient patient, int procedureId)
		{
			foreach (ProcedureContainer procedure in patient.Progress.Items.Procedures)
			{
				if (procedure.ProcedureId == procedureId)
					return procedure.Surface;
			}
			return "";
		}
		#endregion
	}
}
