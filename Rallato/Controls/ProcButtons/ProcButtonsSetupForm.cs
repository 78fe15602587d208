/*
 * Edits a list of procedure buttons in a fixed dialog. Each button is a string[] holding the
 * caption, then its codes. The list box shows one caption per definition, at the same index.
 * Selecting an entry copies it into the caption and codes boxes, and each keystroke in either box
 * rebuilds that definition in place. The caller's ArrayList itself is changed, so Definitions
 * returns that same list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls.ProcButtons
{
	/// <summary>
	/// Edits the procedure buttons: each a caption and the codes it charts, separated by commas.
	/// </summary>
	public class ProcButtonsSetupForm : Form
	{
		#region Fields
		private ListBox m_buttonList;
		private TextBox m_captionBox;
		private TextBox m_codesBox;
		private ArrayList m_definitions;
		/// <summary>
		/// True while a selection is being copied into the boxes. Without it, setting the caption
		/// would fire TextChanged, which would combine the new caption with the previous entry's
		/// codes and write that over the newly selected definition.
		/// </summary>
		private bool m_showing = false;
		#endregion

		public ProcButtonsSetupForm(ArrayList definitions)
		{
			m_definitions = definitions;
			Text = "Procedure Buttons";
			ClientSize = new Size(420, 260);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			m_buttonList = new ListBox();
			m_buttonList.Bounds = new Rectangle(10, 10, 180, 200);
			m_buttonList.SelectedIndexChanged += new EventHandler(ButtonList_SelectedIndexChanged);

			Label captionLabel = new Label();
			captionLabel.Text = "Caption:";
			captionLabel.Bounds = new Rectangle(200, 10, 210, 18);
			m_captionBox = new TextBox();
			m_captionBox.Bounds = new Rectangle(200, 30, 210, 22);
			m_captionBox.TextChanged += new EventHandler(EditBox_TextChanged);
			Label codesLabel = new Label();
			codesLabel.Text = "Codes (separated by commas):";
			codesLabel.Bounds = new Rectangle(200, 60, 210, 18);
			m_codesBox = new TextBox();
			m_codesBox.Bounds = new Rectangle(200, 80, 210, 22);
			m_codesBox.TextChanged += new EventHandler(EditBox_TextChanged);

			Button addButton = new Button();
			addButton.Text = "&Add";
			addButton.Bounds = new Rectangle(200, 115, 100, 25);
			addButton.Click += new EventHandler(AddButton_Click);
			Button removeButton = new Button();
			removeButton.Text = "&Remove";
			removeButton.Bounds = new Rectangle(310, 115, 100, 25);
			removeButton.Click += new EventHandler(RemoveButton_Click);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Bounds = new Rectangle(250, 225, 75, 25);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Bounds = new Rectangle(335, 225, 75, 25);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Controls.AddRange(new Control[] { m_buttonList, captionLabel, m_captionBox, codesLabel, m_codesBox,
				addButton, removeButton, okButton, cancelButton });
			foreach (string[] definition in m_definitions)
				m_buttonList.Items.Add(definition[0]);
			if (m_buttonList.Items.Count > 0)
				m_buttonList.SelectedIndex = 0;
		}

		/// <summary>
		/// The buttons as edited, each a string[] of the caption followed by its codes.
		/// </summary>
		public ArrayList Definitions
		{
			get { return m_definitions; }
		}

		#region Event handlers
		private void ButtonList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, for example after the last entry is
			// removed.
			if (m_buttonList.SelectedIndex < 0)
				return;
			string[] definition = (string[])m_definitions[m_buttonList.SelectedIndex];
			m_showing = true;
			m_captionBox.Text = definition[0];
			// Starts at index 1 so only the codes are joined; a definition with a caption alone
			// gives an empty box.
			m_codesBox.Text = string.Join(",", definition, 1, definition.Length - 1);
			m_showing = false;
		}

		private void EditBox_TextChanged(object sender, EventArgs e)
		{
			int index = m_buttonList.SelectedIndex;
			// With no selection, edits to the boxes are dropped rather than stored anywhere.
			if (m_showing || index < 0)
				return;
			ArrayList parts = new ArrayList();
			parts.Add(m_captionBox.Text);
			// Codes are trimmed and empty pieces are dropped, so "D0120, ,D1110 " becomes "D0120"
			// and "D1110". The caption is stored untrimmed.
			foreach (string code in m_codesBox.Text.Split(','))
			{
				if (code.Trim().Length > 0)
					parts.Add(code.Trim());
			}
			m_definitions[index] = (string[])parts.ToArray(typeof(string));
			// Keeps the list box caption in step with the edited definition.
			m_buttonList.Items[index] = m_captionBox.Text;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			m_definitions.Add(new string[] { "New" });
			m_buttonList.Items.Add("New");
			// Selecting the new entry fires SelectedIndexChanged, which puts "New" and an empty
			// code list into the boxes.
			m_buttonList.SelectedIndex = m_buttonList.Items.Count - 1;
			m_captionBox.Focus();
			m_captionBox.SelectAll();
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			int index = m_buttonList.SelectedIndex;
			if (index < 0)
				return;
			m_definitions.RemoveAt(index);
			m_buttonList.Items.RemoveAt(index);
			if (m_buttonList.Items.Count > 0)
				m_buttonList.SelectedIndex = Math.Min(index, m_buttonList.Items.Count - 1);
		}
		#endregion
	}
}
