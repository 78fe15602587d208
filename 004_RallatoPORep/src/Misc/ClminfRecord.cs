/*
 * Maps Clminf_dat rows, each tying an AutoNumber ClaimInfId to a referral id, a referral type and
 * a reference number. The type is stored in a short field and exposed as EReferralType, so the
 * column holds the enum's numeric value. Setters mark the record Dirty only when the value
 * actually changes.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{
	#region ClminfRecord
	[TableMapping("Clminf_dat")]
	public class ClminfRecord : Persistent 
	{
		#region constructors
		public ClminfRecord()
		{
			
		}
		public ClminfRecord(int claimInfId) 
		{
			base.Load(claimInfId);
		}
		#endregion
		
		#region properties
		private int m_claimInfId;
		private int m_referralId;
		private short m_refIdType;
		private string m_refIdNumber;
		
			
		[AutoNumber]
		[ColumnMapping("ClaimInfId")]
		public int ClaimInfId
		{
			get{ return m_claimInfId;}
			set
			{
				if ( m_claimInfId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_claimInfId = value;
				}
			}
		}
		
		[ColumnMapping("ReferralId")]
		public int ReferralId
		{
			get{ return m_referralId; }
			set
			{
				if ( m_referralId != value )
				{
					base.Dirty = true;
					m_referralId = value;
				}
			}
		}
		[ColumnMapping("RefIdType")]
		public EReferralType RefIdType
		{
			// Casts the stored short to the enum; a number with no named member still comes back
			// as that raw value.
			get{ return (EReferralType)m_refIdType; }
			set
			{
				if ( m_refIdType != (short)value )		
				{
					base.Dirty = true;
					m_refIdType = (short)value;
				}
			}
		}
		[ColumnMapping("RefIdNumber")]
		public string RefIdNumber
		{
			get { return m_refIdNumber; }
			set
			{
				if ( m_refIdNumber != value )		
				{
					base.Dirty = true;
					m_refIdNumber = value;
				}
			}
		}
		#endregion
		
		#region methods
		/// <summary>
		/// Hides the base Save with new. It writes the three values straight into the fields,
		/// bypassing the setters so no Dirty flag is set here, then calls base.Save.
		/// </summary>
		public new bool Save(int referralId, string refIdNumber, short refIdType)
		{
			m_referralId = referralId;
			m_refIdNumber = refIdNumber;
			m_refIdType = refIdType;

			return base.Save();
		}

		/// <summary>
		/// Opens a fresh connection and returns every row of the table, unfiltered.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(ClminfRecord));
		}
		#endregion
	}
	#endregion
}
