/*
 * A modal dialog lists the clinical-note template categories held in the shared cache and lets the
 * user add, rename, delete and reorder them. The buttons never edit the list box themselves. They
 * call into the cache or a category's own database methods, and the list box is updated only when
 * the cache raises InfoChangedEvent. The form subscribes in Load and unsubscribes in Dispose.
 * Renaming overlays a hidden text box on the selected row; its Validating handler saves the new
 * name and its Validated handler hides it again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms {
/// <summary>
/// Summary description for SetupCategoryForm.
/// </summary>
public class SetupCategoryForm : System.Windows.Forms.Form {
	private System.Windows.Forms.ListBox categoryListBox;
	private Infragistics.Win.Misc.UltraButton newCategoryButton;
	private Infragistics.Win.Misc.UltraButton renameCategoryButton;
	private Infragistics.Win.Misc.UltraButton deleteCategoryButton;
	private Infragistics.Win.Misc.UltraButton closeButton;
	private System.Windows.Forms.TextBox renameEditBox;
	private Infragistics.Win.Misc.UltraButton moveUpButton;
	private Infragistics.Win.Misc.UltraButton moveDownButton;
	/// <summary>
	/// Caption used for every message box this form shows.
	/// </summary>
	private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Private, so Launch is the only way to open the form.
	/// </summary>
	private SetupCategoryForm() {
		InitializeComponent();
	}
	/// <summary>
	/// Method to launch the Form
	/// </summary>
	public static void Launch() {
		// The using block disposes the form once the dialog closes, and disposal is where the
		// cache subscription is removed.
		using(SetupCategoryForm setup = new SetupCategoryForm()) {
			setup.ShowDialog();
		}
	}
	///<summary>Releases the resources used by the Form.</summary>
	protected override void Dispose(bool disposing) {
		if(disposing) {
			// Unsubscribing stops the cache from keeping a reference to a closed form and calling
			// its handler against disposed controls.
			POAssist.RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent -= new POAssist.InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
		}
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
		this.categoryListBox = new System.Windows.Forms.ListBox();
		this.newCategoryButton = new Infragistics.Win.Misc.UltraButton();
		this.renameCategoryButton = new Infragistics.Win.Misc.UltraButton();
		this.deleteCategoryButton = new Infragistics.Win.Misc.UltraButton();
		this.closeButton = new Infragistics.Win.Misc.UltraButton();
		this.renameEditBox = new System.Windows.Forms.TextBox();
		this.moveUpButton = new Infragistics.Win.Misc.UltraButton();
		this.moveDownButton = new Infragistics.Win.Misc.UltraButton();
		this.SuspendLayout();
		// 
		// categoryListBox
		// 
		this.categoryListBox.Location = new System.Drawing.Point(16, 16);
		this.categoryListBox.Name = "categoryListBox";
		this.categoryListBox.Size = new System.Drawing.Size(168, 329);
		this.categoryListBox.TabIndex = 0;
		this.categoryListBox.SelectedIndexChanged += new System.EventHandler(this.categoryListBox_SelectedIndexChanged);
		// 
		// newCategoryButton
		// 
		this.newCategoryButton.Location = new System.Drawing.Point(192, 16);
		this.newCategoryButton.Name = "newCategoryButton";
		this.newCategoryButton.Size = new System.Drawing.Size(112, 23);
		this.newCategoryButton.TabIndex = 1;
		this.newCategoryButton.Text = "&New Category";
		this.newCategoryButton.Click += new System.EventHandler(this.newCategoryButton_Click);
		// 
		// renameCategoryButton
		// 
		this.renameCategoryButton.Enabled = false;
		this.renameCategoryButton.Location = new System.Drawing.Point(192, 48);
		this.renameCategoryButton.Name = "renameCategoryButton";
		this.renameCategoryButton.Size = new System.Drawing.Size(112, 23);
		this.renameCategoryButton.TabIndex = 2;
		this.renameCategoryButton.Text = "&Rename Category";
		this.renameCategoryButton.Click += new System.EventHandler(this.renameCategoryButton_Click);
		// 
		// deleteCategoryButton
		// 
		this.deleteCategoryButton.Enabled = false;
		this.deleteCategoryButton.Location = new System.Drawing.Point(192, 80);
		this.deleteCategoryButton.Name = "deleteCategoryButton";
		this.deleteCategoryButton.Size = new System.Drawing.Size(112, 23);
		this.deleteCategoryButton.TabIndex = 3;
		this.deleteCategoryButton.Text = "&Delete Category";
		this.deleteCategoryButton.Click += new System.EventHandler(this.deleteCategoryButton_Click);
		// 
		// closeButton
		// 
		this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.closeButton.Location = new System.Drawing.Point(232, 328);
		this.closeButton.Name = "closeButton";
		this.closeButton.TabIndex = 4;
		this.closeButton.Text = "Close";
		// 
		// renameEditBox
		// 
		this.renameEditBox.Enabled = false;
		this.renameEditBox.Location = new System.Drawing.Point(200, 240);
		this.renameEditBox.MaxLength = 40;
		this.renameEditBox.Name = "renameEditBox";
		this.renameEditBox.TabIndex = 5;
		this.renameEditBox.Text = "... rename ...";
		this.renameEditBox.Visible = false;
		this.renameEditBox.Validating += new System.ComponentModel.CancelEventHandler(this.renameEditBox_Validating);
		this.renameEditBox.Validated += new System.EventHandler(this.renameEditBox_Validated);
		// 
		// moveUpButton
		// 
		this.moveUpButton.Enabled = false;
		this.moveUpButton.Location = new System.Drawing.Point(192, 144);
		this.moveUpButton.Name = "moveUpButton";
		this.moveUpButton.Size = new System.Drawing.Size(112, 23);
		this.moveUpButton.TabIndex = 6;
		this.moveUpButton.Text = "Move &Up";
		this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
		// 
		// moveDownButton
		// 
		this.moveDownButton.Enabled = false;
		this.moveDownButton.Location = new System.Drawing.Point(192, 176);
		this.moveDownButton.Name = "moveDownButton";
		this.moveDownButton.Size = new System.Drawing.Size(112, 23);
		this.moveDownButton.TabIndex = 7;
		this.moveDownButton.Text = "&Move Down";
		this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
		// 
		// SetupCategoryForm
		// 
		this.AcceptButton = this.closeButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(312, 358);
		this.ControlBox = false;
		this.Controls.Add(this.moveDownButton);
		this.Controls.Add(this.moveUpButton);
		this.Controls.Add(this.renameEditBox);
		this.Controls.Add(this.closeButton);
		this.Controls.Add(this.deleteCategoryButton);
		this.Controls.Add(this.renameCategoryButton);
		this.Controls.Add(this.newCategoryButton);
		this.Controls.Add(this.categoryListBox);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SetupCategoryForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Setup Categories";
		this.Load += new System.EventHandler(this.SetupCategoryForm_Load);
		this.ResumeLayout(false);
	}
	#endregion

	#region utility methods
	/// <summary>
	/// Each category is added through AddItem rather than in bulk, so the list is ordered by
	/// Position whatever order the cache returns them in.
	/// </summary>
	private void Populate() {
		categoryListBox.Items.Clear();
		foreach(POAssist.CNSupport.CNCategory cat in POAssist.RallatoSysCache.ClinicalNoteTemplates.Categories) {
			AddItem(cat);
		}
	}
	/// <summary>
	/// Does an insertion sort by Position and places the new item before the first item with a
	/// greater Position. For example, with positions 1, 3, 5, a category at 4 stops the scan at
	/// index 2 and gives 1, 3, 4, 5. An equal Position goes after the existing item, and if no item
	/// is greater, index reaches Count and the item is appended.
	/// </summary>
	private void AddItem(POAssist.CNSupport.CNCategory category) {
		int index = -1;
		while((++index) < this.categoryListBox.Items.Count) {
			if(((POAssist.CNSupport.CNCategory) this.categoryListBox.Items[index]).Position > category.Position) break;
		}
		this.categoryListBox.Items.Insert(index, category);
		this.newCategoryButton.Enabled = this.categoryListBox.Items.Count < POAssist.CNSupport.CNCategory.MAX_ALLOWED_CATEGORIES;
	}

	private POAssist.CNSupport.CNCategory SelectedCategory {
		get { return ((POAssist.CNSupport.CNCategory) this.categoryListBox.SelectedItem); }
		set { this.categoryListBox.SelectedItem = value; }
	}
	#endregion

	private void renameCategoryButton_Click(object sender, System.EventArgs e) {
		RenameCategory();
	}

	/// <summary>
	/// Reparents the edit box onto the list box so that GetItemRectangle coordinates can be used
	/// directly to place it over the selected row. Focusing it means that leaving the box raises
	/// Validating, which commits the rename.
	/// </summary>
	private void RenameCategory() {
		int selectedIndex = this.categoryListBox.SelectedIndex;
		if(selectedIndex >= 0) {
			this.renameEditBox.Parent = this.categoryListBox;
			this.renameEditBox.Location = this.categoryListBox.GetItemRectangle(selectedIndex).Location;
			this.renameEditBox.Width = this.categoryListBox.GetItemRectangle(selectedIndex).Width;
			this.renameEditBox.Text = this.categoryListBox.SelectedItem.ToString();
			this.renameEditBox.SelectionStart = 0;
			this.renameEditBox.SelectionLength = this.categoryListBox.Width;
			this.renameEditBox.Enabled = true;
			this.renameEditBox.Visible = true;
			this.renameEditBox.Focus();
		}
	}

	/// <summary>
	/// Picks the first free name: if "New Category" exists it tries "New Category[1]", then "[2]",
	/// and so on. With "New Category" and "New Category[1]" taken, the result is "New Category[2]".
	/// </summary>
	private void newCategoryButton_Click(object sender, System.EventArgs e) {
		string defaultCategoryName = "New Category";
		if(POAssist.RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(defaultCategoryName)) {
			string newName;
			int count = 0;
			do {
				newName = defaultCategoryName + "[" + (++count).ToString() + "]";
			} while(POAssist.RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(newName));
			defaultCategoryName = newName;
		}
		POAssist.RallatoSysCache.ClinicalNoteTemplates.CreateNewCategory(defaultCategoryName);
		// The editor opens on whatever is selected. The new category is selected here only if the
		// cache's RECORDWASSAVED notification has already run the handler below.
		RenameCategory();
	}

	/// <summary>
	/// Only a category with no templates can be deleted. On success the row is removed by the
	/// RECORDWASDELETED notification, not here.
	/// </summary>
	private void deleteCategoryButton_Click(object sender, System.EventArgs e) {
		POAssist.CNSupport.CNCategory cat = SelectedCategory;
		if(cat == null) return;
		if(cat.Templates.Length > 0) {
			MessageBox.Show("The selected Category is not empty.\r\nOnly a Category that contains no Templates can be deleted.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}

		if(MessageBox.Show("Are you sure you wish to delete the selected Category?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			if(cat.DbDelete().Result != POAssist.EDBResult.Succeeded) {
				MessageBox.Show("Error Unable to delete the template category", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}

	private void SetupCategoryForm_Load(object sender, System.EventArgs e) {
		Populate();
		POAssist.RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent += new POAssist.InfoChanged(ClinicalNoteTemplates_InfoChangedEvent);
	}

	/// <summary>
	/// Rename and Delete need a selection; Move Up and Move Down also depend on the cache reporting
	/// the category as not first or not last.
	/// </summary>
	private void categoryListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
		POAssist.CNSupport.CNCategory cat = SelectedCategory;
		if(cat == null) {
			this.renameCategoryButton.Enabled = false;
			this.deleteCategoryButton.Enabled = false;
			this.moveDownButton.Enabled = false;
			this.moveUpButton.Enabled = false;
		}
		else {
			this.renameCategoryButton.Enabled = true;
			this.deleteCategoryButton.Enabled = true;
			this.moveDownButton.Enabled = !POAssist.RallatoSysCache.ClinicalNoteTemplates.IsLastCategory(cat);
			this.moveUpButton.Enabled = !POAssist.RallatoSysCache.ClinicalNoteTemplates.IsFirstCategory(cat);
		}
	}

	/// <summary>
	/// A saved category is inserted in sorted order and selected. Deleted categories are removed,
	/// and New is re-enabled once the count drops below the maximum. Any other reason or specifics
	/// falls through to a full rebuild.
	/// </summary>
	private void ClinicalNoteTemplates_InfoChangedEvent(object changedObject, POAssist.POAEventArgs e) {
		if(e.Reason == POAssist.EInfoChangedReason.Notification) {
			switch(e.Specifics) {
				case POAssist.EPOAEventSpecifics.RECORDWASSAVED:
					foreach(object obj in e.ModifiedObjects) {
						if(obj is POAssist.CNSupport.CNCategory) {
							AddItem((POAssist.CNSupport.CNCategory) obj);
							SelectedCategory = (POAssist.CNSupport.CNCategory) obj;
						}
					}
					return;
				case POAssist.EPOAEventSpecifics.RECORDWASDELETED:
					foreach(object obj in e.ModifiedObjects) {
						if(obj is POAssist.CNSupport.CNCategory) {
							this.categoryListBox.Items.Remove(obj);
						}
					}
					this.newCategoryButton.Enabled = this.categoryListBox.Items.Count < POAssist.CNSupport.CNCategory.MAX_ALLOWED_CATEGORIES;
					return;
			}
		}
		// reset
		POAssist.CNSupport.CNCategory currentSelection = SelectedCategory;
		Populate();
		SelectedCategory = currentSelection;
	}

	/// <summary>
	/// An empty or blank name cancels validation, which keeps focus in the edit box. String.Compare
	/// with ignoreCase false treats any change of case as a new name, and that name is checked for
	/// duplicates.
	/// </summary>
	private void renameEditBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
		string newName = this.renameEditBox.Text.Trim();
		if(newName.Length > 0) {
			string oldName = SelectedCategory.Description;
			if(String.Compare(oldName, newName, false) != 0 && POAssist.RallatoSysCache.ClinicalNoteTemplates.CategoryNameExist(newName)) {
				MessageBox.Show(newName+ " already exists.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}
			if(oldName != newName) {
				SelectedCategory.Description = newName;
				// If the save fails, the old description is restored, but validation is not
				// cancelled, so the editor still closes.
				if(SelectedCategory.DbUpdate().Result != POAssist.EDBResult.Succeeded) {
					MessageBox.Show("Unable to save the category record", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					SelectedCategory.Description = oldName;
					return;
				}
			}
		}
		else e.Cancel = true;
	}

	/// <summary>
	/// This runs only when Validating was not cancelled.
	/// </summary>
	private void renameEditBox_Validated(object sender, System.EventArgs e) {
		this.renameEditBox.Enabled = false;
		this.renameEditBox.Visible = false;
	}

	private void moveUpButton_Click(object sender, System.EventArgs e) {
		POAssist.CNSupport.CNCategory currentSel = SelectedCategory;
		if(currentSel == null) return;
		// Only the cache is told to move the category. The list box reflects the new order through
		// the InfoChanged handler.
		POAssist.RallatoSysCache.ClinicalNoteTemplates.MoveCategoryUp(currentSel);
	}

	private void moveDownButton_Click(object sender, System.EventArgs e) {
		POAssist.CNSupport.CNCategory currentSel = SelectedCategory;
		if(currentSel == null) return;
		POAssist.RallatoSysCache.ClinicalNoteTemplates.MoveCategoryDown(currentSel);
	}
}
}
