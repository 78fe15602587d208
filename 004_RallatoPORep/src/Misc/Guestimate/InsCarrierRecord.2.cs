/*
 * Maps an Ins_dat row to an object with one property per column. Coverage, fee schedule and
 * deductible figures are read and set as plain values. Most setters mark the record dirty for the
 * persistence layer. The auto-numbered InsId key also flags KeyValueChanged, but only when its
 * value changes. A record can be loaded by key through the constructor, or as a collection through
 * LoadInsByInsId, which uses the SelectByInsId filter.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Summary description for Ins_dat.
	/// </summary>
	[TableMapping("Ins_dat")]
	[DefineFilter("SelectByInsId", "InsId = ?", "@InsId")]
	public class InsCarrierRecord : Rallato.Persist.Persistent
	{
		int m_insId = 0;
		short m_renewMonth = 0;
		short m_claimFormat = 0;
		decimal m_maxCovPerson = 0;
		decimal m_maxCovFamily = 0;
		int m_insTableId = 0;
		short m_insCov = 0;
		short m_secInsCov = 0;
		short m_insType = 0;
		short m_insFlag = 0;
		int m_feeSchedule = 0;
		/// <summary>
		/// The deductible amounts come in per-person, LT and per-family groups, each split into
		/// Std, Prv and Oth columns. They default to zero until loaded.
		/// </summary>
		decimal m_stdDedPerson = 0;
		decimal m_prvDedPerson = 0;
		decimal m_othDedPerson = 0;
		decimal m_stdDedPersonLT = 0;
		decimal m_prvDedPersonLT = 0;
		decimal m_othDedLT = 0;
		decimal m_stdDedFamily = 0;
		decimal m_prvDedFamily = 0;
		decimal m_othDedFamily = 0;
		short m_claimType = 0;
		bool m_dBI = false;

		public InsCarrierRecord() { }

		/// <summary>
		/// Fills this instance from the Ins_dat row whose key equals InsId, through the base class
		/// loader.
		/// </summary>
		public InsCarrierRecord(int InsId)
		{
			base.Load(InsId);
		}

		/// <summary>
		/// The key setter raises KeyValueChanged and Dirty only when the id differs from the
		/// current value. The other setters here mark the record dirty on every assignment.
		/// </summary>
		[ColumnMapping("InsId")]
		[AutoNumber()]
		public int InsId
		{
			get { return m_insId; }
			set
			{
				if (m_insId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_insId = value;
				}
			}
		}

		[ColumnMapping("RenewMonth")]
		public short RenewMonth
		{
			get { return m_renewMonth; }
			set
			{
				Dirty = true;
				m_renewMonth = value;
			}
		}

		[ColumnMapping("ClaimFormat")]
		public short ClaimFormat
		{
			get { return m_claimFormat; }
			set
			{
				Dirty = true;
				m_claimFormat = value;
			}
		}

		[ColumnMapping("MaxCovPerson")]
		public decimal MaxCovPerson
		{
			get { return m_maxCovPerson; }
			set
			{
				Dirty = true;
				m_maxCovPerson = value;
			}
		}

		[ColumnMapping("MaxCovFamily")]
		public decimal MaxCovFamily
		{
			get { return m_maxCovFamily; }
			set
			{
				Dirty = true;
				m_maxCovFamily = value;
			}
		}

		[ColumnMapping("InsTableId")]
		public int InsTableId
		{
			get { return m_insTableId; }
			set
			{
				Dirty = true;
				m_insTableId = value;
			}
		}

		[ColumnMapping("InsCov")]
		public short InsCov
		{
			get { return m_insCov; }
			set
			{
				Dirty = true;
				m_insCov = value;
			}
		}

		[ColumnMapping("SecInsCov")]
		public short SecInsCov
		{
			get { return m_secInsCov; }
			set
			{
				Dirty = true;
				m_secInsCov = value;
			}
		}

		[ColumnMapping("InsType")]
		public short InsType
		{
			get { return m_insType; }
			set
			{
				Dirty = true;
				m_insType = value;
			}
		}

		[ColumnMapping("InsFlag")]
		public short InsFlag
		{
			get { return m_insFlag; }
			set
			{
				Dirty = true;
				m_insFlag = value;
			}
		}

		[ColumnMapping("FeeSchedule")]
		public int FeeSchedule
		{
			get { return m_feeSchedule; }
			set
			{
				Dirty = true;
				m_feeSchedule = value;
			}
		}

		[ColumnMapping("StdDedPerson")]
		public decimal StdDedPerson
		{
			get { return m_stdDedPerson; }
			set
			{
				Dirty = true;
				m_stdDedPerson = value;
			}
		}

		[ColumnMapping("PrvDedPerson")]
		public decimal PrvDedPerson
		{
			get { return m_prvDedPerson; }
			set
			{
				Dirty = true;
				m_prvDedPerson = value;
			}
		}

		[ColumnMapping("OthDedPerson")]
		public decimal OthDedPerson
		{
			get { return m_othDedPerson; }
			set
			{
				Dirty = true;
				m_othDedPerson = value;
			}
		}

		[ColumnMapping("StdDedPersonLT")]
		public decimal StdDedPersonLT
		{
			get { return m_stdDedPersonLT; }
			set
			{
				Dirty = true;
				m_stdDedPersonLT = value;
			}
		}

		[ColumnMapping("PrvDedPersonLT")]
		public decimal PrvDedPersonLT
		{
			get { return m_prvDedPersonLT; }
			set
			{
				Dirty = true;
				m_prvDedPersonLT = value;
			}
		}

		[ColumnMapping("OthDedLT")]
		public decimal OthDedLT
		{
			get { return m_othDedLT; }
			set
			{
				Dirty = true;
				m_othDedLT = value;
			}
		}

		[ColumnMapping("StdDedFamily")]
		public decimal StdDedFamily
		{
			get { return m_stdDedFamily; }
			set
			{
				Dirty = true;
				m_stdDedFamily = value;
			}
		}

		[ColumnMapping("PrvDedFamily")]
		public decimal PrvDedFamily
		{
			get { return m_prvDedFamily; }
			set
			{
				Dirty = true;
				m_prvDedFamily = value;
			}
		}

		[ColumnMapping("OthDedFamily")]
		public decimal OthDedFamily
		{
			get { return m_othDedFamily; }
			set
			{
				Dirty = true;
				m_othDedFamily = value;
			}
		}

		[ColumnMapping("ClaimType")]
		public short ClaimType
		{
			get { return m_claimType; }
			set
			{
				Dirty = true;
				m_claimType = value;
			}
		}

		[ColumnMapping("DBI")]
		public bool DBI
		{
			get { return m_dBI; }
			set
			{
				Dirty = true;
				m_dBI = value;
			}
		}


		/// <summary>
		/// Always opens a new connection of its own and returns a collection rather than a single
		/// record. Callers must take the record out of the result and handle the case where nothing
		/// matched.
		/// </summary>
		public static EntityCollection LoadInsByInsId(int insId)
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();

			return conn.GetEntities(typeof(InsCarrierRecord), "SelectByInsId", insId);
		}
	}
}
