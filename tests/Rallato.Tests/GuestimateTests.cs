/*
 * The insurance estimate engine (006) reading its rows through its IDataAccess on the MariaDB
 * server that db/start runs. Each test makes its own patient, plans, claims and case; the
 * procedure codes are the sample rows of PROC_CO2_DAT (2 D1110, 3 D2391, 4 D2740).
 */
using System;
using Rallato.Guestimate;
using Rallato.PORep.Misc.Guestimate;
using Xunit;

namespace Rallato.Tests
{
	public class GuestimateTests
	{
		private static readonly Random s_random = new Random();
		private readonly int m_run = s_random.Next(1000000, 1000000000);

		[Fact]
		public void CaseProceduresAreEstimatedWithCoverageAndDeductible()
		{
			// Plan: no yearly maximum, a deductible of 50, and the restorative range paid at 80%.
			int carrierId = Plan(m_run, 0, 50, 80);
			PatRecord patient = Patient(m_run, 0);
			// The test expects only the status-1 claim to count. Used is its 300, and the
			// deductible left is 50 − 20 = 30; the status-3 claim's 100 and 30 are not taken.
			Claim(patient, carrierId, 1, 300, 20);
			Claim(patient, carrierId, 3, 100, 30);
			int cleaning = Procedure(patient, 2, 100);
			int filling = Procedure(patient, 3, 180);
			int crown = Procedure(patient, 4, 200);

			// The third argument is the case id the procedures were saved under, so the estimator
			// sees only this test's three procedures.
			InsuranceEstimator estimator = new InsuranceEstimator(null, patient.PatId, m_run, GuesEnums.GuestimateOptions.usePlanMaximums);
			Assert.Equal(300m, estimator.PatientPrimInsBenefits.Used);
			Assert.Equal(30m, estimator.PatientPrimInsBenefits.DeductibleRemaining(0));
			Assert.Null(estimator.PatientSecondaryInsBenefits);

			ProcGroupEstimator group = new ProcGroupEstimator(estimator);
			// Worked: the cleaning (D1110) falls in the 100% range and pays 100. The 30 of
			// deductible left comes off the filling, (180 − 30) × 80% = 120, leaving the patient
			// 60. The crown then pays a plain 80% of 200 = 160. Totals: fees 480, insurance 380,
			// patient 100.
			Assert.Equal(100m, group.Procedure(cleaning).AmtPInsPaid);
			Assert.Equal(120m, group.Procedure(filling).AmtPInsPaid);
			Assert.Equal(160m, group.Procedure(crown).AmtPInsPaid);
			Assert.Equal(60m, ProcGroupEstimator.PatientPortion(group.Procedure(filling)));
			Assert.Equal(480m, group.TotalFee);
			Assert.Equal(380m, group.TotalPrimaryEstimate);
			Assert.Equal(100m, group.TotalPatientPortion);
		}

		[Fact]
		public void YearlyMaximumCapsTheEstimateOnlyWithPlanMaximums()
		{
			// A maximum of 500 with 300 already received leaves 200, and that caps the estimate
			// for the 1000 crown.
			int carrierId = Plan(m_run, 500, 50, 50);
			PatRecord patient = Patient(m_run, 0);
			Claim(patient, carrierId, 1, 300, 0);
			Procedure(patient, 4, 1000);

			InsuranceEstimator estimator = new InsuranceEstimator(null, patient.PatId, m_run, GuesEnums.GuestimateOptions.usePlanMaximums);
			Assert.Equal(200m, estimator.PatientPrimInsBenefits.Remaining);
			Assert.Equal(200m, new ProcGroupEstimator(estimator).TotalPrimaryEstimate);

			// Recalculating the same estimator with noPlanMaximums lifts the cap, and the test
			// expects half of the 1000 fee, 500.
			estimator.RecalculateEstimates(m_run, GuesEnums.GuestimateOptions.noPlanMaximums);
			Assert.Equal(500m, new ProcGroupEstimator(estimator).TotalPrimaryEstimate);
		}

