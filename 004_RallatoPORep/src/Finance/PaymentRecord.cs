/*
 * Maps rows of Payment_dat and declares three filters: by PatId, by GuarId, and by the FamilyLink
 * and GuarId pair. Setters raise the inherited Dirty flag on every assignment, and the PaymentId
 * setter also raises KeyValueChanged when the id really changes. Each static loader accepts or
 * creates a connection and returns entities for one filter. The single-argument forms pass a null
 * connection to their Ex counterparts, so a new one is opened. An instance can also be filled
 * during construction by passing a payment id to the inherited Load.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "Payment_dat" database.
	/// </summary>
	[TableMapping("Payment_dat")]
	[DefineFilter("SelectByPatId", @"PatId = ?",
		"@PatId")]
	[DefineFilter("SelectByGuarId", @"GuarId = ?",
		"@GuarId")]
	[DefineFilter("SelectByPatPaymentId", @"FamilyLink = ? AND GuarId = ?", 
		"@FamilyLink", "@GuarId")]
	public class PaymentRecord : Persistent
	{
		public PaymentRecord()
		{
		}

		/// <summary>
		/// Loads the row for paymentId through the inherited Load as part of construction.
		/// </summary>
		public PaymentRecord(int paymentId)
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

		/// <summary>
		/// The property name differs from its column: it reads and writes FamilyLink, so filters
		/// must use the column name, as SelectByPatPaymentId does.
		/// </summary>
		[ColumnMapping("FamilyLink")]
		public int PatientPaymentLink
		{
			get { return m_PatientPaymentLink; }
			set
			{
				Dirty = true;
				m_PatientPaymentLink = value;
			}
		}

		[ColumnMapping("EasyPayTransId")]
		public int EasyPayTransId
		{
			get { return m_easyPayTransId; }
			set
			{
				Dirty = true;
				m_easyPayTransId = value;
			}
		}


		[ColumnMapping("OrderX")]
		public short OrderX
		{
			get { return m_orderX; }
			set
			{
				Dirty = true;
				m_orderX = value;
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

		[ColumnMapping("CheckNum")]
		public string CheckNum
		{
			get { return m_checkNum; }
			set
			{
				Dirty = true;
				m_checkNum = value;
			}
		}

		[ColumnMapping("BankNumber")]
		public string BankNumber
		{
			get { return m_bankNumber; }
			set
			{
				Dirty = true;
				m_bankNumber = value;
			}
		}

		[ColumnMapping("PaymentFlags")]
		public System.DateTime PaymentFlags
		{
			get { return m_paymentFlags; }
			set
			{
				Dirty = true;
				m_paymentFlags = value;
			}
		}

		[ColumnMapping("LabFee2")]
		public decimal LabFee2
		{
			get { return m_labFee2; }
			set
			{
				Dirty = true;
				m_labFee2 = value;
			}
		}

		[ColumnMapping("CDALabCode2")]
		public string CDALabCode2
		{
			get { return m_cDALabCode2; }
			set
			{
				Dirty = true;
				m_cDALabCode2 = value;
			}
		}

		private int m_patId;
		private int m_paymentId;
		private int m_guarId;
		private System.DateTime m_date;
		/// <summary>
		/// Backing field for the FamilyLink column. It is named after the property, not the column.
		/// </summary>
		private int m_PatientPaymentLink;
		private int m_easyPayTransId;
		private short m_orderX;
		private string m_providerId;
		private bool m_history;
		private decimal m_amount;
		private System.DateTime m_createDate;
		private string m_checkNum;
		private string m_bankNumber;
		private System.DateTime m_paymentFlags;
		private decimal m_labFee2;
		private string m_cDALabCode2;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// Reuses con if one is given, so several loads can share one connection; otherwise it
		/// opens a new one. patId fills the PatId placeholder.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(PaymentRecord), "SelectByPatId", patId);
		}
		public static EntityCollection LoadByGuarId(int guarId)
		{
			return LoadByGuarIdEx(null, guarId);
		}
		/// <summary>
		/// With a null con, a new Manager supplies the connection. guarId fills the GuarId
		/// placeholder of SelectByGuarId.
		/// </summary>
		public static EntityCollection LoadByGuarIdEx(Connection con, int guarId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(PaymentRecord), "SelectByGuarId", guarId);
		}
		/// <summary>
		/// Unlike the other loaders, this one has no overload without a connection, though it still
		/// accepts null. The arguments fill the filter in order: patPaymentId is compared with
		/// FamilyLink and guarId with GuarId. So (501, 20) selects rows where FamilyLink = 501 and
		/// GuarId = 20.
		/// </summary>
		public static EntityCollection LoadByPatPaymentId(Connection con, int patPaymentId, int guarId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(PaymentRecord), "SelectByPatPaymentId", patPaymentId, guarId);
		}
	}
}
