/*
 * Lets the user switch five of the view options kept in the shared
 * TxCaseHelper.PaneBSettingOptions. The constructor copies each option into its check box, and the
 * OK handler copies the check boxes back; Cancel closes the dialog without writing anything. The
 * other fee schedule is displayed but cannot be changed here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Chooses what the case detail of pane B shows: the options of
	/// TxCaseHelper.PaneBSettingOptions, set on OK (the planner's bound menu tools follow).
	/// </summary>
	public class ProcedureInfoDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox m_caseTotalsCheck;
		private System.Windows.Forms.CheckBox m_estimatedTotalsCheck;
		private System.Windows.Forms.CheckBox m_planMaximumsCheck;
		private System.Windows.Forms.CheckBox m_appointmentInfoCheck;
		private System.Windows.Forms.CheckBox m_friendlyDescriptionsCheck;
		private System.Windows.Forms.Label m_otherFeeLabel;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		#region Constructor
		public ProcedureInfoDialog()
		{
			InitializeComponent();
			// The same shared object is read here and written again on OK, so any change made
			// elsewhere to these five options while the dialog is open is overwritten by the
			// dialog's values.
			PaneBSettings options = TxCaseHelper.PaneBSettingOptions;
			m_caseTotalsCheck.Checked = options.View_ViewTreatmentPlanCaseTotals_Element.Value;
			m_estimatedTotalsCheck.Checked = options.View_ViewTreatmentPlanCaseEstimatedTotals_Element.Value;
			m_planMaximumsCheck.Checked = options.View_UseDentalPlanMaximums_Element.Value;
			m_appointmentInfoCheck.Checked = options.View_ProcedureInformation_ShowAppointmentInfo_Element.Value;
			m_friendlyDescriptionsCheck.Checked = options.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.Value;
			// A FeeScheduleId of zero or below shows "(none)"; a positive ID shows the schedule's
			// name.
			m_otherFeeLabel.Text = "Other fee: " + (options.FeeScheduleId > 0 ? options.FeeScheduleName : "(none)");
			// Click is raised before the OK button's DialogResult closes the dialog, so the
			// settings are already written when ShowDialog returns; pressing Enter goes through
			// the same handler, because OK is the AcceptButton.
			m_okButton.Click += new EventHandler(m_okButton_Click);
		}
		#endregion

		#region Event handlers
		private void m_okButton_Click(object sender, EventArgs e)
		{
			PaneBSettings options = TxCaseHelper.PaneBSettingOptions;
			options.View_ViewTreatmentPlanCaseTotals_Element.Value = m_caseTotalsCheck.Checked;
			options.View_ViewTreatmentPlanCaseEstimatedTotals_Element.Value = m_estimatedTotalsCheck.Checked;
			options.View_UseDentalPlanMaximums_Element.Value = m_planMaximumsCheck.Checked;
			options.View_ProcedureInformation_ShowAppointmentInfo_Element.Value = m_appointmentInfoCheck.Checked;
			options.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.Value = m_friendlyDescriptionsCheck.Checked;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_caseTotalsCheck = new System.Windows.Forms.CheckBox();
			this.m_estimatedTotalsCheck = new System.Windows.Forms.CheckBox();
			this.m_planMaximumsCheck = new System.Windows.Forms.CheckBox();
			this.m_appointmentInfoCheck = new System.Windows.Forms.CheckBox();
			this.m_friendlyDescriptionsCheck = new System.Windows.Forms.CheckBox();
			this.m_otherFeeLabel = new System.Windows.Forms.Label();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// the option check boxes
			// 
			this.m_caseTotalsCheck.Location = new System.Drawing.Point(12, 8);
			this.m_caseTotalsCheck.Size = new System.Drawing.Size(280, 22);
			this.m_caseTotalsCheck.Text = "Treatment plan case totals";
			this.m_estimatedTotalsCheck.Location = new System.Drawing.Point(12, 32);
			this.m_estimatedTotalsCheck.Size = new System.Drawing.Size(280, 22);
			this.m_estimatedTotalsCheck.Text = "Treatment plan case estimated totals";
			this.m_planMaximumsCheck.Location = new System.Drawing.Point(12, 56);
			this.m_planMaximumsCheck.Size = new System.Drawing.Size(280, 22);
			this.m_planMaximumsCheck.Text = "Use dental plan maximums";
			this.m_appointmentInfoCheck.Location = new System.Drawing.Point(12, 80);
			this.m_appointmentInfoCheck.Size = new System.Drawing.Size(280, 22);
			this.m_appointmentInfoCheck.Text = "Show appointment info";
			this.m_friendlyDescriptionsCheck.Location = new System.Drawing.Point(12, 104);
			this.m_friendlyDescriptionsCheck.Size = new System.Drawing.Size(280, 22);
			this.m_friendlyDescriptionsCheck.Text = "Use patient-friendly descriptions";
			// 
			// m_otherFeeLabel
			// 
			this.m_otherFeeLabel.Location = new System.Drawing.Point(12, 132);
			this.m_otherFeeLabel.Size = new System.Drawing.Size(280, 20);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(140, 160);
			this.m_okButton.Size = new System.Drawing.Size(72, 23);
			this.m_okButton.Text = "OK";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(220, 160);
			this.m_cancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_cancelButton.Text = "Cancel";
			// 
			// ProcedureInfoDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(304, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_caseTotalsCheck, this.m_estimatedTotalsCheck,
				this.m_planMaximumsCheck, this.m_appointmentInfoCheck, this.m_friendlyDescriptionsCheck, this.m_otherFeeLabel,
				this.m_okButton, this.m_cancelButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Procedure Information";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
