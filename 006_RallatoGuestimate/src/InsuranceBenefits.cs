namespace Rallato.Guestimate
{
	using System;
	using Rallato.PORep.Misc.Guestimate;
	using Rallato.Persist;

	/// <summary>
	/// The benefits of one dental plan of a patient as the data holds them: the insured row, its
	/// carrier (maximums, deductibles, renewal month), the carrier's coverage table and per-code
	/// amounts, and what the claims of the current benefit year already used. While an estimate
	/// runs it also keeps what is left of the maximum and the deductibles.
	/// </summary>
	public class InsuranceBenefits
	{
		#region Private data
		private InsuredRecord m_insured;
		private InsCarrierRecord m_carrier;
		private EntityCollection m_coverageTable;
		private EntityCollection m_codeAmounts;
		private DateTime m_benefitYearStart;
		private decimal m_used;
		/// <summary>
		/// Deductible met this benefit year, by deductible type (0 standard, 1 preventive, 2 other),
		/// the order of the Std, Prv and Oth columns.
		/// </summary>
		private decimal[] m_deductibleMet = new decimal[3];
		private decimal m_maximumLeft;
		private decimal[] m_deductibleLeft = new decimal[3];
		#endregion

		/// <summary>
		/// Reads the plan of the insured row for the patient; the claims are the guarantor's for
		/// this carrier (Claim_dat.InsId), counted when they are the patient's, neither removed (2)
		/// nor canceled (3), and dated in the benefit year.
		/// </summary>
		internal InsuranceBenefits(IDataAccess dataAccess, PatRecord patient, InsuredRecord insured, DateTime today)
		{
			m_insured = insured;
			m_carrier = dataAccess.InsCarrierRecordLoadInsByInsId(insured.InsPlanId);
			if (m_carrier == null)
				m_carrier = new InsCarrierRecord();
			m_coverageTable = dataAccess.LoadInsTab2ByInsTabId(m_carrier.InsTableId);
			m_codeAmounts = dataAccess.Gues_da2RecordSelectByInsId(m_carrier.InsId);

			// The benefit year starts on the first of the carrier's renewal month (January when unset).
			int month = m_carrier.RenewMonth >= 1 && m_carrier.RenewMonth <= 12 ? m_carrier.RenewMonth : 1;
			m_benefitYearStart = new DateTime(today.Year, month, 1);
			if (m_benefitYearStart > today)
				m_benefitYearStart = m_benefitYearStart.AddYears(-1);

			EntityCollection procedures;
			EntityCollection todaysProcedures;
			EntityCollection claims = dataAccess.LoadClaimByGuarIdAndInsParty(patient.GuarId, m_carrier.InsId, today, out procedures, out todaysProcedures);
			if (claims == null)
				return;
			foreach (GuesClaimAndProcedures claim in claims)
			{
				if (claim.PatId != patient.PatId || claim.Status == 2 || claim.Status == 3 || claim.DateOfClaim < m_benefitYearStart)
					continue;
				m_used += claim.TotalReceived;
				m_deductibleMet[0] += claim.StdDeduct;
				m_deductibleMet[1] += claim.PrvDeduct;
				m_deductibleMet[2] += claim.OthDeduct;
			}
		}

		#region Public properties
		public InsuredRecord Insured
		{
			get { return m_insured; }
		}

		public InsCarrierRecord Carrier
		{
			get { return m_carrier; }
		}

		/// <summary>
		/// First day of the current benefit year.
		/// </summary>
		public DateTime BenefitYearStart
		{
			get { return m_benefitYearStart; }
		}

		/// <summary>
		/// Yearly maximum per person; 0 is no maximum.
		/// </summary>
		public decimal Maximum
		{
			get { return m_carrier.MaxCovPerson; }
		}

		/// <summary>
		/// Yearly maximum of the family; 0 is no maximum.
		/// </summary>
		public decimal FamilyMaximum
		{
			get { return m_carrier.MaxCovFamily; }
		}

		/// <summary>
		/// Paid this benefit year on the patient's claims.
		/// </summary>
		public decimal Used
		{
			get { return m_used; }
		}

		/// <summary>
		/// Benefits the family used this year, as the insured row keeps them.
		/// </summary>
		public decimal FamilyUsed
		{
			get { return m_insured.FamilyBenefits; }
		}

		/// <summary>
		/// What the plan can still pay this year: the smaller of the person's and the family's
		/// maximum less what they used; decimal.MaxValue when the plan sets neither maximum.
		/// </summary>
		public decimal Remaining
		{
			get
			{
				decimal remaining = decimal.MaxValue;
				if (Maximum > 0)
					remaining = Math.Max(0, Maximum - Used);
				if (FamilyMaximum > 0)
					remaining = Math.Min(remaining, Math.Max(0, FamilyMaximum - FamilyUsed));
				return remaining;
			}
		}

		/// <summary>
		/// The coverage table: InsTab2Record rows, each a procedure code range with its percentage
		/// and deductible type.
		/// </summary>
		public EntityCollection CoverageTable
		{
			get { return m_coverageTable; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The person's yearly deductible of a type (0 standard, 1 preventive, 2 other).
		/// </summary>
		public decimal Deductible(short deductibleType)
		{
			switch (deductibleType)
			{
				case 0: return m_carrier.StdDedPerson;
				case 1: return m_carrier.PrvDedPerson;
				case 2: return m_carrier.OthDedPerson;
				default: return 0;
			}
		}

		/// <summary>
		/// Deductible of the type met on the patient's claims this benefit year.
		/// </summary>
		public decimal DeductibleMet(short deductibleType)
		{
			return deductibleType >= 0 && deductibleType <= 2 ? m_deductibleMet[deductibleType] : 0;
		}

		/// <summary>
		/// Deductible of the type still to meet: the person's deductible less what is met, and no
		/// more than the family deductible less what the family met (when the plan sets one).
		/// </summary>
		public decimal DeductibleRemaining(short deductibleType)
		{
			decimal remaining = Math.Max(0, Deductible(deductibleType) - DeductibleMet(deductibleType));
			decimal family = 0;
			decimal familyMet = 0;
			switch (deductibleType)
			{
				case 0: family = m_carrier.StdDedFamily; familyMet = m_insured.FamStdDeductMet; break;
				case 1: family = m_carrier.PrvDedFamily; familyMet = m_insured.FamPrvDeductMet; break;
				case 2: family = m_carrier.OthDedFamily; familyMet = m_insured.FamOthDeductMet; break;
			}
			if (family > 0)
				remaining = Math.Min(remaining, Math.Max(0, family - familyMet));
			return remaining;
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Starts an estimate from the remaining maximum and deductibles.
		/// </summary>
		internal void BeginEstimate()
		{
			m_maximumLeft = Remaining;
			for (short type = 0; type < 3; type++)
				m_deductibleLeft[type] = DeductibleRemaining(type);
		}

		/// <summary>
		/// What the plan pays of the procedure, no more than rest (the part no other plan pays).
		/// The percentage is the coverage range's that holds the code, or the per-code row's
		/// (Gues_da2) whose non-zero Amount caps the payment. With plan maximums the procedure
		/// first meets what is left of its range's deductible, and the payment is capped by what
		/// is left of the maximum; both are used up in the order the procedures come.
		/// </summary>
		internal decimal Estimate(GuesProcedureRecord procedure, decimal rest, bool usePlanMaximums)
		{
			if (procedure.DonotBillIns || procedure.AdaCode == null)
				return 0;
			InsTab2Record range = FindRange(procedure.AdaCode);
			Gues_da2Record codeAmount = FindCodeAmount(procedure.AdaCode);
			if (range == null && codeAmount == null)
				return 0;
			decimal percent = codeAmount != null ? codeAmount.Percent : range.PercentPay;
			decimal covered = procedure.Amount;
			if (usePlanMaximums && range != null && range.DeductibleType >= 0 && range.DeductibleType <= 2)
			{
				decimal deductible = Math.Min(covered, m_deductibleLeft[range.DeductibleType]);
				m_deductibleLeft[range.DeductibleType] -= deductible;
				covered -= deductible;
			}
			decimal pay = Math.Round(covered * percent / 100, 2);
			if (codeAmount != null && codeAmount.Amount > 0)
				pay = Math.Min(pay, codeAmount.Amount);
			pay = Math.Min(pay, rest);
			if (usePlanMaximums)
			{
				pay = Math.Min(pay, m_maximumLeft);
				m_maximumLeft -= pay;
			}
			return pay;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The coverage range with BegProc &lt;= code &lt;= EndProc, or null.
		/// </summary>
		private InsTab2Record FindRange(string adaCode)
		{
			foreach (InsTab2Record range in m_coverageTable)
			{
				string end = range.EndProc == null ? range.BegProc : range.EndProc;
				if (string.CompareOrdinal(adaCode, range.BegProc) >= 0 && string.CompareOrdinal(adaCode, end) <= 0)
					return range;
			}
			return null;
		}

		private Gues_da2Record FindCodeAmount(string adaCode)
		{
			foreach (Gues_da2Record row in m_codeAmounts)
			{
				if (row.ADACode == adaCode)
					return row;
			}
			return null;
		}
		#endregion
	}
}
