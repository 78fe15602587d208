/*
 * Maps PAT_DAT patient rows to properties through the Persistent base and its column attributes,
 * and offers LoadFamily to fetch a household by guarantor. The key setter raises KeyValueChanged
 * and Dirty only when the id actually differs, while every other setter raises Dirty on any
 * assignment, even of the value already held. String getters turn a null field into an empty
 * string, yet setters store null as given, so a field can be null while its property reads "".
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.FamilyFile
{
	/// <summary>
	/// Maps one patient row of PAT_DAT: names, status, providers, insurance and alert data. Text columns read as empty strings when unset.
	/// </summary>
	[TableMapping("PAT_DAT")]
	[DefineFilter("LoadFamily", "GuarID = ?", "@guarId")]
	public class PatientRecord : Persistent
	{
		#region Private data
		/// <summary>
		/// Backing field for the key; it is 0 on a record built with the parameterless constructor
		/// until a value is set.
		/// </summary>
		private int m_patientId;
		private string m_firstName;
		private string m_lastName;
		private string m_middleName;
		private string m_preferredName;
		private string m_title;
		private EPatientStatus m_status;
		private int m_addressId;
		private int m_guarantorId;
		private string m_chartNum;
		private DateTime m_birthDate;
		private string m_ssn;
		private string m_primProviderId;
		private string m_secProviderId;
		private int m_primInsuredId;
		private int m_secInsuredId;
		private int m_primMedInsuredId;
		private int m_secMedInsuredId;
		private EPrivacyFlag m_privacyFlags;
		private int m_feeSchedule;
		private long m_medicalAlertMask;
		private short m_patientAlert;
		private int m_claimInfoId;
		#endregion

		#region Constructors
		public PatientRecord()
		{
		}

		/// <summary>
		/// Fills the record from the PAT_DAT row whose PatId equals key, through the base Load.
		/// </summary>
		public PatientRecord(int key)
		{
			base.Load(key);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Marked both KeyColumn and AutoNumber; PatientRecord(int) loads by this column.
		/// </summary>
		[KeyColumn, AutoNumber, ColumnMapping("PatId")]
		public int PatientId
		{
			get { return m_patientId; }
			set
			{
				// Comparing first means setting the same id again leaves KeyValueChanged and Dirty
				// untouched, while setting 5 over 0 raises both before the field is assigned.
				if (m_patientId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_patientId = value;
				}
			}
		}

		[ColumnMapping("FirstName")]
		public string FirstName
		{
			// A null field reads as "", so FirstName.Length is usable without a null check; the
			// other text getters of this class follow the same rule.
			get { return m_firstName == null ? string.Empty : m_firstName; }
			// Dirty is raised even when value equals the name already stored.
			set { m_firstName = value; Dirty = true; }
		}

		[ColumnMapping("LastName")]
		public string LastName
		{
			get { return m_lastName == null ? string.Empty : m_lastName; }
			set { m_lastName = value; Dirty = true; }
		}

		[ColumnMapping("MI")]
		public string MiddleName
		{
			get { return m_middleName == null ? string.Empty : m_middleName; }
			set { m_middleName = value; Dirty = true; }
		}

		[ColumnMapping("PrefName")]
		public string PreferredName
		{
			get { return m_preferredName == null ? string.Empty : m_preferredName; }
			set { m_preferredName = value; Dirty = true; }
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get { return m_title == null ? string.Empty : m_title; }
			set { m_title = value; Dirty = true; }
		}

		[ColumnMapping("Status")]
		public EPatientStatus Status
		{
			get { return m_status; }
			set { m_status = value; Dirty = true; }
		}

		[ColumnMapping("AddressId")]
		public int AddressId
		{
			get { return m_addressId; }
			set { m_addressId = value; Dirty = true; }
		}

		/// <summary>
		/// GuarID is the column the LoadFamily filter compares, so the value held here decides
		/// which LoadFamily(guarantorId) call returns this row.
		/// </summary>
		[ColumnMapping("GuarID")]
		public int GuarantorId
		{
			get { return m_guarantorId; }
			set { m_guarantorId = value; Dirty = true; }
		}

		[ColumnMapping("ChartNum")]
		public string ChartNum
		{
			get { return m_chartNum == null ? string.Empty : m_chartNum; }
			set { m_chartNum = value; Dirty = true; }
		}

		[ColumnMapping("BirthDate")]
		public DateTime BirthDate
		{
			get { return m_birthDate; }
			set { m_birthDate = value; Dirty = true; }
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get { return m_ssn == null ? string.Empty : m_ssn; }
			set { m_ssn = value; Dirty = true; }
		}

		/// <summary>
		/// Provider ids are held as strings, as ProviderRecord keys are, not as ints like the
		/// insured ids below.
		/// </summary>
		[ColumnMapping("ProvID1")]
		public string PrimProviderId
		{
			get { return m_primProviderId == null ? string.Empty : m_primProviderId; }
			set { m_primProviderId = value; Dirty = true; }
		}

		[ColumnMapping("ProvID2")]
		public string SecProviderId
		{
			get { return m_secProviderId == null ? string.Empty : m_secProviderId; }
			set { m_secProviderId = value; Dirty = true; }
		}

		[ColumnMapping("PrimInsuredId")]
		public int PrimInsuredId
		{
			get { return m_primInsuredId; }
			set { m_primInsuredId = value; Dirty = true; }
		}

		[ColumnMapping("SecInsuredId")]
		public int SecInsuredId
		{
			get { return m_secInsuredId; }
			set { m_secInsuredId = value; Dirty = true; }
		}

		[ColumnMapping("PrimMedInsuredId")]
		public int PrimMedInsuredId
		{
			get { return m_primMedInsuredId; }
			set { m_primMedInsuredId = value; Dirty = true; }
		}

		[ColumnMapping("SecMedInsuredId")]
		public int SecMedInsuredId
		{
			get { return m_secMedInsuredId; }
			set { m_secMedInsuredId = value; Dirty = true; }
		}

		[ColumnMapping("PrivacyFlags")]
		public EPrivacyFlag PrivacyFlags
		{
			get { return m_privacyFlags; }
			set { m_privacyFlags = value; Dirty = true; }
		}

		[ColumnMapping("FeeSchedule")]
		public int FeeSchedule
		{
			get { return m_feeSchedule; }
			set { m_feeSchedule = value; Dirty = true; }
		}

		[ColumnMapping("MedAlertMask")]
		public long MedicalAlertMask
		{
			get { return m_medicalAlertMask; }
			set { m_medicalAlertMask = value; Dirty = true; }
		}

		[ColumnMapping("PatientAlert")]
		public short PatientAlert
		{
			get { return m_patientAlert; }
			set { m_patientAlert = value; Dirty = true; }
		}

		[ColumnMapping("ClaimInfoId")]
		public int ClaimInfoId
		{
			get { return m_claimInfoId; }
			set { m_claimInfoId = value; Dirty = true; }
		}

		/// <summary>
		/// Every patient whose guarantor is guarantorId, the guarantor included.
		/// </summary>
		public static EntityCollection LoadFamily(int guarantorId)
		{
			// Each call builds a new Manager and connection rather than reusing one.
			Connection con = new Manager().CreateConnection();
			// The guarantor id is passed as the single parameter of the "LoadFamily" filter
			// declared on the class, which binds it to GuarID = ?.
			return con.GetEntities(typeof(PatientRecord), "LoadFamily", guarantorId);
		}

		#endregion
	}
}
