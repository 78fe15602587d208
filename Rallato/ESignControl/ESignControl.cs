using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.ESignControl
{
	/// <summary>
	/// A box the user signs in with the mouse (held down while writing). It gives the signature as
	/// InkData and shows a stored InkData or Bitmap again.
	/// </summary>
	public class ESignControl : System.Windows.Forms.Control
	{
		#region Member variables
		/// <summary>
		/// The finished strokes, each a Point[] in the coordinates of m_inkSize.
		/// </summary>
		private ArrayList m_strokes = new ArrayList();
		private ArrayList m_currentStroke = null;
		private System.Drawing.Size m_inkSize = System.Drawing.Size.Empty;
		private System.Drawing.Bitmap m_bitmap = null;
		private SignaturePad m_device = null;
		#endregion

		#region Events
		public event SignatureChangedHandler SignatureChanged;
		#endregion

		#region Constructor
		public ESignControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.BackColor = System.Drawing.Color.White;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The signing pad to take the signature from, or null to sign with the mouse.
		/// </summary>
		public SignaturePad SignatureDevice
		{
			get { return m_device; }
			set { m_device = value; }
		}

		/// <summary>
		/// The signature: InkData for strokes written here or set as InkData, the Bitmap when one
		/// was set, null when the box is empty. Setting null empties the box.
		/// </summary>
		public object SignatureData
		{
			get
			{
				if (m_strokes.Count > 0)
					return new InkData(m_inkSize, m_strokes);
				return m_bitmap;
			}
			set
			{
				m_strokes.Clear();
				m_currentStroke = null;
				m_bitmap = null;
				if (value is InkData)
				{
					InkData ink = (InkData)value;
					m_inkSize = ink.Size;
					m_strokes = ink.GetStrokes();
				}
				else if (value is System.Drawing.Bitmap)
				{
					m_bitmap = (System.Drawing.Bitmap)value;
				}
				Invalidate();
				OnSignatureChanged();
			}
		}
		#endregion

		#region Private Methods
		private bool HasSignature
		{
			get { return m_strokes.Count > 0 || m_bitmap != null; }
		}

		private void OnSignatureChanged()
		{
			if (SignatureChanged != null)
				SignatureChanged(HasSignature);
		}

		/// <summary>
		/// A point of the box in the coordinates the strokes are kept in.
		/// </summary>
		private Point ToInk(Point point)
		{
			return new Point(point.X * m_inkSize.Width / Math.Max(1, ClientSize.Width),
				point.Y * m_inkSize.Height / Math.Max(1, ClientSize.Height));
		}

		private void DrawStroke(Graphics g, Pen pen, Point[] stroke)
		{
			if (stroke.Length == 1)
				g.FillRectangle(Brushes.Black, stroke[0].X, stroke[0].Y, 2, 2);
			else if (stroke.Length > 1)
				g.DrawLines(pen, stroke);
		}
		#endregion

		#region Overrides
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			// A stored bitmap is replaced by the new strokes.
			if (m_strokes.Count == 0)
			{
				m_bitmap = null;
				m_inkSize = ClientSize;
			}
			m_currentStroke = new ArrayList();
			m_currentStroke.Add(ToInk(new Point(e.X, e.Y)));
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_currentStroke != null)
			{
				m_currentStroke.Add(ToInk(new Point(e.X, e.Y)));
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_currentStroke != null)
			{
				m_strokes.Add((Point[])m_currentStroke.ToArray(typeof(Point)));
				m_currentStroke = null;
				Invalidate();
				OnSignatureChanged();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// The line to sign on, and a frame.
			int lineY = ClientSize.Height * 3 / 4;
			g.DrawLine(Pens.Gray, 8, lineY, ClientSize.Width - 8, lineY);
			g.DrawString("X", this.Font, Brushes.Gray, 8, lineY - this.Font.Height);
			g.DrawRectangle(Pens.DarkGray, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

			if (m_bitmap != null)
				g.DrawImage(m_bitmap, new Rectangle(Point.Empty, ClientSize));

			if (m_strokes.Count > 0 || m_currentStroke != null)
			{
				// Strokes kept for a box of another size are scaled to this one.
				g.ScaleTransform((float)ClientSize.Width / Math.Max(1, m_inkSize.Width),
					(float)ClientSize.Height / Math.Max(1, m_inkSize.Height));
				using (Pen pen = new Pen(Color.Black, 2))
				{
					foreach (Point[] stroke in m_strokes)
						DrawStroke(g, pen, stroke);
					if (m_currentStroke != null)
						DrawStroke(g, pen, (Point[])m_currentStroke.ToArray(typeof(Point)));
				}
				g.ResetTransform();
			}
		}
		#endregion
	}
}
