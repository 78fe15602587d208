/*
 * Keeps the form's Infragistics toolbars and menus in step with the selected patient, installed
 * imaging and charting settings, and turns procedure codes into charted procedures. Patient flags
 * pick icon pairs by index from m_ImagesSmall and m_ImagesLarge. Each toolbar is linked to a
 * StateButtonTool menu entry through the Tag of each. Procedure codes reach
 * ProcessProceduresEvent, are held in the "ChartingProcedureCodes" combo through CachedProcCodes,
 * and SubmitCachedProcCodeRequest later checks rights, handles remove codes, creates procedures
 * for the selected teeth with the current provider, and then clears both the codes and the tooth
 * selection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;

using Img.Control;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Rallato.Controls.Notation;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls;
using Rallato.Controls.ProgressNotes;
using Rallato.Chart.SelectForms;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Entries.Procedures;
using Rallato.PORep;

using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;

using Rallato.Customizer;
using Rallato.Shared;


namespace Rallato.Chart
{
	/// <summary>
	/// Summary description for ChartForm.
	/// </summary>
	public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
	{
		#region Private Methods

		/// <summary>
		/// Resets the referral icons
		/// </summary>
		/// <param name="updateInfo">The info related to the patient</param>
		private void ResetReferralIcons( Patient updateInfo )
		{
			// Image index 5 is used when the patient has a referral and 6 when not. The same index
			// goes into the small and large lists so both toolbar sizes show the same state.
			if (updateInfo.HasReferral)
			{
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[5];
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[5];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[6];
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[6];
			}
		}

		/// <summary>
		/// Resets the treatment plan icons
		/// </summary>
		/// <param name="updateInfo">The info related to the patient</param>
		private void ResetTreatmentPlanIcons( Patient updateInfo )
		{
			// Index 11 is used when a treatment plan exists and 12 when not.
			// SubmitCachedProcCodeRequest calls this after every submit so the icon follows newly
			// planned procedures.
			if (updateInfo.HasTreatmentPlan)
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[11];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[11];
			}
			else
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[12];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[12];
			}
		}


		/// <summary>
		/// Resets the questionaire icons
		/// </summary>
		/// <param name="updateInfo">The info related to the patient</param>
		private void ResetQuestionaireIcons( Patient updateInfo )
		{
			// Index 7 is used when the patient has a questionnaire and 8 when not.
			if (updateInfo.HasQuestionaire)
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[7];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[7];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[8];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[8];
			}
		}

		/// <summary>
		/// Resets the perio icons
		/// </summary>
		/// <param name="updateInfo">The info related to the patient</param>
		private void ResetPerioIcons( Patient updateInfo )
		{
			// Index 13 is used when perio data exists and 14 when not.
			if (updateInfo.HasPerio)
			{
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[13];
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[13];
			}
			else
			{
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[14];
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[14];
			}
		}

		/// <summary>
		/// Shows or hides the image items
		/// </summary>
		/// <param name="IsVisible">Whether or not the image items are visible</param>
		private void ShowImageItems(bool IsVisible)
		{
			//
			// Image main menu item
			//
			ToolbarsManager.Toolbars[ "Chart Main Menu" ].Tools[ "ImageSubMenu" ].SharedProps.Visible = IsVisible;

			//
			// Image submenu items
			//
			ToolbarsManager.Tools[ "ImageAquireIntraoralMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageAquireXrayBySensorMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageAquireXrayByScannerMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageViewBySelectTeethMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageAssignTeethToImagesMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageToggleImagePaneMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			// This submenu is the only submenu item whose Visible flag changes here. The other
			// submenu items only change whether they appear in the customizer.
			ToolbarsManager.Tools[ "ImageSwitchToSubMenuItem" ].SharedProps.Visible = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchToSubMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;

			//
			// Image switch to submenu items
			//
			ToolbarsManager.Tools[ "ImageSwitchEasyIntraoralMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchAdvIntraoralMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchCosmeticMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchVideoConfMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchMoviesMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchPatEdMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchSlideShowMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[ "ImageSwitchDigitalXrayMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;

			//
			// View and setup menu items
			//
			ToolbarsManager.Tools[ "ViewImageWindowMenuItem" ].SharedProps.Visible = IsVisible;
			// SetupImageMenuItem gets both Visible here and ShowInCustomizer just below.
			ToolbarsManager.Tools[ "SetupImageMenuItem" ].SharedProps.Visible = IsVisible;

			//
			// Setup submenu items
			//
			ToolbarsManager.Tools[ "SetupImageMenuItem" ].SharedProps.ShowInCustomizer = IsVisible;

			//
			// View main menu item
			//
			ToolbarsManager.Tools[ "ViewImageToolbarMenuItem" ].SharedProps.Visible = IsVisible;

			//
			// Image toolbar
			//
			ToolbarsManager.Toolbars[ "Image" ].Settings.AllowCustomize = IsVisible ? DefaultableBoolean.True : DefaultableBoolean.False;
			// The lines above follow IsVisible. The block below then overrides toolbar and pane
			// state based on whether imaging is installed, so toolbar-list visibility can end up
			// different from IsVisible.
			ToolbarsManager.Toolbars[ "Image" ].ShowInToolbarList = IsVisible;

			// When imaging is installed, the toolbar is reset to visible and docked at the top
			// only if the saved layout was made while imaging was not installed. A layout saved
			// with imaging installed is left as it was.
			if (ImageIsInstalled)
			{
				if (ImagePane.ImageInstalledWhenSaved == false)
				{
					ToolbarsManager.Toolbars[ "Image" ].Visible = true;
					ToolbarsManager.Toolbars[ "Image" ].ShowInToolbarList = true;
					ToolbarsManager.Toolbars[ "Image" ].DockedPosition = DockedPosition.Top;
					if (ImagePaneHidden) 
					{
						// The image pane is shown only if it is hidden, so a pane that is already
						// visible is not unhidden twice.
						this.UnhideImagePane();
					}
				}
			}
			else
			{
				// Without imaging, the toolbar ends up floating, hidden and left out of the
				// toolbar list, and the image pane is hidden if it is showing.
				ToolbarsManager.Toolbars[ "Image" ].Visible = true;
				ToolbarsManager.Toolbars[ "Image" ].ShowInToolbarList = false;
				ToolbarsManager.Toolbars[ "Image" ].DockedPosition = DockedPosition.Floating;
				ToolbarsManager.Toolbars[ "Image" ].Visible = false;
				if (!ImagePaneHidden)
				{
					this.HideImagePane();
				}
			}
		}

		/// <summary>
		/// Handles the ToolbarModified event of the ToolbarManager
		/// </summary>
		/// <param name="sender">The toolbars manager</param>
		/// <param name="e">The toolbar change</param>
		private void ToolbarsManager_ToolbarModified(object sender, ToolbarModifiedEventArgs e)
		{
			// Each toolbar's Tag may hold its StateButtonTool menu entry, set in the Created case
			// below. Toolbars without such a tag are ignored in the Hidden, Visible and Deleted
			// cases.
			switch (e.ToolbarChangeType)
			{
				case ToolbarChangeType.Hidden:
				case ToolbarChangeType.Visible:
                    // The menu check mark mirrors the toolbar's visibility: checked when it
                    // becomes visible, unchecked when hidden.
                    if (e.Toolbar.Tag != null && e.Toolbar.Tag is StateButtonTool)
                    {
                        if (e.ToolbarChangeType == ToolbarChangeType.Visible)
                        {
                            (e.Toolbar.Tag as StateButtonTool).Checked = true;
                        }
                        else
                        {
                            (e.Toolbar.Tag as StateButtonTool).Checked = false;
                        }
                    }
					break;
				// A new toolbar gets a checked menu entry whose key is the toolbar text plus
				// "_TBSTATEBUTTON". The tool's SharedProps.Tag points to the toolbar and the
				// toolbar's Tag points to the tool, so either can be found from the other.
				case ToolbarChangeType.Created:
					// Create the menu items
					StateButtonTool tool = new StateButtonTool(e.Toolbar.Text + "_TBSTATEBUTTON");
					tool.SharedProps.Caption = e.Toolbar.Text;
					tool.Checked = true;
					tool.MenuDisplayStyle = StateButtonMenuDisplayStyle.AlwaysShowImage;
					tool.SharedProps.ShowInCustomizer = false;
					tool.SharedProps.Tag = e.Toolbar;
                    tool.SharedProps.Category = "Toolbars";

					// add the tool to the collection
					ToolbarsManager.Tools.Add( tool );

					// Set its tag
					e.Toolbar.Tag = tool;

					// Add the tool to the menu
					int insertPos = (ToolbarsManager.Tools["ViewToolbarsSubMenu"] as PopupMenuTool).Tools.IndexOf( "CustomizeToolbarsMenuItem" );
					// The entry goes just before the Customize item, so toolbar entries sit above
					// it. For example, if Customize is at index 3, the new entry takes index 3 and
					// Customize moves to 4. If Customize is absent (-1), the entry is appended at
					// the end.
					if ( insertPos == -1 )
					{
						(ToolbarsManager.Tools["ViewToolbarsSubMenu"] as PopupMenuTool).Tools.AddTool(e.Toolbar.Text + "_TBSTATEBUTTON");
					}
					else 
					{
						(ToolbarsManager.Tools["ViewToolbarsSubMenu"] as PopupMenuTool).Tools.InsertTool( insertPos, e.Toolbar.Text + "_TBSTATEBUTTON" );
					}
					break;
				case ToolbarChangeType.Deleted:
                    // The entry is removed from the submenu first and then from the manager's
                    // Tools collection, undoing both additions made in the Created case.
                    if (e.Toolbar.Tag != null && e.Toolbar.Tag is StateButtonTool)
                    {
                        // Remove this tool from the menu
                        StateButtonTool StateTool = e.Toolbar.Tag as StateButtonTool;
                        (ToolbarsManager.Tools["ViewToolbarsSubMenu"] as PopupMenuTool).Tools.Remove(StateTool);

                        // remove the tool
                        ToolbarsManager.Tools.Remove(StateTool);
                    }
					break;
			}
		}


		/// <summary>
		/// Populates the chart procedure combo
		/// </summary>
		private void PopulateChartingProviderCombo()
		{
            // The list is cleared and rebuilt with one item per provider from the cache, sorted
            // ascending. The ChartUseProvider setter finds items by matching DisplayText against
            // ProviderId, so the items added here are what it searches.
            ComboBoxTool ProviderList = (ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"];
            ProviderList.ValueList.ValueListItems.Clear();
            ProviderList.ValueList.SortStyle = ValueListSortStyle.Ascending;
            foreach (Provider chartingProvider in RallatoSysCache.Users.LoadByFilter(EUserFilter.Providers))
            {
                ProviderList.ValueList.ValueListItems.Add(chartingProvider.ProviderId);
            }
        }

        /// <summary>
        /// Sets the current provider used for charting procedures and notes.
        /// </summary>
        /// <value>The chart use provider.</value>
        private Provider ChartUseProvider
        {
            get
            {
                return m_chartUseProvider;
            }
            set
            {
                // A null value is ignored, leaving both the combo selection and the current
                // provider unchanged.
                if (value == null)
                {
                    return;
                }
                ComboBoxTool ProviderCombo = (ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"];
                // This is a linear search over the combo items. If no item matches the provider
                // id, nothing changes.
                foreach (ValueListItem item in ProviderCombo.ValueList.ValueListItems)
                {
                    if (item.DisplayText == value.ProviderId)
                    {
                        ProviderCombo.SelectedItem = item;
                        // The stored provider is updated in place through Select rather than
                        // replaced, and only when the id differs. m_chartUseProvider must
                        // therefore already hold a provider before a matching value is assigned.
                        if (value.ProviderId != m_chartUseProvider.ProviderId)
                        {
                            m_chartUseProvider.Select(value);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Determines if a menu item is checked
        /// </summary>
        /// <param name="key">The name of item to check</param>
        private bool MenuItemIsChecked(string key)
        {
            // This returns false when the tool under the key is not a StateButtonTool.
            bool IsChecked = false;

            if ( ToolbarsManager.Tools[ key ] is StateButtonTool )
            {
                IsChecked = ((StateButtonTool)ToolbarsManager.Tools[ key ]).Checked;
            }

            return IsChecked;
        }

        /// <summary>
        /// Sets the state of a menu item
        /// </summary>
        /// <param name="key">The name of item to check</param>
        /// <param name="checkState">The state to set</param>
        private void CheckMenuItem( string key, bool checkState )
        {
            // The short overload always passes initializeOnly as true, so the change is made
            // without running the click handler.
            CheckMenuItem( key, checkState, true );
        }

        /// <summary>
        /// Sets the state of a menu item
        /// </summary>
        /// <param name="key">The name of item to check</param>
        /// <param name="checkState">The state to set</param>
        /// <param name="initializeOnly">If value set was for initial setup only</param>
        private void CheckMenuItem( string key, bool checkState, bool initializeOnly )
        {
            if ( ToolbarsManager.Tools[ key ] is StateButtonTool )
            {
                // The ToolClick handler is detached while Checked is set, so a programmatic change
                // is not handled as a user click. It is then reattached, which leaves it attached
                // afterwards even if it was not attached before.
                if (initializeOnly)
                {
                    ToolbarsManager.ToolClick -= new ToolClickEventHandler(ultraToolbarsManager_ToolClick);
                    ((StateButtonTool)ToolbarsManager.Tools[key]).Checked = checkState;
                    ToolbarsManager.ToolClick += new ToolClickEventHandler(ultraToolbarsManager_ToolClick);
                }
                else
                {
                    ((StateButtonTool)ToolbarsManager.Tools[key]).Checked = checkState;
                }
            }
        }
        
        
        /// <summary>
		/// Determines if auto charting setting is on
		/// </summary>
		private bool AutoChartingStateOn
		{
			get
			{
				// The auto-charting flag is not stored in a field; it is read from the check state
				// of the "AutoStateButton" tool.
				return MenuItemIsChecked( "AutoStateButton" );
			}
			set
			{
				// The check is set through the initialize-only path, so no click handling runs.
				// The last remembered state button is then re-checked.
				CheckMenuItem( "AutoStateButton", value );
				ResetAutoStateButtons();
			}
		}

		/// <summary>
		/// Resets the auto state buttons
		/// </summary>
		private void ResetAutoStateButtons()
		{
			{
				// Buttons are re-checked only while auto charting is on. An m_elastState value
				// that matches none of the cases leaves every button as it is.
				if (AutoChartingStateOn)
				{
					switch (m_elastState)
					{
						case EAutoStateButtons.Completed:
						{
							((StateButtonTool)ToolbarsManager.Tools[ "CompletedStateButton" ]).Checked = true;
							break;
						}
						case EAutoStateButtons.Existing:
						{
							((StateButtonTool)ToolbarsManager.Tools[ "ExistingStateButton" ]).Checked = true;
							break;
						}
						case EAutoStateButtons.TreatementPlan:
						{
							((StateButtonTool)ToolbarsManager.Tools[ "TreatmentPlanStateButton" ]).Checked = true;
							break;
						}
						case EAutoStateButtons.ExistingOther:
						{
							((StateButtonTool)ToolbarsManager.Tools[ "ExistingOtherStateButton" ]).Checked = true;
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Event handler for procedure selection events
		/// </summary>
		/// <param name="sender">The event source</param>
		/// <param name="adaCodes">The selected procedure codes</param>
		private void ProcessProceduresEvent( object sender, string[] adaCodes )
		{
			// Events are ignored while no patient is selected (id 0). Codes are always cached in
			// the combo, but they are submitted straight away only in auto mode; otherwise they
			// wait for a later submit.
			if (m_selectedPatient.PatientId != 0)
			{

				CachedProcCodes = adaCodes;

				if (AutoChartingStateOn)
				{
					SubmitCachedProcCodeRequest(this.GetCurrentlySelectedState());
				}
			}
		}

		/// <summary>
		/// Gets the currently selected state
		/// </summary>
		/// <returns>Currently selected state</returns>
		private EChartStatus GetCurrentlySelectedState()
		{
			// Buttons are tested in this order: treatment plan, completed, existing, then existing
			// other. The first checked one wins. If none is checked the result is None, and
			// SubmitCachedProcCodeRequest then submits nothing.
			EChartStatus currentState = EChartStatus.None;

			if (((StateButtonTool)ToolbarsManager.Tools[ "TreatmentPlanStateButton" ]).Checked)
			{
				currentState = EChartStatus.TreatmentPlanned;
			}
			else if (((StateButtonTool)ToolbarsManager.Tools[ "CompletedStateButton" ]).Checked)
			{
				currentState = EChartStatus.Completed;
			}
			else if (((StateButtonTool)ToolbarsManager.Tools[ "ExistingStateButton" ]).Checked)
			{
				currentState = EChartStatus.Existing;
			}
			else if (((StateButtonTool)ToolbarsManager.Tools[ "ExistingOtherStateButton" ]).Checked)
			{
				currentState = EChartStatus.ExistingOther;
			}
			return currentState;
		}


		/// <summary>
		/// Accessor for the cached proc codes from the control
		/// </summary>
		private string[] CachedProcCodes
		{
			get
			{
                // The cached codes are read back from the combo's item texts each time, so the
                // combo is where they live.
                ArrayList aList = new ArrayList();
                ComboBoxTool ProcedureCodeCombo = (ComboBoxTool)ToolbarsManager.Tools[ "ChartingProcedureCodes" ];
                foreach ( ValueListItem item in ProcedureCodeCombo.ValueList.ValueListItems )
                {
                    aList.Add( item.DisplayText );
                }
				return (string[])aList.ToArray(typeof(string));
			}
			set
			{
                ComboBoxTool ProcedureCodeCombo = (ComboBoxTool)ToolbarsManager.Tools[ "ChartingProcedureCodes" ];
                // A fresh ValueList replaces the old one instead of clearing it. The first code is
                // selected when there is one; an empty array clears the combo text.
                ProcedureCodeCombo.ValueList = new ValueList();
                foreach (string code in value)
                {
                    ProcedureCodeCombo.ValueList.ValueListItems.Add(code, code);
                }
                if ( value.Length > 0)
				{
					ProcedureCodeCombo.SelectedIndex = 0;
				}
				else
				{
					ProcedureCodeCombo.Text = "";
				}
			}
		}

        /// <summary>
        /// Submits the cached proc codes request to the database
        /// </summary>
        /// <param name="esubmitStatus">The status to submit</param>
        private void SubmitCachedProcCodeRequest(EChartStatus esubmitStatus)
        {
            // Charting needs a selected patient, at least one cached code and a state other than
            // None. If any is missing, only the steps after this block run.
            if (m_selectedPatient.PatientId != 0)
            {
                if (CachedProcCodes.Length > 0 && esubmitStatus != EChartStatus.None)
                {
                    // cause current note to save to prevent data-loss
                    if ((clinicalNotesControl1 != null) && (clinicalNotesControl1.SelectedNote != null))
                    {
                        this.clinicalNotesControl1.SaveCurrentNote();
                    }
                    Password.EPermission permissionRequired;
                    // Treatment-plan states need PlanTreatmentChart rights and the two existing
                    // states need ExistingChart. Every other state, including Completed, needs
                    // CompleteChart.
                    switch (esubmitStatus)
                    {
                        case EChartStatus.TreatmentPlanned:
                        case EChartStatus.TreatmentPlanPresented:
                        case EChartStatus.TreatmentPlanClosed:
                            permissionRequired = Password.EPermission.PlanTreatmentChart;
                            break;
                        case EChartStatus.ExistingOther:
                        case EChartStatus.Existing:
                            permissionRequired = Password.EPermission.ExistingChart;
                            break;
                        default:
                            permissionRequired = Password.EPermission.CompleteChart;
                            break;
                    }
                    // prompt for permission to submit the charting procedures
                    if (Password.CheckRights(permissionRequired))
                    {
                        // If the permission check fails, this whole block is skipped and the
                        // cached codes and tooth selection are kept.
                        this.ProgressNotes.ClearSelections();

                        // take account of remove (E) codes in submitted procedure code list
                        ArrayList aSubmitCodes = new ArrayList();
                        bool bSwapDentitionStates = false;
                        // Remove codes toggle the flag rather than set it, so an even number of
                        // them cancels out. For example, two remove codes leave the flag false and
                        // no teeth change. Unknown codes raise an error box and are dropped, and
                        // valid codes keep their order.
                        foreach (string code in this.CachedProcCodes)
                        {
                            ProcedureCodeRecord procRecord = RallatoSysCache.ProcedureCodes.LookUpByADACode(code);
                            if (procRecord != null)
                            {
                                if (procRecord.RemoveTooth == ERemoveTooth.Remove)
                                {
                                    bSwapDentitionStates = !bSwapDentitionStates;
                                }
                                else
                                {
                                    aSubmitCodes.Add(code);
                                }
                            }
                            else
                            {
                                MessageBox.Show("\"" + code + "\" is not a valid procedure code." +
                                    "\rPlease enter a valid procedure code.",
                                    "Pelnero Dental Systems",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }

                        // if we have any 'remove' codes, change the dentition state of the selected teeth
                        if (bSwapDentitionStates)
                        {
                            // The dentition of each selected tooth position is swapped. A failure
                            // shows one message per failing tooth and does not stop the loop.
                            IEnumerator enumerator = this.m_chartingControl.SelectedToothPositions.GetEnumerator();
                            while( enumerator.MoveNext() )
                            {
                                if (!this.m_selectedPatient.Progress.Dentition.SetDentition(
                                    (short)enumerator.Current,
                                    EDentitionChangeRequest.Swap))
                                {
                                    MessageBox.Show("Unable to change dentition state on one or more teeth.");
                                }
                            }
                        }

                        // refresh proc codes selections with modified proc code list
                        this.CachedProcCodes = (string[])aSubmitCodes.ToArray(typeof(string));
                        // The combo now holds only the kept codes. Procedures are created only if
                        // any remain, using tooth numbers computed at this point, after any
                        // dentition swap above.
                        if (this.CachedProcCodes.Length > 0)
                        {
                            ProcedureAdder.CreateNewProcedures(
                                this.CachedProcCodes,
                                this.m_selectedPatient,
                                this.m_chartUseProvider.ProviderId,
                                this.SelectedRallatoToothNumbers,
                                esubmitStatus);
                        }

                        // clear remembered tooth selections
                        this.m_chartingControl.SelectedToothPositions = new short[] { };
                        // After a permitted submit, the tooth selection and codes are cleared even
                        // when every code was dropped.
                        this.CachedProcCodes = new string[] { };
                    }
                }
            }

            // This runs whether or not anything was submitted. In manual mode the toggle button is
            // re-checked, and the treatment plan icon is then refreshed from the patient.
            if (!AutoChartingStateOn)
            {
                ((StateButtonTool)ToolbarsManager.Tools["ToggleStateButton"]).Checked = true;
            }

            this.ResetTreatmentPlanIcons(m_selectedPatient);
        }

		/// <summary>
		/// Determines if the cerrent patient is valid
		/// </summary>
		private bool ValidPatient
		{
			get
			{
				// A patient counts as valid only when one is selected and its id is nonzero.
				return ( m_selectedPatient != null && m_selectedPatient.PatientId != 0 );
			}
		}

		/// <summary>
		/// Gets the tooth strings of the selected teeth
		/// </summary>
		private string[] SelectedTeeth
		{
			get
			{
				ArrayList selectedTeeth = new ArrayList();

				// With no valid patient or no selected teeth, the result is an empty array.
				if (ValidPatient)
				{
					if (m_chartingControl.SelectedToothPositions != null &&
						m_chartingControl.SelectedToothPositions.Length > 0)
					{
						foreach (short toothPosition in m_chartingControl.SelectedToothPositions)
						{
							// Each position is turned into a tooth number using its dentition
							// state as of the paint filter's ToDate, then into a string. Empty
							// strings are skipped, so the result can be shorter than the
							// selection.
							ERallatoToothNumber toothNumber = 
								Rallato.POAssist.Progress.Mouth.MouthFilter.RallatoToothNumber(toothPosition, 
								m_selectedPatient.Progress.Dentition.GetDentitionState(toothPosition, m_chartPaintFilter.ToDate));
							string tooth = Rallato.POAssist.Progress.Mouth.MouthFilter.GetToothString(toothNumber);
							if (tooth.Length > 0)
							{
								selectedTeeth.Add(tooth);
							}
						}
					}
				}
				return (string[])selectedTeeth.ToArray( typeof( string ) );
			}
		}

		/// <summary>
		/// Gets the tooth numbers of the selected teeth
		/// </summary>
		private ERallatoToothNumber[] SelectedRallatoToothNumbers
		{
			get
			{
				ArrayList selectedTeeth = new ArrayList();

				// Unlike SelectedTeeth, this does not check the patient and skips nothing, so
				// there is one tooth number per selected position. A null selection gives an empty
				// array.
				if (m_chartingControl.SelectedToothPositions != null)
				{
					foreach (short toothPosition in m_chartingControl.SelectedToothPositions)
					{
						ERallatoToothNumber toothNumber =
							Rallato.POAssist.Progress.Mouth.MouthFilter.RallatoToothNumber(toothPosition,
							m_selectedPatient.Progress.Dentition.GetDentitionState(toothPosition, m_chartPaintFilter.ToDate));
						selectedTeeth.Add(toothNumber);
					}
				}
				return (ERallatoToothNumber[])selectedTeeth.ToArray(typeof(ERallatoToothNumber));
			}
		}

		/// <summary>
		/// Launch the specified help
		/// </summary>
		/// <param name="eType">The kind of help to launch</param>
		private void LaunchHelp( EChartHelpType eType )
		{
			// Contents and UsingHelp pass the same WinHelp command with data 0, and DentalTerms
			// passes that command with 800. PelneroProfessor and any value not listed do nothing.
			switch ( eType )
			{
				case EChartHelpType.Contents:
				{
					WinHelp(this.Handle, m_helpProvider.HelpNamespace, 3, 0);
					break;
				}
				case EChartHelpType.UsingHelp:
				{
					WinHelp(this.Handle, @"WINHELP.HLP", 3, 0);
					break;
				}
				case EChartHelpType.DentalTerms:
				{
					// The folder and file name are joined by plain concatenation, so the file is
					// found only if the returned path ends with a separator.
					WinHelp(this.Handle, RegFuncs.GetPelneroExePath() + @"DTXTERMS.HLP", 
						3, 800);
					break;
				}
				case EChartHelpType.PelneroProfessor:
				{
					break;
				}
				case EChartHelpType.About:
				{
					// The About case opens the shared about form for the Chart module instead of
					// calling WinHelp.
					Rallato.Shared.Forms.HelpAboutForm.Launch(this, Rallato.Shared.Forms.EHelpAboutModule.Chart);
					break;
				}
			}
		}

		#endregion Private Methods
	}
}
