using System;
using System.Reflection;

using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// One on/off option of pane B, bound to a property of a toolbar tool: the value follows the
	/// tool, and setting the value sets the tool.
	/// </summary>
	public class PaneBSettingElement
	{
		#region Private data
		private bool m_value;
		private object m_tool = null;
		private PropertyInfo m_property = null;
		#endregion

		/// <summary>
		/// Raised when the value changes.
		/// </summary>
		public event EventHandler ValueChanged;

		public PaneBSettingElement(bool defaultValue)
		{
			m_value = defaultValue;
		}

		public bool Value
		{
			get { return m_value; }
			set
			{
				if (m_property != null)
					m_property.SetValue(m_tool, value, null);
				SetValue(value);
			}
		}

		/// <summary>
		/// Binds the value to the bool property prop of tool, taking the tool's current value; a
		/// toolbar tool's changes are followed through its manager's ToolClick.
		/// </summary>
		public void BindMe(object tool, string prop)
		{
			m_tool = tool;
			m_property = tool.GetType().GetProperty(prop);
			m_value = (bool)m_property.GetValue(tool, null);
			ToolBase toolBase = tool as ToolBase;
			if (toolBase != null && toolBase.ToolbarsManager != null)
				toolBase.ToolbarsManager.ToolClick += new ToolClickEventHandler(ToolbarsManager_ToolClick);
		}

		#region Private methods
		private void SetValue(bool value)
		{
			if (m_value == value)
				return;
			m_value = value;
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (e.Tool.Key == ((ToolBase)m_tool).Key)
				SetValue((bool)m_property.GetValue(m_tool, null));
		}
		#endregion
	}
}
