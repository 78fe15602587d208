/*
 * Shows providers in a fixed list for picking one, or several with check boxes. The private
 * constructor builds a row for each given provider and keeps the provider in the row's Tag. Check
 * then marks the caller's current choice, matched by ProviderId, before ShowDialog. The one-choice
 * Launch lists the providers of a new UsersFilter and selects the selected row's provider into the
 * caller's Provider. The several-choice Launch uses the caller's filter and returns the checked
 * providers, with the None button giving DialogResult.No.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Lists the practice's providers for choosing one, or several with a "none" choice.
	/// </summary>
	public class SelectProviderForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// What the user did: chose providers, chose none, or cancelled.
		/// </summary>
		public enum EProvSelectResult
		{
			Cancel = 0,
			Success = 1,
			None = 2,
			/// <summary>
			/// OK and Provider are other names for Success, so a result compares equal whichever of
			/// the three names a caller uses.
			/// </summary>
			OK = Success,
			Provider = Success
		}

		private System.Windows.Forms.ListView m_providerList;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_noneButton;
		private System.Windows.Forms.Button m_cancelButton;

		#region Constructor
		private SelectProviderForm(Provider[] providers, bool multiSelect)
		{
			InitializeComponent();
			// multiSelect turns on the check boxes and the None button together. Check and the
			// double-click handler test CheckBoxes to tell which kind of list this is.
			m_providerList.MultiSelect = multiSelect;
			m_providerList.CheckBoxes = multiSelect;
			m_noneButton.Visible = multiSelect;
			foreach (Provider p in providers)
			{
				ListViewItem item = new ListViewItem(p.ProviderId);
				item.SubItems.Add(p.Name_LFM);
				item.SubItems.Add(p.Title);
				item.SubItems.Add(p.Inactive ? "Inactive" : "");
				item.Tag = p;
				m_providerList.Items.Add(item);
			}
		}
		#endregion

		#region Launch
		/// <summary>
		/// Chooses one of the active providers; on OK provider takes the choice (selected in place
		/// when it is an object already, so its listeners hear of it).
		/// </summary>
		public static EProvSelectResult Launch(ref Provider provider)
		{
			UsersFilter filter = new UsersFilter();
			SelectProviderForm frm = new SelectProviderForm(filter.FilteredData, false);
			// The filter is disposed only after the constructor has built the rows from
			// FilteredData.
			filter.Dispose();
			if (provider != null)
				frm.Check(new Provider[] {provider});
			EProvSelectResult result = EProvSelectResult.Cancel;
			if (frm.ShowDialog() == DialogResult.OK && frm.m_providerList.SelectedItems.Count > 0)
			{
				Provider chosen = (Provider)frm.m_providerList.SelectedItems[0].Tag;
				// A null provider gets a new object first so that Select has a target.
				if (provider == null)
					provider = new Provider();
				provider.Select(chosen);
				result = EProvSelectResult.Success;
			}
			frm.Dispose();
			return result;
		}

		/// <summary>
		/// Chooses several of the providers the filter passes, current ones checked: Success with
		/// the choice in chosen, None when the user asks for none, else Cancel.
		/// </summary>
		public static EProvSelectResult Launch(Provider[] current, ref Provider[] chosen, UsersFilter filter)
		{
			SelectProviderForm frm = new SelectProviderForm(filter.FilteredData, true);
			if (current != null)
				frm.Check(current);
			EProvSelectResult result = EProvSelectResult.Cancel;
			DialogResult dlgResult = frm.ShowDialog();
			// No comes from the None button. For None and Cancel, chosen keeps whatever the caller
			// passed in.
			if (dlgResult == DialogResult.No)
				result = EProvSelectResult.None;
			else if (dlgResult == DialogResult.OK)
			{
				ArrayList list = new ArrayList();
				foreach (ListViewItem item in frm.m_providerList.CheckedItems)
					list.Add(item.Tag);
				chosen = (Provider[])list.ToArray(typeof(Provider));
				// An OK with nothing checked is reported as None rather than Success, although
				// chosen still becomes the empty array.
				result = chosen.Length > 0 ? EProvSelectResult.Success : EProvSelectResult.None;
			}
			frm.Dispose();
			return result;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Marks the listed providers: checked in the several-choice list, selected in the other.
		/// </summary>
		private void Check(Provider[] providers)
		{
			// Each row is compared with each given provider, and null entries are skipped. A
			// current provider whose ProviderId has no row marks nothing.
			foreach (ListViewItem item in m_providerList.Items)
				foreach (Provider p in providers)
					if (p != null && p.ProviderId == ((Provider)item.Tag).ProviderId)
					{
						if (m_providerList.CheckBoxes)
							item.Checked = true;
						else
							item.Selected = true;
					}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_providerList = new System.Windows.Forms.ListView();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_noneButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_providerList
			// 
			this.m_providerList.Columns.Add("Id", 60);
			this.m_providerList.Columns.Add("Name", 150);
			this.m_providerList.Columns.Add("Title", 50);
			this.m_providerList.Columns.Add("Status", 60);
			this.m_providerList.FullRowSelect = true;
			this.m_providerList.HideSelection = false;
			this.m_providerList.View = System.Windows.Forms.View.Details;
			this.m_providerList.Location = new System.Drawing.Point(8, 8);
			this.m_providerList.Size = new System.Drawing.Size(344, 200);
			this.m_providerList.TabIndex = 0;
			this.m_providerList.DoubleClick += new System.EventHandler(this.m_providerList_DoubleClick);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(120, 216);
			this.m_okButton.Size = new System.Drawing.Size(72, 23);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "OK";
			// 
			// m_noneButton
			// 
			this.m_noneButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.m_noneButton.Location = new System.Drawing.Point(200, 216);
			this.m_noneButton.Size = new System.Drawing.Size(72, 23);
			this.m_noneButton.TabIndex = 2;
			this.m_noneButton.Text = "None";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(280, 216);
			this.m_cancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			// 
			// SelectProviderForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(360, 248);
			this.Controls.Add(this.m_providerList);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_noneButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectProviderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Provider";
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// A double click chooses the provider in the one-choice list.
		/// </summary>
		private void m_providerList_DoubleClick(object sender, EventArgs e)
		{
			// The check-box list ignores double clicks, so choosing there needs the OK button.
			if (!m_providerList.CheckBoxes && m_providerList.SelectedItems.Count > 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion
	}
}
