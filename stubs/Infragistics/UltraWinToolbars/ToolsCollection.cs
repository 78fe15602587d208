// Stands in for the Infragistics tool collections: ToolsCollectionBase, ToolsCollection, RootToolsCollection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Tools looked up by key or position.
	/// </summary>
	public class ToolsCollectionBase : IEnumerable
	{
		/// <summary>The tools in order.</summary>
		internal List<ToolBase> m_Items = new List<ToolBase>();
		/// <summary>The manager, toolbar or popup menu holding the collection.</summary>
		private object m_Owner;

		internal ToolsCollectionBase(object owner)
		{
			m_Owner = owner;
		}

		public int Count { get { return m_Items.Count; } }
		public ToolBase this[int index] { get { return m_Items[index]; } }

		/// <summary>The tool with the key; a missing key throws.</summary>
		public ToolBase this[string key]
		{
			get
			{
				int index = IndexOf(key);
				if (index < 0)
					throw new ArgumentException("No tool has the key '" + key + "'.", "key");
				return m_Items[index];
			}
		}

		public bool Exists(string key)
		{
			return IndexOf(key) >= 0;
		}

		/// <summary>The position of the key, -1 when it is not there.</summary>
		public int IndexOf(string key)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].Key == key)
					return i;
			}
			return -1;
		}

		public ToolBase GetItem(int index)
		{
			return m_Items[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		/// <summary>The manager the tools of this collection belong to, if any yet.</summary>
		internal UltraToolbarsManager Manager
		{
			get
			{
				if (m_Owner is UltraToolbarsManager)
					return (UltraToolbarsManager)m_Owner;
				if (m_Owner is UltraToolbarBase)
					return ((UltraToolbarBase)m_Owner).m_Manager;
				if (m_Owner is ToolBase)
					return ((ToolBase)m_Owner).Manager;
				return null;
			}
		}

		/// <summary>The owner, for the collections that rebuild what they show.</summary>
		internal object Owner { get { return m_Owner; } }
	}

	/// <summary>
	/// The tools placed on a toolbar or in a menu.
	/// </summary>
	public class ToolsCollection : ToolsCollectionBase
	{
		internal ToolsCollection(object owner) : base(owner)
		{
		}

		public void Add(ToolBase tool)
		{
			Insert(m_Items.Count, tool);
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
				Insert(m_Items.Count, tool);
		}

		public void Remove(ToolBase tool)
		{
			// An instance of the same key counts as the tool.
			int index = m_Items.IndexOf(tool);
			if (index < 0 && tool != null)
				index = IndexOf(tool.Key);
			if (index < 0)
				return;
			ToolBase removed = m_Items[index];
			m_Items.RemoveAt(index);
			OnRemoved(removed);
			OnChanged();
		}

		/// <summary>Places a new instance of the root tool with the key at the end.</summary>
		public ToolBase AddTool(string key)
		{
			return InsertTool(m_Items.Count, key);
		}

		/// <summary>Places a new instance of the root tool with the key at the position.</summary>
		public ToolBase InsertTool(int index, string key)
		{
			UltraToolbarsManager manager = Manager;
			if (manager == null)
				throw new InvalidOperationException("The collection belongs to no toolbars manager.");
			ToolBase tool = manager.Tools[key].CreateInstance();
			Insert(index, tool);
			return tool;
		}

		internal virtual void Insert(int index, ToolBase tool)
		{
			tool.m_Collection = this;
			m_Items.Insert(index, tool);
			OnChanged();
		}

		internal virtual void OnRemoved(ToolBase tool)
		{
			tool.m_Collection = null;
		}

		/// <summary>A toolbar already shown is rebuilt; menus rebuild when they open.</summary>
		internal void OnChanged()
		{
			UltraToolbarBase toolbar = Owner as UltraToolbarBase;
			if (toolbar != null && toolbar.m_Manager != null)
				toolbar.m_Manager.Rebuild();
		}
	}

	/// <summary>
	/// The root tools of a toolbars manager: one per key.
	/// </summary>
	public class RootToolsCollection : ToolsCollection
	{
		internal RootToolsCollection(UltraToolbarsManager manager) : base(manager)
		{
		}

		internal override void Insert(int index, ToolBase tool)
		{
			tool.m_Manager = (UltraToolbarsManager)Owner;
			base.Insert(index, tool);
		}

		internal override void OnRemoved(ToolBase tool)
		{
			tool.m_Manager = null;
			base.OnRemoved(tool);
		}
	}
}
