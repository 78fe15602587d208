/*
 * Maps one row of the Ins_dat carrier table onto properties. Each property is bound by attributes
 * to a column of the same name and to an XML node of the same name inside an InsCarrierRecord
 * document. A record is filled either by the constructor that takes an ID and calls Load, or in
 * bulk through LoadInsByInsId, which runs the SelectByInsId filter declared on the class. Every
 * setter sets the base Dirty property, and the ID setter also sets KeyValueChanged, so every
 * change made through a property reaches the base class.
 */
namespace Rallato.PORep.Misc.Guestimate 
{
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.XMLEngine;

	/// <summary>
	/// Persistent class that stores a single row of the Ins_dat table.  Based on
	/// Rallato.Persist.Persistent.
	/// </summary>
    [XMLDocument("InsCarrierRecord")]
    [DefineFilter("SelectByInsId", "InsId = ?", "@InsId")]
	[TableMapping("Ins_dat")]
	public class InsCarrierRecord : Persistent
	{
		/// <summary>
		/// The backing fields hold the column values directly and keep their type defaults (0,
		/// false) until a load or a setter fills them.
		/// </summary>
		private int m_insId;
		private short m_renewMonth;
		private short m_claimFormat;
		private decimal m_maxCovPerson;
		private decimal m_maxCovFamily;
		private int m_insTableId;
		private short m_insCov;
		private short m_secInsCov;
		private short m_insType;
		private short m_insFlag;
		private int m_feeSchedule;
		private decimal m_stdDedPerson;
		private decimal m_prvDedPerson;
		private decimal m_othDedPerson;
		private decimal m_stdDedPersonLT;
		private decimal m_prvDedPersonLT;
		private decimal m_othDedLT;
		private decimal m_stdDedFamily;
		private decimal m_prvDedFamily;
		private decimal m_othDedFamily;
		private short m_claimType;
        private bool m_dBI;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public InsCarrierRecord() : base()
		{
		}

		/// <summary>
		/// Constructor that initialises by loading the persistent row indetified by 
		/// <paramref name="InsId"/>
		/// </summary>
		/// <param name="InsId">
		/// The ID of the persistent row to be loaded.
		/// </param>
		public InsCarrierRecord(int InsId) : base()
		{
			Load(InsId);
		}

		#region Properties

        [AutoNumber()]
        [ColumnMapping("InsId")]
        [XMLSingleNode("InsId")]
		public int InsId
		{
			get { return m_insId; }
			set 
			{
				// Assigning the ID it already holds does nothing, so KeyValueChanged and Dirty are
				// raised only by a real change; for example, setting 12 on a record that already
				// holds 12 leaves both flags as they were.
				if (m_insId != value)
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_insId = value;
				}
			}
		}

        [XMLSingleNode("RenewMonth")]
        [ColumnMapping("RenewMonth")]
        public short RenewMonth
		{
			get { return m_renewMonth; }
			// Unlike the ID, this setter and every other non-key setter set Dirty even when the
			// new value equals the old one, so reassigning the same month still flags the record.
			set { base.Dirty = true; m_renewMonth = value; }
		}

        [XMLSingleNode("ClaimFormat")]
        [ColumnMapping("ClaimFormat")]
        public short ClaimFormat
		{
			get { return m_claimFormat; }
			set { base.Dirty = true; m_claimFormat = value; }
		}

        [ColumnMapping("MaxCovPerson")]
        [XMLSingleNode("MaxCovPerson")]
        public decimal MaxCovPerson
		{
			get { return m_maxCovPerson; }
			set { base.Dirty = true; m_maxCovPerson = value; }
		}

        [ColumnMapping("MaxCovFamily")]
        [XMLSingleNode("MaxCovFamily")]
        public decimal MaxCovFamily
		{
			get { return m_maxCovFamily; }
			set { base.Dirty = true; m_maxCovFamily = value; }
		}

        [ColumnMapping("InsTableId")]
        [XMLSingleNode("InsTableId")]
        public int InsTableId
		{
			get { return m_insTableId; }
			set { base.Dirty = true; m_insTableId = value; }
		}

        [ColumnMapping("InsCov")]
        [XMLSingleNode("InsCov")]
        public short InsCov
		{
			get { return m_insCov; }
			set { base.Dirty = true; m_insCov = value; }
		}

        [XMLSingleNode("SecInsCov")]
        [ColumnMapping("SecInsCov")]
        public short SecInsCov
		{
			get { return m_secInsCov; }
			set { base.Dirty = true; m_secInsCov = value; }
		}

