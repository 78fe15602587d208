// Stands in for the Infragistics UltraToolbarsDockArea: the strip of a form edge that holds the toolbars.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An edge of the container where the manager places its toolbars; it is as high (or wide)
	/// as the visible toolbars in it.
	/// </summary>
	public class UltraToolbarsDockArea : Control
	{
		private DockedPosition m_DockedPosition = DockedPosition.Top;
		private UltraToolbarsManager m_ToolbarsManager;

		public UltraToolbarsDockArea()
		{
			Dock = DockStyle.Top;
		}

		public DockedPosition DockedPosition
		{
			get { return m_DockedPosition; }
			set
			{
				m_DockedPosition = value;
				switch (value)
				{
					case DockedPosition.Left: Dock = DockStyle.Left; break;
					case DockedPosition.Right: Dock = DockStyle.Right; break;
					case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
					default: Dock = DockStyle.Top; break;
				}
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return m_ToolbarsManager; }
			set
			{
				m_ToolbarsManager = value;
				if (value != null)
					value.AddDockArea(this);
			}
		}
	}
}
