// Stands in for the Infragistics explorer bar settings, event arguments, delegates and enums.
using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public delegate void ActiveItemChangedEventHandler(object sender, ItemEventArgs e);
	public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);
	public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);
	public delegate void GroupCollapsedEventHandler(object sender, GroupEventArgs e);
	public delegate void ItemDraggingEventHandler(object sender, CancelableItemEventArgs e);
	public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);
	public delegate void GroupDroppedEventHandler(object sender, GroupDroppedEventArgs e);

	/// <summary>The style of the groups.</summary>
	public class ExplorerBarGroupSettings
	{
		private GroupStyle m_Style;

		public GroupStyle Style { get { return m_Style; } set { m_Style = value; } }
	}

	/// <summary>The settings of the items.</summary>
	public class ExplorerBarItemSettings
	{
		private DefaultableBoolean m_UseDefaultImage;

		public DefaultableBoolean UseDefaultImage { get { return m_UseDefaultImage; } set { m_UseDefaultImage = value; } }
	}

	/// <summary>Names an item.</summary>
	public class ItemEventArgs : EventArgs
	{
		private UltraExplorerBarItem m_Item;

		public ItemEventArgs(UltraExplorerBarItem item)
		{
			m_Item = item;
		}

		public UltraExplorerBarItem Item { get { return m_Item; } }
	}

	/// <summary>Names an item about to be dragged; Cancel stops the drag.</summary>
	public class CancelableItemEventArgs : ItemEventArgs
	{
		private bool m_Cancel;

		public CancelableItemEventArgs(UltraExplorerBarItem item) : base(item)
		{
		}

		public bool Cancel { get { return m_Cancel; } set { m_Cancel = value; } }
	}

	/// <summary>An item was dropped in a new place.</summary>
	public class ItemDroppedEventArgs : ItemEventArgs
	{
		private UltraExplorerBarGroup m_OriginalGroup;
		private ItemDragAction m_DragAction;

		public ItemDroppedEventArgs(UltraExplorerBarItem item, UltraExplorerBarGroup originalGroup, ItemDragAction dragAction) : base(item)
		{
			m_OriginalGroup = originalGroup;
			m_DragAction = dragAction;
		}

		public UltraExplorerBarGroup OriginalGroup { get { return m_OriginalGroup; } }
		public ItemDragAction DragAction { get { return m_DragAction; } }
	}

	/// <summary>Names a group.</summary>
	public class GroupEventArgs : EventArgs
	{
		private UltraExplorerBarGroup m_Group;

		public GroupEventArgs(UltraExplorerBarGroup group)
		{
			m_Group = group;
		}

		public UltraExplorerBarGroup Group { get { return m_Group; } }
	}

	/// <summary>A group was dropped in a new place.</summary>
	public class GroupDroppedEventArgs : GroupEventArgs
	{
		public GroupDroppedEventArgs(UltraExplorerBarGroup group) : base(group)
		{
		}
	}

	/// <summary>How fast groups open.</summary>
	public enum AnimationSpeed
	{
		Default,
		Faster
	}

	/// <summary>The look of the groups.</summary>
	public enum GroupStyle
	{
		Default,
		ControlPanelFlat
	}

	/// <summary>The look of the bar.</summary>
	public enum UltraExplorerBarStyle
	{
		Default,
		ExplorerBarWindowsXP
	}

	/// <summary>The view style of the bar.</summary>
	public enum UltraExplorerBarViewStyle
	{
		Default,
		WindowsXPExplorer
	}

	/// <summary>What a drag did to an item.</summary>
	public enum ItemDragAction
	{
		Move
	}
}
