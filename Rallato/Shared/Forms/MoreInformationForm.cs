/*
 * Lists a patient's details as name and value rows in a two-column list, then shows the form over
 * an owner. The form is either modal and disposed after closing, or modeless. The constructor
 * fills every row before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Shows a patient's details: name, chart number, birth date, status, phone, provider,
	/// guarantor, dental insurance and family.
	/// </summary>
	public class MoreInformationForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView m_detailList;
		private System.Windows.Forms.Button m_closeButton;

		#region Constructor
		private MoreInformationForm(Patient patient)
		{
			InitializeComponent();
			Text = "More Information - " + patient.Name_LFMP;
			AddDetail("Name", patient.Name_LFMP);
			AddDetail("Chart #", patient.ChartNumber);
			// DateTime.MinValue means no birth date and shows as blank.
			AddDetail("Birth date", patient.BirthDay == DateTime.MinValue ? "" : patient.BirthDay.ToShortDateString());
			AddDetail("Status", patient.PatientStatus.ToString());
			AddDetail("Home phone", patient.HomePhone);
			AddDetail("Primary provider", patient.PrimaryProvider == null ? "" : patient.PrimaryProvider.Name_FMLT);
			AddDetail("Guarantor", patient.Guarantor == null ? "" : patient.Guarantor.Name_LFMP);
			// The carrier is read only when the matching insurance flag is set.
			AddDetail("Primary dental insurance", patient.HasPrimaryDentalIns ? patient.PrimaryInsuranceCarrier.CompanyName : "");
			AddDetail("Secondary dental insurance", patient.HasSecondaryDentalIns ? patient.SecondaryInsuranceCarrier.CompanyName : "");
			// The family list includes the patient, who is skipped by matching PatientId.
			foreach (Patient member in patient.FamilyMembers)
				if (member.PatientId != patient.PatientId)
					AddDetail("Family member", member.Name_LFMP);
		}
		#endregion

		#region Launch
		/// <summary>
		/// Shows the details of patient patientId over owner, as a dialog unless modeless.
		/// </summary>
		public static void Launch(Form owner, int patientId, bool modeless)
		{
			MoreInformationForm frm = new MoreInformationForm(new Patient(patientId));
			// A modeless form is not disposed here; Windows Forms disposes it when the user closes
			// it.
			if (modeless)
				frm.Show(owner);
			else
			{
				frm.ShowDialog(owner);
				frm.Dispose();
			}
		}
		#endregion

		#region Private methods
		private void AddDetail(string name, string value)
		{
			ListViewItem item = new ListViewItem(name);
			// A null value is shown as empty text.
			item.SubItems.Add(value == null ? "" : value);
			m_detailList.Items.Add(item);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_detailList = new System.Windows.Forms.ListView();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_detailList
			// 
			this.m_detailList.Columns.Add("", 165);
			this.m_detailList.Columns.Add("", 215);
			this.m_detailList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_detailList.FullRowSelect = true;
			this.m_detailList.View = System.Windows.Forms.View.Details;
			this.m_detailList.Location = new System.Drawing.Point(8, 8);
			this.m_detailList.Size = new System.Drawing.Size(392, 216);
			this.m_detailList.TabIndex = 0;
			// 
			// m_closeButton
			// 
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.Location = new System.Drawing.Point(328, 232);
			this.m_closeButton.Size = new System.Drawing.Size(72, 23);
			this.m_closeButton.TabIndex = 1;
			this.m_closeButton.Text = "Close";
			// 
			// MoreInformationForm
			// 
			this.AcceptButton = this.m_closeButton;
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(408, 264);
			this.Controls.Add(this.m_detailList);
			this.Controls.Add(this.m_closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreInformationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
