/*
 * The progress notes pane and the planner's case filter over Anna's sample progress (patient 1):
 * existing 2019-05-10, completed 2023-03-01 (with a clinical note) and 2024-02-15, and the
 * three undated planned procedures of case 1.
 */
using System;
using Rallato.Controls.ProgressNotes;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Xunit;

namespace Rallato.Tests
{
	public class ProgressNotesTests
	{
		/// <summary>
		/// Tab-separated column header ending in CR/LF, the first line of the text.
		/// </summary>
		private const string HEADER = "Date\tType\tTooth\tSurface\tCode\tDescription\tProvider\r\n";

		[Fact]
		public void TextHoldsEveryRowInDateOrderWithPlannedWorkLast()
		{
			ProgressNotes notes = new ProgressNotes();
			notes.SelectedPatient = new Patient(1);
			// Dated rows come in date order, with the clinical note after the procedure of the
			// same day. The three planned procedures come last, with empty date and provider.
			Assert.Equal(HEADER
				+ Day(2019, 5, 10) + "\tExisting\t3\t\tD2740\tCrown - porcelain/ceramic\tDR1\r\n"
				+ Day(2023, 3, 1) + "\tCompleted\t14\tO\tD2391\tResin-based composite - one surface, posterior\tDR1\r\n"
				+ Day(2023, 3, 1) + "\tClinical note\t\t\t\tComposite on 14, patient tolerated well.\tDR1\r\n"
				+ Day(2024, 2, 15) + "\tCompleted\t\t\tD1110\tProphylaxis - adult\tHY1\r\n"
				+ "\tTreatment plan\t\t\tD1110\tProphylaxis - adult\t\r\n"
				+ "\tTreatment plan\t\t\tD2391\tResin-based composite - one surface, posterior\t\r\n"
				+ "\tTreatment plan\t\t\tD2740\tCrown - porcelain/ceramic\t\r\n", notes.GetTabDelimitedTextVersion());
		}

		[Fact]
		public void PresenterFilterShowsThePlannedWorkOfTheViewedCaseOnly()
		{
			PresenterProgressFilter filter = new PresenterProgressFilter(new Patient(1).Progress.Items);
			Assert.Equal(6, filter.FilteredData.Length);
			TxCase otherCase = new Patient(3).Progress.TreatmentCases.AllCases[0];
			// Viewing Carl's case hides Anna's three planned procedures and keeps her three dated
			// ones; viewing her own case 1 brings all six back.
			filter.ViewByCase = otherCase;
			Assert.Equal(3, filter.FilteredData.Length);
			filter.ViewByCase = new Patient(1).Progress.TreatmentCases.AllCases[0];
			Assert.Equal(6, filter.FilteredData.Length);
		}

		private static string Day(int year, int month, int day)
		{
			// Uses the current culture's short date pattern, so the expected rows carry no fixed
			// date format.
			return new DateTime(year, month, day).ToShortDateString();
		}
	}
}
