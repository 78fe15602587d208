/*
 * Persists a periodontal exam keyed by patient id and date, and keeps its free-text note in a
 * separate notes table whose row uses the same patient id and date as its key. The note row is
 * loaded lazily into a cached field by MiscNote or Delete. It is dropped whenever either key
 * changes, so the next access reloads it for the new key. Save, Update and Delete first run the
 * base operation on the exam and only then insert, update or delete the note, returning the exam's
 * result. A patient's exams load through a filter with an optional connection.
 */
namespace Rallato.PORep.Progress {
    using Rallato;
    using System;
    using Rallato.Persist;

    [TableMapping("PeroMouth_dat"),
     DefineFilter("LoadPerioRecordsForPatient", "PatientId = ?", "@patientId")]
    public class PerioRecord : Persistent {
        private int             m_patientId;
        private DateTime        m_date;
        private string          m_providerId;
        private short           m_caseType;
        private short           m_patientStatus;
        private short           m_perioStatus;
        /// <summary>
        /// Notes and ExamData are arrays, so their setters compare references. A new array holding
        /// the same bytes marks the record dirty, while editing the current array in place does
        /// not.
        /// </summary>
        private byte[]          m_notes;
        private byte[]          m_examData;
        /// <summary>
        /// Stays null until MiscNote or Delete loads the note for the current key, and the key
        /// setters clear it.
        /// </summary>
        private NotesPerioRecord        m_noteRecord = null;

        [TableMapping("NotesPerio_dat")]
        public class NotesPerioRecord : Persistent {
            int             m_noteID;
            DateTime        m_date;
            string          m_text;

            public NotesPerioRecord() : base() {
            }

            /// <summary>
            /// Both NoteID and Date are key columns, so this loads the note for that pair, and
            /// PerioRecord passes its patient id as the NoteID.
            /// </summary>
            public NotesPerioRecord(int noteID, DateTime date) : base() {
                this.Load(noteID, date);
            }

            [ColumnMapping("NoteID"), KeyColumn]
            public int NoteId {
                get {return this.m_noteID;}

                set {
                    if (this.m_noteID != value) {
                        this.KeyValueChanged  = true;
                        this.Dirty            = true;
                        this.m_noteID          = value;
                    }
                }
            }

            [ColumnMapping("Date"), KeyColumn]
            public DateTime Date {
                get { return m_date; }

                set {
                    if (this.m_date != value) {
                        this.KeyValueChanged   = true;
                        this.Dirty             = true;
                        this.m_date            = value;
                    }
                }
            }

            [ColumnMapping("Text")]
            public string Text {
                get {return this.m_text;}

                set {
                    if (this.m_text != value) {
                        this.Dirty    = true;
                        this.m_text    = value;
                    }
                }
            }

            public static EntityCollection LoadAll() {
                Rallato.Persist.Core.Manager     manager;
                Rallato.Persist.Core.Connection  _con;
                
                manager = new Rallato.Persist.Core.Manager();
                _con    = manager.CreateConnection();
                
                return _con.GetEntities(typeof(NotesPerioRecord));
            }
        }


        public PerioRecord() : base() {
        }

        /// <summary>
        /// Loads the exam for the composite key of patient id and date.
        /// </summary>
        public PerioRecord(int patientId, DateTime date) : base() {
            this.Load(patientId, date);
        }

		[ColumnMapping("PatientId")]
        [KeyColumn]
		
		public int PatientId {
			get {return m_patientId;}
			set {
				if (m_patientId != value) {
                    // Drops the cached note so it is not saved under the old key, and the next
                    // MiscNote reloads it for the new patient and date.
                    if (m_noteRecord != null) {
                        m_noteRecord = null;
                    }
					KeyValueChanged = true;
					Dirty = true;
					m_patientId = value;
				}
			}
		}

		[ColumnMapping("Date")]
        [KeyColumn]
		
		public DateTime Date {
			get {return m_date;}
			set {
				if (m_date != value) {
                    if (m_noteRecord != null) {
                        m_noteRecord = null;
                    }
					KeyValueChanged = true;
					Dirty = true;
					m_date = value;
				}
			}
		}

		[ColumnMapping("ProviderId")]
		
