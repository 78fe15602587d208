/*
 * Reads claim rows from Claim_dat with PatId, GuarId, InsPartyId and InsId, and adds two unmapped
 * values, InsFlag and InsuranceCarrier, that come from the insurance carrier record. Both getters
 * load that InsCarrierRecord from InsId on first use and keep it in one shared field, so reading
 * the second value reuses the same record. LoadAll returns every row.
 */
using Rallato.Persist;
using Rallato.Persist.Core;


namespace Rallato.PORep.Claims
{
	/// <summary>
	/// Summary description for ClaimInsuranceCarrierInfoRecord.
	/// </summary>
	[TableMapping("Claim_dat")]
	public class ClaimInsuranceCarrierInfoRecord : Persistent
	{
        private int m_claimId;
        private int m_patId;
        private int m_guarId;
        private int m_insPartyId;
        private int m_insId;
        private short m_insFlag;
        private string m_insuranceCarrier;
        /// <summary>
        /// Cache shared by InsFlag and InsuranceCarrier; it stays null until one of them is read
        /// while InsId is nonzero.
        /// </summary>
        private InsCarrierRecord m_InsCarrierRecord;

        #region ctors

        public ClaimInsuranceCarrierInfoRecord()
            : base()
        { }

        public ClaimInsuranceCarrierInfoRecord(int claimId)
        {
            Load(new object[] { claimId });
        }
        #endregion ctors

        //properties
        #region public properties

        [ColumnMapping("ClaimId"), AutoNumber]
        public int ClaimId
        {
            get { return m_claimId; }
            set
            {
                if (m_claimId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_claimId = value;
                }
            }
        }

        [ColumnMapping("PatId")]
        public int PatId
        {
            get { return m_patId; }
            set
            {
                if (m_patId != value)
                {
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
                if (m_guarId != value)
                {
                    Dirty = true;
                    m_guarId = value;
                }
            }
        }

        [ColumnMapping("InsPartyId")]
        public int InsPartyId
        {
            get { return m_insPartyId; }
            set
            {
                if (m_insPartyId != value)
                {
                    Dirty = true;
                    m_insPartyId = value;
                }
            }
        }

        [ColumnMapping("InsId")]
        public int InsId
        {
            get { return m_insId; }
            set
            {
                if (m_insId != value)
                {
                    Dirty = true;
                    m_insId = value;
                    m_InsCarrierRecord = null;
                }
            }
        }

        /// <summary>
        /// Not column-mapped, so setting it never marks the record Dirty. When InsId is nonzero the
        /// getter overwrites the stored value with the carrier's InsuranceFlag, so a value set here
        /// is returned only while InsId is 0.
        /// </summary>
        public short InsFlag
        {
            get
            {
                if (m_insId != 0)
                {
                    if (m_InsCarrierRecord == null)
                    {
                        m_InsCarrierRecord = new InsCarrierRecord(m_insId);
                    }
                    m_insFlag = m_InsCarrierRecord.InsuranceFlag;
                }
                return m_insFlag;
            }
            set { m_insFlag = value; }
        }

        /// <summary>
        /// Follows the same rule as InsFlag: with InsId 0 it returns whatever was last assigned
        /// (null by default), otherwise the carrier's CompanyName.
        /// </summary>
        public string InsuranceCarrier
        {
            get
            {
                if (m_insId != 0)
                {
                    if (m_InsCarrierRecord == null)
                    {
                        m_InsCarrierRecord = new InsCarrierRecord(m_insId);
                    }
                    m_insuranceCarrier = m_InsCarrierRecord.CompanyName;
                }
                return m_insuranceCarrier;
            }
            set
            { m_insuranceCarrier = value; }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Loads without a filter, so every claim row in the table is returned.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof (ClaimInsuranceCarrierInfoRecord));
        }
        #endregion
	}
}
