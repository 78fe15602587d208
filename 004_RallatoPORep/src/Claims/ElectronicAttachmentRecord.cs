/*
 * Stores electronic attachments in EAttach_dat, and each row is tied to its owner by the pair
 * AttachedSource and EntityId. Two filters declared on the class select rows by that pair, and one
 * of them also narrows by Type. The static loaders name those filters through the internal
 * constants. Setters mark the record Dirty only on a real change, and Id is the generated key.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Claims;

namespace Rallato.PORep.Claims
{
	/// <summary>
	/// ElectronicAttachmentRecord declaration
	/// </summary>
    [TableMapping("EAttach_dat"), DefineFilter("LoadBySourceAndId", "AttachedSource = ? AND EntityId = ?", "@AttachedSource", "@EntityId"),
     DefineFilter("LoadBySourceAndIdAndType", "AttachedSource = ? AND EntityId = ? AND Type = ?", "@AttachedSource", "@EntityId", "@Type")]
    public class ElectronicAttachmentRecord : Persistent
    {
        /// <summary>
        /// These strings must match the filter names in the DefineFilter attributes exactly,
        /// because the loaders pass them to GetEntities.
        /// </summary>
        internal const string LOAD_BY_SOURCEANDID = "LoadBySourceAndId";
        internal const string LOAD_BY_SOURCEANDIDANDTYPE = "LoadBySourceAndIdAndType";

        private int m_id;
        private int m_entityId; 
        /// <summary>
        /// Enum stored in the AttachedSource column; it is the first value bound in both filters.
        /// </summary>
        private ElectronicAttachmentSource m_attachedSource;
        private EElectronicAttachmentType m_type;
        private int m_documentId;
        private DateTime m_attachmentDate;
        private string m_path_CNumber; //Path for EAttachTypes.File or CNumber for anything else
        /// <summary>
        /// DefType and DefId are short columns that are read and written as they are; nothing in
        /// this class sets or checks them.
        /// </summary>
        private short m_defType;
        private short m_defId;

        #region ctors
        public ElectronicAttachmentRecord()
            : base()
        { }

        public ElectronicAttachmentRecord(int id)
        {
            Load(new object[] { id });
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Generated key; KeyValueChanged and Dirty are raised only when the value actually
        /// changes.
        /// </summary>
        [ColumnMapping("Id"), AutoNumber]
        public int Id
        {
            get { return m_id; }
            set
            {
                if (m_id != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_id = value;
                }
            }
        }

        [ColumnMapping("EntityId")]
        public int EntityId
        {
            get { return m_entityId; }
            set
            {
                if (m_entityId != value)
                {
                    Dirty = true;
                    m_entityId = value;
                }
            }
        }

        [ColumnMapping("AttachedSource")]
        public ElectronicAttachmentSource AttachedSource
        {
            get { return m_attachedSource; }
            set
            {
                if (m_attachedSource != value)
                {
                    Dirty = true;
                    m_attachedSource = value;
                }
            }
        }

        [ColumnMapping("Type")]
        public EElectronicAttachmentType Type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    Dirty = true;
                    m_type = value;
                }
            }
        }

        [ColumnMapping("DocumentId")]
        public int DocumentId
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
        [ColumnMapping("AttachmentDate")]
        public DateTime AttachmentDate
        {
            get { return m_attachmentDate; }
            set
            {
                if (m_attachmentDate != value)
                {
                    Dirty = true;
                    m_attachmentDate = value;
                }
            }
        }
        //Path for EAttachTypes.File or CNumber for anything else 
        [ColumnMapping("Path_CNumber")]
        public string Path_CNumber
        {
            get { return m_path_CNumber; }
            set
            {
                if (m_path_CNumber != value)
                {
                    Dirty = true;
                    m_path_CNumber = value;
                }
            }
        }
        [ColumnMapping("DefType")]
        public short DefType
        {
            get { return m_defType; }
            set
            {
                if (m_defType != value)
                {
                    Dirty = true;
                    m_defType = value;
                }
            }
        }

        [ColumnMapping("DefId")]
        public short DefId
        {
            get { return m_defId; }
            set
            {
                if (m_defId != value)
                {
                    Dirty = true;
                    m_defId = value;
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Binds esource, sourceId and type, in that order, to the three placeholders of
        /// "AttachedSource = ? AND EntityId = ? AND Type = ?". Passing them in another order binds
        /// them to the wrong columns. For example, a source, entity id 42 and one type return only
        /// the rows where all three columns match.
        /// </summary>
        public static EntityCollection LoadAllForSourceAndIdAndType(
            ElectronicAttachmentSource esource, int sourceId, EElectronicAttachmentType type)
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ElectronicAttachmentRecord),
                                     LOAD_BY_SOURCEANDIDANDTYPE, 
                                     esource,
                                     sourceId,
                                     type);
        }
        /// <summary>
        /// Two-placeholder form of the same lookup; it returns attachments of every type for one
        /// source and entity id.
        /// </summary>
        public static EntityCollection LoadAllForSourceAndId(ElectronicAttachmentSource esource, int sourceId)
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ElectronicAttachmentRecord), LOAD_BY_SOURCEANDID, esource, sourceId);
        }
        /// <summary>
        /// No filter, so every attachment row in the table is returned.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ElectronicAttachmentRecord));
        }
        
        #endregion
	}
}
