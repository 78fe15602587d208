using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.PatientEd
{
	/// <summary>
	/// Summary description for DefPatEdCatRecord.
	/// </summary>
	[TableMapping("DefPatEdCat_dat")]
	public class DefPatEdCatRecord : Rallato.Persist.Persistent
	{
		/// <summary>
		/// Invoke the default ctor
		/// </summary>
		public DefPatEdCatRecord()
		{
		}
		/// <summary>
		/// Pass the DefId as a short argument
		/// </summary>
		/// <param name="defId">DefId</param>
		public DefPatEdCatRecord( short defId ) { base.Load( defId ); }

		#region DataColumn properties

		/// <summary>
		/// The identification number of the category.
		/// </summary>
		[ColumnMapping("DefId"), KeyColumn]
		public short DefId
		{
			get { return m_defId; }
			set 
			{ 
				if ( m_defId != value )
				{
					base.Dirty = true;
					m_defId = value;
				}
			}
		}
		short m_defId;

		/// <summary>
		/// A description of the category
		/// </summary>
		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set 
			{ 
				if ( m_description != value )
				{
					base.Dirty = true;
					m_description = value;
				}
			}
		}
		string m_description;

		#endregion DataColumn properties

		#region Public Methods

		/// <summary>
		/// Load all of these records from the DB
		/// </summary>
		/// <returns>An EntityCollection of DefPatEdCatRecords</returns>
		public static EntityCollection LoadAll()
		{
			Manager pMan = new Manager();
			Connection pConn = pMan.CreateConnection();
			
			return pConn.GetEntities( typeof(DefPatEdCatRecord) );
		}

		/// <summary>
		/// Helper function to save an empty record, with a valid DefId
		/// </summary>
		/// <returns>A wretched bool</returns>
		public bool Save()
		{
			// Loads every category to find a free DefId, costing a full table read per save.
			return Save( LoadAll() );
		}

		/// <summary>
		/// Helper function to save an empty record, with a valid DefId
		/// </summary>
		/// <returns>A wretched bool</returns>
		public bool Save( EntityCollection allRecords )
		{
			bool bRet = false;
			// Compute a DefId for this empty record and save it
			short i;
			// Finds the lowest DefId from 1 to 255 not already used; with 1, 2 and 4 taken this
			// picks 3.
			for ( i = 1; i <= 255; ++i )
			{
				bool inUse = false;
				foreach ( DefPatEdCatRecord pRecord in allRecords )
				{
					if ( pRecord.DefId == i )
					{
						inUse = true;
						break;
					}
				}
				if ( ! inUse )
					break;
			}
			// Save this guy to the DB
			if ( i <= 255 )
			{
				DefId = i;
				bRet = base.Save();
			}
			return bRet;
		}

		#endregion
	}

	/// <summary>
	/// Sorts the category records by their descriptions
	/// </summary>
	public class DefPatEdCatRecordSorter : System.Collections.IComparer
	{
		/// <summary>
		/// Assumes both arguments are DefPatEdCatRecord; any other type becomes null and the
		/// comparison throws.
		/// </summary>
		public int Compare( object x, object y )
		{
			DefPatEdCatRecord tx = x as DefPatEdCatRecord;
			DefPatEdCatRecord ty = y as DefPatEdCatRecord;

			// Ordinal rules of string.Compare apply, and null descriptions sort before any text.
			return string.Compare( tx.Description, ty.Description );
		}
	}
}
