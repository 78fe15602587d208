using System;
using System.Runtime.InteropServices;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Notation
{
	/// <summary>
	/// Tooth chart notation strokes 
	/// </summary>
	[TableMapping("NotesAnnotationTable_dat"), RallatoThunked]
	public class ChartNotationRecord : Rallato.Persist.Persistent
	{
		public ChartNotationRecord()
		{
		}

		/// <summary>
		/// Load constructor
		/// </summary>
		/// <param name="patientId">The patient id</param>
		public ChartNotationRecord( int patientId )
		{
			Load (patientId);
		}

		#region DataTable properties

		/// <summary>
		/// Primary Key: Patient ID
		/// </summary>
		[KeyColumn, ColumnMapping("NoteID")]
		public int PatientId
		{
			get { return m_patientId; }
			set 
			{
				if ( m_patientId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_patientId = value;
				}
			}
		}
		int m_patientId;

		/// <summary>
		/// The notation data, comma-delimited strings of X-Y points
		/// </summary>
		[ColumnMapping("Text")]
		public byte[] NotationStrokes
		{
			get { return m_notationStrokes; }
			set
			{
				if ( m_notationStrokes != value )
				{
					base.Dirty = true;
					m_notationStrokes = value;
				}
			}
		}
		byte[] m_notationStrokes;

		#endregion DataTable properties

		#region Public Methods

		/// <summary>
		/// Loads class members from DB 
		/// </summary>
		/// <param name="patientId">The patient id to load</param>
		/// <returns>Success?</returns>
		public bool Load( int patientId )
		{
			bool retval = false;
			try
			{
				// Strokes held for a different patient do not carry over to the new key.
				if ( m_patientId != patientId )
					this.NotationStrokes = null;
				// Setting the key through the property marks the key changed and the record dirty
				// before the native load runs.
				this.PatientId = patientId;
				// Any exception from the native call is swallowed, so a false return covers both
				// "no data" and "error".
				retval = YeaOldeThunker.Load(this);
			}
			catch
			{
				// Dang
			}

			return retval;
		}

		/// <summary>
		/// Updates or inserts a ChartNotationRecord object, depending on newness
		/// If the NotationStrokes are empty, nothing will be saved
		/// Never throws an exception, so there may be no way to tell if there was an error
		/// </summary>
		/// <returns>Succes?</returns>
		public bool Update()
		{
			try
			{
				return YeaOldeThunker.UpdateInsert(this);
			}
			catch
			{
				// Dang
			}
			return false;
		}

		/// <summary>
		/// Saves an existing object or inserts a new one
		/// </summary>
		/// <returns>Succes?</returns>
		public bool Save()
		{
			try
			{
				return YeaOldeThunker.UpdateInsert(this);
			}
			catch
			{
				// Dang
			}
			return false;
		}

		// Nested class to access old C++ dll code
		private sealed class YeaOldeThunker
		{
			// DLLs
			internal const string DTXUTILS = "RallatoUtils.dll";

			// Queries the length of the notation strokes, so we can pre-pin the right buffer
			[DllImport(DTXUTILS, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="DTXUTILS_NotationBufferLength")]
			static extern int DTXUTILS_NotationBufferLength( int PatientId );

			// SDK accessor - gets/loads notation strokes
			[DllImport(DTXUTILS, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="DTXUTILS_GetNotationBuffer")]
			static extern int DTXUTILS_GetNotationBuffer( int PatientId, IntPtr pBuffer, int nBuffersize );

			// SDK accessor - write the notation strokes to the db
			[DllImport(DTXUTILS, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="DTXUTILS_WriteChartNotationRecord")]
			static extern int DTXUTILS_WriteChartNotationRecord( int PatientId, IntPtr pBuffer, int BufferLength );

			/// <summary>
			/// Reads the stroke bytes for cnr.PatientId through the native library; returns false
			/// when the stored length is zero or negative.
			/// </summary>
			public static bool Load( ChartNotationRecord cnr )
			{
				bool success = false;

				// Get the buffer size
				int nLength = DTXUTILS_NotationBufferLength( cnr.PatientId );

				// Actual data?
				if ( nLength > 0 )
				{   
					// Pin a buffer to pass to the native API
					// We could copy the data, for safety and to avoid this magic
					byte [] buff = new byte [nLength];
					// The array is pinned so the native code can write into it without the garbage
					// collector moving it.
					GCHandle buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
					IntPtr addr = buffHandle.AddrOfPinnedObject();
					// Alloc either succeeds or throws, so this check only guards the path where
					// the handle exists.
					if ( buffHandle.IsAllocated )
					{
						// Call the query
						if ( DTXUTILS_GetNotationBuffer( cnr.PatientId, addr, buff.Length ) != 0 )
						{
							success = true;
							// Strokes are assigned only when the native read reports success, so a
							// failed read leaves the previous value in place.
							cnr.NotationStrokes = buff;
							// The freshly loaded data matches the database, so the dirty flag set
							// by the property setter is cleared.
							cnr.Dirty = false;
						}
						// Freed only inside the success path of Alloc; an exception from the
						// native call would leave the handle pinned.
						buffHandle.Free();
					}
				}

				return success;
			}

			/// <summary>
			/// Writes the whole NotationStrokes array for cnr.PatientId; an empty array saves
			/// nothing and returns false.
			/// </summary>
			public static bool UpdateInsert( ChartNotationRecord cnr )
			{
				bool success = false;
		
				// Nothing to save?
				if ( cnr.NotationStrokes.Length > 0 )
				{
					// Pin the notation buffer
					GCHandle buffHandle = GCHandle.Alloc(cnr.NotationStrokes, GCHandleType.Pinned);
					IntPtr addr = buffHandle.AddrOfPinnedObject();
					if ( buffHandle.IsAllocated )
					{
						// Save/store
						if ( YeaOldeThunker.DTXUTILS_WriteChartNotationRecord( cnr.PatientId, addr, cnr.NotationStrokes.Length ) != 0 )
						{
							success = true;
						}
						// The buffer stays pinned for the full native write and is released right
						// after it.
						buffHandle.Free();
					}
				}

				return success;
			}
		}

		#endregion Public Methods
	}
}
