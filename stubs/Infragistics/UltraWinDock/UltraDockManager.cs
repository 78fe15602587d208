// Stands in for the Infragistics UltraDockManager: panes of controls docked at the edges of a form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Docks each of its areas at an edge of HostControl (with a splitter) once initialization
	/// ends, or fills it with the only area open; the panes of an area are its tabs. Panes are found by key.
	/// </summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		private Control m_HostControl;
		private DockAreasCollection m_DockAreas = new DockAreasCollection();
		private bool m_Initializing;
		private bool m_Built;

		public UltraDockManager()
		{
		}

		public UltraDockManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The form or control the panes dock in.</summary>
		public Control HostControl
		{
			get { return m_HostControl; }
			set
			{
				if (m_HostControl != null)
					m_HostControl.HandleCreated -= new EventHandler(Host_HandleCreated);
				m_HostControl = value;
				if (value != null)
					value.HandleCreated += new EventHandler(Host_HandleCreated);
			}
		}

		public DockAreasCollection DockAreas { get { return m_DockAreas; } }

		/// <summary>Every control pane of every area.</summary>
		public ControlPanesCollection ControlPanes
		{
			get
			{
				ControlPanesCollection panes = new ControlPanesCollection();
				foreach (DockAreaPane area in m_DockAreas)
				{
					foreach (DockablePaneBase pane in area.Panes)
					{
						if (pane is DockableControlPane)
							panes.Add((DockableControlPane)pane);
					}
				}
				return panes;
			}
		}

		/// <summary>The area or pane with the key, null when there is none.</summary>
		public DockablePaneBase PaneFromKey(string key)
		{
			foreach (DockAreaPane area in m_DockAreas)
			{
				if (area.Key == key)
					return area;
				foreach (DockablePaneBase pane in area.Panes)
				{
					if (pane.Key == key)
						return pane;
				}
			}
			return null;
		}

		public void BeginInit()
		{
			m_Initializing = true;
		}

		public void EndInit()
		{
			m_Initializing = false;
			Build();
		}

		private void Build()
		{
			if (m_Built || m_Initializing || m_HostControl == null)
				return;
			m_Built = true;
			m_HostControl.SuspendLayout();
			foreach (DockAreaPane area in m_DockAreas)
				area.Build(m_HostControl);
			foreach (DockAreaPane area in m_DockAreas)
				area.m_Manager = this;
			ArrangeAreas();
			m_HostControl.ResumeLayout();
		}

		/// <summary>Shows the open areas at their edges; the only one open fills the host.</summary>
		internal void ArrangeAreas()
		{
			int openAreas = 0;
			foreach (DockAreaPane area in m_DockAreas)
			{
				if (area.m_Open)
					openAreas++;
			}
			foreach (DockAreaPane area in m_DockAreas)
			{
				area.m_Panel.Visible = area.m_Open;
				area.m_Splitter.Visible = area.m_Open && openAreas > 1;
				area.m_Panel.Dock = openAreas == 1 ? DockStyle.Fill : area.m_Splitter.Dock;
			}
		}

		private void Host_HandleCreated(object sender, EventArgs e)
		{
			Build();
			// A control filling the rest is laid out last, inside the docked areas.
			foreach (Control child in new ArrayList(m_HostControl.Controls))
			{
				if (child.Dock == DockStyle.Fill)
					child.BringToFront();
			}
		}
	}

	/// <summary>
	/// The dock areas of a manager.
	/// </summary>
	public class DockAreasCollection : IEnumerable
	{
		private List<DockAreaPane> m_Items = new List<DockAreaPane>();

		public int Count { get { return m_Items.Count; } }
		public DockAreaPane this[int index] { get { return m_Items[index]; } }

		public void Add(DockAreaPane area)
		{
			m_Items.Add(area);
		}

		public void AddRange(DockAreaPane[] areas)
		{
			m_Items.AddRange(areas);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}

	/// <summary>
	/// Control panes by key.
	/// </summary>
	public class ControlPanesCollection : IEnumerable
	{
		private List<DockableControlPane> m_Items = new List<DockableControlPane>();

		public int Count { get { return m_Items.Count; } }

		/// <summary>The pane with the key; a missing key throws.</summary>
		public DockableControlPane this[string key]
		{
			get
			{
				foreach (DockableControlPane pane in m_Items)
				{
					if (pane.Key == key)
						return pane;
				}
				throw new ArgumentException("No pane has the key '" + key + "'.", "key");
			}
		}

		public bool Exists(string key)
		{
			foreach (DockableControlPane pane in m_Items)
			{
				if (pane.Key == key)
					return true;
			}
			return false;
		}

		internal void Add(DockableControlPane pane)
		{
			m_Items.Add(pane);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}
}
