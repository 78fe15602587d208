// Stands in for the Infragistics ButtonTool: a button on a toolbar, an item in a menu.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that raises ToolClick when clicked.
	/// </summary>
	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}
}
