/*
 * The chart's procedure adder and procedure buttons: procedures charted for Dora (patient 4, no
 * procedures in the sample, fee schedule 1), a procedure button's codes handed on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Rallato.Controls.ProcButtons;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Entries.Procedures;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Both tests restore what they write: the procedures charted for patient 4 are deleted and the
	/// button file is removed.
	/// </summary>
	public class ChartPartsTests
	{
		[Fact]
		public void ProcedureAdderChartsToothCodesPerToothWithTheirFee()
		{
			Patient dora = new Patient(4);
			// Three codes on two teeth yield three procedures: two on the chosen teeth and one on
			// the whole mouth. Each is priced from fee schedule 1 (180 and 100 for the two read
			// back).
			ProcedureContainer[] added = ProcedureAdder.CreateNewProcedures(new string[] { "D2391", "D1110", "X9999" }, dora, "HY1",
				new ERallatoToothNumber[] { ERallatoToothNumber.Permanent3, ERallatoToothNumber.Permanent14 }, EChartStatus.TreatmentPlanned);
			try
			{
				Assert.Equal(3, added.Length);
				// The new procedures must appear both in the patient's progress items and in the
				// database.
				Assert.Equal(3, dora.Progress.Items.Procedures.Length);
				Assert.Equal(3, ProcedureRecord.LoadByChartStatusForPatient(null, 4, EChartStatus.TreatmentPlanned).Count);
				ProcedureRecord first = new ProcedureRecord(added[0].ProcedureId);
				Assert.Equal(180m, first.Amount);
				Assert.Equal(ERallatoToothNumber.Permanent3, first.RangeStart);
				Assert.Equal("HY1", first.ProviderId);
				Assert.Equal(ERallatoToothNumber.Permanent14, added[1].RangeStart);
				Assert.Equal(ERallatoToothNumber.Mouth, added[2].RangeStart);
				Assert.Equal(100m, new ProcedureRecord(added[2].ProcedureId).Amount);
			}
			finally
			{
				// DbDelete in finally keeps patient 4 free of procedures for other tests.
				foreach (ProcedureContainer procedure in added)
					procedure.DbDelete(dora);
			}
		}

		[Fact]
		public void ProcButtonHandsOnItsCodes()
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProcButtons.FILE_NAME);
			// One button: its caption, a tab, then its codes separated by commas.
			File.WriteAllText(path, "Exam\tD0120,D1110\r\n");
			try
			{
				using (Form form = new Form())
				{
					ProcButtons buttons = new ProcButtons();
					form.Controls.Add(buttons);
					string[] handed = null;
					buttons.ProcessProceduresEvent += delegate(object sender, string[] adaCodes) { handed = adaCodes; };
					form.Show();
					// The first button sits inside the control's first child.
					Button exam = (Button)buttons.Controls[0].Controls[0];
					Assert.Equal("Exam", exam.Text);
					exam.PerformClick();
					// The codes come out in the order they were written.
					Assert.Equal(new string[] { "D0120", "D1110" }, handed);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
