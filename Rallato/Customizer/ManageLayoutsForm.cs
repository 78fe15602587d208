/*
 * Lists a user's saved layouts of one set and, on each Delete click, removes the selected one,
 * both its file through Customization and its list entry; the caller refreshes its own layout menu
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Customizer
{
	/// <summary>
	/// Lists a user's saved layouts of a set and deletes the ones the user picks.
	/// </summary>
	public class ManageLayoutsForm : Form
	{
		#region Fields
		private ListBox m_layoutList;
		private int m_userId;
		private string m_layoutSet;
		#endregion

		public ManageLayoutsForm(int userId, string layoutSet)
		{
			m_userId = userId;
			m_layoutSet = layoutSet;
			Text = "Manage Layouts";
			ClientSize = new Size(300, 220);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			m_layoutList = new ListBox();
			m_layoutList.Bounds = new Rectangle(10, 10, 190, 200);
			Button deleteButton = new Button();
			deleteButton.Text = "&Delete";
			deleteButton.Bounds = new Rectangle(210, 10, 80, 25);
			deleteButton.Click += new EventHandler(DeleteButton_Click);
			Button closeButton = new Button();
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.Bounds = new Rectangle(210, 185, 80, 25);
			CancelButton = closeButton;
			Controls.AddRange(new Control[] { m_layoutList, deleteButton, closeButton });
			// Filled once, from the layout files present when the dialog opens, already sorted
			// case-insensitively by GetLayoutNames.
			m_layoutList.Items.AddRange(Customization.GetLayoutNames(m_userId, m_layoutSet));
		}

		#region Event handlers
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			// Null when nothing is selected, so Delete then does nothing; a name whose file is
			// already gone is still dropped from the list.
			string layoutName = m_layoutList.SelectedItem as string;
			if (layoutName == null)
				return;
			Customization.DeleteLayout(m_userId, m_layoutSet, layoutName);
			m_layoutList.Items.Remove(layoutName);
		}
		#endregion
	}
}
