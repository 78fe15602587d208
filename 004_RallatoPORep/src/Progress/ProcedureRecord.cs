/*
 * Maps Procedure_dat rows for charted procedures and loads them per patient, either all at once or
 * narrowed to one chart status. The two static loaders use the filters declared on the class;
 * LoadByChartStatusForPatient can share a caller's connection, while LoadByPatient always opens
 * its own. The key setter raises KeyValueChanged and Dirty only for a new id, and the other
 * setters raise Dirty on every assignment.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Progress
{
	/// <summary>
	/// Maps one charted procedure row of Procedure_dat: code, teeth and surfaces, chart status, date, fee and treatment case.
	/// </summary>
	[TableMapping("Procedure_dat")]
	[DefineFilter("LoadByPatient", "PatId = ?", "@patId")]
	[DefineFilter("LoadByChartStatusForPatient", "PatId = ? AND ChartStatus = ?", "@patId", "@chartStatus")]
	public class ProcedureRecord : Persistent
	{
		#region Private data
		private int m_procedureId;
		private int m_patId;
		private int m_guarId;
		/// <summary>
		/// An EChartStatus held as a short, for example 102 for Completed and 105 for
		/// TreatmentPlanned.
		/// </summary>
		private EChartStatus m_chartStatus;
		private DateTime m_date;
		private DateTime m_createDate;
		private int m_procCodeId;
		private decimal m_amount;
		private string m_providerId;
		private ERallatoToothNumber m_rangeStart;
		private ERallatoToothNumber m_rangeEnd;
		private string m_surface;
		private SurfaceRestorationFlags m_surfaceFlags;
		private bool m_invalidated;
		private DateTime m_tpDate;
		private int m_txCaseId;
		#endregion

		#region Constructors
		public ProcedureRecord()
		{
		}

		/// <summary>
		/// Loads the row whose ProcedureId equals key through the base Load.
		/// </summary>
		public ProcedureRecord(int key)
		{
			base.Load(key);
		}
		#endregion

		#region Properties
		[KeyColumn, AutoNumber, ColumnMapping("ProcedureId")]
		public int ProcedureId
		{
			get { return m_procedureId; }
			set
			{
				// Setting the same id twice leaves the flags as they were.
				if (m_procedureId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_procedureId = value;
				}
			}
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { m_patId = value; Dirty = true; }
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { m_guarId = value; Dirty = true; }
		}

		[ColumnMapping("ChartStatus")]
		public EChartStatus ChartStatus
		{
			get { return m_chartStatus; }
			set { m_chartStatus = value; Dirty = true; }
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set { m_date = value; Dirty = true; }
		}

		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set { m_createDate = value; Dirty = true; }
		}

		[ColumnMapping("ProcCodeId")]
		public int ProcCodeId
		{
			get { return m_procCodeId; }
			set { m_procCodeId = value; Dirty = true; }
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { m_amount = value; Dirty = true; }
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get { return m_providerId == null ? string.Empty : m_providerId; }
			set { m_providerId = value; Dirty = true; }
		}

		[ColumnMapping("RangeStart")]
		public ERallatoToothNumber RangeStart
		{
			get { return m_rangeStart; }
			set { m_rangeStart = value; Dirty = true; }
		}

		[ColumnMapping("RangeEnd")]
		public ERallatoToothNumber RangeEnd
		{
			get { return m_rangeEnd; }
			set { m_rangeEnd = value; Dirty = true; }
		}

		[ColumnMapping("Surface")]
		public string Surface
		{
			// A null Surface reads as "", so string checks on it need no null guard.
			get { return m_surface == null ? string.Empty : m_surface; }
			set { m_surface = value; Dirty = true; }
		}

		[ColumnMapping("SurfaceFlags")]
		public SurfaceRestorationFlags SurfaceFlags
		{
			get { return m_surfaceFlags; }
			set { m_surfaceFlags = value; Dirty = true; }
		}

		/// <summary>
		/// Invalidated is a plain column here; neither loader below filters on it.
		/// </summary>
		[ColumnMapping("Invalidated")]
		public bool Invalidated
		{
			get { return m_invalidated; }
			set { m_invalidated = value; Dirty = true; }
		}

		[ColumnMapping("TpDate")]
		public DateTime TpDate
		{
			get { return m_tpDate; }
			set { m_tpDate = value; Dirty = true; }
		}

		[ColumnMapping("TxCaseId")]
		public int TxCaseId
		{
			get { return m_txCaseId; }
			set { m_txCaseId = value; Dirty = true; }
		}

		/// <summary>
		/// Every procedure of the patient.
		/// </summary>
		public static EntityCollection LoadByPatient(int patId)
		{
			// A new connection is made on each call; "LoadByPatient" binds patId to PatId = ?, so
			// rows of every chart status, invalidated ones included, come back.
			return new Manager().CreateConnection().GetEntities(typeof(ProcedureRecord), "LoadByPatient", patId);
		}

		/// <summary>
		/// The patient's procedures in one chart status, over con (or a new connection).
		/// </summary>
		public static EntityCollection LoadByChartStatusForPatient(Connection con, int patId, EChartStatus status)
		{
			// A null con falls back to a fresh connection, so passing one lets several loads share
			// it.
			if (con == null)
				con = new Manager().CreateConnection();
			// The arguments follow the order of the ? marks in the filter, patId and then status;
			// with EChartStatus.Completed the query matches ChartStatus = 102.
			return con.GetEntities(typeof(ProcedureRecord), "LoadByChartStatusForPatient", patId, status);
		}

		#endregion
	}
}
