/*
 * The planner's own dialogs and reports (005) over the sample rows: fee schedules 1 and 2, Anna's
 * (patient 1) case 1 and Carl's (patient 3) case 2. The fee test makes its own patient.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Progress;
using Rallato.RptArchitect.TxPlanner;
using Rallato.Shared.Legacy;
using Rallato.TxPlanner;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Three checks call the planner's code directly: UpdateFeesForm.UpdateFees on a fresh
	/// patient's procedures, the TreatmentCaseBiz and PracticeCaseReportBiz tables for Anna's first
	/// case, and ReportPreview's private ColumnWidths against measured text. Procedure inserts one
	/// procedure row and returns its id for the fee check. The tests share only the database, and
	/// the fee test adds rows to it on each run.
	/// </summary>
	public class TxPlannerTests
	{
		[Fact]
		public void PlannedFeesAreUpdatedFromThePatientsFeeSchedule()
		{
			PatientRecord record = new PatientRecord();
			record.FirstName = "Fee";
			record.LastName = "Test";
			record.FeeSchedule = 1;
			Assert.True(record.Save());
			int planned = Procedure(record.PatientId, EChartStatus.TreatmentPlanned, 150);
			int completed = Procedure(record.PatientId, EChartStatus.Completed, 150);
			Patient patient = new Patient(record.PatientId);

			// The result counts changed procedures: only the treatment-planned one is repriced
			// (150 to 140), the completed one keeps 150, and a second call finds nothing left,
			// returning 0.
			Assert.Equal(1, UpdateFeesForm.UpdateFees(patient));
			Assert.Equal(140m, new ProcedureRecord(planned).Amount);
			Assert.Equal(150m, new ProcedureRecord(completed).Amount);
			Assert.Equal(0, UpdateFeesForm.UpdateFees(patient));
		}

		[Fact]
		public void CaseReportHoldsTheCasesProceduresWithEstimatesAndTotals()
		{
			Patient anna = new Patient(1);
			TxCase txCase = anna.Progress.TreatmentCases.AllCases[0];
			DataTable table = new TreatmentCaseBiz(EPelneroModule.TxPlanner).GetReportData(anna, txCase);
			// Three procedure rows come first and the total row is last, so Rows[3] holds the
			// sums, where a fee of 1480 less 600 from primary insurance leaves 880 for the
			// patient.
			Assert.Equal(4, table.Rows.Count);
			Assert.Equal("D1110", table.Rows[0]["Code"]);
			Assert.Equal(100m, table.Rows[0]["Primary Ins."]);
			DataRow total = table.Rows[3];
			Assert.Equal(1480m, total["Fee"]);
			Assert.Equal(600m, total["Primary Ins."]);
			Assert.Equal(880m, total["Patient Portion"]);

			DataTable practice = new PracticeCaseReportBiz().GetReportData();
			// The filter compares the patient name and the case number as text.
			DataRow[] annasCase = practice.Select("Patient = 'Sample, Anna' AND Case = '1'");
			Assert.Equal(880m, annasCase[0]["Patient Portion"]);
			Assert.Equal("Total", practice.Rows[practice.Rows.Count - 1]["Case"]);
		}

		[Fact]
		public void CaseReportDrawsCodesAndFeesWhole()
		{
			Patient anna = new Patient(1);
			DataTable table = new TreatmentCaseBiz(EPelneroModule.TxPlanner).GetReportData(anna, anna.Progress.TreatmentCases.AllCases[0]);
			using (Bitmap page = new Bitmap(850, 1100))
			using (Graphics g = Graphics.FromImage(page))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				MethodInfo columnWidths = typeof(ReportPreview).GetMethod("ColumnWidths", BindingFlags.NonPublic | BindingFlags.Instance);
				// Index 1 is read as the code column and index 5 as the fee column, each needing 4
				// units to spare at a total width of 650.
				float[] widths = (float[])columnWidths.Invoke(new ReportPreview(table, ""), new object[] { g, 650f });
				foreach (DataRow row in table.Rows)
				{
					Assert.True(g.MeasureString(row["Code"].ToString(), font).Width <= widths[1] - 4);
					Assert.True(g.MeasureString(((decimal)row["Fee"]).ToString("N2"), font).Width <= widths[5] - 4);
				}
			}
		}

		private static int Procedure(int patientId, EChartStatus status, decimal amount)
		{
			ProcedureRecord procedure = new ProcedureRecord();
			procedure.PatId = patientId;
			// The new patient serves as their own guarantor.
			procedure.GuarId = patientId;
			procedure.ChartStatus = status;
			procedure.CreateDate = DateTime.Today;
			procedure.ProcCodeId = 5;
			procedure.Amount = amount;
			Assert.True(procedure.Save());
			return procedure.ProcedureId;
		}
	}
}
