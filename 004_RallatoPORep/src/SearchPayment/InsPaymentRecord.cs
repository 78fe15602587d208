/*
 * Maps one row of the InsPayment_dat table to a persistable object, and each mapped property names
 * its column through ColumnMappingAttribute. Setters change a field and set the inherited Dirty
 * flag only when the value differs. The key setter also raises KeyValueChanged. The unmapped
 * read-only properties near the end turn stored ids into lookup keys for report columns and derive
 * a description from InsPayType. The static loaders open a connection through Manager when none is
 * given, and they return an EntityCollection of these records.
 */
using System;

using Rallato.Persist;
																									  
namespace Rallato.PORep.SearchPayment
{
    using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;
    using Rallato.Common;
 
	// Defining this object as a persisted table allow for automatic management of the database
	// connectivity, query structures, stored procs, insert, updates, deletes and much much more.
	[TableMappingAttribute("InsPayment_dat")]
	[DefineFilterAttribute("LoadByGuarID", "GuarId = ?", "@GuarId" )]
	public class InsPaymentRecord : Persistent
	{
	    private int           m_patId;
	    private int           m_paymentId;
	    private int           m_guarId;
	    private short         m_insPayType;
	    private DateTime      m_date;
	    private int           m_easyPayTransId;
	    private int           m_claimId;
	    private string        m_providerId;
	    private Boolean       m_history;
	    /// <summary>
	    /// Amount is a decimal here, whereas SearchPaymentHybrid keeps the amount as display text.
	    /// </summary>
	    private decimal       m_amount;
	    private DateTime      m_createDate;
	    private string        m_checkNum;
	    private string        m_bankNumber;
	    /// <summary>
	    /// This field has no column mapping. It is overwritten each time PaymentDescription is
	    /// read.
	    /// </summary>
	    private string        m_paymentDescription;

	    public InsPaymentRecord()
	    {
	    }

	    /// <summary>
	    /// Loads by payment key through the inherited Load. The default constructor leaves all
	    /// fields at their type defaults.
	    /// </summary>
	    public InsPaymentRecord( int paymentId )
	    {
	        Load( paymentId );
	    }

	    #region Properties

	    [ColumnMappingAttribute("PatId")]
	    public int PatId
	    {
	        get
	        {
	            return m_patId;
	        }
		    
	        set
	        {
	            if( m_patId != value )
	            {
	                Dirty					= true;
	                m_patId					= value;
	            }
	        }
	    }

	    /// <summary>
	    /// Read-only and unmapped, it returns the patient id as the key for patient status.
	    /// SearchPaymentRecord returns FamilyLink or GuarId under the same name, so the two records
	    /// key this lookup differently.
	    /// </summary>
	    public int PatientStatusChacheId
	    {
	        get
	        {
	            return m_patId;
	        }
	    }


	    /// <summary>
	    /// PaymentId is the auto-numbered key, so its setter raises KeyValueChanged as well as
	    /// Dirty whenever the value actually changes.
	    /// </summary>
	    [ColumnMappingAttribute("PaymentId")]
	    [AutoNumberAttribute()]
	    public int PaymentId
	    {
	        get
	        {
	            return m_paymentId;
	        }
		    
	        set
	        {
	            if( m_paymentId != value )
	            {
	                KeyValueChanged			        = true;
	                Dirty					        = true;
	                m_paymentId				        = value;
	            }
	        }
	    }
		