		public string ProviderId {
			get {return m_providerId;}
			set {
				if (m_providerId != value) {
					Dirty = true;
					m_providerId = value;
				}
			}
		}

		[ColumnMapping("CaseType")]
		
		public short CaseType {
			get {return m_caseType;}
			set {
				if (m_caseType != value) {
					Dirty = true;
					m_caseType = value;
				}
			}
		}

		[ColumnMapping("PatientStatus")]
		
		public short PatientStatus {
			get {return m_patientStatus;}
			set {
				if (m_patientStatus != value) {
					Dirty = true;
					m_patientStatus = value;
				}
			}
		}

		[ColumnMapping("PerioStatus")]
		
		public short PerioStatus {
			get {return m_perioStatus;}
			set {
				if (m_perioStatus != value) {
					Dirty = true;
					m_perioStatus = value;
				}
			}
		}

		[ColumnMapping("Notes")]
		
		public byte[] Notes {
			get {return m_notes;}
			set {
				if (m_notes != value) {
					Dirty = true;
					m_notes = value;
				}
			}
		}

		[ColumnMapping("ExamData")]
		
		public byte[] ExamData {
			get {return m_examData;}
			set {
				if (m_examData != value) {
					Dirty = true;
					m_examData = value;
				}
			}
		}

        /// <summary>
        /// These methods hide the base ones rather than override them, so a call through a
        /// Persistent reference skips the note handling.
        /// </summary>
        public new bool Delete() {
            if (base.Delete()) {
                // The note is loaded here when MiscNote was never read, so a stored note is still
                // removed in that case.
                if (m_noteRecord == null) {
                    m_noteRecord = new NotesPerioRecord(this.PatientId, 
                                                        this.Date);
                }

                // A NoteId of 0 is treated as no stored note, so there is nothing to delete.
                if (m_noteRecord.NoteId != 0) {
                    m_noteRecord.Delete();
                }
                return true;
            }
            return false;
        }

        public new bool Update() {
            if (base.Update()) {
                if (m_noteRecord != null) {
                    // An existing note that still has text is updated, while one cleared to empty
                    // or null is deleted rather than stored blank.
                    if (m_noteRecord.NoteId != 0) {
                        if (m_noteRecord.Text != null  &&
                            m_noteRecord.Text.Length > 0) {
                            m_noteRecord.Update();
                        }
                        else {
                            m_noteRecord.Delete();
                        }
                    }
                    else { // m_noteRecord.NoteId == 0
                        if (m_noteRecord.Text != null  &&
                            m_noteRecord.Text.Length > 0) {
                           
                            // The note row copies the exam key, so patient 42 examined at date D
                            // gets note (42, D).
                            m_noteRecord.NoteId = this.PatientId;
                            m_noteRecord.Date   = this.Date;
                            if (! m_noteRecord.Save()) {
                                // Resetting NoteId to 0 after a failed save keeps the next Update
                                // on this insert path.
                                m_noteRecord.NoteId = 0;
                            }
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a successful exam save the note is written only when it has text, and an empty
        /// note is never saved here.
        /// </summary>
        public new bool Save() {
            if (base.Save()) {
                if (m_noteRecord != null) {
                    if (m_noteRecord.Text != null  &&
                         m_noteRecord.Text.Length > 0) {
                        m_noteRecord.NoteId = this.PatientId;
                        m_noteRecord.Date   = this.Date;
                        m_noteRecord.Save();
                   }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reading or setting first loads the note for the current patient id and date, so both
        /// keys must be set before use.
        /// </summary>
        public string MiscNote {
            get {
                if (m_noteRecord == null) {
                    m_noteRecord = new NotesPerioRecord(this.PatientId, this.Date);
                }
                return m_noteRecord.Text;
            }
            set {
                if (m_noteRecord == null) {
                    m_noteRecord = new NotesPerioRecord(this.PatientId, this.Date);
                }
                // use the base property here, since it there was a note,
                // it was already loaded by the above.
                m_noteRecord.Text = value;
            }
        }
        
        /// <summary>
        /// Passing null lets the other overload create a connection.
        /// </summary>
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
            // Only the exam rows load here, and each note loads later when MiscNote is read.
            return con.GetEntities(typeof(PerioRecord),
                                                "LoadPerioRecordsForPatient", patientId);
        }
    }
}
