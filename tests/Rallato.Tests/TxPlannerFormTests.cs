/*
 * The planner's window (TxPlannerForm) through its own code, created but not shown (but for the
 * customization kept at close): the command line, the print right, the layouts, the insurance
 * windows, a module item and the Knowledgebase (each started program records its arguments) and
 * the user's customization (db/sample.sql: user 2 lacks PrintReport; patient 1's plan has a
 * maximum of 1000, of which 400 are used).
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.POAssist;
using Rallato.Controls.TxPresenter;
using Rallato.Shared.Nondb;
using Rallato.TxPlanner;
using Xunit;

namespace Rallato.Tests
{
	public class TxPlannerFormTests : IDisposable
	{
		/// <summary>The titles and texts of the windows the planner showed.</summary>
		private StringBuilder m_shown = new StringBuilder();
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
			using (Timer closer = Closer())
			using (TxPlannerForm form = new TxPlannerForm())
			{
				try
				{
					Click(form, "Practice Case");
					Assert.NotEqual(0, m_shown.Length);
					m_shown.Length = 0;
					RegFuncs.WriteAppSettings("Login", "UserId", 2, true);
					Click(form, "Practice Case");
					Assert.Equal(0, m_shown.Length);
				}
				finally
				{
					RegFuncs.WriteAppSettings("Login", "UserId", 1, true);
				}
			}
		}

		[Fact]
		public void InsuranceBenefitsAndNotesShowThePatientsPlan()
		{
			using (Timer closer = Closer())
			using (TxPlannerForm form = new TxPlannerForm())
			{
				((Patient)Field(form, "m_selectedPatient")).Select(1);
				Click(form, "View_Insurance Benefits");
				Click(form, "View_Primary Dental Insurance Notes");
			}
			string shown = m_shown.ToString();
			Assert.Contains("Yearly maximum|" + 1000m.ToString("N2") + "|", shown);
			Assert.Contains("Used this year|" + 400m.ToString("N2") + "|", shown);
			Assert.Contains("Remaining|" + 600m.ToString("N2") + "|", shown);
			Assert.Contains("Sample Dental Insurance   Subscriber ID: SD-100200", shown);
			Assert.Contains("Two cleanings a year.", shown);
		}

		[Fact]
		public void ModuleItemAndKnowledgebaseStartTheirProgramAndAddress()
		{
			string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rallato.ini");
			string settings = File.ReadAllText(ini);
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			try
			{
				string ledger = Recorder(folder, "Ledger.exe");
				string knowledgebase = Recorder(folder, "kb");
				File.WriteAllText(ini, Regex.Replace(settings, "(?m)^Exepath=.*$", "Exepath=" + folder));
				using (Timer closer = Closer())
				using (TxPlannerForm form = new TxPlannerForm())
				{
					((Patient)Field(form, "m_selectedPatient")).Select(1);
					Click(form, "SwitchToLedgerMenuItem");
					Assert.Equal("/ID1", Recorded(ledger));

					// Without an address the user is told so; with one it is opened.
					Click(form, "KnowledgebaseMenuItem");
					Assert.StartsWith("Help\n", m_shown.ToString());
					m_shown.Length = 0;
					File.WriteAllText(ini, Regex.Replace(File.ReadAllText(ini), "(?m)^Knowledgebase=.*$", "Knowledgebase=" + knowledgebase));
					Click(form, "KnowledgebaseMenuItem");
					Assert.Equal("", Recorded(knowledgebase));
					Assert.Equal(0, m_shown.Length);
				}
			}
			finally
			{
				File.WriteAllText(ini, settings);
				Directory.Delete(folder, true);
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

		/// <summary>
		/// A program in the folder that keeps the arguments it is started with in &lt;program&gt;.args.
		/// </summary>
		private static string Recorder(string folder, string name)
		{
			string program = Path.Combine(folder, name);
			File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.args\"\n");
			Process.Start("chmod", "+x " + program).WaitForExit();
			return program;
		}

		/// <summary>
		/// The arguments the recorder was started with, once it has run.
		/// </summary>
		private static string Recorded(string program)
		{
			for (int i = 0; i < 50 && !File.Exists(program + ".args"); i++)
				System.Threading.Thread.Sleep(100);
			return File.ReadAllText(program + ".args").Trim();
		}

		/// <summary>
		/// A timer that notes and closes each window shown over the planner (a modal one).
		/// </summary>
		private Timer Closer()
		{
			Timer closer = new Timer();
			closer.Interval = 300;
			closer.Tick += new EventHandler(OnCloserTick);
			closer.Start();
			return closer;
		}

		private void OnCloserTick(object sender, EventArgs e)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				if (!(Application.OpenForms[i] is TxPlannerForm))
				{
					m_shown.Append(Application.OpenForms[i].Text).Append('\n');
					NoteTexts(Application.OpenForms[i]);
					Application.OpenForms[i].Close();
				}
			}
		}

		/// <summary>
		/// Notes the texts of the controls, a list's rows as their cells joined by '|'.
		/// </summary>
		private void NoteTexts(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				m_shown.Append(child.Text).Append('\n');
				if (child is ListView)
					foreach (ListViewItem row in ((ListView)child).Items)
						foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
							m_shown.Append(cell.Text).Append('|');
				NoteTexts(child);
			}
		}
	}
}
