using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;

namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	/// <summary>
	/// The clinical notes report: a patient's notes, oldest first, in a print preview.
	/// </summary>
	public class ClinicalNotesBiz
	{
		#region Member variables
		private string m_text;
		private string m_remaining;
		private Font m_font = new Font("Tahoma", 9f);
		#endregion

		#region Constructors
		private ClinicalNotesBiz(string text)
		{
			m_text = text;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows the patient's clinical notes in a print preview, from which the user prints them.
		/// </summary>
		public static void RunClinicalNotesReport(Patient patient)
		{
			ClinicalNotesBiz report = new ClinicalNotesBiz(GetReportText(patient));
			using (PrintDocument document = new PrintDocument())
			using (PrintPreviewDialog preview = new PrintPreviewDialog())
			{
				document.DocumentName = "Clinical Notes";
				document.BeginPrint += new PrintEventHandler(report.Document_BeginPrint);
				document.PrintPage += new PrintPageEventHandler(report.Document_PrintPage);
				preview.Document = document;
				preview.Width = 800;
				preview.Height = 600;
				preview.ShowDialog();
			}
		}

		/// <summary>
		/// The report's text: a heading, then each note's date, time and provider above its text.
		/// </summary>
		public static string GetReportText(Patient patient)
		{
			StringBuilder text = new StringBuilder();
			text.AppendFormat("Clinical Notes for {0}\r\n\r\n", patient.Name_LFMP);
			ClinicalNoteContainer[] notes = patient.Progress.Items.ClinicalNotes;
			DateTime[] dates = new DateTime[notes.Length];
			for (int i = 0; i < notes.Length; i++)
				dates[i] = notes[i].Date;
			Array.Sort(dates, notes);
			foreach (ClinicalNoteContainer note in notes)
				text.AppendFormat("{0} {1} [{2}]\r\n{3}\r\n\r\n", note.Date.ToShortDateString(), note.Date.ToLongTimeString(), note.ProviderId, note.Note);
			return text.ToString();
		}
		#endregion

		#region Event handlers
		private void Document_BeginPrint(object sender, PrintEventArgs e)
		{
			m_remaining = m_text;
		}

		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			int chars;
			int lines;
			e.Graphics.MeasureString(m_remaining, m_font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
			e.Graphics.DrawString(m_remaining.Substring(0, chars), m_font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
			m_remaining = m_remaining.Substring(chars);
			e.HasMorePages = m_remaining.Length > 0;
		}
		#endregion
	}
}
