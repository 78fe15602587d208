/*
 * Maps DefBillingType_dat rows, each a short AutoNumber DefId paired with a Description, and
 * offers a static read of them all. Setters set Dirty only on a real change, and changing DefId
 * also sets KeyValueChanged.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{
	#region DefBillingType

	[TableMapping("DefBillingType_dat")]
	[DefineFilter("SelectAll", "*", "")]
	public class DefBillingTypeRecord : Persistent 
	{
		#region constructors
		public DefBillingTypeRecord()
		{
			
		}
		public DefBillingTypeRecord(short defId ) 
		{
			base.Load( defId ); 
		}
		#endregion

		#region properties
		private short m_defId;
		private string m_description;
		
		[ColumnMapping("DefId")]
		[AutoNumber]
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
		#endregion
		
		#region method
		/// <summary>
		/// Reads every row, with no filter, through a new connection.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof( DefBillingTypeRecord));
		}
		#endregion

	}
	#endregion
}
