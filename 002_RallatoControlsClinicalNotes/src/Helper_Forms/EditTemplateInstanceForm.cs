/*
 * A modal dialog that creates a new clinical note template or edits an existing one. Launch builds
 * the form, stores the template it is given (null means a new template), and shows the dialog. The
 * Load handler then copies that template into the note editor, the name box, the category list and
 * the prompt list. OK checks the inputs and writes them back through ApplyFormSettings, which
 * pauses template cache events during the save. The prompt buttons work on the prompt list
 * control, and its PromptChanged event keeps the prompt labels in the note text matched to renamed
 * or removed prompts.
 */
namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Rallato.Controls.ClinicalNotes.Helper_Forms;
	using Rallato.POAssist;
	using Rallato.POAssist.CNSupport;

	public class EditTemplateInstanceForm : System.Windows.Forms.Form {
		private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.ComboBox categoryComboBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private RichEditor richEditor1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private System.Windows.Forms.TextBox textBox2;
		private Infragistics.Win.Misc.UltraButton OkButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private PromptListControl promptListControl1;
		private System.Windows.Forms.TextBox templateNameTextBox;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraButton selectButton;
		private Infragistics.Win.Misc.UltraButton removeButton;
		private Infragistics.Win.Misc.UltraButton moveUp;
		private Infragistics.Win.Misc.UltraButton moveDown;
		private Infragistics.Win.Misc.UltraButton insertPrompt;

		/// <summary>
		/// The template being edited. Null means a new one, and ApplyFormSettings replaces it with
		/// the template it creates, which Launch then returns.
		/// </summary>
		private CNTemplate	m_template = null;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		#region Contructor Methods

		/// <summary>
		/// The form is only built through Launch. The combo box is filled here, before Load runs
		/// Populate, because Populate picks the template's category from these items.
		/// </summary>
		private EditTemplateInstanceForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PopulateComboBox();
			promptListControl1.SelectedItemChanged += new EventHandler(promptListControl1_SelectedItemChanged);
			promptListControl1.PromptChanged += new Rallato.Controls.ClinicalNotes.PromptListControl.PromptChangedHandler(this.promptListControl1_PromptChanged);
		}
		#endregion Contructor Methods
		#region Public Methods

		static public CNTemplate Launch(CNTemplate template) {
			using (EditTemplateInstanceForm form = new EditTemplateInstanceForm()) {
				form.m_template = template;
				// If the dialog ends any way other than OK, the argument comes back unchanged, so
				// a null input yields null.
				return form.ShowDialog() == DialogResult.OK ? form.m_template : template;
			}
		}
		#endregion Public Methods
		#region Private Methods

		private void Populate(CNTemplate template) {
			if (template != null) {
				this.richEditor1.Text = template.DisplayText;
				this.templateNameTextBox.Text = template.Description;

				// If no category matches the template's CategoryId, the combo box keeps index 0,
				// which PopulateComboBox selected.
				foreach(CNCategory category in categoryComboBox.Items) {
					if (template.CategoryId == category.Id) {
						categoryComboBox.SelectedItem = category;
						break;
					}
				}
				this.promptListControl1.Prompts = template.Prompts;
			}
			else {
				// new template
				this.Text = "New Clinical Note Template";
			}
		}

		/// <summary>
		/// Create/Update the template
		/// </summary>
		/// <returns>True if apply succeeded, otherwise false</returns>
		private bool ApplyFormSettings() {
			bool	retVal = false;
			
			// Suppress events until we're done updating the template
			RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
			
			try {
				//temp variable to let us know in the template is a new one or not
				bool newTemplate = false;
				// OkButton_Click has already made sure a category is selected, so the cast's Id
				// can be read. If the later DbUpdate fails, m_template stays set, and the next OK
				// updates it as an existing template instead of creating another one.
				if (null == m_template) {
					m_template = RallatoSysCache.ClinicalNoteTemplates.CreateNewTemplate(templateNameTextBox.Text.Trim(), (categoryComboBox.SelectedItem as CNCategory).Id); 
					newTemplate = true;

				}
				if (null != m_template) {
					m_template.Prompts		= promptListControl1.Prompts;
					m_template.Description = templateNameTextBox.Text;
					CNCategory category = categoryComboBox.SelectedItem as CNCategory;
					// When an existing template moves to another category, it goes after that
					// category's last template: its position becomes GetLastTemplatePosition plus
					// PLACEMENTSPACER, cast to short. A new template keeps the position given by
					// CreateNewTemplate.
					if (category.Id != m_template.CategoryId && !newTemplate) {
						m_template.Position = (short) (category.GetLastTemplatePosition() + CNTemplateArray.PLACEMENTSPACER);
					}
					m_template.CategoryId	= category.Id;
					// Call the rawtext first and then do update stream for regenerateRawtext to work correctly

					m_template.RegenerateRawText(this.richEditor1.Text);
					m_template.ImageIndex = -1;
					DBOpResult result = m_template.DbUpdate();
					
					// Only NoError returns true. Every other result shows a message and returns
					// false, so OkButton_Click leaves the dialog open.
					switch (result.Result) {
						case EDBResult.NoError:
							retVal = true;
							break;
						case EDBResult.MaxTemplatesExceeded:
							MessageBox.Show("You have already added the max number of templates, no new templates may be added without first deleting existing one.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						case EDBResult.TemplateTooLong:
							MessageBox.Show("The Clinical Note Text has too many characters including new lines and prompts.  New lines and prompts are saved as more characters than are displayed for templates.\rPlease modify the Clinical Note Text to use fewer characters.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						// ArgumentError is reported as a failed save, so the dialog stays open.
						case EDBResult.ArgumentError:
						default:
							MessageBox.Show("Unable to save changes to template.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
					}					
				}
			}
			catch (Exception ex) {
				// A thrown exception leaves retVal false, so the dialog stays open and the user is
				// told the save failed.
				System.Console.WriteLine("Error creating/updating template" + ex.Message);
				MessageBox.Show("Unable to save changes to template.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The catch handles every exception, so this line runs after a success, a failed
			// result or a thrown error, and cache events never stay suspended.
			RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();

			return retVal;
		}
		#endregion Private Methods

		private void PopulateComboBox() {
			foreach(CNCategory category in RallatoSysCache.ClinicalNoteTemplates.Categories) {
				categoryComboBox.Items.Add(category);
			}
			// With no categories, nothing is selected and OK stops at the category check.
			if (categoryComboBox.Items.Count > 0) {
				categoryComboBox.SelectedIndex = 0;
			}
		}
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditTemplateInstanceForm));
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.categoryComboBox = new System.Windows.Forms.ComboBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.templateNameTextBox = new System.Windows.Forms.TextBox();
			this.richEditor1 = new RichEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.OkButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.promptListControl1 = new PromptListControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.moveDown = new Infragistics.Win.Misc.UltraButton();
			this.moveUp = new Infragistics.Win.Misc.UltraButton();
			this.removeButton = new Infragistics.Win.Misc.UltraButton();
			this.selectButton = new Infragistics.Win.Misc.UltraButton();
			this.insertPrompt = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 10);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "&Category:";
			// 
			// categoryComboBox
			// 
			this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.categoryComboBox.Location = new System.Drawing.Point(64, 8);
			this.categoryComboBox.MaxDropDownItems = 30;
			this.categoryComboBox.Name = "categoryComboBox";
			this.categoryComboBox.Size = new System.Drawing.Size(144, 21);
			this.categoryComboBox.Sorted = true;
			this.categoryComboBox.TabIndex = 1;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(264, 10);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 24);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "&Template Name:";
			// 
			// templateNameTextBox
			// 
			this.templateNameTextBox.Location = new System.Drawing.Point(376, 8);
			this.templateNameTextBox.MaxLength = 30;
			this.templateNameTextBox.Name = "templateNameTextBox";
			this.templateNameTextBox.Size = new System.Drawing.Size(208, 20);
			this.templateNameTextBox.TabIndex = 3;
			this.templateNameTextBox.Text = "";
			// 
			// richEditor1
			// 
			this.richEditor1.Location = new System.Drawing.Point(8, 56);
			this.richEditor1.MaxLength = 2999;
			this.richEditor1.Name = "richEditor1";
			this.richEditor1.ReadOnly = false;
			this.richEditor1.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}\r\n{\\*\\generator Riched20 5.40.11.2210;}\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n\0";
			this.richEditor1.Size = new System.Drawing.Size(304, 312);
			this.richEditor1.TabIndex = 5;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(8, 40);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(120, 16);
			this.ultraLabel3.TabIndex = 4;
			this.ultraLabel3.Text = "Clincial &Note Text:";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Enabled = false;
			this.ultraLabel4.Location = new System.Drawing.Point(16, 376);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(88, 23);
			this.ultraLabel4.TabIndex = 7;
			this.ultraLabel4.Text = "&Auto Text:";
			this.ultraLabel4.Visible = false;
			// 
			// textBox2
			// 
			this.textBox2.Enabled = false;
			this.textBox2.Location = new System.Drawing.Point(104, 376);
			this.textBox2.Name = "textBox2";
			this.textBox2.TabIndex = 8;
			this.textBox2.Text = "";
			this.textBox2.Visible = false;
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(448, 376);
			this.OkButton.Name = "OkButton";
			this.OkButton.TabIndex = 9;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(536, 376);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// promptListControl1
			// 
			this.promptListControl1.ListingAllPrompts = false;
			this.promptListControl1.Location = new System.Drawing.Point(8, 24);
			this.promptListControl1.Name = "promptListControl1";
			this.promptListControl1.Prompts = new Rallato.POAssist.CNSupport.CNPrompt[0];
			this.promptListControl1.SelectedItem = null;
			this.promptListControl1.Size = new System.Drawing.Size(160, 248);
			this.promptListControl1.TabIndex = 6;
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.moveDown);
			this.ultraGroupBox1.Controls.Add(this.moveUp);
			this.ultraGroupBox1.Controls.Add(this.removeButton);
			this.ultraGroupBox1.Controls.Add(this.promptListControl1);
			this.ultraGroupBox1.Controls.Add(this.selectButton);
			this.ultraGroupBox1.Location = new System.Drawing.Point(328, 56);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(272, 280);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 11;
			this.ultraGroupBox1.Text = "Clincal Note &Prompts";
			// 
			// moveDown
			// 
			this.moveDown.Enabled = false;
			this.moveDown.Location = new System.Drawing.Point(176, 152);
			this.moveDown.Name = "moveDown";
			this.moveDown.Size = new System.Drawing.Size(88, 23);
			this.moveDown.TabIndex = 15;
			this.moveDown.Text = "Move &Down";
			this.moveDown.Click += new System.EventHandler(this.move_Click);
			// 
			// moveUp
			// 
			this.moveUp.Enabled = false;
			this.moveUp.Location = new System.Drawing.Point(176, 120);
			this.moveUp.Name = "moveUp";
			this.moveUp.Size = new System.Drawing.Size(88, 23);
			this.moveUp.TabIndex = 14;
			this.moveUp.Text = "Move &Up";
			this.moveUp.Click += new System.EventHandler(this.move_Click);
			// 
			// removeButton
			// 
			this.removeButton.Enabled = false;
			this.removeButton.Location = new System.Drawing.Point(176, 64);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(88, 23);
			this.removeButton.TabIndex = 13;
			this.removeButton.Text = "&Remove";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// selectButton
			// 
			this.selectButton.Location = new System.Drawing.Point(176, 32);
			this.selectButton.Name = "selectButton";
			this.selectButton.Size = new System.Drawing.Size(88, 23);
			this.selectButton.TabIndex = 12;
			this.selectButton.Text = "&Select/Setup...";
			this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
			// 
			// insertPrompt
			// 
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			this.insertPrompt.Appearance = appearance1;
			this.insertPrompt.Enabled = false;
			this.insertPrompt.Location = new System.Drawing.Point(328, 344);
			this.insertPrompt.Name = "insertPrompt";
			this.insertPrompt.Size = new System.Drawing.Size(136, 23);
			this.insertPrompt.TabIndex = 16;
			this.insertPrompt.Text = "&Insert Prompt in Text";
			this.insertPrompt.Click += new System.EventHandler(this.insertPrompt_Click);
			// 
			// EditTemplateInstanceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(618, 408);
			this.ControlBox = false;
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.templateNameTextBox);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.richEditor1);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.categoryComboBox);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.insertPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "EditTemplateInstanceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Clinical Note Template";
			this.Load += new System.EventHandler(this.EditTemplateInstanceForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void move_Click(object sender, System.EventArgs e) {
			// Both move buttons share this handler. The moveUp sender passes true, and moveDown
			// passes false.
			this.promptListControl1.MoveSelectedItem(sender == this.moveUp);
		}

		private void removeButton_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show("Are you sure you want to remove the selected prompt from this Clinical Note Template?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				this.promptListControl1.RemoveSelectedItem();
			}
		}

		private void selectButton_Click(object sender, System.EventArgs e) {
			// The prompt setup dialog opens with the current selection, which may be null. A
			// non-null result is added to the list and made the selected item.
			CNPrompt prompt = SetupPromptsForm.Launch(this.promptListControl1.SelectedItem);
			if (null != prompt) {
				this.promptListControl1.AddPrompt(prompt);
				this.promptListControl1.SelectedItem = prompt;
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void OkButton_Click(object sender, System.EventArgs e) {
			// The trimmed name is written back before the checks, so a name of only spaces, such
			// as "   ", becomes "" and fails the length check.
			this.templateNameTextBox.Text = this.templateNameTextBox.Text.Trim();

			if (-1 == this.categoryComboBox.SelectedIndex) {
				MessageBox.Show("You must select a template category");
				this.categoryComboBox.Focus();
				return;
			}
			if (this.templateNameTextBox.Text.Length == 0) {
				MessageBox.Show("You must enter a template name");
				this.templateNameTextBox.Focus();
				return;
			}
			// The dialog closes with OK only after the save succeeds. Otherwise it stays open so
			// the user can correct the input.
			if (ApplyFormSettings()) {
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void promptListControl1_SelectedItemChanged(object sender, System.EventArgs e) {
			int index = this.promptListControl1.SelectedItemIndex;
			if (-1 != index){
				// With three prompts and index 2 selected, Move Up is enabled and Move Down is
				// disabled, because 3 < 3 is false. Index 0 disables Move Up.
				this.moveUp.Enabled = 0 != index;
				this.moveDown.Enabled = index + 1 < this.promptListControl1.Prompts.Length;
				this.removeButton.Enabled = true;
				this.insertPrompt.Enabled = true;
			}
			else {
				this.moveUp.Enabled = false;
				this.moveDown.Enabled = false;
				this.removeButton.Enabled = false;
				this.insertPrompt.Enabled = false;
			}
		}

		private void insertPrompt_Click(object sender, System.EventArgs e) {
			CNPrompt prompt = this.promptListControl1.SelectedItem;
			if (null != prompt) {
				this.richEditor1.InsertString(CNTemplate.GeneratePromptLabel(prompt));
				this.richEditor1.Focus();
			}
		}

		private void promptListControl1_PromptChanged(CNPrompt prompt, EPOAEventSpecifics reason) {
			switch(reason) {
				case EPOAEventSpecifics.ItemRemoved:
					// Every occurrence of the removed prompt's label is taken out of the note
					// text.
					this.richEditor1.Text = this.richEditor1.Text.Replace(CNTemplate.GeneratePromptLabel(prompt), "");
					break;
				case EPOAEventSpecifics.ItemUpdated:
					// A rename swaps the old label for the new one across the whole text. This
					// happens only when the description actually changed.
					if (prompt.PreviousDescription != prompt.Description) {
						this.richEditor1.Text = this.richEditor1.Text.Replace(
							CNTemplate.GeneratePreviousPrompLabel(prompt), 
							CNTemplate.GeneratePromptLabel(prompt));
					}
					break;
			}
		}

		private void EditTemplateInstanceForm_Load(object sender, System.EventArgs e) {
			// Populate runs here and not in the constructor, because Launch sets m_template only
			// after the constructor has run.
			this.Populate(this.m_template);
		}
	}
}
