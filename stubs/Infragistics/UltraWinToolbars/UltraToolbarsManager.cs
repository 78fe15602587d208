// Stands in for the Infragistics UltraToolbarsManager: builds the menu bar and toolbars of a form from keyed tools.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Holds the root tools, option sets and toolbars, and shows the toolbars as ToolStrips
	/// (a form's main menu bar as a MenuStrip) in the top dock area of DockWithinContainer once
	/// initialization ends (or the container is shown).
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		#region Fields
		private RootToolsCollection m_Tools;
		private ToolbarsCollection m_Toolbars;
		private OptionSetsCollection m_OptionSets = new OptionSetsCollection();
		private ToolbarSettings m_ToolbarSettings = new ToolbarSettings();
		private Control m_DockWithinContainer;
		private Type m_DockWithinContainerBaseType;
		private List<UltraToolbarsDockArea> m_DockAreas = new List<UltraToolbarsDockArea>();
		private int m_DesignerFlags;
		private Size m_ImageSizeSmall = Size.Empty;
		/// <summary>
		/// ShowFullMenusDelay, Style, RuntimeCustomizationOptions, ShowQuickCustomizeButton and
		/// LockToolbars are only stored and change nothing shown, where the real manager applies
		/// them to menu personalization, drawing style, customization, the quick customize button
		/// and toolbar dragging.
		/// </summary>
		private int m_ShowFullMenusDelay;
		private ToolbarStyle m_Style;
		private RuntimeCustomizationOptions m_RuntimeCustomizationOptions;
		private bool m_ShowQuickCustomizeButton = true;
		private bool m_LockToolbars;
		private bool m_Enabled = true;
		private bool m_Initializing;
		private bool m_Built;
		#endregion

		public UltraToolbarsManager()
		{
			m_Tools = new RootToolsCollection(this);
			m_Toolbars = new ToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		#region Events
		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolbarModifiedEventHandler ToolbarModified;
		#endregion

		#region Properties
		public RootToolsCollection Tools { get { return m_Tools; } }
		public ToolbarsCollection Toolbars { get { return m_Toolbars; } }
		public OptionSetsCollection OptionSets { get { return m_OptionSets; } }
		public ToolbarSettings ToolbarSettings { get { return m_ToolbarSettings; } }
		public int DesignerFlags { get { return m_DesignerFlags; } set { m_DesignerFlags = value; } }
		public Type DockWithinContainerBaseType { get { return m_DockWithinContainerBaseType; } set { m_DockWithinContainerBaseType = value; } }
		public Size ImageSizeSmall { get { return m_ImageSizeSmall; } set { m_ImageSizeSmall = value; } }
		public int ShowFullMenusDelay { get { return m_ShowFullMenusDelay; } set { m_ShowFullMenusDelay = value; } }
		public ToolbarStyle Style { get { return m_Style; } set { m_Style = value; } }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get { return m_RuntimeCustomizationOptions; } set { m_RuntimeCustomizationOptions = value; } }
		public bool ShowQuickCustomizeButton { get { return m_ShowQuickCustomizeButton; } set { m_ShowQuickCustomizeButton = value; } }
		public bool LockToolbars { get { return m_LockToolbars; } set { m_LockToolbars = value; } }

		/// <summary>The form or control the toolbars are shown in.</summary>
		public Control DockWithinContainer
		{
			get { return m_DockWithinContainer; }
			set
			{
				if (m_DockWithinContainer != null)
					m_DockWithinContainer.HandleCreated -= new EventHandler(Container_HandleCreated);
				m_DockWithinContainer = value;
				if (value != null)
					value.HandleCreated += new EventHandler(Container_HandleCreated);
			}
		}

		/// <summary>Enables or disables every toolbar.</summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			set
			{
				m_Enabled = value;
				foreach (UltraToolbar toolbar in m_Toolbars)
				{
					if (toolbar.m_Strip != null)
						toolbar.m_Strip.Enabled = value;
				}
			}
		}
		#endregion

		#region ISupportInitialize
		public void BeginInit()
		{
			m_Initializing = true;
		}

		public void EndInit()
		{
			m_Initializing = false;
			Build();
		}
		#endregion

		/// <summary>Lets the user show or hide the toolbars in a plain dialog.</summary>
		public void Customize()
		{
			// Unlike the real Customize dialog, which also has pages for commands and options,
			// this one only switches the visibility of the listed toolbars.
			using (Form dialog = new Form())
			{
				CheckedListBox list = new CheckedListBox();
				Button ok = new Button();
				Button cancel = new Button();
				List<UltraToolbar> shown = new List<UltraToolbar>();
				dialog.Text = "Customize Toolbars";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new Size(260, 240);
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				list.SetBounds(8, 8, 244, 188);
				list.CheckOnClick = true;
				foreach (UltraToolbar toolbar in m_Toolbars)
				{
					if (toolbar.ShowInToolbarList && !toolbar.IsMainMenuBar)
					{
						shown.Add(toolbar);
						list.Items.Add(toolbar.Text, toolbar.Visible);
					}
				}
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(96, 206, 75, 25);
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(177, 206, 75, 25);
				dialog.Controls.AddRange(new Control[] { list, ok, cancel });
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				if (dialog.ShowDialog(m_DockWithinContainer) != DialogResult.OK)
					return;
				for (int i = 0; i < shown.Count; i++)
				{
					bool visible = list.GetItemChecked(i);
					if (shown[i].Visible == visible)
						continue;
					shown[i].Visible = visible;
					if (ToolbarModified != null)
						ToolbarModified(this, new ToolbarModifiedEventArgs(shown[i], visible ? ToolbarChangeType.Visible : ToolbarChangeType.Hidden));
				}
			}
		}

		#region Internal
		internal void OnToolClick(ToolBase tool)
		{
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}

		internal void OnBeforeToolDropdown(ToolBase tool)
		{
			if (BeforeToolDropdown != null)
				BeforeToolDropdown(this, new BeforeToolDropdownEventArgs(tool));
		}

		internal void AddDockArea(UltraToolbarsDockArea area)
		{
			if (!m_DockAreas.Contains(area))
				m_DockAreas.Add(area);
			Rebuild();
		}

		/// <summary>Builds the strips again when they were built before.</summary>
		internal void Rebuild()
		{
			if (m_Built)
				Build();
		}

		/// <summary>Sizes each dock area to the visible strips in it.</summary>
		internal void ArrangeDockAreas()
		{
			foreach (UltraToolbarsDockArea area in m_DockAreas)
			{
				int size = 0;
				foreach (UltraToolbar toolbar in m_Toolbars)
				{
					if (toolbar.m_Strip != null && toolbar.m_Strip.Parent == area && toolbar.Visible)
						size += Math.Max(toolbar.m_Strip.PreferredSize.Height, 24);
				}
				if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
					area.Width = size;
				else
					area.Height = size;
			}
		}

		/// <summary>Shows every toolbar as a strip in the top dock area, rows in order.</summary>
		private void Build()
		{
			if (m_Initializing || m_DockWithinContainer == null)
				return;
			m_Built = true;
			// Every toolbar goes into the first top dock area whatever its DockedPosition, and
			// dock areas with another Dock only lose their old strips; the real manager docks each
			// toolbar on its own edge or floats it.
			UltraToolbarsDockArea top = null;
			foreach (UltraToolbarsDockArea area in m_DockAreas)
			{
				foreach (Control child in new System.Collections.ArrayList(area.Controls))
				{
					if (child is ToolStrip)
					{
						area.Controls.Remove(child);
						child.Dispose();
					}
				}
				if (top == null && area.Dock == DockStyle.Top)
					top = area;
			}
			if (top == null)
			{
				top = new UltraToolbarsDockArea();
				m_DockAreas.Add(top);
				m_DockWithinContainer.Controls.Add(top);
			}
			foreach (ToolBase tool in m_Tools)
				tool.m_Items.Clear();
			List<UltraToolbar> toolbars = new List<UltraToolbar>();
			foreach (UltraToolbar toolbar in m_Toolbars)
				toolbars.Add(toolbar);
			toolbars.Sort(CompareToolbars);
			top.SuspendLayout();
			foreach (UltraToolbar toolbar in toolbars)
			{
				// Mono's MenuStrip drops what does not fit and its menu items do not overflow, so only
				// a form's main menu bar is a menu; a control's is a toolbar of buttons that overflows.
				bool menu = toolbar.IsMainMenuBar && m_DockWithinContainer is Form;
				ToolStrip strip = menu ? new MenuStrip() : new ToolStrip();
				strip.Text = toolbar.Text;
				strip.Dock = DockStyle.Top;
				strip.Enabled = m_Enabled;
				// Any GrabHandleStyle other than Default hides the grip, including styles that
				// show a grab handle in the real manager.
				if (toolbar.IsMainMenuBar || toolbar.Settings.GrabHandleStyle != GrabHandleStyle.Default)
					strip.GripStyle = ToolStripGripStyle.Hidden;
				if (!m_ImageSizeSmall.IsEmpty && !toolbar.IsMainMenuBar)
					strip.ImageScalingSize = m_ImageSizeSmall;
				foreach (ToolBase tool in toolbar.Tools)
				{
					if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0)
						strip.Items.Add(new ToolStripSeparator());
					strip.Items.Add(tool.CreateItem(menu));
				}
				toolbar.m_Strip = strip;
				strip.Visible = toolbar.Visible;
				top.Controls.Add(strip);
				top.Controls.SetChildIndex(strip, 0);
				if (menu)
					((Form)m_DockWithinContainer).MainMenuStrip = (MenuStrip)strip;
			}
			top.ResumeLayout();
			ArrangeDockAreas();
		}

		private static int CompareToolbars(UltraToolbar a, UltraToolbar b)
		{
			if (a.DockedRow != b.DockedRow)
				return a.DockedRow.CompareTo(b.DockedRow);
			return a.DockedColumn.CompareTo(b.DockedColumn);
		}

		private void Container_HandleCreated(object sender, EventArgs e)
		{
			if (!m_Built)
				Build();
		}
		#endregion
	}
}
