/*
 * Caches the procedure and diagnostic category records and turns a category id into its
 * description. Both sets load together on first use and again after a refresh, and each set is
 * sorted once after loading. LookUpById then runs the nested ListBinarySearcher over the set,
 * comparing each record's DefId with the id through FindByCategoryId. Clear drops both sets so the
 * next read reloads them, and change notifications go to InfoChangedEvent subscribers unless
 * suppressed. ListBinarySearcher keeps its search state in static fields, which every FastFind
 * call resets.
 */
using System;
using System.Collections;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Misc;

namespace Rallato.POAssist.POACollection
{
    public class CodeCategories : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IComparer
    {
        public const int ADACODE_LENGTH = 5;

        #region Private Data
        /// <summary>
        /// Null until first use; LoadAll fills both this and m_DiagCategories, and Clear sets both
        /// back to null.
        /// </summary>
        private EntityCollection                                m_ProcCategories = null;
        private EntityCollection                                m_DiagCategories = null;
        /// <summary>
        /// While this is true, OnInfoChanged raises nothing; Refresh sets it around its call to
        /// Clear.
        /// </summary>
        private bool                                                            m_dontFireTheEvent = false;

        #endregion

        #region Construction and Destruction
        public CodeCategories()
        {
        }
        #endregion

        #region Some private methods

        private void LoadAll()
        {
            m_ProcCategories = ProcCodeCatRecord.Load();
            // The binary search in LookUpById needs each set in ascending DefId order.
            m_ProcCategories.Sort(new DefaultProcCategoryRecSorter());

            m_DiagCategories = DiagonsisCategoryRecord.Load();
            m_DiagCategories.Sort(new DefaultDiagCategoryRecSorter());
        }

        #endregion

        #region Public Properties

        public Rallato.Persist . EntityCollection AllProcedureCategories
        {
            get
            {
                if (null == m_ProcCategories)
                    LoadAll();

                return m_ProcCategories;
            }
        }

        public Rallato.Persist . EntityCollection AllDiagnosticCategories
        {
            get
            {
                if (null == m_DiagCategories)
                    LoadAll();

                return m_DiagCategories;
            }
        }
        #endregion

        #region Public Methods
        public string  LookUpById(ProcedureCodeRecord  pc)
        {
            // A zero DiagnosisCode marks a procedure code, so its Category is looked up among the
            // procedure categories; any other value uses the diagnostic ones.
            if(pc.DiagnosisCode == 0)
                return LookUpById (ECategoryType.Procedure, pc . Category);
            else
                return LookUpById (ECategoryType.Diagnostic, pc.Category);
        }

