// Stands in for the Infragistics toolbar event arguments and delegates (ToolClick, BeforeToolDropdown, ToolbarModified, tool events).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
	public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);

	/// <summary>Names the tool an event is about.</summary>
	public class ToolEventArgs : EventArgs
	{
		private ToolBase m_Tool;

		public ToolEventArgs(ToolBase tool)
		{
			m_Tool = tool;
		}

		public ToolBase Tool { get { return m_Tool; } }
	}

	/// <summary>A tool was clicked (or a state button changed).</summary>
	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	/// <summary>A popup menu is about to open.</summary>
	public class BeforeToolDropdownEventArgs : ToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	/// <summary>A drop-down of a tool opened or closed.</summary>
	public class ToolDropdownEventArgs : ToolEventArgs
	{
		public ToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	/// <summary>The user left the edit box of a tool.</summary>
	public class AfterToolExitEditModeEventArgs : ToolEventArgs
	{
		public AfterToolExitEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	/// <summary>A key was pressed in the edit box of a tool.</summary>
	public class ToolKeyPressEventArgs : ToolEventArgs
	{
		private char m_KeyChar;
		private bool m_Handled;

		public ToolKeyPressEventArgs(ToolBase tool, char keyChar) : base(tool)
		{
			m_KeyChar = keyChar;
		}

		public char KeyChar { get { return m_KeyChar; } }
		public bool Handled { get { return m_Handled; } set { m_Handled = value; } }
	}

	/// <summary>A toolbar was shown, hidden, created or deleted.</summary>
	public class ToolbarModifiedEventArgs : EventArgs
	{
		private UltraToolbar m_Toolbar;
		private ToolbarChangeType m_ToolbarChangeType;

		public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType changeType)
		{
			m_Toolbar = toolbar;
			m_ToolbarChangeType = changeType;
		}

		public UltraToolbar Toolbar { get { return m_Toolbar; } }
		public ToolbarChangeType ToolbarChangeType { get { return m_ToolbarChangeType; } }
	}
}
