namespace Rallato.Guestimate
{
	using System;
	using Rallato.PORep.Misc.Guestimate;
	using Rallato.Persist;

	/// <summary>
	/// Estimates, for a patient and a treatment case, what the primary and the secondary dental
	/// plan pay of each procedure. The primary plan's estimate goes into the procedure's
	/// AmtPInsPaid; the secondary plan pays, into AmtSInsPaid, what it would pay of the fee but no
	/// more than the rest the primary leaves.
	/// </summary>
	public class InsuranceEstimator
	{
		#region Private data
		private IDataAccess m_dataAccess;
		private int m_patientId;
		private InsuranceBenefits m_primBenefits;
		private InsuranceBenefits m_secBenefits;
		private EntityCollection m_procedures;
		#endregion

		/// <summary>
		/// Estimates the case; a null dataAccess reads the database.
		/// </summary>
		public InsuranceEstimator(IDataAccess dataAccess, int patientId, int caseId, GuesEnums.GuestimateOptions option)
		{
			m_dataAccess = dataAccess != null ? dataAccess : new DataAccess();
			m_patientId = patientId;
			RecalculateEstimates(caseId, option);
		}

		#region Public properties
		/// <summary>
		/// The benefits of the patient's primary dental plan, null when there is none.
		/// </summary>
		public InsuranceBenefits PatientPrimInsBenefits
		{
			get { return m_primBenefits; }
		}

		/// <summary>
		/// The benefits of the patient's secondary dental plan, null when there is none.
		/// </summary>
		public InsuranceBenefits PatientSecondaryInsBenefits
		{
			get { return m_secBenefits; }
		}

		/// <summary>
		/// The estimated procedures (GuesProcedureRecord): Amount is the fee, AmtPInsPaid the
		/// primary and AmtSInsPaid the secondary estimate.
		/// </summary>
		public EntityCollection Procedures
		{
			get { return m_procedures; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Reads the patient's plans and the case's procedures again and estimates them. Case 0
		/// stands for all the patient's treatment-planned procedures. Any option but
		/// noPlanMaximums uses the plans' maximums and deductibles.
		/// </summary>
		public void RecalculateEstimates(int caseId, GuesEnums.GuestimateOptions option)
		{
			DateTime today = m_dataAccess.GetCurrentDate();
			PatRecord patient = m_dataAccess.GetPatRecordByID(m_patientId);
			m_primBenefits = patient == null ? null : LoadBenefits(patient, patient.PrimInsuredId, today);
			m_secBenefits = patient == null ? null : LoadBenefits(patient, patient.SecInsuredId, today);

			if (caseId != 0)
				m_procedures = m_dataAccess.GetTxProceduresByCase(m_patientId, caseId);
			else
			{
				m_procedures = new EntityCollection();
				if (patient != null)
				{
					foreach (GuesProcedureRecord procedure in m_dataAccess.GetTxProceduresByGuar(patient.GuarId))
					{
						if (procedure.PatId == m_patientId)
							m_procedures.Add(procedure);
					}
				}
			}

			bool usePlanMaximums = option != GuesEnums.GuestimateOptions.noPlanMaximums;
			if (m_primBenefits != null)
				m_primBenefits.BeginEstimate();
			if (m_secBenefits != null)
				m_secBenefits.BeginEstimate();
			foreach (GuesProcedureRecord procedure in m_procedures)
			{
				procedure.AmtPInsPaid = m_primBenefits == null ? 0 : m_primBenefits.Estimate(procedure, procedure.Amount, usePlanMaximums);
				procedure.AmtSInsPaid = m_secBenefits == null ? 0 : m_secBenefits.Estimate(procedure, procedure.Amount - procedure.AmtPInsPaid, usePlanMaximums);
			}
		}
		#endregion

		#region Private methods
		private InsuranceBenefits LoadBenefits(PatRecord patient, int insuredId, DateTime today)
		{
			InsuredRecord insured = insuredId == 0 ? null : m_dataAccess.InsuredRecordLoadInsByInsId(insuredId);
			return insured == null ? null : new InsuranceBenefits(m_dataAccess, patient, insured, today);
		}
		#endregion
	}
}
