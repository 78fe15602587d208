/*
 * Caches all procedure code records in two orders, one by code id and one by ADA code, and finds
 * records by a binary search that can start at a chosen index. LoadAll fills both lists on first
 * use by any lookup or collection property. Clear and Refresh drop the id-ordered list, which
 * makes the next access reload both. One Compare method sorts both lists, switched by
 * m_sortByProcCode, while the lookups pass their own compare delegates to ListBinarySearcher.
 */
using System;
using System.Collections;
using Rallato.Persist;
using Rallato.PORep;

namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// ProcedureCodes is a POAssist object that caches procedure codes and 
	/// aids in looking up procedure codes by ADACode and Id
	/// </summary>
	public class ProcedureCodes:IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IComparer
	{
		/// <summary>
		/// Code id given to the placeholder record that failed id lookups return.
		/// </summary>
		public const int MISSING_CODE_ID = -1234321;
		public const int ADACODE_LENGTH = 5;
		/// <summary>
		/// Every failed id lookup returns this same instance.
		/// </summary>
		ProcedureCodeRecord m_missingCodePlaceHolder = new ProcedureCodeRecord();
		
		private EntityCollection m_procedureCodes = null;
		private EntityCollection m_adaSortedCloneCollection = null;
		private ArrayList m_filteredCategories = new ArrayList();
		private int m_searchCat = 0;

		private bool m_dontFireTheEvent = false;
		private bool m_sortByProcCode = true;
		
		internal ProcedureCodes()
		{
			m_missingCodePlaceHolder.ADACode = "Unknown";
			m_missingCodePlaceHolder.CodeId = MISSING_CODE_ID;
			m_missingCodePlaceHolder.Description = "Record Not Found";
			m_missingCodePlaceHolder.DoNotBill = true;
			m_missingCodePlaceHolder.LaymanDescription = "Unknown Code";
		}

		/// <summary>
		/// Order matters: Compare reads the flag on each comparison. So it must be true while the
		/// master list sorts by id, then false while the clone sorts by ADA code.
		/// </summary>
		private void LoadAll()
		{
			//This will return an EntityCollection of ProcedureCodeEntities
			m_procedureCodes = ProcedureCodeRecord.Load();
			m_sortByProcCode = true;
			m_procedureCodes.Sort(this);

			m_adaSortedCloneCollection = (EntityCollection)m_procedureCodes.Clone();
			m_sortByProcCode = false;
			m_adaSortedCloneCollection.Sort(this);
		}
		#region Public Members and Properties
		public EntityCollection All
		{
			get
			{
				if (m_procedureCodes == null)
				{
					LoadAll();
				}

				return m_procedureCodes;
			}
		}
	
		public EntityCollection AllSortedByADA
		{
			get
			{
				if (m_procedureCodes == null)
				{
					LoadAll();
				}

				return m_adaSortedCloneCollection;
			}
		}

		/// <summary>
		/// Returns the placeholder, never null, when the list is empty or the id is absent.
		/// </summary>
		public ProcedureCodeRecord LookUpById(int procedureCodeId)
		{
			if (m_procedureCodes == null)
			{
				LoadAll();
			}

			int middle=m_procedureCodes.Count;

			//unlikely, but the collection might be empty
			if (middle==0)
			{
				return m_missingCodePlaceHolder;
			}

			//If the id is a valid index, use it as the starting index,
			//but if it's not, start in the middle
			if(procedureCodeId>=middle||procedureCodeId<0)
			{
				middle/=2;
			}
			else // let's hope the id matches its index
			{
				middle=procedureCodeId;
			}

			ProcedureCodeRecord foundRecord = (ProcedureCodeRecord) 
				ListBinarySearcher.FastFind(
				m_procedureCodes, new ListBinarySearcher.Comparer(FindByProcedureId), 
				procedureCodeId, middle);

			if(foundRecord == null)
			{
				return m_missingCodePlaceHolder;
			}
			else
			{
				return foundRecord;
			}
		}

		/// <summary>
		/// Unlike LookUpById, this returns null when no record matches.
		/// </summary>
		public ProcedureCodeRecord LookUpByADACode(string adaCode)
		{
			if (m_procedureCodes == null)
				LoadAll();

			ProcedureCodeRecord foundRecord = (ProcedureCodeRecord) 
				ListBinarySearcher.FastFind(
				m_adaSortedCloneCollection, new ListBinarySearcher.Comparer(
				FindByProcedureAda), adaCode);

			// Not Found, Lets pad it and search again
			if(foundRecord == null && adaCode.Length < ADACODE_LENGTH)
			{
				string padded = new string('D',ADACODE_LENGTH-adaCode.Length);
				padded += adaCode;
				foundRecord = LookUpByADACode(padded);
			}

			return foundRecord;
		}
		#endregion

		#region Private Binary Search Compare Methods

		/// <summary>
		/// Returns 1 when the record lies above the key and -1 when below, matching FindIt's
		/// too-high and too-low branches.
		/// </summary>
		private int FindByProcedureId(object o, object key)
		{
			ProcedureCodeRecord record = (ProcedureCodeRecord) o;
			int key2 = (int) key;

			if(record.CodeId == key2)
			{
				return 0;
			}
			else if(record.CodeId > key2)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

		private int FindByProcedureAda(object o, object key)
		{
			return CompareAdaCodeString(((ProcedureCodeRecord)o).ADACode, (string)key);
		}

		/// <summary>
		/// A code starting with a non-digit sorts before one starting with a digit; otherwise a
		/// case-insensitive compare decides, so "D0120" sorts before "0120". Both strings must be
		/// non-empty, since their first characters are read.
		/// </summary>
		public static int CompareAdaCodeString(string codex, string codey)
		{
			// Char.IsDigit returns true if the character is a decimal digit. 
			if (!Char.IsDigit(codex[0]) && Char.IsDigit(codey[0]))
			{
				return -1;
			}
			else if (Char.IsDigit(codex[0]) && !Char.IsDigit(codey[0]))
			{
				return 1;
			}
			else
			{
				return String.Compare(codex, codey, true);
			}
		}
		#endregion

		/// <summary>
		/// True only when the record's category equals m_searchCat.
		/// </summary>
		private bool FilterByCatagory(object checkObject)
		{
			if (((ProcedureCodeRecord)checkObject).Category == m_searchCat)
			{
				return true;
			}
			return false;
		}

		#region IPOAssistInfoChanged implmentation

		InfoChanged m_InfoChanged;
		public event InfoChanged InfoChangedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_InfoChanged += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_InfoChanged -= value;
			}
		}

			

		/// <summary>
		/// m_dontFireTheEvent suppresses raising while Refresh clears the cache.
		/// </summary>
		public void OnInfoChanged(POAEventArgs e)
		{
			if (m_InfoChanged != null && !m_dontFireTheEvent)
				m_InfoChanged(this, e);
		}

		#endregion

		#region IPOAssist implmentation
		/// <summary>
		/// Only the id-ordered list is set to null; every reader checks that field, so both lists
		/// reload together on the next use.
		/// </summary>
		public void Clear(bool FireClearEvent)
		{
			m_procedureCodes = null;
			if (FireClearEvent)
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		public void Refresh()
		{
			m_dontFireTheEvent = true;
			Clear(false);
			m_dontFireTheEvent = false;
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		
		}
		#endregion

		#region IComparer
		/// <summary>
		/// Orders by code id or by ADA code, depending on m_sortByProcCode, which LoadAll sets
		/// before each sort.
		/// </summary>
		public int Compare(object x, object y)
		{
			ProcedureCodeRecord recordX = (ProcedureCodeRecord) x;
			ProcedureCodeRecord recordY = (ProcedureCodeRecord) y;

			if (m_sortByProcCode)
			{
				if(recordX.CodeId == recordY.CodeId)
				{
					return 0;
				}
				else if (recordX.CodeId < recordY.CodeId)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
			
			return  CompareAdaCodeString(recordX.ADACode, recordY.ADACode);
		}
		#endregion

		#region helper ListBinarySearcher class
		/// <summary>
		/// The search state lives in static fields that every search shares. Each FastFind call
		/// resets all of them, and FindIt reads them across its recursion.
		/// </summary>
		class ListBinarySearcher
		{
		public delegate int Comparer(object testValue, object testKey);
			static IList m_sortedCollection;
			static int m_currentPosition;
			static int m_backwardPosition;
			static int m_forwardPosition;
			static int m_previousTooLowPosition;
			static int m_previousTooHighPosition;
			static object m_key;
		
			public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey)
			{
				if (sortedCollection.Count == 0)
				{
					return null;
				}

				return FastFind(sortedCollection, cmpfunc, testKey, sortedCollection.Count/2);
			}

			/// <summary>
			/// Bounds start at the whole list, and the previous-position markers start at the int
			/// extremes so the first step never matches them. startingPostion must be a valid
			/// index.
			/// </summary>
			public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey, int startingPostion)
			{
				//initial conditions
				m_currentPosition = startingPostion;
				m_backwardPosition = 0;
				m_forwardPosition = sortedCollection.Count -1;
				m_key = testKey;
				m_sortedCollection = sortedCollection;
				m_previousTooLowPosition = System.Int32.MinValue;
				m_previousTooHighPosition = System.Int32.MaxValue;
				return FindIt(cmpfunc);
			}

			/// <summary>
			/// Each step compares the current item, moves the lower or upper bound to it and jumps
			/// halfway toward the other bound. It returns null when a bound already equals the
			/// position or the new position repeats the last one in that direction. Example:
			/// searching 25 in ids 10, 20, 30 from index 1 goes 20 low to 2, 30 high to 1, then 20
			/// low to 2 again, a repeat, so null.
			/// </summary>
			private static object FindIt(Comparer cmpfunc)
			{
				int result = cmpfunc(m_sortedCollection[m_currentPosition], m_key);
				if (result == 0)
				{
					return m_sortedCollection[m_currentPosition];
				}
				else if (result < 0) //too low
				{
					if (m_forwardPosition == m_currentPosition) //only one item left
					{
						return null;
					}
					m_backwardPosition = m_currentPosition;
					// Example: bounds 5 and 9 with current 5 give 5 + (9-5+1)/2 = 7; the +1 rounds
					// up, so the position always advances.
					m_currentPosition = ((m_forwardPosition - m_currentPosition +1 ) / 2) + m_currentPosition;
					//One more check
					if (m_previousTooLowPosition == m_currentPosition) //only one item left
					{
						return null;
					}
					m_previousTooLowPosition = m_currentPosition;
					return FindIt(cmpfunc);
				}
				else //too high
				{
					if (m_currentPosition == m_backwardPosition) //only one item left
					{
						return null;
					}
					m_forwardPosition = m_currentPosition;
					// Example: current 7 with lower bound 5 gives 7 - (7-5+1)/2 = 6.
					m_currentPosition = m_currentPosition - ((m_currentPosition - m_backwardPosition+1)/2);
					//One more check
					if (m_previousTooHighPosition == m_currentPosition) //only one item left
					{
						return null;
					}
					m_previousTooHighPosition = m_currentPosition;

					return FindIt(cmpfunc);
				}
			}
		} //ListBinarySearcher
		#endregion

		#region IPOAssistInfoChanging Members
		CancelablePOAssistEventHandler m_InfoChanging;
		public event CancelablePOAssistEventHandler InfoChangingEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_InfoChanging += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_InfoChanging -= value;
			}
		}

		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if (m_InfoChanging != null)
				m_InfoChanging(this, e);
		}
		#endregion
	}
}
