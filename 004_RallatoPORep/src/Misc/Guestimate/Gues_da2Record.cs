/*
 * Maps rows of a per-insurance code table for reading. Each row pairs an insurance id and an ADA
 * code with an amount and a percent, and SelectByInsId returns every row for one insurance through
 * the filter declared on the class.
 */
using System;
using Rallato.Persist;
using Rallato.XMLEngine;
using Rallato.Persist.Core;
namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Gues_da2Record holds the amount and percent of an ADA code for an insurance.
	/// </summary>
	[XMLDocument("Gues_da2Record")]
	[TableMapping("Gues_da2_dat")]
	[DefineFilter("SelectByInsId","InsId = ?","@InsId")]
	public class Gues_da2Record:Persistent
	{
		private int	m_insId;
		private string	m_aDACode;
		private decimal	m_amount;
		private Int16 m_percent;

		public Gues_da2Record(){}

		[XMLSingleNode("InsId")]
		[ColumnMapping("InsId")]
		public int InsId
		{
			get { return m_insId; }
			set { Dirty = true; m_insId = value; }
		}

		[ColumnMapping("ADACode")]
		[XMLSingleNode("ADACode")]
		public string ADACode
		{
			get { return m_aDACode; }
			set { Dirty = true; m_aDACode = value; }
		}

		[ColumnMapping("Amount")]
		[XMLSingleNode("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { Dirty = true; m_amount = value; }
		}

		[ColumnMapping("Percent")]
		[XMLSingleNode("Percent")]
		public Int16 Percent
		{
			get { return m_percent; }
			set { Dirty = true; m_percent = value; }
		}
		/// <summary>
		/// Select all the ADA codes accociated with this Insurance
		/// </summary>
		public static EntityCollection SelectByInsId(Connection con, int InsId)
		{
			// A null connection is replaced with a new one from Manager, so callers may pass null.
			if (con == null)
			{
				Manager m =new Manager();
				con = m.CreateConnection();
			}
			return con.GetEntities(typeof(Gues_da2Record),"SelectByInsId",InsId);
		}
	}
}
