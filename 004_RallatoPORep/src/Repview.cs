/*
 * Describes grid column layout: each DUGMetaDataElement holds a data column name, caption, default
 * state, width, spans, grid origin, alignment and sort settings, and raises MetaDataChangedHandler
 * when a tracked property really changes. DUGMetaData keeps an ordered list of these elements
 * under a key, sorts them by OriginX or by a supplied comparer, deep-copies them, finds one by
 * column name, and serializes itself as one entry per element plus the key.
 * DUGMetaDataSortOrdinalSorter orders elements by sort ordinal with unsorted ones last.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using Rallato.Persist;


namespace Rallato.PORep
{
	[Serializable]
	public class DUGMetaDataElement : System.ICloneable 
	{
		/// <summary>
		/// Values are distinct powers of two so they can be combined, though each setter here
		/// reports a single one.
		/// </summary>
		[Flags]
		public enum EChangedFields
		{
			NoChange  = 0,
			Alias     = 1,
			Name      = 2,
			State     = 4,
			Width     = 8,
			OrgX      = 16,
			OrgY      = 32,
			Alignment = 64,
		}
		public delegate void MetaDataChanged(DUGMetaDataElement changedElement, EChangedFields changedstuff );
		public event MetaDataChanged MetaDataChangedHandler;
		
		string m_dataColumnName;
		string m_columnAlias;
		EDefaultColumnState m_eState;
		/// <summary>
		/// Initial values: the internal constructor keeps width 30, the five-argument constructor
		/// keeps spans of 1, OriginY 0 and Default alignment, and every constructor starts
		/// unsorted.
		/// </summary>
		int m_columnWidth    = 30;
		int m_spanX          = 1 ;
		int m_spanY          = 1 ;
		int m_OrgX           = 0 ;
		int m_OrgY           = 0 ;
		EColumnHAlign m_eCTAlign = EColumnHAlign.Default;

		EColumnSortStyle m_eSort   = EColumnSortStyle.Unsorted;
		/// <summary>
		/// -1 marks a column with no sort position; DUGMetaDataSortOrdinalSorter places such
		/// columns last.
		/// </summary>
		public const int NOT_SORTED  = ( -1 );
		int m_sortPosition = NOT_SORTED;

		public DUGMetaDataElement( string dataColumnName, string columnAlias, 
			EDefaultColumnState eState, int ordinal, int columnWidth )
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias    = columnAlias;
			m_eState         = eState;
			// The ordinal argument is stored as OriginX, so it decides the order when
			// DUGMetaData.Sort runs.
			m_OrgX           = ordinal;
			m_columnWidth    = columnWidth;
		}

		public DUGMetaDataElement( string dataColumnName, string columnAlias, 
			EDefaultColumnState eState, int columnWidth, int spanX, int spanY, 
			int orgX, int orgY )
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias    = columnAlias;
			m_eState         = eState;
			m_columnWidth    = columnWidth;
			m_spanX          = spanX     ;
			m_spanY          = spanY     ;
			m_OrgX           = orgX      ;
			m_OrgY           = orgY      ; 
		}
		public DUGMetaDataElement( string dataColumnName, string columnAlias, 
			EDefaultColumnState eState, int columnWidth, int spanX, int spanY, 
			int orgX, int orgY, EColumnHAlign eHAlign )
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias    = columnAlias;
			m_eState         = eState;
			m_columnWidth    = columnWidth;
			m_spanX          = spanX     ;
			m_spanY          = spanY     ;
			m_OrgX           = orgX      ;
			m_OrgY           = orgY      ; 
			m_eCTAlign       = eHAlign   ; 
		}
		/// <summary>
		/// Leaves every field at its initializer value, with null column name and alias; only code
		/// in this assembly can call it.
		/// </summary>
		internal DUGMetaDataElement()
		{
		}
		private void OnMetaDataChanged( EChangedFields fields )
		{
			if( MetaDataChangedHandler != null )
				MetaDataChangedHandler( this, 
					fields );

		}
		public string ColumnAlias
		{
			get { return m_columnAlias; }
			set 
			{ 
				// Setters raise the event only when the value differs, so assigning the same
				// caption twice notifies once.
				if( m_columnAlias != value )
				{
					m_columnAlias = value;
					OnMetaDataChanged( EChangedFields.Alias );
				}
			}
		}

		public EDefaultColumnState ColumnState
		{
			get { return m_eState; }
			set 
			{ 
				if( m_eState != value )
				{
					m_eState = value; 
					OnMetaDataChanged( EChangedFields.State );
				}
			}
		}

		public int Width
		{
			get { return m_columnWidth; }
			set 
			{ 
				if( m_columnWidth != value )
				{
					m_columnWidth = value;
					OnMetaDataChanged( EChangedFields.Width );
				}
			}
		}

		public string DataColumnName
		{
			get { return m_dataColumnName; }
			set 
			{ 
				if( m_dataColumnName != value )
				{
					m_dataColumnName = value;
					OnMetaDataChanged( EChangedFields.Name );
				}
			}
		}

		/// <summary>
		/// SpanX, SpanY, SortSytle and SortingOrdinal store the value without raising
		/// MetaDataChangedHandler.
		/// </summary>
		public int SpanX
		{
			get { return m_spanX; }
			set { m_spanX = value; }
		}

		public int SpanY
		{
			get { return m_spanY; }
			set { m_spanY = value; }
		}

		public int OriginX
		{
			get { return m_OrgX; }
			set 
			{ 
				if( m_OrgX != value )
				{
					m_OrgX = value;
					OnMetaDataChanged( EChangedFields.OrgX );
				}
			}
		}

		public int OriginY
		{
			get { return m_OrgY; }
			set 
			{ 
				if( m_OrgY != value )
				{
					m_OrgY = value;
					OnMetaDataChanged( EChangedFields.OrgY );
				}
			}
		}

		public EColumnHAlign HAlign
		{
			get { return m_eCTAlign; }
			set
			{
				if( m_eCTAlign != value )
				{
					m_eCTAlign = value;
					OnMetaDataChanged( EChangedFields.Alignment );
				}
				m_eCTAlign = value;
			}
		}

		public EColumnSortStyle SortSytle
		{
			get { return m_eSort; }
			set { m_eSort = value; }
		}
		public int SortingOrdinal
		{
			get { return m_sortPosition; }
			set { m_sortPosition = value; }
		}
		public override string ToString()
		{
			return m_columnAlias;
		}
		#region ICloneable Members

		/// <summary>
		/// Copies layout and alignment through the constructor and HAlign setter, then the sort
		/// style and sort ordinal. Event subscribers are not carried to the copy.
		/// </summary>
		public object Clone()
		{
			DUGMetaDataElement oRet = 
				new DUGMetaDataElement( m_dataColumnName, m_columnAlias,
				m_eState, m_columnWidth, m_spanX, m_spanY, m_OrgX, m_OrgY );
			oRet.HAlign = HAlign;
			oRet.SortSytle = SortSytle;
			oRet.SortingOrdinal = SortingOrdinal;
			return oRet;
		}
		#endregion
	}
	/// <summary>
	/// meta data collection.  <seealso cref="DUGMetaDataElement"/>
	/// </summary>
	[Serializable]
	public class DUGMetaData : IEnumerable, ISerializable, IComparer
	{
		public void Sort()
		{
			// Uses this object's Compare, ordering by OriginX; ArrayList.Sort is not stable, so
			// elements with equal OriginX may change places.
			m_metaData.Sort( this );
		}
		
		public void Sort( IComparer sortingClass )
		{
			m_metaData.Sort( sortingClass );
		}
		
		ArrayList m_metaData = new ArrayList();
		/// <summary>
		/// The key stays "unset" until a caller or the deserializing constructor sets it.
		/// </summary>
		string    m_key      = "unset";

		public string Key { get {return m_key;} set {m_key=value; } }
		/// <summary>
		/// default constructor
		/// </summary>
		public DUGMetaData()
		{
		}
		public DUGMetaData( string key )
		{
			this.Key = key;
		}
		public DUGMetaData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Reads entries in the order the SerializationInfo yields them: the MetaDataKey entry
			// sets the key, and every other entry is cast to an element and appended.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while( enumerator.MoveNext() )
			{
				string curName = enumerator.Name;
				if( curName == "MetaDataKey" )
				{
					m_key = (string) enumerator.Value;
					continue;
				}
				this.Add( (DUGMetaDataElement) enumerator.Value );
			}
		}

		public int Count
		{
			get { return m_metaData.Count; }
		}
		public void Add( DUGMetaDataElement element )
		{
			m_metaData.Add( element );
		}
		/// <summary>
		/// Returns the element as object, so callers cast to DUGMetaDataElement.
		/// </summary>
		public object this[int index]
		{
			get { return m_metaData[index];}
		}
		public IEnumerator GetEnumerator()
		{
			return m_metaData.GetEnumerator();
		}

		/// <summary>
		/// Clones each element through Clone, so edits to the copy's elements leave this
		/// collection's elements as they are.
		/// </summary>
		public DUGMetaData DeepClone()
		{
			DUGMetaData ret = new DUGMetaData();
			ret.Key = Key;
			foreach( DUGMetaDataElement el in this )
				ret.Add( (DUGMetaDataElement) el.Clone() );
			return ret;
		}
		public DUGMetaDataElement GetElementByColumnName( string dataColumnName )
		{
			// Linear scan with exact, case-sensitive comparison; the first match wins and null
			// means none matched.
			foreach( DUGMetaDataElement el in m_metaData )
				if( el.DataColumnName == dataColumnName )
					return el;
			return null;
		}
		#region ISerializable Members

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			IEnumerator i = m_metaData.GetEnumerator();
			// Each element is stored under its DataColumnName, so names must be unique and must
			// not be MetaDataKey, since SerializationInfo refuses a name already added.
			info.AddValue("MetaDataKey", (object) this.m_key );

			while( i.MoveNext() )
			{
				DUGMetaDataElement elem = (DUGMetaDataElement) i.Current;
				info.AddValue( elem.DataColumnName, elem, elem.GetType());

			}
		}

		#endregion

		#region IComparer Members
		/// <summary>
		/// orders elements by their horizontal origin
		/// </summary>
		/// <param name="x">first element</param>
		/// <param name="y">second element</param>
		/// <returns>negative one if x goes before y, one if after, otherwise zero</returns>
		public int Compare(object x, object y)
		{
			int xorg = ((DUGMetaDataElement)x).OriginX;
			int yorg = ((DUGMetaDataElement)y).OriginX;
			if( xorg < yorg ) return(-1); else if( xorg > yorg ) return( 1 );
			return 0;
		}

		#endregion
	}
	public class DUGMetaDataSortOrdinalSorter : IComparer
	{
		
		#region IComparer Members

		public int Compare(object x, object y)
		{
			int xso = ((DUGMetaDataElement)x).SortingOrdinal;
			int yso = ((DUGMetaDataElement)y).SortingOrdinal;

			// NOT_SORTED becomes int.MaxValue so unsorted columns go last; for ordinals 2, -1 and
			// 0 the order is 0, 2, then the -1 column.
			if( xso == DUGMetaDataElement.NOT_SORTED ) xso = int.MaxValue;
			if( yso == DUGMetaDataElement.NOT_SORTED ) yso = int.MaxValue;

			if( xso < yso ) return(-1); else if( xso > yso ) return( 1 );
			return 0;
		}

		#endregion
	}
}
