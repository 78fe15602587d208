/*
 * A modal dialog lists all clinical-note prompts from the shared cache and lets the user create,
 * edit or delete one. It returns the prompt that is selected when the user closes it with OK.
 * Launch builds the form, calls Populate to fill the list and preselect a prompt, shows the
 * dialog, and reads the selection before the form is disposed. New and Edit both open
 * EditPromptForm, and Delete calls the prompt's DbDelete.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms {
/// <summary>
/// Summary description for SetupPromptsForm.
/// </summary>
public class SetupPromptsForm : System.Windows.Forms.Form {
	#region Member Attributes

	private PromptListControl PromptListControl1;
	private Infragistics.Win.Misc.UltraButton OkButton;
	private Infragistics.Win.Misc.UltraButton cancelButton;
	private Infragistics.Win.Misc.UltraButton newButton;
	private Infragistics.Win.Misc.UltraButton deleteButton;
	private Infragistics.Win.Misc.UltraButton editButton;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// Caption used for every message box this form shows.
	/// </summary>
	public const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
	#endregion
	#region Public Interface

	private SetupPromptsForm() {
		InitializeComponent();
		// Subscribed before Launch calls Populate, so a selection made there can update the Edit
		// and Delete buttons.
		this.PromptListControl1.SelectedItemChanged += new EventHandler(PromptListControl1_SelectedItemChanged);
	}

	/// <summary>
	/// Returns null when the dialog is cancelled. Otherwise it returns the control's SelectedItem,
	/// which can itself be null. The result is read inside the using block, before disposal.
	/// </summary>
	public static CNPrompt Launch(CNPrompt defaultSelection) {
		using(SetupPromptsForm setup = new SetupPromptsForm()) {
			CNPrompt result = null;
			setup.Populate(defaultSelection);
			if(setup.ShowDialog()==DialogResult.OK) {
				result=setup.PromptListControl1.SelectedItem;
			}
			return result;
		}
	}

	#endregion
	#region Private Methods
	
	/// <summary>
	/// New is disabled when the cache already holds MAX_ALLOWED_PROMPTS or more; this check is made
	/// only here.
	/// </summary>
	private void Populate(POAssist.CNSupport.CNPrompt defaultSelection) {
		this.PromptListControl1.Prompts = POAssist.RallatoSysCache.ClinicalNoteTemplates.Prompts;
		this.PromptListControl1.ListingAllPrompts = true;
		if(POAssist.RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= POAssist.CNSupport.CNPrompt.MAX_ALLOWED_PROMPTS)
			this.newButton.Enabled = false;
		this.PromptListControl1.SelectedItem = defaultSelection;
	}
	#endregion
	///<summary>Releases the resources used by the Form.</summary>
	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.PromptListControl1 = new PromptListControl();
		this.OkButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelButton = new Infragistics.Win.Misc.UltraButton();
		this.newButton = new Infragistics.Win.Misc.UltraButton();
		this.deleteButton = new Infragistics.Win.Misc.UltraButton();
		this.editButton = new Infragistics.Win.Misc.UltraButton();
		this.SuspendLayout();
		// 
		// PromptListControl1
		// 
		this.PromptListControl1.Prompts = new POAssist.CNSupport.CNPrompt[0];
		this.PromptListControl1.ListingAllPrompts = false;
		this.PromptListControl1.Location = new System.Drawing.Point(8, 8);
		this.PromptListControl1.Name = "PromptListControl1";
		this.PromptListControl1.SelectedItem = null;
		this.PromptListControl1.Size = new System.Drawing.Size(176, 296);
		this.PromptListControl1.TabIndex = 0;
		// 
		// OkButton
		// 
		this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.OkButton.Location = new System.Drawing.Point(120, 312);
		this.OkButton.Name = "OkButton";
		this.OkButton.TabIndex = 4;
		this.OkButton.Text = "OK";
		// 
		// cancelButton
		// 
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(208, 312);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.TabIndex = 5;
		this.cancelButton.Text = "Cancel";
		// 
		// newButton
		// 
		this.newButton.Location = new System.Drawing.Point(192, 16);
		this.newButton.Name = "newButton";
		this.newButton.Size = new System.Drawing.Size(88, 23);
		this.newButton.TabIndex = 1;
		this.newButton.Text = "&New...";
		this.newButton.Click += new System.EventHandler(this.newButton_Click);
		// 
		// deleteButton
		// 
		this.deleteButton.Enabled = false;
		this.deleteButton.Location = new System.Drawing.Point(192, 80);
		this.deleteButton.Name = "deleteButton";
		this.deleteButton.Size = new System.Drawing.Size(88, 23);
		this.deleteButton.TabIndex = 3;
		this.deleteButton.Text = "&Delete";
		this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
		// 
		// editButton
		// 
		this.editButton.Enabled = false;
		this.editButton.Location = new System.Drawing.Point(192, 48);
		this.editButton.Name = "editButton";
		this.editButton.Size = new System.Drawing.Size(88, 23);
		this.editButton.TabIndex = 2;
		this.editButton.Text = "&Edit...";
		this.editButton.Click += new System.EventHandler(this.editButton_Click);
		// 
		// SetupPromptsForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(290, 344);
		this.ControlBox = false;
		this.Controls.Add(this.editButton);
		this.Controls.Add(this.deleteButton);
		this.Controls.Add(this.newButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.OkButton);
		this.Controls.Add(this.PromptListControl1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.Name = "SetupPromptsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Select/Setup Clinical Note Prompts";
		this.Activated += new System.EventHandler(this.SetupPromptsForm_Activated);
		this.ResumeLayout(false);
	}
	#endregion

	private void newButton_Click(object sender, System.EventArgs e) {
		// Passing null asks EditPromptForm for a new prompt. A null result means nothing was
		// created, so the selection is left unchanged.
		POAssist.CNSupport.CNPrompt newPrompt = EditPromptForm.Launch(null);
		if(newPrompt != null)
			this.PromptListControl1.SelectedItem = newPrompt;
	}

	private void editButton_Click(object sender, System.EventArgs e) {
		if(this.PromptListControl1.ItemIsSelected()) {
			// Edits the selected prompt in place; the returned prompt is not used.
			EditPromptForm.Launch(this.PromptListControl1.SelectedItem);
		}
		else {
			MessageBox.Show("You must select an item first", PELNERO_DENTAL_SYSTEMS);
		}
	}

	private void deleteButton_Click(object sender, System.EventArgs e) {
		POAssist.CNSupport.CNPrompt prompt = this.PromptListControl1.SelectedItem;
		if(prompt == null) {
			MessageBox.Show("You must select an item first", PELNERO_DENTAL_SYSTEMS);
			return;
		}
		// A prompt used by any template cannot be deleted; the message lists each such template's
		// description on its own line.
		if(POAssist.RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(prompt).Length > 0) {
			string message = "The prompt may not be deleted because it is currently in use in the following templates:\r\n";
			foreach(POAssist.CNSupport.CNTemplate template in POAssist.RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(prompt)) {
				message += "\"" + template.Description + "\"\r\n";
			}
			
			MessageBox.Show(message, PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		else {
			if(MessageBox.Show("Are You sure you want to delete the selected prompt?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				if(prompt.DbDelete().Result != POAssist.EDBResult.Succeeded) {
					MessageBox.Show("There was an error deleteing the prompt.", PELNERO_DENTAL_SYSTEMS);
				}
			}
		}
	}

	private void PromptListControl1_SelectedItemChanged(object sender, System.EventArgs e) {
		bool state = this.PromptListControl1.ItemIsSelected();
		this.deleteButton.Enabled = state;
		this.editButton.Enabled = state;
	}

	private void SetupPromptsForm_Activated(object sender, System.EventArgs e) {
		// Activated fires each time the form regains focus, including after EditPromptForm closes,
		// so the selected prompt is scrolled back into view.
		this.PromptListControl1.InsureSelectionVisible();
	}
}
}
