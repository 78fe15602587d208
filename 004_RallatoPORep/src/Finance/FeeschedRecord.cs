/*
 * Maps rows of Feesched_dat that hold two amounts for each ProcCodeId and FeeSchedId pair, with
 * FeeSchedId as the key column. The static loader queries by both ids at once through the
 * ByCodeIdAndSchedId filter declared on the class.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "Feesched_dat" database.
	/// </summary>
	[TableMapping("Feesched_dat")]
	[DefineFilter("ByCodeIdAndSchedId", @"ProcCodeId =  ? AND FeeSchedId = ?",
		"@ProcCodeId", "@FeeSchedId")]
	public class FeeschedRecord : Persistent
	{
		/// <summary>
		/// Construct a default instance of FeeschedRecord.
		/// </summary>
		public FeeschedRecord()
		{
		}

		/// <summary>
		/// Not a key column, so the setter marks Dirty on every assignment and never touches
		/// KeyValueChanged.
		/// </summary>
		[ColumnMapping("ProcCodeId")]
		public int ProcCodeId
		{
			get { return m_procCodeId; }
			set
			{
				Dirty = true;
				m_procCodeId = value;
			}
		}

		[ColumnMapping("FeeSchedId")]
		[KeyColumn]
		public short FeeSchedId
		{
			get { return m_feeSchedId; }
			set
			{
				if (m_feeSchedId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_feeSchedId = value;
				}
			}
		}

		[ColumnMapping("Amt")]
		public decimal Amt
		{
			get { return m_amt; }
			set
			{
				Dirty = true;
				m_amt = value;
			}
		}

		[ColumnMapping("Amt2")]
		public decimal Amt2
		{
			get { return m_amt2; }
			set
			{
				Dirty = true;
				m_amt2 = value;
			}
		}

		private int m_procCodeId;
		private short m_feeSchedId;
		private decimal m_amt;
		private decimal m_amt2;

		/// <summary>
		/// The arguments fill the filter's two placeholders in order, ProcCodeId first and then
		/// FeeSchedId. For example, (12, 3) selects rows with ProcCodeId = 12 and FeeSchedId = 3.
		/// Opens a new connection on each call.
		/// </summary>
		public static EntityCollection LoadByCodeIdAndSchedId(int ProcCodeId, int FeeSchedId)
		{
			Manager mgr=new Manager();
			Connection con=mgr.CreateConnection();
			return con.GetEntities(typeof(FeeschedRecord), "ByCodeIdAndSchedId",
				ProcCodeId, FeeSchedId);
		}

	}
}
