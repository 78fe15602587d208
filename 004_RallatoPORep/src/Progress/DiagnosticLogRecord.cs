/*
 * Logs up to eight diagnosis code strings against one procedure, together with its claim and
 * patient ids. ProcId is a plain key column rather than an autonumber, so a row is loaded by
 * passing that id to the constructor. No filter is declared, so the only bulk read is LoadAll,
 * which opens its own connection and returns every row.
 */
using Rallato.Persist;
using System;

namespace Rallato.PORep.Progress {

	[TableMapping("Diag_Log_dat")]
	
	public class DiagnosticLogRecord : Persistent {

		/// <summary>
		/// Backing fields for the mapped properties below, and each setter raises Dirty only when
		/// the new value differs.
		/// </summary>
		int 		_ProcId;

		int 		_ClaimId;

		int 		_PatId;

		string 		_Codes1;

		string 		_Codes2;

		string 		_Codes3;

		string 		_Codes4;

		string 		_Codes5;

		string 		_Codes6;

		string 		_Codes7;

		string 		_Codes8;


        public DiagnosticLogRecord() : base() {
        }
        
        public DiagnosticLogRecord(int procId) : base() {
            this.Load(procId);
        }

		/// <summary>
		/// This is a KeyColumn without AutoNumber, so the id is set by the caller, and changing it
		/// also raises KeyValueChanged.
		/// </summary>
		[ColumnMapping("ProcId"), KeyColumn]
		
		public int ProcId {
			get {return _ProcId;}
			set {
				if (_ProcId != value) {
					KeyValueChanged = true;
					Dirty = true;
					_ProcId = value;
				}
			}
		}

		[ColumnMapping("ClaimId")]
		
		public int ClaimId {
			get {return _ClaimId;}
			set {
				if (_ClaimId != value) {
					Dirty = true;
					_ClaimId = value;
				}
			}
		}

		[ColumnMapping("PatId")]
		
		public int PatId {
			get {return _PatId;}
			set {
				if (_PatId != value) {
					Dirty = true;
					_PatId = value;
				}
			}
		}

		/// <summary>
		/// Codes1 through Codes8 are independent string columns, and because strings compare by
		/// value, assigning identical text leaves the record clean.
		/// </summary>
		[ColumnMapping("Codes1")]
		
		public string Codes1 {
			get {return _Codes1;}
			set {
				if (_Codes1 != value) {
					Dirty = true;
					_Codes1 = value;
				}
			}
		}

		[ColumnMapping("Codes2")]
		
		public string Codes2 {
			get {return _Codes2;}
			set {
				if (_Codes2 != value) {
					Dirty = true;
					_Codes2 = value;
				}
			}
		}

		[ColumnMapping("Codes3")]
		
		public string Codes3 {
			get {return _Codes3;}
			set {
				if (_Codes3 != value) {
					Dirty = true;
					_Codes3 = value;
				}
			}
		}

		[ColumnMapping("Codes4")]
		
		public string Codes4 {
			get {return _Codes4;}
			set {
				if (_Codes4 != value) {
					Dirty = true;
					_Codes4 = value;
				}
			}
		}

		[ColumnMapping("Codes5")]
		
		public string Codes5 {
			get {return _Codes5;}
			set {
				if (_Codes5 != value) {
					Dirty = true;
					_Codes5 = value;
				}
			}
		}

		[ColumnMapping("Codes6")]
		
		public string Codes6 {
			get {return _Codes6;}
			set {
				if (_Codes6 != value) {
					Dirty = true;
					_Codes6 = value;
				}
			}
		}

		[ColumnMapping("Codes7")]
		
		public string Codes7 {
			get {return _Codes7;}
			set {
				if (_Codes7 != value) {
					Dirty = true;
					_Codes7 = value;
				}
			}
		}

		[ColumnMapping("Codes8")]
		
		public string Codes8 {
			get {return _Codes8;}
			set {
				if (_Codes8 != value) {
					Dirty = true;
					_Codes8 = value;
				}
			}
		}

 		/// <summary>
 		/// Opens a new manager and connection on every call and returns the whole table unfiltered.
 		/// </summary>
 		public static EntityCollection LoadAll() {
 			Rallato.Persist.Core.Manager     manager;
 			Rallato.Persist.Core.Connection  _con;
 
 			manager = new Rallato.Persist.Core.Manager();
 			_con    = manager.CreateConnection();
			
 			return _con.GetEntities(typeof(DiagnosticLogRecord));
 		}     
	}
}
