using System.Collections;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.PatientEd
{
	/// <summary>
	/// These records contain metadata for patient ed topics
	/// </summary>
	[TableMapping("PETopic_dat"), DefineFilter("SearchTopicsByCategory", "CategoryId =  ?","@CatId")]
	public class PETopicRecord : Rallato.Persist.Persistent
	{
		/// <summary>
		/// Invoke the default ctor
		/// </summary>
		public PETopicRecord()
		{
		}

		/// <summary>
		/// Pass the TopicId as an int argument
		/// </summary>
		/// <param name="topicId">TopicId</param>
		public PETopicRecord( int topicId ) { base.Load( topicId ); }

		#region DataColumn properties

		/// <summary>
		/// The topic id
		/// </summary>
		[ColumnMapping("TopicId"), AutoNumber]
		public int TopicId
		{
			get { return m_topicId; }
			set 
			{ 
				if ( m_topicId != value )
				{
					// Marking the key changed tells the persistence layer this object now refers
					// to another row.
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_topicId = value;
				}
			}
		}
		int m_topicId;

		/// <summary>
		/// The category id of the topic
		/// </summary>
		[ColumnMapping("CategoryId")]
		public short CategoryId
		{
			get { return m_categoryId; }
			set 
			{ 
				if ( m_categoryId != value )
				{
					base.Dirty = true;
					m_categoryId = value;
				}
			}
		}
		short m_categoryId;


		/// <summary>
		/// The title of the topic - the meta element related to the user interface
		/// </summary>
		[ColumnMapping("Title")]
		public string Title
		{
			get { return m_title; }
			set 
			{ 
				if ( m_title != value )
				{
					base.Dirty = true;
					m_title = value;
				}
			}
		}
		string m_title;

		/// <summary>
		/// The filename of the multimedia file
		/// </summary>
		[ColumnMapping("MultimediaFileName")]
		public string MultimediaFileName
		{
			get { return m_multimediaFileName; }
			set 
			{ 
				if ( m_multimediaFileName != value )
				{
					base.Dirty = true;
					m_multimediaFileName = value;
				}
			}
		}
		string m_multimediaFileName;

		/// <summary>
		/// The filename of the print graphic
		/// </summary>
		[ColumnMapping("PrintGraphicFileName")]
		public string PrintGraphicFileName
		{
			get { return m_printGraphicFileName; }
			set 
			{ 
				if ( m_printGraphicFileName != value )
				{
					base.Dirty = true;
					m_printGraphicFileName = value;
				}
			}
		}
		string m_printGraphicFileName;

		/// <summary>
		/// The filename of the print text file
		/// </summary>
		[ColumnMapping("PrintTextFileName")]
		public string PrintTextFileName
		{
			get { return m_printTextFileName; }
			set 
			{ 
				if ( m_printTextFileName != value )
				{
					base.Dirty = true;
					m_printTextFileName = value;
				}
			}
		}
		string m_printTextFileName;

		#endregion DataColumn properties

		#region Public Methods

		/// <summary>
		/// Load all of these records from the DB
		/// </summary>
		/// <returns>An EntityCollection of TopicRecords</returns>
		public static EntityCollection LoadAll()
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			return pConn.GetEntities( typeof(PETopicRecord) );
		}

		/// <summary>
		/// Use the registered search query to load these records by category
		/// </summary>
		/// <param name="CatId">The category id to use to query</param>
		/// <returns>An EntityCollection of TopicRecords</returns>
		public static EntityCollection LoadByCategory( short CatId )
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			// Uses the "SearchTopicsByCategory" filter, binding CatId to its "@CatId" parameter.
			return pConn.GetEntities( typeof(PETopicRecord), "SearchTopicsByCategory", CatId );
		}

		#endregion Public Methods
	}

	/// <summary>
	/// Sorts the topic records by their topic titles
	/// </summary>
	public class PETopicRecordSorter : System.Collections.IComparer
	{
		/// <summary>
		/// Assumes both arguments are PETopicRecord; any other type becomes null and the comparison
		/// throws.
		/// </summary>
		public int Compare( object x, object y )
		{
			PETopicRecord tx = x as PETopicRecord;
			PETopicRecord ty = y as PETopicRecord;

			// A null title sorts before any non-null title.
			return string.Compare( tx.Title, ty.Title );
		}
	}
}
