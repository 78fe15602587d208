/*
 * Maps pending recall rows keyed jointly by PatientId and RecallId, and loads all of one patient's
 * rows through the "LoadByPatientId" filter. Its setters assign without raising Dirty or
 * KeyValueChanged, unlike the other record classes here.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	/// <summary>
	/// A recall that a patient has due, one row per patient and recall type.
	/// </summary>
	[TableMapping(TableNames.RECPEND), DefineFilter("LoadByPatientId", "PatientId = ?", "@patientId")]
	public class RecallPendingRecord : Persistent
	{
		#region Private data
		private int m_patientId;
		private int m_recallId;
		private DateTime m_dueDate;
		#endregion

		#region Public properties
		[ColumnMapping("PatientId"), KeyColumn]
		public int PatientId
		{
			get { return m_patientId; }
			set { m_patientId = value; }
		}

		[ColumnMapping("RecallId"), KeyColumn]
		public int RecallId
		{
			get { return m_recallId; }
			set { m_recallId = value; }
		}

		[ColumnMapping("DueDate")]
		public DateTime DueDate
		{
			get { return m_dueDate; }
			set { m_dueDate = value; }
		}
		#endregion

		#region Public methods
		public static EntityCollection GetPendingRecallsForPatient(int patientId)
		{
			// Each call makes a new Manager and connection, and patientId binds to PatientId = ?.
			Manager mgr = new Manager();
			Connection conn = mgr.CreateConnection();
			return conn.GetEntities(typeof(RecallPendingRecord), "LoadByPatientId", patientId);
		}
		#endregion
	}
}
