/*
 * The POAssist business objects (003) over the sample rows of db/sample.sql: patients 1 (Anna,
 * guarantor of Ben 2) and 3 (Carl, guarantor of Dora 4), procedure codes 1-6, Anna's procedures
 * (existing 2019-05-10, completed 2023-03-01 and 2024-02-15, and the three planned ones of
 * case 1), template 1 with prompt 1. The mouth test makes its own patient; one test renames two
 * tables for a moment to stand for a database that fails.
 * One class, so the tests that write rows run one after another.
 */
using System;
using System.Collections;
using MySqlConnector;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Finance;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Finance;
using Rallato.PORep.Practice;
using Rallato.PORep.Progress;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Tests
{
	public class POAssistTests
	{
		[Fact]
		public void SelectingAPatientLoadsItAndRaisesNewObjectSelected()
		{
			Patient patient = new Patient();
			ArrayList reasons = new ArrayList();
			// Collects every InfoChanged reason so the test can check that Select raises exactly
			// one, NewObjectSelected.
			patient.InfoChangedEvent += delegate(object sender, POAEventArgs e) { reasons.Add(e.Reason); };
			patient.Select(3);
			Assert.Equal(new object[] { EInfoChangedReason.NewObjectSelected }, reasons.ToArray());
			Assert.Equal("Other, Carl J.", patient.Name_LFM);
			Assert.Equal("Dana R. Root, DDS", patient.PrimaryProvider.Name_FMLT);
			Assert.True(patient.HasTreatmentPlan);

			// A handler that cancels InfoChanging turns the next Select into a no-op, so patient 3
			// stays selected.
			patient.InfoChangingEvent += delegate(object sender, POAssistCancelEventArgs e) { e.Cancel = true; };
			patient.Select(1);
			Assert.Equal(3, patient.PatientId);
		}

		[Fact]
		public void GuarantorAndFamilyOfAPatient()
		{
			Patient ben = new Patient(2);
			Assert.Equal(1, ben.Guarantor.PatientId);
			Assert.Equal(new int[] { 1, 2 }, Ids(ben.FamilyMembers));
			// Selecting Dora (4) on the same object moves both guarantor and family to Carl's
			// household.
			ben.Select(4);
			Assert.Equal(3, ben.Guarantor.PatientId);
			Assert.Equal(new int[] { 3, 4 }, Ids(ben.FamilyMembers));
		}

		[Fact]
		public void ProcedureCodesAreFoundByAdaCodeAndById()
		{
			Assert.Equal(3, RallatoSysCache.ProcedureCodes.LookUpByADACode("D2391").CodeId);
			Assert.Equal("D7140", RallatoSysCache.ProcedureCodes.LookUpById(5).ADACode);
			// An unknown code id gives back an entry whose CodeId is MISSING_CODE_ID rather than
			// null. An unknown category id gives an empty name.
			Assert.Equal(Rallato.POAssist.POACollection.ProcedureCodes.MISSING_CODE_ID, RallatoSysCache.ProcedureCodes.LookUpById(999).CodeId);
			Assert.Equal("Restorative", RallatoSysCache.CodeCategories.LookUpById(RallatoSysCache.ProcedureCodes.LookUpById(3)));
			Assert.Equal("", RallatoSysCache.CodeCategories.LookUpById(Rallato.POAssist.POACollection.ECategoryType.Procedure, 77));
		}

		[Fact]
		public void ProgressFilterShowsOnlyTheChosenStatusesAndDates()
		{
			// With clinical notes hidden, Anna's six procedures remain: one existing, two
			// completed and three planned.
			ProgressFilter filter = new ProgressFilter(new Patient(1).Progress.Items);
			filter.ViewClinicalNotes = false;
			Assert.Equal(6, filter.FilteredData.Length);
			int modified = 0;
			// The handler is attached after the notes switch, so it counts the five changes that
			// follow: two status switches, both dates and the completed switch.
			filter.FilterModifiedEvent += delegate(ProgressFilter f, POAEventArgs e) { modified++; };
			filter.ViewTreatementPlan = false;
			Assert.Equal(3, filter.FilteredData.Length);
			filter.ViewExistingWork = false;
			Assert.Equal(2, filter.FilteredData.Length);
			// Both bounds include their day: 2024-02-15 is the ToDate, and that visit is still
			// listed.
			filter.FromDate = new DateTime(2024, 1, 1);
			filter.ToDate = new DateTime(2024, 2, 15);
			Assert.Equal(new DateTime(2024, 2, 15), Assert.Single(filter.FilteredData).Date);
			filter.ViewCompletedWork = false;
			Assert.Empty(filter.FilteredData);
			Assert.Equal(5, modified);

			// After ClearFilter only tooth 3 is asked for, and it holds the one existing crown.
			filter.ClearFilter();
			filter.ViewBySelectedTeeth = new ERallatoToothNumber[] { ERallatoToothNumber.Permanent3 };
			Assert.Equal(EChartStatus.Existing, ((ProcedureContainer)Assert.Single(filter.FilteredData)).ChartStatus);
		}

		[Fact]
		public void MouthFilterFindsAnExtractedToothByItsPosition()
		{
			// A fresh patient keeps this test's teeth free of the sample procedures.
			PatientRecord record = new PatientRecord();
			record.FirstName = "Mouth";
			record.LastName = "Test";
			Assert.True(record.Save());
			ProcedureRecord procedure = new ProcedureRecord();
			procedure.PatId = record.PatientId;
			procedure.GuarId = record.PatientId;
			procedure.ChartStatus = EChartStatus.Completed;
			procedure.Date = procedure.CreateDate = DateTime.Today;
			// Code 5 is D7140 in the lookup test; this completed procedure is on tooth 30.
			procedure.ProcCodeId = 5;
			procedure.RangeStart = ERallatoToothNumber.Permanent30;
			Assert.True(procedure.Save());
			// With ProcedureId back at 0, the same object is saved as a second procedure, on tooth
			// 29 and invalidated.
			procedure.ProcedureId = 0;
			procedure.RangeStart = ERallatoToothNumber.Permanent29;
			procedure.Invalidated = true;
			Assert.True(procedure.Save());

			ProgressFilter filter = new ProgressFilter(new Patient(record.PatientId).Progress.Items);
			// Invalidated work is shown together with existing work, yet the test expects it not
			// to mark tooth 29 as extracted. Only the valid procedure on 30 does; tooth 32, which
			// has no procedure, is not extracted either.
			filter.ViewInvalidCondition = EViewInvalidCondition.ViewWithExistingWork;
			MouthFilter mouth = filter.MouthFilter;
			Assert.True(mouth.ToothIsExtracted(30));
			Assert.False(mouth.ToothIsExtracted(29));
			Assert.False(((DisplayTooth)mouth.AllTeeth[28]).Hidden);
			Assert.False(mouth.ToothIsExtracted(32));
		}

		[Fact]
		public void ClinicalNoteIsAddedChangedAndDeleted()
		{
			Patient dora = new Patient(4);
			// Counted before the add, so the test holds whatever notes Dora already has.
			int before = dora.Progress.Items.ClinicalNotes.Length;
			ClinicalNoteRecord record = new ClinicalNoteRecord();
			record.PatientId = 4;
			record.ProviderId = "HY1";
			record.CreateDate = record.ModifiedDate = DateTime.Today;
			record.Text = "Sensitivity on 8.";
			ClinicalNoteContainer note = new ClinicalNoteContainer(record);
			// DbAdd takes the patient, and that patient's progress items then list the new note.
			Assert.Equal(EDBResult.Success, note.DbAdd(dora).Result);
			Assert.Equal(before + 1, dora.Progress.Items.ClinicalNotes.Length);

			note.Note = "Sensitivity on 8 and 9.";
			Assert.Equal(EDBResult.Success, note.DbUpdate(dora).Result);
			// The text is read back through a new record loaded by the note's Key, so it is
			// checked in the database and not in the container.
			Assert.Equal("Sensitivity on 8 and 9.", new ClinicalNoteRecord(note.Key).Text);

			Assert.Equal(EDBResult.Success, note.DbDelete(dora).Result);
			// A freshly built Patient shows the count back at its starting value after the delete.
			Assert.Equal(before, new Patient(4).Progress.Items.ClinicalNotes.Length);
		}

		[Fact]
		public void TemplateTextWithSpecialCharactersIsReadBack()
		{
			// The text holds an ampersand, quotes, angle brackets and a CR/LF pair, and all of
			// them must come back unchanged after storing.
			string text = "Fillings & \"sealants\" <2>\r\nnext visit";
			CNTemplate template = RallatoSysCache.ClinicalNoteTemplates.CreateNewTemplate("Special", 1);
			template.Prompts = new CNPrompt[] { RallatoSysCache.ClinicalNoteTemplates.GetPromptById(1) };
			template.RegenerateRawText(text);
			Assert.Equal(EDBResult.Success, template.DbUpdate().Result);

			// Refresh rereads the cache, so the loop checks the stored template and not the object
			// built here. Returning from inside the loop skips the Assert.Fail.
			RallatoSysCache.ClinicalNoteTemplates.Refresh();
			foreach (CNTemplate read in RallatoSysCache.ClinicalNoteTemplates.Templates)
			{
				if (read.Id == template.Id)
				{
					Assert.Equal(text, read.DisplayText);
					Assert.Equal(1, Assert.Single(read.Prompts).Id);
					return;
				}
			}
			Assert.Fail("template not read back");
		}

		[Fact]
		public void TemplatePromptsAndTextFollowTheStoredXmlWhateverIsReadFirst()
		{
			RallatoSysCache.ClinicalNoteTemplates.Refresh();
			CNTemplate exam = Array.Find(RallatoSysCache.ClinicalNoteTemplates.Templates, t => t.Id == 1);
			Assert.True(exam.ContiansPrompt(RallatoSysCache.ClinicalNoteTemplates.GetPromptById(1)));
			// Prompts are asked for before Reload and the text after it; the display text and the
			// single prompt must match the stored template either way.
			Assert.Equal(EDBResult.Success, exam.Reload().Result);
			Assert.Equal("Periodic exam, see tooth ~Tooth~.", exam.DisplayText);
			Assert.Single(exam.Prompts);

			// RegenerateRawText changes the display text in memory only; this template is not
			// saved afterwards.
			exam.Reload();
			exam.RegenerateRawText("Recall exam, see tooth ~Tooth~.");
			Assert.Equal("Recall exam, see tooth ~Tooth~.", exam.DisplayText);

			// A template without prompts is saved, read and deleted again, and the category is
			// likewise made and deleted, so neither stays in the database.
			CNTemplate plain = RallatoSysCache.ClinicalNoteTemplates.CreateNewTemplate("Plain", 1);
			plain.RegenerateRawText("No prompts here.");
			Assert.Equal(EDBResult.Success, plain.DbUpdate().Result);
			Assert.Equal("No prompts here.", plain.DisplayText);
			Assert.Equal(EDBResult.Success, plain.DbDelete().Result);

			RallatoSysCache.ClinicalNoteTemplates.Refresh();
			CNCategory category = RallatoSysCache.ClinicalNoteTemplates.CreateNewCategory("Hygiene");
			Assert.Equal(EDBResult.Success, category.DbDelete().Result);
		}

		[Fact]
		public void AWriteOrLoadFailingWhileItsTableIsAwayIsNotTakenForDone()
		{
			int templates = RallatoSysCache.ClinicalNoteTemplates.Templates.Length;
			// Renaming the tables makes every query on them fail until the finally block names
			// them back.
			Sql("RENAME TABLE CNTemplate_dat TO CNTemplate_away, RscPrac_dat TO RscPrac_away");
			try
			{
				// A failed create gives null, and loading the practice row throws MySqlException
				// instead of giving an empty record.
				Assert.Null(RallatoSysCache.ClinicalNoteTemplates.CreateNewTemplate("Unsaved", 1));
				Assert.Throws<MySqlException>(() => new PracticeRecord());
			}
			finally
			{
				// Runs even when an assertion fails, so the tables are put back for the tests that
				// follow.
				Sql("RENAME TABLE CNTemplate_away TO CNTemplate_dat, RscPrac_away TO RscPrac_dat");
			}
			// The cache holds the same number of templates, so the failed create left nothing
			// behind, and the practice row reads again.
			Assert.Equal(templates, RallatoSysCache.ClinicalNoteTemplates.Templates.Length);
			Assert.Equal("Sample Dental Practice", new PracticeRecord().Title);
		}

		[Fact]
		public void BalanceForwardTakesOnlyThePatientsOwnOpeningBalance()
		{
			// Patient 2's balance forward under guarantor 1 is taken before the new rows are
			// added, so any earlier rows cancel out.
			decimal before = new PatientBalanceForward(2, 1).GetPatBalanceForwardByDate(DateTime.Today);
			foreach (int patId in new int[] { 1, 2 })
			{
				BalInitRecord opening = new BalInitRecord();
				opening.PatId = patId;
				opening.GuarId = 1;
				opening.Date = DateTime.Today.AddDays(-1);
				// Patient 1 gets 40 and patient 2 gets 80, both dated yesterday and under the same
				// guarantor.
				opening.TotalAmount = patId * 40;
				Assert.True(opening.Save());
			}
			// Only Ben's own 80 is added; Anna's 40 under the same guarantor is not.
			Assert.Equal(before + 80, new PatientBalanceForward(2, 1).GetPatBalanceForwardByDate(DateTime.Today));
			// Empties the whole table, so later runs don't carry these rows.
			Sql("DELETE FROM BalInit_dat");
		}

		private static void Sql(string sql)
		{
			// Reads the connection string from the application settings and runs the one statement
			// on its own connection, which is disposed afterwards.
			using (MySqlConnection db = new MySqlConnection(RegFuncs.GetAppSettingsString("Database", "ConnectionString", "")))
			{
				db.Open();
				new MySqlCommand(sql, db).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The ids are sorted, so the comparisons don't depend on the order the family comes back
		/// in.
		/// </summary>
		private static int[] Ids(Patient[] patients)
		{
			int[] ids = new int[patients.Length];
			for (int i = 0; i < patients.Length; i++)
				ids[i] = patients[i].PatientId;
			Array.Sort(ids);
			return ids;
		}
	}
}
