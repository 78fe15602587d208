using Rallato.Persist;

namespace Rallato.PORep.Signature
{
	/// <summary>
	/// Wrapper object for the Signature_dat table
	/// </summary>
	[TableMapping("Signature_dat")]
	public class SignatureRecord : Rallato.Persist.Persistent
	{
		public SignatureRecord()
		{
		}

		/// <summary>
		/// Sets signatureId as the keyColumn, then calls Load
		/// </summary>
		/// <param name="signatureId">The signatureId for the SignatureRecord</param>
		public SignatureRecord( int signatureId )
		{
			this.Load( signatureId );
		}

		#region SignatureRecord DataTable Properties

		/// <summary>
		/// AutoNumber means the database assigns this value on insert.
		/// </summary>
		[ColumnMapping("SignatureId"), AutoNumber]
		public int SignatureId
		{
			get { return m_signatureId; }
			set 
			{ 
				if ( m_signatureId != value )
				{
					// Changing the id marks the key changed so the persistence layer treats the
					// record as a different row.
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_signatureId = value;
				}
			}
		}
		int m_signatureId;

		/// <summary>
		/// The name of the signer, as it appears in the db
		/// </summary>
		[ColumnMapping("SignerName")]
		public string SignerName
		{
			get { return m_signerName; }
			set 
			{ 
				if ( m_signerName != value )
				{
					this.Dirty = true;
					m_signerName = value;
				}
			}
		}
		string m_signerName;

		/// <summary>
		/// The date signed, as it appears in the db
		/// </summary>
		[ColumnMapping("SignedDate")]
		public System.DateTime SignedDate
		{
			get { return m_signedDate; }
			set 
			{ 
				if ( m_signedDate != value )
				{
					this.Dirty = true;
					m_signedDate = value;
				}
			}
		}
		System.DateTime m_signedDate;

		/// <summary>
		/// The width of the imager device
		/// </summary>
		[ColumnMapping("Width")]
		public int Width
		{
			get { return m_width; }
			set 
			{ 
				if ( m_width != value )
				{
					this.Dirty = true;
					m_width = value;
				}
			}
		}
		int m_width;

		/// <summary>
		/// The height of the imager device
		/// </summary>
		[ColumnMapping("Height")]
		public int Height
		{
			get { return m_height; }
			set 
			{ 
				if ( m_height != value )
				{
					this.Dirty = true;
					m_height = value;
				}
			}
		}
		int m_height;

		/// <summary>
		/// The data type discerns how the SignatureRecord object interprets the signature data
		/// </summary>
		[ColumnMapping("DataType")]
		public ESignatureDataType DataType
		{
			// Values stored in the column that have no matching enum member still cast through
			// unchanged.
			get { return (ESignatureDataType) m_dataType; }
			set 
			{ 
				if ( m_dataType != (int) value )
				{
					this.Dirty = true;
					m_dataType = (int) value;
				}
			}
		}
		int m_dataType;

		/// <summary>
		/// The byte length of the Data member
		/// </summary>
		[ColumnMapping("DataSize")]
		int DataSize 
		{ 
			// Always derived from Data, so a null array stores 0 and a 10-byte array stores 10.
			get { if ( m_data == null ) return 0; else return m_data.Length; }
			// The setter does nothing, so the loaded column value never overrides the real array
			// length.
			set { }
		}

		/// <summary>
		/// This data is interpreted by any client of the API to produce the signature
		/// </summary>
		[ColumnMapping("Data")]
		public byte[] Data
		{
			get { return m_data; }
			set
			{
				if ( m_data != value )
				{
					this.Dirty = true;
					m_data = value;
				}
			}
		}
		byte[] m_data;

		#endregion SignatureRecord DataTable Properties
	}
}
