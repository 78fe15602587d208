/*
 * Shows one treatment case as an HTML page in a browser control. SetTxCase stores the case, and
 * RefreshCaseDetail rebuilds the page: it fills the template's %TITLE% and %CASEDETAIL% markers,
 * writes the result to a file and navigates there. CaseDetail builds the table from the patient's
 * estimator for the case, reading visit, tooth and pre-treatment status from the case's stored
 * procedure records. The control listens to the five options of the shared
 * TxCaseHelper.PaneBSettingOptions from its constructor until Dispose, and redraws whenever one of
 * them changes while a case is shown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Misc.Guestimate;
using Rallato.PORep.Practice;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Pane B of the planner: the case detail as an HTML page, with each procedure's fee (and the
	/// other fee schedule's when one is chosen), its insurance estimates and the totals, as
	/// TxCaseHelper.PaneBSettingOptions say. Each page is written from the template txcdt.txp to
	/// &lt;exe path&gt;&lt;process id&gt;_txcd&lt;n&gt;.txp (n from 0 to 20, in turn) and shown.
	/// </summary>
	public class PanelBControl : WebBrowser
	{
		#region Private data
		/// <summary>
		/// The template is read again from the program folder on every refresh.
		/// </summary>
		private const string TEMPLATE_FILE = "txcdt.txp";
		/// <summary>
		/// The planner deletes the pages 0 to 20 when it closes.
		/// </summary>
		private const int PAGE_COUNT = 21;
		private TxCase m_txCase = null;
		private string m_otherFeeScheduleName = string.Empty;
		private int m_pageNumber = 0;
		#endregion

		public PanelBControl()
		{
			// The options object is shared, so its events keep a reference to this control until
			// Dispose removes the handlers.
			PaneBSettings options = TxCaseHelper.PaneBSettingOptions;
			options.View_UseDentalPlanMaximums_Element.ValueChanged += new EventHandler(Option_ValueChanged);
			options.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged += new EventHandler(Option_ValueChanged);
			options.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged += new EventHandler(Option_ValueChanged);
			options.View_ProcedureInformation_ShowAppointmentInfo_Element.ValueChanged += new EventHandler(Option_ValueChanged);
			options.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.ValueChanged += new EventHandler(Option_ValueChanged);
		}

		#region Public properties
		/// <summary>
		/// The name of the other fee schedule, the heading of its column.
		/// </summary>
		public string OtherFeeScheduleName
		{
			get { return m_otherFeeScheduleName; }
			set { m_otherFeeScheduleName = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows the case; null shows an empty page.
		/// </summary>
		public void SetTxCase(TxCase txCase)
		{
			m_txCase = txCase;
			RefreshCaseDetail();
		}

		/// <summary>
		/// Writes the page of the current case again and shows it; nothing once the planner closes.
		/// </summary>
		public void RefreshCaseDetail()
		{
			// Once the planner is closing, no page file is written and no navigation happens.
			if (TxCaseHelper.IsTxPlannerClosing)
				return;
			string folder = Rallato.Shared.Nondb.RegFuncs.GetPelneroExePath();
			// The title is HTML-encoded here because the template takes it as it is; with no case
			// it is empty.
			string title = m_txCase == null ? string.Empty : Encode("Case " + m_txCase.CaseId.ToString() + ": " + m_txCase.Description);
			string page = File.ReadAllText(Path.Combine(folder, TEMPLATE_FILE))
				.Replace("%TITLE%", title).Replace("%CASEDETAIL%", CaseDetail());
			// The process id keeps separate running instances apart; for example, process 4120 on
			// page 3 writes "4120_txcd3.txp".
			string pagePath = Path.Combine(folder, Process.GetCurrentProcess().Id.ToString() + "_txcd" + m_pageNumber.ToString() + ".txp");
			// The counter wraps after 20: (20 + 1) % 21 = 0, so the 22nd refresh overwrites page 0
			// again.
			m_pageNumber = (m_pageNumber + 1) % PAGE_COUNT;
			File.WriteAllText(pagePath, page, Encoding.UTF8);
			Navigate(new Uri(pagePath));
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The body of the page: heading, one row a procedure, totals, appointments.
		/// </summary>
		private string CaseDetail()
		{
			// With no case or no patient, the template is shown with an empty body.
			if (m_txCase == null || m_txCase.Patient == null)
				return string.Empty;
			PaneBSettings options = TxCaseHelper.PaneBSettingOptions;
			bool usePlanMaximums = options.View_UseDentalPlanMaximums_Element.Value;
			bool showAppointments = options.View_ProcedureInformation_ShowAppointmentInfo_Element.Value;
			bool friendly = options.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.Value;
			// The other-fee column and its total appear only when this id is above 0.
			short otherFeeId = (short)options.FeeScheduleId;
			Patient patient = m_txCase.Patient;
			// The estimator's rows and totals follow the plan-maximums option, so toggling it
			// changes the insurance amounts as well as the sentence below.
			ProcGroupEstimator estimate = patient.Estimator.ProcedureGroupEstimator(m_txCase.CaseId, usePlanMaximums);

			StringBuilder html = new StringBuilder();
			html.Append("<h3>Case " + m_txCase.CaseId.ToString() + ": " + Encode(m_txCase.Description) + "</h3>\n");
			html.Append("<p>" + Encode(patient.Name_FML) + "; insurance estimates "
				+ (usePlanMaximums ? "within" : "without") + " the dental plan maximums</p>\n");
			html.Append("<table>\n<tr>");
			if (showAppointments)
				html.Append("<th>Visit</th>");
			html.Append("<th>Code</th><th>Description</th><th>Tooth</th><th>Fee</th>");
			if (otherFeeId > 0)
				html.Append("<th>" + Encode(m_otherFeeScheduleName) + "</th>");
			html.Append("<th>Primary insurance</th><th>Secondary insurance</th><th>Patient portion</th><th>Pre-treatment estimate</th></tr>\n");

			decimal otherFeeTotal = 0;
			// Maps each ProcedureId to the stored record; rows take amounts from the estimate but
			// take visit number, tooth and pre-treatment status from here.
			Hashtable caseProcedures = new Hashtable();
			foreach (GuesProcedureRecord rec in GuesProcedureRecord.GetProceduresByCaseId(null, patient.PatientId, m_txCase.CaseId))
				caseProcedures[rec.ProcedureId] = rec;
			foreach (GuesProcedureRecord procedure in estimate.Procedures)
			{
				GuesProcedureRecord own = (GuesProcedureRecord)caseProcedures[procedure.ProcedureId];
				ProcedureCodeRecord code = RallatoSysCache.ProcedureCodes.LookUpById(procedure.ProcCodeId);
				// When the patient-friendly text is null or empty, the standard description is
				// used.
				string description = friendly && code.LaymanDescription != null && code.LaymanDescription.Length > 0 ? code.LaymanDescription : code.Description;
				html.Append("<tr>");
				if (showAppointments)
					html.Append(Cell(own.TxCaseVistNumber.ToString()));
				html.Append(Cell(Encode(code.ADACode)) + Cell(Encode(description))
					+ Cell(own.RangeStart > 0 ? own.RangeStart.ToString() : string.Empty)
					+ AmountCell(procedure.Amount));
				if (otherFeeId > 0)
				{
					// Each procedure code's fee in the chosen schedule is shown and also added to
					// otherFeeTotal for the totals row.
					decimal otherFee = new FeeScheduleRecord(procedure.ProcCodeId, otherFeeId).Amount;
					otherFeeTotal += otherFee;
					html.Append(AmountCell(otherFee));
				}
				html.Append(AmountCell(procedure.AmtPInsPaid) + AmountCell(procedure.AmtSInsPaid)
					+ AmountCell(ProcGroupEstimator.PatientPortion(procedure))
					+ Cell(own.AuthStatus == EPreAuthStatus.Unset ? string.Empty : Enum.GetName(typeof(EPreAuthStatus), own.AuthStatus)) + "</tr>\n");
			}

			bool caseTotals = options.View_ViewTreatmentPlanCaseTotals_Element.Value;
			bool estimatedTotals = options.View_ViewTreatmentPlanCaseEstimatedTotals_Element.Value;
			if (caseTotals || estimatedTotals)
			{
				// The label spans Code, Description and Tooth, plus Visit when that column is
				// shown, so the next cell sits under Fee.
				html.Append("<tr class=\"totals\"><td colspan=\"" + (showAppointments ? "4" : "3") + "\">Totals</td>");
				// Disabled totals become blank cells, so every column keeps its position.
				html.Append(caseTotals ? AmountCell(estimate.TotalFee) : Cell(string.Empty));
				if (otherFeeId > 0)
					html.Append(caseTotals ? AmountCell(otherFeeTotal) : Cell(string.Empty));
				if (estimatedTotals)
					html.Append(AmountCell(estimate.TotalPrimaryEstimate) + AmountCell(estimate.TotalSecondaryEstimate)
						+ AmountCell(estimate.TotalPatientPortion));
				else
					html.Append(Cell(string.Empty) + Cell(string.Empty) + Cell(string.Empty));
				html.Append(Cell(string.Empty) + "</tr>\n");
			}
			html.Append("</table>\n");

			if (showAppointments)
				html.Append(Appointments(patient.PatientId));
			return html.ToString();
		}

		/// <summary>
		/// The patient's appointments from today on.
		/// </summary>
		private static string Appointments(int patientId)
		{
			StringBuilder html = new StringBuilder("<p>Appointments:");
			int count = 0;
			foreach (ApptRecord appt in ApptRecord.GetAppointmentsForPatient(patientId))
			{
				// Only the date part is compared, so appointments earlier today are still listed.
				if (appt.Date.Date < DateTime.Today)
					continue;
				// The invariant culture gives the same yyyy-MM-dd HH:mm form on any machine.
				html.Append("<br>" + appt.Date.Add(appt.Time).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
					+ " " + Encode(appt.ProviderId));
				count++;
			}
			// With no appointments from today on, the line reads "Appointments: none".
			if (count == 0)
				html.Append(" none");
			return html.Append("</p>\n").ToString();
		}

		private static string Cell(string text)
		{
			return "<td>" + text + "</td>";
		}

		private static string AmountCell(decimal amount)
		{
			// For example, 1234.5 becomes "1234.50", with a dot whatever the current culture.
			return "<td class=\"amount\">" + amount.ToString("0.00", CultureInfo.InvariantCulture) + "</td>";
		}

		private static string Encode(string text)
		{
			// A null becomes an empty string before encoding; "<" becomes "&lt;".
			return WebUtility.HtmlEncode(text == null ? string.Empty : text);
		}

		private void Option_ValueChanged(object sender, EventArgs e)
		{
			// A change made while no case is shown draws nothing; the next SetTxCase uses the
			// current values.
			if (m_txCase != null)
				RefreshCaseDetail();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// The same five handlers added in the constructor are removed; delegates of the same
			// target and method compare equal, so the new instances match.
			if (disposing)
			{
				PaneBSettings options = TxCaseHelper.PaneBSettingOptions;
				options.View_UseDentalPlanMaximums_Element.ValueChanged -= new EventHandler(Option_ValueChanged);
				options.View_ViewTreatmentPlanCaseTotals_Element.ValueChanged -= new EventHandler(Option_ValueChanged);
				options.View_ViewTreatmentPlanCaseEstimatedTotals_Element.ValueChanged -= new EventHandler(Option_ValueChanged);
				options.View_ProcedureInformation_ShowAppointmentInfo_Element.ValueChanged -= new EventHandler(Option_ValueChanged);
				options.View_ProcedureInformation_UsePatientFriendlyDescriptions_Element.ValueChanged -= new EventHandler(Option_ValueChanged);
			}
			base.Dispose(disposing);
		}
	}
}
