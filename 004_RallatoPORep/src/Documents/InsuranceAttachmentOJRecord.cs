/*
 * Maps DCAttach_dat rows, joined with an insurer id and InsCoName from INS_DAT, to a
 * change-tracking attachment record. It loads them by attachment type, with optional inclusive
 * name bounds. Unlike the employer record, every filter takes EAttachType as a parameter, so the
 * caller's attachtype is always bound as the last '?' value. Setters update a field only when the
 * value differs and then set Dirty, and InsuranceId and AutoIncKey also set KeyValueChanged.
 * GetAttachmentSubRecord exports the table columns and flags as a DocAttachmentRecord.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Documents
{
    /// <summary>
    /// Each parameter array lists names in the same order as the '?' marks, name bounds first and
    /// type last; the GetEntities calls below must pass values in that same order.
    /// </summary>
    [TableMapping("DCAttach_dat")]
    [DefineFilter(InsuranceAttachmentOJRecord.FN_ONLY_INSURANCE_TYPES,
        "EAttachType = ?", "@EAttachType")]
    [DefineFilter(InsuranceAttachmentOJRecord.FN_NAME_RANGE_LU,
        "InsCoName >= ? and " + 
        "InsCoName <= ? and " +
        "EAttachType = ?", 
        new string[] { "@LastNameBegin", "@LastNameEnd", "@EAttachType" })]
    [DefineFilter(InsuranceAttachmentOJRecord.FN_NAME_RANGE_LO,
        "InsCoName >= ? and " +
        "EAttachType = ?", 
        new string[] { "@LastName", "@EAttachType" })]
    [DefineFilter(InsuranceAttachmentOJRecord.FN_NAME_RANGE_UO,
        "InsCoName <= ? and " +
        "EAttachType = ?",
        new string[] { "@LastName", "@EAttachType" })]
    public class InsuranceAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // These filter keys must equal the names in the DefineFilter attributes; the range keys
        // reuse the same strings as the other attachment records and are defined on this class's
        // attributes.
        internal const string FN_ONLY_INSURANCE_TYPES = "OnlyInsuranceTypes";
        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_insuranceId = 0;
        private string m_name;
        private Int32 m_autoIncKey = 0;
        private Int32 m_documentId = 0;
        private Rallato.Common.Documents.EAttachmentEntityType m_attachedToType = 0;
        private Int32 m_attachToId = 0;
        private DateTime m_modifiedDate = System.DateTime.MinValue;
        private Int32 m_signatureId = 0;

        #region reportable properties
        // Marks KeyValueChanged as well as Dirty; per its attribute, the value is read from
        // INS_DAT through InsId.
        [ForeignColumn("INS_DAT", "InsId", "InsId")]
        public int InsuranceId
        {
            get { return m_insuranceId; }
            set
            {
                if (m_insuranceId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_insuranceId = value;
                }
            }
        }

        // Insurer name from INS_DAT's InsCoName column, the column named in the range filters; a
        // change sets only Dirty.
        [ForeignColumn("INS_DAT", "InsCoName", "InsId")]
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

        // Per the ForeignKey attribute, EAttachId is tied to INS_DAT.InsId; changes mark only
        // Dirty.
        [ForeignKey("INS_DAT", "InsId")]
        [ColumnMapping("EAttachId")]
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

        // Copies the six DCAttach_dat columns, not InsuranceId or Name. It then sets Dirty and
        // KeyValueChanged last, so the copy carries this record's flags regardless of the earlier
        // property assignments.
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

        // Returns every row whose EAttachType equals attachtype; no name bounds apply.
        public static EntityCollection LoadAll(Rallato.Common.Documents.EAttachmentEntityType attachtype)
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            return conn.GetEntities(
                typeof(InsuranceAttachmentOJRecord),
                InsuranceAttachmentOJRecord.FN_ONLY_INSURANCE_TYPES,
                attachtype);
        }

        // Picks one of four queries from which bounds are given, with null and empty counting as
        // absent, and always appends attachtype. For example, rs "M" with re null gives InsCoName
        // >= "M" and EAttachType = attachtype. Rs "A" with re "F" applies both inclusive bounds,
        // and both absent defers to LoadAll(attachtype).
        public static EntityCollection LoadByRange(string rs, string re, Rallato.Common.Documents.EAttachmentEntityType attachtype)
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            if (String.IsNullOrEmpty(rs) && String.IsNullOrEmpty(re))
            {
                return InsuranceAttachmentOJRecord.LoadAll(attachtype);
            }
            else if (String.IsNullOrEmpty(rs))
            {
                // Only re is present, so it fills the single name placeholder of the upper-only
                // filter.
                return conn.GetEntities(
                    typeof(InsuranceAttachmentOJRecord),
                    InsuranceAttachmentOJRecord.FN_NAME_RANGE_UO,
                    re, attachtype);
            }
            else if (String.IsNullOrEmpty(re))
            {
                // Only rs is present, so it fills the lower-only filter's name placeholder.
                return conn.GetEntities(
                    typeof(InsuranceAttachmentOJRecord),
                    InsuranceAttachmentOJRecord.FN_NAME_RANGE_LO,
                    rs, attachtype);
            }
            else
            {
                return conn.GetEntities(
                    typeof(InsuranceAttachmentOJRecord),
                    InsuranceAttachmentOJRecord.FN_NAME_RANGE_LU,
                    rs, re, attachtype);
            }


        }

    }
}
