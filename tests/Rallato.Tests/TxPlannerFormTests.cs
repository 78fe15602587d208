/*
 * The planner's window (TxPlannerForm) through its own code, created but not shown (but for the
 * customization kept at close): the command line, the print right, the layouts and the user's
 * customization (db/sample.sql: user 2 lacks PrintReport).
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Controls.TxPresenter;
using Rallato.Shared.Nondb;
using Rallato.TxPlanner;
using Xunit;

namespace Rallato.Tests
{
	public class TxPlannerFormTests : IDisposable
	{
		private bool m_formOpened;
		/// <summary>The form binds the case detail options to its tools; the other tests keep theirs.</summary>
		private PaneBSettingElement[] m_options = new PaneBSettingElement[] {
			TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element,
			TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element,
			TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element,
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element,
			TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element };
		private bool[] m_values = new bool[5];

		public TxPlannerFormTests()
		{
			for (int i = 0; i < m_options.Length; i++)
				m_values[i] = m_options[i].Value;
		}

		public void Dispose()
		{
			for (int i = 0; i < m_options.Length; i++)
				m_options[i].Value = m_values[i];
		}

		[Fact]
		public void CommandLineGivesThePatientId()
		{
			Assert.Equal(42, CommandLine("/ID42"));
			Assert.Equal(42, CommandLine("/ID", "42"));
			Assert.Equal(7, CommandLine("/id7", "/CHND12/DATE0"));
			Assert.Equal(0, CommandLine("/ID"));
			Assert.Equal(0, CommandLine("/CASEID3"));
		}

		[Fact]
		public void ReportOpensOnlyWithThePrintRight()
		{
			Timer closer = new Timer();
			TxPlannerForm form = new TxPlannerForm();
			try
			{
				// A report shown opens its preview, which the timer closes and notes.
				closer.Interval = 500;
				closer.Tick += new EventHandler(OnCloserTick);
				closer.Start();
				Click(form, "Practice Case");
				Assert.True(m_formOpened);
				m_formOpened = false;
				RegFuncs.WriteAppSettings("Login", "UserId", 2, true);
				Click(form, "Practice Case");
				Assert.False(m_formOpened);
			}
			finally
			{
				closer.Dispose();
				form.Dispose();
				RegFuncs.WriteAppSettings("Login", "UserId", 1, true);
			}
		}

		[Fact]
		public void LayoutsDockPanesBAndC()
		{
			using (TxPlannerForm form = new TxPlannerForm())
			{
				Panel panelB = (Panel)Field(form, "panelB");
				Panel panelC = (Panel)Field(form, "panelC");
				((StateButtonTool)Manager(form).Tools["View_Layout_View Case Detail Only"]).Checked = true;
				Assert.Equal(DockStyle.Fill, panelB.Dock);
				((StateButtonTool)Manager(form).Tools["View_Layout_View Progress Notes Only"]).Checked = true;
				Assert.Equal(DockStyle.Fill, panelC.Dock);
				((StateButtonTool)Manager(form).Tools["View_Layout_View Case Detail with Patient Chart"]).Checked = true;
				Assert.Equal(DockStyle.Top, panelB.Dock);
				Assert.False(((StateButtonTool)Manager(form).Tools["View_Layout_View Progress Notes Only"]).Checked);
			}
		}

		[Fact]
		public void CustomizationSavedAtCloseComesBackOnANewForm()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customization", "1");
			try
			{
				TxPlannerForm form = new TxPlannerForm();
				form.Show();
				((StateButtonTool)Manager(form).Tools["View_Toolbars_Treatment Planner"]).Checked = false;
				((StateButtonTool)Manager(form).Tools["View_Layout_View Case Detail Only"]).Checked = true;
				form.Bounds = new Rectangle(40, 50, 820, 630);
				Click(form, "Exit");
				using (form = new TxPlannerForm())
				{
					form.Show();
					Assert.False(Manager(form).Toolbars["TxPlannerToolbar"].Visible);
					Assert.True(((StateButtonTool)Manager(form).Tools["View_Layout_View Case Detail Only"]).Checked);
					Assert.Equal(DockStyle.Fill, ((Panel)Field(form, "panelB")).Dock);
					Assert.Equal(new Rectangle(40, 50, 820, 630), form.Bounds);
				}
			}
			finally
			{
				// What the close saved, and the closing flag, which stands until the program ends.
				File.Delete(Path.Combine(folder, "TPPRSENT.cust"));
				File.Delete(Path.Combine(folder, "TXPANEB.cust"));
				TxCaseHelper.IsTxPlannerClosing = false;
			}
		}

		private static int CommandLine(params string[] args)
		{
			MethodInfo method = typeof(TxPlannerForm).GetMethod("ProcessCommandLine", BindingFlags.NonPublic | BindingFlags.Static);
			return (int)method.Invoke(null, new object[] { args });
		}

		private static object Field(TxPlannerForm form, string name)
		{
			return typeof(TxPlannerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static UltraToolbarsManager Manager(TxPlannerForm form)
		{
			return (UltraToolbarsManager)Field(form, "ultraToolbarsManager1");
		}

		private static void Click(TxPlannerForm form, string key)
		{
			MethodInfo method = typeof(TxPlannerForm).GetMethod("ultraToolbarsManager1_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance);
			method.Invoke(form, new object[] { Manager(form), new ToolClickEventArgs(Manager(form).Tools[key]) });
		}

		private void OnCloserTick(object sender, EventArgs e)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				if (!(Application.OpenForms[i] is TxPlannerForm))
				{
					m_formOpened = true;
					Application.OpenForms[i].Close();
				}
			}
		}
	}
}
