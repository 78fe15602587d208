// Stands in for the Infragistics PopupMenuTool: a menu (or toolbar drop-down button) holding other tools.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A submenu. Its items come from the root tool's Tools and are rebuilt each time it opens,
	/// after BeforeToolDropdown.
	/// </summary>
	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection m_Tools;

		public PopupMenuTool(string key) : base(key)
		{
			m_Tools = new ToolsCollection(this);
		}

		/// <summary>The tools of the menu.</summary>
		public ToolsCollection Tools { get { return m_Tools; } }

		internal override ToolBase CreateInstance()
		{
			PopupMenuTool tool = (PopupMenuTool)base.CreateInstance();
			tool.m_Tools = new ToolsCollection(tool);
			return tool;
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripDropDownItem item;
			if (inMenu)
				item = new ToolStripMenuItem();
			else
				item = new ToolStripDropDownButton();
			item.DropDownOpening += new EventHandler(Item_DropDownOpening);
			Register(item);
			FillDropDown(item);
			return item;
		}

		/// <summary>Fills a drop-down with the items of the root's tools, separators before groups.</summary>
		private void FillDropDown(ToolStripDropDownItem item)
		{
			foreach (ToolStripItem child in item.DropDownItems)
				Unregister(child);
			item.DropDownItems.Clear();
			PopupMenuTool root = (PopupMenuTool)Root;
			foreach (ToolBase tool in root.m_Tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && item.DropDownItems.Count > 0)
					item.DropDownItems.Add(new ToolStripSeparator());
				item.DropDownItems.Add(tool.CreateItem(true));
			}
			if (item.DropDownItems.Count == 0)
				item.DropDownItems.Add(new ToolStripMenuItem(string.Empty) { Enabled = false });
		}

		private void Item_DropDownOpening(object sender, EventArgs e)
		{
			UltraToolbarsManager manager = Manager;
			if (manager != null)
				manager.OnBeforeToolDropdown(Root);
			FillDropDown((ToolStripDropDownItem)sender);
		}

		internal override void OnClick()
		{
		}
	}
}
