/*
 * Wraps an ArrayList behind the IList interface so subclasses get a list they can sort and copy
 * out as typed arrays. Every member forwards to m_array, and only Add, Insert and the indexer
 * setter first pass the value through ValidateObjectType.
 */
using System;
using System.Collections;

namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Generic strongly typed array class
	/// </summary>
	public abstract class StronglyTypedBaseArrayClass : IList
	{
		/// <summary>
		/// Protected so subclasses can sort it and call ToArray on it directly, which skips the
		/// wrapper's type check.
		/// </summary>
		protected ArrayList m_array = new ArrayList();
		private Type m_strongType = null;
		private bool m_inAdd = false;
		
		public StronglyTypedBaseArrayClass(Type strongType){
			m_strongType=strongType;
		}

		#region ICollection Members
		public bool IsSynchronized { get {return m_array.IsSynchronized;} }
		public int Count { get {return m_array.Count;} }
		public void CopyTo(Array array, int index){m_array.CopyTo(array, index);}
		public object SyncRoot { get {return m_array.SyncRoot;} }
		#endregion
		#region IEnumerable Members
		public IEnumerator GetEnumerator(){return m_array.GetEnumerator();}	
		#endregion
		#region IList Members
		public bool IsReadOnly { get {return m_array.IsReadOnly;} }
		public object this[int index]
		{
			get { return m_array[index];	}
			set { ValidateObjectType(value); m_array[index]=value; }
		}
		public void RemoveAt(int index){m_array.RemoveAt(index);}
		public void Insert(int index, object value){ValidateObjectType(value); m_array.Insert(index, value);}
		public void Remove(object value){m_array.Remove(value);}
		public bool Contains(object value){return m_array.Contains(value);}
		public void Clear(){m_array.Clear();}
		public int IndexOf(object value){return m_array.IndexOf(value);}
		public int Add(object value){m_inAdd=true; ValidateObjectType(value); int nRet = m_array.Add(value); m_inAdd=false; return nRet;}
		#endregion
		#region IList Members
		public bool IsFixedSize {get {return m_array.IsFixedSize;}}
		#endregion


		/// <summary>
		/// Sorts in place; the order holds only until the next Add or Insert, which place items
		/// without regard to the comparer.
		/// </summary>
		public void Sort(IComparer comparer){m_array.Sort(comparer);}

		/// <summary>
		/// A null value throws a NullReferenceException here from GetType, so it never reaches the
		/// list.
		/// </summary>
		private void ValidateObjectType(object o)
		{
			if (o.GetType().IsInstanceOfType(m_strongType))
				throw new ArrayTypeMismatchException("Only " + m_strongType.ToString() + " objects may be added to a this strongly typed array");
		}
	}
}
