/*
 * Maps a row of BalInit_dat keyed by PatId. The property setters raise the inherited Dirty flag,
 * and the key setter also raises KeyValueChanged, so changes can be persisted. Two static loaders
 * fetch rows through the SelectByPatId filter: the plain one delegates to the Ex variant with no
 * connection, and the Ex variant then opens its own.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "BalInit_dat" database.
	/// </summary>
	[TableMapping("BalInit_dat")]
	[DefineFilter("SelectByPatId", @"PatId = ?",
		"@PatId")]
	public class BalInitRecord : Persistent
	{
		/// <summary>
		/// Construct a default instance of BalInitRecord.
		/// </summary>
		public BalInitRecord()
		{
		}

		[ColumnMapping("PatId")]
		[KeyColumn]
		public int PatId
		{
			get { return m_patId; }
			set
			{
				// Only a real change of key sets KeyValueChanged and Dirty. Reassigning the same
				// PatId changes nothing.
				if (m_patId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_patId = value;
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

		[ColumnMapping("TotalAmount")]
		public decimal TotalAmount
		{
			get { return m_totalAmount; }
			set
			{
				Dirty = true;
				m_totalAmount = value;
			}
		}

		[ColumnMapping("Balance0")]
		public decimal Balance0
		{
			get { return m_balance0; }
			set
			{
				Dirty = true;
				m_balance0 = value;
			}
		}

		[ColumnMapping("Balance30")]
		public decimal Balance30
		{
			get { return m_balance30; }
			set
			{
				Dirty = true;
				m_balance30 = value;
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
		private int m_guarId;
		private System.DateTime m_date;
		private decimal m_totalAmount;
		private decimal m_balance0;
		private decimal m_balance30;
		private System.DateTime m_createDate;

		public static EntityCollection LoadByPatId(int patId)
		{
			return LoadByPatIdEx(null, patId);
		}
		/// <summary>
		/// When con is null, a new Manager supplies a connection. Passing an existing connection
		/// lets a caller run several loads over the same one. patId fills the single placeholder on
		/// the PatId column.
		/// </summary>
		public static EntityCollection LoadByPatIdEx(Connection con, int patId)
		{
			if (con == null)
			{
				Manager mgr=new Manager();
				con=mgr.CreateConnection();
			}
			return con.GetEntities(typeof(BalInitRecord), "SelectByPatId", patId);
		}
	}
}
