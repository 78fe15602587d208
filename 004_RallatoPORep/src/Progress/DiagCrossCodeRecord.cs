/*
 * Stores links from a procedure code to a diagnosis code, one row per pair with a short flag,
 * keyed by an autonumbered CodeId. A row loads singly by id, and rows load all at once or filtered
 * to one ADACode. The filtered loader takes a connection, or makes one when passed null, while
 * LoadAll always opens its own.
 */
namespace Rallato.PORep.Progress {
    using System;
    using Rallato.Persist;

    [TableMapping("Diag_X_dat"),
     DefineFilter("LoadForSpecificADACode", "ADACode = ?", "@ADACode")]
    public class DiagCrossCodeRecord : Persistent {
        private int         m_codeId;
        private string      m_aDACode;
        private string      m_diagCode;
        private short       m_flag;

        public DiagCrossCodeRecord() {
        }

        /// <summary>
        /// Loads the row whose CodeId matches the one given.
        /// </summary>
        public DiagCrossCodeRecord(int codeId) {
            this.Load(codeId);
        }

        [AutoNumber]
        [ColumnMapping("CodeId")]
        public int CodeId {
            get {return this.m_codeId;}

            set {
                if (this.m_codeId != value) {
                    // KeyValueChanged marks the key change for the base class, on top of the
                    // ordinary Dirty flag.
                    this.KeyValueChanged = true;
                    this.Dirty   = true;
                    this.m_codeId = value;
                }
            }
        }

        [ColumnMapping("ADACode")]
        public string ADACode {
            get {return this.m_aDACode;}

            set {
                if (this.m_aDACode != value) {
                    this.Dirty    = true;
                    this.m_aDACode = value;
                }
            }
        }

        [ColumnMapping("DiagCode")]
        public string DiagCode {
            get {return this.m_diagCode;}

            set {
                if (this.m_diagCode != value) {
                    this.Dirty    = true;
                    this.m_diagCode = value;
                }
            }
        }

        [ColumnMapping("Flag")]
        public short Flag {
            get {return this.m_flag;}

            set {
                if (this.m_flag != value) {
                    this.Dirty    = true;
                    this.m_flag = value;
                }
            }
        }

        /// <summary>
        /// No filter is given, so every link row in the table comes back.
        /// </summary>
        public static EntityCollection LoadAll() {
            Rallato.Persist.Core.Manager     manager;
            Rallato.Persist.Core.Connection  _con;

            manager = new Rallato.Persist.Core.Manager();
            _con    = manager.CreateConnection();
            
            return _con.GetEntities(typeof(DiagCrossCodeRecord));
        }

        /// <summary>
        /// There is no overload without a connection, so callers pass null to get a new one.
        /// </summary>
        public static EntityCollection LoadAllForADACode(Rallato.Persist.Core.Connection con, string ADACode) {
            if (con == null) {
                Rallato.Persist.Core.Manager manager =
                    new Rallato.Persist.Core.Manager();
                con = manager.CreateConnection();
            }
            // The ADACode value binds the filter's single placeholder, so only exact matches
            // return, and several diagnosis links for one procedure code all come back together.
            return con.GetEntities(typeof(DiagCrossCodeRecord),
                                                "LoadForSpecificADACode", ADACode);
        }
    }
}
