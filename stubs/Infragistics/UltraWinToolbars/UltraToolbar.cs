// Stands in for the Infragistics UltraToolbarBase and UltraToolbar: a toolbar (or the main menu bar) of a toolbars manager.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The tools a toolbar holds.
	/// </summary>
	public abstract class UltraToolbarBase
	{
		private ToolsCollection m_Tools;
		/// <summary>The manager the toolbar was added to.</summary>
		internal UltraToolbarsManager m_Manager;

		protected UltraToolbarBase()
		{
			m_Tools = new ToolsCollection(this);
		}

		public ToolsCollection NonInheritedTools { get { return m_Tools; } }
	}

	/// <summary>
	/// A toolbar, shown as a ToolStrip (a MenuStrip when it is the main menu bar).
	/// </summary>
	public class UltraToolbar : UltraToolbarBase
	{
		#region Fields
		private string m_Key;
		private string m_Text = string.Empty;
		private bool m_Visible = true;
		private object m_Tag;
		private int m_DockedColumn;
		private int m_DockedRow;
		private bool m_IsMainMenuBar;
		private Size m_FloatingSize;
		private bool m_ShowInToolbarList = true;
		private DockedPosition m_DockedPosition = DockedPosition.Top;
		private ToolbarSettings m_Settings = new ToolbarSettings();
		/// <summary>The strip showing the toolbar.</summary>
		internal ToolStrip m_Strip;
		#endregion

		public UltraToolbar(string key)
		{
			m_Key = key;
		}

		public string Key { get { return m_Key; } }
		/// <summary>
		/// Tools here is the very collection NonInheritedTools returns; in the real toolbar, Tools
		/// also takes in tools inherited from a base form's manager.
		/// </summary>
		public ToolsCollection Tools { get { return NonInheritedTools; } }
		public string Text { get { return m_Text; } set { m_Text = value; } }
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }
		public int DockedColumn { get { return m_DockedColumn; } set { m_DockedColumn = value; } }
		public int DockedRow { get { return m_DockedRow; } set { m_DockedRow = value; } }
		public bool IsMainMenuBar { get { return m_IsMainMenuBar; } set { m_IsMainMenuBar = value; } }
		public Size FloatingSize { get { return m_FloatingSize; } set { m_FloatingSize = value; } }
		public bool ShowInToolbarList { get { return m_ShowInToolbarList; } set { m_ShowInToolbarList = value; } }
		/// <summary>
		/// DockedPosition and FloatingSize are only stored, since the manager here builds every
		/// strip in its top dock area and nothing floats.
		/// </summary>
		public DockedPosition DockedPosition { get { return m_DockedPosition; } set { m_DockedPosition = value; } }
		public ToolbarSettings Settings { get { return m_Settings; } }

		/// <summary>Shows or hides the toolbar's strip.</summary>
		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				m_Visible = value;
				if (m_Strip != null)
				{
					m_Strip.Visible = value;
					if (m_Manager != null)
						m_Manager.ArrangeDockAreas();
				}
			}
		}
	}

	/// <summary>
	/// What the user may do with a toolbar.
	/// </summary>
	public class ToolbarSettings
	{
		/// <summary>
		/// The Allow values are only stored, and the user cannot drag these strips at all; the real
		/// manager checks them when a toolbar is docked, floated or hidden.
		/// </summary>
		private DefaultableBoolean m_AllowCustomize;
		private DefaultableBoolean m_AllowDockBottom;
		private DefaultableBoolean m_AllowDockLeft;
		private DefaultableBoolean m_AllowDockRight;
		private DefaultableBoolean m_AllowDockTop;
		private DefaultableBoolean m_AllowFloating;
		private DefaultableBoolean m_AllowHiding;
		private GrabHandleStyle m_GrabHandleStyle;

		public DefaultableBoolean AllowCustomize { get { return m_AllowCustomize; } set { m_AllowCustomize = value; } }
		public DefaultableBoolean AllowDockBottom { get { return m_AllowDockBottom; } set { m_AllowDockBottom = value; } }
		public DefaultableBoolean AllowDockLeft { get { return m_AllowDockLeft; } set { m_AllowDockLeft = value; } }
		public DefaultableBoolean AllowDockRight { get { return m_AllowDockRight; } set { m_AllowDockRight = value; } }
		public DefaultableBoolean AllowDockTop { get { return m_AllowDockTop; } set { m_AllowDockTop = value; } }
		public DefaultableBoolean AllowFloating { get { return m_AllowFloating; } set { m_AllowFloating = value; } }
		public DefaultableBoolean AllowHiding { get { return m_AllowHiding; } set { m_AllowHiding = value; } }
		public GrabHandleStyle GrabHandleStyle { get { return m_GrabHandleStyle; } set { m_GrabHandleStyle = value; } }
	}

	/// <summary>
	/// The toolbars of a manager, by key or position.
	/// </summary>
	public class ToolbarsCollection : IEnumerable
	{
		private UltraToolbarsManager m_Manager;
		private List<UltraToolbar> m_Items = new List<UltraToolbar>();

		internal ToolbarsCollection(UltraToolbarsManager manager)
		{
			m_Manager = manager;
		}

		public int Count { get { return m_Items.Count; } }
		public UltraToolbar this[int index] { get { return m_Items[index]; } }

		/// <summary>The toolbar with the key; a missing key throws.</summary>
		public UltraToolbar this[string key]
		{
			get
			{
				foreach (UltraToolbar toolbar in m_Items)
				{
					if (toolbar.Key == key)
						return toolbar;
				}
				throw new System.ArgumentException("No toolbar has the key '" + key + "'.", "key");
			}
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				toolbar.m_Manager = m_Manager;
				m_Items.Add(toolbar);
			}
			m_Manager.Rebuild();
		}

		public IEnumerator GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}
}
