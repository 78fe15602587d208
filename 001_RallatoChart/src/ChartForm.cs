/*
 * Hosts a patient chart window: toolbars, dockable panes for progress notes, procedure lists,
 * clinical notes and images, and a 2D or 3D charting engine. The constructor wires the one shared
 * patient object and provider object into the child controls, then picks the 2D engine and sets
 * each toolbar item's starting state. Patient changes arrive through OnPatientInfoChanged, which
 * resets tooth selection and updates the toolbar, provider combo, image-count subscription and
 * title bar. Imaging starts only when first needed: CanDoImaging calls OpenImage, which
 * initializes the pane and ConnectImage links the image service to the patient and charting
 * control, and DisconnectImage undoes those links. WndProc handles two registered messages, one
 * that refreshes images and one that asks the chart to select a patient.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;


using Rallato.Controls;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared;
using Rallato.Shared.StartupInfo;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.Tx;
using Rallato.Customizer;
using Rallato.PORep;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;



using Img.Image;

namespace Rallato.Chart {
    public partial class ChartForm : System.Windows.Forms.Form, ILayoutMananger, ICustomizable {
        #region Win32 API calls
        //Win32 API calls
        [DllImport("user32.dll")]
        static extern IntPtr GetActiveWindow();
        /// <summary>
        /// WndProc calls this to bring the chart to the front when another window asks it to select
        /// a patient.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Dispose calls this with the form's handle before the base form is disposed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WinHelp")]
        static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, UInt32 uCommand, UInt32 dwData);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(String ClassName, String WindowName);

        [DllImport("User32.dll", EntryPoint = "SendMessageW")]
        static extern int SendMessage(IntPtr hwnd, int wMsg, int wparam, int lparam);

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        #endregion

        private const string MainHelp = "Chart.chm";
        private const string DTXTERMShelp = "DTXTERMS.chm";

        /// <summary>
        /// Built in the constructor after InitializeComponent and given this form, the logged-in
        /// user's id, the module name and the reserved layout names.
        /// </summary>
        private LayoutManager m_layoutManager = null;
        /// <summary>
        /// The constructor points its HelpNamespace at Chart.hlp in the install folder.
        /// </summary>
        private System.Windows.Forms.HelpProvider m_helpProvider = new System.Windows.Forms.HelpProvider();

        private const int MINIMUM_WIDTH = 100;
        private const int MINIMUM_HEIGHT = 100;

        private const string CUST_VIEWBYPNFILTER_KEY = "VBYPF";
        private const string CUST_LASTAUTOSTATE_KEY = "LAutoS";
        private const string CUST_AUTOSTATE_KEY = "AutoS";
        private const string CUST_TOOLBAR_KEY = "TBM1.0";
        private const string CUST_FORMSIZENPOS_KEY = "SPS";
        private const string CUST_FORMSTATE_KEY = "SPS_STATE";
        private const string CUST_DOCKMGR_KEY = "UDM";
        private const string CUST_VIEWINVALIDCON_KEY = "ViewInvCond_1.0";
        private const string CUST_LAYOUT_TAGIDENTIFIER = "CustomizationLayoutTag";
        private const string CUST_ALLWAYS_VIEW_NOTATION = "AVN";
        private const string VIEW_PRESENTERPANE_KEY = "ViewPresenterWindowMenuItem";
        private const string CLINICALRECORD_KEY = "ClinicalRecordKey";

        /// <summary>
        /// These keys must match the keys the dock manager gives its panes. If PaneFromKey finds no
        /// pane, the image pane methods below do nothing.
        /// </summary>
        private const string PRESENTERPANE_KEY = "PresenterPane";
        private const string CLINICALNOTESPANE_KEY = "ClinicalNotesPane";
        private const string IMAGEPANE_KEY = "ImagePane";
        private const string PROGRESSNOTESPANE_KEY = "ProgressNotesPane";
        private const string CUST_CHARTDISPLAY_KEY = "CDispPref";

        private const int RALLATO_PERIO_OPEN = 1065;
        private const int RALLATO_PERIO_DESTROY = 1067;
        private const int RALLATO_PERIO_PAT = 1069;
        private const int RALLATO_PERIO_CHANGE_DATE = 1070;

        private const int RALLATO_CLREC_DESTROY = 3126;

        private Rallato.Controls.Notation.Notation m_chartNotation;
        private int m_notationState;
        private Rallato.Controls.ProgressNotes.ProgressNotes ProgressNotes;
        private Rallato.Controls.ProcCodeList.ProcCodeList ProcCodeList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Bottom;
        private Rallato.Controls.Tx.TxExplorerBar ChartTxExplorerBar;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager DockManager;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ChartFormAutoHideControl;
        private Rallato.Controls.ClinicalNotes.ClinicalNotesControl clinicalNotesControl1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Img.Control.ImagePane ImagePane;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea14;
        private Rallato.Controls.ProcButtons.ProcButtons ProcButtons;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;

        /// <summary>
        /// The form keeps this one patient object for its lifetime. The constructor gives it to
        /// ProgressNotes and builds the paint filter from its progress items, and ConnectImage
        /// passes it to the image service. Its InfoChangedEvent drives OnPatientInfoChanged.
        /// </summary>
        private Rallato.POAssist.Patient m_selectedPatient = new Rallato.POAssist.Patient();

        /// <summary>
        /// Starts as Unknown. The constructor switches it to the 2D engine through
        /// SetChartingEngine.
        /// </summary>
        private EEngineFlavor m_chartingEngineMode = EEngineFlavor.Unknown;
        /// <summary>
        /// Stays null until SetChartingEngine runs. ConnectImage, DisconnectImage,
        /// OnPatientInfoChanged and SetTitleBarText use it without a null check, so an engine must
        /// be set before any of them runs.
        /// </summary>
        private IChartEngine m_chartingControl = null;

        /// <summary>
        /// A separate filter built over the patient's progress items and set to the default
        /// charting state. It is distinct from the progress notes' own filter below.
        /// </summary>
        private Rallato.POAssist.Progress.ProgressFilter m_chartPaintFilter = null;
        /// <summary>
        /// Refers to the ProgressNotes control's own filter, not a copy. SetTitleBarText reads its
        /// mouth and date range, and its FilterModifiedEvent is handled here.
        /// </summary>
        private Rallato.POAssist.Progress.ProgressFilter m_progressFilter = null;

        private EAutoStateButtons m_elastState = EAutoStateButtons.TreatementPlan;
        private bool m_SettingStateButtonProgramatically = false;

        private IChartEngine m_teeth3dControl = null;
        private IChartEngine m_teeth2dControl = null;

        private bool m_ProcedureCodeListingBox_FirstKeyPressed = false;
        /// <summary>
        /// The same instance is given to ProgressNotes as its UseProvider. It is cleared when the
        /// patient is discarded and set to the patient's primary provider when a new patient loads.
        /// </summary>
        private Provider m_chartUseProvider = new Provider();

        private string m_customizationKey = "Startup";

        /// <summary>
        /// All three lists are loaded in the constructor from embedded resource sets, with Silver
        /// passed to Load.
        /// </summary>
        private Rallato.Controls.RallatoImageList m_ImagesSmall = new RallatoImageList();
        private Rallato.Controls.RallatoImageList m_ImagesLarge = new RallatoImageList();
        private Rallato.Controls.RallatoImageList m_ImgIndicators = new RallatoImageList();
        private int m_ImageCount = 0;
        private int m_ImagesSelected = 0;
        /// <summary>
        /// Set from the image service in ConnectImage so WndProc can recognise the refresh message,
        /// and reset to 0 in DisconnectImage.
        /// </summary>
        private int m_ImgRefreshMsg = 0;
        private ERallatoToothNumber m_RightClickedTooth;

        /// <summary>
        /// Runs InitializeComponent before anything touches the designer controls, because every
        /// later step uses ProgressNotes, ToolbarsManager or the procedure controls.
        /// </summary>
        public ChartForm() {
            // This writes to the practice-wide cache, not to a local copy, so later readers of the
            // cache see Universal numbering whenever the region is not USA.
            if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.USA) {
                RallatoSysCache.Practice.ToothNumberingSystem = EToothNumberingSystem.Universal;
            }

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_layoutManager = new LayoutManager(this, Password.GetLoggedUserId(), "Chart", RESERVED_LAYOUT_NAMES);

            // Alter the path for the context-sensitive help
            m_helpProvider.HelpNamespace = RegFuncs.GetPelneroExePath() + "Chart.hlp";

            //event hookups
            m_selectedPatient.InfoChangedEvent += new InfoChanged(this.OnPatientInfoChanged);
            // Any change reported by the provider object is routed to
            // chartUseProvider_InfoChangedEvent.
            m_chartUseProvider.InfoChangedEvent += new InfoChanged(chartUseProvider_InfoChangedEvent);

            // The code list and the buttons both route to the same ProcessProceduresEvent handler,
            // so procedures from either source take one path.
            ProcCodeList.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);
            ProcButtons.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);

            //	select initial patient on the ProgressNotes
            ProgressNotes.SelectedPatient = m_selectedPatient;
            // The patient, flavor and provider are given to ProgressNotes before its Filter is
            // read and subscribed to.
            ProgressNotes.Flavor = ProgressNotes.EProgressFlavor.Chart;
            ProgressNotes.UseProvider = m_chartUseProvider;
            m_progressFilter = ProgressNotes.Filter;
            m_progressFilter.FilterModifiedEvent += new FilterModified(Filter_FilterModifiedEvent);
            ChartTxExplorerBar.ParentModule = EPelneroModule.Chart;
            // The paint filter reads the items of the same patient object, so it follows whatever
            // patient is loaded into it.
            m_chartPaintFilter = new ProgressFilter(m_selectedPatient.Progress.Items);
            m_chartPaintFilter.SetToDefaultChartingState();

            // Sets the filter-related menu items from the progress notes' filter as it stands now.
            SetProgressFilterMenuItems(m_progressFilter);
            ProgressNotes.ShowReferralStateChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.ShowReferralState(ShowReferralStateEvent);
            ProgressNotes.CheckForTPProcedureChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.CheckForTPProcedure(CheckForTPProcedureEvent);

            string[] toolbarKeys = {"Pelnero Modules", "Chart Module", "Chart Layouts", "Charting", 
                                    "Patient Information", "Image"};
            string[] toolbarMenuItemKeys = {"ViewModulesToolbarMenuItem", "ViewChartModuleToolbar", "ViewLayoutsToolbarMenuItem", 
                                        "ViewChartingToolbarMenuItem", "ViewPatInfoToolbarMenuItem", "ViewImageToolbarMenuItem"};
            Infragistics.Win.UltraWinToolbars.UltraToolbar toolBar;
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolbarMenuItem;
            // toolbarKeys and toolbarMenuItemKeys are paired by index, so both arrays must keep the
            // same length and order. Each toolbar and its menu item point at each other through Tag.
            // The item's check state starts from the toolbar's visibility. If a key names a tool
            // that is not a StateButtonTool, the "as" cast gives null and the next use throws.
            for (int i = 0; i < toolbarKeys.Length; i++) {
                toolBar = ToolbarsManager.Toolbars[toolbarKeys[i]];
                toolbarMenuItem = this.ToolbarsManager.Tools[toolbarMenuItemKeys[i]] as Infragistics.Win.UltraWinToolbars.StateButtonTool;
                toolBar.Tag = toolbarMenuItem;
                toolbarMenuItem.SharedProps.Tag = toolBar;
                toolbarMenuItem.Checked = toolBar.Visible;
            }

            // The provider combo starts disabled. OnPatientInfoChanged enables it when a new
            // patient loads and disables it again on Discard.
            this.ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Enabled = false;
            PopulateChartingProviderCombo();

            ((ComboBoxTool)this.ToolbarsManager.Tools["ProviderComboToolbarItem"]).ToolValueChanged += new ToolEventHandler(ChartForm_ToolValueChanged);
            ((ComboBoxTool)this.ToolbarsManager.Tools["ProviderComboToolbarItem"]).AfterToolCloseup +=
                new ToolDropdownEventHandler(ChartForm_AfterToolCloseup);
            ((ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolCloseup +=
                new ToolDropdownEventHandler(ChartProcs_AfterToolCloseup);
            ((ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).ToolKeyPress +=
                new ToolKeyPressEventHandler(ChartForm_ToolKeyPress);
            ((ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolExitEditMode +=
                new AfterToolExitEditModeEventHandler(ChartForm_AfterToolExitEditMode);

            ((TextBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).CharacterCasing = CharacterCasing.Upper;
            ((TextBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"]).MaxLength = 9;
            this.ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Enabled = false;

            // These paths are resolved against the install folder. The tool is hidden if either
            // file is missing, and it starts disabled in every case.
            if (!System.IO.File.Exists(RegFuncs.GetPelneroExePath() + "clstart.exe") || !System.IO.File.Exists(RegFuncs.GetPelneroExePath() + "clrecord.dll")) {
                this.ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Visible = false;
            }
            // Picks the 2D engine before any patient can be loaded, because the patient handlers
            // use m_chartingControl directly. The matching menu item is then checked by hand.
            SetChartingEngine(EEngineFlavor.TwoD);

            CheckMenuItem("View2DTeethMenuItem", true);

            // Shows or hides the patient education tool depending on whether that product is
            // installed.
            SetupPatientEducation();

            //Load the image resources in for the menuitems
            System.Resources.ResourceManager rm;
            rm = new System.Resources.ResourceManager("Rallato.Chart.ToggleImagesSmall", System.Reflection.Assembly.GetExecutingAssembly());
            m_ImagesSmall.Load(rm, Color.Silver);
            rm = new System.Resources.ResourceManager("Rallato.Chart.ToggleImagesLarge", System.Reflection.Assembly.GetExecutingAssembly());
            m_ImagesLarge.Load(rm, Color.Silver);
            rm = new System.Resources.ResourceManager("Rallato.Chart.ImgIndicators", System.Reflection.Assembly.GetExecutingAssembly());
            m_ImgIndicators.Load(rm, Color.Silver);

            // Patient-dependent menu items start disabled, since the shared patient object starts
            // empty.
            SetPatientRelatedMenuItemState(false);

            // When automatic charting state is off, the toggle button starts checked.
            if (!AutoChartingStateOn)
                ((StateButtonTool)this.ToolbarsManager.Tools["ToggleStateButton"]).Checked = true;
            // Outside the USA region, the web items are removed from both the toolbar and the
            // customizer's list.
            if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.USA) {
                ToolbarsManager.Tools["SwitchToDxWebMenuItem"].SharedProps.ShowInCustomizer = false;
                ToolbarsManager.Tools["SwitchToDxWebMenuItem"].SharedProps.Visible = false;
                ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.ShowInCustomizer = false;
                ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.Visible = false;

                // The scanner item is hidden only in this non-USA branch, and only when the image
                // service reports a version below 4.5.
                if (RallatoImage.Service.ImageVersion < 4.5) {
                    ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.ShowInCustomizer = false;
                    ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.Visible = false;
                }
            }

            // Cursor(Type, string) loads Pick1.cur as a manifest resource scoped to this type's
            // namespace, so the resource must be embedded there.
            this.Cursor = new Cursor(this.GetType(), "Pick1.cur");
        }

        /// <summary>
        /// The help call runs on every Dispose path, including disposing false, and runs before the
        /// components and the base form are released.
        /// </summary>
        protected override void Dispose(bool disposing) {
            //unhook the Win32 Help callback.
            WinHelp(this.Handle, "WINHELP.HLP", 2, 0);
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Both custom messages are still passed to base.WndProc after they are handled, like every
        /// other message.
        /// </summary>
        protected override void WndProc(ref Message msg) {
            // Refresh messages are forwarded to the image service, with their wParam and lParam,
            // only while imaging is initialized.
            if (msg.Msg == m_ImgRefreshMsg) {
                if (ImageIsInitialized) {
                    RallatoImage.Service.RefreshImages(msg.WParam, msg.LParam);
                }
            } else if (msg.Msg == (int)StartupInfo.SelectPatRegisteredMsgId) {
                IntPtr hWindow;
                // The chart is activated first, then the active window is captured and brought
                // to the front. If this thread has no active window, the request is dropped.
                this.Activate();
                hWindow = GetActiveWindow();
                if (hWindow != IntPtr.Zero) {
                    //Make sure that chart is the active window
                    SetForegroundWindow(hWindow);
                    //Make sure our "Child" window does not have a modal form
                    Control activeWindow = Control.FromHandle(hWindow);
                    if (activeWindow != null) {
                        bool foundOpenModalForm = false;
                        // Walks from the active control up its parent chain. If any ancestor is a
                        // modal form, the request is ignored so an open dialog is not disturbed.
                        // Example: focus is in a text box inside a modal dialog, the dialog form
                        // has Modal true, and SetStartupPatient is skipped.
                        for (; activeWindow != null; activeWindow = activeWindow.Parent) {
                            if (activeWindow is Form && ((Form)activeWindow).Modal) {
                                foundOpenModalForm = true;
                                break;
                            }
                        }
                        if (!foundOpenModalForm) {
                            SetStartupPatient(msg.LParam.ToInt32());
                        }
                    }
                }
            }
            // Runs for every message, whether handled above or not.
            base.WndProc(ref msg);
        }

        /// <summary>
        /// When patient education is installed, the tool is shown, listed in the customizer and
        /// enabled. Otherwise it is hidden and left out of the customizer, and its Enabled state is
        /// not changed.
        /// </summary>
        private void SetupPatientEducation() {
            if (RallatoLauncherFuncs.IsPatientEducationInstalled()) {
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = true;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = true;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Enabled = true;
            } else {
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = false;
                ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = false;
            }
        }


        private bool ImageIsInstalled {
            get { return RallatoImage.Service.ImageIsInstalled; }
        }
        private bool ImageIsInitialized {
            get { return RallatoImage.Service.ImageIsInitialized; }
        }

        /// <summary>
        /// Reading this property has side effects: each read calls OpenImage, which may initialize
        /// the image pane and connect the image service.
        /// </summary>
        private bool CanDoImaging {
            get {
                return OpenImage();
            }
        }

        /// <summary>
        /// Subscribed to the image service in ConnectImage. It stores the count and refreshes the
        /// image menu state.
        /// </summary>
        public void ImagesSelectedChanged(object o, int imagesSelected) {
            m_ImagesSelected = imagesSelected;
            SetImageRelatedMenuItemState();
        }

        public void ViewBySelectedTeethChanged(object o, bool viewBySelectedTeeth) {
            CheckMenuItem("ImageViewBySelectTeethMenuItem", viewBySelectedTeeth);
        }

        /// <summary>
        /// The setter refreshes the image menu icons on every assignment, even when the value does
        /// not change.
        /// </summary>
        private int ImageCount {
            get { return m_ImageCount; }
            set {
                m_ImageCount = value;
                SetImageRelatedMenuIcons();
            }
        }

        /// <summary>
        /// Subscribed while a patient is loaded. OnPatientInfoChanged adds it on NewObject and
        /// removes it on Discard.
        /// </summary>
        public void ImageCountChanged(object o, int imageCount) {
            this.ImageCount = imageCount;
        }

        /// <summary>
        /// True both when no pane has IMAGEPANE_KEY and when the pane exists but is closed.
        /// </summary>
        public bool ImagePaneHidden {
            get {
                DockablePaneBase dockPane = DockManager.PaneFromKey(IMAGEPANE_KEY);
                return ((dockPane == null) || (dockPane.Closed == true));
            }
        }

        // open image but don't show it
        private bool OpenImage() {
            // Returns false when imaging is not installed. Initialization and connection happen
            // only while the service is still uninitialized, so later calls just report the
            // initialized state. If Init does not leave the service initialized, ConnectImage does
            // nothing and the result is false.
            if (ImageIsInstalled) {
                if (RallatoImage.Service.ImageIsUninitialized) {
                    ImagePane.Init();
                    ConnectImage();
                    if (ImageIsInitialized) {
                        SetImageRelatedMenuItemState();
                    }
                }
                return ImageIsInitialized;
            }
            return false;
        }

        //connect the currently selected image with the currently selected patient
        private void ConnectImage() {
            // DisconnectImage removes these three handlers and clears the service's patient and
            // chart, so changes here must be mirrored there.
            if (ImageIsInitialized) {
                m_ImgRefreshMsg = RallatoImage.Service.ImgRefreshMsg;
                RallatoImage.Service.Patient = m_selectedPatient;
                RallatoImage.Service.Chart = m_chartingControl;
                // Tooth selection in the charting engine is passed to ImageToothSelectionChanged.
                // This ties the image link to whichever engine is current at connect time.
                m_chartingControl.SelectionChanged += new SelectionChangedHandler(this.ImageToothSelectionChanged);
                RallatoImage.Service.ImagesSelectedChanged += new RallatoImage.ImagesSelectedChangedHandler(this.ImagesSelectedChanged);
                RallatoImage.Service.ViewBySelectedTeethChanged += new RallatoImage.ViewBySelectedTeethChangedHandler(this.ViewBySelectedTeethChanged);
                // The menu check is set from the service's current setting, so it is right even
                // before the first change event.
                this.CheckMenuItem("ImageViewBySelectTeethMenuItem", RallatoImage.Service.ViewBySelectedTeeth);
            }
        }

        private void DoShowImagePane() {
            // Unlike the other Do methods, this goes through CanDoImaging, so showing the pane can
            // also start imaging.
            if (this.CanDoImaging) {
                this.ShowImagePane();
            }
        }

        /// <summary>
        /// The menu item is checked at the end even when no pane with IMAGEPANE_KEY exists, because
        /// UnhideImagePane and ActivateImagePane skip silently in that case.
        /// </summary>
        private void ShowImagePane() {
            this.UnhideImagePane();
            this.ActivateImagePane();
            this.CheckMenuItem("ImageToggleImagePaneMenuItem", true);
        }

        private void DoHideImagePane() {
            if (this.ImageIsInitialized) {
                this.HideImagePane();
            }
        }

        /// <summary>
        /// Close hides the pane without removing it, so UnhideImagePane can reopen it by setting
        /// Closed back to false.
        /// </summary>
        private void HideImagePane() {
            DockablePaneBase dockPane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (dockPane != null) {
                dockPane.Close();
                this.CheckMenuItem("ImageToggleImagePaneMenuItem", false);
            }
        }

        private void DoUnhideImagePane() {
            if (this.ImageIsInitialized) {
                this.UnhideImagePane();
            }
        }

        private void UnhideImagePane() {
            DockablePaneBase dockPane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (dockPane != null) {
                dockPane.Closed = false;
                this.CheckMenuItem("ImageToggleImagePaneMenuItem", true);
            }
        }

        private void DoActivateImagePane() {
            if (this.ImageIsInitialized) {
                this.ActivateImagePane();
            }
        }

        private void ActivateImagePane() {
            DockablePaneBase dockPane = DockManager.PaneFromKey(IMAGEPANE_KEY);
            if (dockPane != null) {
                dockPane.Activate();
            }
        }

        /// <summary>
        /// Imaging is initialized and connected here if needed. ShowImagePane does not initialize imaging itself.
        /// </summary>
        private void DoToggleImagePane() {
            // The image pane is toggled only when imaging is installed and initialized, or can be
            // initialized now.
            if (this.CanDoImaging) {
                this.ToggleImagePane();
            }
        }

        /// <summary>
        /// Acts on the tool's current Checked value rather than flipping it: checked shows the pane
        /// and unchecked hides it.
        /// </summary>
        private void ToggleImagePane() {
            StateButtonTool stateTool = (StateButtonTool)ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"];
            if (stateTool.Checked) {
                this.ShowImagePane();
            } else {
                this.HideImagePane();
            }
        }

        /// <summary>
        /// Does nothing unless imaging is initialized. The refresh message id and the
        /// selected-image count go back to their starting values of 0.
        /// </summary>
        private void DisconnectImage() {
            if (this.ImageIsInitialized) {
                RallatoImage.Service.ImagesSelectedChanged -= new RallatoImage.ImagesSelectedChangedHandler(this.ImagesSelectedChanged);
                RallatoImage.Service.ViewBySelectedTeethChanged -= new RallatoImage.ViewBySelectedTeethChangedHandler(this.ViewBySelectedTeethChanged);
                m_chartingControl.SelectionChanged -= new SelectionChangedHandler(this.ImageToothSelectionChanged);
                m_ImgRefreshMsg = 0;
                this.m_ImagesSelected = 0;
                RallatoImage.Service.Patient = null;
                RallatoImage.Service.Chart = null;
            }
        }

        /// <summary>
        /// Goes no further than DisconnectImage, which also requires imaging to be initialized.
        /// </summary>
        private void CloseImage() {
            if (this.ImageIsInstalled) {
                this.DisconnectImage();
            }
        }

        /// <summary>
        /// Discard empties the toolbar and selections. Every other reason shows the patient's name,
        /// and NewObject also raises the patient alert, picks the primary provider, enables the
        /// provider combo and subscribes to image counts. After either branch the title, icons and
        /// perio patient are updated and the cached procedure codes are emptied.
        /// </summary>
        private void OnPatientInfoChanged(Object sender, POAEventArgs e) {
            switch (e.Reason) {
                case EInfoChangedReason.Discard:
                    SetPatientRelatedMenuItemState(false);
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
                    ((ComboBoxTool)this.ToolbarsManager.Tools["ProviderComboToolbarItem"]).Text = "";
                    LegacyFuncs.UpdateDdePatient(this, 0, "");
                    (this.ToolbarsManager.Tools["ProviderComboToolbarItem"]).SharedProps.Enabled = false;
                    // The empty patient contains no providers
                    this.PopulateChartingProviderCombo();
                    m_chartUseProvider.Clear(true);
                    // Removing a delegate that is not subscribed does nothing in .NET, so this
                    // line works whether or not the handler was attached.
                    m_chartingControl.SelectionChanged -= new SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                    m_chartingControl.SelectedToothPositions = null;
                    ProcCodeList.DeselectAll();
                    ClearToothImageIndicators();
                    ImageCount = 0;
                    if (this.ImageIsInitialized) {
                        // Removed here and added on NewObject, so image count events reach the
                        // form only while a patient is loaded.
                        RallatoImage.Service.ImageCountChanged -= new RallatoImage.ImageCountChangedHandler(ImageCountChanged);
                    }
                    break;
                default:
                    if (e.Reason == EInfoChangedReason.NewObject) {
                        LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.Chart);
                        // The primary provider is looked up in the user cache by the patient's
                        // primary provider id.
                        m_chartUseProvider.Select(RallatoSysCache.Users.FindById(m_selectedPatient.PrimaryProviderId));
                        (this.ToolbarsManager.Tools["ProviderComboToolbarItem"]).SharedProps.Enabled = true;
                        m_chartingControl.SelectionChanged -= new SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                        m_chartingControl.SelectedToothPositions = null;
                        ProcCodeList.DeselectAll();
                        if (this.ImageIsInitialized) {
                            RallatoImage.Service.ImageCountChanged += new RallatoImage.ImageCountChangedHandler(ImageCountChanged);
                        }
                    }
                    SetPatientRelatedMenuItemState(true);
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = m_selectedPatient.Name_LFMP;
                    ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText =
                        m_selectedPatient.Name_LFMP;
                    LegacyFuncs.UpdateDdePatient(this, m_selectedPatient.PatientId, m_selectedPatient.Name_LFM);
                    // Tooth selection is cleared on every non-Discard change, not only when a new
                    // patient loads.
                    m_chartingControl.SelectedToothPositions = null;
                    break;
            }
            this.SetTitleBarText();
            SetPatientRelatedMenuIcons(m_selectedPatient);
            UpdatePerioPatient();
            // Reset to an empty array, not null, on every patient change.
            CachedProcCodes = new string[] { };
        }

        /// <summary>
        /// Builds the window title from a fixed prefix, the patient's privacy-formatted name, and
        /// an optional date range. Example: a valid patient, matching mouth filter, FromDate left
        /// at MinValue and ToDate set gives "Pelnero Patient Chart - name - for the date range ALL
        /// to " followed by the short date.
        /// </summary>
        private void SetTitleBarText() {
            string text = "Pelnero Patient Chart";

            if (m_selectedPatient.IsValidPatient) {
                text = text + " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;

                // The date range is shown only when the charting engine's mouth matches the
                // progress filter's mouth filter.
                if (m_chartingControl.Mouth == m_progressFilter.MouthFilter) {
                    // if there has been a filter placed on the progress notes, append the text
                    if (m_progressFilter.FromDate != DateTime.MinValue || m_progressFilter.ToDate != DateTime.MaxValue) {
                        text += " - for the date range ";
                        if (m_progressFilter.FromDate == DateTime.MinValue) {
                            text += "ALL";
                        } else {
                            text += m_progressFilter.FromDate.ToShortDateString();
                        }
                        text += " to ";
                        if (m_progressFilter.ToDate == DateTime.MaxValue) {
                            text += "ALL";
                        } else {
                            text += m_progressFilter.ToDate.ToShortDateString();
                        }
                    }
                }
            }

            this.Text = text;
        }

        /// <summary>
        /// Assigns the field back through the ChartUseProvider property, so that property's setter
        /// runs each time the provider object reports a change.
        /// </summary>
        private void chartUseProvider_InfoChangedEvent(object changedObject, POAEventArgs e) {
            ChartUseProvider = m_chartUseProvider;
        }
    }
}
