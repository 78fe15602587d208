/*
 * Shows a patient's open treatment-planned procedures beside their fee-schedule amounts in a modal
 * dialog, then reprices them once the user confirms. Launch builds the form, which loads and
 * displays the procedures, and on OK calls UpdateFees, which loads them again and saves each
 * changed fee. Both paths share the same helpers: PatientFeeScheduleId picks the schedule, and
 * PlannedProcedures picks the rows. The form itself writes nothing; every write happens in
 * UpdateFees after the dialog has been disposed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.PORep;
using Rallato.PORep.Finance;
using Rallato.PORep.Practice;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;

namespace Rallato.TxPlanner
{
	/// <summary>
	/// Lists the patient's treatment-planned procedures with their fee and the fee of the
	/// patient's fee schedule, and on Update reprices them from the schedule.
	/// </summary>
	public class UpdateFeesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_scheduleLabel;
		private System.Windows.Forms.ListView m_procedureList;
		private System.Windows.Forms.ColumnHeader m_caseColumn;
		private System.Windows.Forms.ColumnHeader m_codeColumn;
		private System.Windows.Forms.ColumnHeader m_descriptionColumn;
		private System.Windows.Forms.ColumnHeader m_feeColumn;
		private System.Windows.Forms.ColumnHeader m_scheduleFeeColumn;
		private System.Windows.Forms.Button m_updateButton;
		private System.Windows.Forms.Button m_cancelButton;

		#region Constructor
		public UpdateFeesForm(Patient patient)
		{
			InitializeComponent();
			short scheduleId = PatientFeeScheduleId(patient);
			Text = "Update Treatment Plan Fees - " + patient.Name_LFMP;
			m_scheduleLabel.Text = "Fee schedule: " + ScheduleName(scheduleId);
			foreach (ProcedureRecord procedure in PlannedProcedures(patient))
			{
				// A loaded fee record whose ProcedureCodeId equals the procedure's code is taken
				// as a schedule entry; any other result shows "(none)" in the last column.
				FeeScheduleRecord fee = new FeeScheduleRecord(procedure.ProcCodeId, scheduleId);
				ProcedureCodeRecord code = RallatoSysCache.ProcedureCodes.LookUpById(procedure.ProcCodeId);
				m_procedureList.Items.Add(new ListViewItem(new string[] {
					procedure.TxCaseId.ToString(), code.ADACode, code.Description, procedure.Amount.ToString("N2"),
					fee.ProcedureCodeId == procedure.ProcCodeId ? fee.Amount.ToString("N2") : "(none)" }));
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows the patient's planned procedures; on Update reprices them from the patient's fee
		/// schedule and says whether a fee changed. recalculateFees is true when one did.
		/// </summary>
		public static void Launch(IWin32Window owner, EPelneroModule module, Patient patient, ref bool recalculateFees)
		{
			// Cleared first so that every early return, such as an invalid patient or Cancel,
			// reports that nothing changed.
			recalculateFees = false;
			if (patient == null || !patient.IsValidPatient)
				return;
			using (UpdateFeesForm form = new UpdateFeesForm(patient))
			{
				if (form.ShowDialog(owner) != DialogResult.OK)
					return;
			}
			// UpdateFees reloads the procedures rather than reusing the listed rows, so the count
			// reflects current data.
			int changed = UpdateFees(patient);
			string schedule = ScheduleName(PatientFeeScheduleId(patient));
			if (changed > 0)
				MessageBox.Show(owner, changed + " treatment plan fee(s) updated from " + schedule + ".", "Update Treatment Plan Fees");
			else
				MessageBox.Show(owner, "The treatment plan fees already match " + schedule + "; nothing was changed.", "Update Treatment Plan Fees");
			recalculateFees = changed > 0;
		}

		/// <summary>
		/// Sets the fee of each planned procedure of the patient to its code's amount in the
		/// patient's fee schedule (codes the schedule lacks keep theirs); returns how many changed.
		/// </summary>
		public static int UpdateFees(Patient patient)
		{
			short scheduleId = PatientFeeScheduleId(patient);
			int changed = 0;
			foreach (ProcedureRecord procedure in PlannedProcedures(patient))
			{
				FeeScheduleRecord fee = new FeeScheduleRecord(procedure.ProcCodeId, scheduleId);
				// A procedure is skipped when its code has no entry in the schedule or its fee
				// already equals the schedule amount. Only the remaining rows are written.
				if (fee.ProcedureCodeId != procedure.ProcCodeId || fee.Amount == procedure.Amount)
					continue;
				procedure.Amount = fee.Amount;
				// The amount is set before saving, but changed grows only when Update returns
				// true.
				if (procedure.Update())
					changed++;
			}
			return changed;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The patient's fee schedule: its FeeSchedule column is zero-based, as the provider's
		/// column of that name, and the schedules are numbered from 1.
		/// </summary>
		private static short PatientFeeScheduleId(Patient patient)
		{
			// For example, a FeeSchedule value of 0 maps to schedule id 1.
			return (short)(patient.FeeSchedule + 1);
		}

		private static string ScheduleName(short scheduleId)
		{
			FeeScheduleNamesRecord schedule = new FeeScheduleNamesRecord(scheduleId);
			// With no names row for the id, the fallback text is generated, for example "fee
			// schedule 3".
			return schedule.FeeScheduleId == scheduleId ? schedule.Name : "fee schedule " + scheduleId;
		}

		/// <summary>
		/// The patient's procedures planned or presented, not yet closed.
		/// </summary>
		private static ArrayList PlannedProcedures(Patient patient)
		{
			ArrayList planned = new ArrayList();
			foreach (ProcedureRecord procedure in ProcedureRecord.LoadByPatient(patient.PatientId))
			{
				// Only these two chart statuses are kept, and invalidated rows are dropped even
				// when their status matches.
				if ((procedure.ChartStatus == EChartStatus.TreatmentPlanned || procedure.ChartStatus == EChartStatus.TreatmentPlanPresented)
					&& !procedure.Invalidated)
					planned.Add(procedure);
			}
			return planned;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The Update button carries DialogResult.OK, which closes the dialog with the result
		/// Launch checks. AcceptButton and CancelButton map Enter and Esc to the same two results.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_scheduleLabel = new System.Windows.Forms.Label();
			this.m_procedureList = new System.Windows.Forms.ListView();
			this.m_caseColumn = new System.Windows.Forms.ColumnHeader();
			this.m_codeColumn = new System.Windows.Forms.ColumnHeader();
			this.m_descriptionColumn = new System.Windows.Forms.ColumnHeader();
			this.m_feeColumn = new System.Windows.Forms.ColumnHeader();
			this.m_scheduleFeeColumn = new System.Windows.Forms.ColumnHeader();
			this.m_updateButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_scheduleLabel
			// 
			this.m_scheduleLabel.Location = new System.Drawing.Point(8, 8);
			this.m_scheduleLabel.Size = new System.Drawing.Size(528, 20);
			// 
			// m_procedureList
			// 
			this.m_caseColumn.Text = "Case";
			this.m_caseColumn.Width = 50;
			this.m_codeColumn.Text = "Code";
			this.m_codeColumn.Width = 60;
			this.m_descriptionColumn.Text = "Description";
			this.m_descriptionColumn.Width = 230;
			this.m_feeColumn.Text = "Fee";
			this.m_feeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_feeColumn.Width = 85;
			this.m_scheduleFeeColumn.Text = "Schedule Fee";
			this.m_scheduleFeeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_scheduleFeeColumn.Width = 95;
			this.m_procedureList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.m_caseColumn, this.m_codeColumn, this.m_descriptionColumn, this.m_feeColumn, this.m_scheduleFeeColumn });
			this.m_procedureList.FullRowSelect = true;
			this.m_procedureList.Location = new System.Drawing.Point(8, 32);
			this.m_procedureList.Size = new System.Drawing.Size(528, 200);
			this.m_procedureList.TabIndex = 0;
			this.m_procedureList.View = System.Windows.Forms.View.Details;
			// 
			// m_updateButton
			// 
			this.m_updateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_updateButton.Location = new System.Drawing.Point(376, 240);
			this.m_updateButton.Size = new System.Drawing.Size(80, 23);
			this.m_updateButton.TabIndex = 1;
			this.m_updateButton.Text = "&Update";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(464, 240);
			this.m_cancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// UpdateFeesForm
			// 
			this.AcceptButton = this.m_updateButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(544, 272);
			this.Controls.Add(this.m_scheduleLabel);
			this.Controls.Add(this.m_procedureList);
			this.Controls.Add(this.m_updateButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
