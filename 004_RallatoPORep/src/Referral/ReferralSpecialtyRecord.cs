/*
 * Maps a referral specialty definition row with its X12 code and description, keyed by the short
 * DefId column. ReferralActsRecord constructs one by id to read the description, and LoadAll
 * returns every row on a new connection.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Referral
{
	[  TableMapping("DefReferralSpec_dat")
	]
	public class ReferralSpecialtyRecord : Persistent
	{
		#region private data members
		private short	m_referralId = 0;
		private string	m_x12Code;
		private string	m_description;
		#endregion

		#region public members (and extensions)
		public ReferralSpecialtyRecord()
		{ }

		public ReferralSpecialtyRecord( short referralId )
		{	this.Load( referralId );  }

		[	KeyColumn()
		,	ColumnMapping( "DefId" )	]
		public short ReferralId
		{ 
			get{ return m_referralId; } 
			set
			{
				if( m_referralId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_referralId = value;
				}
			}
		}
		
		[	ColumnMapping( "X12Code" )	]
		public string X12Code
		{
			get{ return m_x12Code; } 
			// X12Code and Description mark the record dirty only when the new value differs, so
			// reassigning the same text leaves it clean.
			set{ if( m_x12Code != value ){  Dirty = true;  m_x12Code = value; } }
		}
		
		[	ColumnMapping( "Description" )	]
		public string Description
		{
			get{ return m_description; } 
			set{ if( m_description != value ){  Dirty = true;  m_description = value; } }
		}

		#endregion
		

        public static EntityCollection LoadAll()
        {
            Manager man = new Manager();
            Connection conn = man.CreateConnection();

            return conn.GetEntities( typeof( ReferralSpecialtyRecord ) );
        }

	}
}
