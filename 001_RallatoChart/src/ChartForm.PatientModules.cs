/*
 * Runs the Chart window's patient-facing features. It manages a notation pad over the 2D graphic
 * chart, enables or disables menu items from the patient selection and image state, and starts
 * other programs with a "/ID<PatientId>" argument. Most methods share m_selectedPatient,
 * m_chartNotation, m_chartingControl and the ToolbarsManager tools, which are looked up by string
 * key. A pad is saved before its strokes are unloaded, and OpenNotations closes any existing pad
 * before opening another. Programs started through LaunchPelneroFlagExit raise Exited on the
 * form's thread, and the handlers redraw that module's toolbar icon for whichever patient is
 * selected when the program exits.
 */
using System;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Rallato;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Controls.Notation;
using Rallato.Shared.Forms;
using Guru;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Img;
using Img.Image;

namespace Rallato.Chart
{
	/// <summary>
	/// The Chart window.
	/// </summary>
	public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
	{
		//The filter with which to view condition records
		//in the progress notes.
		private void SetInvalidCondViewOption(EViewInvalidCondition eViewOption) {
			// Without ALTERED_CHART rights the call leaves m_progressFilter.ViewInvalidCondition
			// unchanged and shows nothing.
			if (Password.CheckRights(Password.EPermission.ALTERED_CHART))
				m_progressFilter.ViewInvalidCondition = eViewOption;
		}//SetInvalidCondViewOption

		#region Call Guru With Patient Info Selected
		private void LaunchGuruWithSelectedPatient() {
			try {
				int iGuruStatus = Guru.GuruInterface.MVIsInstalled();

				// Any status other than DXM_STATUS_INSTALL counts as not installed: the user sees
				// the message and nothing is started.
				if (iGuruStatus != (int)Guru.GuruInterface.DXM_STATUS.DXM_STATUS_INSTALL) {
					MessageBox.Show("Please install GURU", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else {
					// MVStart gets a zero window handle, null and 0u. The patient is sent only
					// when it returns MV_SUCCESS; any other result ends the method without a
					// message.
					Guru.GuruInterface.E_MV_ERROR ret = Guru.GuruInterface.MVStart(IntPtr.Zero, null, 0u);
					if (ret == Guru.GuruInterface.E_MV_ERROR.MV_SUCCESS) {
						Guru.GuruInterface.MVPatientData pinfo = new Guru.GuruInterface.MVPatientData();

						pinfo.LastName = m_selectedPatient.LastName;
						pinfo.FirstName = m_selectedPatient.FirstName;
						pinfo.MiddleName = m_selectedPatient.MiddleName;
						// The ID is sent as the decimal text of PatientId. For example, 1234 is
						// sent as "1234".
						pinfo.ID = m_selectedPatient.PatientId.ToString();
						// The folder is built by plain string concatenation, so it lies under the
						// exe path only if GetPelneroExePath returns a path ending in a backslash.
						pinfo.Directory = Rallato.Shared.Nondb.RegFuncs.GetPelneroExePath() + @"Show\Temp\PATED\";

						Guru.GuruInterface.MVSendPatient(pinfo);
					}
				}
			}
			catch (Exception) {
				// Any exception thrown while checking, starting or sending is reported with the
				// same install message as a failed status check.
				MessageBox.Show("Please install GURU", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion

		//Turn on notations only
		private void DisplayNotationsOnly() {
			// Notations exist only over the graphic chart; in other chart views the current pad is
			// left as it is.
			if (m_chartingControl.ChartView != EChartViewFlavor.GRAPHIC_CHART)
				return;

			//unload the strokes for the
			//current patient
			if (m_chartNotation != null) {
				m_chartNotation.UnloadStrokes();
				m_chartNotation.CloseToolbar(false);
				m_chartNotation = null;
			}

			// The view-only pad is built with false as the last argument, while
			// DisplayNotationsToolbar passes true for the editing pad. Both use the same 0.65f
			// value and the selected patient's id.
			m_chartNotation = new Notation(this, (Control)m_chartingControl, 0.65f, m_selectedPatient.PatientId, false);
		}
		
		//Turn on notations toolbar
		private void DisplayNotationsToolbar() {
			if (m_chartingControl.ChartView != EChartViewFlavor.GRAPHIC_CHART)
				return;

			if (m_chartingEngineMode == EEngineFlavor.PELNERO_ENGINE_2D) {
				// Editing notations needs the 2D chart to be over the minimum size in both client
				// width and height. Otherwise, and for any other engine, the edit item is unchecked
				// and a message is shown.
				if (((Rallato.Chart.Engine2D.Rallato2DTeethControl)m_chartingControl).ClientSize.Height > MINIMUM_HEIGHT && ((Rallato.Chart.Engine2D.Rallato2DTeethControl)m_chartingControl).ClientSize.Width > MINIMUM_WIDTH) {
					// Chart selection and right-click stay off while the editing pad is open.
					// OpenNotations turns them back on for the view modes, and
					// SetPatientRelatedMenuItemState resets them from the patient selection.
					m_chartingControl.SelectionEnabled = false;
					m_chartingControl.RightClickEnabled = false;

					if (m_chartNotation != null) {
						// Here the old pad is dropped without UnloadStrokes or CloseToolbar. When
						// this method is reached through OpenNotations, CloseNotations has already
						// run, so the field is normally null at this point.
						m_chartNotation = null;
					}

					m_chartNotation = new Notation(this, (Control)m_chartingControl, 0.65f, m_selectedPatient.PatientId, true);
					m_chartNotation.Show();
					m_chartNotation.TopMost = true;
					m_chartNotation.SetFromNotation(false);
					// The pad is shown and made topmost before focus is moved back to the chart
					// control it is bound to.
					m_chartNotation.SetFocusToBoundControl();
					return;
				}
			}

			// If the selected toolbar option were edit or always show 
			// set to Never Show if chart was too small.
			int IndexEdit = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
			StateButtonTool sbEdit = (StateButtonTool) ToolbarsManager.Tools.GetItem(IndexEdit);
			if (sbEdit.Checked)
				sbEdit.Checked = false;

			MessageBox.Show("Chart Notations are not available when the graphic chart is too small to view.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}//DisplayNotationsToolbar()
		
		//launch a new module and pass the currently selectd patient's id as the command argument
		private void SwitchToModule(string ModuleName) {
			// For PatientId 1234 the argument is "/ID1234". The same argument is reused for the
			// fallback launch below.
			string CommandArgument = "/ID" + m_selectedPatient.PatientId.ToString();

			// If Appointnment book is not installed try Pelnero Appointment for partners who don't have the book, just regular appt.
			if (!Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp(ModuleName, CommandArgument) && ModuleName == "apptbook.exe")
				    Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe", CommandArgument);
		}//SwitchToModule

        /// <summary>
        /// Sets the patient that will be displayed when "Chart" is launched. If no patient is specified, 
        /// the last patient that was viewed will be displayed.
        /// </summary>
        /// <param name="patientId">
        /// The PatientID of the <see cref="Patient"/> to display when "Chart" is launched. If no 
        /// patient is specified, the last patient that was viewed will be displayed.
        /// </param>
        public void SetStartupPatient(int patientId) 
		{
			// The three notation state buttons are found by key. The casts require each tool to be
			// a StateButtonTool.
			int Index = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
			StateButtonTool sbView = (StateButtonTool) ToolbarsManager.Tools.GetItem(Index);
			Index = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
			StateButtonTool sbAlways = (StateButtonTool) ToolbarsManager.Tools.GetItem(Index);
			Index = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
			StateButtonTool sbEdit = (StateButtonTool) ToolbarsManager.Tools.GetItem(Index);

			// Notations are handled only when a patient is already selected and the new id differs
			// from it; the same id or no current patient skips saving and closing. In Edit mode
			// SaveNotations runs here and runs again inside CloseNotations when a pad exists.
			if ((m_selectedPatient != null) && (m_selectedPatient.PatientId != patientId))
			{
				if (sbEdit.Checked) 
					SaveNotations();

				// If we are going to a new patient, then close notations if they are open
				if (sbEdit.Checked || sbView.Checked || sbAlways.Checked)
					CloseNotations();
			}

			// An id of 0 skips Select, so the patient already held in m_selectedPatient stays
			// displayed.
			if (patientId != 0)
				m_selectedPatient.Select(patientId);
		}//SetStartupPatient
		
		//form load
		private void ChartForm_Load(object sender, System.EventArgs e) 
		{
			//load the window layout
			m_layoutManager.ApplyStarupLayout();

			// Cache procedure codes
			CachedProcCodes = new string[0];

			// Remove text from toolbar
			ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
			// The caption is cleared, but the tooltip keeps a fixed label so the empty item still
			// describes itself.
			ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
			(ToolbarsManager.Tools["ProviderComboToolbarItem"] as ComboBoxTool).Text = "";

			//set the initial patient for the explorer bar
			if (!DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed) {
				// The explorer bar receives the patient only when its pane is open at load time.
				ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
			}
			if (!DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed) {
				// The clinical notes control is given the provider setting and the patient's
				// progress items, again only when its pane is open.
				clinicalNotesControl1.UseProvider = ChartUseProvider;
				clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
			}

			// If we are launching chart into the image viewer then we need to open the image pane.
			OpenImage();

			//set initial chart interaction menu items
			int Index = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
			StateButtonTool editStateButtonTool = (StateButtonTool) ToolbarsManager.Tools.GetItem(Index);
			// The form starts with Edit unchecked, so the notation pad begins outside edit mode.
			editStateButtonTool.Checked = false;

			ShowImageItems(ImageIsInstalled);

			// Add the form handle to the mememory map
			// Reading Handle creates the window handle if it does not exist yet. The handle is
			// published under "3dcharthandle".
			Rallato.Shared.Nondb.MemoryMap.MMFactory.Instance.AddObject("3dcharthandle", this.Handle);

			// Activate the form so the form always has focus.
			this.Activate();
		}

		// Close notations if they are open
		private void CloseNotations() {
			// A null pad makes this a no-op. Otherwise strokes are saved before UnloadStrokes so
			// edits are not lost, and after the field is cleared SaveNotations does nothing until
			// a new pad is created.
			if (m_chartNotation != null) {
				// Save the notations
				SaveNotations();

				// Close the notations.
				m_chartNotation.UnloadStrokes();
				
				m_chartNotation.CloseToolbar(false);

				m_chartNotation = null;
			}
		}//CloseNotations

		// Save the notations
		public void SaveNotations() 
		{
			if (m_selectedPatient != null) 
			{
				// Strokes are saved only for a positive patient id with an open pad; an id of 0 or
				// less is skipped.
				if ((m_selectedPatient.PatientId > 0) && (m_chartNotation != null)) 
				{
					m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);				
				}
			}
		}//SaveNotations

		// Check the notation tools and open them
		private void OpenNotations(StateButtonTool sbEdit, StateButtonTool sbView, StateButtonTool sbAlways) 
		{
			// Close any open notation pads.
			CloseNotations();

			// For any engine other than 2D, the pads stay closed after CloseNotations.
			if (m_chartingEngineMode == EEngineFlavor.PELNERO_ENGINE_2D) 
			{
				if ((sbEdit != null) && (sbEdit.Checked)) 
				{
					m_chartingControl.SelectionEnabled = false;
					m_chartingControl.RightClickEnabled = false;
					// An empty array clears the tooth selection before editing starts.
					// CachedProcCodes is emptied the same way.
					m_chartingControl.SelectedToothPositions = new short[0];
					// Cache procedure codes
					CachedProcCodes = new string[0];
					sbEdit.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
					DisplayNotationsToolbar();
				}
				// The checks run in order Edit, View, Always. If Edit and View are both checked,
				// DisplayNotationsOnly unloads the editing pad and replaces it with a view-only
				// pad.
				if ((sbView != null) && (sbView.Checked)) 
				{
					m_chartingControl.SelectionEnabled = true;
					m_chartingControl.RightClickEnabled = true;
					sbView.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
					DisplayNotationsOnly();
				}
				// Always opens a view-only pad only when sbEdit is non-null and unchecked. For
				// example, Edit=false, View=false, Always=true gives one view-only pad, while a
				// null sbEdit skips this branch entirely.
				if ((sbAlways != null) && (sbAlways.Checked) && (sbEdit != null) && (sbEdit.Checked == false)) 
				{
					m_chartingControl.SelectionEnabled = true;
					m_chartingControl.RightClickEnabled = true;
					sbAlways.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
					DisplayNotationsOnly();
				}
			}
		}//OpenNotations

		private void SetImageRelatedMenuItemState(){
			// The image features count as usable either when the image service reports it is
			// uninitialized or when ImageIsInitialized is true.
			bool IsInitialized = Img.Image.RallatoImage.Service.ImageIsUninitialized || ImageIsInitialized;
			bool bValid = IsInitialized && m_selectedPatient.IsValidPatient;
			bool TeethSelected = (SelectedTeeth.Length > 0);
			bool ImageSelected = (m_ImagesSelected>0);

			SetImageRelatedMenuIcons();

			// The image window, the pane toggle and image setup depend only on IsInitialized. The
			// other image items also need a valid patient.
			ToolbarsManager.Tools["ViewImageWindowMenuItem"].SharedProps.Enabled = IsInitialized;

			ToolbarsManager.Tools["ImageSubMenu"].SharedProps.Enabled = bValid;

			ToolbarsManager.Tools["ImageAquireIntraoralMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageAquireXrayBySensorMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageViewBySelectTeethMenuItem"].SharedProps.Enabled = bValid;
			// Assigning teeth needs a valid patient, at least one selected tooth and at least one
			// selected image.
			ToolbarsManager.Tools["ImageAssignTeethToImagesMenuItem"].SharedProps.Enabled = bValid && TeethSelected && ImageSelected;
			ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.Enabled = IsInitialized;
			ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchEasyIntraoralMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchAdvIntraoralMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchCosmeticMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchVideoConfMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchMoviesMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchPatEdMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchSlideShowMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["ImageSwitchDigitalXrayMenuItem"].SharedProps.Enabled = bValid;
			ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.Enabled = IsInitialized;
		}//SetImageRelatedMenuItemState

		private void SetPatientRelatedMenuItemState(bool patientSelected){
			// Image items are refreshed first, and patient-dependent items are then enabled or
			// disabled together from patientSelected.
			SetImageRelatedMenuItemState();

			ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.Enabled = patientSelected;

			ToolbarsManager.Tools["FilePrintSubMenu"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["CopyMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["CopyGraphicChartMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["ClearPatMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["RefreshMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["ChangeProvMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SetRelatedRefMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["PrintProgNotesWithChartMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["RefRecapMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["RefSlipMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToMoreInformation"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["PerioMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["OptionsSubMenu"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = patientSelected;

			SetSurfacePaintMenuItemEnabledState();

			// The notations submenu can be enabled only with the 2D engine, which matches the
			// engine check in OpenNotations.
			if(m_chartingEngineMode == EEngineFlavor.PELNERO_ENGINE_2D) 
				ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = patientSelected;
			else 
				ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

            // The null check allows this method to run before a charting control exists.
            if(m_chartingControl != null) {
                m_chartingControl.SelectionEnabled = patientSelected;
                m_chartingControl.RightClickEnabled = patientSelected;
            }

			ProcButtons.Enabled = patientSelected;
			ProcCodeList.Enabled = patientSelected;
			ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Enabled = patientSelected;
		
		}//SetPatientRelatedMenuItemState

		private bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
		{
			// Get the directory containing the modules
			string a_ApplicationDir = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsString("General", "Exepath", @"C:\Pelnero\");

			bool bStarted = false;

            // A null setting falls back to the same default folder that GetAppSettingsString is
            // given.
            if (a_ApplicationDir == null)
                a_ApplicationDir = @"C:\Pelnero\";

			try 
			{				
				// Any running PatPict instance is asked to close before another one is started for
				// the current patient.
				if( ExitEvent == "PatientPicture_Exited" )
				{
					ClosePatientPicture();
				}

				Process MyProcess = new Process();
				// The file name is a plain concatenation, so Exepath has to end with a backslash,
				// as the default does: @"C:\Pelnero\" + "PatPict.exe" gives
				// C:\Pelnero\PatPict.exe.
				MyProcess.StartInfo.FileName		 = a_ApplicationDir+a_Application;
				MyProcess.StartInfo.Arguments		 = a_ParamString;
				MyProcess.StartInfo.WorkingDirectory = a_ApplicationDir;
				// EnableRaisingEvents is needed for Exited to fire. SynchronizingObject set to the
				// form makes the handler run on the UI thread, where it can change toolbar images.
				MyProcess.EnableRaisingEvents		 = true;
				MyProcess.SynchronizingObject		 = this;

				// Any other ExitEvent value still starts the program, just with no exit handler
				// attached.
				switch (ExitEvent) {
					case "PatientPicture_Exited" :
						MyProcess.Exited += new EventHandler(this.PatientPicture_Exited);
						break;
					case "Rx_Exited":
						MyProcess.Exited += new EventHandler(this.Rx_Exited);
						break;
					case "Questionaire_Exited":
						MyProcess.Exited += new EventHandler(this.Questionaire_Exited);
						break;
					case "Perio_Exited":
						MyProcess.Exited += new EventHandler(this.Perio_Exited);
						break;
					default:
						// Should never happen
						break;
				}

				// Process.Start returns whether a new process was started. An exception, for
				// example a missing executable, is swallowed and the method returns false.
				bStarted = MyProcess.Start(); 
			} 
			catch 
			{
				
			}
			return bStarted;
		}//LaunchPelneroFlag

		private void PatientPicture_Exited(object sender, System.EventArgs e) 
		{
			// The handler uses whichever patient is selected when PatPict exits, which may differ
			// from the patient it was launched for. The same holds for the other three exit
			// handlers.
			ResetPatientPictureIcons(m_selectedPatient);
		}//PatientPicture_Exited

		private void Rx_Exited(object sender, System.EventArgs e) 
		{
			ResetRxIcons(m_selectedPatient);
		}//Rx_Exited
		
		private void Questionaire_Exited(object sender, System.EventArgs e) 
		{
			ResetQuestionaireIcons(m_selectedPatient);
		}//Questionaire_Exited
		
		private void Perio_Exited(object sender, System.EventArgs e) 
		{
			ResetPerioIcons(m_selectedPatient);
		}//Perio_Exited

		private void SetImageRelatedMenuIcons() {
			// Nothing changes until imaging is initialized. Image 15 is used when ImageCount is
			// above zero and image 16 when it is zero.
			if (ImageIsInitialized) {
				if (ImageCount > 0) {
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[15];
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[15];
				} else	{
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[16];
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[16];
				}
			}
		}//SetImageRelatedMenuIcons

		private void ClosePatientPicture() {
			foreach (Process myProcess in Process.GetProcessesByName("PatPict")){
				// CloseMainWindow only posts a close request to each PatPict window; it does not
				// wait for the process to end.
				myProcess.CloseMainWindow();
			}
		}//ClosePatientPicture

		private void UpdatePatientPicture() {
			// PatPict is relaunched for the new patient only when it is already running, and
			// LaunchPelneroFlagExit closes the old instance first.
			if (Process.GetProcessesByName("PatPict").Length != 0) {
				LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", "/ID" + m_selectedPatient.PatientId.ToString());
			}
		}//UpdatePatientPicture

		private void UpdateClinicalRecord() {
			// The clinical record is reopened for the current patient only when a ClStart process
			// is running.
			if (Process.GetProcessesByName("ClStart").Length != 0)
				Rallato.Shared.Legacy.LegacyFuncs.LaunchClinicalRecord(this.Handle, m_selectedPatient.PatientId);
		}//UpdateClinicalRecord

		private void CloseClinicalRecord() {
			// The window is found by class name "ClStart". When no window is found, no message is
			// sent.
			IntPtr hwnd= FindWindow("ClStart", null);  

			if (hwnd != IntPtr.Zero)
				SendMessage(hwnd, RALLATO_CLREC_DESTROY, 0, 0);
		}//CloseClinicalRecord

		private void SetPatientRelatedMenuIcons(Patient updateInfo){
			// Each of the eight reset methods reads updateInfo directly, so a non-null Patient is
			// required.
			ResetMedicalAlertIcons(updateInfo);
			ResetPatientAlertIcons(updateInfo);
			ResetPatientPictureIcons(updateInfo);
			ResetRxIcons(updateInfo);
			ResetReferralIcons(updateInfo);
			ResetTreatmentPlanIcons(updateInfo);
			ResetQuestionaireIcons(updateInfo);
			ResetPerioIcons(updateInfo);
		}//SetPatientRelatedMenuIcons

		private void ResetMedicalAlertIcons(Patient updateInfo) {
			// Image index 0 is used when the patient has medical alerts and index 1 otherwise, in
			// both the large and small image sets.
			if (updateInfo.HasMedicalAlerts) {
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[0];
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[0];
			} else {
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[1];
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[1];
			}
		}//ResetMedicalAlertIcons

		private void ResetPatientAlertIcons(Patient updateInfo) {
			// Any nonzero PatientAlert value selects image 2; zero selects image 3.
			if (updateInfo.PatientAlert != 0) {
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[2];
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[2];
			} else {
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[3];
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[3];
			}
		}//ResetPatientAlertIcons
		
		private void ResetPatientPictureIcons(Patient updateInfo) {
			// The 32x32 picture is used for both the large and small appearances. When
			// GetPatientPicture returns null, the stock image at index 4 is used instead.
			Image thumbnail = updateInfo.GetPatientPicture(32,32); 
			if (thumbnail != null) 
			{
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = thumbnail;
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = thumbnail;
			}
			else 
			{
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[4];
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[4];
			}
		}//ResetPatientPictureIcons
		
		private void ResetRxIcons(Patient updateInfo) {
			// Image 9 is used when the patient has Rx records and image 10 otherwise.
			if (updateInfo.HasRx) {
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[9];
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[9];
			} else {
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[10];
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[10];
			}
		}//ResetRxIcons
	}//ChartForm
}//namespace Rallato.Chart