	    [ColumnMappingAttribute("GuarId")]
	    public int GuarId
	    {
	        get
	        {
	            return m_guarId;
	        }
		    
	        set
	        {
	            if( m_guarId != value )
	            {
	                Dirty					        = true;
	                m_guarId				        = value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("InsPayType")]
	    public short InsPayType
	    {
	        get
	        {
	            return m_insPayType;
	        }
		    
	        set
	        {
	            if( m_insPayType != value )
	            {
	                Dirty					    = true;
	                m_insPayType			    = value;
	            }
	        }
	    }


	    [ColumnMappingAttribute("Date")]
	    public DateTime Date
	    {
	        get
	        {
	            return m_date;
	        }
		    
	        set
	        {
	            if( m_date != value )
	            {
	                Dirty					= true;
	                m_date					= value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("EasyPayTransId")]
	    public int EasyPayTransId
	    {
	        get
	        {
	            return m_easyPayTransId;
	        }
		    
	        set
	        {
	            if( m_easyPayTransId != value )
	            {
	                Dirty					        = true;
	                m_easyPayTransId		        = value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("ClaimId")]
	    public int ClaimId
	    {
	        get
	        {
	            return m_claimId;
	        }
		    
	        set
	        {
	            if( m_claimId != value )
	            {
	                Dirty					        = true;
	                m_claimId				        = value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("ProviderId")]
	    public string ProviderId
	    {
	        get
	        {
	            return m_providerId;
	        }
		    
	        set
	        {
	            if( m_providerId != value )
	            {
	                Dirty					        = true;
	                m_providerId			        = value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("History")]
	    public Boolean History
	    {
	        get
	        {
	            return m_history;
	        }
		    
	        set
	        {
	            if( m_history != value )
	            {
	                Dirty					= true;
	                m_history				= value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("Amount")]
	    public decimal Amount
	    {
	        get
	        {
	            return m_amount;
	        }
		    
	        set
	        {
	            if( m_amount != value )
	            {
	                Dirty					= true;
	                m_amount				= value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("CreateDate")]
	    public DateTime CreateDate
	    {
	        get
	        {
	            return m_createDate;
	        }
		    
	        set
	        {
	            if( m_createDate != value )
	            {
	                Dirty					= true;
	                m_createDate			= value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("CheckNum")]
	    public string CheckNum
	    {
	        get
	        {
	            return m_checkNum;
	        }
		    
	        set
	        {
	            if( m_checkNum != value )
	            {
	                Dirty					= true;
	                m_checkNum				= value;
	            }
	        }
	    }

	    [ColumnMappingAttribute("BankNumber")]
	    public string BankNumber
	    {
	        get
	        {
	            return m_bankNumber;
	        }
		    
	        set
	        {
	            if( m_bankNumber != value )
	            {
	                Dirty					= true;
	                m_bankNumber			= value;
	            }
	        }
	    }

	    #region Special Report Property
	    /// <summary>
	    /// InsFlagCacheId, SubscriberNameCacheId and InsuranceCarrierCacheId all return the claim
	    /// id, so all three values are looked up from the claim. PatientNameCacheId returns the
	    /// patient id instead.
	    /// </summary>
	    public int InsFlagCacheId
	    {
	        get
	        {
	            return m_claimId;
	        }
	    }

	    public int PatientNameCacheId
	    {
	        get
	        {
	            return m_patId;
	        }
	    }

	    public int SubscriberNameCacheId
	    {
	        get
	        {
	            return m_claimId;
	        }
	    }

	    /// <summary>
	    /// Recomputed on every read from InsPayType. A value of 1 gives "Insurance Electronic
	    /// Payment", and any other value, such as 0 or 2, gives "Insurance Check Payment". There is
	    /// no setter, and the backing field only keeps the last text computed.
	    /// </summary>
	    public string PaymentDescription
	    {
	        get
	        {
	            if (m_insPayType == 1)
	            {
	                m_paymentDescription = "Insurance Electronic Payment";
	            }
	            else
	            {
	                m_paymentDescription = "Insurance Check Payment";
	            }

	            return m_paymentDescription;
	        }
	    }

	    public int InsuranceCarrierCacheId
	    {
	        get
	        {
	            return m_claimId;
	        }
	    }
        #endregion
	    #endregion

	    /// <summary>
	    /// Creates a fresh Manager and connection on each call and returns every row of the mapped
	    /// table, with no filter.
	    /// </summary>
	    public static EntityCollection LoadAll()
	    {
	        Manager manager = new Manager();
	        Connection connection = manager.CreateConnection();
			
	        return connection.GetEntities(typeof(InsPaymentRecord));
	    }

	    #region Filters
	    public static EntityCollection LoadByGuarID( Connection con, int GuarId )
	    {
	        if (con == null)
	        {
	            Manager manager = new Manager();
	            con = manager.CreateConnection();
	        }
			
	        return con.GetEntities(typeof(InsPaymentRecord), "LoadByGuarID", GuarId );
	    }
	    #endregion


	}
}
