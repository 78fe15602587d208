// Stands in for the Infragistics tool property objects: ToolPropsBase (SharedProps), InstanceProps, the appearance holder.
using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The properties shared by every instance of a tool key. Changes show at once on its items.
	/// </summary>
	public class ToolPropsBase
	{
		#region Fields
		private ToolBase m_Tool;
		private string m_Caption = string.Empty;
		private string m_Category = string.Empty;
		private string m_CustomizerCaption = string.Empty;
		private string m_ToolTipText = string.Empty;
		private Shortcut m_Shortcut = Shortcut.None;
		private bool m_Enabled = true;
		private bool m_Visible = true;
		private bool m_ShowInCustomizer = true;
		private ToolDisplayStyle m_DisplayStyle = ToolDisplayStyle.Default;
		private object m_Tag;
		private int m_MaxWidth;
		private int m_MinWidth;
		private int m_Width;
		private ToolAppearances m_AppearancesLarge;
		private ToolAppearances m_AppearancesSmall;
		#endregion

		internal ToolPropsBase(ToolBase tool)
		{
			m_Tool = tool;
			m_AppearancesLarge = new ToolAppearances(tool);
			m_AppearancesSmall = new ToolAppearances(tool);
		}

		public string Caption { get { return m_Caption; } set { m_Caption = value; m_Tool.RefreshItems(); } }
		/// <summary>
		/// Category, CustomizerCaption and ShowInCustomizer are only stored here, while the real
		/// manager uses them in its customize dialog.
		/// </summary>
		public string Category { get { return m_Category; } set { m_Category = value; } }
		public string CustomizerCaption { get { return m_CustomizerCaption; } set { m_CustomizerCaption = value; } }
		public string ToolTipText { get { return m_ToolTipText; } set { m_ToolTipText = value; m_Tool.RefreshItems(); } }
		public Shortcut Shortcut { get { return m_Shortcut; } set { m_Shortcut = value; m_Tool.RefreshItems(); } }
		public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; m_Tool.RefreshItems(); } }
		public bool Visible { get { return m_Visible; } set { m_Visible = value; m_Tool.RefreshItems(); } }
		public bool ShowInCustomizer { get { return m_ShowInCustomizer; } set { m_ShowInCustomizer = value; } }
		public ToolDisplayStyle DisplayStyle { get { return m_DisplayStyle; } set { m_DisplayStyle = value; m_Tool.RefreshItems(); } }
		public object Tag { get { return m_Tag; } set { m_Tag = value; } }
		public int MaxWidth { get { return m_MaxWidth; } set { m_MaxWidth = value; } }
		public int MinWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
		public int Width { get { return m_Width; } set { m_Width = value; m_Tool.RefreshItems(); } }
		public ToolAppearances AppearancesLarge { get { return m_AppearancesLarge; } }
		public ToolAppearances AppearancesSmall { get { return m_AppearancesSmall; } }

		/// <summary>The image the items show: the small one, else the large one.</summary>
		internal System.Drawing.Image Image
		{
			get
			{
				// The small image wins whenever one is set, and the large one is only a fallback;
				// the real manager chooses between them by its settings for large images on
				// toolbars and menus.
				System.Drawing.Image image = m_AppearancesSmall.Image;
				return image != null ? image : m_AppearancesLarge.Image;
			}
		}
	}

	/// <summary>
	/// The properties of one placed instance of a tool.
	/// </summary>
	public class InstanceProps
	{
		private bool m_IsFirstInGroup;
		private int m_Width;

		/// <summary>True puts a separator before the instance.</summary>
		public bool IsFirstInGroup { get { return m_IsFirstInGroup; } set { m_IsFirstInGroup = value; } }
		public int Width { get { return m_Width; } set { m_Width = value; } }
	}

	/// <summary>
	/// The appearance of a tool in menus (Appearance) and on toolbars (AppearanceOnToolbar).
	/// </summary>
	public class ToolAppearances
	{
		private ToolBase m_Tool;
		private Appearance m_Appearance;
		private Appearance m_AppearanceOnToolbar;

		internal ToolAppearances(ToolBase tool)
		{
			m_Tool = tool;
		}

		/// <summary>Made when first read, as the real one is.</summary>
		public Appearance Appearance { get { if (m_Appearance == null) { m_Appearance = new Appearance(); Watch(null, m_Appearance); } return m_Appearance; } set { Watch(m_Appearance, value); m_Appearance = value; m_Tool.RefreshItems(); } }
		/// <summary>
		/// Unlike Appearance, this getter returns null until a value is set, whereas Infragistics
		/// creates its appearance objects when they are first read.
		/// </summary>
		public Appearance AppearanceOnToolbar { get { return m_AppearanceOnToolbar; } set { Watch(m_AppearanceOnToolbar, value); m_AppearanceOnToolbar = value; m_Tool.RefreshItems(); } }

		internal System.Drawing.Image Image
		{
			get
			{
				System.Drawing.Image image = m_Appearance == null ? null : Appearance.ResolveImage(m_Appearance.Image, null);
				if (image == null && m_AppearanceOnToolbar != null)
					image = Appearance.ResolveImage(m_AppearanceOnToolbar.Image, null);
				return image;
			}
		}

		private void Watch(Appearance oldAppearance, Appearance newAppearance)
		{
			if (oldAppearance != null)
				oldAppearance.Changed -= new EventHandler(Appearance_Changed);
			if (newAppearance != null)
				newAppearance.Changed += new EventHandler(Appearance_Changed);
		}

		private void Appearance_Changed(object sender, EventArgs e)
		{
			m_Tool.RefreshItems();
		}
	}
}
