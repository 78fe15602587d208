/*
 * Maps DCAttach_dat rows, joined with a referral id and LastName from REFERRAL_DAT, to a
 * change-tracking attachment record. It loads them by type, with optional inclusive last-name
 * bounds. Named filters declared on the class carry '?' placeholders that GetEntities fills in
 * order, with the attachment type always last. Setters update a field only on a real change and
 * set Dirty, and ReferralId and AutoIncKey also set KeyValueChanged. GetAttachmentSubRecord passes
 * the attachment columns and change flags on as a DocAttachmentRecord.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Documents
{
    [DefineFilter(ReferralAttachmentOJRecord.FN_ONLY_REFERRAL_TYPES,
        "EAttachType = ?", "@Type")]
    [TableMapping("DCAttach_dat")]
    [DefineFilter(ReferralAttachmentOJRecord.FN_NAME_RANGE_LU,
        "LastName >= ? and " +
        "LastName <= ? and " + 
        "EAttachType = ?", 
        new string[] { "@LastNameBegin", "@LastNameEnd", 
            "@EAttachType" })]
    [DefineFilter(ReferralAttachmentOJRecord.FN_NAME_RANGE_LO,
        "LastName >= ? and " +
        "EAttachType = ?", 
        new string[] { "@LastName", "@EAttachType" })]
    [DefineFilter(ReferralAttachmentOJRecord.FN_NAME_RANGE_UO,
        "LastName <= ? and " +
        "EAttachType = ?", 
        new string[] { "@LastName", "@EAttachType" })]
    public class ReferralAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // Filter keys are matched by string against the DefineFilter attributes above, so an
        // attribute and its constant must change together.
        internal const string FN_ONLY_REFERRAL_TYPES = "OnlyReferralTypes";
        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_referralId = 0;
        private string m_name;
        private Int32 m_autoIncKey = 0;
        private Int32 m_documentId = 0;
        private Rallato.Common.Documents.EAttachmentEntityType m_attachedToType = 0;
        private Int32 m_attachToId = 0;
        // Holds DateTime.MinValue until a load or an assignment replaces it.
        private DateTime m_modifiedDate = System.DateTime.MinValue;
        private Int32 m_signatureId = 0;

        #region reportable properties

        // Changing this sets KeyValueChanged as well as Dirty, marking the record's key as
        // altered.
        [ForeignColumn("REFERRAL_DAT", "ReferralId", "ReferralId")]
        public int ReferralId
        {
            get { return m_referralId; }
            set
            {
                if (m_referralId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_referralId = value;
                }
            }
        }

        // Referral last name from REFERRAL_DAT. The range filters bound that same LastName column,
        // so LoadByRange compares rs and re with last names only.
        [ForeignColumn("REFERRAL_DAT", "LastName", "ReferralId")]
        public string Name
        {
            get { return m_name; }
            set
            {
                if (m_name != value)
                {
                    Dirty = true;
                    m_name = value;
                }
            }
        }

        #endregion

        [ColumnMapping("AttachId")]
        public Int32 AutoIncKey
        {
            get { return m_autoIncKey; }
            set
            {
                if (m_autoIncKey != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_autoIncKey = value;
                }
            }
        }

        [ColumnMapping("DocId")]
        public Int32 DocumentId
        {
            get { return m_documentId; }
            set
            {
                if (m_documentId != value)
                {
                    Dirty = true;
                    m_documentId = value;
                }
            }
        }

        [ColumnMapping("EAttachType")]
        public Rallato.Common.Documents.EAttachmentEntityType AttachedToType
        {
            get { return m_attachedToType; }
            set
            {
                if (m_attachedToType != value)
                {
                    Dirty = true;
                    m_attachedToType = value;
                }
            }
        }

        // Per the ForeignKey attribute, EAttachId links to REFERRAL_DAT.ReferralId; changes mark
        // only Dirty.
        [ForeignKey("REFERRAL_DAT", "ReferralId"), 
        ColumnMapping("EAttachId")]
        public Int32 AttachToId
        {
            get { return m_attachToId; }
            set
            {
                if (m_attachToId != value)
                {
                    Dirty = true;
                    m_attachToId = value;
                }
            }
        }

        [ColumnMapping("ModifiedDate")]
        public DateTime ModifiedDate
        {
            get { return m_modifiedDate; }
            set
            {
                if (m_modifiedDate != value)
                {
                    Dirty = true;
                    m_modifiedDate = value;
                }
            }
        }

        [ColumnMapping("SignatureId")]
        public Int32 SignatureId
        {
            get { return m_signatureId; }
            set
            {
                if (m_signatureId != value)
                {
                    Dirty = true;
                    m_signatureId = value;
                }
            }
        }

        #region IGetAttachmentSubRecord Members

        // Copies the six DCAttach_dat columns and drops ReferralId and Name. It then overwrites
        // Dirty and KeyValueChanged with this record's flags, so the copy reflects the source's
        // change state rather than the effect of the assignments above.
        public DocAttachmentRecord GetAttachmentSubRecord()
        {
            DocAttachmentRecord dar = new DocAttachmentRecord();
            dar.AttachedToType = this.AttachedToType;
            dar.AttachToId = this.AttachToId;
            dar.AutoIncKey = this.AutoIncKey;
            dar.DocumentId = this.DocumentId;
            dar.ModifiedDate = this.ModifiedDate;
            dar.SignatureId = this.SignatureId;

            dar.Dirty = this.Dirty;
            dar.KeyValueChanged = this.KeyValueChanged;
            return dar;
        }

        #endregion
        // Returns every row whose EAttachType equals attachtype, with no name bounds.
        public static EntityCollection LoadAll(Rallato.Common.Documents.EAttachmentEntityType attachtype)
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            return conn.GetEntities(
                typeof(ReferralAttachmentOJRecord),
                ReferralAttachmentOJRecord.FN_ONLY_REFERRAL_TYPES, 
                attachtype);
        }

        // Selects a query from which bounds are set, with null and empty both meaning absent, and
        // both bounds are inclusive. For example, rs "Jones" with re "Smith" returns last names
        // from "Jones" through "Smith", including both. Rs null with re "Smith" drops the lower
        // bound, and both absent goes to LoadAll(attachtype).
        public static EntityCollection LoadByRange(string rs, string re, Rallato.Common.Documents.EAttachmentEntityType attachtype)
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            if (String.IsNullOrEmpty(rs) && String.IsNullOrEmpty(re))
            {
                return ReferralAttachmentOJRecord.LoadAll(attachtype);
            }
            else if (String.IsNullOrEmpty(rs))
            {
                return conn.GetEntities(
                    typeof(ReferralAttachmentOJRecord),
                    ReferralAttachmentOJRecord.FN_NAME_RANGE_UO,
                    re, attachtype);
            }
            else if (String.IsNullOrEmpty(re))
            {
                return conn.GetEntities(
                    typeof(ReferralAttachmentOJRecord),
                    ReferralAttachmentOJRecord.FN_NAME_RANGE_LO,
                    rs, attachtype);
            }
            else
            {
                // Values follow the placeholder order of the lower-and-upper filter: lower bound,
                // upper bound, then attachtype.
                return conn.GetEntities(
                    typeof(ReferralAttachmentOJRecord),
                    ReferralAttachmentOJRecord.FN_NAME_RANGE_LU,
                    rs, re, attachtype);
            }


        }

    }
}
