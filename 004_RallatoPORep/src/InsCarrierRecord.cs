/*
 * Maps one row of the Ins_dat table onto a carrier object with one field and one property per
 * mapped column, and exposes the carrier's note text through a private mapped type that reads
 * NotesInsuranceTable_dat. Each data setter marks the base class Dirty; the key setter does so
 * only when the id changes and then also raises KeyValueChanged. The note is loaded on the first
 * read of CarrierNote, using the carrier id as the note key, and kept for later reads.
 */
using System;
using Rallato.Persist;
namespace Rallato.PORep
{
	/// <summary>
	/// The table name comes from this attribute, and each ColumnMapping below names the column a
	/// property reads and writes, which often differs from the property name.
	/// </summary>
	[TableMapping("Ins_dat")]
	public class InsCarrierRecord : Persistent
	{
		public InsCarrierRecord()
		{
		}
		public InsCarrierRecord(int insId)
		{
			this.Load( insId );
		}
		/// <summary>
		/// Backing fields, one per mapped column; their types (short, int, decimal, string, bool,
		/// DateTime) set the range each value can hold in memory, for example -32768 to 32767 for
		/// the shorts.
		/// </summary>
		int m_insId;
		int m_empId;
		string m_companyName;
		string m_groupName;
		string m_street;
		string m_city;
		string m_country;
		string m_ext;
		string m_contact;
		string m_initialADACodeChar;
		string m_groupNum;
		string m_unionNum;
		/// <summary>
		/// Format, type and flag columns are shorts whose codes are stored as given; this class
		/// does not interpret them.
		/// </summary>
		short m_renewMonth;
		short m_claimFormat;
		short m_electronicFormat;
		short m_altProcCodeId;
		short m_feeSchType;
		System.DateTime m_lastUpdate;
		/// <summary>
		/// Coverage maxima and the deductibles below are decimal, so amounts keep exact base-ten
		/// cents instead of binary fractions.
		/// </summary>
		decimal m_maxCovPerson;
		decimal m_maxCovFamily;
		int m_insTableId;
		short m_timeLimit;
		short m_sourceOfPayment;
		short m_xRay;
		short m_insuranceCov;
		short m_secInsuranceCov;
		string m_state;
		string m_zip;
		string m_phone;
		string m_street2;
		int m_feeSchedule;
		short m_insuranceType;
		string m_carrierIdNum;
		string m_secNum;
		int m_uCR;
		string m_trojanNum;
		string m_payerId;
		short m_insuranceFlag;
		decimal m_stdDedPerson;
		decimal m_prvDedPerson;
		decimal m_othDedPerson;
		decimal m_stdDedPersonLT;
		decimal m_prvDedPersonLT;
		decimal m_othDedLT;
		decimal m_stdDedFamily;
		decimal m_prvDedFamily;
		decimal m_othDedFamily;
		short m_claimType;
		string m_hMOCode;
		bool m_doNotBill;
		short m_diagPrint;
		string m_nationalPlanId;
		short m_dNIGPN;
		/// <summary>
		/// AutoNumber marks this as the generated key; the setter flags KeyValueChanged and Dirty
		/// only when the value really changes, so reassigning the same id does nothing.
		/// </summary>
		[AutoNumber()]
		[ColumnMapping("InsId")]
		public int CarrierId
		{
			get{ return this.m_insId; }
			set
			{
				if( this.m_insId != value )
				{
					KeyValueChanged = true;
					this.Dirty=true;
					this.m_insId = value;
				}
			}
		}
		/// <summary>
		/// Unlike the key, this and the following setters mark Dirty on every assignment, even when
		/// the new value equals the old one.
		/// </summary>
		[ColumnMapping("EmpId")]
		public int EmployerId
		{
			get{ return this.m_empId; }
			set
			{
				this.Dirty=true;
				this.m_empId= value;
			}
		}
		/// <summary>
		/// The attribute ties this property to the InsCoName column.
		/// </summary>
		[ColumnMapping("InsCoName")]
		public string CompanyName
		{
			get{ return this.m_companyName; }
			set
			{
				this.Dirty=true;
				this.m_companyName= value;
			}
		}
		[ColumnMapping("GroupName")]
		public string GroupName
		{
			get{ return this.m_groupName; }
			set
			{
				this.Dirty=true;
				this.m_groupName= value;
			}
		}
		[ColumnMapping("Street")]
		public string Street
		{
			get{ return this.m_street; }
			set
			{
				this.Dirty=true;
				this.m_street= value;
			}
		}
		[ColumnMapping("City")]
		public string City
		{
			get{ return this.m_city; }
			set
			{
				this.Dirty=true;
				this.m_city= value;
			}
		}
		[ColumnMapping("Country")]
		public string Country
		{
			get{ return this.m_country; }
			set
			{
				this.Dirty=true;
				this.m_country= value;
			}
		}
		[ColumnMapping("Ext")]
		public string Extension
		{
			get{ return this.m_ext; }
			set
			{
				this.Dirty=true;
				this.m_ext= value;
			}
		}
		[ColumnMapping("Contact")]
		public string Contact
		{
			get{ return this.m_contact; }
			set
			{
				this.Dirty=true;
				this.m_contact= value;
			}
		}
		[ColumnMapping("InitialADACodeChar")]
		public string InitialADACodeChar
		{
			get{ return this.m_initialADACodeChar; }
			set
			{
				this.Dirty=true;
				this.m_initialADACodeChar= value;
			}
		}
		[ColumnMapping("GroupNum")]
		public string GroupNum
		{
			get{ return this.m_groupNum; }
			set
			{
				this.Dirty=true;
				this.m_groupNum= value;
			}
		}
		[ColumnMapping("UnionNum")]
		public string UnionNum
		{
			get{ return this.m_unionNum; }
			set
			{
				this.Dirty=true;
				this.m_unionNum= value;
			}
		}
		/// <summary>
		/// The setter accepts any short; nothing here limits it to a month number.
		/// </summary>
		[ColumnMapping("RenewMonth")]
		public short RenewMonth
		{
			get{ return this.m_renewMonth; }
			set
			{
				this.Dirty=true;
				this.m_renewMonth= value;
			}
		}
		[ColumnMapping("ClaimFormat")]
		public short ClaimFormat
		{
			get{ return this.m_claimFormat; }
			set
			{
				this.Dirty=true;
				this.m_claimFormat= value;
			}
		}
		[ColumnMapping("ElecFormat")]
		public short ElectronicFormat
		{
			get{ return this.m_electronicFormat; }
			set
			{
				this.Dirty=true;
				this.m_electronicFormat= value;
			}
		}
		[ColumnMapping("AltProcCodeId")]
		public short AltProcedureCodeId
		{
			get{ return this.m_altProcCodeId; }
			set
			{
				this.Dirty=true;
				this.m_altProcCodeId= value;
			}
		}
		[ColumnMapping("FeeSchType")]
		public short FeeScheduleType
		{
			get{ return this.m_feeSchType; }
			set
			{
				this.Dirty=true;
				this.m_feeSchType= value;
			}
		}
		/// <summary>
		/// LastUpdate changes only when a caller assigns it; no code in this class stamps it.
		/// </summary>
		[ColumnMapping("LastUpdate")]
		public System.DateTime LastUpdate
		{
			get{ return this.m_lastUpdate; }
			set
			{
				this.Dirty=true;
				this.m_lastUpdate= value;
			}
		}
		[ColumnMapping("MaxCovPerson")]
		public decimal MaxCoveragePerson
		{
			get{ return this.m_maxCovPerson; }
			set
			{
				this.Dirty=true;
				this.m_maxCovPerson= value;
			}
		}
		[ColumnMapping("MaxCovFamily")]
		public decimal MaxCoverageFamily
		{
			get{ return this.m_maxCovFamily; }
			set
			{
				this.Dirty=true;
				this.m_maxCovFamily= value;
			}
		}
		[ColumnMapping("InsTableId")]
		public int InsuranceTableId
		{
			get{ return this.m_insTableId; }
			set
			{
				this.Dirty=true;
				this.m_insTableId= value;
			}
		}
		[ColumnMapping("TimeLimit")]
		public short TimeLimit
		{
			get{ return this.m_timeLimit; }
			set
			{
				this.Dirty=true;
				this.m_timeLimit= value;
			}
		}
		[ColumnMapping("SourceOfPayment")]
		public short SourceOfPayment
		{
			get{ return this.m_sourceOfPayment; }
			set
			{
				this.Dirty=true;
				this.m_sourceOfPayment= value;
			}
		}
		[ColumnMapping("XRay")]
		public short XRay
		{
			get{ return this.m_xRay; }
			set
			{
				this.Dirty=true;
				this.m_xRay= value;
			}
		}
		[ColumnMapping("InsCov")]
		public short InsuranceCoverage
		{
			get{ return this.m_insuranceCov; }
			set
			{
				this.Dirty=true;
				this.m_insuranceCov= value;
			}
		}
		[ColumnMapping("SecInsCov")]
		public short SecInsuranceCoverage
		{
			get{ return this.m_secInsuranceCov; }
			set
			{
				this.Dirty=true;
				this.m_secInsuranceCov= value;
			}
		}
		[ColumnMapping("State")]
		public string State
		{
			get{ return this.m_state; }
			set
			{
				this.Dirty=true;
				this.m_state= value;
			}
		}
		[ColumnMapping("Zip")]
		public string Zip
		{
			get{ return this.m_zip; }
			set
			{
				this.Dirty=true;
				this.m_zip= value;
			}
		}
		[ColumnMapping("Phone")]
		public string Phone
		{
			get{ return this.m_phone; }
			set
			{
				this.Dirty=true;
				this.m_phone= value;
			}
		}
		[ColumnMapping("Street2")]
		public string Street2
		{
			get{ return this.m_street2; }
			set
			{
				this.Dirty=true;
				this.m_street2= value;
			}
		}
		[ColumnMapping("FeeSchedule")]
		public int FeeSchedule
		{
			get{ return this.m_feeSchedule; }
			set
			{
				this.Dirty=true;
				this.m_feeSchedule= value;
			}
		}
		/// <summary>
		/// InsuranceType, InsuranceCoverage and InsuranceFlag are separate shorts mapped to
		/// InsType, InsCov and InsFlag.
		/// </summary>
		[ColumnMapping("InsType")]
		public short InsuranceType
		{
			get{ return this.m_insuranceType; }
			set
			{
				this.Dirty=true;
				this.m_insuranceType= value;
			}
		}
		/// <summary>
		/// Maps to CarrierIdNum, a string column distinct from the numeric CarrierId key.
		/// </summary>
		[ColumnMapping("CarrierIdNum")]
		public string CarrierIdNumber
		{
			get{ return this.m_carrierIdNum; }
			set
			{
				this.Dirty=true;
				this.m_carrierIdNum= value;
			}
		}
		[ColumnMapping("SecNum")]
		public string SecondaryNumber
		{
			get{ return this.m_secNum; }
			set
			{
				this.Dirty=true;
				this.m_secNum= value;
			}
		}
		[ColumnMapping("UCR")]
		public int UCR
		{
			get{ return this.m_uCR; }
			set
			{
				this.Dirty=true;
				this.m_uCR= value;
			}
		}
		[ColumnMapping("TrojanNum")]
		public string TrojanNumber
		{
			get{ return this.m_trojanNum; }
			set
			{
				this.Dirty=true;
				this.m_trojanNum= value;
			}
		}
		[ColumnMapping("PayerId")]
		public string PayerId
		{
			get{ return this.m_payerId; }
			set
			{
				this.Dirty=true;
				this.m_payerId= value;
			}
		}
		[ColumnMapping("InsFlag")]
		public short InsuranceFlag
		{
			get{ return this.m_insuranceFlag; }
			set
			{
				this.Dirty=true;
				this.m_insuranceFlag= value;
			}
		}
		/// <summary>
		/// Deductibles come in person, person LT and family groups, each with Std, Prv and Oth
		/// columns; the person LT group's third column is OthDedLT rather than OthDedPersonLT.
		/// </summary>
		[ColumnMapping("StdDedPerson")]
		public decimal StdDeductPerson
		{
			get{ return this.m_stdDedPerson; }
			set
			{
				this.Dirty=true;
				this.m_stdDedPerson= value;
			}
		}
		[ColumnMapping("PrvDedPerson")]
		public decimal PrevDeductPerson
		{
			get{ return this.m_prvDedPerson; }
			set
			{
				this.Dirty=true;
				this.m_prvDedPerson= value;
			}
		}
		[ColumnMapping("OthDedPerson")]
		public decimal OtherDeductPerson
		{
			get{ return this.m_othDedPerson; }
			set
			{
				this.Dirty=true;
				this.m_othDedPerson= value;
			}
		}
		[ColumnMapping("StdDedPersonLT")]
		public decimal StdDeductPersonLT
		{
			get{ return this.m_stdDedPersonLT; }
			set
			{
				this.Dirty=true;
				this.m_stdDedPersonLT= value;
			}
		}
		[ColumnMapping("PrvDedPersonLT")]
		public decimal PrevDeductPersonLT
		{
			get{ return this.m_prvDedPersonLT; }
			set
			{
				this.Dirty=true;
				this.m_prvDedPersonLT= value;
			}
		}
		[ColumnMapping("OthDedLT")]
		public decimal OtherDeductLT
		{
			get{ return this.m_othDedLT; }
			set
			{
				this.Dirty=true;
				this.m_othDedLT= value;
			}
		}
		[ColumnMapping("StdDedFamily")]
		public decimal StdDeductFamily
		{
			get{ return this.m_stdDedFamily; }
			set
			{
				this.Dirty=true;
				this.m_stdDedFamily= value;
			}
		}
		[ColumnMapping("PrvDedFamily")]
		public decimal PrevDeductFamily
		{
			get{ return this.m_prvDedFamily; }
			set
			{
				this.Dirty=true;
				this.m_prvDedFamily= value;
			}
		}
		[ColumnMapping("OthDedFamily")]
		public decimal OtherDeductFamily
		{
			get{ return this.m_othDedFamily; }
			set
			{
				this.Dirty=true;
				this.m_othDedFamily= value;
			}
		}
		[ColumnMapping("ClaimType")]
		public short ClaimType
		{
			get{ return this.m_claimType; }
			set
			{
				this.Dirty=true;
				this.m_claimType= value;
			}
		}
		[ColumnMapping("HMOCode")]
		public string HMOCode
		{
			get{ return this.m_hMOCode; }
			set
			{
				this.Dirty=true;
				this.m_hMOCode= value;
			}
		}
		/// <summary>
		/// DoNotBill reads and writes the DBI column as a bool.
		/// </summary>
		[ColumnMapping("DBI")]
		public bool DoNotBill
		{
			get{ return this.m_doNotBill; }
			set
			{
				this.Dirty=true;
				this.m_doNotBill= value;
			}
		}
		[ColumnMapping("DiagPrint")]
		public short DiagPrint
		{
			get{ return this.m_diagPrint; }
			set
			{
				this.Dirty=true;
				this.m_diagPrint= value;
			}
		}
		[ColumnMapping("NationalPlanId")]
		public string NationalPlanId
		{
			get{ return this.m_nationalPlanId; }
			set
			{
				this.Dirty=true;
				this.m_nationalPlanId= value;
			}
		}
		[ColumnMapping("DNIGPN")]
		public short DNIGPN
		{
			get{ return this.m_dNIGPN; }
			set
			{
				this.Dirty=true;
				this.m_dNIGPN= value;
			}
		}

