/*
 * The treatment case explorer and the case detail pane over Anna's (patient 1) case 1: D1110 100,
 * D2391 180 and D2740 1200 (visits 1, 1 and 2); with plan maximums the insurance pays the 600 left
 * of her maximum. The page test puts the filling on tooth 30, its estimate Needed, while it runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Rallato.Controls.Tx;
using Rallato.Controls.TxPresenter;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.Misc.Guestimate;
using Xunit;

namespace Rallato.Tests
{
	public class TxPanesTests
	{
		[Fact]
		public void PreAuthStatusIsStoredForTheSelectedProcedure()
		{
			// The bar is placed on a shown form before the patient is set and a node is selected.
			using (Form form = new Form())
			{
				TxExplorerBar bar = new TxExplorerBar();
				form.Controls.Add(bar);
				form.Show();
				bar.SelectedPatient = new Patient(1);
				TxSelectionEventArgs raised = null;
				bar.AfterSelection_ChangedHandler += delegate(object sender, TxSelectionEventArgs e) { raised = e; };
				// The first root node is case 1; selecting its second child raises AfterSelection
				// with both a procedure and a new case selected.
				TreeNode caseNode = ((TreeView)bar.Controls[0]).Nodes[0];
				((TreeView)bar.Controls[0]).SelectedNode = caseNode.Nodes[1];
				Assert.True(raised.ProcedureSelected && raised.NewCaseNodeSelected);
				Assert.Equal(1, bar.CurrentCase.CaseId);

				int selectedId = ((ProcedureContainer)caseNode.Nodes[1].Tag).ProcedureId;
				int otherId = ((ProcedureContainer)caseNode.Nodes[0].Tag).ProcedureId;
				// Only the selected procedure gets Needed, and its neighbour stays Unset. Setting
				// None stores Unset.
				bar.SetSelectedPreAuthStatuses(EPreAuthStatus.Needed);
				Assert.Equal(EPreAuthStatus.Needed, AuthStatus(selectedId));
				Assert.Equal(EPreAuthStatus.Unset, AuthStatus(otherId));
				bar.SetSelectedPreAuthStatuses(EPreAuthStatus.None);
				Assert.Equal(EPreAuthStatus.Unset, AuthStatus(selectedId));
			}
		}

		[Fact]
		public void CaseDetailPageHoldsProceduresFeesEstimatesAndTotals()
		{
			Patient anna = new Patient(1);
			GuesProcedureRecord filling = new GuesProcedureRecord();
			// The second procedure of case 1 is the filling. It gets tooth 30 and a Needed
			// estimate, is saved, and is put back to tooth 0 and Unset in the finally block.
			filling.Load(anna.Progress.TreatmentCases.AllCases[0].Procedures[1].ProcedureId);
			filling.RangeStart = 30;
			filling.AuthStatus = EPreAuthStatus.Needed;
			filling.Save();
			// Shows the visit number as the first cell of each row: 1, 1 and 2.
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.Value = true;
			using (PanelBControl pane = new PanelBControl())
			{
				string page;
				try
				{
					pane.SetTxCase(anna.Progress.TreatmentCases.AllCases[0]);
					page = LastPage();
					// Fees are 100 + 180 + 1200 = 1480. With plan maximums the insurance pays the
					// 600 left, so the patient owes 1480 − 600 = 880.
					foreach (string text in new string[] { "Cleaning, filling and crown", "<tr><td>1</td><td>D1110</td><td>Prophylaxis - adult</td>",
						"<tr><td>1</td><td>D2391</td><td>Resin-based composite - one surface, posterior</td><td>30</td>", "<tr><td>2</td><td>D2740</td>",
						"<td>Needed</td>", ">100.00<", ">180.00<", ">1200.00<", ">1480.00<", ">600.00<", ">880.00<" })
						Assert.Contains(text, page);
					Assert.DoesNotContain("Senior fees", page);

					// Fee schedule 2 adds a Senior fees column with 90 and 1100 among its fees,
					// 1350 in all beside the standard 1480. Estimated totals are switched off, so
					// 600 must not appear from Totals on.
					TxCaseHelper.PaneBSettingOptions.FeeScheduleId = 2;
					pane.OtherFeeScheduleName = "Senior fees";
					TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.Value = false;
					pane.RefreshCaseDetail();
					// The page is read inside the try and checked only after the finally has put
					// the settings and the filling back.
					page = LastPage();
				}
				finally
				{
					TxCaseHelper.PaneBSettingOptions.FeeScheduleId = 0;
					TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.Value = true;
					TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.Value = false;
					filling.RangeStart = 0;
					filling.AuthStatus = EPreAuthStatus.Unset;
					filling.Save();
				}
				foreach (string text in new string[] { "Senior fees", ">90.00<", ">1100.00<", ">1350.00<", ">1480.00<" })
					Assert.Contains(text, page);
				Assert.DoesNotContain(">600.00<", page.Substring(page.IndexOf("Totals")));
			}
		}

		private static EPreAuthStatus AuthStatus(int procedureId)
		{
			GuesProcedureRecord record = new GuesProcedureRecord();
			record.Load(procedureId);
			return record.AuthStatus;
		}

		private static string LastPage()
		{
			FileInfo last = null;
			// Pages are read from files named with this process's id and _txcd in the base
			// directory. The one with the latest write time is taken, and of equal times the later
			// file listed wins.
			foreach (FileInfo file in new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles(Process.GetCurrentProcess().Id + "_txcd*.txp"))
			{
				if (last == null || file.LastWriteTimeUtc >= last.LastWriteTimeUtc)
					last = file;
			}
			return File.ReadAllText(last.FullName);
		}
	}
}
