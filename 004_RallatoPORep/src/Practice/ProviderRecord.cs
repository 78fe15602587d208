/*
 * Maps PROV_DAT rows for providers and staff, keyed by a string provider id, and derives the
 * display strings provider lists use. The name forms build on each other: Name_FMLT wraps
 * Name_FML, and both Name_FML and Name_LFM read the getters, which turn null fields into empty
 * strings, so missing parts simply come out empty. Setters mark the record dirty on every
 * assignment; only the key setter checks for a real change first.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Practice
{
	/// <summary>
	/// Maps one provider or staff row of PROV_DAT, keyed by its provider id, with the name forms the provider lists show.
	/// </summary>
	[TableMapping("PROV_DAT")]
	public class ProviderRecord : Persistent
	{
		#region Private data
		private string m_providerId;
		private EProviderType m_providerType;
		private string m_first;
		private string m_initial;
		private string m_last;
		private string m_title;
		private string m_phone;
		private string m_ext;
		private string m_street;
		private string m_street2;
		private string m_city;
		private string m_state;
		private string m_zip;
		private string m_ssn;
		private short m_feeSchedule;
		private bool m_inactive;
		private bool m_nonPerson;
		#endregion

		#region Constructors
		public ProviderRecord()
		{
		}

		/// <summary>
		/// Loads the row whose ProvId equals key through the base Load; the key is a string, unlike
		/// the int keys of the patient and procedure records.
		/// </summary>
		public ProviderRecord(string key)
		{
			base.Load(key);
		}
		#endregion

		#region Properties
		[KeyColumn, ColumnMapping("ProvId")]
		public string ProviderId
		{
			get { return m_providerId == null ? string.Empty : m_providerId; }
			set
			{
				// The comparison is on the raw field, so setting "" over a null id counts as a
				// change and raises both flags, even though the getter returned "" before and
				// after.
				if (m_providerId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_providerId = value;
				}
			}
		}

		[ColumnMapping("Type")]
		public EProviderType ProviderType
		{
			get { return m_providerType; }
			set { m_providerType = value; Dirty = true; }
		}

		[ColumnMapping("First")]
		public string First
		{
			get { return m_first == null ? string.Empty : m_first; }
			set { m_first = value; Dirty = true; }
		}

		[ColumnMapping("Initial")]
		public string Initial
		{
			get { return m_initial == null ? string.Empty : m_initial; }
			set { m_initial = value; Dirty = true; }
		}

		[ColumnMapping("Last")]
		public string Last
		{
			get { return m_last == null ? string.Empty : m_last; }
			set { m_last = value; Dirty = true; }
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get { return m_title == null ? string.Empty : m_title; }
			set { m_title = value; Dirty = true; }
		}

		[ColumnMapping("Phone")]
		public string Phone
		{
			get { return m_phone == null ? string.Empty : m_phone; }
			set { m_phone = value; Dirty = true; }
		}

		[ColumnMapping("Ext")]
		public string Ext
		{
			get { return m_ext == null ? string.Empty : m_ext; }
			set { m_ext = value; Dirty = true; }
		}

		[ColumnMapping("Street")]
		public string Street
		{
			get { return m_street == null ? string.Empty : m_street; }
			set { m_street = value; Dirty = true; }
		}

		[ColumnMapping("Street2")]
		public string Street2
		{
			get { return m_street2 == null ? string.Empty : m_street2; }
			set { m_street2 = value; Dirty = true; }
		}

		[ColumnMapping("City")]
		public string City
		{
			get { return m_city == null ? string.Empty : m_city; }
			set { m_city = value; Dirty = true; }
		}

		[ColumnMapping("State")]
		public string State
		{
			get { return m_state == null ? string.Empty : m_state; }
			set { m_state = value; Dirty = true; }
		}

		[ColumnMapping("Zip")]
		public string Zip
		{
			get { return m_zip == null ? string.Empty : m_zip; }
			set { m_zip = value; Dirty = true; }
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get { return m_ssn == null ? string.Empty : m_ssn; }
			set { m_ssn = value; Dirty = true; }
		}

		[ColumnMapping("FeeSchedule")]
		public short FeeSchedule
		{
			get { return m_feeSchedule; }
			set { m_feeSchedule = value; Dirty = true; }
		}

		[ColumnMapping("Inactive")]
		public bool Inactive
		{
			get { return m_inactive; }
			set { m_inactive = value; Dirty = true; }
		}

		[ColumnMapping("NonPerson")]
		public bool NonPerson
		{
			get { return m_nonPerson; }
			set { m_nonPerson = value; Dirty = true; }
		}

		/// <summary>
		/// First name, middle initial and last name, as "Ann B. Smith".
		/// </summary>
		public string Name_FML
		{
			get
			{
				string res = First + " ";
				// Initial "B" adds "B. "; an empty Initial leaves "Ann Smith". An empty First
				// still leaves the leading space, giving " Smith".
				if (Initial.Length > 0)
					res = res + Initial + ". ";
				return res + Last;
			}
		}

		/// <summary>
		/// Last name, first name and middle initial, as "Smith, Ann B.".
		/// </summary>
		public string Name_LFM
		{
			get
			{
				string res = Last + ", " + First;
				// Same pattern as Name_FML but comma-separated: Last "Smith", First "Ann" and no
				// initial give "Smith, Ann".
				if (Initial.Length > 0)
					res = res + " " + Initial + ".";
				return res;
			}
		}

		/// <summary>
		/// Name_FML followed by the title, as "Ann B. Smith, DDS".
		/// </summary>
		public string Name_FMLT
		{
			get
			{
				// Without a title this is exactly Name_FML, with no trailing comma.
				if (Title.Length > 0)
					return Name_FML + ", " + Title;
				return Name_FML;
			}
		}

		/// <summary>
		/// "Active" or "Inactive".
		/// </summary>
		public string StatusString
		{
			// Derived only from Inactive, so it follows every change to that flag.
			get { return Inactive ? "Inactive" : "Active"; }
		}

		/// <summary>
		/// Every provider and staff member.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			// No filter is passed, so inactive and non-person rows are included.
			return new Manager().CreateConnection().GetEntities(typeof(ProviderRecord));
		}

		#endregion
	}
}
