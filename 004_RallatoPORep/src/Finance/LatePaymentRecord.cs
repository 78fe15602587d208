/*
 * Maps rows of LatePayment_dat with PaymentId marked [AutoNumber] and a SelectByPatId filter on
 * PatId. There is only a default constructor, so instances are filled either by the setters or by
 * the static loaders. Each setter raises the inherited Dirty flag. LoadByPatId delegates to
 * LoadByPatIdEx with a null connection, and LoadByPatIdEx then creates its own.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "LatePayment_dat" database.
	/// </summary>
	[TableMapping("LatePayment_dat")]
	[DefineFilter("SelectByPatId", @"PatId = ?",
		"@PatId")]
	public class LatePaymentRecord : Persistent
	{
		/// <summary>
		/// Construct a default instance of LatePaymentRecord.
		/// </summary>
		public LatePaymentRecord()
		{
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set
			{
				Dirty = true;
				m_patId = value;
			}
		}

		[ColumnMapping("PaymentId")]
		[AutoNumber]
		public int PaymentId
		{
			get { return m_paymentId; }
			set
			{
				// Guarded like a key: only a different value sets KeyValueChanged and Dirty, so
				// assigning 7 over 7 changes nothing.
				if (m_paymentId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_paymentId = value;
				}
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set
			{
				Dirty = true;
				m_guarId = value;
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

		[ColumnMapping("FamilyLink")]
		public int FamilyLink
		{
			get { return m_familyLink; }
			set
			{
				Dirty = true;
				m_familyLink = value;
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

		private int m_patId;
		private int m_paymentId;
		private int m_guarId;
		private System.DateTime m_date;
		private int m_familyLink;
		private decimal m_amount;
		private System.DateTime m_createDate;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// Passing a connection lets several loads share it. With null, a new Manager supplies one.
		/// patId fills the PatId placeholder.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(LatePaymentRecord), "SelectByPatId", patId);
		}
	}
}
