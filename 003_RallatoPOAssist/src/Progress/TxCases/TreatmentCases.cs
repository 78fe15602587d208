using System.Collections;

using Rallato.PORep.TreatmentPlan;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
	/// <summary>
	/// The treatment cases of a patient, loaded on first use, narrowed by an optional case filter
	/// and procedure filter.
	/// </summary>
	public class TreatmentCases
	{
		#region Private data
		private PatientProgress m_patientProgress = null;
		/// <summary>
		/// Null until loaded; Clear, Select and Refresh set it back to null.
		/// </summary>
		private TxCase[] m_cases = null;
		private TxCaseFilter m_caseFilter = null;
		private TxProcedureFilter m_procedureFilter = null;
		#endregion

		public TreatmentCases(PatientProgress patientProgress)
		{
			m_patientProgress = patientProgress;
		}

		#region Public properties
		public PatientProgress PatientProgress
		{
			get { return m_patientProgress; }
		}

		public TxCaseFilter CaseFilter
		{
			set { m_caseFilter = value; }
		}

		public TxProcedureFilter ProcedureFilter
		{
			set { m_procedureFilter = value; }
		}

		/// <summary>
		/// The cases the case filter passes; with a procedure filter, only those with a procedure
		/// it passes.
		/// </summary>
		public TxCase[] AllCases
		{
			get
			{
				if (m_cases == null)
					m_cases = Load();
				ArrayList list = new ArrayList();
				foreach (TxCase txCase in m_cases)
				{
					if (m_caseFilter != null && !m_caseFilter.CaseInRange(txCase))
						continue;
					if (m_procedureFilter != null && !HasProcedureInRange(txCase))
						continue;
					list.Add(txCase);
				}
				return (TxCase[])list.ToArray(typeof(TxCase));
			}
		}
		#endregion

		#region Public methods
		public void Clear(bool FireClearEvent)
		{
			m_cases = null;
		}

		public void Select()
		{
			m_cases = null;
		}

		public void Refresh()
		{
			m_cases = null;
		}
		#endregion

		#region Private methods
		private TxCase[] Load()
		{
			ArrayList cases = new ArrayList();
			ProcedureContainer[] procedures = m_patientProgress.Items.Procedures;
			foreach (TxCaseRecord rec in TxCaseRecord.LoadByPatientId(m_patientProgress.Patient.PatientId))
			{
				ArrayList caseProcedures = new ArrayList();
				foreach (ProcedureContainer pc in procedures)
				{
					if (pc.TxCaseId == rec.TxCaseId)
						caseProcedures.Add(pc);
				}
				cases.Add(new TxCase(rec, (ProcedureContainer[])caseProcedures.ToArray(typeof(ProcedureContainer)), m_patientProgress.Patient));
			}
			return (TxCase[])cases.ToArray(typeof(TxCase));
		}

		private bool HasProcedureInRange(TxCase txCase)
		{
			foreach (ProcedureContainer pc in txCase.Procedures)
			{
				if (m_procedureFilter.ProcedureInRange(pc))
					return true;
			}
			return false;
		}
		#endregion
	}
}
