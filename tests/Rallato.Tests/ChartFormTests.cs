/*
 * The chart window (001) through its own code, shown only for the start and the settings: the /ID
 * argument and the start patient, charting cached codes under the status's right, a progress filter
 * item, a surface edit, the progress notes printed with the chart, the user's settings kept at close
 * (switching users through Login/UserId), a notation's last stroke undone and then cleared, each saved
 * and read back by the chart, a layout saved, listed and applied after a built-in one, Change All
 * Primary, the zooms and the engine switch, a colour of Setup > Chart Colors on the chart, and the
 * Ledger item starting <General/Exepath>Ledger.exe (a script that keeps its arguments) for the
 * patient. The tests that chart make their own patient.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Chart;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Rallato.Controls.Notation;
using Rallato.Customizer;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Notation;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Each test drives ChartForm through reflection on its private members (Field, Invoke) and
	/// through its toolbar click handler (Click). Renaming one of those members or tool keys
	/// therefore breaks a test only when it runs. Settings and layouts are written for user 1, the
	/// user the settings test writes back to Login/UserId.
	/// </summary>
	public class ChartFormTests
	{
		[Fact]
		public void IdArgumentNamesThePatient()
		{
			// ProcessCommandLine is static, so it is called with no form. The three cases are a
			// number joined to /ID, a number in the argument after a bare /ID, and no /ID at all,
			// which gives 0.
			Assert.Equal(42, Invoke(null, "ProcessCommandLine", (object)new string[] { "/ID42" }));
			Assert.Equal(7, Invoke(null, "ProcessCommandLine", (object)new string[] { "/x", "/ID", "7" }));
			Assert.Equal(0, Invoke(null, "ProcessCommandLine", (object)new string[] { "/x" }));
		}

		[Fact]
		public void StartPatientShowsItsNameAndProviderOnceLoaded()
		{
			using (ChartForm form = new ChartForm())
			{
				// Only the start patient is set here; the assertions after Show expect the form's
				// load to have read patient 4 and filled the provider combo and the name caption.
				Invoke(form, "SetStartupPatientOnLoad", 4);
				form.Show();
				Assert.Equal("HY1", ((ComboBoxTool)Toolbars(form).Tools["ProviderComboToolbarItem"]).Text);
				Assert.Contains("Dora", Toolbars(form).Tools["PatientNameToolbarItem"].SharedProps.Caption);
			}
		}

		[Fact]
		public void CachedCodesAreChartedWithTheButtonsStatusOnlyUnderItsRight()
		{
			int patientId;
			using (ChartForm form = NewChart(out patientId))
			{
				// 1 means exactly one completed procedure was stored for the code on tooth 14
				// while the right exists.
				Assert.Equal(1, Chart(form, patientId, "D2391"));

				UserRightRecord right = new UserRightRecord();
				right.UserId = 1;
				right.Permission = "CompleteChart";
				// With the CompleteChart right of user 1 removed, the same charting must store
				// nothing. Save in finally puts the row back, so later tests that chart still have
				// the right.
				Assert.True(right.Delete());
				try
				{
					Assert.Equal(0, Chart(form, patientId, "D2391"));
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
				// The item must start in step with the filter, and setting Checked alone, with no
				// click, has to flip ViewCompletedWork.
				bool shown = filter.ViewCompletedWork;
				Assert.Equal(shown, item.Checked);
				item.Checked = !shown;
				Assert.Equal(!shown, filter.ViewCompletedWork);
			}
		}

		[Fact]
		public void SurfaceEditReachesTheChartsMouth()
		{
			int patientId;
			using (ChartForm form = NewChart(out patientId))
			{
				Assert.Equal(1, Chart(form, patientId, "D2391"));
				IChartEngine chart = (IChartEngine)Field(form, "m_chartingControl");
				chart.SelectedToothPositions = new short[] { 14 };
				// The dialog is modal, so its answer is queued on a timer before the click that
				// opens it; Click returns only after OK has closed it.
				WhenShown("Surface Restoration", delegate(Form dialog)
				{
					((TextBox)dialog.GetType().GetField("m_surfaceBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = "DO";
					dialog.AcceptButton.PerformClick();
				});
				Click(form, "SurfacePaintMenuItem");
				// Tooth position 14 is read at index 13 of AllTeeth, and the surfaces typed as DO
				// are expected as the distal and occlusal flags of its first paint code.
				PaintInformation paint = ((DisplayTooth)chart.Mouth.AllTeeth[13]).PaintCodes[0];
				Assert.True(paint.Distal && paint.Occulsal);
			}
		}

		[Fact]
		public void ProgressNotesPrintWithTheNotationStrokesOnTheChart()
		{
			int patientId;
			// Declared outside the using so the page outlives the disposed form for the assertion
			// below.
			Bitmap page = null;
			using (ChartForm form = NewChart(out patientId))
			{
				ChartNotationRecord notation = new ChartNotationRecord();
				notation.PatientId = patientId;
				notation.NotationStrokes = Encoding.ASCII.GetBytes("10,10,90,90\n");
				Assert.True(notation.Save());
				((StateButtonTool)Toolbars(form).Tools["ViewChartNotationsMenuItem"]).Checked = true;
				WhenShown("Progress Notes", delegate(Form preview)
				{
					// The preview's image is copied into a new Bitmap before the preview is
					// closed.
					page = new Bitmap(((PictureBox)preview.Controls[0]).Image);
					preview.Close();
				});
				Click(form, "PrintProgNotesWithChartMenuItem");
			}
			// Only the top half of the page is searched for the red stroke; for a page 1100 pixels
			// high, rows 0 to 549 are read.
			Assert.True(Shows(page, page.Height / 2, delegate(Color pixel) { return pixel.R > 200 && pixel.G < 80; }));
		}

		[Fact]
		public void ChartColorsSetupPaintsTheChart()
		{
			// The ini text is kept and written back in finally, undoing whatever the Chart Display
			// dialog stores in Rallato.ini.
			string ini = File.ReadAllText(IniPath);
			int patientId;
			try
			{
				using (ChartForm form = NewChart(out patientId))
				{
					Assert.Equal(1, Chart(form, patientId, "D2740"));
					WhenShown("Chart Display", delegate(Form dialog)
					{
						// The button of the Completed colour
						dialog.Controls[3].BackColor = Color.Magenta;
						dialog.AcceptButton.PerformClick();
					});
					// The Completed colour set to magenta before OK should repaint the completed
					// D2740 on tooth 14.
					Click(form, "SetupChartColorsMenuItem");
					Bitmap chart = (Bitmap)Invoke(form, "GetChartImage");
					// Every row is searched here for a magenta-like pixel: red and blue above 200,
					// green under 80.
					Assert.True(Shows(chart, chart.Height, delegate(Color pixel) { return pixel.R > 200 && pixel.G < 80 && pixel.B > 200; }));
				}
			}
			finally
			{
				File.WriteAllText(IniPath, ini);
			}
		}

		[Fact]
		public void LedgerItemStartsLedgerWithThePatient()
		{
			string ini = File.ReadAllText(IniPath);
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string ledger = Path.Combine(folder, "Ledger.exe");
			// Ledger.exe is a shell script, so the test needs a Unix-like host with chmod. It
			// writes its arguments to args.tmp and only then renames that file to args, so the
			// poll below never reads a half-written file.
			File.WriteAllText(ledger, "#!/bin/sh\necho \"$@\" > args.tmp && mv args.tmp args\n");
			Process.Start("chmod", "+x " + ledger).WaitForExit();
			int patientId;
			try
			{
				// In multiline mode ^ and $ match at each line, so every line starting Exepath=
				// now points at the temporary folder.
				File.WriteAllText(IniPath, Regex.Replace(ini, "(?m)^Exepath=.*$", "Exepath=" + folder));
				using (ChartForm form = NewChart(out patientId))
				{
					Click(form, "SwitchToLedgerMenuItem");
				}
				// Polls up to 50 times at 100 ms, about five seconds. The script writes args
				// relative to its working directory, so the test relies on Ledger.exe being
				// started in that folder.
				for (int i = 0; i < 50 && !File.Exists(Path.Combine(folder, "args")); i++)
					System.Threading.Thread.Sleep(100);
				// The expected argument has the same /ID form that ProcessCommandLine reads.
				Assert.Equal("/ID" + patientId, File.ReadAllText(Path.Combine(folder, "args")).Trim());
			}
			finally
			{
				File.WriteAllText(IniPath, ini);
				Directory.Delete(folder, true);
			}
		}

		private static string IniPath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rallato.ini"); }
		}

		/// <summary>
		/// Whether a pixel of the image's rows above height has the colour.
		/// </summary>
		private static bool Shows(Bitmap image, int height, Predicate<Color> colour)
		{
			// Columns run outer and rows inner, and the first match ends the search; height bounds
			// the rows, so a match at or below it is never seen.
			for (int x = 0; x < image.Width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					if (colour(image.GetPixel(x, y)))
						return true;
				}
			}
			return false;
		}

		[Fact]
		public void ChangeAllPrimaryStoresThePatientsTeethAsPrimary()
		{
			int patientId;
			using (ChartForm form = NewChart(out patientId))
			{
				Click(form, "PrimPermChangeAllPrimMenuItem");
			}
			// A new Patient is loaded after the form is disposed, so the primary state must have
			// been stored, not only held by the form.
			Dentition stored = new Patient(patientId).Progress.Dentition;
			for (short position = 1; position <= 32; position++)
				Assert.Equal(EDentitionState.Primary, stored.GetDentitionState(position, DateTime.Today));
		}

		[Fact]
		public void ZoomsAndTheEngineSwitchReachTheChartEngine()
		{
			int patientId;
			using (ChartForm form = NewChart(out patientId))
			{
				Click(form, "UpperArchZoomMenuItem");
				Assert.Equal(EChartViewFlavor.UpperArch, ((IChartEngine)Field(form, "m_chartingControl")).ChartView);
				Click(form, "LRQuadZoomMenuItem");
				Assert.Equal(EChartViewFlavor.QuadrantLR, ((IChartEngine)Field(form, "m_chartingControl")).ChartView);
				// Controls[0] of this panel is taken to be the live engine; switching engines
				// replaces it.
				Panel pane = (Panel)Field(form, "GraphicChartPanel");
				Click(form, "ArchGraphicView");
				Assert.IsType<Rallato3DTeethControl>(pane.Controls[0]);
				// The quadrant zoom set on the 2D engine carries over to the 3D one.
				Assert.Equal(EChartViewFlavor.QuadrantLR, ((IChartEngine)pane.Controls[0]).ChartView);
				Click(form, "View2DTeethMenuItem");
				Assert.IsType<Rallato2DTeethControl>(pane.Controls[0]);
			}
		}

		/// <summary>
		/// Caches the code on tooth 14 and clicks Completed; gives how many completed procedures were stored.
		/// </summary>
		private static int Chart(ChartForm form, int patientId, string code)
		{
			// Counting before and after makes procedures already stored for the patient
			// irrelevant.
			int before = Completed(patientId);
			((IChartEngine)Field(form, "m_chartingControl")).SelectedToothPositions = new short[] { 14 };
			// The codes are cached as if a procedure button had sent them, with the form as
			// sender; checking the Completed state button is what charts them.
			Invoke(form, "ProcessProceduresEvent", form, new string[] { code });
			((StateButtonTool)Toolbars(form).Tools["CompletedStateButton"]).Checked = true;
			return Completed(patientId) - before;
		}

		private static int Completed(int patientId)
		{
			return ProcedureRecord.LoadByChartStatusForPatient(new Manager().CreateConnection(), patientId, EChartStatus.Completed).Count;
		}

		[Fact]
		public void SettingsSavedAtCloseComeBackForTheSameUserOnly()
		{
			// Both users' startup files are deleted first so the form opens at its defaults, and
			// again in finally.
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
				// Closing the form is what saves the settings for user 1; the later forms are only
				// disposed.
				form.Close();

				form = new ChartForm();
				form.Show();
				Assert.Equal(chosen, ViewSettings(form));
				form.Dispose();
				// SignInService reads Login/UserId, so this makes user 2 the signed-in user, who
				// has no saved settings and gets the defaults.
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
		public void UndoneAndClearedNotationsAreSavedAndReadBack()
		{
			int patientId;
			using (ChartForm form = NewChart(out patientId))
			{
				ChartNotationRecord strokes = new ChartNotationRecord();
				strokes.PatientId = patientId;
				strokes.NotationStrokes = Encoding.ASCII.GetBytes("10,20,30,40\n50,60\n");
				// Two stroke lines are saved for the patient before the notation is opened.
				Assert.True(strokes.Save());
				// Right-click menu of the notation: Undo Last Stroke, then Clear All
				Assert.Equal("10,20,30,40", EditNotation(form, 0));
				// Clear All starts from the strokes the undo saved and leaves none.
				Assert.Equal("", EditNotation(form, 1));
			}
		}

		/// <summary>
		/// Opens the notation, clicks the item of its right-click menu, saves as the chart does and
		/// gives the strokes read back.
		/// </summary>
		private static string EditNotation(ChartForm form, int menuItem)
		{
			Invoke(form, "DisplayNotationsOnly");
			((Notation)Field(form, "m_chartNotation")).Controls[0].ContextMenu.MenuItems[menuItem].PerformClick();
			// SaveNotations stores the edited strokes as the chart does. The second
			// DisplayNotationsOnly reloads them, and Trim drops the trailing newline.
			form.SaveNotations();
			Invoke(form, "DisplayNotationsOnly");
			return Encoding.ASCII.GetString(((Notation)Field(form, "m_chartNotation")).GetStrokes()).Trim();
		}

		[Fact]
		public void SavedLayoutIsListedAndAppliedAfterFullScreenChart()
		{
			// A Mine layout left by an earlier run is deleted before and after, for user 1 and the
			// Chart form.
			Customization.DeleteLayout(1, "Chart", "Mine");
			try
			{
				using (ChartForm form = new ChartForm())
				{
					Click(form, "ViewWorkChartViewMenuItem");
					// The panes of the built-in work chart layout are what Mine must bring back.
					string panes = OpenPanes(form);
					WhenShown("Save Layout", delegate(Form dialog)
					{
						dialog.Controls[1].Text = "Mine";
						dialog.AcceptButton.PerformClick();
					});
					Click(form, "SaveCurrentLayoutMenuItem");
					Click(form, "ViewFullScrChartViewMenuItem");
					Assert.Equal("GraphicChartPane", OpenPanes(form));
					// The saved layout is reached as a tool keyed by its name.
					Click(form, "Mine");
					Assert.Equal(panes, OpenPanes(form));
				}
			}
			finally
			{
				Customization.DeleteLayout(1, "Chart", "Mine");
			}
		}

		private static string OpenPanes(ChartForm form)
		{
			string open = "";
			// Keys follow ControlPanes order, so two results match only when the same panes are
			// open.
			foreach (DockableControlPane pane in ((UltraDockManager)Field(form, "DockManager")).ControlPanes)
			{
				if (!pane.Closed)
					open += " " + pane.Key;
			}
			return open.Trim();
		}

		/// <summary>
		/// Whether the graphic chart is closed, Paint by Progress Notes Filter and Always View checked,
		/// and the invalid conditions view.
		/// </summary>
		private static string ViewSettings(ChartForm form)
		{
			// Four values are joined in order, e.g. "False True True False", and the string is
			// compared whole.
			return string.Join(" ", new object[] {
				((UltraDockManager)Field(form, "DockManager")).PaneFromKey("GraphicChartPane").Closed,
				((StateButtonTool)Toolbars(form).Tools["PaintBySelectViewMenuItem"]).Checked,
				((StateButtonTool)Toolbars(form).Tools["AlwaysViewChartNotationsMenuItem"]).Checked,
				((ProgressFilter)Field(form, "m_progressFilter")).ViewInvalidCondition });
		}

		private static void DeleteStartupSettings()
		{
			// Users 1 and 2 are the two the settings test signs in as; each file is
			// Customization/<user>/ChartStartup.cust beside the binaries.
			foreach (string user in new string[] { "1", "2" })
			{
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Customization", user, "ChartStartup.cust");
				if (File.Exists(path))
					File.Delete(path);
			}
		}

		/// <summary>
		/// A chart of a new patient of its own.
		/// </summary>
		private static ChartForm NewChart(out int patientId)
		{
			// Each chart gets a newly saved patient with fee schedule 1 and provider DR1, so
			// procedures charted by one test never reach another. The form is returned unshown.
			PatientRecord record = new PatientRecord();
			record.FirstName = "Chart";
			record.LastName = "Test";
			record.FeeSchedule = 1;
			record.PrimProviderId = "DR1";
			Assert.True(record.Save());
			patientId = record.PatientId;
			ChartForm form = new ChartForm();
			form.SetStartupPatient(patientId);
			return form;
		}

		private static void Click(ChartForm form, string key)
		{
			// The toolbar handler is called directly with the tool found by key, bypassing any
			// click through the UI.
			Invoke(form, "ultraToolbarsManager_ToolClick", Toolbars(form), new ToolClickEventArgs(Toolbars(form).Tools[key]));
		}

		/// <summary>
		/// Hands the next window shown whose title starts with the text (a modal one) to answer.
		/// </summary>
		private static void WhenShown(string title, Action<Form> answer)
		{
			// A WinForms Timer ticks on the UI thread, and a modal dialog's message loop keeps it
			// ticking, so the answer runs while the dialog is open. The timer is disposed before
			// answering so it fires only once.
			Timer timer = new Timer();
			timer.Tick += delegate(object sender, EventArgs e)
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.Visible && open.Text.StartsWith(title))
					{
						timer.Dispose();
						answer(open);
						return;
					}
				}
			};
			timer.Start();
		}

		private static UltraToolbarsManager Toolbars(ChartForm form)
		{
			return (UltraToolbarsManager)Field(form, "ToolbarsManager");
		}

		private static object Field(ChartForm form, string name)
		{
			// GetField gives null for a name that isn't a private instance field, and GetValue
			// then throws.
			return typeof(ChartForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private static object Invoke(ChartForm form, string name, params object[] args)
		{
			// Static and Instance together find both ProcessCommandLine, called with no form, and
			// the instance handlers. The name must not be overloaded, as GetMethod by name alone
			// throws then.
			return typeof(ChartForm).GetMethod(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}
	}
}
