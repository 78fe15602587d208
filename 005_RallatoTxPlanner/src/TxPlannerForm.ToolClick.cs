/*
 * Starts the treatment planner and routes every toolbar and menu click on its main form. Main
 * checks for updates, launches the form through the splash startup, reads a patient id from the
 * command line and selects that patient before the message loop runs. Main always creates
 * m_selectedPatient, and the click handler relies on that because it uses the patient without a
 * null check. ToolClick sends each tool key to one branch. These branches refresh or reselect the
 * patient, run reports that need print rights, and switch layouts by docking and hiding panelB and
 * panelC. Other branches start sibling executables with command lines built from the patient id.
 */
namespace Rallato.TxPlanner
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Diagnostics;

	using Rallato;
	using Rallato.Common;
	using Rallato.POAssist;
	using Rallato.Splash;
	using Rallato.Shared.Forms;
	using Rallato.Shared.Forms.SelectFeeSchedule;
	using Rallato.Shared.Legacy;
	using Rallato.Shared.Nondb;
	using SmartUpdate;

	using Infragistics.Win.UltraWinToolbars;
	using Rallato.Controls.TxPresenter;
	using Rallato.RptArchitect.TxPlanner;


	public partial class TxPlannerForm : 
		System.Windows.Forms.Form,
		Rallato.Customizer.ICustomizable
	{
		/// <summary>
		/// A result of 1 from the update check ends startup before the error log or any form is
		/// created.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			//check for updates on all modules
			if(SmartUpdateDlg.CheckForUpdates(0) == 1) 
				return;


			// The logger is created before the launch attempt and disposed only after
			// Application.Run returns or the launch fails.
			GenericErrorLog myErrorLogger = new GenericErrorLog("TxPlanner");

			// The try covers both the launch and the whole message loop, so an exception that
			// escapes the running form also ends in the stop box below.
			try {
				//Load Splash screen and our main form
				TxPlannerForm appForm = (TxPlannerForm)Rallato.Splash.Startup.LaunchForm(
					EPelneroModule.TxPlanner,
					Rallato.Shared.Legacy.Password.EPermission.TxPlan,
					typeof(TxPlannerForm),
					args
					);

				// LaunchForm can return null, and then Main skips straight to disposing the logger
				// without running a form.
				if(appForm != null) 
				{
					// A result of 0 means no usable /ID was found, so the guard below skips Select
					// and the patient object is left as created.
					int patientID = ProcessCommandLine(args);
					if(appForm.m_selectedPatient == null)
						appForm.m_selectedPatient = new Patient();

					// Example: arguments "/ID42" give patientID 42, so Select(42) runs before the
					// form is shown.
					if(appForm.m_selectedPatient != null && patientID != 0)
						appForm.m_selectedPatient.Select(patientID);

					// Blocks until the form closes.
					Application.Run(appForm);
				}
			} catch(Exception ex) {
				// The exception text goes only to the console; the user sees a fixed message.
				Console.WriteLine("Error launching TxPlanner : " + ex.Message);
				MessageBox.Show("Unable to launch TxPlanner.\n If the problem persists please contact Pelnero Support.", "Pelnero Dental Systems, Inc.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			if(myErrorLogger != null)
				myErrorLogger.Dispose();
		}
		/// <summary>
		/// Scans the arguments from last to first and stops at the first one that starts with /ID,
		/// so when several are given the last one wins.
		/// </summary>
		static int ProcessCommandLine(string [] args) 
		{
			int patientID = 0;	//a patient id less then 1 is considered an error by the patient object, and will automatically popup the patient list

			//process the command line and load a patient if possible
			for(int i = args.Length; i-- > 0;)
			{
				string cmdLine = args[i].Trim();
				// The comparison ignores case and covers only the first three characters, so
				// "/id", "/ID" and "/IDX" all match.
				if( string.Compare("/ID", 0, cmdLine, 0, 3, true) == 0) 
				{
					try 
					{
						// A bare "/ID" takes the id from the next argument, as in "/ID 42"; any
						// other match parses what follows the prefix, as in "/ID42" giving 42. If
						// parsing throws, patientID stays 0.
						if(cmdLine.Length == 3 && (i+1) < args.Length) 
							patientID = Convert.ToInt32(args[i+1]);
						else 
							patientID = Convert.ToInt32(cmdLine.Substring(3));
					} catch	{ Console.WriteLine("Unable to parse command line"); }
					// The loop stops even when parsing failed, so an earlier /ID argument is never
					// tried.
					break;
				}
			}
			return patientID;
		}
		/// <summary>
		/// Called with whether a procedure changed in the progress notes; only a true flag reloads
		/// the whole patient.
		/// </summary>
		private void CheckForTPProcedureChangeEvent(bool procedureChanged, Rallato.Controls.ProgressNotes.ProgressNotes sender)
		{
			if (procedureChanged && m_selectedPatient!=null)
			{
				// The wait cursor is shown for the duration of the reload and the previous cursor
				// is then put back.
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				m_selectedPatient.Refresh();
				Cursor.Current = currentCursor;
			}
		}

        /// <summary>
        /// Runs each time a menu drops down. For the Options menu it re-reads the stored setting,
        /// so the checkbox reflects the value even when it was written outside this form.
        /// </summary>
        private void ultraToolbarsManager1_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
			// A nonzero stored integer shows as checked and 0 as unchecked, which matches the 0 or
			// 1 written by the UseSimpleSelectPatient branch.
			if(e.Tool.Key == "Options") 
			{
				//update the Simple UI checkbox to reflect the current app setting
				((StateButtonTool)ultraToolbarsManager1.Tools["UseSimpleSelectPatient"]).Checked = Convert.ToBoolean(RegFuncs.GetAppSettingsInt("General", "UseSimpleSelectPatient", 0));
			}
        }

        /// <summary>
        /// Dispatches on the tool's Key string. The keys must match the designer keys exactly,
        /// including spaces and ". . .", and a key with no case does nothing.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {	
			switch(e.Tool.Key)
			{		
				case "SelectPatient":
				{
					bool patientChanged = false;
					// Launch takes the patient by ref, so it can replace m_selectedPatient;
					// patientChanged comes back through ref as well.
					Rallato.Shared.Forms.SelectPatientForm.Launch(
						this, 
						ref m_selectedPatient,
						ref patientChanged,
						Rallato.Shared.Legacy.Password.GetLoggedUserId(),
						EPelneroModule.TxPlanner);
					// The patient picture is updated only when the dialog reported true through
					// patientChanged.
					if(patientChanged)
						UpdatePatientPicture();
					break;
				}
				case "Refresh":
					Cursor originalCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					m_selectedPatient.Refresh();
					Cursor.Current = originalCursor;
					break;
				case "OtherAppointments":
					if(m_selectedPatient.IsValidPatient)
						LegacyFuncs.ShowOtherAppointmentsList(m_selectedPatient.PatientId);
					break;
				case "SwitchToPresenterMenuItem":
				{				
					Rallato.POAssist.Progress.TxCases.TxCase tempCase = txExplorerBar1.CurrentCase;
					// With no case selected, the id sent to the other program is -1 and no
					// proposed status is created.
					int currentCaseID = tempCase == null ? -1 : tempCase.CaseId;

					if(tempCase != null) 
						TxCaseHelper.CreateProposedStatus(tempCase);

					// save the pane B settings to registry so that they can get loaded in presenter
					TxCaseHelper.PaneBSettingOptions.SaveToCustFile();
					// Example: patient 42, window handle 1234 and case 7 give "/ID42
					// /CHND1234/DATE0 /CASEID7"; with no case the tail is "/CASEID-1".
					string cmdLine = "/ID" + m_selectedPatient.PatientId.ToString() + " /CHND" + Handle.ToString() + "/DATE0 /CASEID" + currentCaseID;
					RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", cmdLine);

					break;				
				}
				case "UseSimpleSelectPatient":
				{
					// Reads the button's Checked state and stores it as 0 or 1 under
					// General/UseSimpleSelectPatient.
					bool checkedState = ((StateButtonTool)ultraToolbarsManager1.Tools["UseSimpleSelectPatient"]).Checked;
					RegFuncs.WriteAppSettings("General", "UseSimpleSelectPatient", Convert.ToInt32(checkedState), true);
					break;
				}
				case "Exit":
					Close( true );			
					break;
				case "HelpAboutMenuItem":
					HelpAboutForm.Launch(this);
					break;
				case "Contents":
				{					
					// Opens the table of contents of the file named by helpfile.
					Help.ShowHelp( this, helpfile, HelpNavigator.TableOfContents );
					break;
				}
				case "KnowledgebaseMenuItem":
				{
					RallatoLauncherFuncs.LaunchHelpURL(RallatoLauncherFuncs.EHelpURLType.Knowledgebase);
					break;
				}
				case "OnDemandTrainingMenuItem":
				{					
					RallatoLauncherFuncs.LaunchHelpURL(RallatoLauncherFuncs.EHelpURLType.OnDemand);
					break;
				}
				case "EnhancementRequestMenuItem":
				{
					RallatoLauncherFuncs.LaunchHelpURL(RallatoLauncherFuncs.EHelpURLType.Enhancement);
					break;
				}
				case "Using Help":
				{
					break;
				}
				case "Copy Case Detail to Clipboard":
				{	
					// Focuses the browser document and sends Ctrl+A then Ctrl+C, so the select-all
					// and copy act on the case detail. SendWait returns only after the keys are
					// processed, which lets the detail refresh after the copy.
					webBrowser1.Document.Window.Focus();
					SendKeys.SendWait("^a^c");
					webBrowser1.RefreshCaseDetail();
					break;
				}
				case "Edit_Update Treatment Plan Fees. . .":
				{
					bool recalculateFees = false;
					// The dialog reports through recalculateFees whether fees changed; the patient
					// is reloaded only in that case.
					UpdateFeesForm.Launch(this, EPelneroModule.TxPlanner, m_selectedPatient, ref recalculateFees);
					if(recalculateFees)	//Process rechecking patient Fees
						m_selectedPatient.Refresh();					
					break;
				}
				case "Needed":
				{
					// Marks the cases selected in the explorer bar as needing pre-authorization;
					// Clear below sets them back to None.
					txExplorerBar1.SetSelectedPreAuthStatuses(Rallato.PORep.EPreAuthStatus.Needed);
					break;
				}
				case "Clear":
				{					
					txExplorerBar1.SetSelectedPreAuthStatuses(Rallato.PORep.EPreAuthStatus.None);
					break;
				}
				case "View_Use Dental Plan Maximums":
				{
					// Only reloads the patient; the toggle itself is the tool's state.
					m_selectedPatient.Refresh();
					break;
				}
				case "View_Primary Dental Insurance Notes":
				{
					Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceNoteForm.Launch(Rallato.Controls.TxPresenter.InsClassEnum.PRIMARY, m_selectedPatient);
					break;
				}
				case "View_Secondary Dental Insurance Notes":
				{
					Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceNoteForm.Launch(Rallato.Controls.TxPresenter.InsClassEnum.SECONDARY, m_selectedPatient);
					break;
				}
				case "View_Insurance Benefits":
				{					
					Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceBenefitsDetailsForm.Launch(m_selectedPatient);
					break;
				}
				case "View_Toolbars_Treatment Planner":
				{
					// The checked state of the menu item sets whether the matching toolbar is
					// visible; the next two cases do the same for their toolbars.
					ultraToolbarsManager1.Toolbars["TxPlannerToolbar"].Visible = ((StateButtonTool)e.Tool).Checked;
					break;
				}
				case "View_Toolbars_Patient Information":
				{
					ultraToolbarsManager1.Toolbars["TxPatientInfoToolbar"].Visible = ((StateButtonTool)e.Tool).Checked;
					break;
				}
				case "View_Toolbars_Pelnero Modules":
				{
					ultraToolbarsManager1.Toolbars["TxPelneroModulesToolbar"].Visible = ((StateButtonTool)e.Tool).Checked;
					break;
				}
				case "CurrentCase":
				{
					try
					{
						// Each report branch runs only for users with the PrintReport right, and
						// any exception is shown as its message in a box.
						if(Password.CheckRights(Password.EPermission.PrintReport))
						{
							Cursor currentCursor = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;

							TreatmentCaseBiz biz = new TreatmentCaseBiz(EPelneroModule.TxPlanner);
							// Passes the explorer bar's current case as it is, including when no
							// case is selected.
							biz.RunReport(this.m_selectedPatient, this.txExplorerBar1.CurrentCase);
							Cursor.Current = currentCursor;
						}
					}catch(Exception ex){
						MessageBox.Show(ex.Message);
					}
				
					break;
				}
				case "Patient Case":
				{
					try
					{
						if(Password.CheckRights(Password.EPermission.PrintReport))
						{
							Cursor currentCursor = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;

							// Runs the patient case report for the selected patient only; the
							// practice report below takes no patient.
							PatientCaseReportBiz biz = new PatientCaseReportBiz();
							biz.RunReport(this.m_selectedPatient);
							Cursor.Current = currentCursor;
						}
					}catch(Exception ex){
						MessageBox.Show(ex.Message);
					}

					break;
				}
				case "Practice Case":
				{
					try
					{
						if(Password.CheckRights(Password.EPermission.PrintReport))
						{
							Cursor currentCursor = Cursor.Current;
							Cursor.Current = Cursors.WaitCursor;
							PracticeCaseReportBiz biz = new PracticeCaseReportBiz();
							biz.RunReport();
							Cursor.Current = currentCursor;
						}
					}catch(Exception ex){
						MessageBox.Show(ex.Message);
					}
					break;				
				}
				case "View_View Treatment Plan Case Totals":
					break;
				case "View_View Treatment Plan Case Estimated Totals":
					break;
				case "View_Layout_View Case Detail Only":
				{
					// panelB holds the case detail and panelC holds the chart and progress notes.
					// Filling with panelB and hiding panelC leaves only the detail, so the chart
					// and notes controls are left as they are.
					this.panelB.Dock = DockStyle.Fill;
					this.panelC.Hide();
					if(!this.panelB.Visible)
						this.panelB.Show();

					//update the View->Layout menubutton's image to reflect the current Layout
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesSmall.Appearance.Image;
					// The Layout button copies the images of the chosen layout item, so the button
					// shows the current layout; every layout case does this.
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail Only"].SharedProps.AppearancesLarge.Appearance.Image;
					SetChartingViewMenuItemsState(e.Tool.Key);
					break;	
				}
				case "View_Layout_View Progress Notes Only":
				{					
					// Progress notes only: panelC fills the form and the chart is hidden in favour
					// of the notes.
					this.panelC.Dock = DockStyle.Fill;
					this.panelB.Hide();
					if(!this.panelC.Visible)
						this.panelC.Show();
					this.rallato2DTeethControl1.Hide();
					this.progressNotes1.Show();
					//update the View->Layout menubutton's image to reflect the current Layout
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesSmall.Appearance.Image;
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Progress Notes Only"].SharedProps.AppearancesLarge.Appearance.Image;
					SetChartingViewMenuItemsState(e.Tool.Key);
					break;
				}
				case "View_Layout_View Case Detail with Progress Notes":
				{
					if(!this.panelB.Visible)
						this.panelB.Show();
					// The two combined layouts dock panelB to the top and show panelC as well;
					// inside panelC the notes and the chart are never both visible.
					this.panelB.Dock = DockStyle.Top;
					if(!this.panelC.Visible)
						this.panelC.Show();
					this.rallato2DTeethControl1.Hide();
					this.progressNotes1.Show();

					//update the View->Layout menubutton's image to reflect the current Layout
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesSmall.Appearance.Image;
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Progress Notes"].SharedProps.AppearancesLarge.Appearance.Image;
					SetChartingViewMenuItemsState(e.Tool.Key);
					break;
				}
				case "View_Layout_View Case Detail with Patient Chart":
				{
					if(!this.panelB.Visible)
						this.panelB.Show();
					this.panelB.Dock = DockStyle.Top;
					if(!this.panelC.Visible)
						this.panelC.Show();
					this.rallato2DTeethControl1.Show();
					this.progressNotes1.Hide();

					//update the View->Layout menubutton's image to reflect the current Layout
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Patient Chart"].SharedProps.AppearancesSmall.Appearance.Image;
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Case Detail with Patient Chart"].SharedProps.AppearancesLarge.Appearance.Image;
					SetChartingViewMenuItemsState(e.Tool.Key);
					break;
				}
				case "View_Layout_View Patient Chart Only":
				{
					// Chart only: the same as notes only, with the chart shown and the notes
					// hidden.
					this.panelC.Dock = DockStyle.Fill;
					this.panelB.Hide();
					if(!this.panelC.Visible)
						this.panelC.Show();
					this.rallato2DTeethControl1.Show();
					this.progressNotes1.Hide();

					//update the View->Layout menubutton's image to reflect the current Layout
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesSmall.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Patient Chart Only"].SharedProps.AppearancesSmall.Appearance.Image;
					this.ultraToolbarsManager1.Tools["View_Layout"].SharedProps.AppearancesLarge.Appearance.Image = this.ultraToolbarsManager1.Tools["View_Layout_View Patient Chart Only"].SharedProps.AppearancesLarge.Appearance.Image;
					SetChartingViewMenuItemsState(e.Tool.Key);
					break;
				}
				case "View_Procedure Information":
				{
					ProcedureInfoDialog ProcedureInfoDlg = new ProcedureInfoDialog();
					ProcedureInfoDlg.ShowDialog();					
					// Case detail is refreshed only on OK with a current case, and not while
					// Select All is checking columns. Select All raises m_selectAllColumnsPressed
					// for its column loop and clears it after its one refresh.
					if(ProcedureInfoDlg.DialogResult == DialogResult.OK && txExplorerBar1.CurrentCase != null)
					{
						if(!this.m_selectAllColumnsPressed)
							this.webBrowser1.RefreshCaseDetail();
					}
					ProcedureInfoDlg.Dispose();
					break;
				}
				case "View_Procedure Information_Select Other Fee. . .":
				{
					using (SelectFeeScheduleForm frmSelectFeeSchedule = new SelectFeeScheduleForm())
					{
						frmSelectFeeSchedule.ShowDialog();
						// A cancelled fee schedule choice leaves everything unchanged; on OK the
						// chosen fee id is stored and the detail is refreshed.
						if(frmSelectFeeSchedule.DialogResult != DialogResult.OK)
							break;
						SetOtherFeeScheduleMenuItemData(frmSelectFeeSchedule.SelectedFeeID);
						this.webBrowser1.RefreshCaseDetail();
					}
					break;
				}
				case "View_Procedure Information_Arrange Columns. . .":
				{
					break;
				}
				case "View_Procedure Information_Select All Columns":
				{
					//check all procedure columns on
					this.m_selectAllColumnsPressed = true;
					// Walks all tools but checks only the fourteen procedure column keys listed;
					// every other tool is left alone. One refresh follows the loop.
					foreach(Infragistics.Win.UltraWinToolbars.ToolBase t in (ToolsCollection)this.ultraToolbarsManager1.Tools)
					{
						switch(t.Key)
						{
							case "View_Procedure Information_Date Entered":
							case "View_Procedure Information_Procedure Date":
							case "View_Procedure Information_Procedure Code":
							case "View_Procedure Information_Tooth":
							case "View_Procedure Information_Surface":
							case "View_Procedure Information_Description":
							case "View_Procedure Information_Procedure Notes":
							case "View_Procedure Information_Show Appointment Info":
							case "View_Procedure Information_Fee":
							case "View_Procedure Information_Other Fee":
							case "View_Procedure Information_Patient Portion":
							case "View_Procedure Information_Primary Dental Insurance Estimate":
							case "View_Procedure Information_Secondary Dental Insurance Estimate":
							case "View_Procedure Information_Pre-Est":
								((StateButtonTool)this.ultraToolbarsManager1.Tools[t.Key]).Checked = true;
								break;
							default:
								break;
						}
					}
					this.webBrowser1.RefreshCaseDetail();
					this.m_selectAllColumnsPressed = false;
					break;
				}
				case "MedAlertsMenuItem":
				{
					// Medical alerts are reloaded only when the alert dialog returns true.
					if(LegacyFuncs.DisplayMedAlerts(this.Handle, this.m_selectedPatient.PatientId))
						this.m_selectedPatient.Klugde_RefreshMedicalAlerts(); 
					break;

				}
				case "SwitchToMoreInformation":
				{			
					// Users without the ViewClinicalNotes right get nothing.
					if(!Password.CheckRights(Password.EPermission.ViewClinicalNotes))
						break;

					MoreInformationForm.Launch( this, m_selectedPatient.PatientId, false );
					break;
				}
				case "SwitchToPatRefsMenuItem":
				{			
					// The patient's referral is reloaded after the referral dialog returns,
					// whatever happened in it.
					ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
					m_selectedPatient.Kludge_RefreshPatientReferral();
					break;
				}
				case "SwitchToPatPictMenuItem":
				{
					string cmdLine = "/ID" + m_selectedPatient.PatientId.ToString();
					// The picture and questionnaire programs are started through
					// LaunchPelneroFlagExit with a named flag, not through LaunchPelneroApp.
					LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", cmdLine);
					break;				
				}
				case "SwitchToPatAlertsMenuItem":
				{					
					// Patient alerts are reloaded only when the setup call returns true.
					if(LegacyFuncs.SetupPatientAlert(this.Handle, this.m_selectedPatient.PatientId))
						m_selectedPatient.Klugde_RefreshPatientAlerts();
					break;
				}
				case "SwitchToLedgerMenuItem":
				{
					SwitchToModule("Ledger.exe");
					break;
				}
				case "SwitchToFamFileMenuItem":
				{
					SwitchToModule("FamFile.exe");
					break;
				}
				case "SwitchToPelneroChartMenuItem":
				{
					SwitchToModule("Chart.exe");
					break;
				}
				case "SwitchToApptsMenuItem":
				{
					SwitchToModule("apptbook.exe");
					break;
				}
				case "SwitchToOfficeManagerMenuItem":
				{
					RallatoLauncherFuncs.LaunchPelneroApp("office.exe", "");
					break;
				}
				case "SwitchToQuickLettersMenuItem":
				{
					// Modules that act on a patient check IsValidPatient first and do nothing without a
					// valid patient.
					if(m_selectedPatient.IsValidPatient)
						SwitchToModule("query.exe");
					break;
				}
				case "SwitchToQuickLabelsMenuItem":
				{
					if(!m_selectedPatient.IsValidPatient)
						break;
					LegacyFuncs.PrintQuickLabel(this.Handle, this.m_selectedPatient.PatientId, EPelneroModule.TreatmentPlanner);
					break;
				}
				case "SwitchToSendMsgMenuItem":
				{
					if(!m_selectedPatient.IsValidPatient)
						break;
					// The email is sent for the patient and their primary provider.
					EmailFuncs.SendPatientEMail(this.Handle, this.m_selectedPatient.PatientId, m_selectedPatient.PrimaryProvider.ProviderId, EPelneroModule.TreatmentPlanner, EPatientAlertDisplayAreas.EmailMessage);
					break;
				}
				case "SwitchToCCMenuItem":
				{
					if(!m_selectedPatient.IsValidPatient)
						break;
					// The recall display is keyed by the guarantor's id, not the patient's.
					LegacyFuncs.CreateRecallDisplay(this.Handle, this.m_selectedPatient.GuarantorId);
					break;
				}
				case "SwitchToPatQuestMenuItem":
				{
					string cmdLine = "/ID" + m_selectedPatient.PatientId.ToString();
					LaunchPelneroFlagExit("Questionaire_Exited", "Questionnaire.exe", cmdLine);
					break;				
				}
				case "SwitchToRxMenuItem":
				{
					if(!m_selectedPatient.IsValidPatient)
						break;

					//9.0 feature
					//we want to make sure that all (eg. financial, clincal) alert gets displayed before entering the rx module
					LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.Prescriptions );

					// Example: window handle 1234 and patient 42 give "/1 /H=1234 /P=42".
					string cmdLine = "/1 /H=" + this.Handle + " /P=" + m_selectedPatient.PatientId;
					LaunchPelneroFlagExit("Rx_Exited", "RallatoRx.exe", cmdLine);
					break;				
				}
				case "SwitchToOfficeJournalMenuItem":
				{
					// With valid patient 42 the line becomes "/K=DTXOJ/V=42"; otherwise it stays
					// "/K=DTXOJ".
					string cmdLine = "/K=DTXOJ";
					if(this.m_selectedPatient.IsValidPatient)
						cmdLine += "/V=" + this.m_selectedPatient.PatientId;
					RallatoLauncherFuncs.LaunchPelneroApp("Journal.exe", cmdLine);
					break;
				}
				case "SwitchToDocCenterMenuItem":
				{
					string cmdLine = "/ID" + m_selectedPatient.PatientId.ToString();
					RallatoLauncherFuncs.LaunchPelneroApp("Document.Center.exe", cmdLine);
					break;
				}
				case "SwitchToDxWebMenuItem":
				{
					SwitchToModule("DxWeb.exe");
					break;
				}
				case "SwitchTopelneRolinkMenuItem":
				{
					RallatoLauncherFuncs.LaunchPelneroLink();
					break;
				}
				case "SwitchToTreatmentMgrMenuItem":
				{
					RallatoLauncherFuncs.LaunchPelneroApp("TPMan.exe", "/s");
					break;
				}
				case "SwitchToLCMgrMenuItem":
				{
					// Example: patient 42 gives the arguments "/s 42".
					RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", "/s " + m_selectedPatient.PatientId);
					break;
				}
			}		
		}
	}
}
