/*
 * Maps Adjustment_dat rows and fetches them per patient. The key setter flags a key change only
 * when the id differs, and every other setter marks the record dirty on any assignment.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Maps one adjustment row of Adjustment_dat; PayAdjustPatId names the family member it applies to (0 for none).
	/// </summary>
	[TableMapping("Adjustment_dat")]
	[DefineFilter("SelectByPatId", "PatId = ?", "@patId")]
	public class AdjustmentRecord : Persistent
	{
		#region Private data
		private int m_adjustmentId;
		private int m_patId;
		private int m_guarId;
		private DateTime m_date;
		private int m_payAdjustPatId;
		private decimal m_amount;
		#endregion

		#region Constructors
		public AdjustmentRecord()
		{
		}
		#endregion

		#region Properties
		[KeyColumn, AutoNumber, ColumnMapping("AdjustmentId")]
		public int AdjustmentId
		{
			get { return m_adjustmentId; }
			set
			{
				// Assigning the id already held leaves both flags alone.
				if (m_adjustmentId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_adjustmentId = value;
				}
			}
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { m_patId = value; Dirty = true; }
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { m_guarId = value; Dirty = true; }
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set { m_date = value; Dirty = true; }
		}

		[ColumnMapping("PayAdjustPatId")]
		public int PayAdjustPatId
		{
			get { return m_payAdjustPatId; }
			set { m_payAdjustPatId = value; Dirty = true; }
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { m_amount = value; Dirty = true; }
		}

		/// <summary>
		/// Every adjustment whose PatId is patId, over con (or a new connection).
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			// Passing an open connection lets a caller run several loads over one connection; null
			// falls back to a new one from a fresh Manager.
			if (con == null)
				con = new Manager().CreateConnection();
			// The filter tests the PatId column only, so an adjustment whose PayAdjustPatId names
			// a different member is still returned under its PatId.
			return con.GetEntities(typeof(AdjustmentRecord), "SelectByPatId", patId);
		}

		#endregion
	}
}
