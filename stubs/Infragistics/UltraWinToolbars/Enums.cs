// Stands in for the Infragistics enums of Infragistics.Win.UltraWinToolbars.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Where a toolbar or dock area sits.</summary>
	public enum DockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		Floating
	}

	/// <summary>The drawing style of the toolbars.</summary>
	public enum ToolbarStyle
	{
		Default,
		Office2003
	}

	/// <summary>How a state button shows its state in a menu.</summary>
	public enum StateButtonMenuDisplayStyle
	{
		DisplayCheckmark,
		DisplayToolImage,
		AlwaysShowImage
	}

	/// <summary>Whether a tool shows its image, its text or both.</summary>
	public enum ToolDisplayStyle
	{
		Default,
		ImageOnly,
		TextOnlyInMenus
	}

	/// <summary>What happened to a toolbar.</summary>
	public enum ToolbarChangeType
	{
		Hidden,
		Visible,
		Created,
		Deleted
	}

	/// <summary>The grab handle of a toolbar.</summary>
	public enum GrabHandleStyle
	{
		Default,
		Hidden,
		NoGrabHandles
	}

	/// <summary>What the user may customize at run time.</summary>
	public enum RuntimeCustomizationOptions
	{
		Default,
		None
	}
}