		[Fact]
		public void SecondaryInsurancePaysPartOfTheRest()
		{
			// Each plan's insured id is also its table id, so m_run and m_run + 1 give two
			// separate coverage tables. They pay 50% and 30% on restorative work, with no
			// deductible or maximum.
			Plan(m_run, 0, 0, 50);
			Plan(m_run + 1, 0, 0, 30);
			PatRecord patient = Patient(m_run, m_run + 1);
			int cleaning = Procedure(patient, 2, 100);
			int filling = Procedure(patient, 3, 200);

			ProcGroupEstimator group = new ProcGroupEstimator(new InsuranceEstimator(null, patient.PatId, m_run, GuesEnums.GuestimateOptions.usePlanMaximums));
			// The primary pays the cleaning in full, so nothing is left for the secondary. On the
			// 200 filling the primary pays 50% = 100 and the secondary pays 30% of the fee, 60,
			// out of the 100 left. The patient's portion is the remaining 40.
			Assert.Equal(100m, group.Procedure(cleaning).AmtPInsPaid);
			Assert.Equal(0m, group.Procedure(cleaning).AmtSInsPaid);
			Assert.Equal(100m, group.Procedure(filling).AmtPInsPaid);
			Assert.Equal(60m, group.Procedure(filling).AmtSInsPaid);
			Assert.Equal(40m, group.TotalPatientPortion);
		}

		#region Rows
		/// <summary>
		/// A carrier whose table pays D0000-D1999 at 100% (preventive deductible, none set) and
		/// D2000-D9999 at percent (standard deductible), and its insured row; returns the carrier id.
		/// </summary>
		private int Plan(int insuredId, decimal maximum, decimal deductible, short percent)
		{
			InsCarrierRecord carrier = new InsCarrierRecord();
			carrier.RenewMonth = 1;
			carrier.MaxCovPerson = maximum;
			carrier.StdDedPerson = deductible;
			// The coverage table takes the insured id as its id, so each plan's two ranges belong
			// to that plan alone.
			carrier.InsTableId = insuredId;
			Assert.True(carrier.Save());
			Range(insuredId, "D0000", "D1999", 100, 1);
			Range(insuredId, "D2000", "D9999", percent, 0);
			InsuredRecord insured = new InsuredRecord();
			insured.InsuredId = insuredId;
			insured.InsPlanId = carrier.InsId;
			Assert.True(insured.Save());
			// carrier.InsId is read only after Save has stored the row; the insured row points at
			// it, and the method returns it.
			return carrier.InsId;
		}

		private static void Range(int tableId, string begin, string end, short percent, short deductibleType)
		{
			InsTab2Record range = new InsTab2Record();
			range.InsTabId = tableId;
			range.BegProc = begin;
			range.EndProc = end;
			range.PercentPay = percent;
			range.DeductibleType = deductibleType;
			Assert.True(range.Save());
		}

		/// <summary>
		/// The patient is saved twice: the first Save gives it its PatId, which then becomes its
		/// own guarantor id.
		/// </summary>
		private static PatRecord Patient(int primInsuredId, int secInsuredId)
		{
			PatRecord patient = new PatRecord();
			patient.PrimInsuredId = primInsuredId;
			patient.SecInsuredId = secInsuredId;
			Assert.True(patient.Save());
			patient.GuarId = patient.PatId;
			Assert.True(patient.Save());
			return patient;
		}

		private void Claim(PatRecord patient, int carrierId, short status, decimal received, decimal deductible)
		{
			GuesClaimAndProcedures claim = new GuesClaimAndProcedures();
			// The claim id is set here from the shared generator before Save.
			claim.ClaimId = s_random.Next(1000000, 2000000000);
			claim.PatId = patient.PatId;
			claim.GuarId = patient.GuarId;
			claim.InsId = carrierId;
			// status decides which claims count toward benefits used: the tests pass 1 for a claim
			// that counts and 3 for one the estimator leaves out.
			claim.Status = status;
			claim.DateOfClaim = DateTime.Today;
			claim.TotalReceived = received;
			claim.StdDeduct = deductible;
			Assert.True(claim.Save());
		}

		private int Procedure(PatRecord patient, int codeId, decimal fee)
		{
			GuesProcedureRecord procedure = new GuesProcedureRecord();
			procedure.PatId = patient.PatId;
			procedure.GuarId = patient.GuarId;
			procedure.ChartStatus = (short)Rallato.PORep.EChartStatus.TreatmentPlanned;
			procedure.Date = DateTime.Today;
			procedure.CreateDate = DateTime.Today;
			procedure.ProcCodeId = codeId;
			procedure.Amount = fee;
			// The case id is m_run, the same id the tests hand to InsuranceEstimator, so each test
			// estimates only its own planned procedures.
			procedure.TxCaseId = m_run;
			Assert.True(procedure.Save());
			// Returns the id Save gave the procedure; the tests pass it to
			// ProcGroupEstimator.Procedure.
			return procedure.ProcedureId;
		}
		#endregion
	}
}
