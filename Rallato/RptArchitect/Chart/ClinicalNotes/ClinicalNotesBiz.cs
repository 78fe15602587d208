using System;
using System.Data;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.RptArchitect.TxPlanner;

namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	/// <summary>
	/// The clinical notes report: a patient's notes, oldest first, in a print preview.
	/// </summary>
	public class ClinicalNotesBiz
	{
		#region Public Methods
		/// <summary>
		/// Shows the patient's clinical notes in a print preview, from which the user prints them.
		/// </summary>
		public static void RunClinicalNotesReport(Patient patient)
		{
			ReportPreview preview = new ReportPreview(GetReportData(patient), patient.Name_LFMP + "   " + DateTime.Today.ToShortDateString());
			preview.ShowPreview();
		}

		/// <summary>
		/// The report's rows: each note's date, time and provider on its first line, its text
		/// one line a row, long lines wrapped.
		/// </summary>
		public static DataTable GetReportData(Patient patient)
		{
			DataTable table = new DataTable("Clinical Notes");
			table.Columns.Add("Date");
			table.Columns.Add("Provider");
			table.Columns.Add("Note");
			ClinicalNoteContainer[] notes = patient.Progress.Items.ClinicalNotes;
			DateTime[] dates = new DateTime[notes.Length];
			for (int i = 0; i < notes.Length; i++)
				dates[i] = notes[i].Date;
			Array.Sort(dates, notes);
			foreach (ClinicalNoteContainer note in notes)
			{
				string date = note.Date.ToShortDateString() + " " + note.Date.ToShortTimeString();
				string provider = note.ProviderId;
				foreach (string line in note.Note.Replace("\r\n", "\n").Split('\n'))
				{
					string rest = line;
					do
					{
						int length = Math.Min(rest.Length, 90);
						table.Rows.Add(date, provider, rest.Substring(0, length));
						rest = rest.Substring(length);
						date = "";
						provider = "";
					}
					while (rest.Length > 0);
				}
			}
			return table;
		}
		#endregion
	}
}
