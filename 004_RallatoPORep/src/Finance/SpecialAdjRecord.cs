/*
 * Maps rows of SpecialAdj_dat with AdjustmentId marked [AutoNumber] and a SelectByPatId filter on
 * PatId. An instance is built empty or loaded by adjustment id through the inherited Load. Every
 * setter raises the inherited Dirty flag so edited records can be saved. The static loaders return
 * the rows for one PatId, over a caller's connection or a newly created one.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "SpecialAdj_dat" database.
	/// </summary>
	[TableMapping("SpecialAdj_dat")]
	[DefineFilter("SelectByPatId", @"PatId = ?",
		"@PatId")]
	public class SpecialAdjRecord : Persistent
	{
		public SpecialAdjRecord()
		{
		}

		/// <summary>
		/// Passes adjustmentId to the inherited Load, so the record is filled during construction.
		/// </summary>
		public SpecialAdjRecord(int adjustmentId)
		{
			Load(adjustmentId);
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

		[ColumnMapping("AdjustmentId")]
		[AutoNumber]
		public int AdjustmentId
		{
			get { return m_adjustmentId; }
			set
			{
				// Only a differing id sets KeyValueChanged and Dirty. The other setters set Dirty
				// unconditionally, even when the value is unchanged.
				if (m_adjustmentId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_adjustmentId = value;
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
		/// Mapped to its own PayAdjustPatId column. The SelectByPatId filter matches PatId only, so
		/// this value plays no part in LoadByPatId.
		/// </summary>
		[ColumnMapping("PayAdjustPatId")]
		public int PayAdjustPatId
		{
			get { return m_payAdjustPatId; }
			set
			{
				Dirty = true;
				m_payAdjustPatId = value;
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

		[ColumnMapping("InvalidFlags")]
		public int InvalidFlags
		{
			get { return m_invalidFlags; }
			set
			{
				Dirty = true;
				m_invalidFlags = value;
			}
		}

		private int m_patId;
		private int m_adjustmentId;
		private int m_guarId;
		private System.DateTime m_date;
		private int m_payAdjustPatId;
		private short m_orderX;
		private string m_providerId;
		private bool m_history;
		private decimal m_amount;
		private System.DateTime m_createDate;
		private int m_invalidFlags;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// A null con makes this method open its own connection through a new Manager; otherwise
		/// the caller's connection is reused. patId fills the single placeholder.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(SpecialAdjRecord), "SelectByPatId", patId);
		}
	}
}
