/*
 * Edits a clinical-note prompt through a modal dialog, or creates one when given null. Launch
 * refuses new prompts once the cached prompt count reaches the allowed maximum; otherwise it fills
 * the form via Setup and shows it. OkButton_Click checks the name, type and responses before
 * returning OK. Only then does ApplyFormSettings create the prompt if needed, confirm changes
 * shared by several templates, copy the fields in and save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using Rallato.POAssist.CNSupport;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.PORep.CNSupport;

using Infragistics.Win.Misc;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class EditPromptForm : System.Windows.Forms.Form
	{
		private const string NEW_PROMPT_TITLE	= "New Prompt";
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private Infragistics.Win.Misc.UltraButton OkButton;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private System.Windows.Forms.TextBox promptNameTextBox;
		private System.Windows.Forms.TextBox promptTextBox;
		private Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls.PromptSetupControl promptSetupControl1;
		
		private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
		/// <summary>
		/// Holds the name the form opened with, which is empty for a new prompt. OkButton_Click
		/// skips the duplicate-name lookup while the entered name matches it, ignoring case.
		/// </summary>
		private string m_orignalPromptName = "";
		private System.ComponentModel.Container components = null;

		#region constructor
		private EditPromptForm()
		{
			InitializeComponent();
		}
		#endregion

		#region public methods
		public static CNPrompt Launch(CNPrompt tempPrompt)
		{
			// Only creation is capped, and editing is allowed at any count. The null argument is
			// returned, so the caller gets null.
			if((tempPrompt == null) && Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= Rallato.POAssist.CNSupport.CNPrompt.MAX_ALLOWED_PROMPTS)
			{
				System.Windows.Forms.MessageBox.Show( "Only " +  Rallato.POAssist.CNSupport.CNPrompt.MAX_ALLOWED_PROMPTS.ToString() + " prompts may be entered, no new prompts may be created until existing ones are deleted",
					PELNERO_DENTAL_SYSTEMS);
				return tempPrompt;
			}

			EditPromptForm form = new EditPromptForm();
			form.Setup(tempPrompt);
			
			if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// ref lets a newly created prompt reach the caller. Cancel leaves tempPrompt as it
				// was passed in.
				form.ApplyFormSettings(ref tempPrompt);
			}
			form.Dispose();
			
			return tempPrompt;
		}
		#endregion

		#region init
		private void Setup(CNPrompt tempPrompt)
		{
			if(tempPrompt != null)
			{
				this.promptNameTextBox.Text = tempPrompt.Description;
				m_orignalPromptName = tempPrompt.Description;
				this.promptTextBox.Text = tempPrompt.DisplayText;
				this.promptSetupControl1.ControlType = tempPrompt.PromptControl.Type;
				this.promptSetupControl1.Values = tempPrompt.PromptControl.Values;
			}
			else
			{
				// A new prompt keeps the designer's empty fields and Combo type; only the title
				// changes.
				this.Text = NEW_PROMPT_TITLE;
			}
		}
		#endregion
		#region apply settings
		private void ApplyFormSettings(ref CNPrompt tempPrompt)
		{
			if(tempPrompt == null)
			{
				CNPromptRecord cnpRec = new CNPromptRecord();
				cnpRec.Description = this.promptNameTextBox.Text.Trim();
				// The cache creates the prompt from the description alone, and the other fields
				// are set below before the save. If creation fails, tempPrompt stays null and
				// Launch returns null.
				tempPrompt = Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.CreateNewPrompt(cnpRec);
				if(tempPrompt == null)
				{
					System.Windows.Forms.MessageBox.Show("Error adding the prompt" ,
						PELNERO_DENTAL_SYSTEMS);
					return;				
				}
			}

			int templateCount = Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(tempPrompt).Length;
			// An edit to a prompt used by more than one template reaches all of them, so it needs
			// confirmation. Declining returns before any field is copied or saved.
			if(templateCount > 1)
			{
				//prompt for OK in modifying
				if(MessageBox.Show("Changes made to this Prompt will be applied to all Templates which use it.\r\nAre you sure that you want to continue?", 
					PELNERO_DENTAL_SYSTEMS,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
			}

			tempPrompt.Description	= this.promptNameTextBox.Text.Trim();
			tempPrompt.DisplayText	= this.promptTextBox.Text.Trim();
			tempPrompt.PromptControl.Type	= this.promptSetupControl1.ControlType;
			tempPrompt.PromptControl.Values	= this.promptSetupControl1.Values;
			// The fields are already assigned in memory when DbUpdate runs, so a failed save
			// leaves the object holding the edited values.
			if(tempPrompt.DbUpdate().Result != EDBResult.Ok)
			{
				System.Windows.Forms.MessageBox.Show("Error updating the prompt" ,
					PELNERO_DENTAL_SYSTEMS);
			}
		}
		#endregion
		
		#region Dispose
		protected override void Dispose ( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose ( disposing );
		}
		#endregion

		#region generated code
		private void InitializeComponent()
		{
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.OkButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.promptNameTextBox = new System.Windows.Forms.TextBox();
			this.promptTextBox = new System.Windows.Forms.TextBox();
			this.promptSetupControl1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls.PromptSetupControl();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(200, 288);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(112, 288);
			this.OkButton.Name = "OkButton";
			this.OkButton.TabIndex = 5;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 16);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(80, 23);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "&Prompt Name:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(8, 40);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(72, 23);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "Prompt &Text:";
			// 
			// promptNameTextBox
			// 
			this.promptNameTextBox.Location = new System.Drawing.Point(96, 16);
			this.promptNameTextBox.MaxLength = 30;
			this.promptNameTextBox.Name = "promptNameTextBox";
			this.promptNameTextBox.Size = new System.Drawing.Size(176, 20);
			this.promptNameTextBox.TabIndex = 1;
			this.promptNameTextBox.Text = "";
			// 
			// promptTextBox
			// 
			this.promptTextBox.Location = new System.Drawing.Point(8, 56);
			this.promptTextBox.MaxLength = 500;
			this.promptTextBox.Multiline = true;
			this.promptTextBox.Name = "promptTextBox";
			this.promptTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.promptTextBox.Size = new System.Drawing.Size(264, 56);
			this.promptTextBox.TabIndex = 3;
			this.promptTextBox.Text = "";
			// 
			// promptSetupControl1
			// 
			this.promptSetupControl1.ControlType = Rallato.POAssist.CNSupport.EPromptControlTypes.Combo;
			this.promptSetupControl1.Location = new System.Drawing.Point(8, 120);
			this.promptSetupControl1.Name = "promptSetupControl1";
			this.promptSetupControl1.Size = new System.Drawing.Size(264, 160);
			this.promptSetupControl1.TabIndex = 4;
			this.promptSetupControl1.Values = new string[0];
			// 
			// EditPromptForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 320);
			this.ControlBox = false;
			this.Controls.Add(this.promptSetupControl1);
			this.Controls.Add(this.promptTextBox);
			this.Controls.Add(this.promptNameTextBox);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditPromptForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Prompt";
			this.ResumeLayout(false);

		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string promptName = this.promptNameTextBox.Text.Trim();
			if(string.Compare(promptName, m_orignalPromptName, true) != 0)
			{
				// name has changed, check for existing name.
				if(Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.PromptNameExist(promptName))
				{
					MessageBox.Show("There is already a Prompt with the name you have entered.\n\r" +
						"Please enter a unique Prompt Name.", PELNERO_DENTAL_SYSTEMS, 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					promptNameTextBox.Focus();
					return;
				}
			}

			if(promptSetupControl1.ControlType == EPromptControlTypes.Invalid)
			{
				MessageBox.Show("You must select a prompt type.",
					PELNERO_DENTAL_SYSTEMS);
				return;
			}

			// Only ListBox and Combo need responses; other types pass with no values.
			if(promptSetupControl1.Values == null || promptSetupControl1.Values.Length <= 0)
			{
				if(promptSetupControl1.ControlType == EPromptControlTypes.ListBox ||
					promptSetupControl1.ControlType == EPromptControlTypes.Combo)
				{
					MessageBox.Show("You need to add at least one response.",
						PELNERO_DENTAL_SYSTEMS,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			// OkButton has no DialogResult of its own, so each failed check above returns and
			// keeps the dialog open.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
