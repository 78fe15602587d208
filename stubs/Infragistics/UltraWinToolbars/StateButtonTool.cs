// Stands in for the Infragistics StateButtonTool: a checkable button or menu item, optionally in an option set.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A button with a checked state shared by every instance of its key. A click flips the state;
	/// any change of Checked (by click or by code) raises ToolClick. Members of one option set
	/// are exclusive.
	/// </summary>
	public class StateButtonTool : ButtonTool
	{
		private bool m_Checked;
		private string m_OptionSetKey;
		private StateButtonMenuDisplayStyle m_MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

		public StateButtonTool(string key) : this(key, string.Empty)
		{
		}

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			m_OptionSetKey = optionSetKey;
		}

		public string OptionSetKey { get { return m_OptionSetKey; } set { m_OptionSetKey = value; } }
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get { return m_MenuDisplayStyle; } set { m_MenuDisplayStyle = value; } }

		public bool Checked
		{
			get { return ((StateButtonTool)Root).m_Checked; }
			set { ((StateButtonTool)Root).SetChecked(value); }
		}

		/// <summary>Changes the state, unchecks the other members of the option set and raises ToolClick.</summary>
		private void SetChecked(bool value)
		{
			if (m_Checked == value)
				return;
			m_Checked = value;
			UltraToolbarsManager manager = Manager;
			if (value && manager != null && !string.IsNullOrEmpty(m_OptionSetKey))
			{
				foreach (ToolBase tool in manager.Tools)
				{
					StateButtonTool other = tool as StateButtonTool;
					if (other != null && other != this && other.m_OptionSetKey == m_OptionSetKey && other.m_Checked)
					{
						other.m_Checked = false;
						other.RefreshItems();
					}
				}
			}
			RefreshItems();
			if (manager != null && m_Manager != null)
				manager.OnToolClick(this);
		}

		internal override void OnClick()
		{
			// A checked member of an option set stays checked; the click is still reported.
			if (m_Checked && !string.IsNullOrEmpty(m_OptionSetKey))
				base.OnClick();
			else
				SetChecked(!m_Checked);
		}

		internal override void UpdateItem(ToolStripItem item)
		{
			base.UpdateItem(item);
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
				menuItem.Checked = Checked;
			ToolStripButton button = item as ToolStripButton;
			if (button != null)
				button.Checked = Checked;
		}
	}
}
