/*
 * Runs the treatment planner window: it follows the selected patient, keeps toolbar items, icons
 * and the window caption in step with that patient, and launches other modules with the patient's
 * ID. Patient change events flow through OnPatientInfoChanged into SetPatientRelatedMenuItemState
 * and SetPatientRelatedMenuIcons, which read the shared m_selectedPatient. Child processes started
 * by LaunchPelneroFlagExit raise Exited on the UI thread, and their handlers refresh single icons
 * from the patient's status bits. Layout, splitter positions and checked state buttons are written
 * by GetSaveSetting and read back by ApplyResourceSetting under the same keys. On close the
 * planner saves its settings and deletes the export files that carry this process's ID.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win.UltraWinToolbars;
using Rallato.Controls;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.Shared.StartupInfo;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Common;
using Rallato.Controls.Tx;
using Rallato.Controls.TxPresenter;
using Rallato.Customizer;
using Rallato.POAssist;
using Rallato.POAssist.Progress;

namespace Rallato.TxPlanner
{
    /// <summary>
    /// Summary description for TxPlannerForm.
    /// </summary>
    public partial class TxPlannerForm: Form, ICustomizable
    {
        /// <summary>
        /// Bit flags tested against Patient.GetPatientIconsStatus; each flag is one bit, so several
        /// can be set at once. For example, a status of 0x2D (0x20|0x8|0x4|0x1) means prescription,
        /// treatment plan, questionnaire and document center attachment are present, and referral
        /// (0x2) is not. Only the prescription, referral, questionnaire and attachment bits are
        /// tested in this form.
        /// </summary>
        private enum EPatientIconsStatus : Int64
        {
            HASPRESCRIPTION  =	0x1L,
            HASREFERRAL    =	0x2L,
            HASTREATMENTPLAN =  0x4L,
            HASQUESTIONAIRE	    =  0x8L,
            HASPERIO		=	0x10L,
            HASDCATTACHMENT	=	0x20L
        };

        /// <summary>
        /// ICustomizable implementation
        /// </summary>
        /// <param name="CustInfo"></param>
        /// <param name="savedSettings"></param>
        #region ICustomizable implementation
        public void ApplyResourceSetting(Rallato.Customizer.CustomizationInfo CustInfo, object savedSettings)
        {
            // A null savedSettings skips the whole restore and the designer layout stays. A
            // non-null object that is not a CustomizerCollection throws here, because this is a
            // direct cast.
            CustomizerCollection col = (CustomizerCollection)savedSettings;
            if (col != null)
            {
                col.ApplyUltraToolbarManager( m_ToolbarMgrKey, ultraToolbarsManager1 );
                col.ApplyFormPosAndSize(m_FormPosAndSizeKey, this);
                col.ApplyFormState(m_FormStateKey, this );

                // The keys and types must match what GetSaveSetting stored: TXSP1 and TXSP2 are
                // unboxed as int, so a missing key or a value of another type throws.
                this.splitter1.SplitPosition = (int)col.GetItem( "TXSP1" );
                this.splitter2.SplitPosition = (int)col.GetItem( "TXSP2" );
                // Only tools tagged "SaveMenuItemButtonState" get their checked state restored.
                // Each one is read back under its own tool key, which is the same key
                // GetSaveSetting wrote.
                foreach (Infragistics.Win.UltraWinToolbars.ToolBase tl in this.ultraToolbarsManager1.Tools)
                {
                    // A tool with this tag must be a StateButtonTool, and a matching boolean must
                    // exist in the collection. Otherwise the cast or the unboxing below throws.
                    if (tl.Tag != null && tl.Tag.ToString() == "SaveMenuItemButtonState")
                    {
                        ((StateButtonTool)this.ultraToolbarsManager1.Tools[tl.Key]).Checked = (bool)col.GetItem(tl.Key);
                    }
                }
            }
        }

        public bool SkipSave(CustomizationInfo CustInfo)
        {
            // Always false, so the settings are saved on every save request.
            return false;
        }

        public object GetSaveSetting(CustomizationInfo CustInfo)
        {
            // Builds a fresh collection on each call. The keys added here are the contract that
            // ApplyResourceSetting reads back.
            CustomizerCollection col = new CustomizerCollection();

            col.AddUltraToolbarManager( m_ToolbarMgrKey, ultraToolbarsManager1 );
            col.AddFormPosAndSize(m_FormPosAndSizeKey, this );
            col.AddFormState(m_FormStateKey, this );

            col.AddItem("TXSP1", this.splitter1.SplitPosition);
            col.AddItem("TXSP2", this.splitter2.SplitPosition );
            foreach (Infragistics.Win.UltraWinToolbars.ToolBase tl in this.ultraToolbarsManager1.Tools)
            {
                if (tl.Tag != null && tl.Tag.ToString() == "SaveMenuItemButtonState")
                {
                    // The "as" cast gives null for a tool that is not a StateButtonTool, and
                    // reading Checked on it would then throw. The tag must therefore be put only
                    // on state buttons.
                    col.AddItem(tl.Key, ((tl as StateButtonTool).Checked) );
                }
            }
            return col;
        }

        public string LookupKey
        {
            // Fixed key under which this form's customization is looked up.
            get{ return "TPPRSENT";}
        }
        #endregion

        private void TxPlannerForm_Closed(object sender, System.EventArgs e)
        {
            // The closing flag is raised first, so other code that checks TxCaseHelper sees the
            // planner as closing while the teardown below runs.
            TxCaseHelper.IsTxPlannerClosing = true;
            // Disables the patient menu items and resets the caption before the layout and toolbar
            // state are handed to Customization.Save.
            SetPatientRelatedMenuItemState(false);
            Customization.Save(Password.GetLoggedUserId(), this);
            TxCaseHelper.PaneBSettingOptions.SaveToCustFile();

            #region Delete temporary files created by Treatment Plan to Word export

            // The file names below are joined straight onto this path, so it must end with a
            // separator for the files to be found inside that folder.
            string exeFolder = RegFuncs.GetPelneroExePath();
            
            try
            {
                // Disposing the browser inside the try block means that if it throws, the
                // deletions below are skipped along with it.
                this.webBrowser1.Dispose();

                //Get the current processId so to be able to know the exact temporary file to delete.
                //Further, we only try to delete a limited number of temp files as there is no way to 
                //determine exactly how many temp files may have been generated.
                // The process ID ties the temporary files to this running copy. For process 4120,
                // the loop targets 4120_txcd0.txp through 4120_txcd20.txp, which is 21 names in
                // all.
                string processId = Process.GetCurrentProcess().Id.ToString();               

                for (int i=0; i<=20; i++)
                {
                    // File.Delete does not throw for a file that does not exist, so missing
                    // indices are passed over. Any other exception ends the loop, and the catch
                    // below ignores it.
                    File.Delete(exeFolder + processId + "_txcd" + i.ToString() + ".txp");
                }

                
            }
            catch (System.Exception)
            {
                
            }
            
            #endregion
        }
        private void TxPlannerForm_Load(object sender, System.EventArgs e)
        {
            //popup patient alerts
            if (m_selectedPatient.PatientId > 0)
            {
                // Alerts pop up only for a real patient (ID above zero). The window handle is
                // passed as a 64-bit value so the alert can be parented to this form.
                PATALERT_PopUpPatientAlerts(this.Handle.ToInt64(), m_selectedPatient.PatientId, (long)EPatientAlertDisplayAreas.PATALERT_CHARTING_SCREEN);// PATALERT_CHARTING_SCREEN in patalert.h
            }
            
            //set fee schedule id and name from persisted values in Visual.cfg if it exists
            //the webBrowser1 OtherFeeScheduleName is directly retrieved from TxCaseHelper.PaneBSettingOptions.FeeScheduleName
            this.SetOtherFeeScheduleMenuItemData(TxCaseHelper.PaneBSettingOptions.FeeScheduleId);
                
            // Brings the planner to the front once loading has finished.
            this.Activate();
        }

        private void OnPatientInfoChanged(object changedObject, POAEventArgs e)
        {
            // Unlocking disables the patient items. Choosing a patient from the bar also shows
            // alerts. Locking and any other reason simply enable the items.
            switch (e.Reason)
            {
                //unlock patient
                case EInfoChangedReason.UnlockPatient:
                    SetPatientRelatedMenuItemState(false);
                    break;

                //patient selected - display patient alerts only on selecting from the patient bar.
                case EInfoChangedReason.SelectPatientFromBar:

                    //popup patient alerts
                    LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId,EPatientAlertDisplayAreas.PATALERT_CHARTING_SCREEN);
                    SetPatientRelatedMenuItemState(true);
                    break;

               
                //patient info changed, update menu item state; lock patient
                case EInfoChangedReason.LockPatient:
                default:
                    SetPatientRelatedMenuItemState(true);
                    break;
            }
            // Runs for every reason, unlock included, so the icons always reflect
            // m_selectedPatient as it stands after the change.
            SetPatientRelatedMenuIcons(m_selectedPatient);
        }

        private void SetPatientRelatedMenuItemState(bool patientSelected)
        {
            ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToMoreInformation"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToCCMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
            // Insurance Benefits needs a primary dental insurance as well as a selected patient.
            ultraToolbarsManager1.Tools["View_Insurance Benefits"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
            ultraToolbarsManager1.Tools["View_Use Dental Plan Maximums"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_View Treatment Plan Case Totals"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_View Treatment Plan Case Estimated Totals"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["View_Procedure Information"].SharedProps.Enabled = patientSelected;
            
            this.ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption = "Patient Name";
            ultraToolbarsManager1.Tools["CurrentCase"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["Patient Case"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["OtherAppointments"].SharedProps.Enabled = patientSelected;
            ultraToolbarsManager1.Tools["Copy Case Detail to Clipboard"].SharedProps.Enabled = patientSelected;

            // The four insurance-dependent tools also need the patient's insurance.
            ultraToolbarsManager1.Tools["View_Primary Dental Insurance Notes"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
            ultraToolbarsManager1.Tools["View_Secondary Dental Insurance Notes"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasSecondaryDentalIns;
            ultraToolbarsManager1.Tools["Needed"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns; 
            ultraToolbarsManager1.Tools["Clear"].SharedProps.Enabled = patientSelected && m_selectedPatient.HasPrimaryDentalIns;
            if (patientSelected)
            {
               this.ultraToolbarsManager1.Tools["PatientNameToolbarItem"].SharedProps.Caption = m_selectedPatient.Name_LFMP;
            }

            // The title uses Name_LFMP_Chart_PRIVACY, while the toolbar item above shows
            // Name_LFMP.
            string sCaption = FORM_DISPLAY_TEXT; // Pelnero Treatment Planner

            if (patientSelected) // Treatment Planner - <Patient's Name>
                sCaption += " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;

            this.Text = sCaption;
        }
        private void SwitchToModule(string ModuleName)
        {
            //launch the specified module, passing the currently selected patient
            string cmdLine = "/ID" + m_selectedPatient.PatientId.ToString();

            // Only apptbook.exe has a fallback: if launching it fails, Appt.exe is tried with the
            // same argument. For any other module, a failed launch just returns.
            if (!RallatoLauncherFuncs.LaunchPelneroApp(ModuleName, cmdLine))
            {
                if (ModuleName == "apptbook.exe")
                {
                    RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe", cmdLine);
                }
            }
        }
		private void SetPatientRelatedMenuIcons(Patient updateInfo)
		{
			// The medical alert, patient alert and picture icons read the Patient directly. The
			// other four icons come from the single status bitmask read below.
			ResetMedicalAlertIcons(updateInfo);
			ResetPatientAlertIcons(updateInfo);
			ResetPatientPictureIcons(updateInfo);

			// The getter is read once here and reused for all four bit tests.
			long iconStatus = updateInfo.GetPatientIconsStatus;

			//rx
            ResetRxIcons((iconStatus & (Int64)EPatientIconsStatus.HASPRESCRIPTION) != 0);

            //referral
            ResetReferralIcons((iconStatus & (Int64)EPatientIconsStatus.HASREFERRAL  ) != 0);
		
            //Questionaire
			ResetQuestionaireIcons((iconStatus & (Int64)EPatientIconsStatus.HASQUESTIONAIRE ) != 0);
			
            //document center
            ResetDocumentCenterIcons( (iconStatus & (Int64)EPatientIconsStatus.HASDCATTACHMENT) != 0);
		}

        private void ResetMedicalAlertIcons(Patient updateInfo)
        {
            // Uses image index 0 when the patient has medical alerts and index 1 otherwise. The
            // large and small image lists are kept at matching indices.
            if (updateInfo.HasMedicalAlerts)
			{
				this.ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image  = this.m_ImagesLarge[0];
				this.ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[0];                    
			}
			else
			{
				this.ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image  = this.m_ImagesLarge[1];
				this.ultraToolbarsManager1.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[1];
			}
        }
        private void ResetPatientAlertIcons(Patient updateInfo)
        {
            // Any nonzero PatientAlert value selects image index 2; zero selects index 3.
            if (updateInfo.PatientAlert != 0)
            {
                this.ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[2];
                this.ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[2];
            }
            else
            {
                this.ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[3];
                this.ultraToolbarsManager1.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[3];
            }
       }
        private void ResetPatientPictureIcons(Patient updateInfo)
        {
            // Asks for a 32×32 picture. When the patient has one, it becomes both the large and
            // the small icon, so the small icon shows the same 32×32 image.
            Image img = updateInfo.GetPatientPicture(32,32);

            if(img != null)
			{
				this.ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = img;
				this.ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = img;
			}
			else
			{
				// With no picture, it falls back to stock image index 4.
				this.ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[4];
				this.ultraToolbarsManager1.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[4];
			}
		
        }
        private void ResetRxIcons(bool hasthem)
        {
            // Image index 9 when prescriptions exist, 10 otherwise.
            if (hasthem)
			{ 
				this.ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[9];
				this.ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[9];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[10];
				ultraToolbarsManager1.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[10];
			}
        }
        private void ResetReferralIcons(bool hasthem)
        {
            // Image index 5 when referrals exist, 6 otherwise.
            if (hasthem) 
			{
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[5];
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[5];
			}
			else
			{
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[6];
				ultraToolbarsManager1.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[6];                  
			}
        }
        private void ResetQuestionaireIcons(bool hasthem)
        {
            // Image index 7 when a questionnaire exists, 8 otherwise.
            if (hasthem) 
			{
				this.ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[7];
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[7];
			}
			else 
			{
				this.ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[8];
				ultraToolbarsManager1.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[8];
			}
        }
        private void ResetDocumentCenterIcons(bool hasthem)
        {
            // Image index 12 when a document center attachment exists, 13 otherwise.
            if(hasthem)
			{
				this.ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[12];
				this.ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[12];
			}
			else
			{
				this.ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = this.m_ImagesSmall[13];
				this.ultraToolbarsManager1.Tools["SwitchToDocCenterMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = this.m_ImagesLarge[13];
			}
        }

        /// <summary>
        /// Starts an application from the configured exe folder and, for the three known event
        /// names, hooks a handler that refreshes the matching icon when that process exits. Returns
        /// true only if Process.Start reports that it started a process.
        /// </summary>
        private bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
        {
            // The default is used when the setting is absent, and the null check below covers a
            // null result as well. The folder must end with a backslash, because the application
            // name is appended to it directly.
            string ExePathNoOS = RegFuncs.GetAppSettingsString("General", "Exepath", @"C:\Pelnero\");
            bool Result = false;

            if (ExePathNoOS == null)
                ExePathNoOS = @"C:\Pelnero\";

            try
            {
                // For the picture viewer, any running PatPict windows are asked to close before a
                // new copy is started. CloseMainWindow only sends a close request and does not
                // wait for the process to end.
                if (ExitEvent == "PatientPicture_Exited")
                {
                    foreach (Process patPict in System.Diagnostics.Process.GetProcessesByName( "PatPict" )) 
                        patPict.CloseMainWindow();
                }

				//start the process
                Process newProcess = new System.Diagnostics.Process();
                newProcess.StartInfo.FileName = ExePathNoOS + a_Application;
                newProcess.StartInfo.Arguments = a_ParamString;
                newProcess.StartInfo.WorkingDirectory = ExePathNoOS;
            
                // Without EnableRaisingEvents the Exited event would never fire.
                // SynchronizingObject makes the handler run on this form's UI thread, so it can
                // touch the toolbar safely.
                newProcess.EnableRaisingEvents = true;
                newProcess.SynchronizingObject = this;

                // An exit event name not listed here still launches the process, but without any
                // exit handler.
                switch (ExitEvent)
                {
                    case "PatientPicture_Exited": newProcess.Exited += new System.EventHandler(this.PatientPicture_Exited); break;
                    case "Rx_Exited": newProcess.Exited += new System.EventHandler(this.Rx_Exited); break;
                    case "Questionaire_Exited": newProcess.Exited += new System.EventHandler(this.Questionaire_Exited); break;
                }
                // Any exception from the setup or from Start lands in the catch below, and the
                // method then returns false.
                Result = newProcess.Start() ;
            }
            catch
            {
				
			}

            return Result;
        }	

        private void PatientPicture_Exited(object sender, System.EventArgs e)
        {
            // The handlers re-read the current m_selectedPatient when the process exits. If the
            // selection changed while the module was open, the icon reflects the new patient.
            ResetPatientPictureIcons(m_selectedPatient);
        }
        private void Rx_Exited(object sender, System.EventArgs e)
        {
            ResetRxIcons( ( m_selectedPatient.GetPatientIconsStatus & (Int64)EPatientIconsStatus.HASPRESCRIPTION ) != 0);
        }
        private void Questionaire_Exited(object sender, System.EventArgs e)
        {
            ResetQuestionaireIcons( ( m_selectedPatient.GetPatientIconsStatus & (Int64)EPatientIconsStatus.HASQUESTIONAIRE ) != 0);
        }

        private void UpdatePatientPicture()
        {
            //if PatPict.exe is running, update patient picture icon
            // Acts only if PatPict is already running. In that case it is closed and relaunched,
            // through LaunchPelneroFlagExit, for the currently selected patient.
            if(System.Diagnostics.Process.GetProcessesByName( "PatPict" ).Length != 0)
            {
                //start PatPict.exe
                LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", "/ID" + m_selectedPatient.PatientId.ToString());
            }
        }

        //Does things we really don't want to do, unless we have to - which we had to to capture a custom
        //win message with a value > short, because the window handle receiving the Winproc override is the
        //clicked window. This is no way to determine whether this app is the intended recepient - all
        //copies of this app receive the message - so it's up to us to determine which copy gets to honor
        //the message on this machine.
        protected override void WndProc(ref Message msg)
        {
            // The registered message reaches every running copy, so only the copy whose window is
            // currently active acts on it. LParam carries the patient ID passed to Select, as a
            // 32-bit value.
            if( msg.Msg == (int)StartupInfo.SelectPatRegisteredMsgId && GetActiveWindow() == this.Handle)
                m_selectedPatient.Select(msg.LParam.ToInt32());

            // Every message, including the handled one, still goes to the base procedure.
            base.WndProc (ref msg);
        }

        private void SetOtherFeeScheduleMenuItemData(int feeId)
        {
            ButtonTool tool = (ButtonTool)this.ultraToolbarsManager1.Tools["View_Procedure Information_Other Fee"];
            
            // The ID is narrowed to short. A value outside the short range wraps, for example
            // 40000 becomes -25536.
            Rallato.PORep.Finance.FeeScheduleNamesRecord rec = new Rallato.PORep.Finance.FeeScheduleNamesRecord( (short) feeId );

            // The settings take the record's ID and name rather than the argument. A schedule that
            // no longer exists is therefore saved back as the record reports it.
            TxCaseHelper.PaneBSettingOptions.FeeScheduleId = rec.FeeScheduleId;
            TxCaseHelper.PaneBSettingOptions.FeeScheduleName = rec.Name;

            // A positive ID keeps the record in the tool's Tag and shows its name. ID 0 clears the
            // Tag and shows the raw input, so feeId 7 yields "FEE 7". A negative ID changes
            // neither the Tag nor the name.
            if(rec.FeeScheduleId > 0)
            {
                tool.SharedProps.Tag = rec; //contains the most recently selected fee schedule
                this.webBrowser1.OtherFeeScheduleName = rec.Name;
            }
            else if(rec.FeeScheduleId == 0) //this means the FeeScheduleID record was deleted so the fee schedule name will not be available
            {
                //but the FeeScheduleId will be accessible from within TxCase
                tool.SharedProps.Tag = null;
                this.webBrowser1.OtherFeeScheduleName = "FEE " + feeId.ToString();
            }

            //and we dynamically change the tool's caption based on the most recently selected fee schedule name
            tool.SharedProps.Caption = "&Other Fee (" + this.webBrowser1.OtherFeeScheduleName + ")";
        }

        /// <summary>
        /// Set the menu Dental Pre-Treatment Estimate state when user selects a case or procedure on Tx Planner Explorer bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExplorerBar1_AfterSelection_ChangedHandler(object sender,Rallato.Controls.Tx.TxSelectionEventArgs e)
        {
            // The pre-treatment estimate item is enabled only while a procedure, rather than a
            // case, is selected.
            this.ultraToolbarsManager1.Tools["Dental Pre-Treatment Estimate"].SharedProps.Enabled = e.ProcedureSelected;           

            // The browser pane is reloaded only when a different case node is picked. Moving
            // between procedures inside the same case leaves it as it is.
            if (e.NewCaseNodeSelected == true)
            {
                this.webBrowser1.SetTxCase(this.txExplorerBar1.CurrentCase);
            }
            //Update the TXCase object on the first pane to apply the fee diff based on singluar procedure selection (procedure vs. case).
            this.m_txCaseFilter.ViewByCase = this.txExplorerBar1.CurrentCase;
        }

        /// <summary>
        /// Set the chart view menu state
        /// </summary>
        /// <param name="menuString"></param>
        private void SetChartingViewMenuItemsState(string menuString)
        {
            // Only the two layouts that include the patient chart enable the three chart view
            // tools; every other layout key disables them.
            if (menuString == "View_Layout_View Case Detail with Patient Chart" || menuString == "View_Layout_View Patient Chart Only")
            {
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Charting View"].SharedProps.Enabled = true;
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Arch View"].SharedProps.Enabled = true;
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Model View"].SharedProps.Enabled = true;
            }
            else
            {
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Charting View"].SharedProps.Enabled = false;
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Arch View"].SharedProps.Enabled = false;
                this.ultraToolbarsManager1.Tools["View_Layout_Patient Chart _Model View"].SharedProps.Enabled = false;
            }
        }

        public void Close(bool SkipVerification)
        {
            // The flag is stored before Close so that the FormClosing handler can read it. It is
            // not reset afterwards, so it also applies to any later attempt to close the form.
            m_SkipCloseVerify = SkipVerification;
            Close();
        }

        private void TxPlannerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when verification is not skipped and the user answers No.
            // Any other result lets the form close.
            if ((m_SkipCloseVerify == false) && VerifyClose.Show(EPelneroModule.Treatment_Planner) == DialogResult.No)
                e.Cancel = true;
        }
    }
}
