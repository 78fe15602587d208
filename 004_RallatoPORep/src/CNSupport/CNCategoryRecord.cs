/*
 * Persists clinical note template categories in DefClinicalTempCat_dat. Id is a plain key column,
 * not a generated one, so Save gives a record whose Id is 0 the smallest Id from 1 to 254 that is not already present
 * among the records, and then writes through the base class. ToString returns Description for
 * display.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.CNSupport
{
	/// <summary>
	/// Summary description for CNCategoryRecord.
	/// </summary>
	[TableMapping("DefClinicalTempCat_dat")]
	public class CNCategoryRecord : Persistent
	{
		private System.Int16 m_id;
		private System.Int16 m_imageIndex;
		private System.Int16 m_position;
		private string m_description;
		//
		// Class constructors.
		//
		public CNCategoryRecord()
		{
		}
		public CNCategoryRecord(System.Int16 id)
		{
			Load(new object[]{id});
		}

		//
		// Class Properties.
		//
		[KeyColumn, ColumnMapping("Id")]
		public System.Int16 Id
		{
			get { return m_id; }
			set
			{
				if(m_id != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_id = value;
				}
			}
		}

		[ColumnMapping("ImageIndex")]
		public System.Int16 ImageIndex
		{
			get { return m_imageIndex; }
			set
			{
				if(m_imageIndex != value)
				{
					Dirty = true;
					m_imageIndex = value;
				}
			}
		}

		[ColumnMapping("Position")]
		public System.Int16 Position
		{
			get { return m_position; }
			set
			{
				if(m_position != value)
				{
					Dirty = true;
					m_position = value;
				}
			}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set
			{
				if(m_description != value)
				{
					Dirty = true;
					m_description = value;
				}
			}
		}

        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(CNCategoryRecord));
        }

		public override string ToString()
		{
			return Description;
		}

		public bool Save()
		{
			return Save(LoadAll()); 
		}

		public bool Save(EntityCollection allRecords)
		{
			// testId runs from 1 to 254, and the first value missing from allRecords becomes Id;
			// for example, existing ids 1, 2 and 4 give Id 3. This runs only when the record's
			// Id is 0; a record that already has an Id keeps it. If 254 is also taken, no free id
			// is left and the method returns false without saving.
			for(short testId = 1; Id == 0 && testId < 255; testId++)
			{
				bool usedId = false;
				foreach(CNCategoryRecord testRecord in allRecords)
				{
					if(testRecord.Id == testId)
					{
						usedId = true;
						break; 
					}
				}

				if(!usedId)
				{
					Id = testId;
					break;
				}
				else if(usedId && testId == 254)
					return false;
			}

			return base.Save();
		}

		/// <summary>
		/// Runs the same unfiltered query as LoadAll.
		/// </summary>
		public static EntityCollection LoadAllTemplateCategories()
		{
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(CNCategoryRecord));
        }
	}//class
}//namespace
