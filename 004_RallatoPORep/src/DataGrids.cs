/*
 * Describes the columns of a grid or form. Each element holds a data column name, display alias,
 * state, width, spans, origin, alignment and sort settings, and a collection gathers the elements
 * under a string key. Several element setters raise MetaDataChangedHandler with a flag naming the
 * changed field, but only when the value really changes. The collection sorts by OriginX by
 * default, or by SortingOrdinal through a separate sorter that puts unsorted columns last. It
 * serializes each element under its DataColumnName plus one entry for the key, and its two clone
 * paths copy the same fields and never carry subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;


namespace Rallato.PORep
{
    [Serializable]
    public class DUGMetaDataElement : ICloneable
    {
        /// <summary>
        /// Flag values are distinct powers of two so they can be combined, though OnMetaDataChanged
        /// is always called here with one flag at a time.
        /// </summary>
        [Flags]
        public enum EChangedFields
        {
            NoChange = 0,
            Alias = 1,
            Name = 2,
            State = 4,
            Width = 8,
            OrgX = 0x10,
            OrgY = 0x20,
            Alignment = 0x40
        }

        public enum ESortCompareColumnOverride
        {
            none,
            StringAsMoney,
            StringAsInt
        }

        #region fields

        string m_dataColumnName;
        string m_columnAlias;
        EDefaultColumnState m_eState;
        /// <summary>
        /// The default width of 30 survives only through the internal constructor, because every
        /// public constructor assigns a width.
        /// </summary>
        int m_columnWidth = 30;
        /// <summary>
        /// Spans default to 1, which the first two constructors keep.
        /// </summary>
        int m_spanX = 1;
        int m_spanY = 1;
        //this ordinal uses "page" i.e. will not fill in vertical blanks for forms

        int m_OrgX, m_OrgY;

        EColumnHAlign m_eCTAlign;
        EColumnSortStyle m_eSort;
        ESortCompareColumnOverride m_eSortComparer;
        /// <summary>
        /// Starts as NOT_SORTED, so a new element sorts after all elements with an ordinal under
        /// DUGMetaDataSortOrdinalSorter.
        /// </summary>
        int m_sortPosition = NOT_SORTED;

        #endregion

        #region constructors

        /// <summary>
        /// The ordinal becomes OriginX; OriginY stays 0 and both spans stay 1.
        /// </summary>
        public DUGMetaDataElement(string dataColumnName, string columnAlias, EDefaultColumnState eState, int ordinal, int columnWidth)
        {
            m_dataColumnName = dataColumnName;
            m_columnAlias = columnAlias;
            m_eState = eState;
            this.m_OrgX = ordinal;
            m_columnWidth = columnWidth;
        }

        public DUGMetaDataElement(string dataColumnName, string columnAlias, EDefaultColumnState eState, int ordinal, int columnWidth, EColumnSortStyle eSort)
        {
            m_dataColumnName = dataColumnName;
            m_columnAlias = columnAlias;
            m_eState = eState;
            this.m_OrgX = ordinal;
            m_columnWidth = columnWidth;
            m_eSort = eSort;
        }


        /// <summary>
        /// Full form layout: width, spans and origin are all set, while alignment and sort style
        /// keep their zero values.
        /// </summary>
        public DUGMetaDataElement(string dataColumnName, string columnAlias,
                           EDefaultColumnState eState, int columnWidth,
                           int spanX, int spanY, int orgX, int orgY)
        {
            m_dataColumnName = dataColumnName;
            m_columnAlias = columnAlias;
            m_eState = eState;
            m_columnWidth = columnWidth;
            m_spanX = spanX;
            m_spanY = spanY;
            m_OrgX = orgX;
            m_OrgY = orgY;
        }

        public DUGMetaDataElement(string dataColumnName, string columnAlias,
                                    EDefaultColumnState eState, int columnWidth,
                                    int spanX, int spanY, int orgX, int orgY,
                                    EColumnHAlign eHAlign)
        {
            m_dataColumnName = dataColumnName;
            m_columnAlias = columnAlias;
            m_eState = eState;
            m_columnWidth = columnWidth;
            m_spanX = spanX;
            m_spanY = spanY;
            m_OrgX = orgX;
            m_OrgY = orgY;

            m_eCTAlign = eHAlign;
        }

        /// <summary>
        /// Leaves every field at its initializer: width 30, spans 1, origin 0 and NOT_SORTED.
        /// SmartClone fills in the rest through properties.
        /// </summary>
        internal DUGMetaDataElement()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Sets the value without raising MetaDataChangedHandler, as do SpanX, SpanY, SortSytle and
        /// SortingOrdinal.
        /// </summary>
        public ESortCompareColumnOverride ESortComparer
        {
            get { return m_eSortComparer;}
            set 
            { 
                m_eSortComparer = value;
            }
        }

        /// <summary>
        /// Raises the change event with Alias only when the new alias differs, so assigning the
        /// same string twice notifies once.
        /// </summary>
        public string ColumnAlias
        {
            get { return m_columnAlias; }
            set 
            {
                if (m_columnAlias != value)
                {
                    m_columnAlias = value;
                    OnMetaDataChanged(EChangedFields.Alias);
                }
            }
        }

        public EDefaultColumnState ColumnState
        {
            get { return m_eState; }
            set 
            {
                if (m_eState != value)
                {
                    m_eState = value;
                    OnMetaDataChanged(EChangedFields.State);
                }
            }
        }

        public int Width
        {
            get { return m_columnWidth; }
            set 
            {
                if (m_columnWidth != value)
                {
                    m_columnWidth = value;
                    OnMetaDataChanged(EChangedFields.Width);
                }
            }
        }

        public string DataColumnName
        {
            get { return m_dataColumnName; }
            set 
            {
                if (m_dataColumnName != value)
                {
                    m_dataColumnName = value;
                    OnMetaDataChanged(EChangedFields.Name);
                }
            }
        }
        //this is only really used by forms
        public int SpanX
        {
            get { return m_spanX; }
            set 
            {
                m_spanX = value; 
            }
        }
        //not used by forms?
        public int SpanY
        {
            get { return m_spanY; }
            set 
            {
                m_spanY = value;
            }
        }

        public int OriginX
        {
            get { return m_OrgX; }
            set 
            {
                if (m_OrgX != value)
                {
                    m_OrgX = value;
                    OnMetaDataChanged(EChangedFields.OrgX);
                }
            }
        }

        public int OriginY
        {
            get { return m_OrgY; }
            set 
            {
                if (m_OrgY != value)
                {
                    m_OrgY = value;
                    OnMetaDataChanged(EChangedFields.OrgY);
                }
            }
        }

        /// <summary>
        /// Raises the Alignment event only on a real change; the value is stored either way.
        /// </summary>
        public EColumnHAlign HAlign
        {
            get { return m_eCTAlign; }
            set 
            {
                if (m_eCTAlign != value)
                {
                    m_eCTAlign = value;
                    OnMetaDataChanged(EChangedFields.Alignment);
                }
                m_eCTAlign = value;
            }
        }

        public EColumnSortStyle SortSytle
        {
            get { return m_eSort; } 
            set { m_eSort = value;}
        }

        public int SortingOrdinal
        {
            get { return m_sortPosition; }
            set { m_sortPosition = value; }
        }

        /// <summary>
        /// Sentinel for an element with no sort position; the ordinal sorter treats it as
        /// int.MaxValue.
        /// </summary>
        public const int NOT_SORTED = -1;

        #endregion

        public delegate void MetaDataChanged(DUGMetaDataElement changedElement, EChangedFields changedstuff);
        /// <summary>
        /// Subscribers receive the element and the single changed-field flag. The clone methods
        /// build new elements, so subscribers are never copied.
        /// </summary>
        public event MetaDataChanged MetaDataChangedHandler;

        #region MetaChanged Helpers

        /// <summary>
        /// Does nothing when no handler is attached, which is the case for elements built by the
        /// clone methods until someone subscribes.
        /// </summary>
        void OnMetaDataChanged(EChangedFields fields)
        {
            if (MetaDataChangedHandler != null)
                MetaDataChangedHandler(this, fields);
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns the alias, which may be null when the element came from the internal constructor
        /// and no alias was set.
        /// </summary>
        public override string ToString()
        {
            return this.m_columnAlias;
        }

        #endregion

        #region Clone
        ///<summary>
        /// Deep Clone
        ///</summary>
        public object Clone()
        {
            // Uses the eight-argument constructor, then copies HAlign, ESortComparer, sort
            // style and SortingOrdinal. HAlign is set before any handler exists, so no event fires.
            DUGMetaDataElement dugClone = new DUGMetaDataElement
            (
                m_dataColumnName,
                m_columnAlias,
                m_eState,
                m_columnWidth,
                m_spanX,
                m_spanY,
                m_OrgX,
                m_OrgY
            );
            dugClone.HAlign = this.HAlign;
            dugClone.ESortComparer = this.m_eSortComparer;
            dugClone.SortSytle = this.m_eSort;
            dugClone.SortingOrdinal = this.m_sortPosition;

            return dugClone;
        }
        #endregion
    }

    #region class DUGMetaData

    /// <summary>
    /// describe what data is in the AGenManagedDataView
    /// </summary>

    [Serializable]
    public class DUGMetaData : IEnumerable, ISerializable, IComparer
    {
        /// <summary>
        /// Holds only DUGMetaDataElement instances, since Add is the only way in; list order is
        /// insertion order until a Sort call.
        /// </summary>
        ArrayList   m_metaData = new ArrayList();
        string      m_key = "unset";

        public DUGMetaData() { }
        public DUGMetaData(string key) { this.Key = key; }

        //serialization
        public DUGMetaData(SerializationInfo info, StreamingContext context)
        {
            // Every entry not named MetaDataKey is taken as an element and cast, matching what
            // GetObjectData writes. Elements are added in the order the SerializationInfo
            // enumerates them.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string name = enumerator.Name;

                if (name == "MetaDataKey")
                    m_key = (string)enumerator.Value;
                else
                    Add((DUGMetaDataElement)enumerator.Value);
            }
        }
        
        #region properties

        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        #endregion

        #region convenience methods

        public void Sort()
        {
            // Passes this collection as the comparer, ordering by OriginX. ArrayList.Sort is not
            // stable, so elements with equal OriginX may swap.
            m_metaData.Sort(this);
        }

        /// <summary>
        /// Accepts any comparer, such as DUGMetaDataSortOrdinalSorter, to order by sort position
        /// instead.
        /// </summary>
        public void Sort(IComparer sortingClass)
        {
            m_metaData.Sort(sortingClass);
        }

        public int Count
        {
            get { return m_metaData.Count; }
        }

        public void Add(DUGMetaDataElement element)
        {
            m_metaData.Add(element);
        }

        /// <summary>
        /// Read-only and returns object, so callers cast to DUGMetaDataElement; an out-of-range
        /// index throws ArgumentOutOfRangeException.
        /// </summary>
        public object this[int index]
        {
            get { return m_metaData[index]; }
        }

        /// <summary>
        /// exposing internal enumeration but we don't recevie the elements in order
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_metaData.GetEnumerator();
        }


        #endregion

        #region enhanced Clone

        /// <summary>
        /// Clones each element through its Clone method, so the copies keep sort style and
        /// SortingOrdinal as Clone does; the key and element order are kept.
        /// </summary>
        public DUGMetaData DeepClone()
        {
            DUGMetaData cloned = new DUGMetaData();
            cloned.Key = this.Key;
            foreach (DUGMetaDataElement element in this)
            {
                cloned.Add((DUGMetaDataElement)element.Clone());
            }
            return cloned;
        }

        /// <summary>
        /// seliclone clones just the meta data; no handlers!
        /// </summary>
        public DUGMetaData SmartClone()
        {
            // Like DeepClone, this copies every settable property, including SortSytle and
            // SortingOrdinal. It does so through setters on elements that have no subscribers, so
            // nothing is notified.
            DUGMetaData cloned = new DUGMetaData();
            cloned.Key = this.Key;
            foreach (DUGMetaDataElement element in this)
            {
                // Starts from the internal constructor's defaults; each property below overwrites
                // one of them, and Width replaces the default 30.
                DUGMetaDataElement copy = new DUGMetaDataElement();
                copy.ColumnAlias = element.ColumnAlias;
                copy.ColumnState = element.ColumnState;
                copy.DataColumnName = element.DataColumnName;
                copy.ESortComparer = element.ESortComparer;
                copy.HAlign = element.HAlign;
                copy.OriginX = element.OriginX;
                copy.OriginY = element.OriginY;
                copy.SortingOrdinal = element.SortingOrdinal;
                copy.SortSytle = element.SortSytle;
                copy.SpanX = element.SpanX;
                copy.SpanY = element.SpanY;
                copy.Width = element.Width;

                cloned.Add(copy);
            }
            return cloned;
        }

        #endregion

        /// <summary>
        /// Linear scan that returns the first element whose name equals the argument under
        /// case-sensitive ordinal comparison, or null when none matches.
        /// </summary>
        public DUGMetaDataElement GetElementByColumnName(string dataColumnName)
        {
            foreach (DUGMetaDataElement element in m_metaData)
            {
                if (element.DataColumnName == dataColumnName)
                    return element;
            }
            return null;
        }

        #region ISerializeable
        /// <summary>
        /// Writes the key under MetaDataKey, then each element under its DataColumnName.
        /// SerializationInfo.AddValue throws on a null or repeated name, so for a round trip column
        /// names must be unique, non-null and different from MetaDataKey.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            IEnumerator enumerator = m_metaData.GetEnumerator();

            info.AddValue("MetaDataKey", m_key);
            while (enumerator.MoveNext())
            {
                DUGMetaDataElement element = (DUGMetaDataElement)enumerator.Current;
                info.AddValue(element.DataColumnName, element);
            }
        }

        #endregion

        #region IComparer
        /*
                 Value	                Meaning
         Less than zero	                x is less than y. 
         Zero	                        x equals y. 
         Greater than zero	            x is greater than y. 
         */
        public int Compare(object x, object y)
        {
            // Orders by OriginX ascending: elements at 2 and 5 give -1, and elements at 5 and 5
            // give 0.
            int xx = ((DUGMetaDataElement)x).OriginX;
            int yy = ((DUGMetaDataElement)y).OriginX;
            if (xx < yy)
                return -1;
            else if (xx > yy)
                return 1;
            else return 0;
        }
        #endregion
    }
    #endregion

    #region class DUGMetaDataSortOrdinalSorter

    public class DUGMetaDataSortOrdinalSorter : IComparer
    {
        /*
                 Value	                Meaning
         Less than zero	                x is less than y. 
         Zero	                        x equals y. 
         Greater than zero	            x is greater than y. 
         */
        public int Compare(object x, object y)
        {
            int xx = ((DUGMetaDataElement)x).SortingOrdinal;
            int yy = ((DUGMetaDataElement)y).SortingOrdinal;
            // NOT_SORTED is mapped to int.MaxValue so unsorted columns go last: ordinals 3,
            // NOT_SORTED, 1 sort as 1, 3, NOT_SORTED, and two unsorted columns compare equal.
            if (xx == DUGMetaDataElement.NOT_SORTED)
                xx = int.MaxValue;
            if (yy == DUGMetaDataElement.NOT_SORTED)
                yy = int.MaxValue;
            if (xx < yy)
                return -1;
            else if (xx > yy)
                return 1;
            else return 0;
        }
    };
    #endregion
}
