/*
 * Maps rows of the DCAttach_dat table, together with an employer id and name drawn from EMP_DAT,
 * to an attachment record that tracks its own change state. The class attributes declare named
 * filters whose '?' placeholders are filled, in order, by the values passed to GetEntities.
 * LoadAll and LoadByRange each pick one of those filters and run it on a new connection. Every
 * setter changes its field only when the value differs and then sets Dirty; the setters for key
 * fields also set KeyValueChanged. GetAttachmentSubRecord hands the attachment columns and the
 * change flags on as a DocAttachmentRecord.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Documents
{
    /// <summary>
    /// Filter names here must match the constants below exactly, because the load methods select
    /// filters by those strings. The three range filters compare EAttachType to the literal 3 and
    /// take only name bounds, while the type-only filter takes the type as a parameter.
    /// </summary>
    [DefineFilter(EmployerAttachmentOJRecord.FN_ONLY_EMPLOYER_TYPES,
        "EAttachType = ?", "@EAttachType")]
    [TableMapping("DCAttach_dat")]
    [DefineFilter(EmployerAttachmentOJRecord.FN_NAME_RANGE_LU,
        "Name >= ? and " +
        "Name <= ? and " +
        "EAttachType = 3", 
        new string[] { "@LastNameBegin", "@LastNameEnd" })]
    [DefineFilter(EmployerAttachmentOJRecord.FN_NAME_RANGE_LO,
        "Name >= ? and " +
        "EAttachType = 3", 
        "@LastName")]
    [DefineFilter(EmployerAttachmentOJRecord.FN_NAME_RANGE_UO,
        "Name <= ? and " +
        "EAttachType = 3", 
        "@LastName")]
    public class EmployerAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // These filter keys are shared between the DefineFilter attributes and the GetEntities
        // calls, so both sides must change together.
        internal const string FN_ONLY_EMPLOYER_TYPES = "OnlyEmployerTypes";
        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_employerId = 0;
        private string m_name;
        private Int32 m_autoIncKey = 0;
        private Int32 m_documentId = 0;
        private Rallato.Common.Documents.EAttachmentEntityType m_attachedToType = 0;
        private Int32 m_attachToId = 0;
        // Stays DateTime.MinValue until a load or an assignment replaces it.
        private DateTime m_modifiedDate = System.DateTime.MinValue;
        private Int32 m_signatureId = 0;

        #region reportable properties
        // Setting this also marks KeyValueChanged, as AutoIncKey does, whereas the other setters
        // only mark Dirty.
        [ForeignColumn("EMP_DAT", "EmpId", "EmpId")]
        public Int32 EmployerId
        {
            get { return m_employerId; }
            set
            {
                if (m_employerId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_employerId = value;
                }
            }
        }

        // Taken from EMP_DAT's Name column through EmpId, as the attribute's arguments name it;
        // changing it sets Dirty but not KeyValueChanged.
        [ForeignColumn("EMP_DAT", "Name", "EmpId")]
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

        [ForeignKey("EMP_DAT", "EmpId"), 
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

        // Copies only the six columns mapped to DCAttach_dat and leaves out EmployerId and Name.
        // It assigns Dirty and KeyValueChanged last, so the copy reports this record's change
        // state whatever the property assignments did to those flags.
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
        // Returns every attachment whose EAttachType equals eatEmployer, with no name bounds.
        public static EntityCollection LoadAll()
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            return conn.GetEntities(
                typeof(EmployerAttachmentOJRecord),
                EmployerAttachmentOJRecord.FN_ONLY_EMPLOYER_TYPES, 
                Rallato.Common.Documents.EAttachmentEntityType.eatEmployer);
        }

        // Chooses a filter from which bounds are present, treating null and empty alike, and both
        // bounds are inclusive. For example, rs "B" with re null runs the lower-only filter as
        // Name >= "B", rs null with re "D" runs Name <= "D", and both absent fall through to
        // LoadAll.
        public static EntityCollection LoadByRange(string rs, string re)
        {
            Manager dbm = new Manager();
            Connection conn = dbm.CreateConnection();
            if (String.IsNullOrEmpty(rs) && String.IsNullOrEmpty(re))
            {
                return EmployerAttachmentOJRecord.LoadAll();
            }
            else if (String.IsNullOrEmpty(rs))
            {
                return conn.GetEntities(
                    typeof(EmployerAttachmentOJRecord),
                    EmployerAttachmentOJRecord.FN_NAME_RANGE_UO,
                    re);
            }
            else if (String.IsNullOrEmpty(re))
            {
                return conn.GetEntities(
                    typeof(EmployerAttachmentOJRecord),
                    EmployerAttachmentOJRecord.FN_NAME_RANGE_LO,
                    rs);
            }
            else
            {
                // Values are passed in placeholder order, lower bound then upper; swapping them
                // would ask for names at least re and at most rs.
                return conn.GetEntities(
                    typeof(EmployerAttachmentOJRecord),
                    EmployerAttachmentOJRecord.FN_NAME_RANGE_LU,
                    rs, re);
            }


        }

    }
}
