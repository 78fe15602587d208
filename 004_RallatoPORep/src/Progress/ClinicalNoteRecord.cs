/*
 * Maps one progress-note row to properties whose setters raise Dirty only when the value really
 * changes, so the persistence base class can tell what needs writing. A single note loads by key
 * through the base Load call. A patient's notes load through the LoadByPatient filter declared on
 * the class. A note reports itself locked once it carries a nonzero signature id. Both static
 * loaders share one shape: callers pass an existing connection, or null to have a new one made.
 */
namespace Rallato.PORep.Progress {
    using System;
    using Rallato.Persist;

    /// <summary>
    /// The filter name LoadByPatient must match the string passed to GetEntities below, and its one
    /// placeholder is bound to the patient id.
    /// </summary>
    [TableMapping("ClinicalNotes_dat"),
     DefineFilter("LoadByPatient", "PatientId = ?", "@patientId")]
    public class ClinicalNoteRecord : Persistent {
        private int      m_key;
        private int      m_patientId;
        private string   m_providerId;
        private DateTime m_createDate;
        private DateTime m_modifiedDate;
        private int      m_signatureId;
        private string   m_text;

        public ClinicalNoteRecord() {
        }

        public ClinicalNoteRecord(int key) {
            this.Load(key);
        }

        [ColumnMapping("Key"), AutoNumber]
        public int Key {
            get { return this.m_key; }

            set {
                if (this.m_key != value) {
                    // Unlike the other setters this one also raises KeyValueChanged, because Key
                    // is the autonumbered key column.
                    this.KeyValueChanged = true;
                    this.Dirty           = true;
                    this.m_key           = value;
                }
            }
        }

        [ColumnMapping("PatientId")]
        public int PatientId {
            get { return this.m_patientId; }

            set {
                if (this.m_patientId != value) {
                    this.Dirty      = true;
                    this.m_patientId = value;
                }
            }
        }

        [ColumnMapping("ProviderId")]
        public string ProviderId {
            get { return this.m_providerId; }

            set {
                if (this.m_providerId != value) {
                    this.Dirty         = true;
                    this.m_providerId  = value;
                }
            }
        }

        [ColumnMapping("CreateDate")]
        public DateTime CreateDate {
            get { return this.m_createDate; }

            set {
                if (this.m_createDate != value) {
                    this.Dirty        = true;
                    this.m_createDate = value;
                }
            }
        }

        [ColumnMapping("ModifiedDate")]
        public DateTime ModifiedDate {
            get { return this.m_modifiedDate; }

            set {
                if (this.m_modifiedDate != value) {
                    this.Dirty          = true;
                    this.m_modifiedDate = value;
                }
            }
        }

        [ColumnMapping("SignatureId")]
        public int SignatureId {
            get { return this.m_signatureId; }

            set {
                if (this.m_signatureId != value) {
                    this.Dirty          = true;
                    this.m_signatureId  = value;
                }
            }
        }

        [ColumnMapping("Text")]
        public string Text {
            // TrimStart with an empty array strips leading white space, so "  Tooth 3" reads as
            // "Tooth 3", while the setter stores and compares the untrimmed value.
            get { return this.m_text == null ? null : this.m_text.TrimStart(new char[] {}); }

            set {
                if (this.m_text != value) {
                    this.Dirty     = true;
                    this.m_text    = value;
                }
            }
        }

        public bool NoteIsLocked {
            // A note counts as locked as soon as any signature is attached: SignatureId 0 gives
            // false, and 57 gives true.
            get { return !(this.SignatureId == 0); }
        }

        public static EntityCollection LoadAllForPatient(int patientId) {
            return LoadAllForPatient(null, patientId);
        }

        public static EntityCollection LoadAllForPatient(
            Rallato.Persist.Core.Connection con, int patientId) {
            // A null connection makes a new manager and connection for this call only.
            if (con == null) {
                Rallato.Persist.Core.Manager manager =
                    new Rallato.Persist.Core.Manager();
                con = manager.CreateConnection();
            }
            return con.GetEntities(typeof(ClinicalNoteRecord),
                                                "LoadByPatient", patientId);
        }
    }
}
