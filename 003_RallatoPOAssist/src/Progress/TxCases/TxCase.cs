using System;

using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
	/// <summary>
	/// A treatment case of a patient with the procedures charted in it.
	/// </summary>
	public class TxCase
	{
		private TxCaseRecord m_case = null;
		private ProcedureContainer[] m_procedures = null;
		private Patient m_patient = null;

		public TxCase(TxCaseRecord record, ProcedureContainer[] procedures)
		{
			m_case = record;
			m_procedures = procedures;
		}

		internal TxCase(TxCaseRecord record, ProcedureContainer[] procedures, Patient patient) : this(record, procedures)
		{
			m_patient = patient;
		}

		#region Public properties
		public int CaseId
		{
			get { return m_case.TxCaseId; }
		}

		public string Description
		{
			get { return m_case.Description; }
		}

		public ECasePriority Priority
		{
			get { return m_case.Priority; }
		}

		public ECaseStatus Status
		{
			get { return m_case.Status; }
		}

		public DateTime FinanceExpirationDate
		{
			get { return m_case.FinanceExpDate; }
		}

		public ProcedureContainer[] Procedures
		{
			get { return m_procedures; }
		}

		/// <summary>
		/// The patient whose treatment cases hold this case; null for a case made on its own.
		/// </summary>
		public Patient Patient
		{
			get { return m_patient; }
		}
		#endregion
	}
}
