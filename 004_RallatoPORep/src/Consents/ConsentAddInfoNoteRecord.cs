/*
 * Maps a consent additional-information note in NotesConAddInfoTable_dat as a NoteId and its text.
 * NoteId is a key column without AutoNumber, so the caller supplies its value before saving.
 * Changing NoteId raises KeyValueChanged as well as Dirty.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Consents
{
    /// <summary>
    /// Summary description for ConsentAddInfoNoteRecord.
    /// </summary>
    [TableMapping("NotesConAddInfoTable_dat")]
    public class ConsentAddInfoNoteRecord : Persistent
    {
        private System.Int32 m_noteId;

        private string m_text;

        //Empty constructor
        public ConsentAddInfoNoteRecord()
            : base()
        { }

        //Loading constructor
        public ConsentAddInfoNoteRecord(System.Int32 noteId)
        {
            // Loads the note whose NoteId matches the given value.
            Load(new object[] { noteId });
        }

        [KeyColumn]
        [ColumnMapping("NoteId")]
        public System.Int32 NoteId
        {
            get { return m_noteId; }
            set
            {
                if (m_noteId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_noteId = value;
                }
            }
        }

        [ColumnMapping("Text")]
        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text != value)
                {
                    Dirty = true;
                    m_text = value;
                }
            }
        }

        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ConsentAddInfoNoteRecord));
        }
    }//class
}//namespace
