// Stands in for the Infragistics dock panes: DockablePaneBase, DockableControlPane, DockableGroupPane, DockAreaPane.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A keyed pane that can be closed and shown again.
	/// </summary>
	public abstract class DockablePaneBase
	{
		private string m_Key;
		private string m_Text;
		private bool m_Closed;
		/// <summary>The dock area holding the pane.</summary>
		internal DockAreaPane m_Area;

		protected DockablePaneBase(string key, string text)
		{
			m_Key = key;
			m_Text = text;
		}

		public string Key { get { return m_Key; } }
		public string Text { get { return m_Text; } set { m_Text = value; Refresh(); } }

		/// <summary>True hides the pane; false shows it again.</summary>
		public bool Closed
		{
			get { return m_Closed; }
			set { m_Closed = value; Refresh(); }
		}

		public void Close()
		{
			Closed = true;
		}

		/// <summary>Shows the pane, brings its tab to the front and focuses it.</summary>
		public virtual void Activate()
		{
			Closed = false;
		}

		private void Refresh()
		{
			if (m_Area != null)
				m_Area.ShowPanes();
		}
	}

	/// <summary>
	/// A pane holding one control, shown as a tab of its dock area.
	/// </summary>
	public class DockableControlPane : DockablePaneBase
	{
		private Control m_Control;
		/// <summary>The tab showing the pane.</summary>
		internal TabPage m_Page;

		public DockableControlPane(string key, string text, Control control) : base(key, text)
		{
			m_Control = control;
		}

		public Control Control { get { return m_Control; } }
		public DockAreaPane DockAreaPane { get { return m_Area; } }

		/// <summary>The position in the dock area's panes.</summary>
		public int Index { get { return m_Area == null ? -1 : m_Area.Panes.IndexOf(this); } }

		public override void Activate()
		{
			base.Activate();
			if (m_Area != null && m_Page != null && m_Area.m_Tabs != null)
				m_Area.m_Tabs.SelectedTab = m_Page;
			if (m_Control != null && m_Control.CanFocus)
				m_Control.Focus();
		}
	}

	/// <summary>
	/// A pane holding other panes as tabs.
	/// </summary>
	public class DockableGroupPane : DockablePaneBase
	{
		private DockablePanesCollection m_Panes = new DockablePanesCollection();

		public DockableGroupPane(string key, string text) : base(key, text)
		{
			m_Panes.Owner = this;
		}

		public DockablePanesCollection Panes { get { return m_Panes; } }

		/// <summary>The position (in Panes) of the pane whose tab is in front.</summary>
		public int SelectedTabIndex
		{
			get
			{
				for (int i = 0; i < m_Panes.Count; i++)
				{
					DockableControlPane pane = m_Panes[i] as DockableControlPane;
					if (pane != null && pane.m_Page != null && pane.m_Page.Parent != null && ((TabControl)pane.m_Page.Parent).SelectedTab == pane.m_Page)
						return i;
				}
				return -1;
			}
			set
			{
				DockableControlPane pane = m_Panes[value] as DockableControlPane;
				if (pane != null && !pane.Closed)
					pane.Activate();
			}
		}
	}

	/// <summary>
	/// A pane docked at an edge of the host: a panel with a splitter, its panes as tabs.
	/// </summary>
	public class DockAreaPane : DockableGroupPane
	{
		private DockedLocation m_DockedLocation;
		private Size m_Size = new Size(200, 200);
		internal Panel m_Panel;
		internal TabControl m_Tabs;
		internal Splitter m_Splitter;
		/// <summary>True while a pane of the area is open.</summary>
		internal bool m_Open;
		/// <summary>The manager, set once every area is built.</summary>
		internal UltraDockManager m_Manager;

		public DockAreaPane(DockedLocation location, string key) : base(key, key)
		{
			m_DockedLocation = location;
		}

		public DockedLocation DockedLocation { get { return m_DockedLocation; } }
		public Size Size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>Creates the panel, tabs and splitter for the host.</summary>
		internal void Build(Control host)
		{
			DockStyle dock = DockStyle.Left;
			if (m_DockedLocation == DockedLocation.DockedRight)
				dock = DockStyle.Right;
			else if (m_DockedLocation == DockedLocation.DockedTop)
				dock = DockStyle.Top;
			else if (m_DockedLocation == DockedLocation.DockedBottom)
				dock = DockStyle.Bottom;
			m_Panel = new Panel();
			m_Panel.Dock = dock;
			m_Panel.Size = m_Size;
			m_Tabs = new TabControl();
			m_Tabs.Dock = DockStyle.Fill;
			m_Panel.Controls.Add(m_Tabs);
			m_Splitter = new Splitter();
			m_Splitter.Dock = dock;
			// The area goes inside the toolbars but outside the other docked controls.
			int index = host.Controls.Count;
			foreach (Control child in host.Controls)
			{
				if (child is Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea)
					index = System.Math.Min(index, host.Controls.GetChildIndex(child));
			}
			host.Controls.Add(m_Splitter);
			host.Controls.Add(m_Panel);
			host.Controls.SetChildIndex(m_Splitter, index);
			host.Controls.SetChildIndex(m_Panel, index + 1);
			foreach (DockablePaneBase pane in Panes)
			{
				DockableControlPane controlPane = pane as DockableControlPane;
				if (controlPane != null)
				{
					controlPane.m_Page = new TabPage(controlPane.Text);
					if (controlPane.Control != null)
					{
						controlPane.Control.Dock = DockStyle.Fill;
						controlPane.m_Page.Controls.Add(controlPane.Control);
					}
				}
			}
			ShowPanes();
		}

		/// <summary>Shows a tab for each open pane and has the manager arrange the areas.</summary>
		internal void ShowPanes()
		{
			if (m_Tabs == null)
				return;
			TabPage selected = m_Tabs.SelectedTab;
			List<TabPage> open = new List<TabPage>();
			foreach (DockablePaneBase pane in Panes)
			{
				DockableControlPane controlPane = pane as DockableControlPane;
				if (controlPane != null && controlPane.m_Page != null && !controlPane.Closed)
				{
					controlPane.m_Page.Text = controlPane.Text;
					open.Add(controlPane.m_Page);
				}
			}
			m_Tabs.SuspendLayout();
			for (int i = m_Tabs.TabPages.Count - 1; i >= 0; i--)
			{
				if (!open.Contains(m_Tabs.TabPages[i]))
					m_Tabs.TabPages.RemoveAt(i);
			}
			for (int i = 0; i < open.Count; i++)
			{
				if (!m_Tabs.TabPages.Contains(open[i]))
					m_Tabs.TabPages.Insert(System.Math.Min(i, m_Tabs.TabPages.Count), open[i]);
			}
			if (selected != null && open.Contains(selected))
				m_Tabs.SelectedTab = selected;
			m_Tabs.ResumeLayout();
			m_Open = open.Count > 0 && !Closed;
			if (m_Manager != null)
				m_Manager.ArrangeAreas();
		}
	}

	/// <summary>
	/// The panes of a group.
	/// </summary>
	public class DockablePanesCollection : IEnumerable
	{
		private List<DockablePaneBase> m_Items = new List<DockablePaneBase>();
		private DockableGroupPane m_Owner;

		internal DockablePanesCollection()
		{
		}

		public int Count { get { return m_Items.Count; } }
		public DockablePaneBase this[int index] { get { return m_Items[index]; } }

		public void Add(DockablePaneBase pane)
		{
			m_Items.Add(pane);
			pane.m_Area = m_Owner as DockAreaPane;
		}

		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase pane in panes)
				Add(pane);
		}

		public int IndexOf(DockablePaneBase pane)
		{
			return m_Items.IndexOf(pane);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		internal DockableGroupPane Owner { set { m_Owner = value; } }
	}

	/// <summary>Where a dock area sits.</summary>
	public enum DockedLocation
	{
		DockedLeft,
		DockedRight,
		DockedTop,
		DockedBottom
	}
}
