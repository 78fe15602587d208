/*
 * Persists one clinical note prompt from CNPrompt_dat. A prompt has a generated Key, a CategoryId,
 * a Position, an image index, a description and an XML body kept as a string. Setters mark the
 * record Dirty only when the value changes, and Key also raises KeyValueChanged. LoadAll returns
 * every prompt unfiltered, so any grouping by CategoryId or ordering by Position is left to
 * callers.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.CNSupport
{
    /// <summary>
    /// Summary description for CNPromptRecord.
    /// </summary>
    [TableMapping("CNPrompt_dat")]
    public class CNPromptRecord : Persistent
    {
        private System.Int32 m_key;

        private System.Int16 m_imageIndex;

        /// <summary>
        /// Int16, the same width as CNCategoryRecord.Id.
        /// </summary>
        private System.Int16 m_categoryId;

        private System.Int16 m_position;

        private string m_description;

        /// <summary>
        /// Held and saved as plain text; nothing here parses or validates the XML.
        /// </summary>
        private string m_xMLText;

        //Empty constructor
        public CNPromptRecord()
            : base()
        { }

        //Loading constructor
        public CNPromptRecord(System.Int32 key)
        {
            // Loads the prompt whose generated Key matches the given value.
            Load(new object[] { key });
        }

        /// <summary>
        /// Primary Key
        /// </summary>
        [AutoNumber, ColumnMapping("Key")]
        public System.Int32 Key
        {
            get { return m_key; }
            set
            {
                if (m_key != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_key = value;
                }
            }
        }

        [ColumnMapping("ImageIndex")]
        public System.Int16 ImageIndex
        {
            get { return m_imageIndex; }
            set
            {
                if (m_imageIndex != value)
                {
                    Dirty = true;
                    m_imageIndex = value;
                }
            }
        }

        [ColumnMapping("CategoryId")]
        public System.Int16 CategoryId
        {
            get { return m_categoryId; }
            set
            {
                if (m_categoryId != value)
                {
                    Dirty = true;
                    m_categoryId = value;
                }
            }
        }

        [ColumnMapping("Position")]
        public System.Int16 Position
        {
            get { return m_position; }
            set
            {
                if (m_position != value)
                {
                    Dirty = true;
                    m_position = value;
                }
            }
        }

        [ColumnMapping("Description")]
        public string Description
        {
            get { return m_description; }
            set
            {
                if (m_description != value)
                {
                    Dirty = true;
                    m_description = value;
                }
            }
        }

        [ColumnMapping("XMLText")]
        public string XMLText
        {
            get { return m_xMLText; }
            set
            {
                if (m_xMLText != value)
                {
                    Dirty = true;
                    m_xMLText = value;
                }
            }
        }

        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(CNPromptRecord));
        }

    }//class
}//namespace
