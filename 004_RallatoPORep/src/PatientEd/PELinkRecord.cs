using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.PatientEd
{
	/// <summary>
	/// These records relate procedure codes to patient education topics
	/// </summary>
	[TableMapping("PELink_dat"), DefineFilter("SearchLinksByTopic", "TopicId =  ?","@TopicId"), DefineFilter("SearchLinksByProc", "ProcId =  ?","@ProcId")]
	public class PELinkRecord : Rallato.Persist.Persistent
	{
		public PELinkRecord()
		{
		}

		#region DataColumn properties

		/// <summary>
		/// The ID of the procedure code
		/// </summary>
		[ColumnMapping("ProcId"), KeyColumn]
		public int ProcId
		{
			get { return m_procId; }
			set 
			{ 
				if ( m_procId != value )
				{
					// Changing either key half marks the key changed, since that identifies a
					// different link row.
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_procId = value;
				}
			}
		}
		int m_procId;

		/// <summary>
		/// The ID of the topic related to the procedure code
		/// </summary>
		[ColumnMapping("TopicId"), KeyColumn]
		public int TopicId
		{
			get { return m_topicId; }
			set 
			{ 
				if ( m_topicId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_topicId = value;
				}
			}
		}
		int m_topicId;

		#endregion DataColumn properties

		#region Public Methods

		/// <summary>
		/// Load all of these records from the DB
		/// </summary>
		/// <returns>An EntityCollection of PELinkRecords</returns>
		public static EntityCollection LoadAll()
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			return pConn.GetEntities( typeof(PELinkRecord) );
		}

		/// <summary>
		/// Load all of the records from the DB for a given topic
		/// </summary>
		/// <returns>An EntityCollection of PELinkRecords</returns>
		public static EntityCollection LoadAllByTopic( int TopicId )
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			// The TopicId is bound to the "@TopicId" parameter of the filter declared on the class
			// attribute.
			return pConn.GetEntities( typeof(PELinkRecord), "SearchLinksByTopic", TopicId );
		}

		/// <summary>
		/// Load all of the records from the DB for a given procedure code
		/// </summary>
		/// <returns>An EntityCollection of PELinkRecords</returns>
		public static EntityCollection LoadAllByProc( int ProcId )
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			// The ProcId is bound to the "@ProcId" parameter of the filter declared on the class
			// attribute.
			return pConn.GetEntities( typeof(PELinkRecord), "SearchLinksByProc", ProcId );
		}

		#endregion Public Methods
	}
}
