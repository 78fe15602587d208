/*
 * Maps one practice-wide row of the RscPrac_dat table, keyed by a string, onto properties whose
 * setters flag the record as dirty for the persistence base class. Each new instance tries to load
 * the row with the fixed key "-PR-" through base.Load. A static flag makes any PracticeRecord
 * constructed while such a load is still running skip its own load and stay empty. Only Key
 * compares before flagging a change; every other setter flags the record on each assignment.
 */
using Rallato.Persist;

namespace Rallato.PORep.Practice
{
	/// <summary>
	/// Summary description for PracticeRecord.
	/// </summary>
	[TableMapping("RscPrac_dat")]
	public class PracticeRecord : Rallato.Persist.Persistent
	{
		/// <summary>
		/// Static, so one flag is shared by every instance; it is true only between the start and
		/// end of a constructor's Load call.
		/// </summary>
		private static bool m_alreadyLoading = false;

		public PracticeRecord()
		{
			// When the flag is already set, the constructor returns without loading, leaving all
			// fields at their defaults.
			if ( ! m_alreadyLoading )
			{
				m_alreadyLoading = true;
				try
				{
					// The key is constant, so every instance that loads reads the same single row.
					base.Load( "-PR-" ); // Load the practice record
				}
				finally
				{
					// Reset even if Load throws, so later instances load again.
					m_alreadyLoading = false;
				}
			}
		}

		#region Property definitions

		[ColumnMapping("Key"), KeyColumn]
		public string Key
		{
			get{ return m_key; }
			set
			{
				// Assigning the same key again leaves both KeyValueChanged and Dirty untouched;
				// only a different value sets them.
				if ( m_key != value )
				{
					KeyValueChanged = true;
					Dirty = true;
					m_key = value;
				}
			}
		}
		string m_key;

		[ColumnMapping("PracTitle")]
		public string Title
		{
			get { return m_title; }
			// Unlike Key, this setter and all the ones below mark the record dirty even when the
			// new value equals the current one, so merely reassigning loaded values still makes it
			// dirty.
			set { Dirty = true;  m_title = value; }
		}
		string m_title;

		[ColumnMapping("Street")]
		public string Street
		{
			get { return m_street; }
			set { Dirty = true;  m_street = value; }
		}
		string m_street;

		[ColumnMapping("City")]
		public string City
		{
			get { return m_city; }
			set { Dirty = true;  m_city = value; }
		}
		string m_city;

		[ColumnMapping("Country")]
		public string Country
		{
			get { return m_country; }
			set { Dirty = true;  m_country = value; }
		}
		string m_country;

		[ColumnMapping("Ext")]
		public string Ext
		{
			get { return m_ext; }
			set { Dirty = true;  m_ext = value; }
		}
		string m_ext;

		[ColumnMapping("AdminContact")]
		public string AdminContact
		{
			get { return m_adminContact; }
			set { Dirty = true;  m_adminContact = value; }
		}
		string m_adminContact;

		[ColumnMapping("HIPAOfficerId")]
		public string HIPAOfficerId
		{
			get { return m_hIPAOfficerId; }
			set { Dirty = true;  m_hIPAOfficerId = value; }
		}
		string m_hIPAOfficerId;

		[ColumnMapping("FiscalMonth")]
		public short FiscalMonth
		{
			get { return m_fiscalMonth; }
			set { Dirty = true;  m_fiscalMonth = value; }
		}
		short m_fiscalMonth; // SmallInt

		[ColumnMapping("StatementInfo")]
		public short StatementInfo
		{
			get { return m_statementInfo; }
			set { Dirty = true;  m_statementInfo = value; }
		}
		short m_statementInfo; // SmallInt

		/// <summary>
		/// Office state
		/// </summary>
		[ColumnMapping("State")]
		public string State
		{
			get { return m_state; }
			set { Dirty = true;  m_state = value; }
		}
		string m_state;

		/// <summary>
		/// Office zip
		/// </summary>
		[ColumnMapping("Zip")]
		public string Zip
		{
			get { return m_zip; }
			set { Dirty = true;  m_zip = value; }
		}
		string m_zip;

		/// <summary>
		/// Office phone
		/// </summary>
		[ColumnMapping("Phone")]
		public string Phone
		{
			get { return m_phone; }
			set { Dirty = true;  m_phone = value; }
		}
		string m_phone;

		/// <summary>
		/// Second-level street info
		/// </summary>
		[ColumnMapping("Street2")]
		public string Street2
		{
			get { return m_street2; }
			set { Dirty = true;  m_street2 = value; }
		}
		string m_street2;

		/// <summary>
		/// Unknown
		/// </summary>
		[ColumnMapping("DepositSlip")]
		public string DepositSlip
		{
			get { return m_depositSlip; }
			set { Dirty = true;  m_depositSlip = value; }
		}
		string m_depositSlip;

		/// <summary>
		/// Unknown
		/// </summary>
		[ColumnMapping("BiometricsEnabled")]
		public bool BiometricsEnabled
		{
			get { return m_biometricsEnabled; }
			set { Dirty = true;  m_biometricsEnabled = value; }
		}
		bool m_biometricsEnabled;

		/// <summary>
		/// Unknown
		/// </summary>
		[ColumnMapping("ReqSecurePwds")]
		public bool ReqSecurePwds
		{
			get { return m_reqSecurePwds; }
			set { Dirty = true;  m_reqSecurePwds = value; }
		}
		bool m_reqSecurePwds;

		#endregion Property definitions
	}
}
