/*
 * Maps rows of TxCaseCase_dat, each of which links up to four treatment plan cases by id, together
 * with a color and a recommended id. LoadByCaseId finds every link in which a given case occupies
 * any of the four slots, using the OR filter declared on the class. Apart from the key, the
 * setters mark the record dirty on every assignment rather than only on a change.
 */
namespace Rallato.PORep.TreatmentPlan
{
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.Common;

	// Defining this object as a persisted table allow for automatic management of the database
	// connectivity, query structures, stored procs, insert, updates, deletes and much much more.
	[TableMappingAttribute("TxCaseCase_dat")]
	[DefineFilterAttribute("LoadLinkByCaseID", "TxCaseId1 = ? OR TxCaseId2 = ? OR TxCaseId3 = ? OR TxCaseId4 = ?", new string[] { "@caseID1", "@caseID2", "@caseID3", "@caseID4" } )]
	public class TxCaseCaseLinkRecord : Persistent
	{
	    // CaseLinkId is the auto-numbered key, and its setter raises KeyValueChanged when the
	    // value changes.
	    private int           m_caseLinkId;
	    private int           m_color;
	    // The four case slots are independent columns. Nothing in this class orders them or checks
	    // them against each other.
	    private int           m_txCaseId1;
	    private int           m_txCaseId2;
	    private int           m_txCaseId3;
	    private int           m_txCaseId4;
        private int           m_recommendedId;

	    public TxCaseCaseLinkRecord()
	    {
	    }

	    public TxCaseCaseLinkRecord( int caseLinkId )
	    {
	        Load( caseLinkId );
	    }

	    #region Properties
	    [ColumnMappingAttribute("CaseLinkId")]
	    [AutoNumberAttribute()]
	    public int CaseLinkId
	    {
	        get
	        {
	            return m_caseLinkId;
	        }
		    
	        set
	        {
	            if( m_caseLinkId != value )
	            {
	                KeyValueChanged			        = true;
	                Dirty					        = true;
	                m_caseLinkId			        = value;
	            }
	        }
	    }
		
	    [ColumnMappingAttribute("Color")]
	    public int Color
	    {
	        get
	        {
	            return m_color;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_color					= value;
	        }
	    }
		
	    [ColumnMappingAttribute("TxCaseId1")]
	    public int TxCaseId1
	    {
	        get
	        {
	            return m_txCaseId1;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_txCaseId1				= value;
	        }
	    }
		
	    [ColumnMappingAttribute("TxCaseId2")]
	    public int TxCaseId2
	    {
	        get
	        {
	            return m_txCaseId2;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_txCaseId2				= value;
	        }
	    }
		
	    [ColumnMappingAttribute("TxCaseId3")]
	    public int TxCaseId3
	    {
	        get
	        {
	            return m_txCaseId3;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_txCaseId3				= value;
	        }
	    }
		
	    [ColumnMappingAttribute("TxCaseId4")]
	    public int TxCaseId4
	    {
	        get
	        {
	            return m_txCaseId4;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_txCaseId4				= value;
	        }
	    }

	    [ColumnMappingAttribute("RecommendedId")]
	    public int RecommendedId
	    {
	        get
	        {
	            return m_recommendedId;
	        }
		    
	        set
	        {
	            Dirty					= true;
	            m_recommendedId				= value;
	        }
	    }
	    #endregion

	    #region Filters
	    // The filter text has four ? placeholders bound in order to @caseID1 through @caseID4, so
	    // caseID is passed once for each. A null con makes the method open its own connection.
	    // Example: caseID 12 returns both a link with TxCaseId3 = 12 and one with TxCaseId1 = 12.
	    public static EntityCollection LoadByCaseId( Connection con, int caseID )
	    {
	        if (con == null)
	        {
	            Manager manager = new Manager();
	            con = manager.CreateConnection();
	        }
			
	        // Search the database for link records whose caseID1, 2, 3 or 4 matches
	        // the current txcaseid
            return con.GetEntities(typeof(TxCaseCaseLinkRecord), 
                "LoadLinkByCaseID", caseID, caseID, caseID, caseID);
	    }

        // Passes a null connection, so each call opens its own connection through the overload
        // above.
        public static EntityCollection LoadByCaseId(int caseId)
        {
            return LoadByCaseId( null, caseId );
        }
	    #endregion
	}
}
