namespace Rallato.Guestimate
{
	using Rallato.PORep.Misc.Guestimate;
	using Rallato.Persist;

	/// <summary>
	/// The estimate of a group of procedures (a treatment case), per procedure and in total: fee,
	/// primary and secondary insurance and patient portion. It keeps copies of the estimator's
	/// procedures, so a later recalculation leaves it as it was.
	/// </summary>
	public class ProcGroupEstimator
	{
		#region Private data
		private EntityCollection m_procedures = new EntityCollection();
		private decimal m_totalFee;
		private decimal m_totalPrimary;
		private decimal m_totalSecondary;
		#endregion

		public ProcGroupEstimator(InsuranceEstimator insuranceEstimator)
		{
			foreach (GuesProcedureRecord procedure in insuranceEstimator.Procedures)
			{
				m_procedures.Add(procedure.smartClone(procedure));
				m_totalFee += procedure.Amount;
				m_totalPrimary += procedure.AmtPInsPaid;
				m_totalSecondary += procedure.AmtSInsPaid;
			}
		}

		#region Public properties
		/// <summary>
		/// The estimated procedures (GuesProcedureRecord): Amount is the fee, AmtPInsPaid the
		/// primary and AmtSInsPaid the secondary estimate.
		/// </summary>
		public EntityCollection Procedures
		{
			get { return m_procedures; }
		}

		public decimal TotalFee
		{
			get { return m_totalFee; }
		}

		public decimal TotalPrimaryEstimate
		{
			get { return m_totalPrimary; }
		}

		public decimal TotalSecondaryEstimate
		{
			get { return m_totalSecondary; }
		}

		/// <summary>
		/// The fees less both insurance estimates.
		/// </summary>
		public decimal TotalPatientPortion
		{
			get { return m_totalFee - m_totalPrimary - m_totalSecondary; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The estimate of one procedure of the group, null when it is not in the group.
		/// </summary>
		public GuesProcedureRecord Procedure(int procedureId)
		{
			foreach (GuesProcedureRecord procedure in m_procedures)
			{
				if (procedure.ProcedureId == procedureId)
					return procedure;
			}
			return null;
		}

		/// <summary>
		/// What the patient pays of an estimated procedure: its fee less both insurance estimates.
		/// </summary>
		public static decimal PatientPortion(GuesProcedureRecord procedure)
		{
			return procedure.Amount - procedure.AmtPInsPaid - procedure.AmtSInsPaid;
		}
		#endregion
	}
}
