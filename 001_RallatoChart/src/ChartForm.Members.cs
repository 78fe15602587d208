using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Rallato.Customizer;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Shared;
using Rallato.Shared.Legacy;

namespace Rallato.Chart
{
	public partial class ChartForm
	{
		#region Reserved layouts
		private const string RESERVED_WORKCHART = "Work Chart";
		private const string RESERVED_FULLSCREEN = "Full Screen Chart";
		private const string RESERVED_PROGRESSNOTES = "Progress Notes";
		private const string RESERVED_PRESENTER = "Presenter";
		private const string RESERVED_RESTORE = "System Default";
		private static readonly string[] RESERVED_LAYOUT_NAMES = {
			RESERVED_WORKCHART, RESERVED_FULLSCREEN, RESERVED_PROGRESSNOTES, RESERVED_PRESENTER, RESERVED_RESTORE};

		// The panes each built-in layout shows (the others are closed); the system default keeps
		// the window's own arrangement.
		private static readonly string[] s_ReservedLayoutPanes = {
			RESERVED_WORKCHART, "GraphicChartPane ProgressNotesPane ProcCodesPane ProcButtonsPane ClinicalNotesPane",
			RESERVED_FULLSCREEN, "GraphicChartPane",
			RESERVED_PROGRESSNOTES, "ProgressNotesPane ClinicalNotesPane",
			RESERVED_PRESENTER, "GraphicChartPane ProgressNotesPane PresenterPane"};
		#endregion

