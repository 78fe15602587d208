/*
 * Reads a narrow view of PAT_DAT (id, three name parts and primary provider) and formats a
 * last-first name from it. LoadAll returns one record per patient row over a fresh connection.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.FamilyFile
{
	/// <summary>
	/// The few PAT_DAT columns a practice-wide patient list needs: id, names and primary provider.
	/// </summary>
	[TableMapping("PAT_DAT")]
	public class SmallPatientRecord : Persistent
	{
		#region Private data
		private int m_patientId;
		private string m_firstName;
		private string m_lastName;
		private string m_middleName;
		private string m_primaryProviderId;
		#endregion

		#region Constructors
		public SmallPatientRecord()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Unlike PatientRecord, PatId here carries KeyColumn but no AutoNumber attribute.
		/// </summary>
		[KeyColumn, ColumnMapping("PatId")]
		public int PatientId
		{
			get { return m_patientId; }
			set
			{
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
			get { return m_firstName == null ? string.Empty : m_firstName; }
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

		[ColumnMapping("ProvID1")]
		public string PrimaryProviderId
		{
			get { return m_primaryProviderId == null ? string.Empty : m_primaryProviderId; }
			set { m_primaryProviderId = value; Dirty = true; }
		}

		/// <summary>
		/// Last name, first name and middle initial, as "Smith, Ann B.".
		/// </summary>
		public string Name_LFM
		{
			get
			{
				// With LastName "Smith", FirstName "Ann" and no middle name the result is "Smith,
				// Ann"; the getters make missing parts empty, so a row with no names at all yields
				// ", ".
				string res = LastName + ", " + FirstName;
				// The middle name is appended whole and followed by a period, so "Bea" gives
				// "Smith, Ann Bea.".
				if (MiddleName.Length > 0)
					res = res + " " + MiddleName + ".";
				return res;
			}
		}

		/// <summary>
		/// Every patient.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			// No filter name is passed, so every PAT_DAT row comes back.
			return new Manager().CreateConnection().GetEntities(typeof(SmallPatientRecord));
		}

		#endregion
	}
}
