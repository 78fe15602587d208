/*
 * Computes one patient's balance forward as of a cutoff date. The constructor loads seven record
 * sets through one connection and keeps them. Each GetPatBalanceForwardByDate call then walks the
 * stored sets, sums the amounts of records dated on or before the cutoff, and adds the seven
 * totals. Every amount is added as stored, so any credit must already carry a negative sign in its
 * record. Loading happens only once, so records saved after construction are not counted until a
 * new instance is built.
 */
using System;

using Rallato.PORep.FamilyFile;
using Rallato.PORep.Finance;

using Rallato.Persist;
using Rallato.Persist.Core;

using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.POAssist.Finance
{
	public class PatientBalanceForward
	{
		/// <summary>
		/// Patient whose balance is computed; the adjustment and payment filters also match against
		/// this id.
		/// </summary>
		private int m_patId;
		/// <summary>
		/// Used only to fetch the family-wide adjustment and payment sets.
		/// </summary>
		private int m_guarId;

		/// <summary>
		/// Filled once by LoadPatientData and read by the Get methods, so repeated cutoff queries
		/// reuse these sets without going back to the database.
		/// </summary>
		private EntityCollection m_InitBalanceCollection;
		private EntityCollection m_completedProceduresCollection;
		private EntityCollection m_adjustmentCollection;
		private EntityCollection m_guarAdjustmentCollection;
		private EntityCollection m_paymentCollection;
		private EntityCollection m_specialAdjCollection;
		private EntityCollection m_chargesCollection;
		private EntityCollection m_insPaymentsCollection;

		public PatientBalanceForward(int patId, int guarId)
		{
			m_patId = patId;
			m_guarId = guarId;

			m_InitBalanceCollection = null;

			LoadPatientData();
		}

		private void LoadPatientData()
		{
			Manager entityManager;
			Connection conn;

			entityManager = new Manager();

			if (entityManager == null)
			{
				return;
			}

			conn = entityManager.CreateConnection();

			// Opening balances are this patient's own. Adjustments and payments are fetched by
			// guarantor id, so they cover the whole family, and are narrowed to this patient later.
			m_InitBalanceCollection = BalInitRecord.LoadByPatIdEx(conn, m_patId);
			// Only procedures whose chart status is PSeal are loaded, so other procedures add
			// nothing to the balance.
			m_completedProceduresCollection = ProcedureRecord.LoadByChartStatusForPatient(conn, m_patId, EChartStatus.PSeal);
			m_adjustmentCollection = AdjustmentRecord.LoadByPatIdEx(conn, m_guarId);
			m_paymentCollection = PaymentRecord.LoadByPatIdEx(conn, m_guarId);

			m_specialAdjCollection = SpecialAdjRecord.LoadByPatIdEx(conn, m_patId);
			m_chargesCollection = ChargesRecord.LoadByPatIdEx(conn, m_patId);

			m_insPaymentsCollection = InsPaymentRecord.LoadByPatIdEx(conn, m_patId);
		}

		/// <summary>
		/// The cutoff is inclusive and compares full date-time values. A record stamped exactly at
		/// the cutoff counts, but with a cutoff at midnight a record carrying a later time on that
		/// same day is left out.
		/// </summary>
		public decimal GetPatBalanceForwardByDate(DateTime cutoffDate)
		{
			decimal retVal;

			retVal = 0.0m;

			retVal += GetInitBalance(cutoffDate);
			retVal += GetCompletedProcedures(cutoffDate);
			retVal += GetAdjustment(cutoffDate);
			retVal += GetPayment(cutoffDate);
			retVal += GetSpecialAdj(cutoffDate);
			retVal += GetCharges(cutoffDate);
			retVal += GetInsPayments(cutoffDate);

			return retVal;
		}

		private decimal GetInitBalance(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (BalInitRecord rec in m_InitBalanceCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					retVal += rec.TotalAmount;
				}
			}

			return retVal;
		}

		private decimal GetCompletedProcedures(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (ProcedureRecord rec in m_completedProceduresCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					retVal += rec.Amount;
				}
			}

			return retVal;
		}

		private decimal GetAdjustment(DateTime cutoffDate)
		{
			decimal retVal = 0;
			
			foreach (AdjustmentRecord rec in m_adjustmentCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					// An adjustment counts if it is linked to this patient, or if it has no
					// patient link (0) and this patient is its guarantor. Example: guarantor 10
					// with child 11; an unlinked adjustment counts for 10 only, and one linked to
					// 11 counts for 11 only.
					if (rec.PayAdjustPatId == m_patId ||
						(rec.GuarId == m_patId && rec.PayAdjustPatId == 0))
					{
						retVal += rec.Amount;
					}
				}
			}

			return retVal;
		}

		private decimal GetGuarAdjustment(DateTime cutoffDate)
		{
			decimal retVal = 0;

			if (m_guarAdjustmentCollection != null)
			{
				foreach (AdjustmentRecord rec in m_guarAdjustmentCollection)
				{
					if (rec.Date <= cutoffDate &&
						rec.PayAdjustPatId == m_patId)
					{
						retVal += rec.Amount;
					}
				}
			}

			return retVal;
		}

		private decimal GetPayment(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (PaymentRecord rec in m_paymentCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					// Same rule as for adjustments: a linked payment goes to the linked patient,
					// and an unlinked one (0) goes to the patient who is the guarantor.
					if (rec.PatientPaymentLink == m_patId ||
						(rec.GuarId == m_patId && rec.PatientPaymentLink == 0))
					{
						retVal += rec.Amount;
					}
				}
			}

			return retVal;
		}

		private decimal GetSpecialAdj(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (SpecialAdjRecord rec in m_specialAdjCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					retVal += rec.Amount;
				}
			}

			return retVal;
		}

		private decimal GetCharges(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (ChargesRecord rec in m_chargesCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					retVal += rec.Amount;
				}
			}

			return retVal;
		}

		private decimal GetInsPayments(DateTime cutoffDate)
		{
			decimal retVal = 0;

			foreach (InsPaymentRecord rec in m_insPaymentsCollection)
			{
				if (rec.Date <= cutoffDate)
				{
					retVal += rec.Amount;
				}
			}

			return retVal;
		}
	}
}
