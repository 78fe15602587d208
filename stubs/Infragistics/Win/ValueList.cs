// Stands in for the Infragistics ValueList, ValueListItem and their collection: the items of a combo.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// A list of value/text pairs shown by a combo.
	/// </summary>
	public class ValueList
	{
		private ValueListItemsCollection m_ValueListItems = new ValueListItemsCollection();
		private ValueListSortStyle m_SortStyle = ValueListSortStyle.None;

		public ValueListItemsCollection ValueListItems { get { return m_ValueListItems; } }
		public ValueListSortStyle SortStyle { get { return m_SortStyle; } set { m_SortStyle = value; } }

		/// <summary>The items in display order (sorted by text when SortStyle asks for it).</summary>
		internal List<ValueListItem> SortedItems()
		{
			List<ValueListItem> items = new List<ValueListItem>();
			foreach (ValueListItem item in m_ValueListItems)
				items.Add(item);
			if (m_SortStyle != ValueListSortStyle.None)
			{
				items.Sort(CompareItems);
				if (m_SortStyle == ValueListSortStyle.Descending)
					items.Reverse();
			}
			return items;
		}

		private static int CompareItems(ValueListItem a, ValueListItem b)
		{
			return string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture);
		}
	}

	/// <summary>
	/// The items of a value list.
	/// </summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private List<ValueListItem> m_Items = new List<ValueListItem>();

		public int Count { get { return m_Items.Count; } }
		public ValueListItem this[int index] { get { return m_Items[index]; } }

		public ValueListItem Add(object dataValue)
		{
			return Add(dataValue, dataValue == null ? string.Empty : dataValue.ToString());
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			m_Items.Add(item);
			return item;
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}

	/// <summary>
	/// One value of a value list with the text shown for it.
	/// </summary>
	public class ValueListItem
	{
		private object m_DataValue;
		private string m_DisplayText;

		public ValueListItem(object dataValue, string displayText)
		{
			m_DataValue = dataValue;
			m_DisplayText = displayText;
		}

		public object DataValue { get { return m_DataValue; } }
		public string DisplayText { get { return m_DisplayText; } set { m_DisplayText = value; } }

		public override string ToString()
		{
			return m_DisplayText;
		}
	}
}
