/*
 * Maps one referral act row, which ties a referral to a patient with a date and two type codes. It
 * also exposes the referral's name, title and specialty fields, read through ReferralId from the
 * referral table. Static loaders run the two declared filters on a given or newly created
 * connection. Besides the inherited persistence, the record can be written through a separate
 * ReferralActsRec object. SaveReferralActsRec copies that object's RefActsId back, so later
 * UpdateReferralActsRec calls target the same row.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Referral
{
	/// <summary>
	/// Each filter binds its ? placeholders in order to the arguments passed to GetEntities, so the
	/// loaders below must pass patient then type, and referral, patient, date in that order.
	/// </summary>
	[  TableMapping("RefActs_dat")
	    , DefineFilter( "AllForPatientByType"
						, "PatId = ? AND p.Type = ?"
						, "@patientId", "@type"
		) 
	    , DefineFilter( "ByReferralPatAndDate"
						, "p.ReferralId = ? AND PatId = ? AND RefActDate = ?"
						, "@ReferralId", "@patientId", "@RefActDate"
		) 
	]
	public class ReferralActsRecord : Persistent
	{
		#region private data members
		private int					m_referralActsId = 0;
		private int					m_referralId     = 0;
		private int					m_patientId      = 0;
		private EProviderReferralType	m_type;
        private DateTime            m_date;
        private EReferralType		m_byType;
		private string				m_referralLastName;
		private string				m_referralFirstName;
		private string				m_referralMiddleName;
		private short				m_referralSpecialtyId = 0;
		/// <summary>
		/// Stays null until ReferralSpecialty is first read or set; null is the signal that the
		/// description still has to be looked up.
		/// </summary>
		private string				m_referralSpecialty = null;
		private string				m_title = null;
		#endregion

		#region public members (and extensions)
		public ReferralActsRecord()
		{ }
		
		public ReferralActsRecord( int referralActsId )
		{	this.Load( referralActsId );  }
		
		[	ColumnMapping( "RefActsId" )
		,AutoNumber()	]
		public int ReferralActsId
		{ 
			get{ return m_referralActsId; } 
			// A key change raises KeyValueChanged as well as Dirty; assigning the same id leaves
			// both flags untouched.
			set
			{
				if( m_referralActsId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_referralActsId = value;
				}
			}
		}
		
		[	ForeignKey( "REFERRAL_DAT", "ReferralId" )
		,	ColumnMapping( "ReferralId" )	]
		public int ReferralId
		{
			get{ return m_referralId; } 
			set{ Dirty = true;  m_referralId = value; }
		}
        
		[	ColumnMapping( "PatId" )	]
		public int PatientId
		{
			get{ return m_patientId; } 
			set{ Dirty = true;  m_patientId = value; }
		}
		
		[	ColumnMapping( "Type" )	]
		public EProviderReferralType Type
		{
			get{ return m_type; } 
			set{ Dirty = true;  m_type = value; }
		}
		
		[	ColumnMapping( "RefActDate" )	]
		public DateTime Date
		{
			get{ return m_date; } 
			set{ Dirty = true;  m_date = value; }
		}
		
		[	ColumnMapping( "RefByType" )	]
		public EReferralType ByType
		{
			get{ return m_byType; } 
			set{ Dirty = true;  m_byType = value; }
		}
		
		[	ForeignColumn( "REFERRAL_DAT", "LastName", "ReferralId" )	]
		public string ReferralLastName
		{
			get{ return m_referralLastName; } 
			set{ Dirty = true;  m_referralLastName = value; }
		}
		
		[	ForeignColumn( "REFERRAL_DAT", "FirstName", "ReferralId" )	]
		public string ReferralFirstName
		{
			get{ return m_referralFirstName; } 
			set{ Dirty = true;  m_referralFirstName = value; }
		}
		
		[	ForeignColumn( "REFERRAL_DAT", "MI", "ReferralId" )	]
		public string ReferralMiddleName
		{
			get{ return m_referralMiddleName; } 
			set{ Dirty = true;  m_referralMiddleName = value; }
		}
		
		public string ReferralSpecialty
		{
			// Loads the description once from ReferralSpecialtyRecord keyed by
			// m_referralSpecialtyId and caches it; changing ReferralSpecialtyId afterwards does
			// not refresh the cached text, and a value set here replaces the lookup.
			get
			{
				if( m_referralSpecialty == null )
				{

					m_referralSpecialty = new ReferralSpecialtyRecord(m_referralSpecialtyId).Description;
				}
				return m_referralSpecialty; 
			} 
			set{ Dirty = true;  m_referralSpecialty = value; }
		}
		
		[	ForeignColumn( "REFERRAL_DAT", "SpecialtyId", "ReferralId" )	]
		public short ReferralSpecialtyId
		{
			get{ return m_referralSpecialtyId; } 
			set{ Dirty = true;  m_referralSpecialtyId = value; }
		}
		
		[	ForeignColumn( "REFERRAL_DAT", "Title", "ReferralId" )	]
		public string Title
		{
			get{ return m_title; } 
			set{ if( m_title != value ){  Dirty = true;  m_title = value; } }
		}

		/// <summary>
		/// Builds "Last, First Middle (Specialty)", dropping the middle name when it is empty, then
		/// prefixes a non-empty Title; for example Doe, Ann, no middle name, Ortho and title Dr
		/// give "Dr Doe, Ann (Ortho)". Reading it may trigger the specialty lookup.
		/// </summary>
		public string ReferralName_TLFMS
		{
			get
			{
				string name = "";
				if( ReferralMiddleName.Length > 0 )
				{
					name = string.Format( "{0}, {1} {2} ({3})", 
											ReferralLastName, ReferralFirstName, ReferralMiddleName, ReferralSpecialty );
				}
				else
				{	
					name = string.Format( "{0}, {1} ({2})", 
											ReferralLastName, ReferralFirstName, ReferralSpecialty );
				}

				if( Title.Length > 0 )
				{	name = string.Format( "{0} {1}", Title, name );}
				return name;
			}
		}
        #endregion
		/// <summary>
		/// A null connection is replaced with one from a new Manager, so callers may pass null when
		/// they hold no shared connection.
		/// </summary>
		public static EntityCollection LoadAllReferralForPatientByType( Connection con, int patientId, EProviderReferralType etype )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			return( con.GetEntities( typeof( ReferralActsRecord ), "AllForPatientByType", patientId, etype ) );
		}

		public static EntityCollection LoadByReferralPatientAndDate( Connection con, int referralId, int patientId, DateTime refActDate )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			return( con.GetEntities( typeof( ReferralActsRecord ), "ByReferralPatAndDate", referralId, patientId, refActDate) );
		}

		/// <summary>
		/// Loads the ReferralActsRec with this object's id, copies the five stored fields over with
		/// the enums cast to short, and returns that object's Update result.
		/// </summary>
		public bool UpdateReferralActsRec()
		{
			bool bResult = false;
            ReferralActsRec actsRec = new ReferralActsRec(m_referralActsId);

			if( actsRec != null )
			{
				actsRec.ReferralId = m_referralId;
				actsRec.PatId = m_patientId;
				actsRec.RefActDate = m_date;
				actsRec.RefByType = (short)m_byType;
				actsRec.Type = (short)m_type;

                bResult = actsRec.Update();
			}
			return bResult;
		}

		public bool SaveReferralActsRec()
		{
			bool bResult = false;
            ReferralActsRec actsRec = new ReferralActsRec();
			if( actsRec != null )
			{
				actsRec.ReferralId = m_referralId;
				actsRec.PatId = m_patientId;
				actsRec.RefActDate = m_date;
				actsRec.RefByType = (short)m_byType;
				actsRec.Type = (short)m_type;

                bResult = actsRec.Save();
				// Written to the field rather than the property, so this record's Dirty and
				// KeyValueChanged flags stay as they were.
				m_referralActsId = actsRec.RefActsId;

			}
			return bResult;
		}
	}
}
