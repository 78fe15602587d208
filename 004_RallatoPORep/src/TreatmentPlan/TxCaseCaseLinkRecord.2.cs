/*
 * Holds the persistent record types behind treatment plan cases: links grouping up to four cases,
 * the cases with a nested note record, case status history, finance and template-name lookup
 * lists, referral sources and template notes. Static loaders fill an EntityCollection by running a
 * declared filter on a supplied connection or on one made by a new Manager. TxCaseRecord shares
 * its id with its note, and its Save, Update and Delete touch the note only after the case write
 * succeeds. The finance and template-name records pick the smallest unused id from 1 to 255 before
 * saving.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// The filter matches a link whose case appears in any of the four slots, so it has four
	/// placeholders that LoadByCaseId fills with the same id.
	/// </summary>
	[ TableMapping( "TxCaseCase_dat" )
		, DefineFilter( "LoadLinkByCaseID", "TxCaseId1 = ? OR TxCaseId2 = ? OR TxCaseId3 = ? OR TxCaseId4 = ?", "@caseID1", "@caseID2", "@caseID3", "@caseID4" )
	]
	public class TxCaseCaseLinkRecord : Persistent
	{
		#region private data members
		private int		m_caseLinkId   = 0;
		private int		m_color        = 0;
		private int		m_txCaseId1    = 0;
		private	int		m_txCaseId2    = 0;
		private	int		m_txCaseId3    = 0;
		private	int		m_txCaseId4    = 0;
		private int		m_recommendedId= 0;
		#endregion

		#region public members (and extensions)
		public TxCaseCaseLinkRecord()
		{ }

		public TxCaseCaseLinkRecord( int caseLinkId )
		{	this.Load( caseLinkId );  }
		
		[	ColumnMapping( "CaseLinkId" )
		,	AutoNumber() 	]
		public int CaseLinkId
		{ 
			get{ return m_caseLinkId; } 
			set
			{
				// A real change of the key raises KeyValueChanged together with Dirty; the same
				// pattern repeats for the other key columns in this file.
				if( m_caseLinkId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_caseLinkId = value;
				}
			}
		}
		
		[	ColumnMapping( "Color" )	]
		public int Color
		{
			get{ return m_color; } 
			set{ Dirty = true;  m_color = value; }
		}
		
		[	ColumnMapping( "TxCaseId1" )	]
		public int TxCaseId1
		{
			get{ return m_txCaseId1; } 
			set{ Dirty = true;  m_txCaseId1 = value; }
		}
		
		[	ColumnMapping( "TxCaseId2" )	]
		public int TxCaseId2
		{
			get{ return m_txCaseId2; } 
			set{ Dirty = true;  m_txCaseId2 = value; }
		}
		
		[	ColumnMapping( "TxCaseId3" )	]
		public int TxCaseId3
		{
			get{ return m_txCaseId3; } 
			set{ Dirty = true;  m_txCaseId3 = value; }
		}
		
		[	ColumnMapping( "TxCaseId4" )	]
		public int TxCaseId4
		{
			get{ return m_txCaseId4; } 
			set{ Dirty = true;  m_txCaseId4 = value; }
		}
		
		[	ColumnMapping( "RecommendedId" )	]
		public int RecommendedId
		{
			get{ return m_recommendedId; } 
			set{ Dirty = true;  m_recommendedId = value; }
		}
		#endregion
        		
		public static EntityCollection LoadByCaseId( int caseId )
		{	return( LoadByCaseId( null, caseId ) );	}

		/// <summary>
		/// Passes caseID four times because the filter binds one argument per ?; for case 12 the
		/// query matches rows where any of TxCaseId1 to TxCaseId4 equals 12.
		/// </summary>
		public static EntityCollection LoadByCaseId( Connection con, int caseID )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return( con.GetEntities( typeof( TxCaseCaseLinkRecord ), "LoadLinkByCaseID", caseID, caseID, caseID, caseID ) );
		}
	}

	[  TableMapping( "TxCase_dat" )
	, DefineFilter( "CaseByPatientID", "PatientId =  ?", "@PatientId" )
	, DefineFilter( "CaseByCaseID", "TxCaseId =  ?", "@TxCaseId" )
	, DefineFilter( "DefaultCaseByPatientID", "PatientId =  ? AND IsDefault = 1", "@PatientId" )
    ]
	public class TxCaseRecord : Persistent
	{	
		#region private data members
		/// <summary>
		/// Description length limit for callers; the Description setter here does not check it.
		/// </summary>
		public const short TXCASE_DESCRIPT_LEN = 50;
		
		private	int                     m_txCaseId      = 0;
		private	int                     m_patientId     = 0;
		private ECasePriority           m_priority;
        private ECaseStatus             m_status;
		private	string                  m_description;
		private	DateTime                m_createDate;
		private	short                   m_financeDescId = 0;
		private	DateTime                m_financeExpDate;
        private short                   m_position      = 0;
        private bool                    m_isDefault     = false;

        /// <summary>
        /// Created on first use of Note and kept for the life of this object; Save, Update and
        /// Delete act on the note only once it exists.
        /// </summary>
        private NotesTxCaseRecord  m_noteRecord = null;
		#endregion

		#region public members (and extensions)
		public TxCaseRecord()
		{ 
		}
		public TxCaseRecord( int txCaseId ) 
		{	 
			this.Load( txCaseId );  
		}

		/// <summary>
		/// Clears the column fields to defaults, with both dates set to the current local time; the
		/// cached note record is left as it is.
		/// </summary>
		public void Reset()
		{
			m_txCaseId      = 0;
			m_patientId     = 0;
			m_priority      = ECasePriority.None;
			m_status        = ECaseStatus.Undefined;
			m_description   = "";
			m_createDate    = DateTime.Now;
			m_financeDescId = 0;
			m_financeExpDate= DateTime.Now;
			m_position      = 0;
			m_isDefault		= false;
		}
	
		

		[ ColumnMapping( "TxCaseId" )
         , AutoNumber()	]
		public int TxCaseId
		{ 
			get{ return m_txCaseId; } 
			set
			{
				if( m_txCaseId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_txCaseId = value;
				}
			}
		}
		
		[	ColumnMapping( "PatientId" )	]
		public int PatientId
		{ 
			get{ return m_patientId; } 
			set
			{
				// This and the setters below mark the record dirty only when the value differs, so
				// writing back a loaded value keeps it clean.
				if( m_patientId != value )
				{
					Dirty = true;  
					m_patientId = value;
				}
			}
		}
		
		[	ColumnMapping( "Priority" )	]
		public ECasePriority Priority
		{ 
			get{ return m_priority; } 
			set
			{
				if( m_priority != value )
				{
					Dirty = true;  
					m_priority = value;
				}
			}
		}
		
		[	ColumnMapping( "Status" )	]
		public ECaseStatus Status
		{
			get{ return m_status; } 
			set
			{
				if( m_status != value )
				{
					Dirty = true;  
					m_status = value;
				}
			}
		}
		
		[	ColumnMapping( "Description" )	]
		public string Description
		{ 
			get{ return m_description; } 
			set
			{
				if( m_description != value )
				{
					Dirty = true;  
					m_description = value;
				}
			}
		}
		
		[	ColumnMapping( "CreateDate" )	]
		public DateTime CreateDate
		{
			get{ return m_createDate; } 
			set
			{
				if( m_createDate != value )
				{
					Dirty = true;  
					m_createDate = value;
				}
			}
		}
		
		[	ColumnMapping( "FinanceDescId" )	]
		public short FinanceDescId
		{
			get{ return m_financeDescId; } 
			set
			{
				if( m_financeDescId != value )
				{
					Dirty = true;  
					m_financeDescId = value;
				}
			}
		}
		
		[	ColumnMapping( "FinanceExpDate" )	]
		public DateTime FinanceExpDate
		{
			get{ return m_financeExpDate; } 
			set
			{
				if( m_financeExpDate != value )
				{
					Dirty = true;  
					m_financeExpDate = value;
				}
			}
		}
		
		[	ColumnMapping( "Position" )	]
		public short Position
		{
			get{ return m_position; } 
			set
			{
				if( m_position != value )
				{
					Dirty = true;  
					m_position = value;
				}
			}
		}
		
		[	ColumnMapping( "IsDefault" )	]
		public bool IsDefault
		{
			get{ return m_isDefault; } 
			set
			{
				if( value != m_isDefault )
				{
					Dirty = true;  
					m_isDefault = value;
				}
			}
		}
		
		public string Note
		{
			get
			{
				// The note row is looked up with the case id as its key, so reading Note before
				// the case has an id loads with id 0.
				if( this.m_noteRecord == null )
				{
					m_noteRecord = new NotesTxCaseRecord( m_txCaseId );  
				}
				return(m_noteRecord.Text); 
			}
			set
			{
                if (this.m_noteRecord == null)
				{	m_noteRecord = new NotesTxCaseRecord( m_txCaseId );  }
				// A changed note marks the case dirty too, so the case record reports a pending
				// change even when only the note text changed.
				if( m_noteRecord.Text != value )
				{
					m_noteRecord.Text = value;
					Dirty = true;
				}

			}
		}

        /// <summary>
        /// Hides the inherited Delete rather than overriding it, so the note cascade runs only
        /// through a TxCaseRecord reference; a note never loaded through Note is not deleted here.
        /// </summary>
        public bool Delete()
        {
            if (base.Delete())
            {
                if (this.m_noteRecord != null && m_noteRecord.NoteId != 0)
                    m_noteRecord.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// After the case row updates, reconciles the note: an existing note (NoteId not 0) is
        /// updated when it has text and deleted when empty, while a new note is saved only if it
        /// has text.
        /// </summary>
        public bool Update()
        {
            if (base.Update())
            {
                if (this.m_noteRecord != null)
                {
                    if (m_noteRecord.NoteId != 0)
                    {
                        if (m_noteRecord.Text != null && m_noteRecord.Text.Length > 0)
                        {
                            m_noteRecord.Update();
                        }
                        else
                        {
                            m_noteRecord.Delete();
                        }
                    }
                    else
                    {
                        if (m_noteRecord.Text != null && m_noteRecord.Text.Length > 0)
                        {
                            // A new note takes the case id as its key, which is how the Note
                            // getter finds it again.
                            m_noteRecord.NoteId = this.TxCaseId;
                            if (m_noteRecord.Save() == false)
                            {
                                // Resets the key after a failed save so the next Update treats the
                                // note as new and retries the insert.
                                m_noteRecord.NoteId = 0;
                            }
                        }
                    }
                }
                // Returns true once the case row is updated, whatever happened to the note.
                return true;
            }
            return false;
        }

        public bool Save()
        {
            // Writes the case first, then keys the note by TxCaseId as it stands after that save;
            // an empty or null note text is not saved, and the note's own result does not affect
            // the return value.
            if (base.Save())
            {
                if (this.m_noteRecord != null && m_noteRecord.Text != null && m_noteRecord.Text.Length > 0)
                {
                    m_noteRecord.NoteId = this.TxCaseId;
                    m_noteRecord.Save();
                }
                return true;
            }
            return false;			
        }
   
		#endregion

		/// <summary>
		/// Loads every case row; like the other loaders, it opens a new connection when con is
		/// null.
		/// </summary>
		public static EntityCollection LoadAll( Connection con )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return( con.GetEntities( typeof( TxCaseRecord ) ) );
		}
		
		public static EntityCollection LoadByPatientId( int patientId )
		{	return( LoadByPatientId( null, patientId ) );	}
		
		public static EntityCollection LoadByCaseId( int caseID )
		{	return( LoadByCaseId( null, caseID ) );	}

		public static EntityCollection LoadByPatientId( Connection con, int patientId )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return( con.GetEntities( typeof( TxCaseRecord ), "CaseByPatientID", patientId ) );
		}
		
		public static EntityCollection LoadByCaseId( Connection con, int caseID )
		{
			if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return( con.GetEntities( typeof( TxCaseRecord ), "CaseByCaseID", caseID ) );
		}

        /// <summary>
        /// Uses the filter requiring IsDefault = 1, so the collection holds whichever of the
        /// patient's cases are flagged as default, which may be none or several.
        /// </summary>
        public static EntityCollection LoadDefaultCase( Connection con, int patientId )
        {
            if( con == null )
			{
				Manager man = new Manager();
				con = man.CreateConnection();
			}
			return( con.GetEntities( typeof( TxCaseRecord ), "DefaultCaseByPatientID", patientId ) );
		}

		#region  Notes handling for TxCase records
		/// <summary>
		/// Nested note row keyed by NoteID, which TxCaseRecord sets to the owning case's id.
		/// </summary>
		[	TableMapping( "NotesTxCase_dat" )
		]
		public class NotesTxCaseRecord : Persistent
		{	
			#region private data members
			private int m_noteID;
			private string m_text;
			#endregion

			#region public members (and extensions)
			public NotesTxCaseRecord()
			{ }

			public NotesTxCaseRecord( int noteID )
			{	this.Load( noteID );  }
		
			
			[	ColumnMapping("NoteID")
			,	KeyColumn()	]
			public int	NoteId
			{ 
				get{ return m_noteID; } 
				set
				{
					if( m_noteID != value )
					{
						KeyValueChanged = true;
						Dirty = true;  
						m_noteID = value;
					}
				}
			}
		
			[	ColumnMapping("Text")	]
			public string Text
			{
				get{ return m_text; } 
				set
				{
					if( m_text != value )
					{
						Dirty = true;
						m_text = value;
					}
				}
			}
			#endregion
		}
		#endregion
	}

	[ TableMapping( "TxCaseStatus_dat" )
	, DefineFilter( "SearchByCaseID", "CaseId =  ?", "@CaseId" )
    ]
    public class TxCaseStatusRecord : Persistent, IMetaDataCollection
    {
		#region private data members
        private int         m_caseStatusId = 0;
		private	DateTime	m_modifiedDate;
		private ECaseStatus	m_status;
		private	string		m_comment      = null;
		private	int			m_caseId       = 0;

        /// <summary>
        /// Indexed by the numeric value of ECaseStatus through StatusString, so its order has to
        /// follow that enum; index 0 is the placeholder shown when no status is chosen.
        /// </summary>
        public static string[] CaseStatusStrLookup = { "(Select Status)", 
            "Created", "Printed", "Pre-Auth (Prim)", "Pre-Auth (Sec)",
            "Follow-Up Made", "Referred", "Proposed", "Accepted", "Rejected", "Completed" }; 
		#endregion

		#region public members (and extensions)
		public TxCaseStatusRecord()
		{
		}
		
		public TxCaseStatusRecord( int caseStatusId )
		{ 
			this.Load( caseStatusId );  
		}

		[	AutoNumber()
		,	ColumnMapping( "CaseStatusId" )	]
		public int CaseStatusId
		{ 
			get{ return m_caseStatusId; } 
			set
			{
				if( m_caseStatusId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_caseStatusId = value;
				}
			}
		}
	
		[	ColumnMapping( "ModifiedDate" )	]
		public DateTime ModifiedDate
		{ 
			get{ return m_modifiedDate; } 
			set{ Dirty = true;  m_modifiedDate = value; }
		}
		
		[	ColumnMapping( "Status" )	]
		public ECaseStatus Status
		{
			get{ return m_status; } 
			set{ Dirty = true;  m_status = value; }
		}
		
		[	ColumnMapping( "Comment" )	]
		public string Comment
		{ 
			get{ return m_comment; } 
			set{ Dirty = true;  m_comment = value; }
		}
		
		[	ColumnMapping( "CaseId" )	]
		public int CaseId
		{ 
			get{ return m_caseId; } 
			set{ Dirty = true;  m_caseId = value; }
		}

        #endregion

        public string StatusString  
        { 
            // Casts Status to short and indexes CaseStatusStrLookup: a status with value 3 gives
            // "Pre-Auth (Prim)", and a value outside 0 to 10 throws IndexOutOfRangeException.
            get{ return( CaseStatusStrLookup[ (short) Status ] ); }
        }
		
		/// <summary>
		/// Always opens a new connection; there is no overload taking one.
		/// </summary>
		public static EntityCollection LoadByCaseId( int CaseId )
		{
			Manager man = new Manager();
			Connection conn = man.CreateConnection();
			return conn.GetEntities( typeof( TxCaseStatusRecord ), "SearchByCaseID", CaseId );
		}

        #region IMetaDataCollection Members

        /// <summary>
        /// Supplies column definitions only for the RallatoUtlraGrid type and null for every other
        /// type; the status column binds to StatusString, so the grid shows text instead of the
        /// enum value.
        /// </summary>
        public object QueryMetaData(EMetaDataType type)
        {
            object retObj = null; // default to return nothing...

            if (type == EMetaDataType.RallatoUtlraGrid)
            {
                DUGMetaData meta = new DUGMetaData(this.GetType().ToString());					 // table name, column header, display type, column order
                meta.Add(new DUGMetaDataElement("ModifiedDate", "Date", EDefaultColumnState.Text, 0, 100));
                meta.Add(new DUGMetaDataElement("StatusString", "Status", EDefaultColumnState.Text, 1, 150));
                meta.Add(new DUGMetaDataElement("Comment", "Comment", EDefaultColumnState.Text, 2, 200));

                retObj = meta;
            }
            return retObj;
        }
        #endregion
    }

	[ TableMapping( "DefTxFinanceDesc_dat" )
	]
	public class TxFinanceDescriptionRecord : Persistent
	{
		#region private data members
		private short	m_financeId = 0;
		private	string	m_description;
		#endregion

		#region public members (and extensions)
		public TxFinanceDescriptionRecord()
		{ }

		public TxFinanceDescriptionRecord( short financeId )
		{	this.Load( financeId );  }


		/// <summary>
		/// Returns every finance description row on a new connection; the parameterless Save uses
		/// it to find the ids already in use.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager man = new Manager();
			Connection conn = man.CreateConnection();
			return conn.GetEntities( typeof( TxFinanceDescriptionRecord ) );
		}

		/// <summary>
		/// Hides the inherited Save; callers holding a Persistent reference reach base.Save and
		/// skip the id search.
		/// </summary>
		public bool Save()
		{
			return Save( LoadAll() );
		}

		/// <summary>
		/// Scans ids 1 to 255 and takes the first one not used in allRecords: with ids 1, 2 and 4
		/// present it picks 3. If all 255 are taken, the loop leaves newId at 256 and nothing is
		/// saved. allRecords has to be current, or an id already in use may be chosen.
		/// </summary>
		public bool Save( EntityCollection allRecords )
		{
			short newId;
			for( newId = 1; newId <= 255; ++newId )
			{
				bool isTaken = false;
				foreach( TxFinanceDescriptionRecord rec in allRecords )
				{
					if( rec.FinanceId == newId )
					{
						isTaken = true;
						break;
					}
				}
				if( !isTaken )
				{	break;  }
			}
			if( newId <= 255 )
			{
				// The chosen id overwrites any id already set on this record, so each successful
				// Save writes under a newly picked key.
				FinanceId = newId;
				return base.Save();
			}

			return false;
		}      

		[	KeyColumn()
		,	ColumnMapping( "DefId" )	]
		public short FinanceId
		{
			get{ return m_financeId; } 
			set
			{
				if( m_financeId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_financeId = value;
				}
			}
		}
		
		[	ColumnMapping( "Description" )	]
		public string Description
		{
			get{ return m_description; } 
			set{ Dirty = true;  m_description = value; }
		}
		#endregion

	}

	/// <summary>
	/// Referral source row; LoadReferredTo selects rows by the Type column.
	/// </summary>
	[ TableMapping( "Referral_dat" )  
	, DefineFilter( "ReferredTo", "Type =  ?", "@RefType" )
    ]
	public class TxReferralRecord : Persistent, IMetaDataCollection
	{
		#region private data members
		private short	m_type = 0;
		private int	    m_referralId = 0;
		private	string	m_lastName;
		private	string	m_firstName;
		private	string	m_mI;
		private short	m_specialtyId = 0;
		#endregion

		#region public members (and extensions)
		public TxReferralRecord()
		{
		}
		
		public TxReferralRecord( int ReferralId )
		{	this.Load( ReferralId );  }
		
		[	ColumnMapping( "Type" )	]
		public short Type
		{ 
			get{ return m_type; } 
			set{ Dirty = true;  m_type = value; }
		}
		
		[	ColumnMapping( "ReferralId" )	
		,	AutoNumber()	]
		public int ReferralId
		{ 
			get{ return m_referralId; } 
			set{ Dirty = true;  m_referralId = value; }
		}
		
		[	ColumnMapping( "LastName" )	]
		public string LastName
		{ 
			get{ return m_lastName; } 
			set{ Dirty = true;  m_lastName = value; }
		}
		
		[	ColumnMapping( "FirstName" )	]
		public string FirstName
		{ 
			get{ return m_firstName; } 
			set{ Dirty = true;  m_firstName = value; }
		}
		
		[	ColumnMapping( "MI" )	]
		public string MI
		{
			get{ return m_mI; } 
			set{ Dirty = true;  m_mI = value; }
		}
		
		[	ColumnMapping( "SpecialtyId" )	]
		public short SpecialtyId
		{ 
			get{ return m_specialtyId; } 
			set{ Dirty = true;  m_specialtyId = value; }
		}
		#endregion

		/// <summary>
		/// Returns referral rows whose Type equals RefType, on a new connection.
		/// </summary>
		public static EntityCollection LoadReferredTo( int RefType )
		{
			Manager man = new Manager();
			Connection conn = man.CreateConnection();
			return conn.GetEntities( typeof( TxReferralRecord ), "ReferredTo", RefType );
		}

        #region IMetaDataCollection Members

        /// <summary>
        /// Like the status record, returns grid metadata only for RallatoUtlraGrid; the specialty
        /// column binds to the raw SpecialtyId number.
        /// </summary>
        public object QueryMetaData(EMetaDataType type)
        {
            object retObj = null; // default to return nothing...

            if (type == EMetaDataType.RallatoUtlraGrid)
            {
                DUGMetaData meta = new DUGMetaData(this.GetType().ToString());					 // table name, column header, display type, column order
                meta.Add(new DUGMetaDataElement("LastName", "Last Name", EDefaultColumnState.Text, 0, 100));
                meta.Add(new DUGMetaDataElement("FirstName", "First Name", EDefaultColumnState.Text, 1, 150));
                meta.Add(new DUGMetaDataElement("SpecialtyId", "Specialty", EDefaultColumnState.Text, 2, 200));

                retObj = meta;
            }
            return retObj;
        }
        #endregion
    }

	[ TableMapping( "DefTxTemplateName_dat" )
	]
	public class TxTemplateNameRecord : Persistent
	{
		#region private data members
		private short	m_noteTemplateId = 0;
		private	string	m_description;
		#endregion

		#region public members (and extensions)
		public TxTemplateNameRecord()
		{ }

		public TxTemplateNameRecord( short noteTemplateId )
		{	this.Load( noteTemplateId );  }


		/// <summary>
		/// Lists every template name; the parameterless Save calls it so it can skip ids already in
		/// use.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager man = new Manager();
			Connection conn = man.CreateConnection();
			return conn.GetEntities( typeof( TxTemplateNameRecord ) );
		}

		public bool Save()
		{
			return Save( LoadAll() );
		}

		/// <summary>
		/// Same id search as TxFinanceDescriptionRecord.Save: the smallest free id from 1 to 255 is
		/// assigned and saved, or false is returned when none is left.
		/// </summary>
		public bool Save( EntityCollection allRecords )
		{
			short newId;
			for( newId = 1; newId <= 255; ++newId )
			{
				bool isTaken = false;
				foreach( TxTemplateNameRecord rec in allRecords )
				{
					if( rec.NoteTemplateId == newId )
					{
						isTaken = true;
						break;
					}
				}
				if( !isTaken )
				{	break;  }
			}
			if( newId <= 255 )
			{
				NoteTemplateId = newId;
				return base.Save();
			}

			return false;
		}      

		[	ColumnMapping( "DefId" )
		,	KeyColumn()	]
		public short NoteTemplateId
		{
			get{ return m_noteTemplateId; } 
			set
			{
				if( m_noteTemplateId != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_noteTemplateId = value;
				}
			}
		}
		
		[	ColumnMapping( "Description" )	]
		public string Description
		{
			get{ return m_description; } 
			set{ Dirty = true;  m_description = value; }
		}
		#endregion

	}

	/// <summary>
	/// Template note row keyed by NoteID, with the same change-only Dirty marking as the case note.
	/// </summary>
	[  TableMapping( "NotesTxTemplate_dat" )
	]
	public class NotesTxTemplateRecord : Persistent
	{
		#region private data members
		private int m_noteID;
		private string m_text;
		#endregion

		#region public members (and extensions)
		public NotesTxTemplateRecord()
		{ }

		public NotesTxTemplateRecord( int noteID )
		{	this.Load( noteID );  }
		
		
		[	ColumnMapping("NoteID")
		,	KeyColumn()	]
		public int NoteID
		{ 
			get{ return m_noteID; } 
			set
			{
				if( m_noteID != value )
				{
					KeyValueChanged = true;
					Dirty = true;  
					m_noteID = value;
				}
			}
		}
		
		[	ColumnMapping("Text")	]
		public string Text
		{
			get{ return m_text; } 
			set
			{
				if( m_text != value )
				{
					Dirty = true;
					m_text = value;
				}
			}
		}
		#endregion
	}
}
