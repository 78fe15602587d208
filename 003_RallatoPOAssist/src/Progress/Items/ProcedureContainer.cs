using System;
using System.Collections;

using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// Wraps a charted procedure record as a progress item: its code, teeth, surfaces and chart
	/// status.
	/// </summary>
	public class ProcedureContainer : IProgressItemContainer
	{
		private ProcedureRecord m_procedure = null;

		public ProcedureContainer(ProcedureRecord record)
		{
			m_procedure = record;
		}

		#region Procedure data
		public int ProcedureId
		{
			get { return m_procedure.ProcedureId; }
		}

		/// <summary>
		/// The code from the cache; a placeholder when the id is unknown.
		/// </summary>
		public ProcedureCodeRecord ProcedureCode
		{
			get { return RallatoSysCache.ProcedureCodes.LookUpById(m_procedure.ProcCodeId); }
		}

		public EChartStatus ChartStatus
		{
			get { return m_procedure.ChartStatus; }
		}

		public bool IsTreatementPlanned
		{
			get { return ChartStatus >= EChartStatus.TreatmentPlanned && ChartStatus <= EChartStatus.TreatmentPlanClosed; }
		}

		public bool IsInvalidated
		{
			get { return m_procedure.Invalidated; }
		}

		public DateTime TpDate
		{
			get { return m_procedure.TpDate; }
		}

		public DateTime CreateDate
		{
			get { return m_procedure.CreateDate; }
		}

		public int TxCaseId
		{
			get { return m_procedure.TxCaseId; }
		}

		public ERallatoToothNumber RangeStart
		{
			get { return m_procedure.RangeStart; }
		}

		/// <summary>
		/// The teeth from RangeStart to RangeEnd; RangeStart alone when no end is set, none when no
		/// tooth is.
		/// </summary>
		public ERallatoToothNumber[] AffectedTeeth
		{
			get
			{
				ArrayList teeth = new ArrayList();
				if (m_procedure.RangeStart != ERallatoToothNumber.NotSet)
				{
					ERallatoToothNumber end = m_procedure.RangeEnd < m_procedure.RangeStart ? m_procedure.RangeStart : m_procedure.RangeEnd;
					for (short n = (short)m_procedure.RangeStart; n <= (short)end; n++)
						teeth.Add((ERallatoToothNumber)n);
				}
				return (ERallatoToothNumber[])teeth.ToArray(typeof(ERallatoToothNumber));
			}
		}

		/// <summary>
		/// Surface letters in comma-separated groups, as "MO,DL".
		/// </summary>
		public string Surface
		{
			get { return m_procedure.Surface; }
		}

		public SurfaceRestorationFlags SurfaceRestorationCustomizationFlags
		{
			get { return m_procedure.SurfaceFlags; }
		}

		public EProcedurePaintSurfaceMesial Mesial
		{
			get { return HasSurface("M") ? EProcedurePaintSurfaceMesial.Surface : EProcedurePaintSurfaceMesial.None; }
		}

		/// <summary>
		/// 'O' or 'I', as the surface paint reads it.
		/// </summary>
		public bool Occlusal
		{
			get { return HasSurface("OI"); }
		}

		public bool Distal
		{
			get { return HasSurface("D"); }
		}

		public bool Lingual
		{
			get { return HasSurface("L"); }
		}

		/// <summary>
		/// 'B' or 'F', as the surface paint reads it.
		/// </summary>
		public bool Facial
		{
			get { return HasSurface("BF"); }
		}

		public bool ClassFive
		{
			get { return HasSurface("5"); }
		}
		#endregion

		#region IProgressItemContainer Members
		public long UniqueIdentifier
		{
			get { return (2L << 32) + m_procedure.ProcedureId; }
		}

		/// <summary>
		/// The code's description.
		/// </summary>
		public string Note
		{
			get { return ProcedureCode.Description; }
		}

		public DateTime Date
		{
			get { return m_procedure.Date; }
		}

		public string ProviderId
		{
			get { return m_procedure.ProviderId; }
		}
		#endregion

		#region IPatientRelatedDBAware Members
		/// <summary>
		/// Stores the procedure for the patient and adds it to the patient's progress.
		/// </summary>
		public DBOpResult DbAdd(Patient patient)
		{
			DBOpResult results = Validate(EValidationOperation.AddRecord, patient);
			if (results.Result != EDBResult.Success)
				return results;
			m_procedure.PatId = patient.PatientId;
			m_procedure.GuarId = patient.GuarantorId;
			// The progress loads before the row is stored, else its first load would hold it twice.
			patient.Progress.Items.All.GetType();
			if (!m_procedure.Save())
				results.Result = EDBResult.GenericOperationFailure;
			else
				patient.Progress.Items.Add(this);
			return results;
		}

		public DBOpResult DbUpdate(Patient patient)
		{
			DBOpResult results = Validate(EValidationOperation.UpdateRecord, patient);
			if (results.Result != EDBResult.Success)
				return results;
			if (!m_procedure.Update())
			{
				results.Result = EDBResult.UpdateFailedBecauseRecordWasDeleted;
				return results;
			}
			POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
			e.ModifiedObjects = new object[] { this };
			patient.Progress.Items.OnInfoChanged(e);
			return results;
		}

		public DBOpResult DbDelete(Patient patient)
		{
			DBOpResult results = Validate(EValidationOperation.DeleteRecord, patient);
			if (results.Result != EDBResult.Success)
				return results;
			if (!m_procedure.Delete())
				results.Result = EDBResult.GenericOperationFailure;
			else
				patient.Progress.Items.Remove(this);
			return results;
		}

		/// <summary>
		/// The patient must be valid and, except to add, own the procedure.
		/// </summary>
		public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
		{
			if (patient == null || !patient.IsValidPatient)
				return new DBOpResult(EDBResult.InvalidPatient);
			if (eOperation != EValidationOperation.AddRecord && m_procedure.PatId != patient.PatientId)
				return new DBOpResult(EDBResult.InvalidPatient);
			return new DBOpResult(EDBResult.Success);
		}

		/// <summary>
		/// Reads the procedure again; a procedure no longer stored leaves the patient's progress.
		/// </summary>
		public DBOpResult Reload(Patient patient)
		{
			DBOpResult results = Validate(EValidationOperation.ReloadRecord, patient);
			if (results.Result != EDBResult.Success)
				return results;
			ProcedureRecord rec = new ProcedureRecord(m_procedure.ProcedureId);
			if (rec.ProcedureId != m_procedure.ProcedureId)
			{
				patient.Progress.Items.Remove(this);
				results.Result = EDBResult.UpdateFailedBecauseRecordWasDeleted;
				return results;
			}
			m_procedure = rec;
			POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
			e.ModifiedObjects = new object[] { this };
			patient.Progress.Items.OnInfoChanged(e);
			return results;
		}
		#endregion

		private bool HasSurface(string letters)
		{
			return Surface.IndexOfAny(letters.ToCharArray()) >= 0;
		}
	}
}
