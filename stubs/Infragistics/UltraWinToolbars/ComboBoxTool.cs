// Stands in for the Infragistics ComboBoxTool: a drop-down list of values on a toolbar.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An editable combo over a ValueList. Text, selection and list are shared by every instance.
	/// </summary>
	public class ComboBoxTool : TextBoxTool
	{
		private ValueList m_ValueList = new ValueList();
		private ValueListItem m_SelectedItem;

		public ComboBoxTool(string key) : base(key)
		{
		}

		/// <summary>Raised when the list closes.</summary>
		public event ToolDropdownEventHandler AfterToolCloseup;

		public ValueList ValueList
		{
			get { return RootAs<ComboBoxTool>().m_ValueList; }
			set { ComboBoxTool root = RootAs<ComboBoxTool>(); root.m_ValueList = value == null ? new ValueList() : value; root.m_SelectedItem = null; RefreshItems(); }
		}

		public ValueListItem SelectedItem
		{
			get { return RootAs<ComboBoxTool>().m_SelectedItem; }
			set { RootAs<ComboBoxTool>().Select(value); }
		}

		/// <summary>The index of the selected item in the shown (sorted) list, -1 for none.</summary>
		public int SelectedIndex
		{
			get
			{
				ComboBoxTool root = RootAs<ComboBoxTool>();
				return root.m_SelectedItem == null ? -1 : root.m_ValueList.SortedItems().IndexOf(root.m_SelectedItem);
			}
			set
			{
				ComboBoxTool root = RootAs<ComboBoxTool>();
				List<ValueListItem> items = root.m_ValueList.SortedItems();
				root.Select(value >= 0 && value < items.Count ? items[value] : null);
			}
		}

		#region Internal
		private void Select(ValueListItem item)
		{
			m_SelectedItem = item;
			SetText(item == null ? string.Empty : item.DisplayText);
			RefreshItems();
		}

		internal override void SetText(string text)
		{
			if (m_SelectedItem != null && m_SelectedItem.DisplayText != text)
				m_SelectedItem = null;
			base.SetText(text);
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripComboBox combo = new ToolStripComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDown;
			combo.SelectedIndexChanged += new EventHandler(Combo_SelectedIndexChanged);
			combo.TextChanged += new EventHandler(Combo_TextChanged);
			combo.DropDown += new EventHandler(Combo_DropDown);
			combo.DropDownClosed += new EventHandler(Combo_DropDownClosed);
			HookEditEvents(combo);
			return Register(combo);
		}

		internal override void UpdateItem(ToolStripItem item)
		{
			base.UpdateItem(item);
			ToolStripComboBox combo = item as ToolStripComboBox;
			if (combo == null)
				return;
			ComboBoxTool root = RootAs<ComboBoxTool>();
			root.m_Updating = true;
			try
			{
				combo.Items.Clear();
				foreach (ValueListItem listItem in ValueList.SortedItems())
					combo.Items.Add(listItem);
				combo.SelectedItem = SelectedItem;
				combo.Text = Text;
			}
			finally
			{
				root.m_Updating = false;
			}
		}

		private void Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxTool root = RootAs<ComboBoxTool>();
			if (root.m_Updating)
				return;
			root.Select(((ToolStripComboBox)sender).SelectedItem as ValueListItem);
		}

		private void Combo_TextChanged(object sender, EventArgs e)
		{
			ComboBoxTool root = RootAs<ComboBoxTool>();
			if (root.m_Updating)
				return;
			root.TakeTypedText(((ToolStripComboBox)sender).Text);
		}

		internal override void TakeTypedText(string text)
		{
			if (m_SelectedItem != null && m_SelectedItem.DisplayText != text)
				m_SelectedItem = null;
			base.TakeTypedText(text);
		}

		private void Combo_DropDown(object sender, EventArgs e)
		{
			UpdateItem((ToolStripItem)sender);
		}

		private void Combo_DropDownClosed(object sender, EventArgs e)
		{
			ComboBoxTool root = RootAs<ComboBoxTool>();
			if (root.AfterToolCloseup != null)
				root.AfterToolCloseup(Sender, new ToolDropdownEventArgs(root));
		}
		#endregion
	}
}
