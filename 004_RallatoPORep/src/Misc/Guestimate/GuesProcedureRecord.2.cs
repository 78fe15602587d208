/*
 * Maps Procedure_dat rows to objects and offers static finders that return collections of them
 * through named filters. Each finder except GetProceduresByClaimId creates its own connection when
 * given null. Most setters mark the record dirty for the persistence layer. A few of them do so
 * only when the value changes, and the key setter also flags KeyValueChanged. ScPreAuthAmt
 * presents the stored dollar and cent columns as one decimal, and smartClone builds a new record
 * by copying values through the dirtying setters.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Summary description for Procedure_dat.
	/// </summary>
	[TableMapping("Procedure_dat")]
	[DefineFilter("GetTxByGuar", "GuarId = ? AND (ChartStatus = 105 OR ChartStatus = 112 OR ChartStatus = 106 OR ChartStatus = 107)", "@GuarId")]
	[DefineFilter("GetProceduresByClaimId", "ClaimId = ?", "@ClaimId")]
	[DefineFilter("GetProceduresByCaseId", "PatId = ? AND TxCaseId = ?", "@PatId", "@TxCaseId")]
	[DefineFilter("GetProceduresByGuarAndDate", "GuarId = ? AND Date = ? AND ChartStatus = ?", "@GuarId", "@Date", "@ChartStatus")]
	public class GuesProcedureRecord : Rallato.Persist.Persistent
	{
		int m_patId = 0;
		int m_procedureId = 0;
		int m_guarId = 0;
		short m_chartStatus = 0;
		/// <summary>
		/// Both authorization status fields start at the enum's zero value until a load or a setter
		/// assigns them.
		/// </summary>
		EPreAuthStatus m_authStatus;
		DateTime m_date;
		int m_procCodeId = 0;
		int m_claimId = 0;
		decimal m_AmtPInsPaid = 0;
		decimal m_AmtSInsPaid = 0;
		EPreAuthStatus m_authStatus2;
		decimal m_amount = 0;
		decimal m_prPreAuthAmt = 0;
		DateTime m_createDate;
		short m_scPreAuthDollars = 0;
		short m_scPreAuthCents = 0;
		short m_rangeStart = 0;
		bool m_donotBillIns = false;
		string m_adaCode = null;
		int m_txCaseId = 0;
		short m_txCaseVistNumber = 0;

		public GuesProcedureRecord()
		{ }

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

		/// <summary>
		/// ProcedureId is the auto-numbered key. Its setter raises KeyValueChanged and Dirty only
		/// on an actual change.
		/// </summary>
		[ColumnMapping("ProcedureId")]
		[AutoNumber]
		public int ProcedureId
		{
			get { return m_procedureId; }
			set
			{
				if (m_procedureId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_procedureId = value;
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

		[ColumnMapping("ChartStatus")]
		public short ChartStatus
		{
			get { return m_chartStatus; }
			set
			{
				Dirty = true;
				m_chartStatus = value;
			}
		}

		/// <summary>
		/// This setter and the AuthStatus2, RangeStart, TxCaseId and TxCaseVistNumber setters skip
		/// marking the record dirty when the value is unchanged.
		/// </summary>
		[ColumnMapping("AuthStatus")]
		public EPreAuthStatus AuthStatus
		{
			get { return m_authStatus; }
			set
			{
				if (m_authStatus != value)
				{
					Dirty = true;
					m_authStatus = value;
				}
			}
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set
			{
				Dirty = true;
				m_date = value;
			}
		}

		[ColumnMapping("ProcCodeId")]
		[ForeignKey("PROC_CO2_DAT", "CodeId")]
		public int ProcCodeId
		{
			get { return m_procCodeId; }
			set
			{
				Dirty = true;
				m_procCodeId = value;
			}
		}

		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get { return m_claimId; }
			set
			{
				Dirty = true;
				m_claimId = value;
			}
		}

		/// <summary>
		/// The value comes from the ADACode column of PROC_CO2_DAT, joined on CodeId, which
		/// ProcCodeId references. The setter does not mark the record dirty.
		/// </summary>
		[ForeignColumn("PROC_CO2_DAT", "ADACode", "CodeId")]
		public string AdaCode
		{
			get { return m_adaCode; }
			set { m_adaCode = value; }
		}

		/// <summary>
		/// This property and AmtSInsPaid have no column mapping and do not mark the record dirty.
		/// </summary>
		public decimal AmtPInsPaid
		{
			get { return m_AmtPInsPaid; }
			set
			{
				m_AmtPInsPaid = value;
			}
		}

		public decimal AmtSInsPaid
		{
			get { return m_AmtSInsPaid; }
			set
			{
				m_AmtSInsPaid = value;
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

		[ColumnMapping("PrPreAuthAmt")]
		public decimal PrPreAuthAmt
		{
			get { return m_prPreAuthAmt; }
			set
			{
				Dirty = true;
				m_prPreAuthAmt = value;
			}
		}

		[ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set
			{
				Dirty = true;
				m_createDate = value;
			}
		}

		/// <summary>
		/// Combines the two stored columns. For example, dollars 12 and cents 34 give 12 + 34/100 =
		/// 12.34.
		/// </summary>
		public decimal ScPreAuthAmt
		{
			get
			{
				decimal preAuthAmt = new decimal(ScPreAuthDollars);
				if (ScPreAuthCents != 0)
				{
					preAuthAmt = preAuthAmt + (ScPreAuthCents / (new decimal(100)));
				}
				return preAuthAmt;
			}
			set
			{
				// Convert.ToInt16 rounds to the nearest whole value, so the cents can come out
				// negative. For example, 12.75 stores dollars 13 and cents (12.75 - 13) * 100 =
				// -25, and the getter still returns 13 - 0.25 = 12.75. Values beyond the short
				// range throw OverflowException.
				ScPreAuthDollars = Convert.ToInt16(value);
				ScPreAuthCents = Convert.ToInt16((value - (new decimal(ScPreAuthDollars))) * (new decimal(100)));
			}
		}

		[ColumnMapping("ScPreAuthDollars")]
		public short ScPreAuthDollars
		{
			get { return m_scPreAuthDollars; }
			set
			{
				Dirty = true;
				m_scPreAuthDollars = value;
			}
		}

		[ColumnMapping("ScPreAuthCents")]
		public short ScPreAuthCents
		{
			get { return m_scPreAuthCents; }
			set
			{
				Dirty = true;
				m_scPreAuthCents = value;
			}
		}

		[ColumnMapping("AuthStatus2")]
		public EPreAuthStatus AuthStatus2
		{
			get { return m_authStatus2; }
			set
			{
				if (m_authStatus2 != value)
				{
					Dirty = true;
					m_authStatus2 = value;
				}
			}
		}

		[ColumnMapping("RangeStart")]
		public short RangeStart
		{
			get { return m_rangeStart; }
			set
			{
				if (m_rangeStart != value)
				{
					Dirty = true;
					m_rangeStart = value;
				}
			}
		}

		[ColumnMapping("DonotBillIns")]
		public bool DonotBillIns
		{
			get { return m_donotBillIns; }
			set
			{
				Dirty = true;
				m_donotBillIns = value;
			}
		}

		[ColumnMapping("TxCaseId")]
		public int TxCaseId
		{
			get { return m_txCaseId; }
			set
			{
				if (m_txCaseId != value)
				{
					Dirty = true;
					m_txCaseId = value;
				}
			}
		}

		[ColumnMapping("TxCaseVistNumber")]
		public short TxCaseVistNumber
		{
			get { return m_txCaseVistNumber; }
			set
			{
				if (m_txCaseVistNumber != value)
				{
					Dirty = true;
					m_txCaseVistNumber = value;
				}
			}
		}

		/// <summary>
		/// Ignores the instance it is called on and copies from proc. Every assignment goes through
		/// a setter, so the new record is dirty. AuthStatus, AuthStatus2, RangeStart, TxCaseId and
		/// TxCaseVistNumber are not copied and keep their defaults.
		/// </summary>
		public GuesProcedureRecord smartClone(GuesProcedureRecord proc)
		{
			GuesProcedureRecord newProc = new GuesProcedureRecord();
			newProc.PatId = proc.PatId;
			newProc.ProcedureId = proc.ProcedureId;
			newProc.GuarId = proc.GuarId;
			newProc.ChartStatus = proc.ChartStatus;
			newProc.Date = proc.Date;
			newProc.ProcCodeId = proc.ProcCodeId;
			newProc.ClaimId = proc.ClaimId;
			newProc.AmtPInsPaid = proc.AmtPInsPaid;
			newProc.AmtSInsPaid = proc.AmtSInsPaid;
			newProc.Amount = proc.Amount;
			newProc.PrPreAuthAmt = proc.PrPreAuthAmt;
			newProc.CreateDate = proc.CreateDate;
			newProc.ScPreAuthDollars = proc.ScPreAuthDollars;
			newProc.ScPreAuthCents = proc.ScPreAuthCents;
			newProc.DonotBillIns = proc.DonotBillIns;
			newProc.AdaCode = proc.AdaCode;

			return newProc;
		}

		/// <summary>
		/// Uses con directly, so the caller must pass an open connection.
		/// </summary>
		public static EntityCollection GetProceduresByClaimId(Connection con, int ClaimId)
		{
			return con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByClaimId", ClaimId);
		}

		public static EntityCollection GetProceduresByGuarAndDate(Connection con, int GuarId, DateTime Date)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			// The chart status placeholder is always filled with PROPOSED, so only proposed
			// procedures for that guarantor and exact Date are returned.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByGuarAndDate", GuarId, Date, (short)EChartStatus.PROPOSED);
		}

		public static EntityCollection GetProceduresByCaseId(Connection con, int PatientId, int TxCaseId)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			return con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByCaseId", PatientId, TxCaseId);
		}

		public static EntityCollection GetTxByGuar(Connection con, int GuarId)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			// The GetTxByGuar filter accepts four fixed ChartStatus codes written into its
			// definition.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetTxByGuar", GuarId);
		}
	}
}
