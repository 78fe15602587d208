/*
 * Shows one plan's carrier name, subscriber ID and carrier note, with the note in a read-only
 * multiline text box. Launch uses the class to pick the primary or secondary carrier and insured,
 * checks that the patient has that insurance, then builds the title and text and shows the form
 * modally, disposing it when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.PORep;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	/// <summary>
	/// Shows the notes kept for the plan of the patient's primary or secondary dental insured.
	/// </summary>
	public class TxInsuranceNoteForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_carrierLabel;
		private System.Windows.Forms.TextBox m_noteText;
		private System.Windows.Forms.Button m_closeButton;

		#region Constructor
		public TxInsuranceNoteForm(string title, string carrier, string note)
		{
			InitializeComponent();
			Text = title;
			m_carrierLabel.Text = carrier;
			m_noteText.Text = note;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows the notes of the plan of the patient's insured of that class; says so when the
		/// patient has no such insurance.
		/// </summary>
		public static void Launch(InsClassEnum insClass, Patient patient)
		{
			// Any value other than PRIMARY is treated as secondary.
			bool primary = insClass == InsClassEnum.PRIMARY;
			string title = (primary ? "Primary" : "Secondary") + " Dental Insurance Notes";
			// The insurance check comes before the carrier and insured are read, so those reads
			// happen only for a patient who has that class of insurance.
			if (patient == null || !patient.IsValidPatient || !(primary ? patient.HasPrimaryDentalIns : patient.HasSecondaryDentalIns))
			{
				MessageBox.Show("The patient has no " + (primary ? "primary" : "secondary") + " dental insurance.", title);
				return;
			}
			InsCarrierRecord carrier = primary ? patient.PrimaryInsuranceCarrier : patient.SecondaryInsuranceCarrier;
			string idNum = primary ? patient.PrimInsured.IdNum : patient.SecInsured.IdNum;
			// The note is read from the carrier record, and a null or empty note is displayed as
			// "(no notes)".
			string note = carrier.CarrierNote;
			using (TxInsuranceNoteForm form = new TxInsuranceNoteForm(title + " - " + patient.Name_LFMP,
				carrier.CompanyName + "   Subscriber ID: " + idNum, note == null || note == "" ? "(no notes)" : note))
			{
				form.ShowDialog();
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_carrierLabel = new System.Windows.Forms.Label();
			this.m_noteText = new System.Windows.Forms.TextBox();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_carrierLabel
			// 
			this.m_carrierLabel.Location = new System.Drawing.Point(8, 8);
			this.m_carrierLabel.Size = new System.Drawing.Size(376, 20);
			this.m_carrierLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			// 
			// m_noteText
			// 
			this.m_noteText.Location = new System.Drawing.Point(8, 32);
			this.m_noteText.Multiline = true;
			this.m_noteText.ReadOnly = true;
			this.m_noteText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_noteText.Size = new System.Drawing.Size(376, 192);
			this.m_noteText.TabIndex = 0;
			// 
			// m_closeButton
			// 
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.Location = new System.Drawing.Point(312, 232);
			this.m_closeButton.Size = new System.Drawing.Size(72, 23);
			this.m_closeButton.TabIndex = 1;
			this.m_closeButton.Text = "Close";
			// 
			// TxInsuranceNoteForm
			// 
			this.AcceptButton = this.m_closeButton;
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(392, 264);
			this.Controls.Add(this.m_carrierLabel);
			this.Controls.Add(this.m_noteText);
			this.Controls.Add(this.m_closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
