/*
 * Persists consent form definitions in Consent_dat; one Name can have several rows, told apart by
 * Version, and each row has an Active flag. The static loaders select all forms, active forms,
 * forms with one name, or one name and version, using filters declared on the class. Each loader
 * opens a new Manager connection. Setters mark the record Dirty only on real changes, and the
 * generated ConsentFormId also raises KeyValueChanged.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Consents
{
    /// <summary>
    /// Summary description for ConsentFormRecord.
    /// </summary>
    [TableMapping("Consent_dat"), DefineFilter("LoadByNameAndVersion", "Name =  ? AND Version = ?", "@eConsentName", "@ConsentVersion"),
     DefineFilter("LoadByActive", "Active = ?", "@Active"), DefineFilter("LoadByName", "Name = ?", "@ConsentName")]
    public class ConsentFormRecord : Persistent
    {
        private System.Int32 m_consentFormId;

        private bool m_active;

        private string m_name;

        private System.Int32 m_version;

        private string m_text;

        private bool m_excludeProcCode;

        //Empty constructor
        public ConsentFormRecord()
            : base()
        { }

        //Loading constructor
        public ConsentFormRecord(System.Int32 consentFormId)
        {
            Load(new object[] { consentFormId });
        }

        /// <summary>
        /// Generated key; it is left unset on a new form.
        /// </summary>
        [AutoNumber]
        [ColumnMapping("ConsentFormId")]
        public System.Int32 ConsentFormId
        {
            get { return m_consentFormId; }
            set
            {
                if (m_consentFormId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_consentFormId = value;
                }
            }
        }

        [ColumnMapping("Active")]
        public bool Active
        {
            get { return m_active; }
            set
            {
                if (m_active != value)
                {
                    Dirty = true;
                    m_active = value;
                }
            }
        }

        [ColumnMapping("Name")]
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

        [ColumnMapping("Version")]
        public System.Int32 Version
        {
            get { return m_version; }
            set
            {
                if (m_version != value)
                {
                    Dirty = true;
                    m_version = value;
                }
            }
        }

        [ColumnMapping("ExcludeProcCode")]
        public bool ExcludeProcCode
        {
            get { return m_excludeProcCode; }
            set
            {
                if (m_excludeProcCode != value)
                {
                    Dirty = true;
                    m_excludeProcCode = value;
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

        /// <summary>
        /// Unfiltered, so inactive forms are returned as well.
        /// </summary>
        public static EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ConsentFormRecord));
        }

        public static EntityCollection LoadActiveForms()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            // The Active value is passed as the short 1 rather than as a bool.
            return conn.GetEntities(typeof(ConsentFormRecord), "LoadByActive", (short)1);
        }

        //Msg<report source="action">
        //Msg<summary>
        //  Load all consents with a certain name and version
        //</summary>
        //Msg<param name="FormName">
        //  The name of the consent <br/>
        //  <blockquote>
        //    <b>This value will come from a prompt you need to provide.</b>
        //  </blockquote>
        //</param>
        //Msg<param name="Version">
        //  The version of the consent <br/>
        //  <blockquote>
        //    <b>This value will come from a prompt you need to provide.</b>
        //  </blockquote>
        //</param>
        //Msg</report>
        public static EntityCollection LoadFormByNameAndVersion(string FormName, int Version)
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            // The two values go in the order of the placeholders, Name then Version, and Version
            // is boxed as Int32. For example, a form name with Version 2 returns only the rows
            // with that name and version 2.
            return conn.GetEntities(typeof(ConsentFormRecord), "LoadByNameAndVersion", new object[] { FormName, Version });
        }

        //Msg<report source="action">
        //Msg<summary>
        //  Load all consents with a certain name
        //</summary>
        //Msg<param name="FormName">
        //  The name of the consent <br/>
        //  <blockquote>
        //    <b>This value will come from a prompt you need to provide.</b>
        //  </blockquote>
        //</param>
        //Msg</report>
        public static EntityCollection LoadFormByName(string FormName)
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            // Returns every version of the named form.
            return conn.GetEntities(typeof(ConsentFormRecord), "LoadByName", FormName);
        }
    }//class
}//namespace
