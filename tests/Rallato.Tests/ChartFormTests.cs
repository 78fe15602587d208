/*
 * The chart window (001) through its own code: the /ID argument, charting cached codes under the
 * status's right, a progress filter item, the user's settings kept at close (shown, switching users
 * through Login/UserId) and a cleared notation. The charting and notation tests make their own patient.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Chart;
using Rallato.Controls.Notation;
using Rallato.Persist.Core;
using Rallato.POAssist.Progress;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Notation;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Tests
{
	public class ChartFormTests
	{
		[Fact]
		public void IdArgumentNamesThePatient()
		{
			Assert.Equal(42, Invoke(null, "ProcessCommandLine", (object)new string[] { "/ID42" }));
			Assert.Equal(7, Invoke(null, "ProcessCommandLine", (object)new string[] { "/x", "/ID", "7" }));
			Assert.Equal(0, Invoke(null, "ProcessCommandLine", (object)new string[] { "/x" }));
		}

		[Fact]
		public void CachedCodesAreChartedWithTheButtonsStatusOnlyUnderItsRight()
		{
			PatientRecord record = NewPatient();
			using (ChartForm form = new ChartForm())
			{
				form.SetStartupPatient(record.PatientId);
				Assert.Equal(1, Chart(form, record.PatientId));

				UserRightRecord right = new UserRightRecord();
				right.UserId = 1;
				right.Permission = "CompleteChart";
				Assert.True(right.Delete());
				try
				{
					Assert.Equal(0, Chart(form, record.PatientId));
				}
				finally
				{
					right.Save();
				}
			}
		}

		[Fact]
		public void ProgressFilterItemTogglesTheFilter()
		{
			using (ChartForm form = new ChartForm())
			{
				ProgressFilter filter = (ProgressFilter)Field(form, "m_progressFilter");
				StateButtonTool item = (StateButtonTool)Toolbars(form).Tools["CompletedMenuItem"];
				bool shown = filter.ViewCompletedWork;
				Assert.Equal(shown, item.Checked);
				item.Checked = !shown;
				Assert.Equal(!shown, filter.ViewCompletedWork);
			}
		}

		[Fact]
		public void SettingsSavedAtCloseComeBackForTheSameUserOnly()
		{
			DeleteStartupSettings();
			try
			{
				ChartForm form = new ChartForm();
				form.Show();
				string defaults = ViewSettings(form);
				Click(form, "ViewProgNotesViewMenuItem");
				((StateButtonTool)Toolbars(form).Tools["PaintBySelectViewMenuItem"]).Checked = true;
				((StateButtonTool)Toolbars(form).Tools["AlwaysViewChartNotationsMenuItem"]).Checked = true;
				Click(form, "SetupViewWithExistingMenuItem");
				string chosen = ViewSettings(form);
				Assert.NotEqual(defaults, chosen);
				form.Close();

				form = new ChartForm();
				form.Show();
				Assert.Equal(chosen, ViewSettings(form));
				form.Dispose();
				RegFuncs.WriteAppSettings("Login", "UserId", 2, true);
				form = new ChartForm();
				form.Show();
				Assert.Equal(defaults, ViewSettings(form));
				form.Dispose();
			}
			finally
			{
				RegFuncs.WriteAppSettings("Login", "UserId", 1, true);
				DeleteStartupSettings();
			}
		}

		[Fact]
		public void ClearedNotationReadsBackEmpty()
		{
			PatientRecord record = NewPatient();
			ChartNotationRecord strokes = new ChartNotationRecord();
			strokes.PatientId = record.PatientId;
			strokes.NotationStrokes = Encoding.ASCII.GetBytes("10,20,30,40\n");
			Assert.True(strokes.Save());
			using (ChartForm form = new ChartForm())
			{
				form.SetStartupPatient(record.PatientId);
				Invoke(form, "DisplayNotationsOnly");
				// Right-click menu of the notation: Clear All
				((Notation)Field(form, "m_chartNotation")).Controls[0].ContextMenu.MenuItems[1].PerformClick();
				form.SaveNotations();
				Invoke(form, "DisplayNotationsOnly");
				Assert.Equal("", Encoding.ASCII.GetString(((Notation)Field(form, "m_chartNotation")).GetStrokes()).Trim());
			}
		}

		private static PatientRecord NewPatient()
		{
			PatientRecord record = new PatientRecord();
			record.FirstName = "Chart";
			record.LastName = "Test";
			record.FeeSchedule = 1;
			record.PrimProviderId = "DR1";
			Assert.True(record.Save());
			return record;
		}

		/// <summary>
		/// Whether the graphic chart is closed, Paint by Progress Notes Filter and Always View checked,
		/// and the invalid conditions view.
		/// </summary>
		private static string ViewSettings(ChartForm form)
		{
			return string.Join(" ", new object[] {
				((UltraDockManager)Field(form, "DockManager")).PaneFromKey("GraphicChartPane").Closed,
				((StateButtonTool)Toolbars(form).Tools["PaintBySelectViewMenuItem"]).Checked,
				((StateButtonTool)Toolbars(form).Tools["AlwaysViewChartNotationsMenuItem"]).Checked,
				((ProgressFilter)Field(form, "m_progressFilter")).ViewInvalidCondition });
		}

		private static void DeleteStartupSettings()
		{
			foreach (string user in new string[] { "1", "2" })
			{
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customization", user, "ChartStartup.cust");
				if (File.Exists(path))
					File.Delete(path);
			}
		}

		private static void Click(ChartForm form, string key)
		{
			Invoke(form, "ultraToolbarsManager_ToolClick", Toolbars(form), new ToolClickEventArgs(Toolbars(form).Tools[key]));
		}

		/// <summary>
		/// Caches D2391 on tooth 14 and clicks Completed; gives how many completed procedures were stored.
		/// </summary>
		private static int Chart(ChartForm form, int patientId)
		{
			int before = Completed(patientId);
			((IChartEngine)Field(form, "m_chartingControl")).SelectedToothPositions = new short[] { 14 };
			Invoke(form, "ProcessProceduresEvent", form, new string[] { "D2391" });
			((StateButtonTool)Toolbars(form).Tools["CompletedStateButton"]).Checked = true;
			return Completed(patientId) - before;
		}

		private static int Completed(int patientId)
		{
			return ProcedureRecord.LoadByChartStatusForPatient(new Manager().CreateConnection(), patientId, EChartStatus.Completed).Count;
		}

		private static UltraToolbarsManager Toolbars(ChartForm form)
		{
			return (UltraToolbarsManager)Field(form, "ToolbarsManager");
		}

		private static object Field(ChartForm form, string name)
		{
			return typeof(ChartForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private static object Invoke(ChartForm form, string name, params object[] args)
		{
			return typeof(ChartForm).GetMethod(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}
	}
}
