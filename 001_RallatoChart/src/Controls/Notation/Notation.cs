using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Rallato.PORep.Notation;

namespace Rallato.Controls.Notation
{
	/// <summary>
	/// Free-hand notation over a bound control (the graphic chart). The patient's strokes are drawn on
	/// the bound control; in edit mode this window lies over it and the user draws strokes with the
	/// left mouse button (right-click: undo the last stroke, clear all). The strokes are kept in
	/// ChartNotationRecord as text: one stroke a line, each a comma-delimited string of X-Y points in
	/// the bound control's client coordinates.
	/// </summary>
	public class Notation : Form
	{
		#region Private data
		private Control m_boundControl;
		private Form m_owner;
		private int m_patientId;
		private bool m_editMode;
		private bool m_fromNotation = false;
		// Each stroke is an ArrayList of Points
		private ArrayList m_strokes = new ArrayList();
		private ArrayList m_currentStroke = null;
		private Panel m_inputPanel;
		private Pen m_pen = new Pen(Color.Red, 2f);
		#endregion

		#region Constructor
		/// <summary>
		/// Loads the patient's strokes and shows them on the bound control; in edit mode this window,
		/// once shown, lies over the bound control with the given opacity and takes the strokes.
		/// </summary>
		public Notation(Form owner, Control boundControl, float opacity, int patientId, bool editMode)
		{
			m_owner = owner;
			m_boundControl = boundControl;
			m_patientId = patientId;
			m_editMode = editMode;

			this.Owner = owner;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Opacity = opacity;
			this.Text = "Chart Notations";

			m_inputPanel = new Panel();
			m_inputPanel.Dock = DockStyle.Fill;
			m_inputPanel.BackColor = Color.White;
			m_inputPanel.Cursor = Cursors.Cross;
			m_inputPanel.Paint += new PaintEventHandler(InputPanel_Paint);
			m_inputPanel.MouseDown += new MouseEventHandler(InputPanel_MouseDown);
			m_inputPanel.MouseMove += new MouseEventHandler(InputPanel_MouseMove);
			m_inputPanel.MouseUp += new MouseEventHandler(InputPanel_MouseUp);
			ContextMenu menu = new ContextMenu();
			menu.MenuItems.Add("Undo Last Stroke", new EventHandler(UndoMenuItem_Click));
			menu.MenuItems.Add("Clear All", new EventHandler(ClearMenuItem_Click));
			m_inputPanel.ContextMenu = menu;
			this.Controls.Add(m_inputPanel);

			ChartNotationRecord record = new ChartNotationRecord(patientId);
			SetStrokes(record.NotationStrokes);

			m_boundControl.Paint += new PaintEventHandler(BoundControl_Paint);
			m_boundControl.SizeChanged += new EventHandler(BoundControl_Moved);
			m_boundControl.LocationChanged += new EventHandler(BoundControl_Moved);
			m_owner.LocationChanged += new EventHandler(BoundControl_Moved);
			m_owner.SizeChanged += new EventHandler(BoundControl_Moved);
			PlaceOverBoundControl();
			m_boundControl.Invalidate();
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The control that shows the strokes: the drawing surface in edit mode, else the bound control.
		/// </summary>
		public Control NotationInputControl
		{
			get { return m_editMode ? (Control)m_inputPanel : m_boundControl; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The strokes as stored: one line a stroke, "x,y,x,y,..." (ASCII); no strokes are one empty
		/// line, since ChartNotationRecord saves nothing for an empty buffer.
		/// </summary>
		public byte[] GetStrokes()
		{
			StringBuilder text = new StringBuilder();
			foreach (ArrayList stroke in m_strokes)
			{
				for (int i = 0; i < stroke.Count; i++)
				{
					Point pt = (Point)stroke[i];
					if (i > 0)
						text.Append(',');
					text.Append(pt.X.ToString(CultureInfo.InvariantCulture)).Append(',').Append(pt.Y.ToString(CultureInfo.InvariantCulture));
				}
				text.Append('\n');
			}
			if (m_strokes.Count == 0)
				text.Append('\n');
			return Encoding.ASCII.GetBytes(text.ToString());
		}

		/// <summary>
		/// Saves the strokes as the notation of the given patient.
		/// </summary>
		public void SaveStrokes(int patientId)
		{
			ChartNotationRecord record = new ChartNotationRecord();
			record.PatientId = patientId;
			record.NotationStrokes = GetStrokes();
			record.Save();
		}

		/// <summary>
		/// Drops the strokes and takes them off the bound control.
		/// </summary>
		public void UnloadStrokes()
		{
			m_strokes.Clear();
			m_currentStroke = null;
			m_boundControl.Paint -= new PaintEventHandler(BoundControl_Paint);
			m_boundControl.Invalidate();
			m_inputPanel.Invalidate();
		}

		/// <summary>
		/// Closes the notation window, saving the strokes for its patient first when asked.
		/// </summary>
		public void CloseToolbar(bool saveStrokes)
		{
			if (saveStrokes)
				SaveStrokes(m_patientId);
			m_boundControl.Paint -= new PaintEventHandler(BoundControl_Paint);
			m_boundControl.SizeChanged -= new EventHandler(BoundControl_Moved);
			m_boundControl.LocationChanged -= new EventHandler(BoundControl_Moved);
			m_owner.LocationChanged -= new EventHandler(BoundControl_Moved);
			m_owner.SizeChanged -= new EventHandler(BoundControl_Moved);
			this.Close();
			this.Dispose();
		}

		/// <summary>
		/// Whether the keyboard focus stays in the notation window after a stroke (true) or goes back
		/// to the bound control (false).
		/// </summary>
		public void SetFromNotation(bool fromNotation)
		{
			m_fromNotation = fromNotation;
		}

		/// <summary>
		/// Gives the keyboard focus back to the bound control and its form.
		/// </summary>
		public void SetFocusToBoundControl()
		{
			m_owner.Activate();
			m_boundControl.Focus();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Reads the stored text back into strokes; lines that hold no whole point are skipped.
		/// </summary>
		private void SetStrokes(byte[] data)
		{
			m_strokes.Clear();
			if (data == null)
				return;
			foreach (string line in Encoding.ASCII.GetString(data).Split('\n'))
			{
				string[] values = line.Split(',');
				ArrayList stroke = new ArrayList();
				for (int i = 0; i + 1 < values.Length; i += 2)
				{
					int x;
					int y;
					if (int.TryParse(values[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out x)
						&& int.TryParse(values[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y))
						stroke.Add(new Point(x, y));
				}
				if (stroke.Count > 0)
					m_strokes.Add(stroke);
			}
		}

		private void DrawStrokes(Graphics g)
		{
			foreach (ArrayList stroke in m_strokes)
			{
				Point[] points = (Point[])stroke.ToArray(typeof(Point));
				if (points.Length > 1)
					g.DrawLines(m_pen, points);
				else
					g.FillRectangle(Brushes.Red, points[0].X - 1, points[0].Y - 1, 2, 2);
			}
		}

		private void PlaceOverBoundControl()
		{
			this.Bounds = m_boundControl.RectangleToScreen(m_boundControl.ClientRectangle);
		}
		#endregion

		#region Event handlers
		private void BoundControl_Paint(object sender, PaintEventArgs e)
		{
			DrawStrokes(e.Graphics);
		}

		private void BoundControl_Moved(object sender, EventArgs e)
		{
			PlaceOverBoundControl();
		}

		private void InputPanel_Paint(object sender, PaintEventArgs e)
		{
			// The chart as it stands under the window, then the strokes
			if (m_boundControl.Width > 0 && m_boundControl.Height > 0)
			{
				using (Bitmap chart = new Bitmap(m_boundControl.Width, m_boundControl.Height))
				{
					m_boundControl.DrawToBitmap(chart, new Rectangle(0, 0, chart.Width, chart.Height));
					e.Graphics.DrawImage(chart, 0, 0);
				}
			}
			DrawStrokes(e.Graphics);
		}

		private void InputPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_editMode && e.Button == MouseButtons.Left)
			{
				m_currentStroke = new ArrayList();
				m_currentStroke.Add(new Point(e.X, e.Y));
				m_strokes.Add(m_currentStroke);
			}
		}

		private void InputPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_currentStroke != null)
			{
				Point last = (Point)m_currentStroke[m_currentStroke.Count - 1];
				Point pt = new Point(e.X, e.Y);
				m_currentStroke.Add(pt);
				using (Graphics g = m_inputPanel.CreateGraphics())
					g.DrawLine(m_pen, last, pt);
			}
		}

		private void InputPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_currentStroke != null)
			{
				m_currentStroke = null;
				m_boundControl.Invalidate();
				m_inputPanel.Invalidate();
				if (!m_fromNotation)
					SetFocusToBoundControl();
			}
		}

		private void UndoMenuItem_Click(object sender, EventArgs e)
		{
			if (m_strokes.Count > 0)
			{
				m_strokes.RemoveAt(m_strokes.Count - 1);
				m_boundControl.Invalidate();
				m_inputPanel.Invalidate();
			}
		}

		private void ClearMenuItem_Click(object sender, EventArgs e)
		{
			m_strokes.Clear();
			m_boundControl.Invalidate();
			m_inputPanel.Invalidate();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_pen.Dispose();
			base.Dispose(disposing);
		}
	}
}
