/*
 * Routes toolbar and menu clicks on the chart form to their actions. These include picking and
 * clearing the patient, launching companion executables and legacy dialogs, switching imaging
 * modes, showing dock panes and layouts, filtering progress notes, changing the charting engine
 * and zoom, and charting cached procedure codes. Tool keys become integer case numbers through a
 * dictionary that is built on the first click and kept for the life of the form. State buttons
 * whose Tag holds a toolbar only show or hide that toolbar, and keys missing from the dictionary
 * fall through to applying a user's saved custom layout. Many cases share the three chart-notation
 * state buttons and end by calling OpenNotations with them, while
 * m_SettingStateButtonProgramatically lets the notation cases ignore clicks caused by their own
 * changes to Checked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Specialized;
using System.Windows.Forms;

using PORep = Rallato.PORep;
using POAssist = Rallato.POAssist;
using Legacy = Rallato.Shared.Legacy;

using Rallato.Chart.Print;
using Rallato.Chart.SelectForms;

using System.Runtime.CompilerServices;

using Rallato.Shared;
using Rallato.Customizer;
using Rallato.Controls.Tx;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Controls.TxPresenter;

namespace Rallato.Chart
{
	public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
	{
		#region -- Tools Event --

		/// <summary>
		/// Maps a tool key to the case number handled in the switch below. It stays null until the
		/// first click and is then reused. Each key must be unique, because HybridDictionary.Add
		/// throws ArgumentException on a duplicate, and that includes the values of
		/// VIEW_PRESENTERPANE_KEY and CLINICALRECORD_KEY. A new tool needs both an entry here and a
		/// matching case, or its click silently does nothing.
		/// </summary>
		private HybridDictionary toolhash;

		/// <summary>
		/// Work runs in three stages in order. The lookup table is built if needed, a state button
		/// tagged with a toolbar is handled and the method returns, and then either the switch on
		/// the case number runs or the custom-layout fallback does. The e.Tool.Key string is the
		/// only link between a toolbar tool and its action.
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, 
			Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Shared by the cases that launch executables; each of them assigns it before use, so
			// no value carries over between clicks.
			string commandLine;
			// Built lazily on the first click, so the constant keys used below must already hold
			// their values by then.
			if (toolhash == null)
			{
				// The initial size of 244 makes HybridDictionary start as a hashtable instead of a
				// small list. It holds 121 entries, numbered 0 through 120.
				toolhash = new HybridDictionary(244);
				toolhash.Add("SelectPatMenuItem", 0);
				toolhash.Add("ClearPatMenuItem", 1);
				toolhash.Add("RefreshMenuItem", 2);
				toolhash.Add("ChangeProvMenuItem", 3);
				toolhash.Add("SetRelatedRefMenuItem", 4);
				toolhash.Add("SendRefByWebMenuItem", 5);
				toolhash.Add("PrintProgNotesWithChartMenuItem", 6);
				toolhash.Add("RefRecapMenuItem", 7);
				toolhash.Add("RefSlipMenuItem", 8);
				toolhash.Add("MedAlertsMenuItem", 9);
				toolhash.Add("SwitchToLedgerMenuItem", 10);
				toolhash.Add("SwitchToFamFileMenuItem", 11);
				toolhash.Add("SwitchToApptsMenuItem", 12);
				toolhash.Add("SwitchToOfficeManagerMenuItem", 13);
				toolhash.Add("SwitchToQuickLettersMenuItem", 14);
				toolhash.Add("SwitchToQuickLabelsMenuItem", 15);
				toolhash.Add("SwitchToSendMsgMenuItem", 16);
				toolhash.Add("SwitchToCCMenuItem", 17);
				toolhash.Add("SwitchToPatQuestMenuItem", 18);
				toolhash.Add("SwitchToRxMenuItem", 19);
				toolhash.Add("SwitchToOfficeJournalMenuItem", 20);
				toolhash.Add("SwitchToPatPictMenuItem", 21);
				toolhash.Add("SwitchToPatAlertsMenuItem", 22);
				toolhash.Add("SwitchToMoreInformation", 23);
				toolhash.Add("SwitchToPatRefsMenuItem", 24);
				toolhash.Add("SwitchToDocCenterMenuItem", 25);
				toolhash.Add("ImageSwitchEasyIntraoralMenuItem", 26);
				toolhash.Add("ImageSwitchAdvIntraoralMenuItem", 27);
				toolhash.Add("ImageSwitchCosmeticMenuItem", 28);
				toolhash.Add("ImageSwitchVideoConfMenuItem", 29);
				toolhash.Add("ImageSwitchMoviesMenuItem", 30);
				toolhash.Add("ImageSwitchPatEdMenuItem", 31);
				toolhash.Add("ImageSwitchSlideShowMenuItem", 32);
				toolhash.Add("ImageSwitchDigitalXrayMenuItem", 33);
				toolhash.Add("SwitchToDxWebMenuItem", 34);
				toolhash.Add("SwitchTopelneRolinkMenuItem", 35);
				toolhash.Add("SwitchToTreatmentMgrMenuItem", 36);
				toolhash.Add("SwitchToLCMgrMenuItem", 37);
				toolhash.Add("SwitchToGuruMenuItem", 38);
				toolhash.Add("SwitchToPresenterMenuItem", 39);
				toolhash.Add("ExitMenuItem", 40);
				toolhash.Add("CopyMenuItem", 41);
				toolhash.Add("SurfacePaintMenuItem", 42);
				toolhash.Add("ViewChartNotationsMenuItem", 43);
				toolhash.Add("AlwaysViewChartNotationsMenuItem", 44);
				toolhash.Add("EditChartNotationsMenuItem", 45);
				toolhash.Add("ChangeAllMenuItem", 46);
				toolhash.Add("PrimPermChangeAllPrimMenuItem", 47);
				toolhash.Add("PrimPermChangeAllPermMenuItem", 48);
				toolhash.Add("PrimPermChangeSelectedMenuItem", 49);
				toolhash.Add("TreatmentPlannerMenuItem", 50);
				toolhash.Add("PerioMenuItem", 51);
				toolhash.Add("PatientEducationItem", 52);
				toolhash.Add("CopyGraphicChartMenuItem", 53);
				// The key comes from a constant rather than a literal, so its value must not equal
				// any literal key here or Add will throw on the first click.
				toolhash.Add(VIEW_PRESENTERPANE_KEY, 54);
				toolhash.Add("ViewPerioWindowMenuItem", 55);
				toolhash.Add("ViewImageWindowMenuItem", 56);
				toolhash.Add("ViewProgNotesWindowMenuItem", 57);
				toolhash.Add("ViewProcCodesWindowMenuItem", 58);
				toolhash.Add("ViewProcBtnsWindowMenuItem", 59);
				toolhash.Add("ViewClinNotesWindowMenuItem", 60);
				toolhash.Add("ViewGraphicChartWindowMenuItem", 61);
				toolhash.Add("CustomizeToolbarsMenuItem", 62);
				toolhash.Add("UpperArchZoomMenuItem", 63);
				toolhash.Add("LowerArchZoomMenuItem", 64);
				toolhash.Add("ULQuadZoomMenuItem", 65);
				toolhash.Add("URQuadZoomMenuItem", 66);
				toolhash.Add("LLQuadZoomMenuItem", 67);
				toolhash.Add("LRQuadZoomMenuItem", 68);
				toolhash.Add("ZoomAllMenuItem", 69);
				toolhash.Add("ViewGraphicChartLeftZoom", 70);
				toolhash.Add("ViewGraphicChartRightZoom", 71);
				toolhash.Add("TreatmentPlanMenuItem", 72);
				toolhash.Add("ViewConditionsMenuItem", 73);
				toolhash.Add("CompletedMenuItem", 74);
				toolhash.Add("ViewExistingMenuItem", 75);
				toolhash.Add("ExamsMenuItem", 76);
				toolhash.Add("ProcedureNotesMenuItem", 77);
				toolhash.Add("ViewClinicalNotesMenuItem", 78);
				toolhash.Add("ReferralsMenuItem", 79);
				toolhash.Add("ViewProgNotesByProviderMenuItem", 80);
				toolhash.Add("ViewProgNotesByDateMenuItem", 81);
				toolhash.Add("ViewProgNotesBySelectedTeethMenuItem", 82);
				toolhash.Add("ViewAllProgressNotesMenuItem", 83);
				toolhash.Add("ViewWorkChartViewMenuItem", 84);
				toolhash.Add("ViewFullScrChartViewMenuItem", 85);
				toolhash.Add("ViewProgNotesViewMenuItem", 86);
				toolhash.Add("ViewPresenterLayoutMenuItem", 87);
				toolhash.Add("SaveCurrentLayoutMenuItem", 88);
				toolhash.Add("ManageViewsMenuItem", 89);
				toolhash.Add("RestoreDefaultStartupMenuItem", 90);
				toolhash.Add("RestoreDefaultSystemMenuItem", 91);
				toolhash.Add("View2DTeethMenuItem", 92);
				toolhash.Add("ArchGraphicView", 93);
				toolhash.Add("MouthGraphicView", 94);
				toolhash.Add("PaintBySelectViewMenuItem", 95);
				toolhash.Add("ImageAquireIntraoralMenuItem", 96);
				toolhash.Add("ImageAquireXrayBySensorMenuItem", 97);
				toolhash.Add("ImageAquireXrayByScannerMenuItem", 98);
				toolhash.Add("ImageViewBySelectTeethMenuItem", 99);
				toolhash.Add("ImageAssignTeethToImagesMenuItem", 100);
				toolhash.Add("ImageToggleImagePaneMenuItem", 101);
				toolhash.Add("SetupPrinterMenuItem", 102);
				toolhash.Add("SetupProcBtnsMenuItem", 103);
				toolhash.Add("SetupChartColorsMenuItem", 104);
				toolhash.Add("SetupImageMenuItem", 105);
				toolhash.Add("SetupViewWithExistingMenuItem", 106);
				toolhash.Add("SetupViewWithConditionsMenuItem", 107);
				toolhash.Add("SetupDoNotViewCondDiagMenuItem", 108);
				toolhash.Add("HelpContentsMenuItem", 109);
				toolhash.Add("HelpDentalTermsMenuItem", 110);
				toolhash.Add("HelpUsingHelpMenuItem", 111);
				toolhash.Add("HelpPelneroProfMenuItem", 112);
				toolhash.Add("HelpAboutMenuItem", 113);
				toolhash.Add("ClearSelectedTeethButton", 114);
				toolhash.Add("AutoStateButton", 115);
				toolhash.Add("TreatmentPlanStateButton", 116);
				toolhash.Add("CompletedStateButton", 117);
				toolhash.Add("ExistingStateButton", 118);
				toolhash.Add("ExistingOtherStateButton", 119);
				// Also a constant key, with the same uniqueness rule as VIEW_PRESENTERPANE_KEY;
				// number 120 is the last case in the switch.
				toolhash.Add(CLINICALRECORD_KEY, 120);
			}
			// Deal with state buttons that expose drop-down menus
			if (e.Tool is Infragistics.Win.UltraWinToolbars.StateButtonTool)
			{
				// State buttons can serve as show/hide toggles for whole toolbars, linked through
				// their shared Tag.
				Infragistics.Win.UltraWinToolbars.StateButtonTool Btn =
					e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool;

				// When the Tag is a toolbar, its Visible follows the button, so unchecking the
				// button hides the toolbar. The return means such a button never reaches the
				// switch, even if its key is also in the table.
				if (Btn.SharedProps.Tag != null && Btn.SharedProps.Tag is Infragistics.Win.UltraWinToolbars.UltraToolbar)
				{
					(Btn.SharedProps.Tag as Infragistics.Win.UltraWinToolbars.UltraToolbar).Visible = Btn.Checked;
					return;
				}
			}

			
			// A key missing from the table gives null from the HybridDictionary indexer and so
			// falls to the custom-layout branch. The null-key test is needed because the indexer
			// throws ArgumentNullException on a null key.
			string key = e.Tool.Key;
			object value = (key != null) ? toolhash[key] : null;
			if (value != null)
			{
				// Each value stored in toolhash is an int literal, so this unboxing cast holds for
				// any key found.
				switch ((int)value)
				{
					#region --  public PatientName --
					// Patient selection: closes any notation being edited, runs the picker, then
					// rebuilds notations, picture and clinical record for the chosen patient.
					case 0:
					{
						// The three notation state buttons are fetched by key through IndexOf and
						// GetItem; OpenNotations later decides what to show from their Checked
						// states.
						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(EditChartItemIndex);


						//If the existing notation is edited close it	
						if (EditChartNotationsMenuItem.Checked && m_chartNotation != null)
							if (m_selectedPatient.IsValidPatient)
							{
								//Always Enable Selection and RightClick when closing
								m_chartingControl.SelectionEnabled = true;
								m_chartingControl.RightClickEnabled = true;
								// Closing happens before the picker opens, while m_selectedPatient
								// still refers to the patient the open notation belongs to.
								// Selection and right-click are turned back on first because edit
								// mode may have turned them off.
								CloseNotations();
							}

						// Result tells whether the user confirmed a choice. m_selectedPatient is
						// passed by ref, so after Launch the field may hold a different patient.
						bool Result = false;
						Rallato.Shared.Forms.SelectPatientForm.Launch(
							this,
							ref m_selectedPatient, ref Result, Rallato.Shared.Legacy.Password.GetLoggedUserId(),
							Rallato.Shared.Legacy.EPelneroModule.ChartPresenter);
						// Both conditions are needed. A confirmed pick that is not a valid patient
						// matches neither this branch nor the cancel branch below, so nothing more
						// happens.
						if (Result && m_selectedPatient.IsValidPatient)
						{
							// The status warnings only inform the user; the selected patient still
							// loads.
							if (m_selectedPatient.PatientStatus == Rallato.PORep.EPatientStatus.NonPatient)
								System.Windows.Forms.MessageBox.Show("Selected Patient has a Non-Patient Status",
									"Warning");
							if (m_selectedPatient.PatientStatus == Rallato.PORep.EPatientStatus.Inactive)
								System.Windows.Forms.MessageBox.Show("Selected Patient has an Inactive Status",
									"Warning");
							//make sure the user has to re-select their teeth for the new patient
							m_chartingControl.SelectedToothPositions = null;

							// Both notation buttons are reset so the new patient starts with
							// viewing and editing off when OpenNotations reads them.
							EditChartNotationsMenuItem.Checked = false;
							ViewChartNotationsMenuItem.Checked = false;

							// Whenever we select a new patient refresh the clinical notes so 
							// that we only show items for the current patient.
							clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;

							//if chart is in edit mode, unload it and save it
							if (m_chartNotation != null)
							{
								// Strokes are unloaded and the notation toolbar closed before the
								// reference is dropped, so OpenNotations below cannot reuse the
								// previous patient's notation object.
								m_chartNotation.UnloadStrokes();
								m_chartNotation.CloseToolbar(false);
								m_chartNotation = null;
							}

							OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem,
								AlwaysViewChartNotationsMenuItem);
							// The picture and clinical record refresh after notations reopen, both
							// for the newly chosen patient.
							UpdatePatientPicture();
							UpdateClinicalRecord();
						}
						else if (!Result && m_selectedPatient.IsValidPatient && EditChartNotationsMenuItem.Checked)
						{
							//uncheck selection if cancelled
							m_chartingControl.SelectionEnabled = false;
							// A cancelled picker while editing leaves the same patient in edit
							// mode, so selection and right-click are switched off again to match
							// the state that was in place before CloseNotations turned them on.
							m_chartingControl.RightClickEnabled = false;
							// OpenNotations will Load the chart notation on the current patient selected 
							// The problem was if you cancelled back then the chart notation remained from the
							// 1st Patient selected during the session and all its information was re-loaded into the chart
							// when the 2nd patient was selected, so we always want to do an OpenNotations
							OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem,
								AlwaysViewChartNotationsMenuItem);
						}

						break;
					}
					#endregion
					#region -- public ClearPatInfo --
					// Clears the current patient: tooth selection, notations, picture, patient
					// data and the name shown on the toolbar.
					case 1:
					{
						//if the chart is not loaded rapidly click on the clear menu then an exception will ocure 
						//because (m_chartingControl as System.Windows.Forms.UserControl).Created==false
						if (m_chartingControl != null)
							m_chartingControl.SelectedToothPositions = new short[] { };

						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(EditChartItemIndex);
						
						//If the existing notation is edited close it
						if (EditChartNotationsMenuItem.Checked && m_chartNotation != null)
							if (m_selectedPatient.IsValidPatient)
							{
								//Always Enable Selection and RightClick when closing
								m_chartingControl.SelectionEnabled = true;
								// Unlike case 0, CloseNotations below runs whether or not an edit
								// session was open. This block only restores selection and
								// right-click when one was.
								m_chartingControl.RightClickEnabled = true;
							}
							
						// close notations and unload patient info				 
						CloseNotations();				
						// The notation and picture close before Clear(true) runs, so both act
						// while the patient's data is still loaded.
						ClosePatientPicture();
						m_selectedPatient.Clear(true);
						// The patient-name tool falls back to an empty caption and its default
						// tooltip, matching the cleared patient.
						this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
						this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
						break;
					}
					#endregion
					#region -- public Refresh All --
					// Reloads the same patient in place: notations close, the patient data
					// refreshes, and notations reopen from the reloaded data, with no picker
					// shown.
					case 2:
					{
						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(EditChartItemIndex);
						
						//If the existing notation is edited close it							
						if (EditChartNotationsMenuItem.Checked && m_chartNotation != null)
							if (m_selectedPatient.IsValidPatient)
							{
								//Always Enable Selection and RightClick when closing
								m_chartingControl.SelectionEnabled = true;
								m_chartingControl.RightClickEnabled = true;
							}
							
						CloseNotations();				
						m_selectedPatient.Refresh();
						// Reopening uses the current Checked states, so a view or edit mode that
						// was on before the refresh stays on.
						OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem, AlwaysViewChartNotationsMenuItem);
						break;
					}
					#endregion
					#region -- public ChangeProvider --
					case 3:
					{
						// The chart's working provider is replaced by ref; what a cancelled dialog
						// leaves in m_chartUseProvider depends on SelectProviderForm.
						Rallato.Shared.Forms.SelectProviderForm.Launch(ref m_chartUseProvider);
						break;
					}
					#endregion
					#region -- public SetRelatedReferral --
					// temp  lookup id so it sets and stores value
					case 4:
						// The related-referral dialog works from the patient id alone; nothing
						// here reloads referral data afterwards.
						m_selectedPatient.Progress.ReferralInfo.LaunchSetRelatedDlg(m_selectedPatient.PatientId);
						break;
					#endregion
					#region -- public SendReferralByDxWeb --
					//  Send referral over pelnero web
					case 5:
						// Without the web activity right the click does nothing and shows no
						// message.
						if (Legacy.Password.CheckRights(Legacy.Password.EPermission.WebActivity))
							Legacy.DxWebFuncs.LaunchSendReferralViaDxWebDlg(this.Handle, m_selectedPatient.PatientId);
						break;
					#endregion
					#region -- public Print ProgressNotes With Chart --
					//  Print Progress Notes with chart notation
					case 6:
						// pStrokes stays null when no notation is loaded, and ProgressNotes.Print
						// receives that null.
						byte[] pStrokes = null;
						if (m_chartNotation != null)
							pStrokes = m_chartNotation.GetStrokes();
						ProgressNotes.Print(pStrokes);
						break;
					#endregion
					#region -- public Referral Recap --
					case 7:
						// The legacy report helpers take this form's window handle together with
						// the patient id.
						Rallato.Shared.Legacy.LegacyFuncs.ReferralRecapReport(this.Handle, m_selectedPatient.PatientId);
						break;
					#endregion
					#region -- public Referral Slip --
					case 8:
						Rallato.Shared.Legacy.LegacyFuncs.ReferralSlipReport(this.Handle, m_selectedPatient.PatientId);
						break;
					#endregion
					#region -- public Medical Alerts --
					case 9:
						// Medical alerts reload only when the dialog returns true, so a dialog
						// that returns false leaves the cached alerts as they were.
						if (Rallato.Shared.Legacy.LegacyFuncs.DisplayMedAlerts(this.Handle, m_selectedPatient.PatientId))
							m_selectedPatient.Klugde_RefreshMedicalAlerts();
						break;
					#endregion
					#region -- public SwitchToLedgerMenuItem --
					case 10:
						// Cases 10, 11, 12, 14 and 34 hand only an executable name to
						// SwitchToModule.
						SwitchToModule("Ledger.exe");
						break;
					#endregion
					#region -- public family file --
					case 11:
						SwitchToModule("FamFile.exe");
						break;
					#endregion
					#region -- public apptbook --
					case 12:
						SwitchToModule("apptbook.exe");
						break;
					#endregion
					#region -- public office --
					case 13:
						// Office is started straight through the launcher with an empty argument
						// string rather than through SwitchToModule.
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("office.exe","");
						break;
					#endregion
					#region -- public quick letters --
					case 14:
						SwitchToModule("query.exe");
						break;
					#endregion
					#region -- public quick labels --
					case 15:
						Rallato.Shared.Legacy.LegacyFuncs.PrintQuickLabel(this.Handle, m_selectedPatient.PatientId, Rallato.Shared.Legacy.EPelneroModule.ChartPresenter);
						break;
					#endregion
					#region -- public send messages --
					case 16:
						// The email helper receives a SelectPatientRecord built from the id, plus
						// the module and alert-display area it is opened from.
						Rallato.Shared.Legacy.EmailFuncs.SendPatientEMail(this.Handle, new Rallato.PORep.Misc.SelectPatient.SelectPatientRecord(m_selectedPatient.PatientId), Rallato.Shared.Legacy.EPelneroModule.ChartPresenter, Rallato.Shared.Legacy.EPatientAlertDisplayAreas.OpenPatient);
						break;
					#endregion
					#region -- public Credit/Collections --
					// Send the patient's guarantor to the Credit Collections module.
					case 17:
						// This call receives the guarantor id, not the patient id used by the
						// neighbouring cases.
						Rallato.Shared.Legacy.LegacyFuncs.CreateRecallDisplay(this.Handle, m_selectedPatient.GuarantorId);
						break;
					#endregion
					
					#region -- public Patient Questionaire --
					//  Switch to Patient Questionaire
					case 18:
						// The id and window handle are separated by a space; patient 42 with
						// handle 1234 gives "42 1234". The first argument to LaunchPelneroFlagExit
						// is the flag name string "Questionaire_Exited".
						commandLine = String.Format("{0} {1}", m_selectedPatient.PatientId, Handle);
						LaunchPelneroFlagExit("Questionaire_Exited", "PatQues.exe", commandLine);
						break;
					#endregion
					#region -- public switch to prescriptionator --
					//  Switch to prescriptionator
					case 19:
						// With no patient (id 0) nothing is launched and no message is shown.
						if (m_selectedPatient.PatientId != 0)
						{
							// Patient 42 with handle 1234 gives "/1 /H=1234 /P=42".
							commandLine =
								string.Format("/1 /H={0} /P={1}", Handle, m_selectedPatient.PatientId);
							LaunchPelneroFlagExit("Rx_Exited", "RallatoRx.exe", commandLine);
						}
						break;
					#endregion
					#region -- public View Office Journal --
					//  View/Access Office Journal
					case 20:
						commandLine = "/K=DTXOJ";
						// The patient part is appended with no separating space: id 42 gives
						// "/K=DTXOJ/V=42", while id 0 leaves "/K=DTXOJ" alone.
						if (m_selectedPatient.PatientId != 0)
							commandLine += "/V=" + m_selectedPatient.PatientId.ToString();
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Journal.exe",
							commandLine);
						break;
					#endregion
					#region -- public Switch into patPict --
					//  Switch to Patient Picture
					case 21:
						// Unlike case 19 there is no id check, so with no patient the argument is
						// "/ID0".
						commandLine = "/ID" + m_selectedPatient.PatientId.ToString();
						LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", commandLine);
						break;
					#endregion
					#region -- public Patient Alert --
					// Setup Patient Alert
					case 22:
						// Same pattern as medical alerts: patient alerts reload only when the
						// setup dialog returns true.
						if (Rallato.Shared.Legacy.LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
							m_selectedPatient.Klugde_RefreshPatientAlerts();
						break;
					#endregion
					#region -- public More Information --
					//  Switch to More Information Form
					case 23:
						// The More Information form opens owned by this form, and only for users
						// holding that right.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.MoreInformation))
							Rallato.Shared.Forms.MoreInformationForm.Launch(this, m_selectedPatient.PatientId, false);
						break;
					#endregion
					#region -- public Referral From --
					// Launch patient name referral dialog, 
					case 24:
						// The referral data is refreshed after the dialog returns, whatever the
						// user did in it.
						Rallato.Shared.Legacy.ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
						//temp lookup patient so we store value
						m_selectedPatient.Kludge_RefreshPatientReferral();

						break;
					#endregion
					#region -- public DocCenter --
					case 25:
						// Patient 42 gives "/DTXDC /ID42".
						commandLine = "/DTXDC /ID" + m_selectedPatient.PatientId.ToString();
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("DocCenter.exe",
							commandLine);
						break;
						#endregion
						#region -- public ImageSwitchEasyIntraoral --
						//Switch to advanced easy intra-oral mode
					case 26:
						// Cases 26 to 33 share one gate: the Imaging right is checked first, then
						// CanDoImaging, and only then is the module set on the shared image
						// Service.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.EasyIntraoral;
						break;
						#endregion
						#region -- public ImageSwitchAdvIntraoral --
						//Switch to advanced 3-D intra-oral
					case 27:
						// Same gate as case 26, choosing the advanced intraoral module.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.AdvIntraoral;
						break;
						#endregion
						#region -- public ImageSwitchCosmetic --
						//Switch to advanced cosmetic
					case 28:
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.Cosmetic;
						break;
						#endregion
						#region -- public ImageSwitchVideoConf --
						//Switch to Video Conference
					case 29:
						// Same gate, choosing the video conference module.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.VideoConference;
						break;
						#endregion
						#region -- public ImageSwitchMovies --
						//Switch to Dental show  
					case 30:
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.Movies;
						break;
						#endregion
						#region -- public ImageSwitchPatEd --
						//Switch to Patient Education
					case 31:
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.PatientEducation;
						break;
						#endregion
						#region -- public ImageSwitchSlideShow --
						//Switch to Slide Show
					case 32:
						// Same gate, choosing the slideshow module.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.Slideshow;
						break;
						#endregion
						#region -- public ImageSwitchDigitalXray --
						//Switch to Digital Xray
					case 33:
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.ImageModule = Img.Image.RallatoImage.ModuleType.DigitalXray;
						break;
						#endregion
						#region -- public SwitchToDxWeb --
						//  Switch to DXWeb
					case 34:
						SwitchToModule("DxWeb.exe");
						break;
					#endregion
					#region -- public SwitchToPelneroLink --
					// Switch to Pelnero Link
					case 35:
						// The link tool is launched with no patient or window arguments.
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroLink();
						break;
					#endregion
					#region -- public SwitchToTreatmentManager --
					// Switch to Treatment Manager
					case 36:
						// Cases 36 and 37 pass only "/s" and no patient id.
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("TPMan.exe", "/s");
						break;
					#endregion
					#region -- public SwitchToLabCaseManager --
					// Switch to Lab Case Manager
					case 37:
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", "/s");
						break;
					#endregion
					#region -- public SwitchToGuru --
					// Switch to Guru
					case 38:
						// The launch and any patient hand-off happen inside
						// LaunchGuruWithSelectedPatient.
						LaunchGuruWithSelectedPatient();
						break;
					#endregion

					#region -- public SwitchToPresenter --
					case 39:
					{
						//  Switch to Pelnero Presenter
						TxCase curTxCase = ChartTxExplorerBar.CurrentCase;
						// With no current treatment case the id is -1, giving for patient 42 and
						// handle 1234 "/ID42 /CHND1234/DATE0 /CASEID-1"; a current case 7 ends in
						// "/CASEID7" instead.
						int caseId = (curTxCase != null) ? curTxCase.CaseId : -1;
						if (curTxCase != null)
							TxCaseHelper.CreateProposedStatus(curTxCase);
						commandLine = "/ID" + m_selectedPatient.PatientId.ToString() +
							" /CHND" + this.Handle.ToString() + "/DATE0 /CASEID" + caseId.ToString();
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe",
							commandLine);
					}
						break;
					#endregion
					#region -- public Exit --
					case 40:
						// Close goes through the normal form-closing path, so the form's closing
						// handlers run.
						this.Close();
						break;
					#endregion
					#region -- public Copy --
					case 41:
						// The clipboard gets the progress notes as tab-delimited text.
						Clipboard.SetDataObject(ProgressNotes.GetTabDelimitedTextVersion());
						break;
					#endregion
					#region -- public SurfacePaint --
					case 42:
						// Surface editing needs exactly one selected tooth; with two or more
						// selected nothing happens and the selection is kept.
						if (m_chartingControl.SelectedToothPositions.Length == 1)
						{
							// The chart position becomes a tooth number using that tooth's
							// dentition state as of DateTime.Now, so one position can map to
							// different tooth numbers depending on that state.
							PORep.ERallatoToothNumber toothNum = POAssist.Progress.Mouth.MouthFilter.RallatoToothNumber(
								m_chartingControl.SelectedToothPositions[0],
								m_selectedPatient.Progress.Dentition.GetDentitionState
									(m_chartingControl.SelectedToothPositions[0], DateTime.Now));
							Rallato.Chart.SelectForms.ESPProcSelect.EditSurfaceRestoration(m_selectedPatient, toothNum);
							// The selection is cleared once editing returns.
							m_chartingControl.SelectedToothPositions = null;
						}

						break;
					#endregion
					#region -- public ViewChart Notations --
					case 43:
					{
						// A click raised while this form itself is changing a notation button's
						// Checked is ignored here.
						if (m_SettingStateButtonProgramatically)
							break;

						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(EditChartItemIndex);

						// Without the AlwaysViewNotations right, a click that checks View is
						// undone. The flag is raised only around that change, so a ToolClick
						// raised by it stops at the guard above, and lowered straight after so
						// later clicks are handled.
						if (ViewChartNotationsMenuItem.Checked && !Legacy.Password.CheckRights(Legacy.Password.EPermission.AlwaysViewNotations))
						{
							if (ViewChartNotationsMenuItem.Checked)
							{
								m_SettingStateButtonProgramatically = true;
								ViewChartNotationsMenuItem.Checked = false;
								m_SettingStateButtonProgramatically = false;
							}
							break;
						}

						// When both are checked, Edit is the one cleared here; case 45 clears View
						// instead, so the item clicked last wins.
						if (ViewChartNotationsMenuItem.Checked && EditChartNotationsMenuItem.Checked)
						{
							// Make sure the Edit and View and Always View menu items aren't checked together
							EditChartNotationsMenuItem.Checked = false;
						}

						// Runs only when the right check passed, so OpenNotations sees the
						// resolved button states.
						OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem, AlwaysViewChartNotationsMenuItem);

						break;
					}
						#endregion
						#region -- public AlwaysViewChart Notations --
						//  Always View Clinical Notations These are stored in the chart notation object's toolbar
						//  file read from the database. We care more about whether the user  has permission to view 
						//  rather than the value of the UI menu item.  
					case 44:
						// Same re-entry guard as case 43.
						if (m_SettingStateButtonProgramatically)
							break;
						
						// Permission decides the outcome here rather than the menu item's own
						// state; without it the click is reverted in the else branch.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.AlwaysViewNotations))
						{
							int viewChartItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
							Infragistics.Win.UltraWinToolbars.StateButtonTool viewChartNotationsMenuItem = 
								(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(viewChartItemIndex);

							int alwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
							Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewChartNotationsMenuItem = 
								(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(alwaysViewItemIndex);

							int editChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
							Infragistics.Win.UltraWinToolbars.StateButtonTool editChartNotationsMenuItem = 
								(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(editChartItemIndex);

							// This switches the view state button to a 'Checked' state so we can see what mode
							// we're in. Menu item is disabled for type safety.
							if (alwaysViewChartNotationsMenuItem.Checked)
							{
								// While Always View is checked the plain View item is disabled.
								// The display-style change is made under the flag so any click it
								// raises is ignored.
								viewChartNotationsMenuItem.SharedProps.Enabled = false;
								m_SettingStateButtonProgramatically = true;
								((e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool)).MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
								m_SettingStateButtonProgramatically = false;
							}
							else
							{
								// Unchecking Always View makes the View item usable again.
								viewChartNotationsMenuItem.SharedProps.Enabled = true;
							}
					
							OpenNotations(editChartNotationsMenuItem, viewChartNotationsMenuItem, alwaysViewChartNotationsMenuItem);
						}
						else
						{
							// Without the right the click is undone by flipping Checked back under
							// the flag: a click that checked the item leaves it unchecked.
							// OpenNotations is not called on this path.
							m_SettingStateButtonProgramatically = true;
							((e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool)).Checked = 
								!((e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool)).Checked;
							m_SettingStateButtonProgramatically = false;
						}
						break;
						#endregion
						#region -- public EditChart Notations --
						//--- Edit notation
					case 45:
					{
						// Same re-entry guard as cases 43 and 44.
						if (m_SettingStateButtonProgramatically)
							break;
						
						int viewChartItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool viewChartNotationsMenuItem = 
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(viewChartItemIndex);

						int alwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewChartNotationsMenuItem = 
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(alwaysViewItemIndex);

						int editChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool editChartNotationsMenuItem = 
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(editChartItemIndex);

						// Without the EditNotations right, a click that checks Edit is reverted
						// under the flag and nothing else happens.
						if (editChartNotationsMenuItem.Checked && !Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.EditNotations))
						{
							if (editChartNotationsMenuItem.Checked)
							{
								m_SettingStateButtonProgramatically = true;
								editChartNotationsMenuItem.Checked = false;
								m_SettingStateButtonProgramatically = false;
							}
							break;
						}

						// Edit takes priority over View here, the reverse of case 43.
						if (editChartNotationsMenuItem.Checked && viewChartNotationsMenuItem.Checked)
						{
							// Make sure the Edit and View menu items aren't checked together
							viewChartNotationsMenuItem.Checked = false;
						}

						// Leaving edit mode with a notation loaded re-enables selection and
						// right-click, then saves the strokes under the current patient id before
						// OpenNotations runs.
						if (!editChartNotationsMenuItem.Checked && m_chartNotation != null)
						{
							//ReenableSelection and RightClick if disabled from DisableNotationSER
							m_chartingControl.SelectionEnabled = true;
							m_chartingControl.RightClickEnabled = true;
							m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);
						}

						OpenNotations(editChartNotationsMenuItem, viewChartNotationsMenuItem, alwaysViewChartNotationsMenuItem);

						break;
					}
						#endregion
						#region -- public ChangeAll --
						// --- Change all prim/perm on graphic chart related to any screen
					case 46:
					{
						//makes all existing teeth become perm and all tx teeth become primary and deselects all teeth
						if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.Swap))
							MessageBox.Show("Unable to change dentition state on one or more teeth.");

						// After the dentition swap the tooth selection is cleared; a failure shows
						// a single message for all teeth.
						m_chartingControl.SelectedToothPositions = null;

						// The notation layer is invalidated so it repaints over the changed teeth.
						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					}
					#endregion
					#region -- public PrimPermChangeAllPrim --
					// -- Change all graphic chart teeth to primary
					case 47:
					{
						// Same steps as case 46 with RestorePrimary, then the selection is cleared
						// and the notation repainted.
						if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.RestorePrimary))
							MessageBox.Show("Unable to change dentition state on one or more teeth.");

						m_chartingControl.SelectedToothPositions = null;

						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					}
					#endregion
					#region -- public PrimPermChangeAllPerm --
					// -- Change all graphic chart teeth to permanent
					case 48:
					{
						// Same steps as case 46 with RestorePermanent.
						if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.RestorePermanent))
							MessageBox.Show("Unable to change dentition state on one or more teeth.");

						m_chartingControl.SelectedToothPositions = null;

						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					}
					#endregion
					#region -- public PrimPermChangeSelected --
					// -- Toggle selected tooth ordinals to either indicate primary or permanent tooth status.
					case 49:
					{
						// Each selected position is swapped on its own, and the message appears
						// once per failing tooth, so three failures show three message boxes.
						foreach (short ordinal in m_chartingControl.SelectedToothPositions)
							if (!m_selectedPatient.Progress.Dentition.SetDentition(ordinal,
								Rallato.POAssist.Progress.EDentitionChangeRequest.Swap))
								MessageBox.Show("Unable to change dentition state on one or more teeth.");

						// The selection is cleared even when some swaps failed.
						m_chartingControl.SelectedToothPositions = null;
					
						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					}
					#endregion
					#region -- public TreatmentPlanner --
					case 50:
						// Patient 42 with handle 1234 gives "/ID42 /CHND1234/DATE0", the presenter
						// format without the case id.
						commandLine = "/ID" + m_selectedPatient.PatientId.ToString() +
							" /CHND" + this.Handle.ToString() + "/DATE0";
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("TxPlanner.exe",
							commandLine);
						break;
					#endregion
					#region -- public Perio --
					// Launch Perio - Not in New Perio
					case 51:
						// Perio is launched only when FindPerio(true) returns IntPtr.Zero; any
						// other result launches nothing here.
						if (this.FindPerio(true) == IntPtr.Zero)
						{
							commandLine = "/ID" + m_selectedPatient.PatientId.ToString() +
								" /CHND" + this.Handle.ToString() + "/DATE0";
							LaunchPelneroFlagExit("Perio_Exited", "Perio.exe", commandLine);
						}

						break;
					#endregion
					#region -- public PatientEducation --
					case 52:
						// Patient education starts with an empty argument string and no patient
						// id.
						Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPatientEducation("Pated.exe", "");
						break;
					#endregion
					#region -- public CopyGraphicChart --
					// Copies a Snapshot of Current Chart Display Onto Clipboard
					case 53:
						Image img = GetChartImage();
						// Passing true to SetDataObject keeps the image on the clipboard after the
						// application exits; a null image leaves the clipboard unchanged.
						if (img != null)
							Clipboard.SetDataObject(img, true);
						
						break;
					#endregion
					#region -- public ViewPresenterPane --
					// Show the presenter pane for the selected patient
					case 54:
					
						// The presenter pane is reopened, given the patient, then activated, in
						// that order, so it is showing the current patient when it gains focus.
						this.DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed = false;
						ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
						this.DockManager.PaneFromKey(PRESENTERPANE_KEY).Activate();
						break;
					#endregion
					#region -- public ViewPerioWindow --
					case 55:

						// Cases 55, 57, 58 and 61 reopen and activate a dock pane by key with no
						// permission check.
						this.DockManager.PaneFromKey("PerioPane").Closed = false;
						this.DockManager.PaneFromKey("PerioPane").Activate();
					
						break;
					#endregion
					#region -- public ViewImageWindow --
					case 56:
						// Only the Imaging right is checked here, not CanDoImaging.
						if (Legacy.Password.CheckRights(Legacy.Password.EPermission.Imaging))
							DoShowImagePane();
						break;
					#endregion
					#region --- public ViewProgNotesWindow --
					case 57:
					
						this.DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Closed = false;
						this.DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Activate();
					
						break;
					#endregion
					#region --- public ViewProcCodesWindow --
					case 58:

						this.DockManager.PaneFromKey("ProcCodesPane").Closed = false;
						this.DockManager.PaneFromKey("ProcCodesPane").Activate();
					
						break;
					#endregion
					#region --- public ViewProcBtnsWindow --
					case 59:

						this.DockManager.PaneFromKey("ProcButtonsPane").Closed = false;
						this.DockManager.PaneFromKey("ProcButtonsPane").Activate();
					
						break;
					#endregion
					#region --- public ViewClinNotesWindow --
					case 60:
						if (Legacy.Password.CheckRights(Legacy.Password.EPermission.ClinicalNotes))
						{
							// With the ClinicalNotes right the pane is reopened and loaded with
							// this patient's progress items and the chart's provider before
							// activation; without it nothing happens.
							this.DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed = false;
					
							// Update the clinical notes to display only items for the patient who is 
							// active in this app.
							this.clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
							this.clinicalNotesControl1.UseProvider = m_chartUseProvider;
							this.DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Activate();
						}
						break;
					#endregion
					#region --- public ViewGraphicChartWindow --
					case 61:

						this.DockManager.PaneFromKey("GraphicChartPane").Closed = false;
						this.DockManager.PaneFromKey("GraphicChartPane").Activate();
					
						break;
					#endregion
					#region --- public CustomizeToolbars --
					//  Customization
					case 62:

						// Opens the toolbars manager's built-in customize dialog.
						this.ToolbarsManager.Customize();
						break;
					#endregion
					#region --- public UpperArchZoom --
					case 63:
						// Cases 63 to 68, 70 and 71 set the chart view, then close notations and
						// disable the notation submenu, so notations cannot open on a zoomed view.
						// Case 69, the work chart layout and the 2D engine turn it back on.
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.LowerUpperZoomedIn;
					
						CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
					
						break;
					#endregion
					#region --- public LowerArchZoom --
					case 64:
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.LowerUpperZoomedOut;

						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
					
						break;
					#endregion
					#region --- public ULQuadZoom --
					case 65:

						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.QuadrantUL;

						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

						break;
					#endregion
					#region --- public URQuadZoom --
					case 66:
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.QuadrantUR;
					
						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

					
						break;
					#endregion
					#region --- public LLQuadZoom --
					case 67:
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.QuadrantLL;
						
						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

					
						break;
					#endregion
					#region --- public LRQuadZoom --
					case 68:
					
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.QuadrantLR;

						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

						break;
					#endregion
					#region --- public ZoomAll --
					case 69:
					{
						// The notation submenu is enabled only when a patient is loaded (PatientId
						// > 0).
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = (this.m_selectedPatient.PatientId > 0);
					
						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(
							ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(
							AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(
							EditChartItemIndex);
					
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = (this.m_selectedPatient.PatientId > 0);
					
						// The view returns to the full graphic chart before OpenNotations, so
						// notations reopen against the whole chart.
						m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.OnlyGraphicChart;

						OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem, 
							AlwaysViewChartNotationsMenuItem);

						break;
					}
					#endregion
					#region --- public LeftZoom --
					case 70:
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.LeftMouth;
					
						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

					
						break;
					#endregion
					#region --- public RightZoom --
					case 71:
						this.m_chartingControl.ChartView = POAssist.Progress.EChartViewFlavor.RightMouth;
					
						this.CloseNotations();
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
					
						break;
					#endregion
					#region --- public TreatmentPlan --
					// Toggle Tx Plan Display
					case 72:

						// Cases 72 to 78 follow one pattern. When the menu state already equals
						// the filter flag the method returns, which here has the same effect as
						// break because nothing follows the switch. Otherwise the flag is set, so
						// checked with the flag false sets it to true.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewTreatementPlan)
							return;
						m_progressFilter.ViewTreatementPlan = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- public ViewConditions --
					// Toggle Condition Display.
					case 73:
						// Same pattern, for the conditions display flag.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewConditions)
							return;
						m_progressFilter.ViewConditions = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- public Completed --
					// Toggle Completed Work Display
					case 74:

						// Same pattern, for the completed work display flag.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewCompletedWork)
							return;
						m_progressFilter.ViewCompletedWork = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- public ViewExisting --
					//  Toggle Existing Work Display
					case 75:

						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewExistingWork)
							return;
						m_progressFilter.ViewExistingWork = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- Exams --
					// Toggle Exams Display
					case 76:

						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewExams)
							return;
						m_progressFilter.ViewExams = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- ProcedureNotes --
					// Toggle Procedure Notes Display
					case 77:

						// Same pattern, for the progress notes flag.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewProgressNotes)
							return;
						m_progressFilter.ViewProgressNotes = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- ViewClinicalNotes --
					// Toggle Clinical Notes Display
					case 78:

						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key) == m_progressFilter.ViewClinicalNotes)
							return;
						m_progressFilter.ViewClinicalNotes = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						break;
					#endregion
					#region --- public Referrals --
					// Toggle showing referrals
					case 79:

						// The handler is detached while ShowReferrals is set, so
						// ShowReferralStateEvent does not run for this change even if the setter
						// raises ShowReferralStateChanged, and is attached again afterwards.
						ProgressNotes.ShowReferralStateChanged -= new Rallato.Controls.ProgressNotes.ProgressNotes.ShowReferralState(ShowReferralStateEvent);
						ProgressNotes.ShowReferrals = MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						ProgressNotes.ShowReferralStateChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.ShowReferralState(ShowReferralStateEvent);
						break;
					#endregion
					#region --- public View ProgNotes By Provider --
					case 80:
					{
						// The provider list also offers inactive providers; the filter object is
						// disposed once the form returns.
						POAssist.UsersFilter uf = new POAssist.UsersFilter();
						uf.IncludeInactived = true;
						POAssist.Provider[] viewProviders = null;
						Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult result = 
							Rallato.Shared.Forms.SelectProviderForm.Launch(m_progressFilter.ViewProviders, ref viewProviders, uf);
						uf.Dispose();
						// None clears the provider filter so every provider shows, and the menu
						// items are resynced. Success applies the chosen providers. Any other
						// result resyncs the menu to the unchanged filter, which undoes the click.
						if (result == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.None)
						{
							m_progressFilter.ViewProviders = null;
							SetProgressFilterMenuItems(m_progressFilter);
						}
						else if (result == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.Success)
							m_progressFilter.ViewProviders = viewProviders;
						else	// otherwise it was cancelled or error, so reset menu item
							SetProgressFilterMenuItems(m_progressFilter);
						break;
					}
					#endregion
					#region --- public View ProgNotes By Date --
					case 81:

						//  Get user to enter in a date range.
						ProgressNotes.SetDateRange();
						// The date range may have changed, so the filter menu items and the title
						// bar are refreshed afterwards.
						SetProgressFilterMenuItems(m_progressFilter);
						SetTitleBarText();
						break;
					#endregion
					#region --- public View ProgNotes by Selected Teeth--
					case 82:

						// Checking subscribes to tooth-selection changes and seeds the filter with
						// the current teeth; unchecking removes the handler and clears the filter.
						// Removal works with a new delegate because delegates compare equal by
						// target and method.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key))
						{
							this.m_chartingControl.SelectionChanged +=
								new SelectionChangedHandler(ChartingControl_SelectionChanged);
							m_progressFilter.ViewBySelectedTeeth = SelectedRallatoToothNumbers;
						}
						else
						{
							this.m_chartingControl.SelectionChanged -=
								new SelectionChangedHandler(ChartingControl_SelectionChanged);
							m_progressFilter.ViewBySelectedTeeth = null;
						}
						break;
					#endregion
					#region --- public View All ProgressNotes ---
					// This turns off all the filters.
					case 83:

						// Unchecking the show-all item does nothing. Checking it widens the dates
						// to the full DateTime range and clears the provider and selected-teeth
						// filters; the display flags of cases 72 to 78 are left as they are.
						if (!MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key))
							break;
						
						m_progressFilter.ToDate = DateTime.MaxValue;
						m_progressFilter.FromDate = DateTime.MinValue;
						m_progressFilter.ViewProviders = null;
						this.m_chartingControl.SelectionChanged -=
							new SelectionChangedHandler(ChartingControl_SelectionChanged);
						m_progressFilter.ViewBySelectedTeeth = null;
						break;
					#endregion
					#region -- public ViewWorkChartView --
					// Work chart view
					case 84:
					{
						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// The charting control takes focus before the reserved work-chart layout
						// is applied.
						m_layoutManager.ApplyDefaultLayout(RESERVED_WORKCHART);

						// The progress notes pane may be absent from the layout, so Exists is
						// checked first. Its Index is its tab position inside its group pane, so
						// assigning it brings that tab to the front.
						if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
						{
							Infragistics.Win.UltraWinDock.DockableControlPane cpTemp =
								DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
							// SelectedTabIndex is 0 based.
							((Infragistics.Win.UltraWinDock.DockableGroupPane)cpTemp.DockAreaPane).
								SelectedTabIndex = cpTemp.Index;
						}

						((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)
							["ChartNotationsSubMenu"].SharedProps.Enabled =
							(this.m_selectedPatient.PatientId > 0);

						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(EditChartItemIndex);

						//  update toolbar button
						((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)
							["ChartNotationsSubMenu"].SharedProps.Enabled = 
							(this.m_selectedPatient.PatientId > 0);

						// Notations reopen after the layout change, using the current button
						// states.
						OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem, 
							AlwaysViewChartNotationsMenuItem);
					
						break;
					}
					#endregion
					#region -- public ViewFullScrChartView --
					// Full screen chart view
					case 85:

						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// The image pane is hidden even when the full-screen layout would show it.
						m_layoutManager.ApplyDefaultLayout(RESERVED_FULLSCREEN);
						// always hide
						this.HideImagePane();
						break;
					#endregion
					#region -- public ViewProgNotesView --
					// Progress notes screen
					case 86:
					
						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// Same tab selection as the work chart view, applied after the
						// progress-notes layout.
						m_layoutManager.ApplyDefaultLayout(RESERVED_PROGRESSNOTES);

						if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
						{
							Infragistics.Win.UltraWinDock.DockableControlPane cpTemp =
								DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
							// SelectedTabIndex is 0 based.
							((Infragistics.Win.UltraWinDock.DockableGroupPane)cpTemp.DockAreaPane).
								SelectedTabIndex = cpTemp.Index;
						}
						break;
					#endregion
					#region -- public ViewPresenterLayout --
					// Presenter
					case 87:

						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// Same tab selection, applied after the presenter layout.
						m_layoutManager.ApplyDefaultLayout(RESERVED_PRESENTER);

						if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
						{
							Infragistics.Win.UltraWinDock.DockableControlPane cpTemp =
								DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
							// SelectedTabIndex is 0 based.
							((Infragistics.Win.UltraWinDock.DockableGroupPane)cpTemp.DockAreaPane).
								SelectedTabIndex = cpTemp.Index;
						}
						break;
					#endregion
					#region -- public SaveCurrentLayoutAsNew --
					case 88:

						// Saving and managing layouts are handled entirely by the layout manager.
						this.m_layoutManager.SaveAsNewLayout();
						break;
					#endregion
					#region -- public ManageCustomViews --
					case 89:

						this.m_layoutManager.ManageCustomLayouts();
						break;
					#endregion
					#region -- public RestoreDefaultStartup --
					// Recall User's Startup Customization Layout
					case 90:

						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// Reapplies the user's startup layout through ApplyStarupLayout.
						m_layoutManager.ApplyStarupLayout();
						break;
					#endregion
					#region -- public RestoreAppDefaults --
					// Reset back to system configuration
					case 91:
						((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
						// Restoring system defaults also forces the 2D engine and checks its menu
						// item, so the menu agrees with the engine after the layout changes.
						m_layoutManager.ApplyDefaultLayout(RESERVED_RESTORE);

						this.SetChartingEngine(Rallato.Shared.EEngineFlavor.Engine2D);
						this.CheckMenuItem("View2DTeethMenuItem", true);
						break;
					#endregion
					#region -- public View2DTeeth --
					// Charting engine is changing so we need to 
					// initialize to a consistent state.
					// 2D teeth mode
					case 92:
					{
						// Acts only when switching from the 3D or brush engine; in any other mode
						// the click changes nothing.
						if (this.m_chartingEngineMode != Rallato.Shared.EEngineFlavor.Engine3D &&
							this.m_chartingEngineMode != Rallato.Shared.EEngineFlavor.EngineBrush)
							break;
						int ViewChartNotationsItemIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool ViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(ViewChartNotationsItemIndex);

						int AlwaysViewItemIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool AlwaysViewChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(
							AlwaysViewItemIndex);

						int EditChartItemIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						Infragistics.Win.UltraWinToolbars.StateButtonTool EditChartNotationsMenuItem =
							(Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools.GetItem(
							EditChartItemIndex);

						//  update toolbar button
						((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)
							["ChartNotationsSubMenu"].SharedProps.Enabled =
							(this.m_selectedPatient.PatientId > 0);

						// The engine is set before OpenNotations, so notations open on the 2D
						// chart.
						this.SetChartingEngine(Rallato.Shared.EEngineFlavor.Engine2D);
						this.OpenNotations(EditChartNotationsMenuItem, ViewChartNotationsMenuItem,
							AlwaysViewChartNotationsMenuItem);
					// Primary/permanent and selected-teeth items are enabled only when a patient
					// is loaded; with none they keep their current state.
					if (this.m_selectedPatient.PatientId > 0)
					{
						this.ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
						this.ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = 
							true;
						this.ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.
							Enabled = true;
					}

						break;
					}
					#endregion
					#region -- public ArchGraphicView --
					// 3D teeth mode
					case 93:
						// Switching to 3D neither closes nor reopens notations and does not change
						// the notation submenu.
						this.SetChartingEngine(Rallato.Shared.EEngineFlavor.Engine3D);
						if (this.m_selectedPatient.PatientId > 0)
						{
							this.ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
							this.ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled =
								true;
							this.ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.
								Enabled = true;
						}

						break;
					#endregion
					#region -- public MouthGraphicView --
					// Teeth paint mode
					case 94:

						// Paint mode disables the notation submenu, unchecks both notation buttons
						// and disables the items that act on selected teeth; the primary/permanent
						// menu stays enabled when a patient is loaded.
						this.SetChartingEngine(Rallato.Shared.EEngineFlavor.EngineBrush);
						this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

						((Infragistics.Win.UltraWinToolbars.StateButtonTool)
							this.ToolbarsManager.Tools["EditChartNotationsMenuItem"]).Checked = false;
						((Infragistics.Win.UltraWinToolbars.StateButtonTool)
							this.ToolbarsManager.Tools["ViewChartNotationsMenuItem"]).Checked = false;

						this.ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = false;
						this.ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.
							Enabled = false;

						if (this.m_selectedPatient.PatientId > 0)
						{
							this.ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
						}
					
						break;
					#endregion
					#region -- public PaintBySelectView --
					// Toggle whether the chart is painted with the progress notes filter or the paint filter.
					case 95:
						// Checked paints the chart from the progress-notes filter's mouth,
						// unchecked from the paint filter's mouth; the title bar then reflects the
						// choice.
						if (MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key))
							m_chartingControl.Mouth = m_progressFilter.MouthFilter;
						else
							m_chartingControl.Mouth = m_chartPaintFilter.MouthFilter;
						SetTitleBarText();
						break;
					#endregion
					#region -- public ImageAquireIntraoral --
					//  Easy intra-oral mode
					case 96:
						//  Take the user to the easy intraoral section, then call acquire command
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.DoAcquireIntraoralImage();
						break;
					#endregion
					#region -- public ImageAquireXrayBySensor  --
					//  Acquire x ray via sensor
					case 97:
						//  Check rights to take images, take them to the digital x ray, then call acquire.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.DoAcquireDigitalXray(SelectedTeeth);
						break;
					#endregion
					#region -- public ImageAquireXrayByScanner --
					// Acquire X-ray via scanner
					case 98:
						//  Check rights to take images, take them to the digital x ray, then call acquire.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.DoAcquirePhosphorPlate(SelectedTeeth);
						// Cases 96, 97, 98 and 100 share the Imaging right plus CanDoImaging gate
						// and pass SelectedTeeth to the acquire and assign calls where those take
						// teeth.
						break;
					#endregion
					#region -- public ImageViewBySelectTeeth --
					// Filter by selected teeth
					case 99:
						//  Use the Image methods
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && ImageIsInstalled)
							Img.Image.RallatoImage.Service.ViewBySelectedTeeth = 
								MenuItemIsChecked((e.Tool as Infragistics.Win.UltraWinToolbars.ButtonTool).Key);
						// Case 99 checks ImageIsInstalled instead of CanDoImaging and sets
						// teeth-based image filtering to the menu's checked state.
						break;
					#endregion
					#region -- public ImageAssignTeethToImages --
					// Pass in those selected teeth
					case 100:
						//  take the users to the digital x ray section then call assign teeth to images
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging) && CanDoImaging)
							Img.Image.RallatoImage.Service.DoAssignTeethToImages(SelectedTeeth);
						break;
					#endregion
					#region -- public ImageToggleImagePane --
					// Toggle Image Pane Display
					case 101:
						// The image pane toggle needs only the Imaging right.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Imaging))
							DoToggleImagePane();
						break;
					#endregion
					#region -- public SetupPrinter --
					// Setup printer 
					case 102:
					{
						// The printer setup dialog is modal and is disposed once it closes.
						Rallato.Chart.Print.PrinterSetup printerDlg = new Rallato.Chart.Print.PrinterSetup();
						printerDlg.ShowDialog();
						printerDlg.Dispose();
						break;
					}
					#endregion
					#region -- public SetupProcBtns --
					// Setup Proc Button
					case 103:

						// Procedure-button setup and chart color setup both require the ChartSetup
						// right.
						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.ChartSetup))
							ProcButtons.Setup();
						break;
					#endregion
					#region -- public SetupChartColorsMenuItem --
					// Dislay chart coloring setup form
					case 104:

						if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.ChartSetup))
							Rallato.Chart.DisplaySetup.SetupChartDisplayForm.Launch();
						break;
					#endregion
					#region -- public SetupImage --
					// Setup image
					case 105:

						//  always bring up image pane if needed then set up image
						if (CanDoImaging)
						{
							// A hidden pane is shown before setup.
							if (ImagePaneHidden)
							{
								this.ShowImagePane();
							}

							// Image setup is gated only by CanDoImaging, and a hidden image pane
							// is shown before setup begins.
							Img.Image.RallatoImage.Service.DoSetupImage();
						}
						break;
					#endregion
					#region -- public SetupViewWithExisting --
					//  Show things that have already building tx plans.
					case 106:
						// Cases 106 to 108 pass one invalid-condition view option each to
						// SetInvalidCondViewOption.
						SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.Existing);
						break;
					#endregion
					#region -- public SetupViewWithConditions --
					//  Show things that have been treatment planned in the past
					case 107:
						SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.TxPlan);
						break;
					#endregion
					#region -- public SetupDoNotViewCondDiag --
					//  Show things that have been diagnosed that are outside the realm
					//  of possible dental work.
					case 108:
						SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.DoNotDiagnose);
						break;
					#endregion
					#region -- public HelpContents --
					// Launch Help dialog
					case 109:

						// Both help cases open their help file at its table of contents; MainHelp
						// and DTXTERMShelp supply the file.
						Help.ShowHelp(this, MainHelp, HelpNavigator.TableOfContents);
						break;
					#endregion
					#region -- public HelpDentalTerms --
					//  Display the dental terms help
					case 110:

						Help.ShowHelp(this, DTXTERMShelp, HelpNavigator.TableOfContents);

						break;
					#endregion
					#region -- public HelpUsingHelp --
					// Display the using help file
					case 111:

						// The remaining help cases go through LaunchHelp with one EChartHelpType
						// value each.
						this.LaunchHelp(EChartHelpType.UsingHelp);
						break;
					#endregion
					#region -- public HelpPelneroProf --
					//  Display the Pelnero Professor help
					case 112:

						this.LaunchHelp(EChartHelpType.PelneroProfessor);
						break;
					#endregion
					#region -- public HelpAbout --
					case 113:

						this.LaunchHelp(EChartHelpType.About);
						break;
					#endregion
					#region 114:
					//  Clear the tooth selection
					case 114:
						// The selection becomes an empty array rather than null, and the cached
						// procedure codes are emptied too, so a later state button has nothing
						// left to chart.
						m_chartingControl.SelectedToothPositions = new short[] { };
						CachedProcCodes = new string[] { };
						break;
					#endregion
					#region 115:
					//  Toggle the auto charting state
					case 115:

						//  The logic here is if the button isn't visible, and the user clicks on it's command, 
						//  we know:
						//  A.  They've toggled the mode from toolbar button click.
						//  B.  Auto mode buttons shouldn't be seen.
						this.ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Visible =
							!AutoChartingStateOn;
						// The procedure-codes toolbar was just made visible only when auto
						// charting is off. In that case ToggleStateButton is also checked, and the
						// auto-state buttons are reset afterwards either way.
						if (!AutoChartingStateOn)
							((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools["ToggleStateButton"])
								.Checked = true;
						ResetAutoStateButtons();
						break;
					#endregion
					#region 116:
					//  Chart the cached procedures as treatment plan
					case 116:
					
						//  We have to store this off, since we are setting the buttons back to null.
						if (this.AutoChartingStateOn)
							m_elastState = EAutoStateButtons.TreatementPlan;

						// In auto mode the state chosen is stored just above before submitting;
						// cases 117 to 119 repeat this with their own status, then repaint the
						// notation layer.
						this.SubmitCachedProcCodeRequest(PORep.EChartStatus.TreatmentPlan);
						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					#endregion
					#region 117:
					//  Chart the cached procedures as completed
					case 117:

						//  We have to store this off, since we are setting the buttons back to null.
						if (this.AutoChartingStateOn)
							this.m_elastState = EAutoStateButtons.Completed;

						// Completed status, with the same ordering as case 116.
						SubmitCachedProcCodeRequest(PORep.EChartStatus.Completed);

						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					#endregion
					#region 118:

					case 118:

						// We have to store this off, since we are setting the buttons back to null.
						if (this.AutoChartingStateOn)
							this.m_elastState = EAutoStateButtons.Existing;

						// Existing status, with the same ordering as case 116.
						SubmitCachedProcCodeRequest(PORep.EChartStatus.Existing);
					if (m_chartNotation != null)
						m_chartNotation.NotationInputControl.Invalidate();
						break;
					#endregion
					#region 119:

					case 119:
						//  We have to store this off, since we are setting the buttons back to null.
						if (this.AutoChartingStateOn)
							this.m_elastState = EAutoStateButtons.ExistingOther;

						// ExistingOther status, with the same ordering as case 116.
						SubmitCachedProcCodeRequest(PORep.EChartStatus.ExistingOther);

						if (m_chartNotation != null)
							m_chartNotation.NotationInputControl.Invalidate();
						break;
					#endregion
					// Launch the Clinical Record from toolbar menu
					#region 120:
					case 120:

						// Opens the clinical record for the current patient, owned by this form's
						// window.
						Rallato.Shared.Legacy.LegacyFuncs.LaunchClinicalRecord(Handle, m_selectedPatient.PatientId);
						break;
					#endregion
				}
			}
			else if ((e.Tool.SharedProps.Tag is string) && 
				((string)e.Tool.SharedProps.Tag == CUST_LAYOUT_TAGIDENTIFIER))
			{
				//  Apply the user's custom layout.
				((m_chartingControl as System.Windows.Forms.UserControl)).Focus();
				// Reached only for keys missing from the table. A tool whose Tag equals
				// CUST_LAYOUT_TAGIDENTIFIER names a saved layout by its key, and that layout is
				// applied for the logged-in user as a user layout.
				m_layoutManager.ApplyLayout(Rallato.Shared.Legacy.Password.GetLoggedUserId(), 
					e.Tool.Key, ECustomizationType.Layout_User, true);
			}
        }

		#endregion
	}
}
