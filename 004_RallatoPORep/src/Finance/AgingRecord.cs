/*
 * Maps one row of the Aging_dat table to an object whose properties are bound to columns through
 * ColumnMapping attributes, with GuaratorId marked as the key column. Every setter records the
 * change on the inherited Persistent flags, so the persistence layer can tell which instances need
 * writing back. The static LoadInsByGuarId reads rows through the SelectByGuarId filter declared
 * on the class, and it opens its own connection on each call.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "Aging_dat" database.
	/// </summary>
	[TableMapping("Aging_dat")]
	[DefineFilter("SelectByGuarId", @"GuaratorId = ?",
		"@GuaratorId")]
	public class AgingRecord : Persistent
	{
		/// <summary>
		/// Construct a default instance of AgingRecord.
		/// </summary>
		public AgingRecord()
		{
		}

		/// <summary>
		/// Key column. The setter touches the flags only when the value really differs. Assigning
		/// 42 over an existing 42 leaves KeyValueChanged and Dirty as they were, while assigning 43
		/// sets both before storing the new value.
		/// </summary>
		[ColumnMapping("GuaratorId")]
		[KeyColumn]
		public int GuaratorId
		{
			get { return m_guaratorId; }
			set
			{
				if (m_guaratorId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_guaratorId = value;
				}
			}
		}

		[ColumnMapping("Aging0to30")]
		public decimal Aging0to30
		{
			get { return m_aging0to30; }
			set
			{
				// Unlike the key setter, this setter and the other non-key setters mark the record
				// Dirty on every assignment, even when the new amount equals the old one.
				Dirty = true;
				m_aging0to30 = value;
			}
		}

		[ColumnMapping("Aging31to60")]
		public decimal Aging31to60
		{
			get { return m_aging31to60; }
			set
			{
				Dirty = true;
				m_aging31to60 = value;
			}
		}

		[ColumnMapping("Aging61to90")]
		public decimal Aging61to90
		{
			get { return m_aging61to90; }
			set
			{
				Dirty = true;
				m_aging61to90 = value;
			}
		}

		[ColumnMapping("Aging91plus")]
		public decimal Aging91plus
		{
			get { return m_aging91plus; }
			set
			{
				Dirty = true;
				m_aging91plus = value;
			}
		}

		[ColumnMapping("AgingDate")]
		public System.DateTime AgingDate
		{
			get { return m_agingDate; }
			set
			{
				Dirty = true;
				m_agingDate = value;
			}
		}

		[ColumnMapping("LastPayDate")]
		public System.DateTime LastPayDate
		{
			get { return m_lastPayDate; }
			set
			{
				Dirty = true;
				m_lastPayDate = value;
			}
		}

		[ColumnMapping("LastPayAmount")]
		public decimal LastPayAmount
		{
			get { return m_lastPayAmount; }
			set
			{
				Dirty = true;
				m_lastPayAmount = value;
			}
		}

		[ColumnMapping("LastInsurancePayDate")]
		public System.DateTime LastInsurancePayDate
		{
			get { return m_lastInsurancePayDate; }
			set
			{
				Dirty = true;
				m_lastInsurancePayDate = value;
			}
		}

		[ColumnMapping("LastInsurancePayAmt")]
		public decimal LastInsurancePayAmt
		{
			get { return m_lastInsurancePayAmt; }
			set
			{
				Dirty = true;
				m_lastInsurancePayAmt = value;
			}
		}

		[ColumnMapping("LastBillingDate")]
		public System.DateTime LastBillingDate
		{
			get { return m_lastBillingDate; }
			set
			{
				Dirty = true;
				m_lastBillingDate = value;
			}
		}

		[ColumnMapping("BillingType")]
		public short BillingType
		{
			get { return m_billingType; }
			set
			{
				Dirty = true;
				m_billingType = value;
			}
		}

		/// <summary>
		/// Backing fields. They hold the type defaults (0, DateTime.MinValue, null) until they are
		/// assigned.
		/// </summary>
		private int m_guaratorId;
		private decimal m_aging0to30;
		private decimal m_aging31to60;
		private decimal m_aging61to90;
		private decimal m_aging91plus;
		private System.DateTime m_agingDate;
		private System.DateTime m_lastPayDate;
		private decimal m_lastPayAmount;
		private System.DateTime m_lastInsurancePayDate;
		private decimal m_lastInsurancePayAmt;
		private System.DateTime m_lastBillingDate;
		private short m_billingType;

		/// <summary>
		/// Builds a new Manager and connection on each call and asks for AgingRecord entities that
		/// match the SelectByGuarId filter. The filter's single placeholder takes GuaratorId. There
		/// is no parameter for passing in an existing connection.
		/// </summary>
		public static EntityCollection LoadInsByGuarId(int GuaratorId)
		{
			Manager mgr=new Manager();
			Connection con=mgr.CreateConnection();
			return con.GetEntities(typeof(AgingRecord), "SelectByGuarId", GuaratorId);
		}

	}
}
