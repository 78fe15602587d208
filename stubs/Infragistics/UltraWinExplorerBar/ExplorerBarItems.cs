// Stands in for the Infragistics UltraExplorerBarGroup, UltraExplorerBarItem, their collections and settings.
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A group of the explorer bar: a header that expands to show its items.
	/// </summary>
	public class UltraExplorerBarGroup
	{
		private string m_Key;
		private string m_Text = string.Empty;
		private object m_Tag;
		private bool m_Expanded = true;
		private UltraExplorerBarItemsCollection m_Items;
		private ExplorerBarSettings m_Settings = new ExplorerBarSettings();
		/// <summary>The bar holding the group.</summary>
		internal UltraExplorerBar m_Bar;

		public UltraExplorerBarGroup(string key)
		{
			m_Key = key;
			m_Items = new UltraExplorerBarItemsCollection(this);
		}

		/// <summary>
		/// Read-only in this stub, fixed by the constructor, whereas the Infragistics group lets
		/// its key be set later.
		/// </summary>
		public string Key { get { return m_Key; } }
		public string Text { get { return m_Text; } set { m_Text = value; Changed(); } }
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }
		public UltraExplorerBarItemsCollection Items { get { return m_Items; } }
		public ExplorerBarSettings Settings { get { return m_Settings; } }

		/// <summary>The position in the bar, -1 when in none.</summary>
		public int Index { get { return m_Bar == null ? -1 : m_Bar.Groups.IndexOf(this); } }

		public bool Expanded
		{
			get { return m_Expanded; }
			set { m_Expanded = value; Changed(); }
		}

		internal void Changed()
		{
			if (m_Bar != null)
				m_Bar.LayoutRows();
		}
	}

	/// <summary>
	/// An item of a group.
	/// </summary>
	public class UltraExplorerBarItem
	{
		private string m_Key;
		private string m_Text = string.Empty;
		private object m_Tag;
		private string m_ToolTipText = string.Empty;
		private ExplorerBarSettings m_Settings = new ExplorerBarSettings();
		/// <summary>The group holding the item.</summary>
		internal UltraExplorerBarGroup m_Group;
		internal bool m_Checked;

		public UltraExplorerBarItem(string key)
		{
			m_Key = key;
		}

		/// <summary>
		/// Read-only in this stub as well, while the Infragistics item lets its key be set after
		/// construction.
		/// </summary>
		public string Key { get { return m_Key; } }
		public string Text { get { return m_Text; } set { m_Text = value; Changed(); } }
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }
		public string ToolTipText { get { return m_ToolTipText; } set { m_ToolTipText = value; } }
		public ExplorerBarSettings Settings { get { return m_Settings; } }
		public UltraExplorerBarGroup Group { get { return m_Group; } }

		/// <summary>The position in its group, -1 when in none.</summary>
		public int Index { get { return m_Group == null ? -1 : m_Group.Items.IndexOf(this); } }

		/// <summary>Checks the item; only one item of the bar is checked.</summary>
		public bool Checked
		{
			get { return m_Checked; }
			set
			{
				UltraExplorerBar bar = Bar;
				if (value && bar != null && bar.CheckedItem != null && bar.CheckedItem != this)
					bar.CheckedItem.m_Checked = false;
				m_Checked = value;
				Changed();
			}
		}

		/// <summary>Makes the item the bar's active item.</summary>
		public bool Active
		{
			get { return Bar != null && Bar.ActiveItem == this; }
			set
			{
				if (Bar == null)
					return;
				if (value)
					Bar.ActiveItem = this;
				else if (Bar.ActiveItem == this)
					Bar.ActiveItem = null;
			}
		}

		internal UltraExplorerBar Bar { get { return m_Group == null ? null : m_Group.m_Bar; } }

		private void Changed()
		{
			if (m_Group != null)
				m_Group.Changed();
		}
	}

	/// <summary>
	/// The groups of an explorer bar.
	/// </summary>
	public class UltraExplorerBarGroupsCollection : IEnumerable
	{
		private UltraExplorerBar m_Bar;
		private List<UltraExplorerBarGroup> m_Items = new List<UltraExplorerBarGroup>();

		internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
		{
			m_Bar = bar;
		}

		public int Count { get { return m_Items.Count; } }
		public UltraExplorerBarGroup this[int index] { get { return m_Items[index]; } }

		public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
		{
			Insert(m_Items.Count, group);
			return group;
		}

		/// <summary>
		/// No key check here: a group is inserted even when another group already has its key,
		/// whereas the Infragistics keyed collection refuses a duplicate key.
		/// </summary>
		public void Insert(int index, UltraExplorerBarGroup group)
		{
			group.m_Bar = m_Bar;
			m_Items.Insert(index, group);
			m_Bar.LayoutRows();
		}

		public void Remove(UltraExplorerBarGroup group)
		{
			if (m_Items.Remove(group))
			{
				m_Bar.Forget(group, null);
				group.m_Bar = null;
				m_Bar.LayoutRows();
			}
		}

		public void Clear()
		{
			foreach (UltraExplorerBarGroup group in m_Items)
				group.m_Bar = null;
			m_Items.Clear();
			m_Bar.Forget(null, null);
			m_Bar.LayoutRows();
		}

		public int IndexOf(UltraExplorerBarGroup group)
		{
			return m_Items.IndexOf(group);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.ToArray().GetEnumerator();
		}
	}

	/// <summary>
	/// The items of a group.
	/// </summary>
	public class UltraExplorerBarItemsCollection : IEnumerable
	{
		private UltraExplorerBarGroup m_Group;
		private List<UltraExplorerBarItem> m_Items = new List<UltraExplorerBarItem>();

		internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
		{
			m_Group = group;
		}

		public int Count { get { return m_Items.Count; } }
		public UltraExplorerBarItem this[int index] { get { return m_Items[index]; } }

		public UltraExplorerBarItem Add(UltraExplorerBarItem item)
		{
			Insert(m_Items.Count, item);
			return item;
		}

		/// <summary>
		/// As with groups, an item whose key another item of the group already has is inserted
		/// unchecked, unlike the Infragistics keyed collection.
		/// </summary>
		public void Insert(int index, UltraExplorerBarItem item)
		{
			item.m_Group = m_Group;
			m_Items.Insert(index, item);
			m_Group.Changed();
		}

		public void Remove(UltraExplorerBarItem item)
		{
			if (m_Items.Remove(item))
			{
				if (m_Group.m_Bar != null)
					m_Group.m_Bar.Forget(null, item);
				item.m_Group = null;
				m_Group.Changed();
			}
		}

		public int IndexOf(UltraExplorerBarItem item)
		{
			return m_Items.IndexOf(item);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.ToArray().GetEnumerator();
		}
	}

	/// <summary>
	/// The settings of a group or item: its appearances.
	/// </summary>
	public class ExplorerBarSettings
	{
		private ExplorerBarAppearances m_AppearancesSmall = new ExplorerBarAppearances();

		public ExplorerBarAppearances AppearancesSmall { get { return m_AppearancesSmall; } }
	}

	/// <summary>
	/// The appearance of an item and of a group's header.
	/// </summary>
	public class ExplorerBarAppearances
	{
		private Appearance m_Appearance = new Appearance();
		private Appearance m_HeaderAppearance = new Appearance();

		public Appearance Appearance { get { return m_Appearance; } set { m_Appearance = value; } }
		public Appearance HeaderAppearance { get { return m_HeaderAppearance; } set { m_HeaderAppearance = value; } }
	}
}
