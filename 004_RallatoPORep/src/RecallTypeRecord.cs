using Rallato.Persist;

namespace Rallato.PORep
{
	/// <summary>
	/// The name of a recall type as it stands for one patient, keyed by recall id and patient id.
	/// </summary>
	[TableMapping("RecallType_dat")]
	public class RecallTypeRecord : Persistent
	{
		#region Private data
		private int m_recallId;
		private int m_patientId;
		private string m_name;
		#endregion

		#region Constructors
		/// <summary>
		/// Loads the row for this recall and patient; with none, Name stays null.
		/// </summary>
		public RecallTypeRecord(int recallId, int patientId)
		{
			Load(recallId, patientId);
		}
		#endregion

		#region Public properties
		[ColumnMapping("RecallId"), KeyColumn]
		public int RecallId
		{
			get { return m_recallId; }
			set { m_recallId = value; }
		}

		[ColumnMapping("PatientId"), KeyColumn]
		public int PatientId
		{
			get { return m_patientId; }
			set { m_patientId = value; }
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		#endregion
	}
}
