/*
 * Maps a row of Charges_dat with ChargesId marked [AutoNumber] and a SelectByPatId filter on the
 * PatientId column. A record can be created empty, or filled by passing a charges id to the
 * constructor, which hands it to the inherited Load. Setters raise the inherited Dirty flag. The
 * static loaders return the charges whose PatientId matches, optionally over a caller's
 * connection.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "Charges_dat" database.
	/// </summary>
	[TableMapping("Charges_dat")]
	[DefineFilter("SelectByPatId", @"PatientId = ?",
		"@PatientId")]
	public class ChargesRecord : Persistent
	{
		public ChargesRecord()
		{
		}

		/// <summary>
		/// Passes chargesId to the inherited Load, so the instance is populated during construction
		/// rather than by a separate call.
		/// </summary>
		public ChargesRecord(int chargesId)
		{
			Load(chargesId);
		}

		[ColumnMapping("PatientId")]
		public int PatientId
		{
			get { return m_patientId; }
			set
			{
				Dirty = true;
				m_patientId = value;
			}
		}

		[ColumnMapping("ChargesId")]
		[AutoNumber]
		public int ChargesId
		{
			get { return m_chargesId; }
			set
			{
				// Guarded setter: the flags change only when the id differs, so reassigning the
				// current id does not mark the record dirty.
				if (m_chargesId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_chargesId = value;
				}
			}
		}

		[ColumnMapping("GuaratorId")]
		public int GuaratorId
		{
			get { return m_guaratorId; }
			set
			{
				Dirty = true;
				m_guaratorId = value;
			}
		}

		[ColumnMapping("Date")]
		public System.DateTime Date
		{
			get { return m_date; }
			set
			{
				Dirty = true;
				m_date = value;
			}
		}

		[ColumnMapping("Class")]
		public short Class
		{
			get { return m_class; }
			set
			{
				Dirty = true;
				m_class = value;
			}
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set
			{
				Dirty = true;
				m_providerId = value;
			}
		}

		[ColumnMapping("History")]
		public bool History
		{
			get { return m_history; }
			set
			{
				Dirty = true;
				m_history = value;
			}
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set
			{
				Dirty = true;
				m_amount = value;
			}
		}

		[ColumnMapping("CreateDate")]
		public System.DateTime CreateDate
		{
			get { return m_createDate; }
			set
			{
				Dirty = true;
				m_createDate = value;
			}
		}

		private int m_patientId;
		private int m_chargesId;
		private int m_guaratorId;
		private System.DateTime m_date;
		private short m_class;
		private string m_providerId;
		private bool m_history;
		private decimal m_amount;
		private System.DateTime m_createDate;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// A null con makes this method create its own connection through a new Manager. The filter
		/// is named SelectByPatId, but it matches the PatientId column declared on the class.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(ChargesRecord), "SelectByPatId", patId);
		}



	}
}
