/*
 * Holds one row of a payment search result as display-ready values, and tells the grid which of
 * those values to show as columns. Each property setter stores a new value only when it differs,
 * and only then sets the inherited Dirty flag, so assigning an unchanged value leaves the record
 * clean. QueryMetaData names the properties by string, so renaming a property means changing its
 * column entry too. Amount is kept as text for display, and AmountF turns it back into a number
 * when arithmetic is needed.
 */
using System;
using System.Runtime.Serialization;

using Rallato.Persist;

namespace Rallato.PORep.SearchPayment
{
	/// <summary>
	/// Summary description for SearchPaymentHybrid.
	/// </summary>
	public class SearchPaymentHybrid : Persistent,
		IMetaDataCollection,
		ISerializable
	{
		#region Fields

		/// <summary>
		/// Both dates start at DateTime.MinValue, so a record that was never filled holds that
		/// value rather than an unset date.
		/// </summary>
		private DateTime m_date		= DateTime.MinValue;
        private DateTime m_createDate = DateTime.MinValue;
		private int  m_paymentType	= 0;
		private short m_insPayType	= 0;
		private bool m_history		= false;
		private string m_providerId	= string.Empty;
		private string m_amount		= string.Empty;
		/// <summary>
		/// Unlike the other strings, CheckNum and BankNumber start as null, and so does
		/// m_paymentDescription, so readers of these three must allow for null.
		/// </summary>
		private string m_checkNum	= null;
		private string m_bankNumber	= null;
		private string m_patientName = string.Empty;
		private int m_patientId	= 0;
		private string m_subscriberName = string.Empty;
		private string m_paymentDescription;
		private string m_insuranceCarrier = string.Empty;
		private short m_insFlag		= 0;

		#endregion

		#region Constructors

		public SearchPaymentHybrid()
		{
		}

		/// <summary>
		/// Fills the fields through the inherited Load using the payment key. The parameterless
		/// constructor leaves every field at the defaults above.
		/// </summary>
		public SearchPaymentHybrid( int paymentId )
		{
			this.Load( paymentId );
		}

		#endregion

		#region Public Properties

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

        public DateTime CreateDate
        {
            get
            {
                return m_createDate;
            }

            set
            {
                if (m_createDate != value)
                {
                    Dirty = true;
                    m_createDate = value;
                }
            }
        }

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
			    	Dirty					    = true;
					m_providerId			    = value;
				}
		    }
		}

		public string Amount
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

		/// <summary>
		/// Read-only numeric view of Amount. It returns 0 for null or empty text and strips one
		/// leading dollar sign. Otherwise it hands the text to float.Parse, which uses the current
		/// culture and throws FormatException on text that is not a number. Example: "$125.50"
		/// becomes 125.5, and "80" becomes 80.
		/// </summary>
		public float AmountF
		{
		    get
		    {
				float retVal = 0;
				if( m_amount != null && m_amount.Length > 0 )
				{
					if( m_amount[ 0 ] == '$' )
					{
						retVal = float.Parse( m_amount.Substring( 1 ) );
					}
					else
					{
						retVal = float.Parse( m_amount );
					}
				}
				return retVal;
	    	}
		}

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
			    	Dirty					    = true;
					m_checkNum				    = value;
				}
		    }
		}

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
			    	Dirty					    = true;
					m_bankNumber			    = value;
				}
		    }
		}

		public short InsFlag
		{
		    get
		    {
				return m_insFlag;
		    }
		    
		    set
		    {
				if( m_insFlag != value )
				{
			    	Dirty					    = true;
					m_insFlag				    = value;
				}
		    }
		}

		public string PatientName
		{
			get
			{
				return m_patientName;
			}
			set
			{
				if( m_patientName != value )
				{
			    	Dirty					= true;
					m_patientName			= value;
				}
			}
		}

		public int PatientId
		{
			get
			{
				return m_patientId;
			}
			set
			{
				if( m_patientId != value )
				{
			    	Dirty					= true;
					m_patientId				= value;
				}
			}
		}

		public string SubscriberName
		{
			get
			{
				return m_subscriberName;
			}
			set
			{
				if( m_subscriberName != value )
				{
			    	Dirty					= true;
					m_subscriberName		= value;
				}
			}
		}

		public string PaymentDescription
		{
			get
			{
				return m_paymentDescription;
			}
			set
			{
				if( m_paymentDescription != value )
				{
			    	Dirty					= true;
					m_paymentDescription	= value;
				}
			}
		}

		public string InsuranceCarrier
		{
			get
			{
				return m_insuranceCarrier;
			}
			set
			{
				if( m_insuranceCarrier != value )
				{
			    	Dirty					= true;
					m_insuranceCarrier		= value;
				}
			}
		}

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
			    	Dirty = true;
					m_insPayType = value;
				}
			}
		}

		public bool History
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

        public int PaymentType
        {
		    get
		    {
				return m_paymentType;
		    }
		    
		    set
		    {
				if( m_paymentType != value )
				{
			    	Dirty					= true;
					m_paymentType			= value;
				}
		    }
        }

		#endregion

		#region IMetaDataCollection Implementation

		/// <summary>
		/// Builds the column layout only for EMetaDataType.RallatoUtlraGrid. Any other type falls
		/// through the switch and returns null, so callers must check for null. The elements are
		/// added in the same order as their third integer argument, which runs 0 through 9.
		/// </summary>
		public object QueryMetaData( EMetaDataType type )
		{
			object retVal = null;
			switch( type )
			{
				case EMetaDataType.RallatoUtlraGrid:
				{
					// NOW do MetaData for Payment info
					DUGMetaData retVals = new DUGMetaData( this.GetType().ToString() );

					// The first argument is the property name as a string (Date) and the second is
					// the caption ("Proc Date"). The compiler does not check the name, so renaming
					// the property leaves this entry stale.
					retVals.Add( new DUGMetaDataElement( "Date", "Proc Date",
						EDefaultColumnState.VisibleCol,
						70, 1, 1, 0, 0 ) );

					retVals.Add( new DUGMetaDataElement( "CreateDate", "Entry Date",
						EDefaultColumnState.VisibleCol,
						70, 1, 1, 1, 0 ) );

					retVals.Add( new DUGMetaDataElement( "PatientName", "Name",
						EDefaultColumnState.VisibleCol,
						130, 1, 1, 2, 0 ) );

					retVals.Add( new DUGMetaDataElement( "SubscriberName", "Subscriber",
						EDefaultColumnState.VisibleCol,
						130, 1, 1, 3, 0 ) );

					retVals.Add( new DUGMetaDataElement( "PaymentDescription", "Description",
						EDefaultColumnState.VisibleCol,
						160, 1, 1, 4, 0 ) );

					retVals.Add( new DUGMetaDataElement( "InsuranceCarrier", "Insurance Carrier",
						EDefaultColumnState.VisibleCol,
						160, 1, 1, 5, 0 ) );

					// Bank and check numbers are held as strings, so the StringAsInt comparer
					// override is chosen for sorting them instead of the default.
					DUGMetaDataElement bankNumber = new DUGMetaDataElement( "BankNumber", "Bank/Branch",
						EDefaultColumnState.VisibleCol,
						90, 1, 1, 6, 0 );
					bankNumber.ESortComparer =
						DUGMetaDataElement.ESortCompareColumnOverride.StringAsInt;
					retVals.Add( bankNumber );

					DUGMetaDataElement checkNum = new DUGMetaDataElement( "CheckNum", "Check #",
						EDefaultColumnState.VisibleCol,
						70, 1, 1, 7, 0 );
					checkNum.ESortComparer =
						DUGMetaDataElement.ESortCompareColumnOverride.StringAsInt;
					retVals.Add( checkNum );

					// This element uses the extra alignment argument to right-align the column and
					// the StringAsMoney comparer, because the value behind it is text such as
					// "$125.50" rather than a number.
					DUGMetaDataElement amount = new DUGMetaDataElement( "Amount", "Amount",
						EDefaultColumnState.VisibleCol,
						90, 1, 1, 8, 0,
						EColumnHAlign.Right);
					amount.ESortComparer =
						DUGMetaDataElement.ESortCompareColumnOverride.StringAsMoney;
					retVals.Add( amount );

					retVals.Add( new DUGMetaDataElement( "ProviderId", "Prov",
						EDefaultColumnState.VisibleCol,
						40, 1, 1, 9, 0 ) );

					retVal = retVals;
					break;
				}
			}
			return retVal;
		}

		#endregion
		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
