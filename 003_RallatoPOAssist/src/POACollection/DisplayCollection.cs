/*
 * Adapts a list of records for data-bound grid controls. The constructors store the given list by
 * reference, and every IList and ICollection member forwards to it. Edits made through the wrapper
 * therefore change the caller's list, and the reverse. GetList hands that same list to the
 * binding. Metadata queries go to an IMetaDataCollection found once, at construction, either on
 * the list itself or on its first item.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Rallato.PORep;
using Rallato.Persist;

namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Provides a Collection for using with the DataGrid type controls
	/// </summary>
	public class DisplayCollection : IList, IListSource, IMetaDataCollection
	{
		#region Private member variables

		// collection values
		private IMetaDataCollection m_metaData = null;
		/// <summary>
		/// Shared with the caller and not copied; while it is null, the forwarding members return
		/// defaults instead of throwing.
		/// </summary>
		private IList m_list = null;


		#endregion

		#region Constructors

		/// <summary>
		/// Constructor which takes an entity collection
		/// </summary>
		/// <param name="collection">Collection of objects to display</param>
		public DisplayCollection(EntityCollection collection)
		{
			// An entity collection takes the same path as any other IList.
			populate(collection);


		}

		/// <summary>
		/// This Contructor builds this class from any object that implements
		/// the IList class type
		/// </summary>
		/// <param name="objectArray"></param>
		public DisplayCollection(IList objectArray)
		{
			populate(objectArray);
		}
		#endregion
		
		/// <summary>
		/// Precondition: the list must not be null, because Count is read whenever the list itself
		/// does not supply metadata.
		/// </summary>
		private void populate(IList objectArray)
		{
			m_list = objectArray;

			// The list's own metadata wins over its first item's. An empty list without metadata
			// leaves m_metaData null, and items added later through Append do not set it; assign
			// MetaData to supply it in that case.
			if (m_list is IMetaDataCollection)
			{
				m_metaData = (IMetaDataCollection)m_list;
			}
			else if (m_list.Count > 0 &&  m_list[0] is IMetaDataCollection)
			{
				m_metaData = (IMetaDataCollection)m_list[0];
			}
		}


		/// <summary>
		/// Returns the underlying metatdata collection
		/// </summary>
		public IMetaDataCollection MetaData
		{
			get
			{
				return m_metaData;
			}
			set
			{
				m_metaData = value;
			}
		}

		/// <summary>
		/// Appresnd this collection with the contents of appednStuff
		/// </summary>
		/// <param name="appendStuff"></param>
		public void Append(EntityCollection appendStuff)
		{
			if (appendStuff != null)
			{
				if (appendStuff.Count > 0)
				{
					foreach (object obj in appendStuff)
					{
						Add(obj);
					}
				}			
			}
		}

		#region IList Members
		#region Properties
		public bool IsReadOnly
		{
			get
			{
				if (m_list != null)
					return m_list.IsReadOnly;
				return false;
			}
		}
		public object this[int index]
		{
			get
			{
				if (m_list != null)
					return m_list[index];
				return null;
			}
			set
			{
				if (m_list != null)
					m_list[index] = value;
			}
		}
		#endregion

		#region Methods
		public void RemoveAt(int index)
		{
			if (m_list != null)
				m_list.RemoveAt(index);

		}
		public void Insert(int index, object value)
		{
			if (m_list != null)
				m_list.Insert(index, value);
		}
		public void Remove(object value)
		{
			if (m_list != null)
				m_list.Remove(value);
		}
		public bool Contains(object value)
		{
			if (m_list != null)
				return m_list.Contains(value);
			return false;
		}
		public void Clear()
		{
			if (m_list != null)
				m_list.Clear();
		}
		public int IndexOf(object value)
		{
			if (m_list != null)
				return m_list.IndexOf(value);
			return 0;
		}
		public int Add(object value)
		{
			if (m_list != null)
				return m_list.Add(value);
			return 0;
		}
		#endregion


		#endregion

		#region ICollection Members
		#region Properties
		public bool IsFixedSize
		{
			get
			{
				if (m_list != null)
					return m_list.IsFixedSize;
				return false;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				if (m_list != null)
					return m_list.IsSynchronized;
				return false;
			}
		}


		public int Count
		{
			get
			{
				if (m_list != null)
					return m_list.Count;
				return 0;
			}
		}
		#endregion
		#region Methods
		public void CopyTo(Array array, int index)
		{
			if (m_list != null)
				m_list.CopyTo(array, index);
		}
		#endregion

		public object SyncRoot
		{
			get
			{
				if (m_list != null)
					return m_list.SyncRoot;
				return null;
			}
		}


		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			if (m_list != null)
				return m_list.GetEnumerator();
			return null;
		}

		#endregion

		#region IListSource Members

		/// <summary>
		/// Returns the wrapped list rather than this wrapper, so a grid binds straight to the
		/// underlying items.
		/// </summary>
		public IList GetList()
		{
			return m_list;
		}

		/// <summary>
		/// False: the list holds the rows themselves, not lists of rows.
		/// </summary>
		public bool ContainsListCollection
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region IMetaDataCollection Members

		/// <summary>
		/// Returns null when no metadata source was found or assigned.
		/// </summary>
		public object QueryMetaData(EMetaDataType type)
		{
			if (m_metaData != null)
				return m_metaData.QueryMetaData(type);
			return null;
		}

		#endregion
	}
}
