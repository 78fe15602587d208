using System;
using System.Data;

using Rallato.POAssist.Progress.TxCases;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// The practice case report: the treatment cases of every patient of the practice with their
	/// estimates, and the practice's totals.
	/// </summary>
	public class PracticeCaseReportBiz
	{
		public PracticeCaseReportBiz()
		{
		}

		#region Public methods
		/// <summary>
		/// Works out the report and shows it in a print preview.
		/// </summary>
		public void RunReport()
		{
			ReportPreview preview = new ReportPreview(GetReportData(), DateTime.Today.ToShortDateString());
			preview.ShowPreview();
		}

		/// <summary>
		/// One row a case of each patient that has cases, then a total row.
		/// </summary>
		public DataTable GetReportData()
		{
			DataTable table = PatientCaseReportBiz.NewCaseTable("Practice Treatment Cases", true);
			foreach (TreatmentCases cases in TxTreatmentPraticeLoader.LoadPraticeCasesByFilter(new TxTreatmentPraticeFilter(), null))
			{
				foreach (TxCase txCase in cases.AllCases)
					PatientCaseReportBiz.AddCaseRow(table, cases.PatientProgress.Patient, txCase);
			}
			PatientCaseReportBiz.AddTotalRow(table);
			return table;
		}
		#endregion
	}
}
