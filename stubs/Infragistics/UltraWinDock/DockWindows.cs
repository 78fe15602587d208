// Stands in for the Infragistics dock window controls DockableWindow, WindowDockingArea, UnpinnedTabArea and AutoHideControl.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>The window of a docked pane; the manager draws panes itself, so this is a plain control.</summary>
	public class DockableWindow : Control
	{
	}

	/// <summary>The area of docked windows at an edge; a plain control.</summary>
	public class WindowDockingArea : Control
	{
	}

	/// <summary>The tabs of unpinned panes at an edge; a plain control.</summary>
	public class UnpinnedTabArea : Control
	{
	}

	/// <summary>The fly-out of auto-hidden panes; a plain control.</summary>
	public class AutoHideControl : Control
	{
	}
}
