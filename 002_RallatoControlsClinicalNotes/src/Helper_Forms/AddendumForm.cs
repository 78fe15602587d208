/*
 * Lets a user append a dated addendum to a locked clinical note. Launch checks the room left in
 * the note and the user's edit rights, opens the form modally with the editor's MaxLength set to
 * that room, and calls ApplyAddendum only when the dialog returns OK. While the dialog is open,
 * double-clicking a template adds its text to the editor, the OK handler trims over-long text and
 * asks for confirmation, and Cancel can route back through the OK handler. ApplyAddendum builds a
 * timestamped header, appends the header and the text to the note, and saves it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared.Legacy;
using Rallato.PORep;

using Infragistics.Win.Misc;


namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class AddendumForm : System.Windows.Forms.Form
	{
		private Rallato.Controls.ClinicalNotes.Helper_Forms.RichEditor richEditor1;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private Infragistics.Win.Misc.UltraButton closeButton;   
		private System.ComponentModel.Container components = null;
		private Rallato.Controls.ClinicalNotes.CNTemplateListControl cnTemplateListControl2;

		/// <summary>
		/// Set by Launch before ShowDialog, so template runs during the dialog see the patient.
		/// </summary>
		private Rallato.POAssist.Patient m_patient = null;
		#region constructor 
		private AddendumForm()
		{
			InitializeComponent();
			cnTemplateListControl2.TemplateItemDoubleClicked += new Rallato.Controls.ClinicalNotes.TemplateItemDoubleClickEvent(this.TemplateItemDoubleClicked);
		}
		#endregion

		#region methods
		public static void Launch(ClinicalNoteContainer cnc, 
			Patient patient,
			string providerId)
		{
			try
			{
				// 200 characters are held back for the header from GenerateAddendumHeader. If the
				// limit were 4000 and the note were 3500 characters long, 300 would remain. A
				// 3800-character note gives -100, and the first branch refuses. A null container
				// yields 0 and falls through to the final else.
				int maxAddendumLength = cnc == null ? 0 : ClinicalNoteContainer.MAX_NOTE_LENGTH - (cnc.Note.Length + 200);
				if(cnc != null && maxAddendumLength <= 0)
				{
					MessageBox.Show("The length of the note is already at the maximum of 4000 characters.\r\nAn addendum cannot be added.  A new Clinical Note will need to be used for the addendum.",
						"Pelnero Dental Systems",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else if(cnc != null && cnc.NoteIsLocked)
				{
					// Without the edit-notes right, Launch returns without a message and the form
					// never opens.
					if(Password.CheckRights(Password.EPermission.ClinicalNoteEditNotes))
					{
						using(AddendumForm form = new AddendumForm())
						{
						
						form.m_patient = patient;

						// This replaces the 2999 set in InitializeComponent, so the editor and
						// closeButton_Click's check both use the room left in this note.
						form.richEditor1.MaxLength = maxAddendumLength;

						System.Windows.Forms.DialogResult result = form.ShowDialog();
						
						if(result == DialogResult.OK)
						{
							// This runs before the using block disposes the form, because
							// ApplyAddendum reads richEditor1's text.
							form.ApplyAddendum(cnc, patient, providerId);
						}
						}
					}
				}
				else
				{
					MessageBox.Show("An addendum may not be added for this note");
				}
			}
			catch(Exception e)
			{
                // An exception from the checks, the dialog or ApplyAddendum (including the save)
                // ends up here. It is written to the console and reported in a message box.
                System.Console.WriteLine("Error adding addendum: " + e.Message);
				MessageBox.Show("Error: Unable to apply addendum",
					"Pelnero Dental Systems",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private string GenerateAddendumHeader(
			ClinicalNoteContainer cnc,
			string providerId)
		{
			string header = "\r\n----------Appended on ";

			header += string.Format("{0} at {1} ", System.DateTime.Now.ToLongDateString(),
				System.DateTime.Now.ToLongTimeString());

			// A null or empty providerId falls back to the note's own ProviderId.
			if(providerId == null || providerId.Length == 0)
			{
				header += " by " + cnc.ProviderId + "----------\r\n";
			}
			else
			{
				header += " by " + providerId + "----------\r\n";
			}

			return header;
		}

		private void ApplyAddendum(ClinicalNoteContainer cnc,
			Patient patient,
			string providerId)
		{
			// A blank or whitespace-only addendum saves nothing, even after the user confirmed OK.
			if(richEditor1.Text.Trim().Length > 0)
			{
				string header = GenerateAddendumHeader(cnc, providerId);

				header += richEditor1.Text;
				// The header and addendum are added to the note text before DbUpdate saves it. A
				// failed save restores the previous note text and shows a message.
				string originalNote = cnc.Note;
				cnc.Note += header;

				if(cnc.DbUpdate(patient).Result != Rallato.POAssist.EDBResult.Ok)
				{
					cnc.Note = originalNote;
					System.Windows.Forms.MessageBox.Show("Error: Unable to apply addendum",
						"Pelnero Dental Systems, Inc.",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		#endregion
		
		#region Dispose
		/// <summary>
		/// Runs when the using block in Launch ends. It disposes the designer container, then the
		/// form and its controls.
		/// </summary>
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

		#region generated code
		private void InitializeComponent()
		{
            this.richEditor1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.RichEditor();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.closeButton = new Infragistics.Win.Misc.UltraButton();
            this.cnTemplateListControl2 = new Rallato.Controls.ClinicalNotes.CNTemplateListControl();
            this.SuspendLayout();
            // 
            // richEditor1
            // 
            this.richEditor1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.richEditor1.Location = new System.Drawing.Point(0, 0);
            this.richEditor1.MaxLength = 2999;
            this.richEditor1.Name = "richEditor1";
            this.richEditor1.ReadOnly = false;
            this.richEditor1.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}\r\n" +
                "{\\*\\generator Riched20 5.40.11.2210;}\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n\0";
            this.richEditor1.Size = new System.Drawing.Size(328, 380);
            this.richEditor1.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(170, 382);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(65, 24);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.closeButton.Location = new System.Drawing.Point(85, 383);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(65, 24);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "OK";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // cnTemplateListControl2
            // 
            this.cnTemplateListControl2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.cnTemplateListControl2.AutoScroll = true;
            this.cnTemplateListControl2.Location = new System.Drawing.Point(328, 0);
            this.cnTemplateListControl2.Name = "cnTemplateListControl2";
            this.cnTemplateListControl2.SelectedTemplate = null;
            this.cnTemplateListControl2.Size = new System.Drawing.Size(216, 410);
            this.cnTemplateListControl2.TabIndex = 5;
            // 
            // AddendumForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(544, 410);
            this.ControlBox = false;
            this.Controls.Add(this.cnTemplateListControl2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.richEditor1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "AddendumForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Addendum";
            this.ResumeLayout(false);

        }
		#endregion

		#region Events
		/// <summary>
		/// Inserts the text a template produces for m_patient. Existing non-blank text gets a line
		/// break first. Each insertion ends with a blank line, so the next one starts apart. A null
		/// or empty result changes nothing.
		/// </summary>
		private void TemplateItemDoubleClicked(object sender, CNTemplate clinicalTemp)
		{

			string templateString = this.cnTemplateListControl2.RunTemplate(clinicalTemp, m_patient);
			if(templateString != null && templateString.Length >0)
			{
				if(richEditor1.Text.Trim().Length != 0)
				{
					richEditor1.Text += "\r\n";
				}
				richEditor1.Text += templateString + "\r\n\r\n";
				richEditor1.Focus();
			}
		}

		/// <summary>
		/// closeButton has no DialogResult of its own, so the dialog returns OK only when this
		/// handler sets it after a Yes answer. Any other answer leaves the form open.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// MaxLength already excludes the 200 reserved characters, so the trimmed addendum is
			// checked against MaxLength alone.
			if(this.richEditor1.Text.Trim().Length > this.richEditor1.MaxLength)
			{
				if(System.Windows.Forms.MessageBox.Show(
					"The length of the note and addendum exceeds the maximum of 4000 characters.\r\n" +
                    "Select OK to continue and only save the first " + this.richEditor1.MaxLength.ToString()  + "  characters of the addendum.\r\n" + 
                    "Select Cancel to return to the addendum and edit it or move the text to a new clinical note for today.", "Pelnero Dental Systems", 
					System.Windows.Forms.MessageBoxButtons.OKCancel,
					System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.Cancel)
				{
					return;
				}
				// Keeps the first MaxLength characters of the untrimmed text, so leading
				// whitespace counts toward the cut. For example, with MaxLength 300 and 350
				// characters, characters 0 to 299 are kept.
				this.richEditor1.Text = richEditor1.Text.Substring(0, Math.Min(richEditor1.MaxLength, richEditor1.Text.Length));
			}


			if(MessageBox.Show("This note will be appended to the Clinical Note in history with today's date inserted at the beginning\r\n" +
				"of the appended note.  Once the note is added, it cannot be edited.  Append note?",
				"Append to Clinical Note",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Also runs on Escape, because the form's CancelButton is this button. Blank text closes
		/// at once with Cancel.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if(this.richEditor1.Text.Trim().Length > 0)
			{
				if(MessageBox.Show("The Addendum has not been added to the current Clinical Note, do you want to save your changes?", "Pelnero Dental Systems",   
				MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Choosing Yes goes through the OK path, so the length and confirmation
					// prompts still apply. Declining either one leaves the dialog open: the
					// button's Cancel result, set before this handler ran, is taken back.
					this.DialogResult = System.Windows.Forms.DialogResult.None;
					this.closeButton_Click(sender, e);
				}
				else
				{
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					this.Close();
				}
			}
			else
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
		}
		#endregion
	}
}
