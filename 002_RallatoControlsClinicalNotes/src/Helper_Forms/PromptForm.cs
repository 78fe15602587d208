/*
 * Shows a small modal dialog that asks the user for one value for a clinical-note prompt and
 * returns it as text. Launch builds the form, and Setup then does three things in order: it sets
 * the prompt caption, creates one input control that depends on the prompt's control type, and
 * places the window around the mouse point. The control is held in runTimeControl. When OK is
 * pressed, GetReturnString turns the control's state into a phrase such as "2, 3 and 5" and stores
 * it in m_returnString. Launch reads that string after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Rallato.POAssist.CNSupport;
using Rallato.PORep;
using Rallato.Chart.Engine2D;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class PromptForm : System.Windows.Forms.Form
	{
		private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems"; 
		
		private Infragistics.Win.Misc.UltraGroupBox promptGroupBox;
        private Infragistics.Win.Misc.UltraButton okayButton;
        private Infragistics.Win.Misc.UltraButton cancelButton;
		/// <summary>
		/// The single input control created by AddControls for the current prompt. It stays null
		/// for StaticText, for Empty, and for list types that have no values, so the dialog then
		/// shows only the caption.
		/// </summary>
		private Control runTimeControl = null;
		/// <summary>
		/// Written only by okayButton_Click. After Cancel it keeps its initial empty value.
		/// </summary>
		private string m_returnString = "";
		private System.ComponentModel.Container components = null;

		private PromptForm()
		{
			InitializeComponent();
		}
	

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Public Methods
        /// <summary>
        /// Reads m_returnString before disposing the form, because the form's fields are no longer
        /// used after Dispose. The result is forced to "" for StaticText prompts, so a caller never
        /// gets the "None" that GetReturnString produces when there is no control. On Cancel the
        /// result is "" and the DialogResult is Cancel.
        /// </summary>
        public static DialogResult Launch(CNPrompt tp, Patient patient, Point mousePos, out string result)
        {
			PromptForm frmPromptForm = new PromptForm();
			DialogResult drResult = new DialogResult();

			frmPromptForm.Setup(tp, mousePos, patient);
			drResult  = frmPromptForm.ShowDialog();

			result = frmPromptForm.m_returnString;
			frmPromptForm.Dispose();
			// Ensure the result is never null
			if(result == null)
				result = "";

			if(tp.PromptControl.Type == EPromptControlTypes.StaticText)
				result = "";

			return drResult;
        }
		#endregion
		
		#region Setup
		/// <summary>
		/// The order matters. AddControls sizes the form by measuring the caption text, so
		/// SetFormPrompt must run first. RepositionForm must run last because it centres the form
		/// using its final width and height.
		/// </summary>
		private void Setup(CNPrompt tp, Point mousePos, Patient patient)
		{
			SetFormPrompt(tp);
			AddControls(tp, patient);
			RepositionForm(mousePos);
		}

		private void SetFormPrompt(CNPrompt tp)
		{
			promptGroupBox.Text = tp.DisplayText;
		}

		/// <summary>
		/// Centres the form on the mouse point and then clamps it into the primary screen's working
		/// area. For example, with Height 200 and mouse Y 50, the result is 50-100 = -50, which is
		/// clamped to 0. Near the bottom or right edge, the form is pulled back so that it ends one
		/// pixel inside the working-area height or width.
		/// </summary>
		private void RepositionForm(Point mousePos)
		{
			Point pos = this.Location;
			// Calculate Y
			pos.Y = mousePos.Y - (this.Height/2);
			// First make sure we didn't go off the top or bottom
			if(pos.Y < 0)
			{
				pos.Y = 0;
			}
			else if(pos.Y + this.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				pos.Y = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 1;
			}

			// Calculate X
			pos.X = mousePos.X - (this.Width/2);
			// First make sure we didn't go off the left or right
			if(pos.X < 0)
			{
				pos.X = 0;
			}
			else if(pos.X + this.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				pos.X = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 1;
			}
			this.Location = pos;
		}

		/// <summary>
		/// The group box is anchored on all four sides, so changing the form's size also resizes
		/// the group box. The control is then centred horizontally and placed against the bottom of
		/// the enlarged box. The caption text sits above it.
		/// </summary>
		private void AutoSizeForm()
		{
            if (runTimeControl != null)
            {
                if (runTimeControl.Width > promptGroupBox.Width)
                {
                    // Widens the form by the control's overflow plus a 10-pixel margin. For
                    // example, a 260-wide text box in a 172-wide box adds 98.
                    this.Width += runTimeControl.Width - promptGroupBox.Width + 10;
                }

                this.Height += runTimeControl.Height;
				AutoSizeForPromptDescription();

                runTimeControl.Location = new Point((promptGroupBox.Width - runTimeControl.Width) / 2, promptGroupBox.Height - runTimeControl.Height);
            }
            else
            {
				AutoSizeForPromptDescription();
            }
		}

		/// <summary>
		/// Captions longer than 250 characters first get a form width of at least 400, so the text
		/// wraps into fewer lines. The text is then measured with wrapping at the group box width,
		/// and its height is added to the form. The extra "W" adds some slack to the measured size.
		/// </summary>
		private void AutoSizeForPromptDescription()
		{
			if (promptGroupBox.Text.Length > 250)
			{
				if(this.Width < 400)
					this.Width = 400;
			}
	
			Graphics graphicsObject = promptGroupBox.CreateGraphics();
			SizeF textSize=graphicsObject.MeasureString(promptGroupBox.Text + "W", promptGroupBox.Font, promptGroupBox.Width);
			graphicsObject.Dispose();
			this.Height = this.Height + textSize.ToSize().Height;
		}

		/// <summary>
		/// Height is one row per value, up to 10 rows, where each row is the height of "Wp" plus 2.
		/// For example, 3 values with 13-pixel text give 3 × 15 = 45. Width is the widest measured
		/// value plus its character count, starting from a minimum of 90. Once a value reaches 810,
		/// the width is capped at 810, a horizontal scrollbar is turned on, room for two more text
		/// rows is added, and the scan stops.
		/// </summary>
		private void AutoSizeListControl(string[] values, ListBox control)
		{
			int maxWidth = 90;
			int maxHeight = 24;

			Graphics graphicsObject = control.CreateGraphics();
			// set the maximum height of the list
			if(values.Length <= 10)
			{
				maxHeight = values.Length;
			}
			else
			{
				maxHeight = 10;
			}
			SizeF textSize=graphicsObject.MeasureString("Wp", control.Font);
			maxHeight = maxHeight * (textSize.ToSize().Height + 2);

			// Determine which is the longest string and use it to set the width
			foreach( string s in values )
			{
				textSize=graphicsObject.MeasureString(s, control.Font);
				int size = textSize.ToSize().Width + s.Length;
				if(maxWidth < size)
				{
					if(size < 810)
					{
						maxWidth = size;
					}
					else
					{
						maxWidth = 810;
						maxHeight += (textSize.ToSize().Height * 2);
						control.HorizontalScrollbar = true;
						break;
					}
				}
			}
			graphicsObject.Dispose();

			// CheckedListBox gets 30 extra pixels for its check boxes, but only when no horizontal
			// scrollbar was needed.
			if(control.HorizontalScrollbar == false)
			{
				if(control is CheckedListBox)
					maxWidth += 30;
			}

			// Set the new size for the checkedlistbox
			control.Size = new Size(maxWidth , maxHeight);
		}
		#endregion

		#region Add  Controls
		/// <summary>
		/// Each prompt type maps to one control. The two list types create a control only when
		/// Values is non-empty. Controls are sized before they are added to the group box, and
		/// AutoSizeForm runs even when no control was created, so the caption is still measured.
		/// </summary>
		private void AddControls(CNPrompt tp, Patient patient)
		{
			string[] choices = tp.PromptControl.Values;

			switch(tp.PromptControl.Type)
			{
				case EPromptControlTypes.ListCheck:
					if( choices.Length > 0 )
					{
						runTimeControl = new CheckedListBox();
						((CheckedListBox)runTimeControl).Items.AddRange(choices);
						((CheckedListBox)runTimeControl).SelectedIndex = 0;
						((CheckedListBox)runTimeControl).CheckOnClick = true;
						runTimeControl.BackColor = System.Drawing.SystemColors.Control;
						((CheckedListBox)runTimeControl).BorderStyle = BorderStyle.None;
						AutoSizeListControl(choices, (ListBox)runTimeControl);
					}
					break;
				case EPromptControlTypes.ListText:
					if( choices.Length > 0 )
					{
						runTimeControl = new ListBox();
						((ListBox)runTimeControl).Items.AddRange(choices);
						((ListBox) runTimeControl).SelectedIndex = 0;
						((ListBox) runTimeControl).SelectionMode = SelectionMode.One;
						// A double-click on a single-choice list acts like pressing OK, so one
						// gesture picks the item and closes the dialog.
						runTimeControl.DoubleClick += new EventHandler(ListItem_DoubleClick);
						AutoSizeListControl(choices, (ListBox)runTimeControl);
					}
					break;
				case EPromptControlTypes.Calendar:
					runTimeControl = new UltraDateTimeEditor();
					((UltraDateTimeEditor)runTimeControl).Value = tp.PromptControl.DefaultDateTime;
					runTimeControl.Size = new System.Drawing.Size(150,23);
					break;
				case EPromptControlTypes.NumberPad:
					runTimeControl = new NumberPadControl();
					((NumberPadControl)runTimeControl).Text = tp.PromptControl.DefaultStringValue;
					break;
				case EPromptControlTypes.TextBox:
					runTimeControl = new TextBox();
					((TextBox)runTimeControl).Multiline = true;
					((TextBox)runTimeControl).AcceptsReturn = true;
					((TextBox)runTimeControl).ScrollBars = ScrollBars.Vertical;
					((TextBox)runTimeControl).Size = new System.Drawing.Size(260, 140);
					((TextBox)runTimeControl).MaxLength = 1000;
					runTimeControl.Text = tp.PromptControl.DefaultStringValue;
					break;
				case EPromptControlTypes.Quadrant:
					runTimeControl = new QuadrantSelectionControl();
					if(tp.PromptControl.IsMultiSelect == false)
						((QuadrantSelectionControl)runTimeControl).AllowMultipleSelection = false;
					break;
				case EPromptControlTypes.Tooth:
					runTimeControl = new Rallato2DTeethControl();
					runTimeControl.Size = new System.Drawing.Size(400, 260);
					if(tp.PromptControl.IsMultiSelect == false)
						((Rallato2DTeethControl)runTimeControl).SelectionType = ToothControlSelectionType.SingleTooth;

					// The tooth chart is fed a filter over this patient's progress items that
					// shows existing work, conditions and completed work. This is the only place
					// the patient argument is used.
					ProgressFilter progFilter = new ProgressFilter(patient.Progress.Items);
					progFilter.ClearFilter();
					progFilter.ViewExistingWork = true;
					progFilter.ViewConditions = true;
					progFilter.ViewCompletedWork = true;
					((Rallato2DTeethControl)runTimeControl).Mouth = new MouthFilter(progFilter);
					break;
				case EPromptControlTypes.Sextant:
					runTimeControl = new SextantSelectionControl();
					if(tp.PromptControl.IsMultiSelect == false)
						((SextantSelectionControl)runTimeControl).AllowMultipleSelection = false;
					break;
				case EPromptControlTypes.Surface:
					runTimeControl = new SurfaceSelectionControl();
					break;
				case EPromptControlTypes.StaticText:
					break;
				case EPromptControlTypes.Empty:
					break;
			}

			AutoSizeForm();

            if (runTimeControl != null)
            {
                promptGroupBox.Controls.Add(runTimeControl);
                runTimeControl.Enabled = true;
                runTimeControl.Visible = true;
                runTimeControl.Name = "runTimeControl";
                runTimeControl.TabIndex = 0;
            }
		}
		#endregion
		#region Return String Processing
		/// <summary>
		/// Returns "None" when there is no control or when a date editor holds something other than
		/// a DateTime. For example, an empty editor yields "None". Dates are formatted with
		/// ToLongDateString, so the text follows the current culture.
		/// </summary>
		private string GetReturnString()
		{
			string returnString="None";
			if(runTimeControl is ComboBox)
			{
				returnString = ((ComboBox)runTimeControl).SelectedItem.ToString();
			}
			else if(runTimeControl is CheckedListBox)
			{
				returnString = GetCheckedListBoxText((CheckedListBox)runTimeControl);
			}
			else if(runTimeControl is ListBox)
			{
				returnString = GetListBoxSelection((ListBox)runTimeControl);
			}
			else if(runTimeControl is UltraDateTimeEditor)
			{
				object dateValue = ((UltraDateTimeEditor)runTimeControl).Value;
				if(dateValue is DateTime)
					returnString = ((DateTime)dateValue).ToLongDateString();
			}
			else if(runTimeControl is NumberPadControl)
			{
				returnString = ((NumberPadControl) runTimeControl).Text;
			}
			else if(runTimeControl is TextBox)
			{
				returnString = ((TextBox)runTimeControl).Text;
			}
			else if(runTimeControl is QuadrantSelectionControl)
			{
				returnString = GetQuadrantSelection((QuadrantSelectionControl)runTimeControl);
			}
			else if(runTimeControl is Rallato2DTeethControl)
			{
				returnString = GetToothSelectionString((Rallato2DTeethControl)runTimeControl);
			}
			else if(runTimeControl is SextantSelectionControl)
			{
				returnString = GetSextantString((SextantSelectionControl)runTimeControl);
			}
			else if(runTimeControl is SurfaceSelectionControl)
			{
				returnString = ((SurfaceSelectionControl) runTimeControl).SurfacesString;
			}
			return returnString;
		}

		/// <summary>
		/// Joins the checked items with ", " and puts " and " before the last one. iLastCount
		/// counts down to find that last item: A, B, C gives "A, B and C", and A, B gives "A and
		/// B". When nothing is checked the result is "", not "None".
		/// </summary>
		private string GetCheckedListBoxText(CheckedListBox control)
		{
			string retString = "";
			bool bFirst = true;
			int iLastCount = control.CheckedItems.Count;
			foreach (string o in control.CheckedItems)
			{
				iLastCount--;
				if(bFirst == false)
				{
					if(iLastCount == 0)
					{
						retString = retString + " and ";
					}
					else
					{
						retString = retString + ", ";
					}
				}
				else
				{
					bFirst = false;
				}
				//If user selects 4 and then 5, 
				//the output should be "4 and 5", not "4, 5".
				//Therefore, seperator should be "and" rather than ",".
				retString = retString + o;	
			}
			return retString;
		}

		/// <summary>
		/// Uses the same joining rule as GetCheckedListBoxText over the selected items. Because the
		/// list uses SelectionMode.One, this is normally a single item. An empty selection gives
		/// "None".
		/// </summary>
		private string GetListBoxSelection(ListBox control)
		{
			string retString = "";
			bool bFirst = true;
			int iLastCount = control.SelectedItems.Count;
			foreach (string o in control.SelectedItems)
			{
				iLastCount--;
				if(bFirst == false)
				{
					if(iLastCount == 0)
					{
						retString = retString + " and ";
					}
					else
					{
						retString = retString + ", ";
					}
				}
				else
				{
					bFirst = false;
				}
				//If user selects 4 and then 5, 
				//the output should be "4 and 5", not "4, 5".
				//Therefore, seperator should be "and" rather than ",".
				retString = retString + o;	
			}

			if(retString == "")
			{
				retString = "None";
			}
			return retString;
		}

		/// <summary>
		/// Joins the quadrant names with the same ", " / " and " rule. Each enum value is turned
		/// into text by MouthFilter.GetQuadrantString. With no selection the result is "None".
		/// </summary>
		private string GetQuadrantSelection(QuadrantSelectionControl control)
		{
			string retString = "";
			bool bFirst = true;
			EProcedureQuadrant[] quadrants = control.SelectedQuadrants;
			if(quadrants.Length == 0)
				retString = "None";
			else
			{
				int iLastCount = quadrants.Length;
				foreach (EProcedureQuadrant q in quadrants)
				{
					iLastCount--;
					if(bFirst == false)
					{
						if(iLastCount == 0)
						{
							retString = retString + " and ";
						}
						else
						{
							retString = retString + ", ";
						}
					}
					else
					{
						bFirst = false;
					}
					//If user selects 4 and then 5, 
					//the output should be "4 and 5", not "4, 5".
					//Therefore, seperator should be "and" rather than ",".
					retString = retString + MouthFilter.GetQuadrantString(q);	
				}
			}
			return retString;
		}

		/// <summary>
		/// The selected chart positions are joined with the ", " / " and " rule. When the control
		/// has a Mouth, each position is first mapped through that mouth's dentition state to a
		/// tooth number and its display string. Otherwise the raw position number is used.
		/// </summary>
		private string GetToothSelectionString(Rallato2DTeethControl rallato2dControl)
		{
			string retString = "";
			bool bFirst = true;
			short[] positions = rallato2dControl.SelectedToothPositions;
			if(positions.Length == 0)
				retString = "None";
			else
			{
				int iLastCount = positions.Length;
				foreach (short o in positions)
				{
					iLastCount--;
					if(bFirst == false)
					{
						if(iLastCount == 0)
						{
							retString = retString + " and ";
						}
						else
						{
							retString = retString + ", ";
						}
					}
					else
					{
						bFirst = false;
					}
					//If user selects 4 and then 5, 
					//the output should be "4 and 5", not "4, 5".
					//Therefore, seperator should be "and" rather than ",".
					if(rallato2dControl.Mouth != null)
					{
						EDentitionState dentState = ((MouthFilter)rallato2dControl.Mouth).DentitionState(o);
						ERallatoToothNumber toothNum = MouthFilter.RallatoToothNumber(o, dentState);
						retString = retString + MouthFilter.GetToothString(toothNum);
					}
					else
					{
						retString = retString + o.ToString();
					}
				}
			}
			return retString;
		}

		/// <summary>
		/// Joins the sextant names with the same ", " / " and " rule, using
		/// MouthFilter.GetSextantString for each. An empty selection gives "None".
		/// </summary>
		private string GetSextantString(SextantSelectionControl control)
		{
			string retString = "";
			bool bFirst = true;
			EProcedureSextant[] sextants = control.SelectedSextants;
			int iLastCount = sextants.Length;

			if(iLastCount == 0)
				retString = "None";
			else
			{
				foreach (EProcedureSextant s in sextants)
				{
					iLastCount--;
					if(bFirst == false)
					{
						if(iLastCount == 0)
						{
							retString = retString + " and ";
						}
						else
						{
							retString = retString + ", ";
						}
					}
					else
					{
						bFirst = false;
					}
					//If user selects 4 and then 5, 
					//the output should be "4 and 5", not "4, 5".
					//Therefore, seperator should be "and" rather than ",".
					retString = retString + MouthFilter.GetSextantString(s);	
				}
			}
			return retString;
		}

		// Most controls will contain their states save for surface, which must be 
		// created here since the out come is a string of characters
		private bool SelectionValid()
		{
			bool bResult = true;
			// For the surface control, if SurfacesString is still empty,
			// AddSelectedSurfacesToString is asked to fill it. This must happen before
			// GetReturnString reads SurfacesString.
			if(runTimeControl is SurfaceSelectionControl)
			{
				if(((SurfaceSelectionControl) runTimeControl).SurfacesString.Length == 0)
				{
					((SurfaceSelectionControl) runTimeControl).AddSelectedSurfacesToString();
				}
			}
			return bResult;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.promptGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.okayButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.promptGroupBox)).BeginInit();
			this.SuspendLayout();
			// 
			// promptGroupBox
			// 
			this.promptGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.promptGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rectangular;
			this.promptGroupBox.Location = new System.Drawing.Point(8, 8);
			this.promptGroupBox.Name = "promptGroupBox";
			this.promptGroupBox.Size = new System.Drawing.Size(172, 26);
			this.promptGroupBox.SupportThemes = false;
			this.promptGroupBox.TabIndex = 0;
			this.promptGroupBox.Text = "Prompt";
			// 
			// okayButton
			// 
			this.okayButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okayButton.Location = new System.Drawing.Point(12, 42);
			this.okayButton.Name = "okayButton";
			this.okayButton.TabIndex = 1;
			this.okayButton.Text = "OK";
			this.okayButton.Click += new System.EventHandler(this.okayButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.Location = new System.Drawing.Point(100, 42);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// PromptForm
			// 
			this.AcceptButton = this.okayButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(184, 76);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okayButton);
			this.Controls.Add(this.promptGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "PromptForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Note Template"; 
			((System.ComponentModel.ISupportInitialize)(this.promptGroupBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        #region User Events
        /// <summary>
        /// SelectionValid runs before GetReturnString so that the surface string is built first.
        /// Setting DialogResult and calling Close ends ShowDialog inside Launch.
        /// </summary>
        private void okayButton_Click(object sender, EventArgs e)
        {
			if(SelectionValid() == false)
			{
				MessageBox.Show("You must select or enter a value.", PELNERO_DENTAL_SYSTEMS);
				return;
			}

			m_returnString = GetReturnString();

			// Close and return affirmative (Okay)
			DialogResult = DialogResult.OK;
			Close();
		}

		private void ListItem_DoubleClick(object sender, EventArgs e)
		{
            okayButton_Click(sender, e);
        }

        /// <summary>
        /// The user must confirm the cancel. Answering No leaves the dialog open with its input
        /// unchanged.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // prep show message for cancel
            if (MessageBox.Show("Are you sure that you want to Cancel?\r\nThe selected Template will not be add to the Clinical Note.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // close and return nagative (Cancel)
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }        
		#endregion
	}
}
