using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Shared.Nondb;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// The chart's display preferences: the colour the tooth chart paints treatment planned,
	/// completed and existing work in, kept in Rallato.ini, section ChartDisplay.
	/// </summary>
	public class SetupChartDisplayForm : Form
	{
		#region Fields
		private static readonly string[] KEYS = new string[] { "TreatmentPlanColor", "CompletedColor", "ExistingColor" };
		private static readonly string[] CAPTIONS = new string[] { "Treatment planned", "Completed", "Existing" };
		private static readonly Color[] DEFAULTS = new Color[] { Color.Red, Color.Blue, Color.DarkGreen };
		private Button[] m_colorButtons = new Button[KEYS.Length];
		#endregion

		private SetupChartDisplayForm()
		{
			Text = "Chart Display";
			ClientSize = new Size(260, 40 + 30 * KEYS.Length);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			for (int i = 0; i < KEYS.Length; i++)
			{
				Label label = new Label();
				label.Text = CAPTIONS[i] + ":";
				label.Bounds = new Rectangle(10, 13 + 30 * i, 130, 18);
				m_colorButtons[i] = new Button();
				m_colorButtons[i].Bounds = new Rectangle(150, 10 + 30 * i, 100, 24);
				m_colorButtons[i].BackColor = Color.FromArgb(RegFuncs.GetAppSettingsInt("ChartDisplay", KEYS[i], DEFAULTS[i].ToArgb()));
				m_colorButtons[i].Click += new EventHandler(ColorButton_Click);
				Controls.Add(label);
				Controls.Add(m_colorButtons[i]);
			}
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Bounds = new Rectangle(90, 10 + 30 * KEYS.Length, 75, 25);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Bounds = new Rectangle(175, 10 + 30 * KEYS.Length, 75, 25);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(okButton);
			Controls.Add(cancelButton);
		}

		#region Public methods
		/// <summary>
		/// Shows the preferences and keeps them when the user confirms, repainting the open windows.
		/// </summary>
		public static void Launch()
		{
			using (SetupChartDisplayForm form = new SetupChartDisplayForm())
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				for (int i = 0; i < KEYS.Length; i++)
					RegFuncs.WriteAppSettings("ChartDisplay", KEYS[i], form.m_colorButtons[i].BackColor.ToArgb());
			}
			// The open chart paints with the new colours at once.
			foreach (Form open in Application.OpenForms)
				Repaint(open);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Repaints the control and every control within it (Mono's Invalidate(true) reaches only
		/// the first level).
		/// </summary>
		private static void Repaint(Control control)
		{
			control.Invalidate();
			foreach (Control child in control.Controls)
				Repaint(child);
		}
		#endregion

		#region Event handlers
		private void ColorButton_Click(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = ((Button)sender).BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					((Button)sender).BackColor = dialog.Color;
			}
		}
		#endregion
	}
}
