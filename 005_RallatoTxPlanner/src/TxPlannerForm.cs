/*
 * Sets up the treatment planning window and tears it down again. The constructor changes the tooth
 * numbering outside North America, builds the designer controls and deletes leftover .txp files
 * from the executable folder. It then binds the pane B view options to toolbar tools, applies the
 * logged-in user's customization and reloads the pane B options from the custom file. One Patient
 * object is handed to the progress notes, the explorer bar and a progress filter whose mouth feeds
 * the 2D teeth control, so all of them hold the same reference. Toolbar images and
 * patient-dependent menu state are set last, once the tools exist and customization has set their
 * checked state.
 */
using System;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using System.Diagnostics;

using System.Runtime.InteropServices;


using Rallato.SmartUpdate;
using Rallato.Shared.Legacy;
using Password = Rallato.Shared.Legacy.Password;
using Rallato.Shared.Nondb;
using Rallato.Shared.Forms;

using PELNERO_BUILD = Rallato.Shared.Nondb.RegFuncs;



using CUSREP_ = Rallato.RptArchitect;


using Rallato.POAssist;



using Rallato.Controls;

using Rallato.Controls.ProgressNotes;
using Rallato.POAssist.Progress;

using Rallato.Controls.Tx;


using TPPresenter = Rallato.Controls.TxPresenter;

using System.Net.Mail;
using System.Net.Mime;