        [ColumnMapping("InsType")]
        [XMLSingleNode("InsType")]
        public short InsType
		{
			get { return m_insType; }
			set { base.Dirty = true; m_insType = value; }
		}

        [XMLSingleNode("InsFlag")]
        [ColumnMapping("InsFlag")]
        public short InsFlag
		{
			get { return m_insFlag; }
			set { base.Dirty = true; m_insFlag = value; }
		}

        [XMLSingleNode("FeeSchedule")]
        [ColumnMapping("FeeSchedule")]
        public int FeeSchedule
		{
			get { return m_feeSchedule; }
			set { base.Dirty = true; m_feeSchedule = value; }
		}

        /// <summary>
        /// The deductible amounts come in three groups of three (Std, Prv and Oth for person,
        /// person LT and family); they are independent columns, and nothing in this class keeps
        /// them consistent with one another or with MaxCovPerson and MaxCovFamily.
        /// </summary>
        [ColumnMapping("StdDedPerson")]
        [XMLSingleNode("StdDedPerson")]
        public decimal StdDedPerson
		{
			get { return m_stdDedPerson; }
			set { base.Dirty = true; m_stdDedPerson = value; }
		}

        [XMLSingleNode("PrvDedPerson")]
        [ColumnMapping("PrvDedPerson")]
        public decimal PrvDedPerson
		{
			get { return m_prvDedPerson; }
			set { base.Dirty = true; m_prvDedPerson = value; }
		}

        [ColumnMapping("OthDedPerson")]
        [XMLSingleNode("OthDedPerson")]
        public decimal OthDedPerson
		{
			get { return m_othDedPerson; }
			set { base.Dirty = true; m_othDedPerson = value; }
		}

        [XMLSingleNode("StdDedPersonLT")]
        [ColumnMapping("StdDedPersonLT")]
        public decimal StdDedPersonLT
		{
			get { return m_stdDedPersonLT; }
			set { base.Dirty = true; m_stdDedPersonLT = value; }
		}

        [ColumnMapping("PrvDedPersonLT")]
        [XMLSingleNode("PrvDedPersonLT")]
        public decimal PrvDedPersonLT
		{
			get { return m_prvDedPersonLT; }
			set { base.Dirty = true; m_prvDedPersonLT = value; }
		}

        /// <summary>
        /// The column and the node are named OthDedLT, not OthDedPersonLT, so the mapping strings
        /// must stay exactly as written to match the stored data.
        /// </summary>
        [XMLSingleNode("OthDedLT")]
        [ColumnMapping("OthDedLT")]
        public decimal OthDedLT
		{
			get { return m_othDedLT; }
			set { base.Dirty = true; m_othDedLT = value; }
		}

        [ColumnMapping("StdDedFamily")]
        [XMLSingleNode("StdDedFamily")]
        public decimal StdDedFamily
		{
			get { return m_stdDedFamily; }
			set { base.Dirty = true; m_stdDedFamily = value; }
		}

        [XMLSingleNode("PrvDedFamily")]
        [ColumnMapping("PrvDedFamily")]
        public decimal PrvDedFamily
		{
			get { return m_prvDedFamily; }
			set { base.Dirty = true; m_prvDedFamily = value; }
		}

        [XMLSingleNode("OthDedFamily")]
        [ColumnMapping("OthDedFamily")]
        public decimal OthDedFamily
		{
			get { return m_othDedFamily; }
			set { base.Dirty = true; m_othDedFamily = value; }
		}

        [ColumnMapping("ClaimType")]
        [XMLSingleNode("ClaimType")]
        public short ClaimType
		{
			get { return m_claimType; }
			set { base.Dirty = true; m_claimType = value; }
		}

        [XMLSingleNode("DBI")]
        [ColumnMapping("DBI")]
        public bool DBI
		{
			get { return m_dBI; }
			set { base.Dirty = true; m_dBI = value; }
		}

		#endregion Properties

        #region Class methods

        /// <summary>
        /// Creates a new Manager and a new connection on every call and returns whatever
        /// GetEntities yields for the SelectByInsId filter, with insId bound to its single
        /// parameter.
        /// </summary>
        public static EntityCollection LoadInsByInsId(int insId)
        {
            Manager man = new Manager();
            Connection con = man.CreateConnection();

            // This string must equal the filter name declared in the DefineFilter attribute on the
            // class; renaming only one of the two breaks the lookup.
            return con.GetEntities(typeof(InsCarrierRecord), "SelectByInsId", insId);
        }

        #endregion Class methods

    }
}