		#region Charting engine
		/// <summary>
		/// Shows the chart of the given engine in the graphic chart pane, carrying over the mouth,
		/// view and selected teeth of the one shown before.
		/// </summary>
		private void SetChartingEngine(EEngineFlavor engine)
		{
			if (engine == m_chartingEngineMode)
				return;

			IChartEngine oldControl = m_chartingControl;
			IChartEngine newControl;
			if (engine == EEngineFlavor.Engine2D)
			{
				if (m_teeth2dControl == null)
					m_teeth2dControl = rallato2DTeethControl1;
				newControl = m_teeth2dControl;
			}
			else
			{
				if (m_teeth3dControl == null)
				{
					Rallato3DTeethControl teeth3d = new Rallato3DTeethControl();
					teeth3d.Dock = DockStyle.Fill;
					m_teeth3dControl = teeth3d;
				}
				((Rallato2DTeethControl)m_teeth3dControl).EngineMode = engine;
				newControl = m_teeth3dControl;
			}

			if (oldControl == null)
			{
				newControl.Mouth = m_chartPaintFilter.MouthFilter;
			}
			else if (oldControl != newControl)
			{
				if (m_chartingEngineMode == EEngineFlavor.Engine2D)
					CloseNotations();
				DisconnectImage();
				oldControl.SelectionChanged -= new SelectionChangedHandler(ChartingControl_SelectionChanged);
				newControl.Mouth = oldControl.Mouth;
				newControl.ChartView = oldControl.ChartView;
				newControl.SelectedToothPositions = oldControl.SelectedToothPositions;
				newControl.SelectionEnabled = oldControl.SelectionEnabled;
				newControl.RightClickEnabled = oldControl.RightClickEnabled;
			}

			m_chartingEngineMode = engine;
			m_chartingControl = newControl;
			ProgressNotes.GraphicChart = newControl;
			if (oldControl != newControl)
			{
				GraphicChartPanel.Controls.Clear();
				GraphicChartPanel.Controls.Add((Control)newControl);
				if (oldControl != null)
				{
					ConnectImage();
					if (MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem"))
						newControl.SelectionChanged += new SelectionChangedHandler(ChartingControl_SelectionChanged);
				}
			}
		}

		/// <summary>
		/// A picture of the graphic chart as it is shown, or null when it has no size.
		/// </summary>
		private Image GetChartImage()
		{
			Control chart = (Control)m_chartingControl;
			if (chart.Width <= 0 || chart.Height <= 0)
				return null;
			Bitmap image = new Bitmap(chart.Width, chart.Height);
			chart.DrawToBitmap(image, new Rectangle(0, 0, chart.Width, chart.Height));
			return image;
		}

		/// <summary>
		/// Surface paint works on the one tooth selected, so it needs a patient.
		/// </summary>
		private void SetSurfacePaintMenuItemEnabledState()
		{
			ToolbarsManager.Tools["SurfacePaintMenuItem"].SharedProps.Enabled = ValidPatient;
		}

		/// <summary>
		/// No images are selected once the teeth they marked are gone.
		/// </summary>
		private void ClearToothImageIndicators()
		{
			m_ImagesSelected = 0;
			SetImageRelatedMenuItemState();
		}

		private void ImageToothSelectionChanged(object sender, EventArgs e)
		{
			SetImageRelatedMenuItemState();
		}

		/// <summary>
		/// The progress notes follow the selected teeth while viewed by selected teeth.
		/// </summary>
		private void ChartingControl_SelectionChanged(object sender, EventArgs e)
		{
			m_progressFilter.ViewBySelectedTeeth = SelectedRallatoToothNumbers;
		}
		#endregion

		#region Perio
		/// <summary>
		/// The main window of a running Perio program (brought to the front if asked), else zero.
		/// </summary>
		private IntPtr FindPerio(bool bringToFront)
		{
			foreach (Process perio in Process.GetProcessesByName("Perio"))
			{
				IntPtr perioHandle = perio.MainWindowHandle;
				if (perioHandle == IntPtr.Zero)
					continue;
				if (bringToFront)
					SetForegroundWindow(perioHandle);
				return perioHandle;
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Tells a running Perio program the chart's patient.
		/// </summary>
		private void UpdatePerioPatient()
		{
			IntPtr perioHandle = FindPerio(false);
			if (perioHandle != IntPtr.Zero)
				SendMessage(perioHandle, RALLATO_PERIO_PAT, 0, m_selectedPatient.PatientId);
		}
		#endregion

		#region Progress notes filter
		/// <summary>
		/// Checks the progress notes menu items as the filter stands.
		/// </summary>
		private void SetProgressFilterMenuItems(ProgressFilter filter)
		{
			CheckMenuItem("TreatmentPlanMenuItem", filter.ViewTreatementPlan);
			CheckMenuItem("ViewConditionsMenuItem", filter.ViewConditions);
			CheckMenuItem("CompletedMenuItem", filter.ViewCompletedWork);
			CheckMenuItem("ViewExistingMenuItem", filter.ViewExistingWork);
			CheckMenuItem("ExamsMenuItem", filter.ViewExams);
			CheckMenuItem("ProcedureNotesMenuItem", filter.ViewProgressNotes);
			CheckMenuItem("ViewClinicalNotesMenuItem", filter.ViewClinicalNotes);
			CheckMenuItem("ReferralsMenuItem", ProgressNotes.ShowReferrals);
			CheckMenuItem("ViewProgNotesBySelectedTeethMenuItem", filter.ViewBySelectedTeeth != null);
			CheckMenuItem("ViewAllProgressNotesMenuItem", filter.FromDate == DateTime.MinValue &&
				filter.ToDate == DateTime.MaxValue && filter.ViewProviders == null && filter.ViewBySelectedTeeth == null);
		}

		private void Filter_FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
		{
			SetProgressFilterMenuItems(filter);
			SetTitleBarText();
		}

		private void ShowReferralStateEvent(bool showReferrals, Rallato.Controls.ProgressNotes.ProgressNotes sender)
		{
			CheckMenuItem("ReferralsMenuItem", showReferrals);
		}

		/// <summary>
		/// A treatment planned procedure changed: the presenter pane and the plan's icon follow.
		/// </summary>
		private void CheckForTPProcedureEvent(bool procedureChanged, Rallato.Controls.ProgressNotes.ProgressNotes sender)
		{
			if (procedureChanged && ValidPatient)
			{
				ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
				ResetTreatmentPlanIcons(m_selectedPatient);
			}
		}
		#endregion

		#region Provider and procedure code combos
		private void ChartForm_ToolValueChanged(object sender, ToolEventArgs e)
		{
			SelectComboProvider();
		}

		private void ChartForm_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
		{
			SelectComboProvider();
		}

		/// <summary>
		/// The provider picked in the provider combo becomes the chart's provider.
		/// </summary>
		private void SelectComboProvider()
		{
			ValueListItem item = ((ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"]).SelectedItem;
			if (item != null && item.DisplayText != m_chartUseProvider.ProviderId)
				ChartUseProvider = RallatoSysCache.Users.FindById(item.DisplayText);
		}

		/// <summary>
		/// A code picked from the cached codes is not typed text.
		/// </summary>
		private void ChartProcs_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
		{
			m_ProcedureCodeListingBox_FirstKeyPressed = false;
		}

		/// <summary>
		/// Enter takes the codes typed into the procedure code combo as the chosen codes.
		/// </summary>
		private void ChartForm_ToolKeyPress(object sender, ToolKeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				TakeTypedProcCodes();
				e.Handled = true;
			}
			else
				m_ProcedureCodeListingBox_FirstKeyPressed = true;
		}

		private void ChartForm_AfterToolExitEditMode(object sender, AfterToolExitEditModeEventArgs e)
		{
			TakeTypedProcCodes();
		}

		/// <summary>
		/// The codes typed into the procedure code combo (separated by spaces or commas) are
		/// handled as codes chosen from the list.
		/// </summary>
		private void TakeTypedProcCodes()
		{
			if (!m_ProcedureCodeListingBox_FirstKeyPressed)
				return;
			m_ProcedureCodeListingBox_FirstKeyPressed = false;
			string typed = ((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).Text;
			string[] codes = typed.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (codes.Length > 0)
				ProcessProceduresEvent(this, codes);
		}
		#endregion

		#region ILayoutMananger implementation
		/// <summary>
		/// Shows the panes of the built-in layout and closes the others.
		/// </summary>
		public void ApplyReservedLayout(string layoutName)
		{
			int index = Array.IndexOf(s_ReservedLayoutPanes, layoutName);
			if (index < 0 || index % 2 != 0)
				return;
			string[] openPanes = s_ReservedLayoutPanes[index + 1].Split(' ');
			foreach (DockableControlPane pane in DockManager.ControlPanes)
				pane.Closed = (Array.IndexOf(openPanes, pane.Key) < 0);
			if (!DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed)
				ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
		}

		/// <summary>
		/// Lists the user's layouts in the layouts menu, as tools keyed by their names.
		/// </summary>
		public void ShowCustomLayouts(string[] layoutNames)
		{
			PopupMenuTool layoutsMenu = (PopupMenuTool)ToolbarsManager.Tools["ViewLayoutsSubMenu"];
			ArrayList oldTools = new ArrayList();
			foreach (ToolBase tool in ToolbarsManager.Tools)
			{
				if (tool.SharedProps.Tag as string == CUST_LAYOUT_TAGIDENTIFIER)
					oldTools.Add(tool);
			}
			foreach (ToolBase tool in oldTools)
			{
				if (layoutsMenu.Tools.IndexOf(tool.Key) >= 0)
					layoutsMenu.Tools.Remove(layoutsMenu.Tools[tool.Key]);
				ToolbarsManager.Tools.Remove(tool);
			}

			int insertPos = layoutsMenu.Tools.IndexOf("SaveCurrentLayoutMenuItem");
			for (int i = 0; i < layoutNames.Length; i++)
			{
				if (ToolbarsManager.Tools.Exists(layoutNames[i]))
					continue;
				ButtonTool layoutTool = new ButtonTool(layoutNames[i]);
				layoutTool.SharedProps.Caption = layoutNames[i];
				layoutTool.SharedProps.Tag = CUST_LAYOUT_TAGIDENTIFIER;
				layoutTool.SharedProps.ShowInCustomizer = false;
				ToolbarsManager.Tools.Add(layoutTool);
				layoutsMenu.Tools.InsertTool(insertPos++, layoutNames[i]).InstanceProps.IsFirstInGroup = (i == 0);
			}
		}
		#endregion

		#region ICustomizable implementation
		/// <summary>
		/// Puts back the toolbars and panes; the user's own settings also give back the window's
		/// place, size and state, the charting choices and the view settings.
		/// </summary>
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			CustomizerCollection col = savedSettings as CustomizerCollection;
			if (col == null)
				return;
			col.ApplyUltraToolbarManager(CUST_TOOLBAR_KEY, ToolbarsManager);
			// The image toolbar stays as ShowImageItems left it when imaging is not installed,
			if (!ImageIsInstalled)
				ToolbarsManager.Toolbars["Image"].Visible = false;
			Hashtable panesClosed = col.GetItem(CUST_DOCKMGR_KEY) as Hashtable;
			if (panesClosed != null)
			{
				foreach (DockableControlPane pane in DockManager.ControlPanes)
				{
					if (panesClosed.ContainsKey(pane.Key))
						pane.Closed = (bool)panesClosed[pane.Key];
				}
			}
			// and so does the image pane.
			if (!ImageIsInstalled)
				DockManager.PaneFromKey(IMAGEPANE_KEY).Closed = true;
			if (CustInfo.Type != ECustomizationType.User)
				return;
			col.ApplyFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
			col.ApplyFormState(CUST_FORMSTATE_KEY, this);
			if (col.GetItem(CUST_LASTAUTOSTATE_KEY) is int)
				m_elastState = (EAutoStateButtons)(int)col.GetItem(CUST_LASTAUTOSTATE_KEY);
			if (col.GetItem(CUST_AUTOSTATE_KEY) is bool)
				AutoChartingStateOn = (bool)col.GetItem(CUST_AUTOSTATE_KEY);
			if (col.GetItem(CUST_VIEWBYPNFILTER_KEY) is bool)
				((StateButtonTool)ToolbarsManager.Tools["PaintBySelectViewMenuItem"]).Checked = (bool)col.GetItem(CUST_VIEWBYPNFILTER_KEY);
			if (col.GetItem(CUST_VIEWINVALIDCON_KEY) is int)
				SetInvalidCondViewOption((EViewInvalidCondition)(int)col.GetItem(CUST_VIEWINVALIDCON_KEY));
			if (col.GetItem(CUST_ALLWAYS_VIEW_NOTATION) is bool)
				((StateButtonTool)ToolbarsManager.Tools["AlwaysViewChartNotationsMenuItem"]).Checked = (bool)col.GetItem(CUST_ALLWAYS_VIEW_NOTATION);
		}

		public bool SkipSave(CustomizationInfo CustInfo)
		{
			return false;
		}

		/// <summary>
		/// The toolbars and which panes are closed; the user's own settings also keep the
		/// window's place, size and state, the charting choices and the view settings.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			CustomizerCollection col = new CustomizerCollection();
			col.AddUltraToolbarManager(CUST_TOOLBAR_KEY, ToolbarsManager);
			Hashtable panesClosed = new Hashtable();
			foreach (DockableControlPane pane in DockManager.ControlPanes)
				panesClosed[pane.Key] = pane.Closed;
			col.AddItem(CUST_DOCKMGR_KEY, panesClosed);
			if (CustInfo.Type == ECustomizationType.User)
			{
				col.AddFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
				col.AddFormState(CUST_FORMSTATE_KEY, this);
				col.AddItem(CUST_LASTAUTOSTATE_KEY, (int)m_elastState);
				col.AddItem(CUST_AUTOSTATE_KEY, AutoChartingStateOn);
				col.AddItem(CUST_VIEWBYPNFILTER_KEY, MenuItemIsChecked("PaintBySelectViewMenuItem"));
				col.AddItem(CUST_VIEWINVALIDCON_KEY, (int)m_progressFilter.ViewInvalidCondition);
				col.AddItem(CUST_ALLWAYS_VIEW_NOTATION, MenuItemIsChecked("AlwaysViewChartNotationsMenuItem"));
			}
			return col;
		}

		public string LookupKey
		{
			get { return "Chart" + m_customizationKey; }
		}
		#endregion
	}
}
