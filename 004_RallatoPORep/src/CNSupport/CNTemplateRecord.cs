/*
 * Persists clinical note templates in CNTemplate_dat, with the same columns and the same change
 * tracking as the prompt record. A template has a generated Key, a CategoryId, a Position, an
 * image index, a description and XML text. LoadAll returns every template without a filter.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.CNSupport
{
	/// <summary>
	/// Summary description for CNTemplateRecord.
	/// </summary>
	[TableMapping("CNTemplate_dat")]
	public class CNTemplateRecord : Persistent
	{
		/// <summary>
		/// Generated on insert because the Key property carries AutoNumber; its setter raises
		/// KeyValueChanged only on a real change.
		/// </summary>
		private System.Int32 m_key;
		private System.Int16 m_imageIndex;
		private System.Int16 m_categoryId;
		private System.Int16 m_position;
		private string m_description;
		/// <summary>
		/// Stored as a plain string; no XML handling happens in this class.
		/// </summary>
		private string m_xMLText;
		//
		// Class constructors.
		//
		public CNTemplateRecord()
		{
		}

		public CNTemplateRecord(System.Int32 key)
		{
			Load(new object[]{key});
		}

		/// <summary>
		/// Primary Key
		/// </summary>
		[AutoNumber, ColumnMapping("Key")]
		public System.Int32 Key
		{
			get { return m_key; }
			set
			{
				if(m_key != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_key = value;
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

		[ColumnMapping("CategoryId")]
		public System.Int16 CategoryId
		{
			get { return m_categoryId; }
			set
			{
				if(m_categoryId != value)
				{
					Dirty = true;
					m_categoryId = value;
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

		[ColumnMapping("XMLText")]
		public string XMLText
		{
			get { return m_xMLText; }
			set
			{
				if(m_xMLText != value)
				{
					Dirty = true;
					m_xMLText = value;
				}
			}
		}

        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(CNTemplateRecord));
        }
	}//class
}//namespace