// ~TX
namespace Rallato.TxPlanner {
    /// <summary>
    /// TxPlanner is the main form for treatment planning.
    /// </summary>
    public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable {

        #region Constants

        private const string FORM_DISPLAY_TEXT = "Pelnero Treatment Planner";

        // help file
        const string helpfile = "Treatment-Planner.chm";


        // Toolbar manager key.
        const string m_ToolbarMgrKey = "TPTBMAN1.0";

        // For form position and size.
        const string m_FormPosAndSizeKey = "SPS";
        /// <summary>
        /// This key is built from the position key, so it is always "SPS_STATE", and changing the
        /// base key changes both.
        /// </summary>
        const string m_FormStateKey = m_FormPosAndSizeKey + "_STATE";

        #endregion


        #region Private Data

        /// <summary>
        /// Created with the form, before any patient is loaded. The constructor passes this same
        /// instance to several controls, so assigning a new Patient to the field later would leave
        /// those controls holding the old object.
        /// </summary>
        private Rallato.POAssist.Patient m_selectedPatient = new Rallato.POAssist.Patient();

        /// <summary>
        /// This is true when all columns should be selected.
        /// We get a lot of column selection changed events.
        /// We want to know when to respond on the SelectColumnsClicked event.
        /// </summary>
        private bool m_selectAllColumnsPressed = false;

        /// <summary>
        /// Built in the constructor over this patient's progress items, and its MouthFilter is the
        /// mouth given to the teeth control.
        /// </summary>
        private Rallato.POAssist.Progress.PresenterProgressFilter m_txCaseFilter;

        #endregion


        #region DLL Exports

        [DllImport("user32.dll")]
        private static extern IntPtr GetActiveWindow();

        [DllImport("PatAlert")]
        private static extern bool PATALERT_PopUpPatientAlerts(long hWnd, int lPatId, long CallingDisplayArea);

        #endregion


        #region Controls

        /// <summary>
        /// The constructor and HookupPaneBSettings look tools up by string key, so those keys must
        /// match the designer's tool keys exactly.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel TxPlannerForm_Fill_Panel;
        private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _TxPlannerForm_Toolbars_Dock_Area_Bottom;
        private Rallato.Controls.Tx.TxExplorerBar txExplorerBar1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelBC;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelC;
        private System.Windows.Forms.Panel panelB;
        private Rallato.Controls.TxPresenter.PanelBControl webBrowser1;
        private Rallato.Controls.ProgressNotes.ProgressNotes progressNotes1;

        #endregion


        #region Private Data Members

        private bool m_SkipCloseVerify = false;
        /// <summary>
        /// Both lists are filled in the constructor from resource sets in this assembly.
        /// </summary>
        private Rallato.Controls.RallatoImageList m_ImagesSmall = new Rallato.Controls.RallatoImageList();
        private Rallato.Controls.RallatoImageList m_ImagesLarge = new Rallato.Controls.RallatoImageList();
        private System.ComponentModel.IContainer components;

        #endregion

        int m_DefaultCaseNoteRecordID = 0;

        private Rallato.Chart.Engine2D.Rallato2DTeethControl rallato2DTeethControl1;
        int m_DefaultCaseExpDateIndex;

        /// <summary>
        /// InitializeComponent must run before anything that touches the toolbar manager or the
        /// child controls. The pane B bindings are made before the customization is applied and
        /// before the custom-file load.
        /// </summary>
        public TxPlannerForm() {
            // Any region other than North America forces Universal tooth numbering on the shared
            // practice cache. This happens before the controls are built.
            if(Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion != Rallato.POAssist.EBusinessRuleRegion.North_America) {
                Rallato.POAssist.RallatoSysCache.Practice.ToothNumberingSystem = Rallato.POAssist.EToothNumberingSystem.Universal;
            }// end if: North America! good.

            InitializeComponent();

            // Clean up txp files from last time
            // Only the top level of the executable folder is searched.
            foreach(FileInfo txpFile in new DirectoryInfo(RegFuncs.GetPelneroExePath()).GetFiles("*.txp")) {
                // The name comparison is ordinal and case-sensitive, so only a file with exactly
                // this lowercase name is kept; every other .txp file is deleted.
                if(txpFile.Name != "txcdt.txp") {
                    try {
                        txpFile.Delete();
                    }
                    catch(Exception ex) {
                        // A failed delete, such as a file still open elsewhere, shows its message
                        // and the loop goes on to the next file, so one locked file does not stop
                        // the form from opening.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            // Hook up the Tx Case Presenter's pane B settings.
            HookupPaneBSettings();

            // Apply the new customization settings.
            Rallato.Customizer.Customization.Apply(Password.GetLoggedUserId(), this);

            // Load the pane b settings from custom file
            Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions.LoadFromCustFile();

            // Subscribed before the patient is shared with the controls, so info changes on the
            // shared instance reach OnPatientInfoChanged.
            m_selectedPatient.InfoChangedEvent +=new Rallato.POAssist.InfoChanged(this.OnPatientInfoChanged);
            progressNotes1.SelectedPatient = m_selectedPatient;
            progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.TxPres;
            // The progress notes call back into this form through this handler, so the form can
            // react to treatment plan procedure changes.
            progressNotes1.CheckForTPProcedureChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.CheckForTPProcedure(this.CheckForTPProcedureChangeEvent);
            txExplorerBar1.SelectedPatient = m_selectedPatient;

            // The filter wraps the patient's progress item collection, and the teeth control is
            // given the filter's MouthFilter rather than a mouth taken straight from the patient.
            m_txCaseFilter = new Rallato.POAssist.Progress.PresenterProgressFilter(this.m_selectedPatient.Progress.Items);
            this.rallato2DTeethControl1.Mouth = m_txCaseFilter.MouthFilter;

            // Selection changes in the explorer bar are routed to
            // ExplorerBar1_AfterSelection_ChangedHandler.
            txExplorerBar1.AfterSelection_ChangedHandler += new Rallato.Controls.Tx.AfterSelection_Changed(ExplorerBar1_AfterSelection_ChangedHandler);

            txExplorerBar1.ParentModule = Rallato.Shared.Legacy.EPelneroModule.TreatmentPres;

            // Load images from resx
            System.Resources.ResourceManager resmanSmall = new System.Resources.ResourceManager("Rallato.TPPresenter.ToggleImagesSmall", System.Reflection.Assembly.GetExecutingAssembly());
            this.m_ImagesSmall.Load(resmanSmall,Color.Silver);
            System.Resources.ResourceManager resmanLarge = new System.Resources.ResourceManager("Rallato.TPPresenter.ToggleImagesLarge", System.Reflection.Assembly.GetExecutingAssembly());
            this.m_ImagesLarge.Load(resmanLarge,Color.Silver);

            // See if we have a patient loaded!
            if (m_selectedPatient.IsValidPatient){
                // Menu items that need a patient are enabled or disabled according to IsValidPatient on
                // the shared instance at construction time.
                SetPatientRelatedMenuItemState(true);
            }else{
                SetPatientRelatedMenuItemState(false);
            }// end if: the patient is loaded

            //Set View>Layout>View Progress Notes Only layout for toolbar button image.
            if(((StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"]).Checked){
                // The View_Layout dropdown copies both its small and large image from the first
                // checked layout tool, tested in this order: progress notes only, case detail
                // only, case detail with progress notes. For example, when Case Detail Only is
                // checked, View_Layout shows that tool's icons. If none is checked, it keeps its
                // designer images.
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
            }//if:if ViewProgressNotes is checked
            else if(((StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"]).Checked) {
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
            }//else if:if ps only is checked
            else if(((StateButtonTool)this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"]).Checked) {
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
                this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
            }//else if:if ps detail with pt notes is checked

            // Arrange the panes as the checked layout says: a layout restored unchanged raises no ToolClick.
            foreach(ToolBase layoutTool in this.ultraToolbarsManager1.Tools) {
                if(layoutTool is StateButtonTool && ((StateButtonTool)layoutTool).OptionSetKey == "TxPanesDisplay" && ((StateButtonTool)layoutTool).Checked)
                    ultraToolbarsManager1_ToolClick(this, new ToolClickEventArgs(layoutTool));
            }

            // Patent Name Caption
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ultraToolbarsManager1.Tools)["PatientNameToolbarItem"].SharedProps.Caption = "Patient Name";

            // Disable the Switch to Dx Web option.
            if(Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion != Rallato.POAssist.EBusinessRuleRegion.North_America) {
                // Outside North America this item is hidden both from the menus and from the
                // customizer, so a user cannot put it back through customization.
                this.ultraToolbarsManager1.Tools["SwitchToDxWebMenuItem"].SharedProps.ShowInCustomizer = false;
                this.ultraToolbarsManager1.Tools["SwitchToDxWebMenuItem"].SharedProps.Visible = false;
            }
        }// end ctor

        /// <summary>
        /// Ties the Checked property of each View tool to the matching pane B option element. The
        /// constructor calls this before Customization.Apply and before LoadFromCustFile.
        /// </summary>
        private void HookupPaneBSettings() {
            // Link the View menu / toolbar button to the Tx Case Pres stub.
            // Bind to view options in the Tx Case Helper. It will propogate to the Tx Case Presenters.
            TPPresenter.TxCaseHelper.PaneBSettingOptions.View_UseDentalPlanMaximums_Element.BindMe(this.ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"], "Checked");
            TPPresenter.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseTotals_Element.BindMe(this.ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"], "Checked");
            TPPresenter.TxCaseHelper.PaneBSettingOptions.View_ViewTreatmentPlanCaseEstimatedTotals_Element.BindMe(this.ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"], "Checked");
            TPPresenter.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_ShowAppointmentInfo_Element.BindMe(this.ultraToolbarsManager1.Tools["View_Procedure Information_Show Appointment Info"], "Checked");
            TPPresenter.TxCaseHelper.PaneBSettingOptions.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.BindMe(this.ultraToolbarsManager1.Tools["View_Procedure Information_Use Patient-Friendly Descriptions"], "Checked");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {

            // components is null when the designer added no container-owned components, so it is
            // checked before disposal.
            if(disposing && components!=null) {
                components.Dispose();
            }// end if

            // The base form is disposed on every call, including when disposing is false.
            base.Dispose( disposing );

        }// end method Dispose
    }
}
