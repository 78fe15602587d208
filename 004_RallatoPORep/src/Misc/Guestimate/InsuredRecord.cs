/*
 * Maps one row of Insured_dat, which ties an insured ID to a plan and a party and keeps the
 * family's benefits used and deductibles met for the current and the previous year. A record loads
 * through the ID constructor or through LoadInsByInsId, which, despite its name, filters on
 * InsuredId. Setters set the base Dirty property, and two of the last-year getters also write back
 * through their setters when they find a negative value.
 */
namespace Rallato.PORep.Misc.Guestimate 
{
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.XMLEngine;

	/// <summary>
	/// Persistent class that stores a single row of the Insured_dat table.  Based on
	/// Rallato.Persist.Persistent.
	/// </summary>
    [DefineFilter("SelectByInsuredId", "InsuredId = ?", "@InsuredId")]
    [XMLDocument("InsuredRecord")]
    [TableMapping("Insured_dat")]
    public class InsuredRecord : Persistent
	{
		private int m_insuredId;
		private int m_insPlanId;
		private int m_insPartyId;
		private string m_idNum;
		private string m_idNum2;
		/// <summary>
		/// The current-year family totals (benefits and deductibles met) sit next to a LastYr copy
		/// of each; nothing in this class moves values between the two sets.
		/// </summary>
		private decimal m_familyBenefits;
		private short m_ins;
		private decimal m_famStdDeductMet;
		private decimal m_famPrvDeductMet;
		private decimal m_famOthDeductMet;
		private decimal m_famBenefitsLastYr;
		private decimal m_famStdDeductLastYr;
		private decimal m_famPrvDeductLastYr;
		private decimal m_famOthDeductLastYr;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public InsuredRecord() : base()
		{
		}

		/// <summary>
		/// Constructor that initialises by loading the persistent row indetified by 
		/// <paramref name="insuredId"/>
		/// </summary>
		/// <param name="insuredId">
		/// The ID of the persistent row to be loaded.
		/// </param>
        public InsuredRecord(int insuredId)
            : base()
        {
            // Load runs only after base() has completed, so the base class is set up before any
            // field is filled.
            Load(insuredId);
        }



		#region Properties

        [KeyColumn()]
        [XMLSingleNode("InsuredId")]
        [ColumnMapping("InsuredId")]
		public int InsuredId
		{
			get { return m_insuredId; }
			set 
			{
				// Only a changed ID raises KeyValueChanged and Dirty; reassigning the current
				// value leaves both flags untouched.
				if (m_insuredId != value)
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_insuredId = value;
				}
			}
		}

        [ColumnMapping("InsPlanId")]
        [XMLSingleNode("InsPlanId")]
        public int InsPlanId
		{
			get { return m_insPlanId; }
			set { base.Dirty = true; m_insPlanId = value; }
		}

        [ColumnMapping("InsPartyId")]
        [XMLSingleNode("InsPartyId")]
        public int InsPartyId
		{
			get { return m_insPartyId; }
			set { base.Dirty = true; m_insPartyId = value; }
		}

        [XMLSingleNode("IdNum")]
        [ColumnMapping("IdNum")]
        public string IdNum
		{
			get { return m_idNum; }
			set { base.Dirty = true; m_idNum = value; }
		}

        [XMLSingleNode("IdNum2")]
        [ColumnMapping("IdNum2")]
        public string IdNum2
		{
			get { return m_idNum2; }
			set { base.Dirty = true; m_idNum2 = value; }
		}

        [XMLSingleNode("FamilyBenefits")]
        [ColumnMapping("FamilyBenefits")]
        public decimal FamilyBenefits
		{
			get { return m_familyBenefits; }
			set { base.Dirty = true; m_familyBenefits = value; }
		}

        [ColumnMapping("Ins")]
        [XMLSingleNode("Ins")]
        public short Ins
		{
			get { return m_ins; }
			set { base.Dirty = true; m_ins = value; }
		}

        [XMLSingleNode("FamStdDeductMet")]
        [ColumnMapping("FamStdDeductMet")]
        public decimal FamStdDeductMet
		{
			get { return m_famStdDeductMet; }
			set { base.Dirty = true; m_famStdDeductMet = value; }
		}

        [ColumnMapping("FamPrvDeductMet")]
        [XMLSingleNode("FamPrvDeductMet")]
        public decimal FamPrvDeductMet
		{
			get { return m_famPrvDeductMet; }
			set { base.Dirty = true; m_famPrvDeductMet = value; }
		}

        [XMLSingleNode("FamOthDeductMet")]
        [ColumnMapping("FamOthDeductMet")]
        public decimal FamOthDeductMet
		{
			get { return m_famOthDeductMet; }
			set { base.Dirty = true; m_famOthDeductMet = value; }
		}

        [XMLSingleNode("FamBenefitsLastYr")]
        [ColumnMapping("FamBenefitsLastYr")]
        public decimal FamBenefitsLastYr
		{
			get 
            {
                // A negative stored value is clamped by assigning 0 through the property setter,
                // which also sets Dirty, so merely reading the property can change the record. For
                // example, a loaded value of -25.00 reads as 0 and leaves Dirty set.
                if (m_famBenefitsLastYr < 0)
                    FamBenefitsLastYr = 0;

                return m_famBenefitsLastYr; 
            }
			set { base.Dirty = true; m_famBenefitsLastYr = value; }
		}

        [ColumnMapping("FamStdDeductLastYr")]
        [XMLSingleNode("FamStdDeductLastYr")]
        public decimal FamStdDeductLastYr
		{
			get 
            {
                // This getter uses the same clamp as FamBenefitsLastYr: -10 becomes 0 and Dirty is
                // set. FamPrvDeductLastYr and FamOthDeductLastYr have no clamp and return negative
                // values unchanged.
                if (m_famStdDeductLastYr < 0)
                    FamStdDeductLastYr = 0;

                return m_famStdDeductLastYr; 
            }
			set { base.Dirty = true; m_famStdDeductLastYr = value; }
		}

        [XMLSingleNode("FamPrvDeductLastYr")]
        [ColumnMapping("FamPrvDeductLastYr")]
        public decimal FamPrvDeductLastYr
		{
			get { return m_famPrvDeductLastYr; }
			set { base.Dirty = true; m_famPrvDeductLastYr = value; }
		}

        [ColumnMapping("FamOthDeductLastYr")]
        [XMLSingleNode("FamOthDeductLastYr")]
        public decimal FamOthDeductLastYr
		{
			get { return m_famOthDeductLastYr; }
			set { base.Dirty = true; m_famOthDeductLastYr = value; }
		}

		#endregion Properties

        #region Class methods

        /// <summary>
        /// Opens a fresh connection on every call and runs the SelectByInsuredId filter with
        /// insuredId as its one parameter; the method has the same name as the carrier loader but
        /// takes an insured ID.
        /// </summary>
        public static EntityCollection LoadInsByInsId(int insuredId)
        {
            Manager man = new Manager();
            Connection con = man.CreateConnection();

            return con.GetEntities(typeof(InsuredRecord), "SelectByInsuredId", insuredId);
        }

        #endregion Class methods

    }
}
