// Stand-in for the 2D chart engine's area selection controls (quadrants, sextants, surfaces):
// the base of QuadrantSelectionControl, SextantSelectionControl and SurfaceSelectionControl,
// a row of toggle buttons, one for each area.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// A row of toggle buttons; with AllowMultipleSelection off, checking one unchecks the others.
	/// </summary>
	public class AreaButtonsControl : UserControl
	{
		private CheckBox[] m_buttons = null;
		private bool m_allowMultipleSelection = true;

		protected AreaButtonsControl(string[] captions)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			m_buttons = new CheckBox[captions.Length];
			for (int i = 0; i < captions.Length; i++)
			{
				CheckBox button = new CheckBox();
				button.Appearance = Appearance.Button;
				button.Text = captions[i];
				button.AutoSize = true;
				button.CheckedChanged += new EventHandler(Button_CheckedChanged);
				m_buttons[i] = button;
				panel.Controls.Add(button);
			}
			Controls.Add(panel);
			Size = new Size(260, 40);
		}

		public bool AllowMultipleSelection
		{
			get { return m_allowMultipleSelection; }
			set { m_allowMultipleSelection = value; }
		}

		/// <summary>
		/// Indexes of the checked buttons, in order.
		/// </summary>
		protected int[] CheckedIndexes
		{
			get
			{
				ArrayList list = new ArrayList();
				for (int i = 0; i < m_buttons.Length; i++)
				{
					if (m_buttons[i].Checked)
						list.Add(i);
				}
				return (int[])list.ToArray(typeof(int));
			}
		}

		private void Button_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox button = (CheckBox)sender;
			if (m_allowMultipleSelection || !button.Checked)
				return;
			foreach (CheckBox other in m_buttons)
			{
				if (other != button)
					other.Checked = false;
			}
		}
	}
}
