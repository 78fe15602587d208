/*
 * Fills a three-column list with the patient's primary and secondary dental plans side by side,
 * one row per benefit, from the InsuranceBenefits objects that the patient's estimator holds.
 * Launch checks the patient first, then builds the form and shows it modally. The constructor adds
 * the rows in a fixed order: the money rows through Money, then three deductible blocks, then each
 * plan's coverage ranges. A null plan leaves its column blank on every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.PORep.Misc.Guestimate;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	/// <summary>
	/// Shows the benefits of the patient's primary and secondary dental plans as the insurance
	/// estimate reads them: maximums and what is used and left this benefit year, deductibles and
	/// the coverage table.
	/// </summary>
	public class TxInsuranceBenefitsDetailsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indexed by the deductible type 0 to 2 that the constructor loop passes to Deductible,
		/// DeductibleMet and DeductibleRemaining, so its length must match the loop bound of 3.
		/// </summary>
		private static readonly string[] m_deductibleNames = { "Standard", "Preventive", "Other" };

		private System.Windows.Forms.ListView m_benefitsList;
		private System.Windows.Forms.ColumnHeader m_benefitColumn;
		private System.Windows.Forms.ColumnHeader m_primaryColumn;
		private System.Windows.Forms.ColumnHeader m_secondaryColumn;
		private System.Windows.Forms.Button m_closeButton;

		#region Constructor
		public TxInsuranceBenefitsDetailsForm(Patient patient, InsuranceBenefits primary, InsuranceBenefits secondary)
		{
			InitializeComponent();
			Text = "Dental Insurance Benefits - " + patient.Name_LFMP;
			// Each cell tests its own plan for null, so a patient with only a primary plan gets a
			// blank secondary cell and SecondaryInsuranceCarrier is not read.
			AddRow("Carrier", primary == null ? "" : patient.PrimaryInsuranceCarrier.CompanyName, secondary == null ? "" : patient.SecondaryInsuranceCarrier.CompanyName);
			AddRow("Subscriber ID", primary == null ? "" : primary.Insured.IdNum, secondary == null ? "" : secondary.Insured.IdNum);
			AddRow("Benefit year from", Date(primary), Date(secondary));
			// The amount argument is evaluated before Money runs, so the null check inside Money
			// cannot protect it; each call therefore repeats the null test and passes 0 instead.
			AddRow("Yearly maximum", Money(primary, primary == null ? 0 : primary.Maximum), Money(secondary, secondary == null ? 0 : secondary.Maximum));
			AddRow("Used this year", Money(primary, primary == null ? 0 : primary.Used), Money(secondary, secondary == null ? 0 : secondary.Used));
			AddRow("Family maximum", Money(primary, primary == null ? 0 : primary.FamilyMaximum), Money(secondary, secondary == null ? 0 : secondary.FamilyMaximum));
			AddRow("Family used", Money(primary, primary == null ? 0 : primary.FamilyUsed), Money(secondary, secondary == null ? 0 : secondary.FamilyUsed));
			AddRow("Remaining", Remaining(primary), Remaining(secondary));
			for (short type = 0; type < 3; type++)
			{
				AddRow(m_deductibleNames[type] + " deductible", Money(primary, primary == null ? 0 : primary.Deductible(type)), Money(secondary, secondary == null ? 0 : secondary.Deductible(type)));
				AddRow("   met", Money(primary, primary == null ? 0 : primary.DeductibleMet(type)), Money(secondary, secondary == null ? 0 : secondary.DeductibleMet(type)));
				AddRow("   remaining", Money(primary, primary == null ? 0 : primary.DeductibleRemaining(type)), Money(secondary, secondary == null ? 0 : secondary.DeductibleRemaining(type)));
			}
			// The coverage rows come after all the totals: the primary plan's ranges first, in
			// column 1, and then the secondary plan's ranges, in column 2. The two plans' ranges
			// are listed one after the other, not merged.
			AddCoverage(primary, 1);
			AddCoverage(secondary, 2);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows the benefits of the patient's dental plans; says so when the patient has none.
		/// </summary>
		public static void Launch(Patient patient)
		{
			// Only a primary plan is required here. Whatever PatientSecondaryInsBenefits holds is
			// passed on, and a null value shows as blank cells.
			if (patient == null || !patient.IsValidPatient || !patient.HasPrimaryDentalIns)
			{
				MessageBox.Show("The patient has no dental insurance.", "Dental Insurance Benefits");
				return;
			}
			InsuranceEstimator estimator = patient.Estimator.InsuranceEstimator;
			// The using block disposes the form once the modal dialog is closed.
			using (TxInsuranceBenefitsDetailsForm form = new TxInsuranceBenefitsDetailsForm(patient, estimator.PatientPrimInsBenefits, estimator.PatientSecondaryInsBenefits))
			{
				form.ShowDialog();
			}
		}
		#endregion

		#region Private methods
		private void AddRow(string name, string primary, string secondary)
		{
			m_benefitsList.Items.Add(new ListViewItem(new string[] { name, primary, secondary }));
		}

		/// <summary>
		/// One row a coverage range of the plan, its percentage in the plan's column.
		/// </summary>
		private void AddCoverage(InsuranceBenefits benefits, int column)
		{
			if (benefits == null)
				return;
			foreach (InsTab2Record range in benefits.CoverageTable)
			{
				// For example, a range with BegProc 100, EndProc 199 and the name Preventive at 80
				// percent gives "100-199 Preventive" in the first cell and "80%" in that plan's
				// column, with the other plan's cell left empty.
				string[] cells = { range.BegProc + "-" + range.EndProc + " " + range.Name, "", "" };
				cells[column] = range.PercentPay + "%";
				m_benefitsList.Items.Add(new ListViewItem(cells));
			}
		}

		private static string Money(InsuranceBenefits benefits, decimal amount)
		{
			// N2 formats with group separators and two decimals, so 1500 becomes 1,500.00 under an
			// en-US culture.
			return benefits == null ? "" : amount.ToString("N2");
		}

		private static string Date(InsuranceBenefits benefits)
		{
			return benefits == null ? "" : benefits.BenefitYearStart.ToShortDateString();
		}

		private static string Remaining(InsuranceBenefits benefits)
		{
			if (benefits == null)
				return "";
			// decimal.MaxValue is read as the plan having no maximum and is printed as text rather
			// than as an amount.
			return benefits.Remaining == decimal.MaxValue ? "no maximum" : benefits.Remaining.ToString("N2");
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_benefitsList = new System.Windows.Forms.ListView();
			this.m_benefitColumn = new System.Windows.Forms.ColumnHeader();
			this.m_primaryColumn = new System.Windows.Forms.ColumnHeader();
			this.m_secondaryColumn = new System.Windows.Forms.ColumnHeader();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_benefitsList
			// 
			this.m_benefitColumn.Text = "Benefit";
			this.m_benefitColumn.Width = 220;
			this.m_primaryColumn.Text = "Primary";
			this.m_primaryColumn.Width = 150;
			this.m_secondaryColumn.Text = "Secondary";
			this.m_secondaryColumn.Width = 150;
			this.m_benefitsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.m_benefitColumn, this.m_primaryColumn, this.m_secondaryColumn });
			this.m_benefitsList.FullRowSelect = true;
			this.m_benefitsList.Location = new System.Drawing.Point(8, 8);
			this.m_benefitsList.Size = new System.Drawing.Size(544, 336);
			this.m_benefitsList.TabIndex = 0;
			this.m_benefitsList.View = System.Windows.Forms.View.Details;
			// 
			// m_closeButton
			// 
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.Location = new System.Drawing.Point(480, 352);
			this.m_closeButton.Size = new System.Drawing.Size(72, 23);
			this.m_closeButton.TabIndex = 1;
			this.m_closeButton.Text = "Close";
			// 
			// TxInsuranceBenefitsDetailsForm
			// 
			this.AcceptButton = this.m_closeButton;
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(560, 384);
			this.Controls.Add(this.m_benefitsList);
			this.Controls.Add(this.m_closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