		#region carrier notes
		/// <summary>
		/// Cached note; null until the first read of CarrierNote.
		/// </summary>
		InsCarrierNoteRecord	m_carrierNote = null;
		public string CarrierNote
		{
			get
			{
				// The first read builds the note record with CarrierId as its key; later reads
				// reuse it, so after CarrierId changes this still returns the note loaded for the
				// earlier id.
				if( m_carrierNote == null )
				{
					m_carrierNote = new InsCarrierNoteRecord( CarrierId );
				}
				// CarrierNote has no setter, so through the carrier the note text can only be
				// read.
				return m_carrierNote.Text;
			}
		}
		/// <summary>
		/// Private mapped type for rows of NotesInsuranceTable_dat whose NoteId is looked up with
		/// the carrier id, as CarrierNote does.
		/// </summary>
		[TableMapping("NotesInsuranceTable_dat")]
		private class InsCarrierNoteRecord : Rallato.Persist.Persistent
		{
			int m_noteId;
			string m_text;
			
			public InsCarrierNoteRecord()
			{
			}
			public InsCarrierNoteRecord( int noteId )
			{
				this.Load( noteId );
			}
			
			/// <summary>
			/// KeyColumn, not AutoNumber, marks this key, and the setter raises KeyValueChanged and
			/// Dirty only on a real change.
			/// </summary>
			[KeyColumn()]
			[ColumnMapping("NoteId")]
			public int NoteId
			{
				get{ return m_noteId; }
				set
				{
					if( m_noteId!=value )
					{
						KeyValueChanged = true;
						Dirty=true;
						m_noteId=value;
					}
				}
			}
			
			[ColumnMapping("Text")]
			public string Text
			{
				get{ return m_text; }
				set
				{
					// Text marks Dirty only when the value differs, unlike the carrier's data
					// setters.
					if( m_text!=value )
					{
						Dirty=true;
						m_text=value;
					}
				}
			}
			/// <summary>
			/// Builds a fresh Manager and connection and returns every note row as an
			/// EntityCollection, with no filter.
			/// </summary>
			static public EntityCollection LoadAll()
			{
				Rallato.Persist.Core.Manager m = new Rallato.Persist.Core.Manager();
				Rallato.Persist.Core.Connection conn = m.CreateConnection();
				return conn.GetEntities( typeof(InsCarrierNoteRecord) );
			}
		}
		#endregion
	}
}
