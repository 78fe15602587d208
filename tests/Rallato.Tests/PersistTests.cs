/*
 * The persistence layer at work through the record classes of 004, against the MariaDB server that
 * db/start runs. Each test makes its own rows, told apart by a value drawn for this run.
 */
using System;
using Rallato.Common.Claims;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Chart;
using Rallato.PORep.Claims;
using Rallato.PORep.Consents;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.PORep.Referral;
using Rallato.PORep.TreatmentPlan;
using Xunit;

namespace Rallato.Tests
{
	public class PersistTests
	{
		private static readonly Random s_random = new Random();
		/// <summary>
		/// Each test instance draws a new value, and its rows are found by it as entity id, patient
		/// id, name suffix or tooth.
		/// </summary>
		private readonly int m_run = s_random.Next(1000000, 2000000000);

		[Fact]
		public void AutoNumberRecordIsInsertedFoundUpdatedAndDeleted()
		{
			ElectronicAttachmentRecord saved = new ElectronicAttachmentRecord();
			saved.AttachedSource = (ElectronicAttachmentSource)2;
			saved.EntityId = m_run;
			saved.AttachmentDate = new DateTime(2024, 3, 5, 10, 30, 0);
			saved.Path_CNumber = "first";
			// Save on a new record inserts it and fills Id with the generated number; the second
			// record gets a different one.
			Assert.True(saved.Save());
			Assert.NotEqual(0, saved.Id);

			ElectronicAttachmentRecord other = new ElectronicAttachmentRecord();
			other.AttachedSource = (ElectronicAttachmentSource)3;
			other.EntityId = m_run;
			Assert.True(other.Save());
			Assert.NotEqual(saved.Id, other.Id);

			// Loaded by id, the time of day survives, and a freshly loaded record is not Dirty.
			ElectronicAttachmentRecord read = new ElectronicAttachmentRecord(saved.Id);
			Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), read.AttachmentDate);
			Assert.Equal("first", read.Path_CNumber);
			Assert.False(read.Dirty);

			// Only this run's source-2 row matches; the source-3 row with the same entity id is
			// left out.
			EntityCollection found = ElectronicAttachmentRecord.LoadAllForSourceAndId((ElectronicAttachmentSource)2, m_run);
			Assert.Single(found);
			Assert.Equal(saved.Id, ((ElectronicAttachmentRecord)found[0]).Id);

			read.Path_CNumber = "changed";
			Assert.True(read.Save());
			Assert.Equal("changed", new ElectronicAttachmentRecord(saved.Id).Path_CNumber);

			// After Delete, loading the id gives a record with Id 0, and a second Delete reports
			// false.
			Assert.True(read.Delete());
			Assert.Equal(0, new ElectronicAttachmentRecord(saved.Id).Id);
			Assert.False(read.Delete());
		}

		[Fact]
		public void CompositeKeyLoadsAndUpdatesOnlyItsOwnRow()
		{
			// The remainder keeps the tooth id within short range, 0 to 29999.
			short tooth = (short)(m_run % 30000);
			foreach (short mask in new short[] { 1, 2 })
			{
				Paint2dRecord paint = new Paint2dRecord();
				paint.ToothImageId = tooth;
				paint.PaintId = 7;
				paint.SurfacesBitMask = mask;
				paint.Data = new byte[] { (byte)mask };
				Assert.True(paint.Save());
			}

			// The three-part key (tooth, paint 7, mask) picks one of the two rows.
			Paint2dRecord second = new Paint2dRecord(tooth, 7, 2);
			Assert.Equal(new byte[] { 2 }, second.Data);
			second.CmdCount = 5;
			Assert.True(second.Save());

			Assert.Equal(5, new Paint2dRecord(tooth, 7, 2).CmdCount);
			// The first row keeps CmdCount 0 and its own data, so the update touched only the row
			// with mask 2.
			Assert.Equal(0, new Paint2dRecord(tooth, 7, 1).CmdCount);
			Assert.Equal(new byte[] { 1 }, new Paint2dRecord(tooth, 7, 1).Data);
		}

		[Fact]
		public void ForeignColumnsAreReadThroughALeftJoin()
		{
			TxReferralRecord referral = new TxReferralRecord();
			referral.LastName = "Molar";
			referral.FirstName = "Ann";
			referral.Type = 9;
			Assert.True(referral.Save());

			ReferralActsRecord act = new ReferralActsRecord();
			act.ReferralId = referral.ReferralId;
			act.PatientId = m_run;
			act.Type = EProviderReferralType.To;
			Assert.True(act.Save());
			ReferralActsRecord orphan = new ReferralActsRecord();
			// A negative referral id matches no referral row.
			orphan.ReferralId = -m_run;
			orphan.PatientId = m_run;
			orphan.Type = EProviderReferralType.To;
			Assert.True(orphan.Save());

			// Both acts come back. The orphan's ReferralLastName is null, as a left join leaves
			// it, while the linked act reads Molar.
			EntityCollection acts = ReferralActsRecord.LoadAllReferralForPatientByType(null, m_run, EProviderReferralType.To);
			Assert.Equal(2, acts.Count);
			foreach (ReferralActsRecord read in acts)
				Assert.Equal(read.ReferralId == referral.ReferralId ? "Molar" : null, read.ReferralLastName);
		}

		[Fact]
		public void AdHocFilterBindsTheGivenFieldsInOrder()
		{
			// The run value in the first name keeps other runs' patients out of the search.
			string first = "Ann" + m_run;
			foreach (string last in new string[] { "Smith", "Jones" })
			{
				SelectPatientRecord patient = new SelectPatientRecord();
				patient.FirstName = first;
				patient.LastName = last;
				Assert.True(patient.Save());
			}

			// Jo* matches Jones but not Smith; the empty arguments add no condition, as the single
			// result shows.
			EntityCollection found = SelectPatientRecord.LoadByAdvancedFilter(first, "Jo*", "", "", "");
			Assert.Single(found);
			Assert.Equal("Jones", ((SelectPatientRecord)found[0]).LastName);
		}

		[Fact]
		public void ConsentFiltersBindTheirValue()
		{
			string name = "Consent" + m_run;
			foreach (int version in new int[] { 1, 2 })
			{
				ConsentFormRecord form = new ConsentFormRecord();
				form.Name = name;
				// Only version 2 is active.
				form.Active = version == 2;
				form.Version = version;
				Assert.True(form.Save());
			}

			// Lookup by name returns both versions, while the active list, checked form by form,
			// holds only version 2 of this name.
			Assert.Equal(2, ConsentFormRecord.LoadFormByName(name).Count);
			int named = 0;
			foreach (ConsentFormRecord form in ConsentFormRecord.LoadActiveForms())
			{
				Assert.True(form.Active);
				if (form.Name == name)
					named++;
			}
			Assert.Equal(1, named);
		}
	}
}
