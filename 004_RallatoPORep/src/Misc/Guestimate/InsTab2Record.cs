/*
 * Maps rows of the InsTab2_dat coverage table; each row describes a procedure range from BegProc
 * to EndProc with its co-payment, percentage, pre-authorisation value, age cut-off and deductible
 * type. Rows are keyed on both InsTabId and BegProc, so the class filter on InsTabId alone returns
 * every range of one table. Unlike the other records, this class has no constructor that loads a
 * single row.
 */
namespace Rallato.PORep.Misc.Guestimate 
{
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.XMLEngine;

	/// <summary>
	/// Persistent class that stores a single row of the InsTab2_dat table.  Based on
	/// Rallato.Persist.Persistent.
	/// </summary>
    [XMLDocument("InsTab2Record")]
    [TableMapping("InsTab2_dat")]
    [DefineFilter("SelectByInsTab2Id", "InsTabId = ?", "@InsTabId")]
    public class InsTab2Record : Persistent
	{
		private int m_insTabId;
		private string m_begProc;
		private string m_endProc;
		private decimal m_coPayment;
		private short m_percentPay;
		private short m_preAuthReq;
		private string m_name;
		private short m_cutOffAge;
		private short m_deductibleType;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public InsTab2Record() : base()
		{
		}

		#region Properties


        [XMLSingleNode("InsTabId")]
        [ColumnMapping("InsTabId")]
        [KeyColumn()]
		public int InsTabId
		{
			get { return m_insTabId; }
			set 
			{
				if (m_insTabId != value)
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_insTabId = value;
				}
			}
		}

        /// <summary>
        /// Together with InsTabId this forms the row's key; the range bounds BegProc and EndProc
        /// are stored as strings, and both may be null on a new record.
        /// </summary>
        [KeyColumn()]
        [XMLSingleNode("BegProc")]
        [ColumnMapping("BegProc")]
        public string BegProc
		{
			get { return m_begProc; }
			set { base.Dirty = true; m_begProc = value; }
		}

        [ColumnMapping("EndProc")]
        [XMLSingleNode("EndProc")]
        public string EndProc
		{
			get { return m_endProc; }
			set { base.Dirty = true; m_endProc = value; }
		}

        [ColumnMapping("CoPayment")]
        [XMLSingleNode("CoPayment")]
        public decimal CoPayment
		{
			get { return m_coPayment; }
			set { base.Dirty = true; m_coPayment = value; }
		}

        [XMLSingleNode("PercentPay")]
        [ColumnMapping("PercentPay")]
        public short PercentPay
		{
			get { return m_percentPay; }
			set { base.Dirty = true; m_percentPay = value; }
		}

        [XMLSingleNode("PreAuthReq")]
        [ColumnMapping("PreAuthReq")]
        public short PreAuthReq
		{
			get { return m_preAuthReq; }
			set { base.Dirty = true; m_preAuthReq = value; }
		}

        [ColumnMapping("Name")]
        [XMLSingleNode("Name")]
        public string Name
		{
			get { return m_name; }
			set { base.Dirty = true; m_name = value; }
		}

        [XMLSingleNode("CutOffAge")]
        [ColumnMapping("CutOffAge")]
        public short CutOffAge
		{
			get { return m_cutOffAge; }
			set { base.Dirty = true; m_cutOffAge = value; }
		}

        [XMLSingleNode("DeductibleType")]
        [ColumnMapping("DeductibleType")]
        public short DeductibleType
		{
			get { return m_deductibleType; }
			set { base.Dirty = true; m_deductibleType = value; }
		}

		#endregion Properties

        #region Class methods

        /// <summary>
        /// A caller that passes an open connection has the query run on it, which lets several
        /// loads share one connection. Passing null makes the method create its own connection from
        /// a new Manager, as the other records' loaders always do. The filter name in the call must
        /// match the DefineFilter string on the class.
        /// </summary>
        public static EntityCollection LoadInsTab2ByInsTabId(Connection con, int insTabId)
        {
            if (con == null)
            {
                Manager man = new Manager();
                con = man.CreateConnection();
            }

            return con.GetEntities(typeof(InsTab2Record), "SelectByInsTab2Id", insTabId);
        }

        #endregion Class methods

    }
}
