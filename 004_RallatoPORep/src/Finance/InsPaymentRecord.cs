/*
 * Maps rows of InsPayment_dat with PaymentId marked [AutoNumber] and a SelectByPatId filter on
 * PatId. An instance is either empty or filled from a payment id through the inherited Load.
 * Setters raise the inherited Dirty flag so edits can be persisted. LoadByPatId forwards to
 * LoadByPatIdEx with a null connection, and LoadByPatIdEx then opens one itself.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "InsPayment_dat" database.
	/// </summary>
	[TableMapping("InsPayment_dat")]
	[DefineFilter("SelectByPatId", @"PatId = ?",
		"@PatId")]
	public class InsPaymentRecord : Persistent
	{
		public InsPaymentRecord()
		{
		}

		/// <summary>
		/// Hands paymentId to the inherited Load, filling the record during construction.
		/// </summary>
		public InsPaymentRecord(int paymentId)
		{
			Load(paymentId);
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
				// The flags change only when the id really changes. Assigning the current id
				// leaves KeyValueChanged and Dirty untouched.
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

		[ColumnMapping("InsPayType")]
		public short InsPayType
		{
			get { return m_insPayType; }
			set
			{
				Dirty = true;
				m_insPayType = value;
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

		private int m_patId;
		private int m_paymentId;
		private int m_guarId;
		private short m_insPayType;
		private System.DateTime m_date;
		private int m_familyLink;
		private decimal m_amount;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// Reuses con when one is given; otherwise it builds a Manager and a connection. patId is
		/// the single value for the PatId placeholder.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(InsPaymentRecord), "SelectByPatId", patId);
		}
	}
}
