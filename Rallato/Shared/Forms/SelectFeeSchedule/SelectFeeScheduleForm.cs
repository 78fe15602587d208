/*
 * Lists each record that FeeScheduleNamesRecord.LoadAll returns in a fixed dialog, with the first
 * one preselected. OK or a double click on a selected item closes with OK, and the caller then
 * reads SelectedFeeID. When there are no records, OK starts disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.PORep.Finance;

namespace Rallato.Shared.Forms.SelectFeeSchedule
{
	/// <summary>
	/// Lists the fee schedule names; on OK SelectedFeeID holds the chosen schedule.
	/// </summary>
	public class SelectFeeScheduleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox m_feeList;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		#region Constructor
		public SelectFeeScheduleForm()
		{
			InitializeComponent();
			// The list shows each record's Name, while SelectedItem still returns the whole record
			// that SelectedFeeID casts back and reads.
			m_feeList.DisplayMember = "Name";
			foreach (FeeScheduleNamesRecord rec in FeeScheduleNamesRecord.LoadAll())
				m_feeList.Items.Add(rec);
			if (m_feeList.Items.Count > 0)
				m_feeList.SelectedIndex = 0;
			m_okButton.Enabled = m_feeList.Items.Count > 0;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The id of the chosen fee schedule, 0 when none is chosen.
		/// </summary>
		public int SelectedFeeID
		{
			get
			{
				FeeScheduleNamesRecord rec = m_feeList.SelectedItem as FeeScheduleNamesRecord;
				return rec == null ? 0 : rec.FeeScheduleId;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_feeList = new System.Windows.Forms.ListBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_feeList
			// 
			this.m_feeList.Location = new System.Drawing.Point(8, 8);
			this.m_feeList.Size = new System.Drawing.Size(232, 160);
			this.m_feeList.TabIndex = 0;
			this.m_feeList.DoubleClick += new System.EventHandler(this.m_feeList_DoubleClick);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(88, 176);
			this.m_okButton.Size = new System.Drawing.Size(72, 23);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "OK";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(168, 176);
			this.m_cancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// SelectFeeScheduleForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(248, 208);
			this.Controls.Add(this.m_feeList);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectFeeScheduleForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Other Fee Schedule";
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers
		private void m_feeList_DoubleClick(object sender, EventArgs e)
		{
			// Setting DialogResult before Close makes ShowDialog return OK, as the OK button
			// would.
			if (m_feeList.SelectedItem != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion
	}
}
