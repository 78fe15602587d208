/*
 * Represents a PAT_DAT patient row, with the phone number joined from ADDRESS_DAT, and supplies
 * static searches that turn input into named filters or an ad hoc WHERE clause. Each search opens
 * its own connection through a new Manager and returns an EntityCollection. The phone search runs
 * in two steps: a nested record type finds matching ADDRESS_DAT rows, then patients are loaded for
 * each address id. QueryMetaData describes grid columns for showing results, and GetObjectData
 * together with the matching constructor serializes the fields under fixed keys.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.SelectPatient
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Each filter pairs a WHERE fragment with parameter names listed in the order of its ?
	/// placeholders, and callers pick a filter by name and pass values in that same order.
	/// SearchPatientsAddress qualifies its column with the alias p.
	/// </summary>
	[Serializable]
	[DefineFilter("SearchPatients", "FirstName LIKE ? AND LastName LIKE ? AND PrefName LIKE ? AND ChartNum LIKE ? AND SSN LIKE ?", 
		new string[]{"@fnameFilter", "@lnameFilter", "@prefNameFilter", "@chartNumFilter", "@ssnFilter"})]
	[DefineFilter("SearchPatientsName", "FirstName LIKE ? AND LastName LIKE ?", 
		new string[]{"@fnameFilter", "@lnameFilter"})]
	[DefineFilter("SearchPatientsLastName", "LastName LIKE ?", "@lastName") ]
	[AdHocFilter]
	[TableMapping("PAT_DAT")]
	[DefineFilter("SearchPatientsWithBirthDate", "FirstName LIKE ? AND LastName LIKE ? AND PrefName LIKE ? AND ChartNum LIKE ? AND SSN LIKE ? AND BirthDate = ?", 
		new string[]{"@fnameFilter", "@lnameFilter", "@prefNameFilter", "@chartNumFilter", "@ssnFilter", "@birthDate"}) ]
	[DefineFilter("SearchPatientsAddress", "p.AddressId = ?", "@addressIDFilter") ]
	[DefineFilter("SearchPatientsChartNumber", "ChartNum LIKE ?", "@chartNumFilter") ]
	[DefineFilter("SearchPatientsSSN", "ssn LIKE ?", "@SSNFilter") ]
	[DefineFilter("SearchPatientsFirstName", "FirstName LIKE ?", "@firstName")]
	[DefineFilter("SearchPatientsPrefName", "PrefName LIKE ?", "@prefName")]
	[DefineFilter("SearchPatientsFamilyMembers", "GuarID =  ?", "@guarID")]
	[DefineFilter("SearchPatientByPatientID", "PatID =  ?", "@patID") ]
	public class SelectPatientRecord : Persistent , IMetaDataCollection, ISerializable 
	{
		private string m_firstName;
		private string m_lastName;
		private string m_middleName;
		private string m_preferredName;
		private EPatientStatus m_status;
		private int m_addressId;
		private string m_chartNumber;
		private DateTime m_birthDate;
		private string m_ssn;
		private int m_guarId;
		private string m_homePhone;
		private string m_provider;
		private int m_patId;
		private bool m_isHeadOfHouse;
		
		// Carried only through serialization; QueryMetaData builds a fresh DUGMetaData and neither
		// reads nor stores this field.
		private DUGMetaData m_DUGMetaData;

		public DUGMetaData MetaData
		{
			get { return m_DUGMetaData;	}
			set { m_DUGMetaData = value;}
		}
		// Not written by GetObjectData, so the deserializing constructor recreates it empty.
		private System.Collections.ArrayList m_metaData = new System.Collections.ArrayList();

	
		#region constructors
		public SelectPatientRecord(int patientId)
		{
			base.Load(patientId);
		}
		public SelectPatientRecord()
		{
		}
		// Rebuilds a record from the keys that GetObjectData writes, so each key and type here
		// must match that method or GetValue throws. Values are assigned to fields directly, so no
		// Dirty or key flag is touched.
		public SelectPatientRecord(SerializationInfo info, StreamingContext context)
		{
			m_metaData = new System.Collections.ArrayList();

			m_firstName = (string)info.GetValue("firstname", typeof(string));
			m_lastName = (string)info.GetValue("lastname", typeof(string));
			m_middleName = (string)info.GetValue("middlename", typeof(string));
			m_preferredName = (string)info.GetValue("preferredname", typeof(string));
			m_status = (EPatientStatus)info.GetValue("status", typeof(EPatientStatus));
			m_addressId = (int)info.GetValue("addressid", typeof(int));
			m_chartNumber = (string)info.GetValue("chartnumber", typeof(string));
			m_birthDate = (DateTime)info.GetValue("birthdate", typeof(DateTime));
			m_ssn = (string)info.GetValue("ssn", typeof(string));
			m_guarId = (int)info.GetValue("guarid", typeof(int));
			m_homePhone = (string)info.GetValue("homephone", typeof(string));
			m_provider = (string)info.GetValue("provider", typeof(string));
			m_patId = (int)info.GetValue("patid", typeof(int));
			m_isHeadOfHouse = (bool)info.GetValue("headofhouse", typeof(bool));

			m_DUGMetaData = (DUGMetaData)info.GetValue("metadata", typeof(DUGMetaData));
	
		}

		#endregion

		#region properties
		// This key setter compares before flagging; only a real change sets both KeyValueChanged
		// and Dirty.
		[ColumnMapping("PatId")]
		[AutoNumber]
		public int Patientid
		{
			get{ return m_patId;}
			set
			{
				if ( m_patId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_patId = value;
				}
			}
		}

		// This setter, like those of LastName, MiddleName, PreferredName, PatientStatus,
		// AddressId, FamilyId, ChartNumber, BirthDate and SSN, stores the value without setting
		// Dirty.
		[ColumnMapping("FirstName")]
		public string FirstName
		{
			get { return m_firstName; }
			set
			{
				m_firstName = value;
			}
		}

		[ColumnMapping("LastName")]
		public string LastName
		{
			get { return m_lastName; }
			set
			{
				m_lastName = value;
			}
		}

		[ColumnMapping("MI")]
		public string MiddleName
		{
			get { return m_middleName; }
			set
			{
				m_middleName = value;
			}
		}

		[ColumnMapping("PrefName")]
		public string PreferredName
		{
			get { return m_preferredName; }
			set
			{
				m_preferredName = value;
			}
		}
		
		[ColumnMapping("Status")]
		public EPatientStatus PatientStatus
		{
			get { return m_status; }
			set{m_status = value;}
		}

		// Links the patient to its ADDRESS_DAT row, and HomePhone is read from that row through
		// the same key.
		[ColumnMapping("AddressId")]
		[ForeignKey("ADDRESS_DAT", "AddressId")]
		public int AddressId
		{
			get { return m_addressId; }
			set{m_addressId = value;}
		}

		// Holds the GuarID column, which LoadByFamily matches exactly.
		[ColumnMapping("GuarID")]
		public int FamilyId
		{
			get { return m_guarId; }
			set{m_guarId = value;}
		}

		// Not a PAT_DAT column: ForeignColumn names the Phone column of ADDRESS_DAT, reached
		// through AddressId.
		[ForeignColumn("ADDRESS_DAT", "Phone", "AddressId")]
		public string HomePhone
		{
			get { return m_homePhone; }
			set
			{
				// Only the Dirty flag depends on the comparison; the value is assigned whether or
				// not it changed.
				if (value != m_homePhone)
				base.Dirty = true;
				m_homePhone = value;
			}
		}

		[ColumnMapping("ChartNum")]
		public string ChartNumber
		{
			get { return m_chartNumber; }
			set{m_chartNumber = value;}
		}

		[ColumnMapping("BirthDate")]
		public DateTime BirthDate
		{
			get { return m_birthDate; }
			set{m_birthDate = value;}
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get { return m_ssn; }
			set{m_ssn = value;}
		}

		[ColumnMapping("ProvID1")]
		public string Provider
		{
			get { return m_provider; }
			set 
			{
				// Sets Dirty on every assignment, even when the value is unchanged.
				base.Dirty = true;
				m_provider = value;
			}
		}

		[ColumnMapping("IsHeadOfHouse")]
		public bool IsHeadOfHouse
		{
			get { return m_isHeadOfHouse; }
			set
			{
				if ( m_isHeadOfHouse != value )
				{
					base.Dirty = true;
					m_isHeadOfHouse = value; 
				}
			} 
		}

		// Turns the status into display text; any value other than the three named members yields
		// an empty string.
		public string StatusString
		{
			get
			{
				string status = "";
				switch ( m_status )
				{
					case EPatientStatus.Inactive:
						status = "Inactive";
						break; 
					
					case EPatientStatus.NonPatient:
						status = "Non-Patient";
						break; 
						
					case EPatientStatus.Patient:
						status = "Patient";
						break; 
				}
				return status;
			}
		}
		
		// Returns "*" for a head of household and an empty string otherwise.
		public string HeadOfHouseString
		{
			get{ return IsHeadOfHouse ? "*" : ""; }
		}

		#endregion

		#region methods
		// Passes DateTime.MinValue, which the full overload treats as meaning no birth date was
		// given.
		public static EntityCollection LoadByAdvancedFilter(string firstName, 
			string lastName, 
			string preferredName,
			string chartNumber,
			string ssn)
		{
			return LoadByAdvancedFilter(firstName, lastName,preferredName ,chartNumber, ssn,DateTime.MinValue );
		}
		// Picks one of three query shapes. With no criteria it returns every patient; with all
		// five text fields given it uses a named filter; any other mix builds an ad hoc WHERE
		// clause from the non-empty fields. Every text criterion becomes a prefix match by
		// appending %, and a null argument throws at its Trim call.
		public static EntityCollection LoadByAdvancedFilter(string firstName, 
			string lastName, 
			string preferredName,
			string chartNumber,
			string ssn,
			DateTime birthDate)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			// Trims the input, then translates user wildcards to LIKE ones: * becomes % and ?
			// becomes _. For example, " Sm*th? " becomes "Sm%th_", which is later searched as
			// "Sm%th_%".
			firstName = firstName.Trim().Replace("*", "%").Replace("?", "_");
			lastName = lastName.Trim().Replace("*", "%").Replace("?", "_");
			preferredName= preferredName.Trim().Replace("*", "%").Replace("?", "_");
			chartNumber = chartNumber.Trim().Replace("*", "%").Replace("?", "_");
			// The SSN gets only the * translation, so a ? stays as typed.
			ssn = ssn.Trim().Replace("*", "%");

			// If they're all empty, just return all patients
			if( firstName.Length == 0 && lastName.Length == 0 && preferredName.Length == 0 &&
				chartNumber.Length == 0 && ssn.Length == 0 &&  birthDate == DateTime.MinValue)
			{
 
				return conn.GetEntities(typeof(SelectPatientRecord));
			}
			// Otherwise, if they're all full... run the SearchPatients
			// filter with all the data
			
			if( firstName.Length > 0 && lastName.Length > 0 && preferredName.Length > 0 &&
				chartNumber.Length > 0 && ssn.Length > 0 )
			{
				string filterName;
				object[] filterParams;
				// With a birth date, the six-parameter filter is used; otherwise the
				// five-parameter one is used. Each array lists its values in the filter's
				// placeholder order, and the date is matched exactly.
				if ( birthDate != DateTime.MinValue)
				{
					filterName = "SearchPatientsWithBirthDate";
					filterParams = new object[6];
					filterParams[0] = firstName+"%";
					filterParams[1] = lastName+"%";
					filterParams[2] = preferredName+"%";
					filterParams[3] = chartNumber+"%";
					filterParams[4] = ssn+"%";
					filterParams[5] = birthDate;
				}
				else
				{
					filterName = "SearchPatients";
					filterParams = new object[5];
					filterParams[0] = firstName+"%";
					filterParams[1] = lastName+"%";
					filterParams[2] = preferredName+"%";
					filterParams[3] = chartNumber+"%";
					filterParams[4] = ssn+"%";
				}
				return conn.GetEntities(typeof(SelectPatientRecord), 
					filterName, filterParams);
			}

			// Otherwise build an ad hoc filter from the fields that were given

			string whereString = "";
			// The two lists grow in step, so index i of each belongs to the i-th ? in whereString.
			System.Collections.ArrayList paramValues = new System.Collections.ArrayList();
			System.Collections.ArrayList paramNames = new System.Collections.ArrayList();

			// Each clause starts and ends with a space, which keeps the bare AND inserted before
			// later clauses separated. For example, first name plus SSN gives " FirstName LIKE ?
			// AND SSN LIKE ? ".
			if(firstName.Length > 0)
			{
				whereString += " FirstName LIKE ? ";
				paramValues.Add(firstName+"%");
				paramNames.Add("@FirstName");
			}
			if(lastName.Length > 0)
			{
				if(whereString.Length > 0)
					whereString += "AND";

				whereString += " LastName LIKE ? ";
				paramValues.Add(lastName+"%");
				paramNames.Add("@LastName");

			}
			if(preferredName.Length > 0)
			{
				if(whereString.Length > 0)
					whereString += "AND";

				whereString += " PrefName LIKE ? ";
				paramValues.Add(preferredName+"%");
				paramNames.Add("@PrefName");
			}
			if(chartNumber.Length > 0)
			{
				if(whereString.Length > 0)
					whereString += "AND";

				whereString += " ChartNum LIKE ? ";
				paramValues.Add(chartNumber+"%");
				paramNames.Add("@ChartNum");
			}
			if(ssn.Length > 0)
			{
				if(whereString.Length > 0)
					whereString += "AND";

				whereString += " SSN LIKE ? ";
				paramValues.Add(ssn+"%");
				paramNames.Add("@SSN");
			}
			if (birthDate != DateTime.MinValue)
			{
				if(whereString.Length > 0)
					whereString += "AND";

				// The date is compared for equality with no wildcard; given alone, it yields "
				// BirthDate = ? ".
				whereString += " BirthDate = ? ";
				paramValues.Add(birthDate);
				paramNames.Add("@BirthDate");
			}

			// The names are converted to a typed string array through ToArray(typeof(string)),
			// while the values go as an object array.
			return conn.GetEntitiesAdHoc(typeof(SelectPatientRecord), whereString, 
				(string[])paramNames.ToArray(typeof(string)), paramValues.ToArray());
		}

		// Reads only the key and the Phone column of ADDRESS_DAT rows; it does not derive from
		// Persistent and serves the phone search below.
		[DefineFilter("SearchPatientsByPhoneWithOrWithoutAreaCode", 
			"Phone LIKE ? OR Phone Like ?", 
			new string[]{"@homePhoneFilter1", "@homePhoneFilter2"})]
		[DefineFilter("SearchPatientsByPhone", "Phone LIKE ?", "@homePhoneFilter")]
		[TableMapping("ADDRESS_DAT")]
		public class SearchPatientPhoneRecord
		{
			private int m_keyId;
			private string m_phone;

			public SearchPatientPhoneRecord()
			{
			}

			[ColumnMapping("AddressId")]
			[KeyColumn]
			public int KeyId
			{
				get { return m_keyId;}
				set{m_keyId = value;}
			}

			[ColumnMapping("Phone")]
			public string HomePhone
			{
				get { return m_phone;}
				set{m_phone = value;}
			}

			internal static EntityCollection LoadPatientsByPhoneNumber(string phoneNumber)
			{
				Manager m = new Manager();
				Connection conn = m.CreateConnection();
				
				// Drops trailing _ and - characters, so "555-12__" becomes "555-12" before the
				// prefix search. The index checks below need at least four characters after
				// trimming, or an IndexOutOfRangeException is thrown.
				phoneNumber = phoneNumber.TrimEnd(new char[] {'_', '-'});

				EntityCollection records;
				// Underscores at indexes 1 to 3 mean a blank area code, so both the whole string
				// and the part from index 5 onward are tried. For "(___)555-1234", the filters get
				// "(___)555-1234%", where each _ matches any single character, and "555-1234%".
				if((phoneNumber[1] == '_') && (phoneNumber[2] == '_') && (phoneNumber[3] == '_'))
				{
					string[] filterArgs = new string[]{phoneNumber + "%", 
														  phoneNumber.Substring(5) + "%"};
					records = conn.GetEntities(typeof(SearchPatientPhoneRecord), 
						"SearchPatientsByPhoneWithOrWithoutAreaCode", filterArgs);
				}
				else
				{
					string[] filterArgs = new string[]{phoneNumber + "%"};
					records = conn.GetEntities(typeof(SearchPatientPhoneRecord), 
						"SearchPatientsByPhone", filterArgs);
				}

				// When no address matches, the empty collection of phone records is returned as it
				// is.
				if(records.Count == 0)
					return records;

				EntityCollection patCollection = null;
				// Each matching address contributes the patients stored with that AddressId. The
				// first result becomes the accumulator, and later ones are appended to it.
				foreach(SearchPatientPhoneRecord patPhone in records)
				{
					EntityCollection tempCollection = conn.GetEntities(typeof(SelectPatientRecord), 
						"SearchPatientsAddress", 
						patPhone.KeyId);

					if(patCollection == null)
						patCollection = tempCollection;
					else
						patCollection.Append(tempCollection);
				}
				// Falls back to the phone records only if no patient collection was assigned.
				if(patCollection != null)
					return patCollection;

				return records;
			}
		}

		// Entry point for phone searches; the nested type does the work.
		public static EntityCollection LoadByPhoneNumber(string phoneNumber)
		{
			return SearchPatientPhoneRecord.LoadPatientsByPhoneNumber(phoneNumber);
		}
		// A blank or whitespace-only chart number returns every patient. Otherwise the trimmed
		// value is matched as a prefix, with no wildcard translation.
		public static EntityCollection LoadByChartNumber(string chartNumber)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			chartNumber = chartNumber.Trim();
			if(chartNumber.Length > 0)
			{
				string filterArg = chartNumber+"%";
				return conn.GetEntities(typeof(SelectPatientRecord), 
					"SearchPatientsChartNumber", 
					filterArg);
			}
			return conn.GetEntities(typeof(SelectPatientRecord));
		}
		// Follows the same pattern as LoadByChartNumber, on the SSN column.
		public static EntityCollection LoadBySSN(string ssn)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			ssn = ssn.Trim();
			if(ssn.Length > 0)
			{
				string filterArg = ssn+"%";
				return conn.GetEntities(typeof(SelectPatientRecord), 
					"SearchPatientsSSN", 
					filterArg);
			}
			return conn.GetEntities(typeof(SelectPatientRecord));
		}
		// Unlike the advanced search, neither name is trimmed or translated. An empty name becomes
		// "%", which matches any non-null value.
		public static EntityCollection LoadByName(string firstName, string lastName)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			string[] filterArgs = new string []{firstName+"%", lastName+"%"};
			
			return conn.GetEntities(typeof(SelectPatientRecord), "SearchPatientsName", filterArgs);
		}
		// Prefix match on the last name as given; an empty string matches any non-null last name.
		public static EntityCollection LoadByLastName(string lastName)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(SelectPatientRecord), 
				"SearchPatientsLastName", 
				lastName+"%");
		}
		// Prefix match on the first name as given, with no trimming.
		public static EntityCollection LoadByFirstName(string firstName)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(SelectPatientRecord), 
				"SearchPatientsFirstName", 
				firstName+"%");
		}
		// Prefix match on the preferred name as given, with no trimming.
		public static EntityCollection LoadByPrefName(string prefName)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(SelectPatientRecord), 
				"SearchPatientsPrefName", 
				prefName+"%");
		}
		// Exact match on GuarID, so it lists everyone who shares that family id.
		public static EntityCollection LoadByFamily(int familyID)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();
			return conn.GetEntities(typeof(SelectPatientRecord),
				"SearchPatientsFamilyMembers", 
				familyID);
		}

		// Formats the name last, first, middle. Doe, Jane with middle Q gives "Doe, Jane Q. ", and
		// with no middle name gives "Doe, Jane "; either way a trailing space remains. A null
		// MiddleName throws at Length.
		public static string Name_LFM(SelectPatientRecord patRecord)
		{
			string patName = patRecord.LastName + ", ";
			patName = patName + patRecord.FirstName + " ";
			if (patRecord.MiddleName.Length > 0)
				patName = patName + patRecord.MiddleName + ". ";

			return patName;
		}
		// Formats the name first, middle, last: "Jane Q. Doe", or "Jane Doe" with no middle name.
		// A null MiddleName throws at Length.
		public static string Name_FML(SelectPatientRecord patRecord)
		{
						
			string patName = patRecord.FirstName + " ";
			if (patRecord.MiddleName.Length > 0)
				patName = patName + patRecord.MiddleName + ". ";
			patName = patName + patRecord.LastName;

			return patName;
		}

		// Returns every patient row, unfiltered.
		public static EntityCollection LoadAllPatients()
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(SelectPatientRecord));
		}
		#endregion


		#region IMedataDataCollection Members

		// Only RallatoUtlraGrid gets a description, and any other type returns null. A new
		// DUGMetaData is built on each call, named after the runtime type name plus "A".
		public object QueryMetaData(EMetaDataType type)
		{
			object oReturn = null;

			switch ( type )
			{
				case EMetaDataType.RallatoUtlraGrid:
					DUGMetaData metaData = new DUGMetaData (this.GetType().ToString() + "A");

                    // Each element gives a property name of this class, a header, the default show
                    // state, a column position from 0 to 10 and a width. HeadOfHouseString and
                    // StatusString are the computed properties above.
                    metaData.Add(new DUGMetaDataElement("HeadOfHouseString",	  "HoH",		   EDefaultColumnState.Show, 0, 15));
					metaData.Add(new DUGMetaDataElement("LastName", 	  "Last Name",		   EDefaultColumnState.Show, 1, 90));
					metaData.Add(new DUGMetaDataElement("FirstName",	  "First Name",		   EDefaultColumnState.Show, 2, 90));
					metaData.Add(new DUGMetaDataElement("MiddleName",	  "MI",				   EDefaultColumnState.Show, 3, 25));
					metaData.Add(new DUGMetaDataElement("PreferredName",  "Preferred Name",	   EDefaultColumnState.Show, 4, 93));
					metaData.Add(new DUGMetaDataElement("HomePhone",	  "Home Phone",		   EDefaultColumnState.Show, 5, 80));
					metaData.Add(new DUGMetaDataElement("ChartNumber",	  "Chart #",		   EDefaultColumnState.Show, 6, 65  ));
                    metaData.Add(new DUGMetaDataElement("SSN",			  "SIN",			   EDefaultColumnState.Show, 7, 80));
					metaData.Add(new DUGMetaDataElement("BirthDate",	  "Birthday",		   EDefaultColumnState.Show, 8, 79));
					metaData.Add(new DUGMetaDataElement("StatusString",	  "Status",			   EDefaultColumnState.Show, 9, 74));
					metaData.Add(new DUGMetaDataElement("Provider",		  "Provider",		   EDefaultColumnState.Show, 10, 55));
					oReturn = metaData;
					break;
			}

			return oReturn;
		}

		#endregion
		
		#region ISerializable Members

		// Writes every field under the keys that the deserializing constructor reads; m_metaData
		// is not included.
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("firstname", m_firstName);
			info.AddValue("lastname", m_lastName );
			info.AddValue("middlename", m_middleName);
			info.AddValue("preferredname", m_preferredName);
			info.AddValue("status", m_status);
			info.AddValue("addressid", m_addressId);
			info.AddValue("chartnumber", m_chartNumber);
			info.AddValue("birthdate", m_birthDate);
			info.AddValue("ssn", m_ssn);
			info.AddValue("guarid", m_guarId);
			info.AddValue("homephone", m_homePhone);
			info.AddValue("provider", m_provider);
			info.AddValue("patid", m_patId);
			info.AddValue("headofhouse", m_isHeadOfHouse);

			info.AddValue("metadata", m_DUGMetaData);

		}

		#endregion

	}

}
