/*
 * Maps rows of Gues_da2_dat that pair an InsId with an ADACode, an amount and a short percent. No
 * property carries KeyColumn or AutoNumber, and each setter raises the inherited Dirty flag. The
 * single loader fetches rows for an InsId through the SelectByInsId filter.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Object-relational mapping object for the "Gues_da2_dat" database.
	/// </summary>
	[TableMapping("Gues_da2_dat")]
	[DefineFilter("SelectByInsId", @"InsId = ?",
		"@InsId")]
	public class Gues_da2Record : Persistent
	{
		public Gues_da2Record()
		{
		}


		[ColumnMapping("InsId")]
		public int InsId
		{
			get { return m_insId; }
			set
			{
				Dirty = true;
				m_insId = value;
			}
		}

		[ColumnMapping("ADACode")]
		public string ADACode
		{
			get { return m_aDACode; }
			set
			{
				Dirty = true;
				m_aDACode = value;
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

		[ColumnMapping("Percent")]
		public short Percent
		{
			get { return m_percent; }
			set
			{
				Dirty = true;
				m_percent = value;
			}
		}

		private int m_insId;
		private string m_aDACode;
		private decimal m_amount;
		private short m_percent;

		/// <summary>
		/// Accepts a null con and then opens its own connection through a new Manager. The method
		/// and the filter it uses share the name SelectByInsId.
		/// </summary>
		public static EntityCollection SelectByInsId(Connection con, int InsId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(Gues_da2Record), "SelectByInsId", InsId);
		}
	}
}