        public string LookUpById(ECategoryType eType, int categoryId)
        {
            // If either set is missing, both are reloaded.
            if (null == m_ProcCategories || null == m_DiagCategories)
                LoadAll();

            EntityCollection catalog;

            if (eType == ECategoryType.Procedure)
                catalog = m_ProcCategories;
            else
                catalog = m_DiagCategories;

            int   n = catalog.Count;
            if (n == 0)
                return "";
            // The id serves as a first guess at its own index: with 20 categories, id 7 starts at
            // index 7, while id 25 starts at the middle, index 10.
            if (categoryId >= n)
                n = n / 2;
            else
                n = categoryId;

            // Returns the record whose DefId equals the id, or null when the search runs out of
            // positions.
            object  o = ListBinarySearcher.FastFind(catalog, new ListBinarySearcher.Comparer(FindByCategoryId), categoryId, n);
            // An unknown id has no description.
            if (o == null)
                return "";
            if (eType == ECategoryType.Procedure)
                return (o as ProcCodeCatRecord).Description;
            else
                return (o as DiagonsisCategoryRecord).Description;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns 0 when the record's DefId equals the key, 1 when it is greater and -1 when it is
        /// smaller; any object that is not a procedure category record is treated as a diagnostic
        /// one.
        /// </summary>
        private int FindByCategoryId (object o, object key)
        {
            if(o is ProcCodeCatRecord )
            {
                ProcCodeCatRecord  pc = (ProcCodeCatRecord)o;
                short        key1 = Convert.ToInt16(key);
            
                if (pc.DefId == key1)
                    return (0);
                else if (pc.DefId > key1)
                    return (1);
            }
            else
            {
                DiagonsisCategoryRecord dc = (DiagonsisCategoryRecord)o;
                short key1 = Convert.ToInt16(key);

                if (dc.DefId == key1)
                    return (0);
                else if (dc.DefId > key1)
                    return (1);
            }

            return (-1);
        }
        #endregion

        #region IPOAssistInfoChanged Members
        private InfoChanged                                         m_infoChangedHandler = null;

        public event InfoChanged InfoChangedEvent
        {
            add
            {
                m_infoChangedHandler = (InfoChanged)Delegate.Combine(m_infoChangedHandler, value);
            }
            remove
            {
                m_infoChangedHandler = (InfoChanged)Delegate.Remove(m_infoChangedHandler, value);
            }
        }

        public void OnInfoChanged(POAEventArgs e)
        {
             // Nothing is raised while m_dontFireTheEvent is set or when there are no subscribers.
             if((! m_dontFireTheEvent) && (m_infoChangedHandler != null))
            m_infoChangedHandler(this, e);
        }
        #endregion

        #region IPOAssist  Members

        public void Clear(bool FireClearEvent)
        {
            // Only drops the cached sets; they reload on the next read.
            m_ProcCategories = m_DiagCategories = null;

            if(FireClearEvent)
                 OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        public void Refresh()
        {
            // Clear(false) runs with the flag set, and a single ObjectRefreshed event follows
            // instead of ObjectCleared.
            m_dontFireTheEvent = true;
            Clear(false);
            m_dontFireTheEvent = false;

            OnInfoChanged (new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion

        #region IPOAssistInfoChanging Members
        CancelablePOAssistEventHandler m_infoChangingHandler = null;

        public event CancelablePOAssistEventHandler InfoChangingEvent
        {
            add
            {
                m_infoChangingHandler = (CancelablePOAssistEventHandler)Delegate.Combine(m_infoChangingHandler, value);
            }
            remove
            {
                m_infoChangingHandler = (CancelablePOAssistEventHandler)Delegate.Remove(m_infoChangingHandler, value);
            }
        }

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if ( m_infoChangingHandler != null)
                m_infoChangingHandler(this, e);
        }
        #endregion

        #region Implementation of IComparer

        public int Compare(object x, object y)
        {
            string  DescX, DescY;

            // Orders by Description; the record type is taken from x, and y is cast the same way.
            if(x is ProcCodeCatRecord)
            {
                DescX =  (x as ProcCodeCatRecord) . Description;
                DescY = (y as ProcCodeCatRecord) . Description;
            }
            else
            {
                DescX = (x as DiagonsisCategoryRecord) . Description;
                DescY = (y as DiagonsisCategoryRecord) . Description;
            }

            return DescX.CompareTo (DescY);
        }
        #endregion

        #region Binary search helper
        /// <summary>
        /// Binary search over a sorted list, starting from a given position.
        /// </summary>
        private class ListBinarySearcher
        {
            public delegate int Comparer(object testValue, object testKey);

            /// <summary>
            /// The search state lives in static fields shared by every search; FastFind resets all
            /// of it before each search.
            /// </summary>
            private static IList                        m_sortedCollection;
            private static int                          m_currentPosition;
            private static int                          m_backwardPosition;
            private static int                          m_forwardPosition;
            /// <summary>
            /// The last positions reached while moving forward and while moving backward; landing
            /// on one of them again ends the search with null.
            /// </summary>
            private static int                          m_previousTooLowPosition;
            private static int                          m_previousTooHighPosition;
            private static object                       m_key;

            public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey)
            {
                // An empty list gives null; otherwise the search starts in the middle.
                if (sortedCollection.Count == 0)
                    return null;

                return FastFind(sortedCollection, cmpfunc, testKey, sortedCollection.Count / 2);
            }

            public static object FastFind(IList sortedCollection, Comparer cmpfunc, object testKey, int startingPostion)
            {
                m_currentPosition = startingPostion;
                m_backwardPosition = 0;
                m_forwardPosition = sortedCollection.Count - 1;
                m_key = testKey;
                m_sortedCollection = sortedCollection;
                m_previousTooLowPosition = int.MinValue;
                m_previousTooHighPosition = int.MaxValue;

                return FindIt(cmpfunc);
            }

            private static object FindIt(Comparer cmpfunc)
            {
                // Each step rounds half the gap to the opposite bound upward, so the position
                // always moves at least one place.
                int result = cmpfunc(m_sortedCollection[m_currentPosition], m_key);
                if (result == 0)
                    return m_sortedCollection[m_currentPosition];

                if (result < 0)
                {
                    // current item is below the key, move forward
                    if (m_forwardPosition == m_currentPosition)
                        return null;

                    m_backwardPosition = m_currentPosition;
                    // For DefIds [1,3,5,7,9], key 7 and start 2: 5 < 7, so backward becomes 2 and
                    // current becomes 2 + (4 - 2 + 1) / 2 = 3, where 7 matches. For key 4 the
                    // position goes 2, 1, 2 and then 1 again, which was already reached moving
                    // backward, so the search returns null.
                    m_currentPosition = m_currentPosition + (m_forwardPosition - m_currentPosition + 1) / 2;
                    if (m_previousTooLowPosition == m_currentPosition)
                        return null;

                    m_previousTooLowPosition = m_currentPosition;
                }
                else
                {
                    // current item is above the key, move backward
                    if (m_currentPosition == m_backwardPosition)
                        return null;

                    m_forwardPosition = m_currentPosition;
                    m_currentPosition = m_currentPosition - (m_currentPosition - m_backwardPosition + 1) / 2;
                    if (m_previousTooHighPosition == m_currentPosition)
                        return null;

                    m_previousTooHighPosition = m_currentPosition;
                }

                return FindIt(cmpfunc);
            }
        }
        #endregion
    }
}
