/*
 * Holds per-tooth dentition history rows for a patient, keyed by an autonumbered PrimPermKey. Its
 * change-tracking setters raise Dirty only on a real change, and the key setter also raises
 * KeyValueChanged. A new record is built for a patient and tooth and stamped with the current
 * time. A patient's rows load through a filter sorted by tooth number, and the static loader takes
 * an optional connection, creating one when given null.
 */
namespace Rallato.PORep.Progress {
    using Rallato.Persist;
    using System;

    /// <summary>
    /// The filter sorts on the ToothNumber column, so collections come back in tooth order, such as
    /// 3, 14, 30.
    /// </summary>
    [TableMapping("PrimPerm_dat"),
     DefineFilter("LoadForSpecificPatient", "PatId = ? Order BY ToothNumber", "@patientId")]
    public class DentitionRecord : Persistent {
        int      m_patId;
        int      m_primPermKey;
        DateTime m_date;
        bool     m_history;
        short    m_toothNumber;

        public DentitionRecord() {
        }

        /// <summary>
        /// Unlike the other records, this constructor loads nothing. It assigns through the
        /// setters, so setting Date to now always leaves the record dirty, while the autonumber key
        /// stays unset.
        /// </summary>
        public DentitionRecord(int patientId, short toothNumber) {
            this.PatientId     = patientId;
            this.ToothPosition = toothNumber;
            this.Date          = DateTime.Now;
        }

        [ColumnMapping("PatId")]
        public int PatientId {
            get { return this.m_patId; }

            set {
                if (this.m_patId != value) {
                    this.Dirty    = true;
                    this.m_patId  = value;
                }
            }
        }

        [ColumnMapping("PrimPermKey"), AutoNumber]
        public int PrimPermKey {
            get { return this.m_primPermKey; }

            set {
                if (this.m_primPermKey != value) {
                    this.KeyValueChanged = true;
                    this.Dirty           = true;
                    this.m_primPermKey   = value;
                }
            }
        }

        [ColumnMapping("Date")]
        public DateTime Date {
            get { return this.m_date; }

            set {
                if (this.m_date != value) {
                    this.Dirty   = true;
                    this.m_date  = value;
                }
            }
        }

        [ColumnMapping("History")]
        public bool History {
            get { return this.m_history; }

            set {
                if (this.m_history != value) {
                    this.Dirty     = true;
                    this.m_history = value;
                }
            }
        }

        /// <summary>
        /// The property is named ToothPosition but maps to the ToothNumber column, which the filter
        /// above sorts by.
        /// </summary>
        [ColumnMapping("ToothNumber")]
        public short ToothPosition {
            get { return this.m_toothNumber; }

            set {
                if (this.m_toothNumber != value) {
                    this.Dirty          = true;
                    this.m_toothNumber  = value;
                }
            }
        }

        public static EntityCollection LoadAllForPatient(int patientId) {
            return LoadAllForPatient(null, patientId);
        }

        public static EntityCollection LoadAllForPatient(
            Rallato.Persist.Core.Connection con, int patientId) {
            if (con == null) {
                Rallato.Persist.Core.Manager manager =
                    new Rallato.Persist.Core.Manager();
                con = manager.CreateConnection();
            }
            return con.GetEntities(typeof(DentitionRecord),
                                                "LoadForSpecificPatient", patientId);
        }
    }
}
