/*
 * Maps one row of Address_dat to an object through Rallato.Persist attributes: a table name on the
 * class and a column name on each property. Constructing with an id loads that row through the
 * Persistent base, while the parameterless constructor leaves every field at its default. Each
 * setter records an edit by setting the base's Dirty flag.
 */
using Rallato.Persist;

namespace Rallato.PORep.Misc
{
	[TableMapping("Address_dat")]
	public class AddressRecord : Persistent
	{
		#region constructors
		public AddressRecord()
		{}
		/// <summary>
		/// Fills the fields from the row whose AutoNumber key equals addressId, by way of
		/// base.Load.
		/// </summary>
		public AddressRecord(int addressId)
		{
			base.Load(addressId);
		}
		#endregion

		#region properties
		private int m_addressId;
		private string m_street;
		private string m_city;
		private string m_country;
		private string m_ext;
		private short m_ptrCount;
		private string m_state;
		private string m_zip;
		private string m_street2;
		private string m_phone;

		[ColumnMapping("AddressId")]
		[AutoNumber]
		public int AddressId
		{
			get{ return m_addressId;}
			set
			{
				// Assigning the same id flags nothing; a real change sets Dirty, and because this
				// is the key column it also sets KeyValueChanged.
				if ( m_addressId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_addressId = value;
				}
			}
		}

		[ColumnMapping("Street")]
		public string Street
		{
			get { return m_street; }
			set
			{
				// Unlike AddressId, this setter and every one below it sets Dirty on each
				// assignment, even when the new value equals the old one.
				base.Dirty = true;
				m_street = value;
			}
		}
		[ColumnMapping("City")]
		public string City
		{
			get { return m_city; }
			set
			{
				base.Dirty = true;
				m_city = value;
			}
		}
		[ColumnMapping("Country")]
		public string Country
		{
			get { return m_country; }
			set
			{
				base.Dirty = true;
				m_country = value;
			}
		}
		[ColumnMapping("Ext")]
		public string Ext
		{
			get { return m_ext; }
			set
			{
				base.Dirty = true;
				m_ext = value;
			}
		}
		[ColumnMapping("PtrCount")]
		public short PtrCount
		{
			get { return m_ptrCount; }
			set
			{
				base.Dirty = true;
				m_ptrCount = value;
			}
		}
		[ColumnMapping("State")]
		public string State
		{
			get { return m_state; }
			set
			{
				base.Dirty = true;
				m_state = value;
			}
		}
		[ColumnMapping("Zip")]
		public string Zip
		{
			get { return m_zip; }
			set
			{
				base.Dirty = true;
				m_zip = value;
			}
		}
		[ColumnMapping("Street2")]
		public string Street2
		{
			get { return m_street2; }
			set
			{
				base.Dirty = true;
				m_street2 = value;
			}
		}
	
		[ColumnMapping("Phone")]
		public string Phone
		{
			get { return m_phone; }
			set
			{
				base.Dirty = true;
				m_phone	= value;
			}
		}

		#endregion
	}
}
