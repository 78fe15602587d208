/*
 * Asks for a layout name in a fixed-size modal dialog; the OK and Cancel buttons carry the dialog
 * results and are also the Accept and Cancel buttons, so Enter and Escape close it too, and the
 * caller reads LayoutName once ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Customizer
{
	/// <summary>
	/// Asks for the name to save a layout under.
	/// </summary>
	public class LayoutNameForm : Form
	{
		#region Fields
		private TextBox m_nameBox;
		#endregion

		public LayoutNameForm()
		{
			Text = "Save Layout";
			ClientSize = new Size(300, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.Text = "Layout name:";
			label.Bounds = new Rectangle(10, 10, 280, 18);
			m_nameBox = new TextBox();
			m_nameBox.Bounds = new Rectangle(10, 30, 280, 22);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Bounds = new Rectangle(130, 60, 75, 25);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Bounds = new Rectangle(215, 60, 75, 25);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, m_nameBox, okButton, cancelButton });
		}

		/// <summary>The name entered, trimmed.</summary>
		public string LayoutName
		{
			// Trimmed, so a name of only spaces comes back empty, which SaveAsNewLayout refuses
			// along with file-name characters and reserved names.
			get { return m_nameBox.Text.Trim(); }
		}
	}
}
