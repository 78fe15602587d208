/*
 * Hosts a user control that pairs a tree of a patient's clinical notes with a rich-text editor and
 * a list of note templates, under one toolbar whose clicks all go through
 * theToolbarsManager_ToolClick. The tree owns the selection. When the selection changes, the
 * previous note is saved from the editor and the new note's text is loaded, with m_originalText
 * kept as the baseline for spotting edits. SaveNote is the single write path: it caps the note
 * length, writes to the database and, on a newer-version collision, hands over to
 * HandleUpdateWithDataColision, which merges, overwrites or moves the edits to a new note. Toolbar
 * buttons follow whether a note is selected and whether it is locked or signed. Many actions reach
 * the patient through m_patientProgress, so PatientProgressItems must be assigned before they are
 * used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Rallato.Shared.Legacy;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;

using Rallato.Controls.ClinicalNotes.Helper_Forms;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// Lets the user view, edit, sign and print the clinical notes of a patient.
	/// </summary>
	public class ClinicalNotesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Used only as the caption of the message boxes this control shows.
		/// </summary>
		private const string
			PELNERO_DENTAL_SYSTEMS = "Northwind Practice Suite";

		/// <summary>
		/// Characters kept free in an unsigned note for the signature. SaveNote limits unsigned
		/// notes to 4000 - 100 - 1 = 3899 characters, which is the same 3899 used by the
		/// constructor, the sign flow and template appending.
		/// </summary>
		private const int
			RESERVE_FOR_SIGNATURE = 100;

		#region Custom Tool Keys

		/// <summary>
		/// Keys of the toolbar buttons. InitializeComponent creates the tools under these keys, and
		/// the enable logic and ToolClick look them up by the same strings, so renaming one here
		/// renames it everywhere.
		/// </summary>
		private const string
			SELECT_PROVIDER_KEY = "SelectProvider",
			NEW_CLINICALNOTE_KEY = "NewClinicalNote",
			SAVE_CLINICALNOTE_KEY = "SaveNote",
			DELETE_CLINICALNOTE_KEY = "DeleteNote",
			NEW_ADDENDUM_KEY = "NewAddendum",
			COPY_CLINICALNOTES_KEY = "CopyNotes",
			COPY_ALLNOTES_KEY = "CopyAllNotes",
			SIGN_CLINICALNOTES_KEY = "Signature",
			SIGNED_CLINICALNOTES_KEY = "SignedSignature",
			INSERT_DATETIME_KEY = "InsertDateTime",
			CHANGE_NOTETIME_KEY = "ChangeDateForSelectedClinicalNote",
			PRINTNOTES_KEY = "Print";

		#endregion Custom Tool Keys

		#region WinForms Designer Declarations

		#region Infragistics Controls

		/// <summary>
		/// The single toolbar manager. EnablePatientRelatedStuff switches the whole toolbar on or
		/// off, while the note handlers toggle single tools by key.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager theToolbarsManager;

		#region Dock Help - Do Not Change
		/// <summary>
		/// Dock areas that the toolbar manager docks its toolbar into. Each is tied to
		/// theToolbarsManager in InitializeComponent.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Bottom;
		#endregion
		
		#endregion Infragistics Controls

		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Source of the selected note and of the note list that ValidateProviderAndTimestamp
		/// scans. Its selection and refresh events drive loading and saving of the editor text.
		/// </summary>
		private ClinicalTree clinicalTree1;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Template list. Its templates reach AppendTemplate by double-click or by drag and drop
		/// onto the editor.
		/// </summary>
		private CNTemplateListControl CNTemplateListControl1;
		private System.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// The editor holds the working text of the selected note. That text is copied into the
		/// note only by SaveNote and the sign flow.
		/// </summary>
		private RichEditor richEditor1;
		private System.ComponentModel.IContainer components;
		#endregion WinForms Designer Declarations

		#region Program Variables

		#region Members

		#region Contact Access
		/// <summary>
		/// Patient ProgressItems to popuate the tree with
		/// </summary>
		private ProgressItems m_patientProgress = null;

		/// <summary>
		/// The note provider for new notes
		/// </summary>
		private Provider m_useProvider = null;
		#endregion Contact Access

		/// <summary>
		/// Manages how the Note is saved when New Note is clicked
		/// </summary>
		private bool m_InSingleView = false;

		/// <summary>
		/// Caches a successful rights check from CreateNewClinicalNote, so that the selection
		/// change caused by selecting the new note does not ask again. AfterTreeSelectionChanged
		/// clears the flag after each change.
		/// </summary>
		private bool m_NewNoteAlreadyCheckedRights = false;

		/// <summary>
		/// True only while DeleteNote runs. While it is set, AfterTreeSelectionChanged does not
		/// save the note that was previously selected.
		/// </summary>
		private bool m_InDeletingNote = false;

		/// <summary>
		/// Text of the selected note as the editor showed it when loaded or last saved. A
		/// difference from richEditor1.Text means there are unsaved edits, and
		/// HandleUpdateWithDataColision uses it to find what the user appended.
		/// </summary>
		private string m_originalText = "";
		#endregion Members

		#endregion Program Variables

		#region Constructors

		/// <summary>
		/// Wires the child controls after InitializeComponent, then sets up the state for no
		/// selected note.
		/// </summary>
		public ClinicalNotesControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Dragging a template out of the list starts a drag that richEditor1_DragEnter and
			// richEditor1_DragDrop accept.
			CNTemplateListControl1.SelectionDrag += new System.ComponentModel.CancelEventHandler(CNTemplateListControl1_SelectionDrag);
			
			clinicalTree1.AfterNoteSelectionChangedEvent += new AfterNoteSelectionChangedHandler(AfterTreeSelectionChanged);
			clinicalTree1.AfterSelectedNoteRefreshedEvent += new AfterSelectedNoteRefreshedHandler(clinicalTree1_AfterSelectedNoteRefreshedEvent);

			richEditor1.AllowDrop = true;
			richEditor1.DragEnter +=new DragEventHandler(richEditor1_DragEnter);
			richEditor1.DragDrop +=new DragEventHandler(richEditor1_DragDrop);

			// Replaces the designer's 3999, so typing stops at the same 3899-character limit that
			// SaveNote applies to unsigned notes.
			richEditor1.MaxLength = 3899;

			CNTemplateListControl1.TemplateItemDoubleClicked += new TemplateItemDoubleClickEvent(CNTemplateListControl1_TemplateItemDoubleClicked);

			// Shows the Sign button first. EnableNoteRelatedControls(null) then disables it
			// together with the Signed button and the other note tools until a note is selected.
			SetSignatureButton(false);
			EnableNoteRelatedControls(null);
		}
		#endregion

		/// <summary>
		/// Make the note not selectable and getting the text
		/// </summary>
		/// <param name="cnc"></param>
		public void SetToEditSingleNote(ClinicalNoteContainer cnc)
		{
			// Single-note mode. AppendTemplate then refuses to work without an unlocked selected
			// note, and AfterTreeSelectionChanged skips its rights check.
			m_InSingleView = true;
			clinicalTree1.SelectedNote = cnc;
			clinicalTree1.Enabled = false;
			// The tree is hidden and disabled so the selection cannot change. New and Delete are
			// removed from the toolbar for the same reason.
			clinicalTree1.Width = 0;
			clinicalTree1.Hide();
			splitter1.Hide();
			splitter1.Enabled=false;
			theToolbarsManager.Tools[NEW_CLINICALNOTE_KEY].SharedProps.Enabled = false;
			theToolbarsManager.Tools[NEW_CLINICALNOTE_KEY].SharedProps.Visible = false;
			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Visible = false;
		}

		/// <summary>
		/// Reads through to the tree. Nothing in this control stores the selection itself.
		/// </summary>
		public ClinicalNoteContainer SelectedNote
		{
			get { return clinicalTree1.SelectedNote; }
		}

		#region Public Members
		#region Contact Access
		public ProgressItems PatientProgressItems
		{
			get
			{
				return m_patientProgress;
			}
			// Swaps the patient in this order. The handlers are detached from the old patient and
			// its selected note is saved while m_patientProgress still points at it, because
			// SaveNote writes through m_patientProgress. Only then is the new patient hooked,
			// stored and passed to the tree. Assigning the same object again does nothing.
			set
			{
				if (m_patientProgress != value)
				{
					if (m_patientProgress != null)
					{
						m_patientProgress.InfoChangedEvent -= new InfoChanged(PatientProgress_InfoChangedEvent);
						m_patientProgress.PatientProgress.Patient.InfoChangingEvent -= new CancelablePOAssistEventHandler(Patient_InfoChangingEvent);
						// Saves with saveEvenIfLocked false, so a locked note is left as it is.
						if (clinicalTree1.SelectedNote != null)
							SaveNote(SelectedNote, false);
					}

					if (value != null)
					{
						value.InfoChangedEvent += new InfoChanged(PatientProgress_InfoChangedEvent);
						value.PatientProgress.Patient.InfoChangingEvent += new CancelablePOAssistEventHandler(Patient_InfoChangingEvent);
					}

					m_patientProgress = value;

					// Handing the patient to the tree can change the selection, which triggers the
					// load and save handlers below.
					clinicalTree1.PatientProgressItems = value;

					EnablePatientRelatedStuff();
				}
			}
		}
		#endregion Contact Access
		#endregion Public Members

		#region Public Functions

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar mainToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mainToolBar");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewClinicalNote = new Infragistics.Win.UltraWinToolbars.ButtonTool(NEW_CLINICALNOTE_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool NewAddendum = new Infragistics.Win.UltraWinToolbars.ButtonTool(NEW_ADDENDUM_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool DeleteNote = new Infragistics.Win.UltraWinToolbars.ButtonTool(DELETE_CLINICALNOTE_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveNote = new Infragistics.Win.UltraWinToolbars.ButtonTool(SAVE_CLINICALNOTE_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool(COPY_CLINICALNOTES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonCopyAll = new Infragistics.Win.UltraWinToolbars.ButtonTool(COPY_ALLNOTES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonSign = new Infragistics.Win.UltraWinToolbars.ButtonTool(SIGN_CLINICALNOTES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonSigned = new Infragistics.Win.UltraWinToolbars.ButtonTool(SIGNED_CLINICALNOTES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool InserDateTime = new Infragistics.Win.UltraWinToolbars.ButtonTool(INSERT_DATETIME_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectProvider = new Infragistics.Win.UltraWinToolbars.ButtonTool(SELECT_PROVIDER_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonChangeNoteDate = new Infragistics.Win.UltraWinToolbars.ButtonTool(CHANGE_NOTETIME_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool(PRINTNOTES_KEY);
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NEW_CLINICALNOTE_KEY);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClinicalNotesControl));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(NEW_ADDENDUM_KEY);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(DELETE_CLINICALNOTE_KEY);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SAVE_CLINICALNOTE_KEY);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(COPY_CLINICALNOTES_KEY);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(COPY_ALLNOTES_KEY);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SIGN_CLINICALNOTES_KEY);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(INSERT_DATETIME_KEY);
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(CHANGE_NOTETIME_KEY);
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(PRINTNOTES_KEY);
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SIGNED_CLINICALNOTES_KEY);
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(SELECT_PROVIDER_KEY);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.theToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panel1 = new System.Windows.Forms.Panel();
            this.richEditor1 = new RichEditor();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.CNTemplateListControl1 = new CNTemplateListControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.clinicalTree1 = new Rallato.Controls.ClinicalNotes.ClinicalTree();
            ((System.ComponentModel.ISupportInitialize)(this.theToolbarsManager)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // theToolbarsManager
            // 
            this.theToolbarsManager.DesignerFlags = 1;
            this.theToolbarsManager.DockWithinContainer = this;
            this.theToolbarsManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.theToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.theToolbarsManager.ShowFullMenusDelay = 500;
            this.theToolbarsManager.ShowQuickCustomizeButton = false;
            this.theToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            mainToolBar.DockedColumn = 0;
            mainToolBar.DockedRow = 0;
            mainToolBar.IsMainMenuBar = true;
            mainToolBar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            mainToolBar.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.NoGrabHandles;
            mainToolBar.Text = "mainToolBar";
            SaveNote.InstanceProps.IsFirstInGroup = true;
            toolButtonSign.InstanceProps.IsFirstInGroup = true;
            toolButtonSigned.InstanceProps.IsFirstInGroup = true;
            InserDateTime.InstanceProps.IsFirstInGroup = true;
            toolButtonPrint.InstanceProps.IsFirstInGroup = true;
            mainToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            NewClinicalNote,
            NewAddendum,
            DeleteNote,
            SaveNote,
            toolButtonCopy,
            toolButtonCopyAll,
            toolButtonSign,
            toolButtonSigned,
            InserDateTime,
            SelectProvider,
            toolButtonChangeNoteDate,
            toolButtonPrint});
            this.theToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mainToolBar});
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance2;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1.SharedProps.Caption = "New Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1.SharedProps.Category = "File";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance4;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2.SharedProps.Caption = "New Addendum";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2.SharedProps.Category = "File";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3.SharedProps.AppearancesSmall.Appearance = appearance6;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3.SharedProps.Caption = "Delete Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3.SharedProps.Category = "File";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3.SharedProps.ToolTipText = "Delete Clinical Note";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4.SharedProps.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4.SharedProps.AppearancesSmall.Appearance = appearance8;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4.SharedProps.Caption = "Save Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4.SharedProps.Category = "File";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4.SharedProps.ToolTipText = "Save Clinical Note";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5.SharedProps.AppearancesSmall.Appearance = appearance10;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5.SharedProps.Caption = "Copy Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5.SharedProps.Category = "Copy";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5.SharedProps.ToolTipText = "Copy Clinical Note";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6.SharedProps.AppearancesSmall.Appearance = appearance12;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6.SharedProps.Caption = "Copy All Clinical Notes";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6.SharedProps.Category = "Copy";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6.SharedProps.ToolTipText = "Copy All Clinical Notes";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7.SharedProps.AppearancesSmall.Appearance = appearance14;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7.SharedProps.Caption = "Sign Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7.SharedProps.Category = "Signature";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7.SharedProps.ToolTipText = "Sign Clinical Note";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8.SharedProps.AppearancesSmall.Appearance = appearance16;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8.SharedProps.Caption = "Insert Date/Time";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8.SharedProps.Category = "Date";
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9.SharedProps.AppearancesSmall.Appearance = appearance18;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9.SharedProps.Caption = "Change Date for Selected Clinical Note";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9.SharedProps.Category = "Date";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10.SharedProps.AppearancesSmall.Appearance = appearance20;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10.SharedProps.Caption = "Print";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10.SharedProps.Category = "TemplateSetup";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance22;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.Caption = "Signature";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.Category = "Signature";
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.Enabled = false;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11.SharedProps.Visible = false;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool12.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool12.SharedProps.AppearancesSmall.Appearance = appearance24;
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool12.SharedProps.Caption = "Change Provider for Selected Note";
            this.theToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool1,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool2,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool3,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool4,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool5,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool6,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool7,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool8,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool9,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool10,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool11,
            ultraToolbarsManager1_Toolbars_Dock_Area_Left_ButtonTool12});
            this.theToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.theToolbarsManager_ToolClick);
            // 
            // _ClinicalNotesControl_Toolbars_Dock_Area_Left
            // 
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 56);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Left";
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 320);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.theToolbarsManager;
            // 
            // _ClinicalNotesControl_Toolbars_Dock_Area_Right
            // 
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(600, 56);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Right";
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 320);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.theToolbarsManager;
            // 
            // _ClinicalNotesControl_Toolbars_Dock_Area_Top
            // 
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Top";
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(600, 56);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.theToolbarsManager;
            // 
            // _ClinicalNotesControl_Toolbars_Dock_Area_Bottom
            // 
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 376);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Bottom";
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(600, 0);
            this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.theToolbarsManager;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.richEditor1);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.CNTemplateListControl1);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.clinicalTree1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 320);
            this.panel1.TabIndex = 10;
            // 
            // richEditor1
            // 
            this.richEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditor1.Location = new System.Drawing.Point(171, 0);
            this.richEditor1.MaxLength = 3999;
            this.richEditor1.Name = "richEditor1";
            this.richEditor1.ReadOnly = false;
            this.richEditor1.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}" +
                "\r\n{\\*\\generator Riched20 5.40.11.2210;}\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n\0"
                ;
            this.richEditor1.Size = new System.Drawing.Size(218, 320);
            this.richEditor1.TabIndex = 4;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(389, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 320);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // CNTemplateListControl1
            // 
            this.CNTemplateListControl1.AutoScroll = true;
            this.CNTemplateListControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.CNTemplateListControl1.Location = new System.Drawing.Point(392, 0);
            this.CNTemplateListControl1.Name = "CNTemplateListControl1";
            this.CNTemplateListControl1.SelectedTemplate = null;
            this.CNTemplateListControl1.Size = new System.Drawing.Size(208, 320);
            this.CNTemplateListControl1.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(168, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 320);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // clinicalTree1
            // 
            this.clinicalTree1.Dock = System.Windows.Forms.DockStyle.Left;
            this.clinicalTree1.Location = new System.Drawing.Point(0, 0);
            this.clinicalTree1.Name = "clinicalTree1";
            this.clinicalTree1.PatientProgressItems = null;
            this.clinicalTree1.SelectedNote = null;
            this.clinicalTree1.Size = new System.Drawing.Size(168, 320);
            this.clinicalTree1.TabIndex = 0;
            // 
            // ClinicalNotesControl
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._ClinicalNotesControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ClinicalNotesControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ClinicalNotesControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ClinicalNotesControl_Toolbars_Dock_Area_Bottom);
            this.Name = "ClinicalNotesControl";
            this.Size = new System.Drawing.Size(600, 376);
            this.Load += new System.EventHandler(this.ClinicalNotesControl_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.ClinicalNotesControl_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.theToolbarsManager)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Public Interface
		/// <summary>
		/// Returns the explicitly chosen provider. If none was chosen, it falls back to the
		/// patient's primary provider, and it returns null when no patient is set.
		/// </summary>
		public Provider UseProvider
		{
			get
			{
				if (m_useProvider == null)
				{
					if (m_patientProgress != null)
						return m_patientProgress.PatientProgress.Patient.PrimaryProvider;
					else
						return null;
				}
				
				return m_useProvider;
			}

			set
			{
				// Setting null clears the choice, so the getter falls back to the primary provider
				// again.
				if (value != m_useProvider)
					m_useProvider = value;
			}
		}
		#endregion Public Interface

		public string UserProviderId
		{
			get
			{
				// Checks the explicitly set provider, then the selected note's provider, then the
				// patient's primary provider. With none, it returns an empty string.
				if (m_useProvider != null)
					return m_useProvider.ProviderId;
				else
					if (clinicalTree1.SelectedNote != null)
						return clinicalTree1.SelectedNote.ProviderId;

				// Reached only when no provider was set and no note is selected. In that case
				// UseProvider yields the patient's primary provider or null.
				if (UseProvider != null)
					return UseProvider.ProviderId;

				return "";
			}
		}

		#endregion Public Functions

		#region Private Functions

		#region Member Functions
		#region Contact Access
		/// <summary>
		/// Any change to the patient's progress items rechecks whether the patient is valid and
		/// enables or disables the tree and the toolbar to match.
		/// </summary>
		private void PatientProgress_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			EnablePatientRelatedStuff();
		}
		#endregion Contact Access

		#region Control Handing
		/// <summary>
		/// Turn on controls when there is a valid patient
		/// </summary>
		private void EnablePatientRelatedStuff()
		{
			// With no patient, or a patient that is not valid, both the tree and the whole toolbar
			// are disabled.
			bool bEnable = (m_patientProgress != null) ?  m_patientProgress.PatientProgress.Patient.IsValidPatient : false;
			clinicalTree1.Enabled = bEnable;
			theToolbarsManager.Enabled = bEnable;
		}

		/// <summary>
		/// Turns the note-based controls off or on.  Assumes that there is a valid patient
		/// </summary>
		/// <param name="cnc"></param>
		private void EnableNoteRelatedControls(ClinicalNoteContainer cnc)
		{
			// A null note disables the per-note tools and makes the editor read-only.
			// HandleCloseSignedNoteSetup then overrides some of these settings for locked notes,
			// so it must run last.
			bool bEnable = (cnc != null);
			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = bEnable;
			theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = bEnable;
			theToolbarsManager.Tools[CHANGE_NOTETIME_KEY].SharedProps.Enabled = bEnable;
			theToolbarsManager.Tools[COPY_CLINICALNOTES_KEY].SharedProps.Enabled = bEnable;
			theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = bEnable;
			richEditor1.ReadOnly = !bEnable;
			
			HandleCloseSignedNoteSetup(cnc);
		}

		/// <summary>
		/// Applies the lock and signature rules. A locked note can only receive an addendum, so the
		/// edit, date, provider and delete tools are turned off and the editor becomes read-only.
		/// An unlocked note gets Save, Insert Date/Time and Provider but no Addendum. With no note,
		/// Addendum, Sign, Signed and Provider are all disabled.
		/// </summary>
		private void HandleCloseSignedNoteSetup(ClinicalNoteContainer cnc)
		{
			if (cnc != null)
			{
				if (cnc.NoteIsLocked)
				{
					theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SAVE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[CHANGE_NOTETIME_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = false;
					richEditor1.ReadOnly = true;
				}
				else
				{
					theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SAVE_CLINICALNOTE_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = true;
				}
				// A nonzero SignatureId shows the Signed button in place of Sign. Both buttons run
				// the same signing code in ToolClick.
				SetSignatureButton(cnc.SignatureId != 0);
			}
			else
			{
				theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = false;
			}
		}

		/// <summary>
		/// Only one of the Sign and Signed buttons is ever visible and enabled at a time.
		/// </summary>
		private void SetSignatureButton( bool isSigned )
		{
			if ( !isSigned )
			{
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = true;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Visible = true;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Visible = false;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = false;
			}
			else
			{
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Visible = true;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = true;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Visible = false;
			}
		}
		#endregion Control Handing

		/// <summary>
		/// User has clicked on toolbar buttons
		/// </summary>
		/// <param name="inSender"></param>
		/// <param name="inEventArgs"></param>
		private void theToolbarsManager_ToolClick( object inSender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs inEventArgs )
		{
			// The selection is read once up front. Each action below receives this note, and some
			// of them may be null-tolerant while others check for null themselves.
			ClinicalNoteContainer theNote = clinicalTree1.SelectedNote;
			switch( inEventArgs.Tool.Key )
			{
				case NEW_CLINICALNOTE_KEY:			{CreateNewClinicalNote();break;}
				case NEW_ADDENDUM_KEY:				{AddendumForm.Launch(theNote,m_patientProgress.PatientProgress.Patient,this.UserProviderId);break;}
				case DELETE_CLINICALNOTE_KEY:		{DeleteNote(theNote);break;}
				case SAVE_CLINICALNOTE_KEY:			{if(theNote!=null) SaveNote(theNote,false);break;}
				// The note is saved first, so the copied text is the note's stored text rather
				// than a stale copy, and it is trimmed before going to the clipboard.
				case COPY_CLINICALNOTES_KEY:		{ if (theNote != null) {SaveNote(theNote, false);Clipboard.SetDataObject(theNote.Note.Trim(), true);}break;}
				case COPY_ALLNOTES_KEY:				{clinicalTree1.CopyAllNotesToClipboard(); break;}
				case SIGN_CLINICALNOTES_KEY:		
				case SIGNED_CLINICALNOTES_KEY:		
						if (theNote != null) 
						{
							// The editor text goes straight into the note so the length check
							// below sees the edits. Example: an unsigned note of 4100 characters
							// shows the prompt. Yes cuts it to 3899 characters. No keeps all 4100,
							// so SaveNote's own length prompt follows. Cancel leaves without
							// saving or signing.
							theNote.Note = richEditor1.Text;
							string strText = "Signing the note will append text that will cause the note to exceed the maximum allowed note length of 4000 characters.\r\n" +
								"Do you want to overwrite the last section of the clinical note with this text?\r\n\r\n" +
								"Select Yes to replace the text at the end of the note with the additional text." +
								"\r\nSelect No to continue and only save the first 4000 characters of the note." +
								"\r\nSelect Cancel to return to the note and edit it to move the text that will be replaced to a new clinical note for today.";
							if(theNote.SignatureId==0&&theNote.Note.Length>3899)
							{
								DialogResult overwriteAnswer = MessageBox.Show(strText, 
									PELNERO_DENTAL_SYSTEMS, 
									MessageBoxButtons.YesNoCancel, 
									MessageBoxIcon.Question, 
									MessageBoxDefaultButton.Button3);
								switch(overwriteAnswer)
								{
									case DialogResult.Yes:
										theNote.Note =  theNote.Note.Substring(0,3899);
										break;
									case DialogResult.No:
										break;
									case DialogResult.Cancel:
										return;

								}

							}
							// Saving before launching the signing form means the form works on the
							// stored text. Afterwards the toolbar is refreshed because signing can
							// lock the note and set its SignatureId.
							SaveNote(theNote, false); 
							SignClinicalNotesForm.Launch(theNote,m_patientProgress.PatientProgress.Patient,UserProviderId); 
							HandleCloseSignedNoteSetup(theNote);

						}						
						break;
				case INSERT_DATETIME_KEY:			{DoInsertDatetime(theNote);break;}
				case SELECT_PROVIDER_KEY:			{ChangeProvider(theNote);break;}
				case CHANGE_NOTETIME_KEY:			
						{
							// A locked note's date cannot be changed. SetDateTime repeats this
							// check as well.
							if ((theNote != null) && (!theNote.NoteIsLocked)) 
							{
								SetDateTime(theNote);
							} 
							break;
						}
				case "TemplateSetup":
						CNTemplateListControl1.Setup();
						break;
				case PRINTNOTES_KEY:			{Print();break;}
						
			}
		}
		

		#region Note Handling

		/// <summary>
		/// centralized way to make a new clinical note
		/// </summary>
		/// <returns></returns>
		private bool CreateNewClinicalNote()
		{
			ClinicalNoteContainer addNote;
			// Starts a note with empty text and discards the created container.
			return CreateNewClinicalNote("",out addNote);
		}

		/// <summary>
		/// Centralized way to satisfy business rules when a new clinical note is created
		/// </summary>
		/// <returns></returns>
		private bool CreateNewClinicalNote(string initialText, out ClinicalNoteContainer addedNote)
		{
			bool bResult = true;
			addedNote=null;
			// The rights check runs only when no earlier check is cached. A failed check leaves
			// the flag false, so the next attempt asks again.
			if(!m_NewNoteAlreadyCheckedRights)
				m_NewNoteAlreadyCheckedRights = Password.CheckRights(Password.EPermission.AccessClinicalNotes);

			if(m_NewNoteAlreadyCheckedRights)
			{
				DateTime dcurrent = DateTime.Now;;

				// A note cannot be created on or before the last month-end closeout date. This
				// returns false without any message.
				if(dcurrent.Date<= RallatoSysCache.Practice.LastMonthEndCloseoutDate.Date)
					return false;

				// The new note is stamped with this control's provider and the current time. If
				// the user declines the duplicate warning, nothing is created.
				if(ValidateProviderAndTimestamp(this.UserProviderId,dcurrent))
				{
					PORep.Progress.ClinicalNoteRecord record = new PORep.Progress.ClinicalNoteRecord ();
					record.PatientId = m_patientProgress.PatientProgress.Patient.PatientId;
					record.ProviderId = this.UserProviderId;
					record.CreateDate = record.ModifiedDate = dcurrent;
					record.Text = initialText;

					ClinicalNoteContainer newNote = new ClinicalNoteContainer(record);

					// Only a successful database add selects the new note in the tree, which
					// triggers AfterTreeSelectionChanged and loads its text into the editor.
					if (newNote.DbAdd(m_patientProgress.PatientProgress.Patient).Result==EDBResult.Success)
					{
						addedNote=newNote;
						clinicalTree1.SelectClinicalNote(newNote);
					}
					else
					{
						bResult = false;
						MessageBox.Show("Unable to add new clinical note"); 
					}
				}
				else
					bResult = false;
			}
			else
				bResult = false;

			return bResult;
		}

		#region SaveNote
		/// <summary>
		/// Public save used by the host. It passes saveEvenIfLocked true, so the text of even a
		/// locked note is written back.
		/// </summary>
		public bool SaveCurrentNote()
		{
			return SaveNote(SelectedNote,true);
		}
		/// <summary>
		/// The initial set-up of text, used when the text is changed to another
		/// ClinicalNote.
		/// </summary>
		private void AssignControlText(string startingText)
		{
			// The baseline is read back from the editor rather than taken from startingText, so it
			// matches whatever form the editor returns, and later comparisons with
			// richEditor1.Text compare like with like.
			richEditor1.Text = startingText;

			m_originalText = richEditor1.Text;
		}

		/// <summary>
		/// Saves the selected ClinicalNoteContainer, if it has been changed
		/// </summary>
		private bool SaveNote(ClinicalNoteContainer selectedNote, bool saveEvenIfLocked)
		{
			// Returns true when the note is null-safe and saved or needs no save. It returns false
			// on a cancelled length prompt, a failed write, or a null note.
			bool returnVal = false;

			if (selectedNote != null)
			{
				// If it's locked then it's final.  How did you get here?
				if(selectedNote.NoteIsLocked && !saveEvenIfLocked)
					return true;

				// If we have new text - put it in the note
				if (richEditor1.Text != m_originalText)
					selectedNote.Note = richEditor1.Text.TrimEnd();

				// They never got to sign so if the new text is too long, tell them.
				// An unsigned note is kept at 3899 characters or less so the row stays
				// within 4000 characters once the signature id is added.
				int maxLength = selectedNote.SignatureId == 0 ? 4000 - RESERVE_FOR_SIGNATURE - 1 : 4000 - 1;
				if (selectedNote.Note.Length > maxLength)
				{
					// OK cuts the note to that limit and writes the cut text back to the editor.
					// Cancel returns false without saving.
					if (MessageBox.Show("The length of the note exceeds the maximum of 4000 characters.\r\n" +
						"Select OK to continue and only save the first " + maxLength + " characters of the note." +
						"\r\nSelect Cancel to return to the note and edit it or move the text to a " +
						"new clinical note for today.", 
						PELNERO_DENTAL_SYSTEMS, 
						MessageBoxButtons.OKCancel, 
						MessageBoxIcon.Exclamation, 
						MessageBoxDefaultButton.Button2) == DialogResult.Cancel)

						return false;
					else
						richEditor1.Text = selectedNote.Note = selectedNote.Note.Substring(0, maxLength);
				}

				// IsDirty is checked after the text and length handling, so a cut made by the
				// length prompt still counts as a change to save.
				if (!selectedNote.IsDirty)
					return true;  // no need to save

				ClinicalNoteContainer newlyAddedNote = null;

				// The refresh handler is detached during the write because it calls SaveNote
				// itself. Patient events are also suspended until the write and any collision
				// handling finish, and both are restored after the catch.
				clinicalTree1.AfterSelectedNoteRefreshedEvent -= new AfterSelectedNoteRefreshedHandler(clinicalTree1_AfterSelectedNoteRefreshedEvent);

				m_patientProgress.SuspendEvents();
				try
				{
					// The selection is remembered because AssignControlText below replaces the
					// whole editor text.
					int selStart = richEditor1.SelectionStart;
					int selLength = richEditor1.SelectionLength;
					
					// save the note and check for consequences
					DBOpResult result = selectedNote.DbUpdate(m_patientProgress.PatientProgress.Patient);
					// Only a newer-version collision is resolved interactively. Any other
					// collision falls through to the error message.
					if (result.Result == EDBResult.DataCollision && result.AdditionalInformation == EDBAdditionalInformation.NewerVersion)
						result = this.HandleUpdateWithDataColision(selectedNote, out newlyAddedNote);

					if (result.Result == EDBResult.ItemDeleted)
					{
						MessageBox.Show("This note has been deleted at another workstation, your changes could not be saved.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// A note deleted elsewhere is not saved. Refreshing the progress items
						// reloads the tree without it.
						m_patientProgress.Refresh();
					}
					else if (result.Result != EDBResult.Success && result.Result != EDBResult.CollisionResolved)
						MessageBox.Show("Error: Unable to save note", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						returnVal = true;
						EnableNoteRelatedControls(selectedNote);
					}

					// Reloads the editor from the note on every path, including failure paths, and
					// resets m_originalText so the text now counts as unedited.
					this.AssignControlText(selectedNote.Note);

					// put cursor back where it was
					if (richEditor1.Text.Length >= selStart)
					{
						richEditor1.SelectionStart = selStart;

						if (richEditor1.Text.Length >= (selStart + selLength))
							richEditor1.SelectionLength = selLength;
					}
					else
						richEditor1.SelectionStart = richEditor1.Text.Length;
					
				}
				catch (Exception e)
				{
					MessageBox.Show("Error: Unable to save note", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					System.Console.WriteLine(e.Message);
				}

				m_patientProgress.ResumeEvents();

				// Runs after the events are restored, so selecting a note created during collision
				// handling loads it through the normal selection handler.
				clinicalTree1.AfterSelectedNoteRefreshedEvent += new AfterSelectedNoteRefreshedHandler(clinicalTree1_AfterSelectedNoteRefreshedEvent);
				if (newlyAddedNote != null)
					clinicalTree1.SelectClinicalNote(newlyAddedNote);
			}

			return returnVal;
		}
		#endregion SaveNote

		/// <summary>
		/// Resolves a save that hit a newer stored version. conflictContainer is treated as the
		/// copy saved by the other workstation. The three branches cover edits that only append to
		/// the loaded text, a note signed elsewhere, and any other edit. The result starts as
		/// Failure and is raised to Success only where a branch says so, so a failed new-note
		/// creation in the first branch is reported as an error by SaveNote.
		/// </summary>
		private DBOpResult HandleUpdateWithDataColision(ClinicalNoteContainer selectedNote, out ClinicalNoteContainer addedNote)
		{
			// assume we won't save anything
			DBOpResult result = new DBOpResult(EDBResult.Failure);
			ClinicalNoteContainer conflictContainer = new ClinicalNoteContainer(new Rallato.PORep.Progress.ClinicalNoteRecord(selectedNote.Key));
			addedNote = null;

			// check to see if this is just the newest version of the note 
			// note:  this is just a last minute check and the odds of this happening
			//		  in real life is extremely small
			if (String.Compare(m_originalText, 0, richEditor1.Text, 0, m_originalText.Length, true) == 0)
			{
				string newText = richEditor1.Text.Substring(m_originalText.Length);

				// The tail cannot be merged when the other copy was signed after this one was
				// loaded, or when the other copy is unsigned and the merged text would be longer
				// than 3899 characters. In those cases the tail goes to a new note instead.
				if ((! selectedNote.NoteIsLocked && conflictContainer.NoteIsLocked) ||
					(! conflictContainer.NoteIsLocked	&& (conflictContainer.Note + "\r\n\r\n" + newText).Length > 3899))
				{
					// machines are in slightly different place with the locks, handle the conflict
					if (this.CreateNewClinicalNote(newText, out addedNote))
					{
						MessageBox.Show("This note has been modified on another workstation.\r\n" + 
							"The changes for this Clinical Note could not be combined with changes made on the other workstation.\r\n" +
							"The changes made on this workstation have been saved to a new note.\r\n" + 
							"Please verify the date and text of this new clinical note before continuing.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);

						result.Result = EDBResult.Success;
						// The edited note is reloaded, so the selected note now shows the other
						// workstation's version.
						selectedNote.Reload(m_patientProgress.PatientProgress.Patient);
					}
				}
				else
				{
					// simple update and save, just a different version of the current note
					selectedNote.Note = conflictContainer.Note + "\r\n\r\n" + newText;
					// A forced update writes over the newer version. The merge message is shown
					// only when the write succeeds or resolves the collision.
					result = selectedNote.DbForcedUpdate(m_patientProgress.PatientProgress.Patient);

					if (result.Result == EDBResult.Success || result.Result == EDBResult.CollisionResolved)
						MessageBox.Show("The changes for this Clinical Note have been combined\r\nwith the changes made on " + 
							"another workstation and saved.\r\nPlease verify the date and text of " +
							"this Clinical Note before continuing.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (conflictContainer.NoteIsLocked && ! selectedNote.NoteIsLocked)
			{
				// Yes moves all of the editor text to a new note. No shows the other copy's text
				// and reports success, so nothing from this workstation is written. Either way,
				// the note is reloaded from storage afterwards.
				switch (MessageBox.Show("The note was signed so your modifications may not be saved as part of this note.\r\n" + 
					"Do you want to save your changes as a new note?\r\n\r\n" +
					"   • Select \"Yes\" to create a new note that contains your changes.\r\n" +
					"   • Select \"No\" to discard your changes to the note.", 
					PELNERO_DENTAL_SYSTEMS, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question))
				{
					case DialogResult.Yes :
						if (this.CreateNewClinicalNote(richEditor1.Text, out addedNote))
						{
							selectedNote.Reload(m_patientProgress.PatientProgress.Patient);
							this.AssignControlText(selectedNote.Note);

							result.Result = EDBResult.Success;
						}
						else
							result.Result = EDBResult.CollisionNotResolved;

						break;

					case DialogResult.No :
						this.AssignControlText(conflictContainer.Note);
						result.Result = EDBResult.Success;
						break;
				}

				selectedNote.Reload(m_patientProgress.PatientProgress.Patient);
			}
			else
			{
				// Yes copies the whole editor text into a new note and keeps the stored one. No
				// overwrites the stored version with this workstation's text.
				switch (MessageBox.Show("This note has been modified on another workstation.\r\n" + 
							"Do you want to save your changes as a new note?\r\n\r\n" +
							"   • Select \"Yes\" to create a new note that contains your changes.\r\n" +
							"   • Select \"No\" to overwrite the previously saved note with your changes.", 
					PELNERO_DENTAL_SYSTEMS, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question))
				{
					case DialogResult.Cancel :
						MessageBox.Show("No changes have been saved.\r\n" + 
										"Please copy your changes to a new note before continuing.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
						result.Result = EDBResult.Success;
						break;

					case DialogResult.No :
						result = selectedNote.DbForcedUpdate(m_patientProgress.PatientProgress.Patient);
						break;

					case DialogResult.Yes :
					{
						if (CreateNewClinicalNote(richEditor1.Text, out addedNote))
						{
							selectedNote.Reload(m_patientProgress.PatientProgress.Patient);
							this.AssignControlText(selectedNote.Note);

							result.Result = EDBResult.Success;
						}
						else
							result.Result = EDBResult.CollisionNotResolved;

						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Clears the selected ClinicalNoteContainer
		/// </summary>
		private bool ClearNote(ClinicalNoteContainer cnc)
		{
			// Empties an unlocked note and the editor without saving either. Locked and null notes
			// are left unchanged.
			bool returnVal = false;

			if (cnc != null)
			{
				if (! cnc.NoteIsLocked)
				{
					cnc.Note = "";
					AssignControlText("");
				}
			}

			return returnVal;
		}

		private bool DeleteNote(ClinicalNoteContainer cnc)
		{
			bool returnVal = false;
			// The flag is set before any selection change the delete can trigger. Locked notes and
			// users without rights get no prompt and no delete.
			m_InDeletingNote = true;

			if (cnc != null && ! cnc.NoteIsLocked && Password.CheckRights(Password.EPermission.AccessClinicalNotes))
			{
				// The confirmation is skipped only when both the stored text and the editor text
				// are blank after trimming.
				if ((cnc.Note.Trim().Length == 0 && richEditor1.Text.Trim().Length == 0) || MessageBox.Show ("Are you sure you want to delete the selected clinical note?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (cnc.DbDelete(m_patientProgress.PatientProgress.Patient).Result == EDBResult.Success)
						returnVal = true;
					else
						MessageBox.Show("Error:  Unable to delete note.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			
			m_InDeletingNote = false;

			return returnVal;
		}
		#endregion SaveNote

		#region Actions on note

		/// <summary>
		/// Inserts a stamp with the date and time at the cursor.
		/// </summary>
		/// <param name="cnc">The note being edited</param>
		private bool DoInsertDatetime(ClinicalNoteContainer cnc)
		{
			// Inserts through the editor at the caret. The note itself only changes on the next
			// save.
			if (cnc != null && ! cnc.NoteIsLocked)
			{
				richEditor1.InsertTimeStamp(); 
				return true;
			}

			return false;
		}

		/// <summary>
		/// Lets the user choose another provider for the note and saves it.
		/// Returns true if the note was saved with the new provider</summary>
		private bool ChangeProvider(ClinicalNoteContainer cnc)
		{
			bool bReturn = false;

			if (cnc != null && ! cnc.NoteIsLocked)
			{
				// The dialog is seeded with the note's current provider. Nothing changes unless
				// the user picks a different provider and passes the duplicate check at the note's
				// own date.
				Provider prov = new Provider();
				prov.ProviderId = cnc.ProviderId;
				Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult result = Rallato.Shared.Forms.SelectProviderForm.Launch(ref prov);
				if (result == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.Provider)
				{
					if (cnc.ProviderId != prov.ProviderId && ValidateProviderAndTimestamp(prov.ProviderId, cnc.Date))
					{
						cnc.ProviderId = prov.ProviderId;
						// Saved with saveEvenIfLocked false, which is safe because the note was
						// checked as unlocked above.
						bReturn = SaveNote(cnc,false);
					}
				}
			}

			return bReturn;
		}

		/// <summary>
		/// returns false if a note already exists for the provider at that date and time
		/// and the user chooses not to continue
		/// </summary>
		/// <param name="ProviderId"></param>
		/// <param name="timeStamp"></param>
		/// <returns></returns>
		private bool ValidateProviderAndTimestamp(string ProviderId, DateTime timeStamp)
		{
			// Both timestamps are truncated to whole seconds, so 10:15:30.700 and 10:15:30.200
			// count as the same time. Providers are compared without regard to case.
			bool bReturn = true;

			DateTime timeStampToSecond = new DateTime(timeStamp.Year,timeStamp.Month,timeStamp.Day,timeStamp.Hour,timeStamp.Minute,timeStamp.Second);

			foreach(ClinicalNoteContainer cnc in clinicalTree1.ClinicalNotes)
			{
				DateTime noteDateToSecond = new DateTime(cnc.Date.Year, cnc.Date.Month,cnc.Date.Day, cnc.Date.Hour, cnc.Date.Minute, cnc.Date.Second );

				if(noteDateToSecond.CompareTo(timeStampToSecond)==0)
				{
					if(string.Compare(cnc.ProviderId,ProviderId,true) == 0)
					{
						string strMsg = string.Format("There is already a clinical note for\r\n{0} at {1} {2}.\r\nDo you wish to continue?",ProviderId,timeStamp.ToLongDateString(),timeStamp.ToShortTimeString());

						DialogResult result = MessageBox.Show(strMsg, PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

						// The first matching note ends the scan whatever the answer, and No is the
						// default button. Only No makes the check fail.
						if (result == DialogResult.No)
						{
							bReturn = false; 
							break;
						}
						break;
					}
				}
			}

			return bReturn;
		}
		/// <summary>
		/// Picking the same date again returns true without saving. Otherwise the new date must
		/// pass the duplicate check before it is stored and the note is saved.
		/// </summary>
		private bool SetDateTime(ClinicalNoteContainer cnc)
		{
			bool bReturn = false;

			if (cnc != null && ! cnc.NoteIsLocked)
			{
				DateTime newTimeStamp = SelectDateTimeForm.Launch(cnc.Date);
				if (newTimeStamp != cnc.Date)
				{
					if (ValidateProviderAndTimestamp(cnc.ProviderId, newTimeStamp))
					{
						cnc.Date = newTimeStamp;
						// A date on or before the last month-end closeout gets a line, stamped
						// with the current date and time, placed before the editor text. The note
						// is then saved with saveEvenIfLocked true.
						if(newTimeStamp.Date<=RallatoSysCache.Practice.LastMonthEndCloseoutDate.Date)
						{
							richEditor1.Text=string.Format("----------Note manually moved into History {0} at {1}----------\r\n{2}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString(),richEditor1.Text);
						}
						bReturn = SaveNote(cnc, true);
					}
				}
				else
					bReturn = true;
			}

			return bReturn;
		}

		private bool Print()
		{
			// Runs the report for the whole patient, not just the selected note.
			Rallato.RptArchitect.Chart.ClinicalNotes.ClinicalNotesBiz.RunClinicalNotesReport(m_patientProgress.PatientProgress.Patient);
			return true;
		}
		#endregion Actions on note

		#endregion Note Handling

		#region TemplateNote Handling

		/// <summary>
		/// Adds the selected template to the end of the current note.
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="clinicalTemp">The template that was double-clicked</param>
		private void CNTemplateListControl1_TemplateItemDoubleClicked(object sender, Rallato.POAssist.CNSupport.CNTemplate clinicalTemp)
		{
			// Double-clicking a template appends it exactly as a drag and drop onto the editor
			// does.
			AppendTemplate(clinicalTemp);
		}

		/// <summary>
		/// Appends the templates to a clinicalnote
		/// </summary>
		/// <param name="clinicalTemp"></param>
		private void AppendTemplate(Rallato.POAssist.CNSupport.CNTemplate clinicalTemp)
		{
			// Templates are appended only for a valid patient and only after the last month-end
			// closeout date.
			if(m_patientProgress != null && m_patientProgress.PatientProgress.Patient.IsValidPatient)
			{
				if(DateTime.Now.Date>RallatoSysCache.Practice.LastMonthEndCloseoutDate.Date)
				{
					if(this.m_InSingleView)
					{
						//Only Edit notes
						if(SelectedNote == null ||  SelectedNote.NoteIsLocked)
							return;
					}
					// An empty or null result means the user left the template's parameter screen,
					// and nothing is appended.
					string appendMessage = CNTemplateListControl1.RunTemplate(clinicalTemp,m_patientProgress.PatientProgress.Patient);

					//Make sure user doesn't cancel 
					//out of the parameter screen
					if((appendMessage != null) && (appendMessage.Length > 0))
					{

						// make new note if there is not one current &&
						// add more text when you call RunTemplate
						if((SelectedNote != null) && (!SelectedNote.NoteIsLocked) && 
							(richEditor1.Text.Length + appendMessage.Length <= 3899))
						{
						}
						else if ((SelectedNote != null) && (!SelectedNote.NoteIsLocked))
						{
							// If the template will not fit, the current note is saved and a new
							// one started. With no unlocked note selected, a new note is started
							// directly. Any failure stops the append.
							if (SaveNote(SelectedNote, false))
							{
								if (!CreateNewClinicalNote())
									return;
							}
							else
								return;
						}
						else
						{
							if (!CreateNewClinicalNote())
								return;
						}

						// Long templates are split into notes of 3499 characters each. Example:
						// 8000 characters fill two notes of 3499, then the remaining 1002 go into
						// a third note.
						while(appendMessage.Length >= 3499)
						{
							richEditor1.Text += appendMessage.Substring(0,3499);

							if (!SaveNote(SelectedNote, false))
								return;

							if (!CreateNewClinicalNote())
								return;
							appendMessage = appendMessage.Substring(3499);
						}

						// Non-blank existing text gets a line break first, so the template starts
						// on its own line. The caret then moves to the end of the text.
						if(richEditor1.Text.Trim().Length != 0)
							richEditor1.Text += "\r\n";

						richEditor1.Text += appendMessage + "\r\n";
						richEditor1.Focus();
						richEditor1.Select(richEditor1.Text.Length,0);
						richEditor1.ScrollToCaret();
					}
				}
			}
		}
		#endregion TemplateNote Handling

		/// <summary>
		/// The two event handlers guarantee that the note text is saved
		///  in the instance of the ClinicalNoteContainer before we go our elsewhere
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="selectedNote"></param>
		/// <param name="previouslySelectedNote"></param>
		private void AfterTreeSelectionChanged(object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote)
		{
			// in the case of newly created notes we need to verify that they have the right
			// to create a new note eventhough we may have already passed through CreateNewClinicalNote
			if (! m_InSingleView && selectedNote != null  && ! m_NewNoteAlreadyCheckedRights && ! Password.CheckRights(Password.EPermission.AccessClinicalNotes))
			{
				EnableNoteRelatedControls(null);
				return;
			}

			// Clearing the cached rights check here means each new note's selection passes the
			// check at most once.
			m_NewNoteAlreadyCheckedRights = false;

			// save the previous text unless we're in the middle of deleting
			if (previouslySelectedNote != null && !m_InDeletingNote)
				SaveNote(previouslySelectedNote, false);

			// load in the new text for editing
			if (selectedNote != null)
				AssignControlText(selectedNote.Note);	
			else
				AssignControlText("");

			EnableNoteRelatedControls(selectedNote);
		}

		private void clinicalTree1_AfterSelectedNoteRefreshedEvent(object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote)
		{
			if (selectedNote != null)
			{
				// If the editor has unsaved edits, they are saved into the note rather than
				// discarded. Otherwise the editor takes the refreshed text.
				if (previouslySelectedNote.Note != selectedNote.Note || m_originalText != richEditor1.Text)
				{
					if (m_originalText != richEditor1.Text)
						SaveNote(previouslySelectedNote, false);
					else
						AssignControlText(selectedNote.Note);
				}
				else
					AssignControlText(selectedNote.Note);	
				
			}

			EnableNoteRelatedControls(selectedNote);
		}

		private void CNTemplateListControl1_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The selected template itself is the drag data that richEditor1_DragEnter tests for.
			this.CNTemplateListControl1.DoDragDrop(CNTemplateListControl1.SelectedTemplate, DragDropEffects.Copy);
		}

		private void richEditor1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only template data is accepted. Any other drag keeps the default effect and cannot
			// be dropped.
			if (e.Data.GetDataPresent(typeof(Rallato.POAssist.CNSupport.CNTemplate)))
				e.Effect = System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Scroll;
		}

		private void richEditor1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The dropped template is appended through the same path as a double-click.
			AppendTemplate((Rallato.POAssist.CNSupport.CNTemplate)e.Data.GetData(typeof(Rallato.POAssist.CNSupport.CNTemplate)));
		}

		/// <summary>
		/// Saves with saveEvenIfLocked true when the host form closes. The close is never
		/// cancelled.
		/// </summary>
		private void ClinicalNotesControl_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SelectedNote != null)
				this.SaveNote(SelectedNote, true);
		}

		private void ClinicalNotesControl_Load(object sender, System.EventArgs e)
		{
			// The Closing hook can be attached only once the control sits in a form, which is why
			// it is done on Load rather than in the constructor.
			if (this.TopLevelControl is System.Windows.Forms.Form)
				(this.TopLevelControl as System.Windows.Forms.Form).Closing += new System.ComponentModel.CancelEventHandler(ClinicalNotesControl_Closing);
		}

		/// <summary>
		/// Leaving the control writes the selected note back, even a locked one.
		/// </summary>
		private void ClinicalNotesControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SelectedNote != null)
				this.SaveNote(SelectedNote, true);
		}

		/// <summary>
		/// Saves the selected note before the patient's information changes, so the edits are
		/// written while this patient is still current. The change is never cancelled.
		/// </summary>
		private void Patient_InfoChangingEvent(object sender, POAssistCancelEventArgs e)
		{
			if (SelectedNote != null)
				this.SaveNote(SelectedNote, true);
		}
	}
	#endregion Private Functions
}
