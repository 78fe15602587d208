/*
 * Holds one lazily created instance of each shared collection in static fields and exposes them as
 * static properties, so every caller works with the same objects. Refresh refreshes only the
 * collections already created, then raises the static InfoChangedEvent once, with a null sender.
 */
using System;
using Rallato.POAssist.POACollection;
using Rallato.POAssist.CNSupport;

namespace Rallato.POAssist
{
    /// <summary>
    /// Static cache exposing the cached collections (Practice, Users, ProcedureCodes,
    /// CodeCategories, ClinicalNoteTemplates) and an application wide Refresh()
    /// to refresh everything if you need to.
    /// </summary>
    public sealed class RallatoSysCache
    {
        #region Collections management

        /// <summary>
        /// Each field stays null until its property is first read; the property creates the
        /// instance then and returns that same instance on later reads.
        /// </summary>
        static Practice                                                                           m_practice = null;
        static ProcedureCodes                                              m_procedureCodes = null;
        static Rallato.POAssist.POACollection.CodeCategories                   m_CodeCategories = null;
        static ClinicalNoteTemplates                                       m_cnTemplates = null;                         
        static Users                                                       m_users = null;   

        #endregion

        #region Construction and Destruction
        private RallatoSysCache(){}
        #endregion

        #region Public Properties

        public static Practice Practice
        {
            get
            {
                if(null == m_practice)
                    m_practice = new Practice();
                return m_practice;
            }
        }

        public static Users Users
        {
            get
            {
                if (m_users == null)
                    m_users = new Users();
                return m_users;
            }
        }

        public static ProcedureCodes ProcedureCodes
        {
            get
            {
                if(null == m_procedureCodes)
                    m_procedureCodes = new ProcedureCodes();
                return m_procedureCodes;
            }
        }

        public static CodeCategories CodeCategories
        {
            get
            {
                if(null == m_CodeCategories)
                    m_CodeCategories = new CodeCategories();
                return m_CodeCategories;
            }
        }

        public static ClinicalNoteTemplates ClinicalNoteTemplates
        {
            get
            {
                if (null == m_cnTemplates)
                    m_cnTemplates = new ClinicalNoteTemplates();
                return m_cnTemplates;
            }
        }

        #endregion // of Public Properties

        #region Static InfoChange event and method

        static InfoChanged                              m_infoChangedHandler = null;

        public static event InfoChanged InfoChangedEvent
        {
            add
            {
                // Handlers are combined into one multicast delegate; removing a handler that was
                // never added leaves the delegate unchanged.
                m_infoChangedHandler = (InfoChanged)Delegate.Combine(m_infoChangedHandler, value);
            }
            remove
            {
                m_infoChangedHandler = (InfoChanged)Delegate.Remove(m_infoChangedHandler, value);
            }
        }

        public static void OnInfoChanged(POAEventArgs e)
        {
             // The sender passed to handlers is always null, unlike CodeCategories, which passes
             // itself.
             if(m_infoChangedHandler != null)
                m_infoChangedHandler(null, e);
        }
        #endregion // of InfoChanged event and method

        #region Refresh the entire System
        public static void Refresh()
        {
            // Collections never read are skipped, so Refresh does not create them; the order is
            // practice, procedure codes, code categories, note templates, users.
            if (m_practice != null) m_practice.Refresh();
            if (m_procedureCodes != null) m_procedureCodes.Refresh();
            if (m_CodeCategories != null) m_CodeCategories.Refresh();
            if (m_cnTemplates != null) m_cnTemplates.Refresh();
            if (m_users != null) m_users.Refresh();
            // Raised after all the collection refreshes, each of which may already have raised its
            // own event.
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion // of Refresh the entire System

    }

}
