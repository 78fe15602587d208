using System;
using System.Data;

using Rallato.Controls.TxPresenter;
using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// The patient case report: each treatment case of a patient with its status, its planned
	/// procedures' fees, the insurance estimate and the patient portion, and their totals.
	/// </summary>
	public class PatientCaseReportBiz
	{
		public PatientCaseReportBiz()
		{
		}

		#region Public methods
		/// <summary>
		/// Works out the report for the patient and shows it in a print preview.
		/// </summary>
		public void RunReport(Patient patient)
		{
			ReportPreview preview = new ReportPreview(GetReportData(patient), patient.Name_LFMP + "   " + DateTime.Today.ToShortDateString());
			preview.ShowPreview();
		}

		/// <summary>
		/// One row a case of the patient, then a total row.
		/// </summary>
		public DataTable GetReportData(Patient patient)
		{
			DataTable table = NewCaseTable("Patient Treatment Cases", false);
			foreach (TxCase txCase in patient.Progress.TreatmentCases.AllCases)
				AddCaseRow(table, patient, txCase);
			AddTotalRow(table);
			return table;
		}
		#endregion

		#region Internal methods (shared with the practice report)
		/// <summary>
		/// The columns of a case list; withPatient puts the patient's name first.
		/// </summary>
		internal static DataTable NewCaseTable(string title, bool withPatient)
		{
			DataTable table = new DataTable(title);
			if (withPatient)
				table.Columns.Add("Patient", typeof(string));
			table.Columns.Add("Case", typeof(string));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("Status", typeof(string));
			table.Columns.Add("Procedures", typeof(int));
			table.Columns.Add("Fee", typeof(decimal));
			table.Columns.Add("Insurance", typeof(decimal));
			table.Columns.Add("Patient Portion", typeof(decimal));
			return table;
		}

		/// <summary>
		/// Adds the case with the estimate of its treatment-planned procedures.
		/// </summary>
		internal static void AddCaseRow(DataTable table, Patient patient, TxCase txCase)
		{
			ProcGroupEstimator group = new ProcGroupEstimator(new InsuranceEstimator(null, patient.PatientId, txCase.CaseId, PlanMaximumsOption()));
			DataRow row = table.NewRow();
			if (table.Columns.Contains("Patient"))
				row["Patient"] = patient.Name_LFM;
			row["Case"] = txCase.CaseId.ToString();
			row["Description"] = txCase.Description;
			short status = (short)txCase.Status;
			row["Status"] = status > 0 && status < TxCaseStatusRecord.CaseStatusStrLookup.Length ? TxCaseStatusRecord.CaseStatusStrLookup[status] : "";
			row["Procedures"] = group.Procedures.Count;
			row["Fee"] = group.TotalFee;
			row["Insurance"] = group.TotalPrimaryEstimate + group.TotalSecondaryEstimate;
			row["Patient Portion"] = group.TotalPatientPortion;
			table.Rows.Add(row);
		}

		/// <summary>
		/// Plan maximums used or not, as the planner's "Use Dental Plan Maximums" says.
		/// </summary>
		internal static GuesEnums.GuestimateOptions PlanMaximumsOption()
		{
			return TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.Value
				? GuesEnums.GuestimateOptions.usePlanMaximums : GuesEnums.GuestimateOptions.noPlanMaximums;
		}

		/// <summary>
		/// Adds a row "Total" with the sums of the count and money columns.
		/// </summary>
		internal static void AddTotalRow(DataTable table)
		{
			DataRow total = table.NewRow();
			total["Case"] = "Total";
			int procedures = 0;
			decimal fee = 0, insurance = 0, portion = 0;
			foreach (DataRow row in table.Rows)
			{
				procedures += (int)row["Procedures"];
				fee += (decimal)row["Fee"];
				insurance += (decimal)row["Insurance"];
				portion += (decimal)row["Patient Portion"];
			}
			total["Procedures"] = procedures;
			total["Fee"] = fee;
			total["Insurance"] = insurance;
			total["Patient Portion"] = portion;
			table.Rows.Add(total);
		}
		#endregion
	}
}
