/*
 * Maps rows of the procedure table for reading and offers static lookups by claim, by guarantor
 * and date, by patient and treatment case, and by guarantor for the listed chart statuses. Each
 * lookup runs a filter declared on the class. Every lookup except GetProceduresByClaimId creates
 * its own connection when passed null. Most setters mark the record dirty. ProcedureId also flags
 * a key change, and a few setters act only when the value really changes. ScPreAuthAmt presents
 * the stored dollar and cent columns as one decimal, and smartClone copies a record into a new
 * object.
 */
using System;
using Rallato.Persist;
using Rallato.XMLEngine;
using Rallato.Persist.Core;
namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// A stripped procedure record used for the guestimate.
	/// </summary>
	[XMLDocument("GuesProcedureRecord")]
	[TableMapping("Procedure_dat")]
	[DefineFilter("GetTxByGuar", "GuarId = ? AND (ChartStatus = 105 OR ChartStatus = 112 OR ChartStatus = 106 OR ChartStatus = 107)", "@GuarId")]
	[DefineFilter("GetProceduresByClaimId","ClaimId = ?","@ClaimId")]
	[DefineFilter("GetProceduresByGuarAndDate","GuarId = ? AND Date = ? AND ChartStatus = 102", new string[]{"@GuarId","@Date"})]
	[DefineFilter("GetProceduresByCaseId","PatId = ? AND TxCaseId = ?", new string[2]{"@PatId","@TxCaseId"})]
	public class GuesProcedureRecord:Persistent
	{
		private int m_patId;
		private int m_procedureId;
		private int m_guarId;
		private Int16 m_chartStatus;
		private EPreAuthStatus m_authStatus;
		private System.DateTime m_date;
		private int m_procCodeId;
		private int m_claimId;
		private string m_adaCode;
		private decimal m_AmtPInsPaid;
		private decimal m_AmtSInsPaid;
		private decimal m_amount;
		private decimal m_prPreAuthAmt;
		private System.DateTime m_createDate;
		private Int16 m_scPreAuthDollars;
		private Int16 m_scPreAuthCents;
		private EPreAuthStatus m_authStatus2;
		private Int16 m_rangeStart;
		private bool m_donotBillIns;
		private int m_txCaseId;
		private Int16 m_txCaseVistNumber;
		public GuesProcedureRecord(){}

		[XMLSingleNode("PatId")]
		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { Dirty = true; m_patId = value; }
		}

		[AutoNumber]
		[ColumnMapping("ProcedureId")]
		[XMLSingleNode("ProcedureId")]
		public int ProcedureId
		{
			get { return m_procedureId; }
			// As with ClaimId on claims, only a different value flags the key as changed and marks
			// the record dirty.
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

		[XMLSingleNode("GuarId")]
		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { Dirty = true; m_guarId = value; }
		}

		[XMLSingleNode("ChartStatus")]
		[ColumnMapping("ChartStatus")]
		public Int16 ChartStatus
		{
			get { return m_chartStatus; }
			set { Dirty = true; m_chartStatus = value; }
		}
		[XMLSingleNode("AuthStatus")]
		[ColumnMapping("AuthStatus")]
		public EPreAuthStatus AuthStatus
		{
			get { return m_authStatus; }
			set { if (m_authStatus != value) {	Dirty = true; m_authStatus = value; } }
		}

		[XMLSingleNode("Date")]
		[ColumnMapping("Date")]
		public DateTime Date
		{
			get { return m_date; }
			set { Dirty = true; m_date = value; }
		}

		[XMLSingleNode("ProcCodeId")]
		[ColumnMapping("ProcCodeId")]
		[ForeignKey("PROC_CO2_DAT","CodeId")]
		public int ProcCodeId
		{
			get { return m_procCodeId; }
			set { Dirty = true; m_procCodeId = value; }
		}

		[XMLSingleNode("ClaimId")]
		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get { return m_claimId; }
			set { Dirty = true; m_claimId = value; }
		}

		// The value comes from the ADACode column of PROC_CO2_DAT, matched through CodeId, and its
		// setter never marks the record dirty.
		[XMLSingleNode("AdaCode")]
		[ForeignColumn("PROC_CO2_DAT","ADACode","CodeId")]
		public string AdaCode
		{
			get { return m_adaCode; }
			set { m_adaCode = value; }
		}

		// AmtPInsPaid and AmtSInsPaid carry no mapping attributes and never touch Dirty, so they
		// hold only values that code assigns, for example in smartClone.
		public decimal AmtPInsPaid
		{
			get { return m_AmtPInsPaid; }
			set { m_AmtPInsPaid = value; }
		}

		public decimal AmtSInsPaid
		{
			get { return m_AmtSInsPaid; }
			set { m_AmtSInsPaid = value; }
		}

		[XMLSingleNode("Amount")]
		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { Dirty = true; m_amount = value; }
		}

		[ColumnMapping("PrPreAuthAmt")]
		[XMLSingleNode("PrPreAuthAmt")]
		public decimal PrPreAuthAmt
		{
			get { return m_prPreAuthAmt; }
			set { Dirty = true; m_prPreAuthAmt = value; }
		}

		[ColumnMapping("CreateDate")]
		[XMLSingleNode("CreateDate")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set { Dirty = true; m_createDate = value; }
		}

		// The amount is derived as ScPreAuthDollars plus ScPreAuthCents / 100. It has no field or
		// mapping of its own.
		public decimal ScPreAuthAmt
		{
			get 
			{
				decimal retVal = new decimal((int)ScPreAuthDollars);
				if (ScPreAuthCents != 0)
				{
					retVal += ((decimal)ScPreAuthCents / (new decimal(100)));
				}
				return retVal;
			}
			set
			{
				// Convert.ToInt16 rounds to nearest rather than down, so cents can be negative.
				// For example, 12.75 gives 13 dollars and -25 cents, and the getter returns 13 -
				// 0.25 = 12.75 again, while 12.34 gives 12 and 34. Digits past the cents are
				// rounded away, and amounts outside the Int16 range throw OverflowException.
				ScPreAuthDollars = Convert.ToInt16(value);
				ScPreAuthCents = Convert.ToInt16((value - (decimal)ScPreAuthDollars) * (new decimal(100)));
			}
		}

		[XMLSingleNode("ScPreAuthDollars")]
		[ColumnMapping("ScPreAuthDollars")]
		public Int16 ScPreAuthDollars
		{
			get { return m_scPreAuthDollars; }
			set { Dirty = true; m_scPreAuthDollars = value; }
		}

		[XMLSingleNode("ScPreAuthCents")]
		[ColumnMapping("ScPreAuthCents")]
		public Int16 ScPreAuthCents
		{
			get { return m_scPreAuthCents; }
			set { Dirty = true; m_scPreAuthCents = value; }
		}

		[ColumnMapping("AuthStatus2")]
		[XMLSingleNode("AuthStatus2")]
		public EPreAuthStatus AuthStatus2
		{
			get { return m_authStatus2; }
			set { if (m_authStatus2 != value) { Dirty = true; m_authStatus2 = value; }}
		}

		[ColumnMapping("RangeStart")]
		[XMLSingleNode("RangeStart")]
		public Int16 RangeStart
		{
			get { return m_rangeStart; }
			set {if (m_rangeStart != value) {	Dirty = true; m_rangeStart = value; }}
		}
		[XMLSingleNode("DonotBillIns")]
		[ColumnMapping("DonotBillIns")]
		public bool DonotBillIns
		{
			get { return m_donotBillIns; }
			set { Dirty = true; m_donotBillIns = value; }
		}

		[ColumnMapping("TxCaseId")]
		public int TxCaseId
		{
			get { return m_txCaseId; }
			set { if (m_txCaseId != value) { Dirty = true; m_txCaseId = value; } }
		}
		[ColumnMapping("TxCaseVistNumber")]
		public Int16 TxCaseVistNumber
		{	
			get { return m_txCaseVistNumber; }
			set { if (m_txCaseVistNumber != value) { Dirty = true; m_txCaseVistNumber = value; } } 
		}

		// Builds the copy from the argument, not from this instance. AuthStatus, AuthStatus2,
		// RangeStart, TxCaseId and TxCaseVistNumber are not copied and keep their defaults.
		// Setting ProcedureId on the new object flags a key change whenever the id is nonzero.
		public GuesProcedureRecord smartClone(GuesProcedureRecord proc)
		{
			GuesProcedureRecord pr = new GuesProcedureRecord();
			pr.PatId = proc.PatId;
			pr.ProcedureId = proc.ProcedureId;
			pr.GuarId = proc.GuarId;
			pr.ChartStatus = proc.ChartStatus;
			pr.Date = proc.Date;
			pr.ProcCodeId = proc.ProcCodeId;
			pr.ClaimId = proc.ClaimId;
			pr.AmtPInsPaid = proc.AmtPInsPaid;
			pr.AmtSInsPaid = proc.AmtSInsPaid;
			pr.Amount = proc.Amount;
			pr.PrPreAuthAmt = proc.PrPreAuthAmt;
			pr.CreateDate = proc.CreateDate;
			pr.ScPreAuthDollars = proc.ScPreAuthDollars;
			pr.ScPreAuthCents = proc.ScPreAuthCents;
			pr.DonotBillIns = proc.DonotBillIns;
			pr.AdaCode=proc.AdaCode;
			return pr;
		}

		public static EntityCollection GetProceduresByClaimId(Connection con, int ClaimId)
		{
			// Unlike the other lookups, this one uses con as given, so callers must pass a
			// connection and never null.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetProceduresByClaimId", ClaimId);
		}

		public static EntityCollection GetProceduresByGuarAndDate(Connection con,int GuarId, DateTime Date)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			// The filter also requires ChartStatus 102, so other procedures on that date are left
			// out.
			return con.GetEntities(typeof(GuesProcedureRecord),"GetProceduresByGuarAndDate",GuarId, Date);
		}
		public static EntityCollection GetProceduresByCaseId(Connection con,int PatientId, int TxCaseId)
		{
			if(con==null)
			{
				Manager m = new Manager();
				con=m.CreateConnection();
			}
			// The arguments bind to PatId and TxCaseId in that order, so swapping them selects
			// different rows.
			return con.GetEntities(typeof(GuesProcedureRecord),"GetProceduresByCaseId",PatientId,TxCaseId);
		}
		public static EntityCollection GetTxByGuar(Connection con,int GuarId)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			// Matches ChartStatus 105, 106, 107 or 112 for the guarantor on any date.
			return con.GetEntities(typeof(GuesProcedureRecord), "GetTxByGuar", GuarId);
		}
	}
}
