using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

namespace Rallato.Chart
{
	public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
	{
		private System.Windows.Forms.Panel GraphicChartPanel;
		private Rallato.Chart.Engine2D.Rallato2DTeethControl rallato2DTeethControl1;

		#region Tool tables
		// The menus: key, caption.
		private static readonly string[] s_PopupMenuTools = {
			"FileSubMenu", "&File",
			"FilePrintSubMenu", "&Print",
			"SwitchToSubMenu", "S&witch To",
			"EditSubMenu", "&Edit",
			"ViewSubMenu", "&View",
			"ViewWindowsSubMenu", "&Windows",
			"ViewLayoutsSubMenu", "&Layouts",
			"ViewToolbarsSubMenu", "&Toolbars",
			"ViewZoomSubMenu", "&Zoom",
			"ViewProgNotesSubMenu", "&Progress Notes",
			"OptionsSubMenu", "&Options",
			"ChartNotationsSubMenu", "Chart &Notations",
			"PrimPermMenuItem", "&Primary/Permanent Teeth",
			"ImageSubMenu", "&Image",
			"ImageSwitchToSubMenuItem", "&Switch To",
			"SetupSubMenu", "&Setup",
			"SetupInvalidCondSubMenu", "&Invalid Conditions",
			"HelpSubMenu", "&Help"};

		// The buttons: key, caption.
		private static readonly string[] s_ButtonTools = {
			"SelectPatMenuItem", "&Select Patient...",
			"ClearPatMenuItem", "&Clear Patient",
			"RefreshMenuItem", "&Refresh",
			"ChangeProvMenuItem", "Change &Provider...",
			"SetRelatedRefMenuItem", "Set Related Re&ferral...",
			"SendRefByWebMenuItem", "Send Referral by &Web...",
			"PrintProgNotesWithChartMenuItem", "Progress Notes with &Chart",
			"RefRecapMenuItem", "Referral &Recap",
			"RefSlipMenuItem", "Referral &Slip",
			"MedAlertsMenuItem", "&Medical Alerts",
			"SwitchToLedgerMenuItem", "&Ledger",
			"SwitchToFamFileMenuItem", "&Family File",
			"SwitchToApptsMenuItem", "&Appointments",
			"SwitchToOfficeManagerMenuItem", "&Office Manager",
			"SwitchToQuickLettersMenuItem", "Quick &Letters",
			"SwitchToQuickLabelsMenuItem", "Quick La&bels",
			"SwitchToSendMsgMenuItem", "Send &Message",
			"SwitchToCCMenuItem", "&Credit/Collections",
			"SwitchToPatQuestMenuItem", "Patient &Questionnaire",
			"SwitchToRxMenuItem", "Pre&scriptions",
			"SwitchToOfficeJournalMenuItem", "Office &Journal",
			"SwitchToPatPictMenuItem", "Patient &Picture",
			"SwitchToPatAlertsMenuItem", "Patient &Alerts",
			"SwitchToMoreInformation", "More &Information...",
			"SwitchToPatRefsMenuItem", "Patient Refe&rrals",
			"SwitchToDocCenterMenuItem", "&Document Center",
			"ImageSwitchEasyIntraoralMenuItem", "&Easy Intraoral",
			"ImageSwitchAdvIntraoralMenuItem", "&Advanced Intraoral",
			"ImageSwitchCosmeticMenuItem", "&Cosmetic",
			"ImageSwitchVideoConfMenuItem", "&Video Conference",
			"ImageSwitchMoviesMenuItem", "&Movies",
			"ImageSwitchPatEdMenuItem", "&Patient Education",
			"ImageSwitchSlideShowMenuItem", "&Slide Show",
			"ImageSwitchDigitalXrayMenuItem", "&Digital X-ray",
			"SwitchToDxWebMenuItem", "D&x Web",
			"SwitchTopelneRolinkMenuItem", "Pelnero Lin&k",
			"SwitchToTreatmentMgrMenuItem", "&Treatment Manager",
			"SwitchToLCMgrMenuItem", "Lab &Case Manager",
			"SwitchToGuruMenuItem", "&Guru",
			"SwitchToPresenterMenuItem", "Pr&esenter",
			"ExitMenuItem", "E&xit",
			"CopyMenuItem", "&Copy Progress Notes",
			"SurfacePaintMenuItem", "&Surface Paint...",
			"ChangeAllMenuItem", "&Change All Teeth",
			"PrimPermChangeAllPrimMenuItem", "All &Primary",
			"PrimPermChangeAllPermMenuItem", "All P&ermanent",
			"PrimPermChangeSelectedMenuItem", "Change &Selected Teeth",
			"TreatmentPlannerMenuItem", "Treatment &Planner",
			"PerioMenuItem", "Pe&rio",
			"PatientEducationItem", "Patient Ed&ucation",
			"CopyGraphicChartMenuItem", "Copy &Graphic Chart",
			"ViewPresenterWindowMenuItem", "&Presenter",
			"ViewPerioWindowMenuItem", "Pe&rio",
			"ViewImageWindowMenuItem", "&Image",
			"ViewProgNotesWindowMenuItem", "Progress &Notes",
			"ViewProcCodesWindowMenuItem", "Procedure &Codes",
			"ViewProcBtnsWindowMenuItem", "Procedure &Buttons",
			"ViewClinNotesWindowMenuItem", "C&linical Notes",
			"ViewGraphicChartWindowMenuItem", "&Graphic Chart",
			"CustomizeToolbarsMenuItem", "&Customize...",
			"UpperArchZoomMenuItem", "&Upper Arch",
			"LowerArchZoomMenuItem", "&Lower Arch",
			"ULQuadZoomMenuItem", "Upper L&eft Quadrant",
			"URQuadZoomMenuItem", "Upper &Right Quadrant",
			"LLQuadZoomMenuItem", "Lower Le&ft Quadrant",
			"LRQuadZoomMenuItem", "Lower Ri&ght Quadrant",
			"ZoomAllMenuItem", "&All",
			"ViewGraphicChartLeftZoom", "Left &Side",
			"ViewGraphicChartRightZoom", "Right S&ide",
			"ViewProgNotesByProviderMenuItem", "By &Provider...",
			"ViewProgNotesByDateMenuItem", "By &Date...",
			"ViewWorkChartViewMenuItem", "&Work Chart",
			"ViewFullScrChartViewMenuItem", "&Full Screen Chart",
			"ViewProgNotesViewMenuItem", "&Progress Notes",
			"ViewPresenterLayoutMenuItem", "P&resenter",
			"SaveCurrentLayoutMenuItem", "&Save Current Layout...",
			"ManageViewsMenuItem", "&Manage Layouts...",
			"RestoreDefaultStartupMenuItem", "Restore S&tartup Layout",
			"RestoreDefaultSystemMenuItem", "Restore System &Default",
			"ImageAquireIntraoralMenuItem", "Acquire &Intraoral Image",
			"ImageAquireXrayBySensorMenuItem", "Acquire X-ray by &Sensor",
			"ImageAquireXrayByScannerMenuItem", "Acquire X-ray by S&canner",
			"ImageAssignTeethToImagesMenuItem", "&Assign Teeth to Images",
			"SetupPrinterMenuItem", "&Printer...",
			"SetupProcBtnsMenuItem", "Procedure &Buttons...",
			"SetupChartColorsMenuItem", "Chart &Colors...",
			"SetupImageMenuItem", "&Image...",
			"SetupViewWithExistingMenuItem", "View with &Existing Work",
			"SetupViewWithConditionsMenuItem", "View with &Conditions",
			"SetupDoNotViewCondDiagMenuItem", "&Do Not View",
			"HelpContentsMenuItem", "&Contents",
			"HelpDentalTermsMenuItem", "&Dental Terms",
			"HelpUsingHelpMenuItem", "&Using Help",
			"HelpPelneroProfMenuItem", "Pelnero &Professor",
			"HelpAboutMenuItem", "&About Chart...",
			"ClearSelectedTeethButton", "Clear Selected Teeth",
			CLINICALRECORD_KEY, "Clinical Recor&d"};

		// The state buttons: key, option set ("" for none), caption.
		private static readonly string[] s_StateButtonTools = {
			"ViewModulesToolbarMenuItem", "", "&Pelnero Modules",
			"ViewChartModuleToolbar", "", "&Chart Module",
			"ViewLayoutsToolbarMenuItem", "", "Chart &Layouts",
			"ViewChartingToolbarMenuItem", "", "C&harting",
			"ViewPatInfoToolbarMenuItem", "", "Patient &Information",
			"ViewImageToolbarMenuItem", "", "I&mage",
			"ViewChartNotationsMenuItem", "", "&View",
			"AlwaysViewChartNotationsMenuItem", "", "&Always View",
			"EditChartNotationsMenuItem", "", "&Edit",
			"View2DTeethMenuItem", "ChartEngine", "&2D Teeth",
			"ArchGraphicView", "ChartEngine", "&3D Arch",
			"MouthGraphicView", "ChartEngine", "&Brush",
			"PaintBySelectViewMenuItem", "", "Paint by Progress Notes &Filter",
			"TreatmentPlanMenuItem", "", "&Treatment Plan",
			"ViewConditionsMenuItem", "", "&Conditions",
			"CompletedMenuItem", "", "C&ompleted",
			"ViewExistingMenuItem", "", "&Existing",
			"ExamsMenuItem", "", "E&xams",
			"ProcedureNotesMenuItem", "", "Procedure &Notes",
			"ViewClinicalNotesMenuItem", "", "C&linical Notes",
			"ReferralsMenuItem", "", "&Referrals",
			"ViewProgNotesBySelectedTeethMenuItem", "", "By &Selected Teeth",
			"ViewAllProgressNotesMenuItem", "", "&All",
			"ImageViewBySelectTeethMenuItem", "", "&View by Selected Teeth",
			"ImageToggleImagePaneMenuItem", "", "Image &Pane",
			"AutoStateButton", "", "Auto",
			"TreatmentPlanStateButton", "ChartingState", "Treatment Plan",
			"CompletedStateButton", "ChartingState", "Completed",
			"ExistingStateButton", "ChartingState", "Existing",
			"ExistingOtherStateButton", "ChartingState", "Existing Other",
			"ToggleStateButton", "ChartingState", ""};

		// What each menu and toolbar holds; "|" starts a group.
		private static readonly string[] s_MenuContents = {
			"FileSubMenu", "SelectPatMenuItem ClearPatMenuItem RefreshMenuItem ChangeProvMenuItem | FilePrintSubMenu | MedAlertsMenuItem SwitchToPatAlertsMenuItem SwitchToPatRefsMenuItem SetRelatedRefMenuItem SendRefByWebMenuItem SwitchToMoreInformation " + CLINICALRECORD_KEY + " | SwitchToSubMenu | ExitMenuItem",
			"FilePrintSubMenu", "PrintProgNotesWithChartMenuItem RefRecapMenuItem RefSlipMenuItem",
			"SwitchToSubMenu", "TreatmentPlannerMenuItem PerioMenuItem PatientEducationItem | SwitchToLedgerMenuItem SwitchToFamFileMenuItem SwitchToApptsMenuItem SwitchToOfficeManagerMenuItem SwitchToQuickLettersMenuItem SwitchToQuickLabelsMenuItem SwitchToSendMsgMenuItem SwitchToCCMenuItem SwitchToOfficeJournalMenuItem SwitchToDocCenterMenuItem | SwitchToPatQuestMenuItem SwitchToRxMenuItem SwitchToPatPictMenuItem | SwitchToDxWebMenuItem SwitchTopelneRolinkMenuItem SwitchToTreatmentMgrMenuItem SwitchToLCMgrMenuItem SwitchToGuruMenuItem SwitchToPresenterMenuItem",
			"EditSubMenu", "CopyMenuItem CopyGraphicChartMenuItem",
			"ViewSubMenu", "ViewWindowsSubMenu ViewLayoutsSubMenu ViewToolbarsSubMenu | View2DTeethMenuItem ArchGraphicView MouthGraphicView PaintBySelectViewMenuItem | ViewZoomSubMenu ViewProgNotesSubMenu",
			"ViewWindowsSubMenu", "ViewPresenterWindowMenuItem ViewPerioWindowMenuItem ViewImageWindowMenuItem ViewProgNotesWindowMenuItem ViewProcCodesWindowMenuItem ViewProcBtnsWindowMenuItem ViewClinNotesWindowMenuItem ViewGraphicChartWindowMenuItem",
			"ViewLayoutsSubMenu", "ViewWorkChartViewMenuItem ViewFullScrChartViewMenuItem ViewProgNotesViewMenuItem ViewPresenterLayoutMenuItem | SaveCurrentLayoutMenuItem ManageViewsMenuItem | RestoreDefaultStartupMenuItem RestoreDefaultSystemMenuItem",
			"ViewToolbarsSubMenu", "ViewModulesToolbarMenuItem ViewChartModuleToolbar ViewLayoutsToolbarMenuItem ViewChartingToolbarMenuItem ViewPatInfoToolbarMenuItem ViewImageToolbarMenuItem | CustomizeToolbarsMenuItem",
			"ViewZoomSubMenu", "ZoomAllMenuItem | UpperArchZoomMenuItem LowerArchZoomMenuItem ViewGraphicChartLeftZoom ViewGraphicChartRightZoom | ULQuadZoomMenuItem URQuadZoomMenuItem LLQuadZoomMenuItem LRQuadZoomMenuItem",
			"ViewProgNotesSubMenu", "TreatmentPlanMenuItem ViewConditionsMenuItem CompletedMenuItem ViewExistingMenuItem ExamsMenuItem ProcedureNotesMenuItem ViewClinicalNotesMenuItem ReferralsMenuItem | ViewProgNotesByProviderMenuItem ViewProgNotesByDateMenuItem ViewProgNotesBySelectedTeethMenuItem | ViewAllProgressNotesMenuItem",
			"OptionsSubMenu", "ChartNotationsSubMenu PrimPermMenuItem SurfacePaintMenuItem | ClearSelectedTeethButton",
			"ChartNotationsSubMenu", "ViewChartNotationsMenuItem AlwaysViewChartNotationsMenuItem EditChartNotationsMenuItem",
			"PrimPermMenuItem", "ChangeAllMenuItem PrimPermChangeAllPrimMenuItem PrimPermChangeAllPermMenuItem | PrimPermChangeSelectedMenuItem",
			"ImageSubMenu", "ImageAquireIntraoralMenuItem ImageAquireXrayBySensorMenuItem ImageAquireXrayByScannerMenuItem | ImageViewBySelectTeethMenuItem ImageAssignTeethToImagesMenuItem ImageToggleImagePaneMenuItem | ImageSwitchToSubMenuItem",
			"ImageSwitchToSubMenuItem", "ImageSwitchEasyIntraoralMenuItem ImageSwitchAdvIntraoralMenuItem ImageSwitchCosmeticMenuItem ImageSwitchVideoConfMenuItem ImageSwitchMoviesMenuItem ImageSwitchPatEdMenuItem ImageSwitchSlideShowMenuItem ImageSwitchDigitalXrayMenuItem",
			"SetupSubMenu", "SetupPrinterMenuItem SetupProcBtnsMenuItem SetupChartColorsMenuItem SetupImageMenuItem | SetupInvalidCondSubMenu",
			"SetupInvalidCondSubMenu", "SetupViewWithExistingMenuItem SetupViewWithConditionsMenuItem SetupDoNotViewCondDiagMenuItem",
			"HelpSubMenu", "HelpContentsMenuItem HelpDentalTermsMenuItem HelpUsingHelpMenuItem HelpPelneroProfMenuItem | HelpAboutMenuItem"};

		// The toolbars: key (also their text), tools.
		private static readonly string[] s_Toolbars = {
			"Chart Main Menu", "FileSubMenu EditSubMenu ViewSubMenu OptionsSubMenu ImageSubMenu SetupSubMenu HelpSubMenu",
			"Pelnero Modules", "SwitchToLedgerMenuItem SwitchToFamFileMenuItem SwitchToApptsMenuItem SwitchToOfficeManagerMenuItem SwitchToQuickLettersMenuItem SwitchToQuickLabelsMenuItem SwitchToSendMsgMenuItem SwitchToCCMenuItem SwitchToOfficeJournalMenuItem SwitchToDocCenterMenuItem | SwitchToDxWebMenuItem SwitchTopelneRolinkMenuItem SwitchToTreatmentMgrMenuItem SwitchToLCMgrMenuItem SwitchToGuruMenuItem SwitchToPresenterMenuItem PatientEducationItem",
			"Patient Information", "SelectPatMenuItem | MedAlertsMenuItem SwitchToPatAlertsMenuItem SwitchToPatPictMenuItem SwitchToPatRefsMenuItem SwitchToPatQuestMenuItem SwitchToRxMenuItem TreatmentPlannerMenuItem PerioMenuItem SwitchToMoreInformation " + CLINICALRECORD_KEY + " | PatientNameToolbarItem",
			"Chart Module", "RefreshMenuItem PrintProgNotesWithChartMenuItem CopyMenuItem CopyGraphicChartMenuItem | View2DTeethMenuItem ArchGraphicView MouthGraphicView | ZoomAllMenuItem UpperArchZoomMenuItem LowerArchZoomMenuItem ULQuadZoomMenuItem URQuadZoomMenuItem LLQuadZoomMenuItem LRQuadZoomMenuItem | ChartNotationsSubMenu SurfacePaintMenuItem",
			"Chart Layouts", "ViewWorkChartViewMenuItem ViewFullScrChartViewMenuItem ViewProgNotesViewMenuItem ViewPresenterLayoutMenuItem",
			"Charting", "ProviderComboToolbarItem ChartingProcedureCodes | AutoStateButton TreatmentPlanStateButton CompletedStateButton ExistingStateButton ExistingOtherStateButton ToggleStateButton | ClearSelectedTeethButton",
			"Image", "ImageAquireIntraoralMenuItem ImageAquireXrayBySensorMenuItem ImageAquireXrayByScannerMenuItem ImageViewBySelectTeethMenuItem ImageAssignTeethToImagesMenuItem ImageToggleImagePaneMenuItem ImageSwitchToSubMenuItem"};
		#endregion

		/// <summary>
		/// Builds the toolbars and menus from the tool tables, the toolbar dock areas and the dock
		/// manager's panes with their controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolbarsManager = new UltraToolbarsManager(this.components);
			this.DockManager = new UltraDockManager(this.components);
			this._ChartForm_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
			this.ChartTxExplorerBar = new Rallato.Controls.Tx.TxExplorerBar();
			this.clinicalNotesControl1 = new Rallato.Controls.ClinicalNotes.ClinicalNotesControl();
			this.ImagePane = new Img.Control.ImagePane();
			this.ProgressNotes = new Rallato.Controls.ProgressNotes.ProgressNotes();
			this.ProcCodeList = new Rallato.Controls.ProcCodeList.ProcCodeList();
			this.ProcButtons = new Rallato.Controls.ProcButtons.ProcButtons();
			this.GraphicChartPanel = new System.Windows.Forms.Panel();
			this.rallato2DTeethControl1 = new Rallato.Chart.Engine2D.Rallato2DTeethControl();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).BeginInit();
			this.GraphicChartPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ToolbarsManager
			// 
			this.ToolbarsManager.DockWithinContainer = this;
			this.ToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ToolbarsManager.Style = ToolbarStyle.Office2003;
			this.ToolbarsManager.OptionSets.Add(new OptionSet("ChartEngine"));
			this.ToolbarsManager.OptionSets.Add(new OptionSet("ChartingState"));
			for (int i = 0; i < s_PopupMenuTools.Length; i += 2)
				AddTool(new PopupMenuTool(s_PopupMenuTools[i]), s_PopupMenuTools[i + 1]);
			for (int i = 0; i < s_ButtonTools.Length; i += 2)
				AddTool(new ButtonTool(s_ButtonTools[i]), s_ButtonTools[i + 1]);
			for (int i = 0; i < s_StateButtonTools.Length; i += 3)
				AddTool(new StateButtonTool(s_StateButtonTools[i], s_StateButtonTools[i + 1]), s_StateButtonTools[i + 2]);
			AddTool(new ComboBoxTool("ProviderComboToolbarItem"), "Provider");
			AddTool(new ComboBoxTool("ChartingProcedureCodes"), "Procedure Codes");
			AddTool(new LabelTool("PatientNameToolbarItem"), "");
			this.ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Width = 160;
			this.ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Width = 120;
			this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Width = 200;
			// Unchecks the charting state buttons when auto charting is off; never shown.
			this.ToolbarsManager.Tools["ToggleStateButton"].SharedProps.Visible = false;
			this.ToolbarsManager.Tools["ToggleStateButton"].SharedProps.ShowInCustomizer = false;
			for (int i = 0; i < s_Toolbars.Length; i += 2)
			{
				UltraToolbar toolbar = new UltraToolbar(s_Toolbars[i]);
				toolbar.Text = s_Toolbars[i];
				toolbar.DockedRow = i / 2;
				toolbar.IsMainMenuBar = (i == 0);
				this.ToolbarsManager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
				PlaceTools(toolbar.Tools, s_Toolbars[i + 1]);
			}
			for (int i = 0; i < s_MenuContents.Length; i += 2)
				PlaceTools(((PopupMenuTool)this.ToolbarsManager.Tools[s_MenuContents[i]]).Tools, s_MenuContents[i + 1]);
			this.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			this.ToolbarsManager.ToolbarModified += new ToolbarModifiedEventHandler(this.ToolbarsManager_ToolbarModified);
			// 
			// toolbar dock areas
			// 
			this._ChartForm_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
			this._ChartForm_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			this._ChartForm_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			this._ChartForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			foreach (UltraToolbarsDockArea area in new UltraToolbarsDockArea[] {
				this._ChartForm_Toolbars_Dock_Area_Left, this._ChartForm_Toolbars_Dock_Area_Right,
				this._ChartForm_Toolbars_Dock_Area_Bottom, this._ChartForm_Toolbars_Dock_Area_Top})
			{
				area.ToolbarsManager = this.ToolbarsManager;
				this.Controls.Add(area);
			}
			// 
			// pane controls
			// 
			this.ChartTxExplorerBar.Name = "ChartTxExplorerBar";
			this.clinicalNotesControl1.Name = "clinicalNotesControl1";
			this.ImagePane.Name = "ImagePane";
			this.ProgressNotes.Name = "ProgressNotes";
			this.ProcCodeList.Name = "ProcCodeList";
			this.ProcButtons.Name = "ProcButtons";
			this.rallato2DTeethControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rallato2DTeethControl1.Name = "rallato2DTeethControl1";
			this.GraphicChartPanel.Controls.Add(this.rallato2DTeethControl1);
			this.GraphicChartPanel.Name = "GraphicChartPanel";
			this.label1.Name = "label1";
			this.label1.Text = "Perio";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DockManager
			// 
			// An area added later docks outside the ones before it.
			this.DockManager.DockAreas.Add(NewDockArea(DockedLocation.DockedTop, "TopDockArea", new Size(400, 320),
				new DockableControlPane("GraphicChartPane", "Graphic Chart", this.GraphicChartPanel)));
			this.DockManager.DockAreas.Add(NewDockArea(DockedLocation.DockedBottom, "BottomDockArea", new Size(400, 220),
				new DockableControlPane(PROGRESSNOTESPANE_KEY, "Progress Notes", this.ProgressNotes)));
			this.DockManager.DockAreas.Add(NewDockArea(DockedLocation.DockedRight, "RightDockArea", new Size(400, 400),
				new DockableControlPane(CLINICALNOTESPANE_KEY, "Clinical Notes", this.clinicalNotesControl1),
				new DockableControlPane(IMAGEPANE_KEY, "Image", this.ImagePane),
				new DockableControlPane("PerioPane", "Perio", this.label1)));
			this.DockManager.DockAreas.Add(NewDockArea(DockedLocation.DockedLeft, "LeftDockArea", new Size(260, 400),
				new DockableControlPane(PRESENTERPANE_KEY, "Presenter", this.ChartTxExplorerBar),
				new DockableControlPane("ProcCodesPane", "Procedure Codes", this.ProcCodeList),
				new DockableControlPane("ProcButtonsPane", "Procedure Buttons", this.ProcButtons)));
			this.DockManager.HostControl = this;
			// 
			// ChartForm
			// 
			this.ClientSize = new System.Drawing.Size(1100, 720);
			this.Name = "ChartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Chart";
			this.Load += new System.EventHandler(this.ChartForm_Load);
			this.GraphicChartPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a root tool to the toolbars manager with its caption.
		/// </summary>
		private void AddTool(ToolBase tool, string caption)
		{
			tool.SharedProps.Caption = caption;
			this.ToolbarsManager.Tools.Add(tool);
		}

		/// <summary>
		/// Places the root tools named in keys (separated by spaces) on a toolbar or menu; "|"
		/// puts the next one first in a new group.
		/// </summary>
		private static void PlaceTools(ToolsCollection tools, string keys)
		{
			bool firstInGroup = false;
			foreach (string key in keys.Split(' '))
			{
				if (key == "|")
				{
					firstInGroup = true;
					continue;
				}
				tools.AddTool(key).InstanceProps.IsFirstInGroup = firstInGroup;
				firstInGroup = false;
			}
		}

		/// <summary>
		/// A dock area at one edge holding the panes as tabs.
		/// </summary>
		private static DockAreaPane NewDockArea(DockedLocation location, string key, Size size, params DockableControlPane[] panes)
		{
			DockAreaPane area = new DockAreaPane(location, key);
			area.Size = size;
			foreach (DockableControlPane pane in panes)
				area.Panes.Add(pane);
			return area;
		}
	}
}
