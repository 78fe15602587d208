// Stands in for the Infragistics ToolBase: a keyed tool of a toolbars manager, shown as ToolStrip items.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool. The manager holds one root tool per key; every instance of that key placed on a
	/// toolbar or menu shares the root's SharedProps (and state).
	/// </summary>
	public abstract class ToolBase
	{
		#region Fields
		private string m_Key;
		private object m_Tag;
		private ToolPropsBase m_SharedProps;
		private InstanceProps m_InstanceProps = new InstanceProps();
		/// <summary>The manager, set while this tool is a root tool of its Tools.</summary>
		internal UltraToolbarsManager m_Manager;
		/// <summary>The collection holding this instance.</summary>
		internal ToolsCollectionBase m_Collection;
		/// <summary>The ToolStrip items showing this root tool.</summary>
		internal List<ToolStripItem> m_Items = new List<ToolStripItem>();
		#endregion

		protected ToolBase(string key)
		{
			m_Key = key;
			m_SharedProps = new ToolPropsBase(this);
		}

		public string Key { get { return m_Key; } }
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }

		/// <summary>The properties shared by every instance of the key.</summary>
		public ToolPropsBase SharedProps { get { return Root.m_SharedProps; } }

		/// <summary>The properties of this instance only.</summary>
		public InstanceProps InstanceProps { get { return m_InstanceProps; } }

		/// <summary>The manager this tool belongs to, null when none.</summary>
		public UltraToolbarsManager ToolbarsManager { get { return Manager; } }

		#region Internal
		/// <summary>The root tool of this key in the manager, or this tool when there is none.</summary>
		internal ToolBase Root
		{
			get
			{
				if (m_Manager != null)
					return this;
				UltraToolbarsManager manager = m_Collection == null ? null : m_Collection.Manager;
				if (manager != null && manager.Tools.Exists(m_Key))
					return manager.Tools[m_Key];
				return this;
			}
		}

		/// <summary>The manager this tool belongs to.</summary>
		internal UltraToolbarsManager Manager
		{
			get
			{
				ToolBase root = Root;
				if (root.m_Manager != null)
					return root.m_Manager;
				return m_Collection == null ? null : m_Collection.Manager;
			}
		}

		/// <summary>A new instance of this tool, as placed by AddTool.</summary>
		internal virtual ToolBase CreateInstance()
		{
			ToolBase tool = (ToolBase)MemberwiseClone();
			tool.m_Manager = null;
			tool.m_Collection = null;
			tool.m_Items = new List<ToolStripItem>();
			tool.m_InstanceProps = new InstanceProps();
			return tool;
		}

		/// <summary>Creates the ToolStrip item showing this instance on a toolbar or in a menu.</summary>
		internal virtual ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripItem item;
			if (inMenu)
				item = new ToolStripMenuItem();
			else
				item = new ToolStripButton();
			item.Click += new EventHandler(Item_Click);
			return Register(item);
		}

		/// <summary>Ties an item to this instance and its root and shows the root's properties.</summary>
		internal ToolStripItem Register(ToolStripItem item)
		{
			item.Tag = this;
			Root.m_Items.Add(item);
			UpdateItem(item);
			return item;
		}

		/// <summary>Shows the shared properties on one item.</summary>
		internal virtual void UpdateItem(ToolStripItem item)
		{
			ToolPropsBase props = SharedProps;
			bool inMenu = item.Owner is ToolStripDropDown || item.OwnerItem != null || item is ToolStripMenuItem;
			item.Text = props.Caption;
			item.Enabled = props.Enabled;
			item.Visible = props.Visible;
			item.ToolTipText = props.ToolTipText;
			System.Drawing.Image image = props.Image;
			item.Image = image;
			if (image == null || (inMenu && props.DisplayStyle == ToolDisplayStyle.TextOnlyInMenus))
				item.DisplayStyle = ToolStripItemDisplayStyle.Text;
			else if (!inMenu && props.DisplayStyle == ToolDisplayStyle.ImageOnly)
				item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			else
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null && props.Shortcut != Shortcut.None && !(menuItem.Owner is MenuStrip))
			{
				menuItem.ShortcutKeys = (Keys)(int)props.Shortcut;
			}
		}

		/// <summary>Shows the current shared properties on every item of this root tool.</summary>
		internal void RefreshItems()
		{
			ToolBase root = Root;
			foreach (ToolStripItem item in root.m_Items.ToArray())
				((ToolBase)item.Tag).UpdateItem(item);
		}

		/// <summary>Forgets an item that is no longer shown.</summary>
		internal static void Unregister(ToolStripItem item)
		{
			ToolBase tool = item.Tag as ToolBase;
			if (tool != null)
				tool.Root.m_Items.Remove(item);
			ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
			if (dropDown != null)
			{
				foreach (ToolStripItem child in dropDown.DropDownItems)
					Unregister(child);
			}
		}

		/// <summary>What a click on one of the items does: raises ToolClick with the root tool.</summary>
		internal virtual void OnClick()
		{
			UltraToolbarsManager manager = Manager;
			if (manager != null)
				manager.OnToolClick(Root);
		}

		private void Item_Click(object sender, EventArgs e)
		{
			Root.OnClick();
		}
		#endregion
	}
}
