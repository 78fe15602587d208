/*
 * Maps one row of Payment_dat in the same way InsPaymentRecord maps InsPayment_dat, with the same
 * column attributes, change-only dirty tracking and static loaders. It adds the FamilyLink and
 * DefPayId columns. Its unmapped report keys prefer the family link over the guarantor, and they
 * pass the DefPayId value through for the description lookup.
 */
using System;

using Rallato.Persist;

namespace Rallato.PORep.SearchPayment
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	// Defining this object as a persisted table allow for automatic management of the database
	// connectivity, query structures, stored procs, insert, updates, deletes and much much more.
	[TableMappingAttribute("Payment_dat")]
	[DefineFilterAttribute("LoadByGuarID", "GuarId = ?", "@GuarId" )]
	public class SearchPaymentRecord : Persistent
	{
	    private int           m_patId;
	    private int           m_paymentId;
	    private int           m_guarId;
	    /// <summary>
	    /// Zero here means no family link. The report keys then fall back to the guarantor id.
	    /// </summary>
	    private int           m_familyLink;
	    private DateTime      m_date;
	    private short         m_defPayId;
	    private string        m_providerId;
	    private Boolean       m_history;
	    private decimal       m_amount;
	    private DateTime      m_createDate;
	    private string        m_checkNum;
	    private string        m_bankNumber;

	    public SearchPaymentRecord()
	    {
	    }

	    public SearchPaymentRecord( int paymentId )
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
	    /// Returns FamilyLink when it is non-zero, otherwise GuarId. Example: FamilyLink 0 with
	    /// GuarId 42 gives 42, while FamilyLink 17 gives 17 whatever GuarId holds.
	    /// </summary>
	    public int PatientStatusChacheId
	    {
	        get
	        {
	            if( m_familyLink != 0 )
	            {
	                return m_familyLink;
	            }
	            else
	            {
	                return m_guarId;
	            }
	        }
	    }


	    /// <summary>
	    /// Auto-numbered key, so a real change raises KeyValueChanged in addition to Dirty.
	    /// </summary>
	    [AutoNumberAttribute]
	    [ColumnMappingAttribute("PaymentId")]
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

	    [ColumnMappingAttribute("FamilyLink")]
	    public int FamilyLink
	    {
	        get
	        {
	            return m_familyLink;
	        }
		    
	        set
	        {
	            if( m_familyLink != value )
	            {
	                Dirty = true;
	                m_familyLink = value;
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

	    [ColumnMappingAttribute("DefPayId")]
	    public short DefPaymentId
	    {
	        get
	        {
	            return m_defPayId;
	        }
		    
	        // Unlike the other setters here, this one marks the record dirty on every assignment,
	        // even when the value is unchanged.
	        set
	        {
	            Dirty					= true;
	            m_defPayId				= value;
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
	    /// Uses the same choice as PatientStatusChacheId, so the name lookup is keyed by family
	    /// link or guarantor rather than by PatId.
	    /// </summary>
	    public int PatientNameCacheId
	    {
	        get
	        {
	            if( m_familyLink != 0 )
	            {
	                return m_familyLink;
	            }
	            else
	            {
	                return m_guarId;
	            }
	        }
	    }

	    /// <summary>
	    /// Passes DefPayId through as the description key. InsPaymentRecord instead builds its
	    /// description text from InsPayType.
	    /// </summary>
	    public short PaymentDescriptionCacheId
	    {
	        get
	        {
	            return m_defPayId;
	        }
	    }
	    #endregion
	    #endregion

	    /// <summary>
	    /// Opens a new connection through a fresh Manager on each call and returns every
	    /// Payment_dat row, unfiltered.
	    /// </summary>
	    public static EntityCollection LoadAll()
	    {
	        Manager manager = new Manager();
	        Connection connection = manager.CreateConnection();
			
	        return connection.GetEntities(typeof(SearchPaymentRecord));
	    }

	    #region Filters
	    public static EntityCollection LoadByGuarID( Connection con, int GuarId )
	    {
	        if (con == null)
	        {
	            Manager manager = new Manager();
	            con = manager.CreateConnection();
	        }
			
	        return con.GetEntities(typeof(SearchPaymentRecord), "LoadByGuarID", GuarId );
	    }
	    #endregion


	}
}
