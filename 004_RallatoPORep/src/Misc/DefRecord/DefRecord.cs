/*
 * Maps Def_dat rows keyed by the pair Type and DefId, so one DefId can appear under several types.
 * LoadByType returns the rows for one EDefType through the SearchDefinitionByType filter. Changing
 * either key property sets both KeyValueChanged and Dirty.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.DefRecord
{
	#region DefRecord

	[DefineFilter("SearchDefinitionByType", 	"Type =  ?", "@defType") ]
	[TableMapping("Def_dat")]
	public class DefRecord : Persistent 
	{
		private short m_type;
		private short m_defId;
		private string m_description;
		
		public DefRecord()
		{
		}

		[ColumnMapping("Type")]
		[KeyColumn]
		public short Type
		{
			get{ return m_type;}
			set
			{
				if ( m_type != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_type = value;
				}
			}
		}
		
		[ColumnMapping("DefId")]
		[KeyColumn]
		public short DefId
		{
			get{ return m_defId;}
			set
			{
				if ( m_defId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_defId = value;
				}
			}
		}
		
		[ColumnMapping("Description")]
		public string Description
		{
			get{ return m_description; }
			set
			{
				if ( m_description != value )
				{
					base.Dirty = true;
					m_description = value;
				}
			}
		}
		
		/// <summary>
		/// The enum is cast to short because the Type column is a short, and that value fills the
		/// filter's single ? placeholder.
		/// </summary>
		public static EntityCollection LoadByType( EDefType defType )
		{
			short defTypeValue = (short)defType;
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(DefRecord), "SearchDefinitionByType", defTypeValue);
		}
	}
	#endregion
}
