// Stands in for the Infragistics TextBoxTool: an edit box on a toolbar.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A text box whose text is shared by every instance of its key.
	/// </summary>
	public class TextBoxTool : ToolBase
	{
		#region Fields
		private string m_Text = string.Empty;
		private CharacterCasing m_CharacterCasing = CharacterCasing.Normal;
		private int m_MaxLength = 32767;
		/// <summary>True while the items are being set from code, so their events are not reported.</summary>
		internal bool m_Updating;
		#endregion

		public TextBoxTool(string key) : base(key)
		{
		}

		#region Events
		public event ToolEventHandler ToolValueChanged;
		public event ToolKeyPressEventHandler ToolKeyPress;
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;
		#endregion

		public CharacterCasing CharacterCasing { get { return RootAs<TextBoxTool>().m_CharacterCasing; } set { RootAs<TextBoxTool>().m_CharacterCasing = value; RefreshItems(); } }
		public int MaxLength { get { return RootAs<TextBoxTool>().m_MaxLength; } set { RootAs<TextBoxTool>().m_MaxLength = value; RefreshItems(); } }

		public string Text
		{
			get { return RootAs<TextBoxTool>().m_Text; }
			set { RootAs<TextBoxTool>().SetText(value); }
		}

		#region Internal
		internal T RootAs<T>() where T : ToolBase
		{
			return (T)Root;
		}

		internal virtual void SetText(string text)
		{
			if (text == null)
				text = string.Empty;
			if (m_Text == text)
				return;
			m_Text = text;
			RefreshItems();
			RaiseValueChanged();
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripTextBox box = new ToolStripTextBox();
			box.TextChanged += new EventHandler(Box_TextChanged);
			HookEditEvents(box);
			return Register(box);
		}

		/// <summary>Reports key presses and leaving the box as the tool's events.</summary>
		internal void HookEditEvents(ToolStripControlHost host)
		{
			host.KeyPress += new KeyPressEventHandler(Box_KeyPress);
			host.Leave += new EventHandler(Box_Leave);
		}

		internal override void UpdateItem(ToolStripItem item)
		{
			TextBoxTool root = RootAs<TextBoxTool>();
			root.m_Updating = true;
			try
			{
				base.UpdateItem(item);
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				ToolStripTextBox box = item as ToolStripTextBox;
				if (box != null)
				{
					box.CharacterCasing = CharacterCasing;
					box.MaxLength = MaxLength;
					box.Text = Text;
				}
				int width = InstanceProps.Width > 0 ? InstanceProps.Width : SharedProps.Width;
				if (width > 0)
					item.Width = width;
			}
			finally
			{
				root.m_Updating = false;
			}
		}

		internal void RaiseValueChanged()
		{
			TextBoxTool root = RootAs<TextBoxTool>();
			if (root.ToolValueChanged != null)
				root.ToolValueChanged(Sender, new ToolEventArgs(root));
		}

		/// <summary>The sender of the tool's events: its manager.</summary>
		internal object Sender
		{
			get
			{
				UltraToolbarsManager manager = Manager;
				return manager != null ? (object)manager : this;
			}
		}

		internal override void OnClick()
		{
		}

		private void Box_TextChanged(object sender, EventArgs e)
		{
			TextBoxTool root = RootAs<TextBoxTool>();
			if (root.m_Updating)
				return;
			root.TakeTypedText(((ToolStripItem)sender).Text);
		}

		/// <summary>
		/// Text the user typed: kept without rewriting the edit box being typed in.
		/// </summary>
		internal virtual void TakeTypedText(string text)
		{
			m_Text = text;
			RaiseValueChanged();
		}

		private void Box_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBoxTool root = RootAs<TextBoxTool>();
			if (root.ToolKeyPress != null)
			{
				ToolKeyPressEventArgs args = new ToolKeyPressEventArgs(root, e.KeyChar);
				root.ToolKeyPress(Sender, args);
				e.Handled = args.Handled;
			}
		}

		private void Box_Leave(object sender, EventArgs e)
		{
			TextBoxTool root = RootAs<TextBoxTool>();
			if (root.AfterToolExitEditMode != null)
				root.AfterToolExitEditMode(Sender, new AfterToolExitEditModeEventArgs(root));
		}
		#endregion
	}
}
