// Stands in for the Infragistics UltraExplorerBar: a scrolling list of expandable groups of items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Draws each group as a header (click to expand or collapse) followed by its items. A click
	/// makes an item active and checked; a double click reports it; items and groups can be
	/// dragged to a new place.
	/// </summary>
	public class UltraExplorerBar : ScrollableControl, ISupportInitialize
	{
		#region Fields
		private const int HEADER_HEIGHT = 24;
		private const int ITEM_HEIGHT = 20;
		private UltraExplorerBarGroupsCollection m_Groups;
		private UltraExplorerBarItem m_ActiveItem;
		private UltraExplorerBarGroup m_ActiveGroup;
		private ExplorerBarGroupSettings m_GroupSettings = new ExplorerBarGroupSettings();
		private ExplorerBarItemSettings m_ItemSettings = new ExplorerBarItemSettings();
		private ImageList m_ImageListSmall;
		private Size m_ImageSizeSmall = new Size(16, 16);
		private AnimationSpeed m_AnimationSpeed;
		private bool m_NavigationAllowGroupReorder = true;
		private bool m_ShowDefaultContextMenu = true;
		private UltraExplorerBarStyle m_Style;
		private UltraExplorerBarViewStyle m_ViewStyle;
		private List<Row> m_Rows = new List<Row>();
		private Row m_DownRow;
		private Point m_DownPoint;
		private bool m_Dragging;
		private ToolTip m_ToolTip = new ToolTip();
		private UltraExplorerBarItem m_TipItem;
		#endregion

		public UltraExplorerBar()
		{
			m_Groups = new UltraExplorerBarGroupsCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			AutoScroll = true;
			BackColor = SystemColors.Window;
		}

		#region Events
		public event ItemDraggingEventHandler ItemDragging;
		public event ItemDroppedEventHandler ItemDropped;
		public event GroupDroppedEventHandler GroupDropped;
		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public event ActiveItemChangedEventHandler ActiveItemChanged;
		public event ActiveGroupChangedEventHandler ActiveGroupChanged;
		public event GroupCollapsedEventHandler GroupCollapsed;
		#endregion

		#region Properties
		public UltraExplorerBarGroupsCollection Groups { get { return m_Groups; } }
		/// <summary>
		/// The groups' Style is never read by this stub, so ControlPanelFlat groups are drawn
		/// exactly like Default ones, unlike Infragistics, whose group look follows it.
		/// </summary>
		public ExplorerBarGroupSettings GroupSettings { get { return m_GroupSettings; } }
		/// <summary>
		/// UseDefaultImage is never read here, so an item without an image shows none, whereas
		/// Infragistics can give it a default image.
		/// </summary>
		public ExplorerBarItemSettings ItemSettings { get { return m_ItemSettings; } }
		public ImageList ImageListSmall { get { return m_ImageListSmall; } set { m_ImageListSmall = value; Invalidate(); } }
		public Size ImageSizeSmall { get { return m_ImageSizeSmall; } set { m_ImageSizeSmall = value; Invalidate(); } }
		/// <summary>
		/// Only stored: this stub never animates, so groups open and close at once, unlike
		/// Infragistics, which animates expansion at this speed.
		/// </summary>
		public AnimationSpeed AnimationSpeed { get { return m_AnimationSpeed; } set { m_AnimationSpeed = value; } }
		public bool NavigationAllowGroupReorder { get { return m_NavigationAllowGroupReorder; } set { m_NavigationAllowGroupReorder = value; } }
		public bool ShowDefaultContextMenu { get { return m_ShowDefaultContextMenu; } set { m_ShowDefaultContextMenu = value; } }
		/// <summary>
		/// Only stored, like ViewStyle: OnPaint draws the same headers and item lines whatever
		/// either holds, unlike Infragistics, whose look changes with these settings.
		/// </summary>
		public UltraExplorerBarStyle Style { get { return m_Style; } set { m_Style = value; } }
		public UltraExplorerBarViewStyle ViewStyle { get { return m_ViewStyle; } set { m_ViewStyle = value; } }

		/// <summary>The checked item, null when none is.</summary>
		public UltraExplorerBarItem CheckedItem
		{
			get
			{
				foreach (UltraExplorerBarGroup group in m_Groups)
				{
					foreach (UltraExplorerBarItem item in group.Items)
					{
						if (item.m_Checked)
							return item;
					}
				}
				return null;
			}
		}

		/// <summary>The active item; a change raises ActiveItemChanged.</summary>
		public UltraExplorerBarItem ActiveItem
		{
			get { return m_ActiveItem; }
			set
			{
				if (m_ActiveItem == value)
					return;
				m_ActiveItem = value;
				Invalidate();
				if (value != null && ActiveItemChanged != null)
					ActiveItemChanged(this, new ItemEventArgs(value));
			}
		}
		#endregion

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			LayoutRows();
		}

		#region Internal
		/// <summary>A header or item line and where it is drawn.</summary>
		private class Row
		{
			public UltraExplorerBarGroup Group;
			public UltraExplorerBarItem Item;
			public Rectangle Bounds;
		}

		/// <summary>Works out the lines after a change of groups, items or expansion.</summary>
		internal void LayoutRows()
		{
			m_Rows.Clear();
			int y = 0;
			foreach (UltraExplorerBarGroup group in m_Groups)
			{
				AddRow(group, null, ref y, HEADER_HEIGHT);
				if (group.Expanded)
				{
					foreach (UltraExplorerBarItem item in group.Items)
						AddRow(group, item, ref y, ITEM_HEIGHT);
				}
				y += 4;
			}
			AutoScrollMinSize = new Size(0, y);
			Invalidate();
		}

		private void AddRow(UltraExplorerBarGroup group, UltraExplorerBarItem item, ref int y, int height)
		{
			Row row = new Row();
			row.Group = group;
			row.Item = item;
			row.Bounds = new Rectangle(0, y, 0, height);
			m_Rows.Add(row);
			y += height;
		}

		/// <summary>Drops the active item when it (or its group) leaves the bar; nulls mean all.</summary>
		internal void Forget(UltraExplorerBarGroup group, UltraExplorerBarItem item)
		{
			if (m_ActiveItem != null && ((group == null && item == null) || m_ActiveItem == item || m_ActiveItem.Group == group))
				m_ActiveItem = null;
			if (group == null && item == null || m_ActiveGroup == group)
				m_ActiveGroup = null;
		}

		private Row RowAt(Point point)
		{
			int y = point.Y - AutoScrollPosition.Y;
			foreach (Row row in m_Rows)
			{
				if (y >= row.Bounds.Top && y < row.Bounds.Top + row.Bounds.Height)
					return row;
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int width = ClientSize.Width;
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				foreach (Row row in m_Rows)
				{
					Rectangle r = new Rectangle(0, row.Bounds.Top + AutoScrollPosition.Y, width, row.Bounds.Height);
					if (row.Item == null)
					{
						g.FillRectangle(SystemBrushes.ControlLight, r.X + 2, r.Y + 2, r.Width - 4, r.Height - 2);
						int x = DrawImage(g, row.Group.Settings.AppearancesSmall.HeaderAppearance, r.X + 6, r);
						TextRenderer.DrawText(g, (row.Group.Expanded ? "\u25BC " : "\u25BA ") + row.Group.Text, bold, new Rectangle(x, r.Y + 2, r.Width - x, r.Height - 2), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
					}
					else
					{
						Color textColor = SystemColors.ControlText;
						if (row.Item.m_Checked)
						{
							g.FillRectangle(SystemBrushes.Highlight, r.X + 12, r.Y, r.Width - 14, r.Height);
							textColor = SystemColors.HighlightText;
						}
						if (row.Item == m_ActiveItem && Focused)
							ControlPaint.DrawFocusRectangle(g, new Rectangle(r.X + 12, r.Y, r.Width - 14, r.Height));
						int x = DrawImage(g, row.Item.Settings.AppearancesSmall.Appearance, r.X + 16, r);
						TextRenderer.DrawText(g, row.Item.Text, Font, new Rectangle(x, r.Y, r.Width - x, r.Height), textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
					}
				}
			}
		}

		/// <summary>Draws the appearance's image at x and returns where the text starts.</summary>
		private int DrawImage(Graphics g, Appearance appearance, int x, Rectangle r)
		{
			Image image = appearance == null ? null : Appearance.ResolveImage(appearance.Image, m_ImageListSmall);
			if (image == null)
				return x;
			g.DrawImage(image, new Rectangle(x, r.Y + (r.Height - m_ImageSizeSmall.Height) / 2, m_ImageSizeSmall.Width, m_ImageSizeSmall.Height));
			return x + m_ImageSizeSmall.Width + 4;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			m_DownRow = e.Button == MouseButtons.Left ? RowAt(e.Location) : null;
			m_DownPoint = e.Location;
			m_Dragging = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_DownRow != null && !m_Dragging && e.Button == MouseButtons.Left
				&& (Math.Abs(e.X - m_DownPoint.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - m_DownPoint.Y) > SystemInformation.DragSize.Height))
			{
				m_Dragging = true;
				if (m_DownRow.Item != null && ItemDragging != null)
				{
					// The pressed item is the selected one while it is dragged.
					m_DownRow.Item.Checked = true;
					ActiveItem = m_DownRow.Item;
					CancelableItemEventArgs args = new CancelableItemEventArgs(m_DownRow.Item);
					ItemDragging(this, args);
					m_Dragging = !args.Cancel;
				}
				if (!m_Dragging)
					m_DownRow = null;
				Cursor = m_Dragging ? Cursors.Hand : Cursors.Default;
			}
			Row row = RowAt(e.Location);
			UltraExplorerBarItem tipItem = row == null ? null : row.Item;
			if (tipItem != m_TipItem)
			{
				m_TipItem = tipItem;
				m_ToolTip.SetToolTip(this, tipItem == null ? string.Empty : tipItem.ToolTipText);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Row down = m_DownRow;
			m_DownRow = null;
			Cursor = Cursors.Default;
			if (down == null)
				return;
			Row target = RowAt(e.Location);
			if (m_Dragging)
			{
				m_Dragging = false;
				if (target != null)
					Drop(down, target);
				return;
			}
			if (target != down)
				return;
			if (down.Item == null)
			{
				UltraExplorerBarGroup group = down.Group;
				group.Expanded = !group.Expanded;
				if (m_ActiveGroup != group)
				{
					m_ActiveGroup = group;
					if (ActiveGroupChanged != null)
						ActiveGroupChanged(this, new GroupEventArgs(group));
				}
				if (!group.Expanded && GroupCollapsed != null)
					GroupCollapsed(this, new GroupEventArgs(group));
			}
			else
			{
				down.Item.Checked = true;
				ActiveItem = down.Item;
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Row row = RowAt(e.Location);
			if (row != null && row.Item != null && ItemDoubleClick != null)
				ItemDoubleClick(this, new ItemEventArgs(row.Item));
		}

		/// <summary>Moves the dragged item or group to the drop line and reports it.</summary>
		private void Drop(Row down, Row target)
		{
			if (down.Item != null)
			{
				UltraExplorerBarItem item = down.Item;
				UltraExplorerBarGroup original = item.Group;
				if (target.Item == item)
					return;
				UltraExplorerBarGroup group = target.Group;
				// Moving down its own group puts the item after the target line, else before it.
				bool after = target.Item != null && target.Item.Group == original && target.Item.Index > item.Index;
				original.Items.Remove(item);
				group.Items.Insert(target.Item == null ? 0 : target.Item.Index + (after ? 1 : 0), item);
				item.m_Checked = false;
				item.Checked = true;
				if (ItemDropped != null)
					ItemDropped(this, new ItemDroppedEventArgs(item, original, ItemDragAction.Move));
			}
			else if (target.Group != down.Group)
			{
				UltraExplorerBarGroup group = down.Group;
				int index = target.Group.Index;
				m_Groups.Remove(group);
				m_Groups.Insert(index, group);
				if (GroupDropped != null)
					GroupDropped(this, new GroupDroppedEventArgs(group));
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}
		#endregion
	}
}
