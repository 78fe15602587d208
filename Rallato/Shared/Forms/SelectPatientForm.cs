/*
 * Lets the user search patients and pick one, then selects the pick into the caller's Patient
 * object. The private constructor reads General/UseSimpleSelectPatient; when it is nonzero, the
 * constructor hides the first-name and chart-number fields so the last-name box takes "Last,
 * First". Enter or the Search button calls FillList, which runs the matching Search overload and
 * rebuilds the list, keeping each record in its row's Tag. Launch reads that Tag from the selected
 * row once ShowDialog returns OK. The static Search overloads also work without the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Persist;
using Rallato.POAssist;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Finds patients by name or chart number and selects the chosen one into the caller's patient.
	/// With General/UseSimpleSelectPatient set, one box takes "Last, First".
	/// </summary>
	public class SelectPatientForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lastNameLabel;
		private System.Windows.Forms.TextBox m_lastNameBox;
		private System.Windows.Forms.Label m_firstNameLabel;
		private System.Windows.Forms.TextBox m_firstNameBox;
		private System.Windows.Forms.Label m_chartNumLabel;
		private System.Windows.Forms.TextBox m_chartNumBox;
		private System.Windows.Forms.Button m_searchButton;
		private System.Windows.Forms.ListView m_patientList;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		private bool m_simple;

		#region Constructor
		private SelectPatientForm()
		{
			InitializeComponent();
			// This is read once per dialog, and m_simple then decides which Search overload
			// FillList calls.
			m_simple = RegFuncs.GetAppSettingsInt("General", "UseSimpleSelectPatient", 0) != 0;
			if (m_simple)
			{
				m_lastNameLabel.Text = "Last, First:";
				m_firstNameLabel.Visible = m_firstNameBox.Visible = false;
				m_chartNumLabel.Visible = m_chartNumBox.Visible = false;
			}
		}
		#endregion

		#region Launch
		/// <summary>
		/// Shows the dialog; on OK the chosen patient is selected into patient (created when null)
		/// and changed tells whether it now holds that patient. userId and module name the caller.
		/// </summary>
		public static void Launch(IWin32Window owner, ref Patient patient, ref bool changed, int userId, EPelneroModule module)
		{
			// changed is cleared first so that Cancel reports false, and in that case patient is
			// left untouched.
			changed = false;
			SelectPatientForm frm = new SelectPatientForm();
			// An OK with no selected row is treated like Cancel.
			if (frm.ShowDialog(owner) == DialogResult.OK && frm.m_patientList.SelectedItems.Count > 0)
			{
				SelectPatientRecord rec = (SelectPatientRecord)frm.m_patientList.SelectedItems[0].Tag;
				if (patient == null)
					patient = new Patient();
				patient.Select(rec);
				// A handler of InfoChangingEvent may have kept the old patient.
				changed = patient.PatientId == rec.Patientid;
			}
			frm.Dispose();
		}
		#endregion

		#region Search
		/// <summary>
		/// The patients whose names and chart number begin with the given text (* and ? are
		/// wildcards); with all three empty, every patient.
		/// </summary>
		public static EntityCollection Search(string lastName, string firstName, string chartNumber)
		{
			// The filter takes firstName before lastName. The two empty strings are filter fields
			// this search leaves blank.
			return SelectPatientRecord.LoadByAdvancedFilter(firstName, lastName, "", chartNumber, "");
		}

		/// <summary>
		/// Search with the simple box's "Last, First" text.
		/// </summary>
		public static EntityCollection Search(string lastCommaFirst)
		{
			// The text is split only at the first comma. "Smith, John" gives "Smith" and " John",
			// with the space passed on as it is. "Smith" alone gives an empty first name.
			string[] parts = lastCommaFirst.Split(new char[] {','}, 2);
			return Search(parts[0], parts.Length > 1 ? parts[1] : "", "");
		}

		private void FillList()
		{
			EntityCollection found = m_simple ? Search(m_lastNameBox.Text)
				: Search(m_lastNameBox.Text, m_firstNameBox.Text, m_chartNumBox.Text);
			m_patientList.BeginUpdate();
			m_patientList.Items.Clear();
			foreach (SelectPatientRecord rec in found)
			{
				ListViewItem item = new ListViewItem(rec.LastName);
				item.SubItems.Add(rec.FirstName);
				item.SubItems.Add(rec.MiddleName);
				item.SubItems.Add(rec.ChartNumber);
				// DateTime.MinValue marks a missing birth date and is shown as an empty cell.
				item.SubItems.Add(rec.BirthDate == DateTime.MinValue ? "" : rec.BirthDate.ToShortDateString());
				item.SubItems.Add(rec.StatusString);
				item.Tag = rec;
				m_patientList.Items.Add(item);
			}
			m_patientList.EndUpdate();
			// Preselecting the first row lets OK, which is enabled only when rows exist, choose it
			// without a click.
			if (m_patientList.Items.Count > 0)
				m_patientList.Items[0].Selected = true;
			m_okButton.Enabled = m_patientList.Items.Count > 0;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Enter runs a search rather than OK, because the search button is the AcceptButton. OK
		/// starts disabled until FillList finds rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lastNameLabel = new System.Windows.Forms.Label();
			this.m_lastNameBox = new System.Windows.Forms.TextBox();
			this.m_firstNameLabel = new System.Windows.Forms.Label();
			this.m_firstNameBox = new System.Windows.Forms.TextBox();
			this.m_chartNumLabel = new System.Windows.Forms.Label();
			this.m_chartNumBox = new System.Windows.Forms.TextBox();
			this.m_searchButton = new System.Windows.Forms.Button();
			this.m_patientList = new System.Windows.Forms.ListView();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labels and boxes
			// 
			this.m_lastNameLabel.Location = new System.Drawing.Point(8, 11);
			this.m_lastNameLabel.Size = new System.Drawing.Size(72, 16);
			this.m_lastNameLabel.Text = "Last name:";
			this.m_lastNameBox.Location = new System.Drawing.Point(80, 8);
			this.m_lastNameBox.Size = new System.Drawing.Size(120, 20);
			this.m_lastNameBox.TabIndex = 0;
			this.m_firstNameLabel.Location = new System.Drawing.Point(208, 11);
			this.m_firstNameLabel.Size = new System.Drawing.Size(64, 16);
			this.m_firstNameLabel.Text = "First name:";
			this.m_firstNameBox.Location = new System.Drawing.Point(272, 8);
			this.m_firstNameBox.Size = new System.Drawing.Size(100, 20);
			this.m_firstNameBox.TabIndex = 1;
			this.m_chartNumLabel.Location = new System.Drawing.Point(380, 11);
			this.m_chartNumLabel.Size = new System.Drawing.Size(52, 16);
			this.m_chartNumLabel.Text = "Chart #:";
			this.m_chartNumBox.Location = new System.Drawing.Point(432, 8);
			this.m_chartNumBox.Size = new System.Drawing.Size(70, 20);
			this.m_chartNumBox.TabIndex = 2;
			// 
			// m_searchButton
			// 
			this.m_searchButton.Location = new System.Drawing.Point(512, 7);
			this.m_searchButton.Size = new System.Drawing.Size(72, 23);
			this.m_searchButton.TabIndex = 3;
			this.m_searchButton.Text = "Search";
			this.m_searchButton.Click += new System.EventHandler(this.m_searchButton_Click);
			// 
			// m_patientList
			// 
			this.m_patientList.Columns.Add("Last Name", 100);
			this.m_patientList.Columns.Add("First Name", 100);
			this.m_patientList.Columns.Add("MI", 30);
			this.m_patientList.Columns.Add("Chart #", 70);
			this.m_patientList.Columns.Add("Birthday", 80);
			this.m_patientList.Columns.Add("Status", 80);
			this.m_patientList.FullRowSelect = true;
			this.m_patientList.HideSelection = false;
			this.m_patientList.MultiSelect = false;
			this.m_patientList.View = System.Windows.Forms.View.Details;
			this.m_patientList.Location = new System.Drawing.Point(8, 40);
			this.m_patientList.Size = new System.Drawing.Size(576, 200);
			this.m_patientList.TabIndex = 4;
			this.m_patientList.DoubleClick += new System.EventHandler(this.m_patientList_DoubleClick);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Enabled = false;
			this.m_okButton.Location = new System.Drawing.Point(432, 248);
			this.m_okButton.Size = new System.Drawing.Size(72, 23);
			this.m_okButton.TabIndex = 5;
			this.m_okButton.Text = "OK";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(512, 248);
			this.m_cancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_cancelButton.TabIndex = 6;
			this.m_cancelButton.Text = "Cancel";
			// 
			// SelectPatientForm
			// 
			this.AcceptButton = this.m_searchButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(592, 280);
			this.Controls.Add(this.m_lastNameLabel);
			this.Controls.Add(this.m_lastNameBox);
			this.Controls.Add(this.m_firstNameLabel);
			this.Controls.Add(this.m_firstNameBox);
			this.Controls.Add(this.m_chartNumLabel);
			this.Controls.Add(this.m_chartNumBox);
			this.Controls.Add(this.m_searchButton);
			this.Controls.Add(this.m_patientList);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPatientForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Patient";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Event Handlers
		private void m_searchButton_Click(object sender, EventArgs e)
		{
			FillList();
		}

		/// <summary>
		/// A double click on a patient chooses it.
		/// </summary>
		private void m_patientList_DoubleClick(object sender, EventArgs e)
		{
			if (m_patientList.SelectedItems.Count > 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion
	}
}
