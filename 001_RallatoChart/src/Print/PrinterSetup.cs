/*
 * Lets the user choose which installed printer the chart prints on and stores that printer's
 * position in the installed list in the app settings. The constructor builds the dialog and
 * preselects the stored position. When that position is out of range, it preselects the system
 * default printer instead. Clicking OK writes the selection back, but only when a printer is
 * selected.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Rallato.Shared.Nondb;

namespace Rallato.Chart.Print
{
	/// <summary>
	/// Picks the printer the chart prints on: kept in Rallato.ini as Chart/PrinterIndex, the
	/// printer's place among the installed printers, which the progress notes preselect.
	/// </summary>
	public class PrinterSetup : Form
	{
		#region Fields
		private ComboBox m_printerCombo;
		#endregion

		public PrinterSetup()
		{
			Text = "Printer Setup";
			ClientSize = new Size(320, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.Text = "Print the chart on:";
			label.Bounds = new Rectangle(10, 10, 300, 18);
			m_printerCombo = new ComboBox();
			m_printerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_printerCombo.Bounds = new Rectangle(10, 30, 300, 22);
			foreach (string printer in PrinterSettings.InstalledPrinters)
				m_printerCombo.Items.Add(printer);
			// With no stored value, the default -1 is returned. That value, or any position past
			// the list's end, falls back to the default printer's place. IndexOf gives -1 when
			// that printer name is not listed.
			int index = RegFuncs.GetAppSettingsInt("Chart", "PrinterIndex", -1);
			if (index < 0 || index >= m_printerCombo.Items.Count)
				index = m_printerCombo.Items.IndexOf(new PrinterSettings().PrinterName);
			// A value of -1 leaves nothing selected. For example, with no printers installed, both
			// lookups give -1.
			m_printerCombo.SelectedIndex = index < m_printerCombo.Items.Count ? index : -1;
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Bounds = new Rectangle(150, 60, 75, 25);
			okButton.Click += new EventHandler(OkButton_Click);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Bounds = new Rectangle(235, 60, 75, 25);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, m_printerCombo, okButton, cancelButton });
		}

		#region Event handlers
		private void OkButton_Click(object sender, EventArgs e)
		{
			// This runs before the OK DialogResult closes the form. With nothing selected, the
			// stored value is left as it was.
			if (m_printerCombo.SelectedIndex >= 0)
				RegFuncs.WriteAppSettings("Chart", "PrinterIndex", m_printerCombo.SelectedIndex);
		}
		#endregion
	}
}
