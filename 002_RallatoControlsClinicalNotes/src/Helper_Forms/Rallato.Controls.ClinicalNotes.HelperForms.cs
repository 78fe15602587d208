/*
 * Shows a modal dialog for managing clinical note templates, with a template list control on the
 * left and buttons that create, edit, delete or reorder the selected template or open category
 * setup. The constructor is private, so callers go through Launch, which builds the form, shows it
 * modally and disposes it afterwards. On load the form centres itself on the mouse pointer. Every
 * handler works on the template currently selected in the list. Button enablement is recomputed by
 * UpdateButtonStates whenever the list's active item changes and again after each reorder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Rallato.Controls.ClinicalNotes;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    /// <summary>
    ///  This form is used to edit and create the clinical notes templates
    /// </summary>
	public class EditTemplateForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption passed to every message box this form shows.
		/// </summary>
		const string PELNERO_DENTAL_SYSTEMS = "Brightsmile Practice Suite";
		private CNTemplateListControl CNTemplate1;
        private UltraButton editButton;
        private UltraButton deleteButton;
        private UltraButton moveUpButton;
        private UltraButton moveDownButton;
        private UltraButton ImportTemplateButton;
        private UltraButton ExportTemplateButton;
        private UltraButton ultraButton9;
        private UltraButton newTemplateButton;
        private UltraButton setupCategoryButton;
		private System.ComponentModel.Container components = null;

        private EditTemplateForm()
		{
			InitializeComponent();
			
			// Hides the list control's own setup button; categories are reached here through
			// setupCategoryButton instead.
			CNTemplate1.HideSetupButton();
			// Hooked after InitializeComponent so the list control exists; each selection change
			// feeds UpdateButtonStates.
			CNTemplate1.ActiveItemChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler(this.CNTemplate1_ActiveItemChanged);
		}

        public static void Launch()
        {
            // The using block disposes the form once ShowDialog returns, which happens when the
            // Close button (DialogResult OK) is pressed.
            using (EditTemplateForm dialog = new EditTemplateForm())
                dialog.ShowDialog();
        }

		/// <summary>
		/// Centres the form on the given screen point and clamps it to the primary screen's working
		/// area, e.g. Height 430 and pointer Y 700 on a 768-high area gives 485, whose bottom 915
		/// overflows, so Y becomes 768 - 430 - 1 = 337.
		/// </summary>
		private void RepositionForm(Point mousePos)
		{
			Point newLoc = Location;
			// Y position
			newLoc.Y = mousePos.Y - (Height / 2);
			// A negative position, as when the pointer is near the top or left edge, is pinned to
			// 0.
			if(newLoc.Y < 0)
				newLoc.Y = 0;
			else if(newLoc.Y + Height > Screen.PrimaryScreen.WorkingArea.Height)
				newLoc.Y = Screen.PrimaryScreen.WorkingArea.Height - Height - 1;
			// X position
			newLoc.X = mousePos.X - (Width / 2);
			if(newLoc.X < 0)
				newLoc.X = 0;
			else if(newLoc.X + Width > Screen.PrimaryScreen.WorkingArea.Width)
				newLoc.X = Screen.PrimaryScreen.WorkingArea.Width - Width - 1;
			// use new location
			Location = newLoc;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.CNTemplate1 = new CNTemplateListControl();
            this.editButton = new Infragistics.Win.Misc.UltraButton();
            this.deleteButton = new Infragistics.Win.Misc.UltraButton();
            this.moveUpButton = new Infragistics.Win.Misc.UltraButton();
            this.moveDownButton = new Infragistics.Win.Misc.UltraButton();
            this.ImportTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.ExportTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton9 = new Infragistics.Win.Misc.UltraButton();
            this.newTemplateButton = new Infragistics.Win.Misc.UltraButton();
            this.setupCategoryButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // CNTemplate1
            // 
            this.CNTemplate1.AutoScroll = true;
            this.CNTemplate1.Location = new System.Drawing.Point(8, 8);
            this.CNTemplate1.Name = "CNTemplate1";
            this.CNTemplate1.SelectedTemplate = null;
            this.CNTemplate1.Size = new System.Drawing.Size(232, 384);
            this.CNTemplate1.TabIndex = 0;
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(248, 40);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(136, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "&Edit Template...";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(248, 72);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(136, 23);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "De&lete Template";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(248, 168);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(136, 23);
            this.moveUpButton.TabIndex = 5;
            this.moveUpButton.Text = "Move &Up";
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(248, 200);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(136, 23);
            this.moveDownButton.TabIndex = 6;
            this.moveDownButton.Text = "Move D&own";
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // ImportTemplateButton
            // 
            this.ImportTemplateButton.Enabled = false;
            this.ImportTemplateButton.Location = new System.Drawing.Point(248, 296);
            this.ImportTemplateButton.Name = "ImportTemplateButton";
            this.ImportTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.ImportTemplateButton.TabIndex = 7;
            this.ImportTemplateButton.Text = "&Import Template...";
            this.ImportTemplateButton.Visible = false;
            this.ImportTemplateButton.Click += new System.EventHandler(this.ImportTemplateButton_Click);
            // 
            // ExportTemplateButton
            // 
            this.ExportTemplateButton.Enabled = false;
            this.ExportTemplateButton.Location = new System.Drawing.Point(248, 328);
            this.ExportTemplateButton.Name = "ExportTemplateButton";
            this.ExportTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.ExportTemplateButton.TabIndex = 8;
            this.ExportTemplateButton.Text = "E&xport Template...";
            this.ExportTemplateButton.Visible = false;
            this.ExportTemplateButton.Click += new System.EventHandler(this.ExportTemplateButton_Click);
            // 
            // ultraButton9
            // 
            this.ultraButton9.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButton9.Location = new System.Drawing.Point(304, 368);
            this.ultraButton9.Name = "ultraButton9";
            this.ultraButton9.Size = new System.Drawing.Size(72, 23);
            this.ultraButton9.TabIndex = 9;
            this.ultraButton9.Text = "Close";
            // 
            // newTemplateButton
            // 
            this.newTemplateButton.Location = new System.Drawing.Point(248, 8);
            this.newTemplateButton.Name = "newTemplateButton";
            this.newTemplateButton.Size = new System.Drawing.Size(136, 23);
            this.newTemplateButton.TabIndex = 10;
            this.newTemplateButton.Text = "Ne&w Template...";
            this.newTemplateButton.Click += new System.EventHandler(this.newTemplateButton_Click_1);
            // 
            // setupCategoryButton
            // 
            this.setupCategoryButton.Location = new System.Drawing.Point(248, 104);
            this.setupCategoryButton.Name = "setupCategoryButton";
            this.setupCategoryButton.Size = new System.Drawing.Size(136, 23);
            this.setupCategoryButton.TabIndex = 11;
            this.setupCategoryButton.Text = "&Setup Categories...";
            this.setupCategoryButton.Click += new System.EventHandler(this.setupCategoryButton_Click);
            // 
            // EditTemplateForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 400);
            this.ControlBox = false;
            this.Controls.Add(this.setupCategoryButton);
            this.Controls.Add(this.newTemplateButton);
            this.Controls.Add(this.ultraButton9);
            this.Controls.Add(this.ExportTemplateButton);
            this.Controls.Add(this.ImportTemplateButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.CNTemplate1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTemplateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Templates";
            this.Load += new System.EventHandler(this.EditTemplateForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void EditTemplateForm_Load(object sender, System.EventArgs e)
		{
			// Cursor.Position is in screen coordinates, matching Location.
			RepositionForm(Cursor.Position);
		}

		private void newTemplateButton_Click(object sender, System.EventArgs e)
		{
			EditTemplateInstanceForm.Launch(null);
		}

		private void editButton_Click(object sender, System.EventArgs e)
		{
			CNTemplate template = CNTemplate1.SelectedTemplate;
			// Editing needs a selection; without one the user is told and nothing opens.
			if(template == null)
			{
				MessageBox.Show("You must select a Template first", PELNERO_DENTAL_SYSTEMS);
				return;
			}

			EditTemplateInstanceForm.Launch(template);
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			CNTemplate template = CNTemplate1.SelectedTemplate;
			if(template == null)
			{
				MessageBox.Show("No template is currenlty selected.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				if(MessageBox.Show("Are you sure you wish to delete the selected clinical note template?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The template's own database delete is attempted only after the user
					// confirms; any result other than Success is reported.
					if(template.DbDelete().Result != EDBResult.Success)
					{
						MessageBox.Show("The template could not be deleted.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}

		private void moveUpButton_Click(object sender, System.EventArgs e)
		{
			CNTemplate template = CNTemplate1.SelectedTemplate;
			CNCategory category = CNTemplate1.SelectedCategory;
			if(template != null && category != null)
			{
				category.MoveTemplateUp(template);
				// Reselecting keeps the moved template highlighted, and the buttons are recomputed
				// because it may now be first or last in its category.
				CNTemplate1.SelectedTemplate = template;
                UpdateButtonStates(template);
			}
		}

		private void moveDownButton_Click(object sender, System.EventArgs e)
		{
			CNTemplate template = CNTemplate1.SelectedTemplate;
			CNCategory category = CNTemplate1.SelectedCategory;
			if(template != null && category != null)
			{
				category.MoveTemplateDown(template);
				CNTemplate1.SelectedTemplate = template;
                UpdateButtonStates(template);
			}
		}

		private void ImportTemplateButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Not yet impelemented", PELNERO_DENTAL_SYSTEMS);
		}

		private void ExportTemplateButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Not yet impelemented", PELNERO_DENTAL_SYSTEMS);
		}

		private void setupCategoryButton_Click(object sender, System.EventArgs e)
		{
            SetupCategoryForm.Launch();
		}

		private void newTemplateButton_Click_1(object sender, System.EventArgs e)
		{
			CNTemplate currentTemplate = CNTemplate1.SelectedTemplate;
			// The selection is captured before the editor opens; a null result skips both the
			// placement and the reselection.
			CNTemplate newTemplate = EditTemplateInstanceForm.Launch(null);
			if(newTemplate != null && currentTemplate != null)
			{
				// A new template is placed directly after the previously selected one only when
				// both share a category, e.g. created in category 3 while a category 3 template is
				// selected.
				if(newTemplate.CategoryId == currentTemplate.CategoryId)
				{
					newTemplate.Category.MoveTemplateAfter(newTemplate, currentTemplate);
				}
			}
			if(newTemplate != null)
				CNTemplate1.SelectedTemplate = newTemplate;
		}

		private void CNTemplate1_ActiveItemChanged(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
			// A null item means nothing is active, so all selection buttons are disabled.
			if(e.Item == null)
			{
                UpdateButtonStates(null);
				return;
			}
            // The item's Tag is cast to CNTemplate; a Tag of another type would throw here.
            UpdateButtonStates((CNTemplate)e.Item.Tag);
		}

        private void UpdateButtonStates(CNTemplate selectedTemplate)
        {
            if (selectedTemplate != null)
            {
                CNCategory category = selectedTemplate.Category;
                deleteButton.Enabled = true;
                editButton.Enabled = true;
                // The first template cannot move up and the last cannot move down; a category's
                // only template disables both.
                moveUpButton.Enabled = !category.IsFirstTemplate(selectedTemplate);
                moveDownButton.Enabled = !category.IsLastTemplate(selectedTemplate);
            }
            else
            {
                deleteButton.Enabled = false;
                editButton.Enabled = false;
                moveDownButton.Enabled = false;
                moveUpButton.Enabled = false;
            }
        }
 	}
}
