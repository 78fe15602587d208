// Stands in for the Infragistics LabelTool: a text on a toolbar.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A label showing its caption, at its set width.
	/// </summary>
	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key)
		{
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripLabel label = new ToolStripLabel();
			label.TextAlign = ContentAlignment.MiddleLeft;
			return Register(label);
		}

		internal override void UpdateItem(ToolStripItem item)
		{
			base.UpdateItem(item);
			int width = InstanceProps.Width > 0 ? InstanceProps.Width : SharedProps.Width;
			if (width > 0)
			{
				item.AutoSize = false;
				item.Width = width;
			}
		}

		internal override void OnClick()
		{
		}
	}
}
