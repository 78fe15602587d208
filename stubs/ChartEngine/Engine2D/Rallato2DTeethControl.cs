// Stand-in for the 2D tooth chart engine (Rallato.Chart.Engine2D.Rallato2DTeethControl), a
// renderer: it draws the tooth positions as labelled boxes in two arches, writes in each box
// the paint its Mouth (MouthFilter) gives the tooth, and lets the user select teeth by clicking.
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Nondb;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// Tooth positions 1-16 in the upper row and 32-17 in the lower one, as far as ChartView shows them.
	/// </summary>
	public class Rallato2DTeethControl : UserControl, IChartEngine
	{
		#region Private data
		private IChartMouthFilter m_mouth = null;
		private EChartViewFlavor m_chartView = EChartViewFlavor.FullMouth;
		private EEngineFlavor m_engineMode = EEngineFlavor.TwoD;
		private ToothControlSelectionType m_selectionType = ToothControlSelectionType.Changes;
		private bool m_selectionEnabled = true;
		private bool m_rightClickEnabled = false;
		private ArrayList m_selected = new ArrayList();
		#endregion

		public event SelectionChangedHandler SelectionChanged;

		public Rallato2DTeethControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
		}

		#region Public properties
		/// <summary>
		/// The mouth whose teeth are drawn; null draws bare positions.
		/// </summary>
		public IChartMouthFilter Mouth
		{
			get { return m_mouth; }
			set
			{
				if (m_mouth != null)
					m_mouth.InfoChangedEvent -= new InfoChanged(Mouth_InfoChangedEvent);
				m_mouth = value;
				if (m_mouth != null)
					m_mouth.InfoChangedEvent += new InfoChanged(Mouth_InfoChangedEvent);
				Invalidate();
			}
		}

		/// <summary>
		/// The part of the mouth drawn: an arch, a side or a quadrant; anything else draws all.
		/// </summary>
		public EChartViewFlavor ChartView
		{
			get { return m_chartView; }
			set { m_chartView = value; Invalidate(); }
		}

		public EEngineFlavor EngineMode
		{
			get { return m_engineMode; }
			set { m_engineMode = value; }
		}

		public ToothControlSelectionType SelectionType
		{
			get { return m_selectionType; }
			set { m_selectionType = value; }
		}

		/// <summary>
		/// Whether a click selects teeth.
		/// </summary>
		public bool SelectionEnabled
		{
			get { return m_selectionEnabled; }
			set { m_selectionEnabled = value; }
		}

		/// <summary>
		/// Whether a right click selects teeth too.
		/// </summary>
		public bool RightClickEnabled
		{
			get { return m_rightClickEnabled; }
			set { m_rightClickEnabled = value; }
		}

		/// <summary>
		/// The selected positions in ascending order; null or empty clears the selection.
		/// </summary>
		public short[] SelectedToothPositions
		{
			get
			{
				m_selected.Sort();
				return (short[])m_selected.ToArray(typeof(short));
			}
			set
			{
				ArrayList selected = new ArrayList();
				if (value != null)
				{
					foreach (short position in value)
					{
						if (position >= 1 && position <= MouthFilter.ARCHLOWERBOUND && !selected.Contains(position))
							selected.Add(position);
					}
				}
				selected.Sort();
				bool changed = !ArraysEqual(selected, SelectedToothPositions);
				m_selected = selected;
				Invalidate();
				if (changed)
					OnSelectionChanged();
			}
		}
		#endregion

		#region Drawing and clicks
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Font labelFont = new Font(Font, FontStyle.Bold))
			using (Font paintFont = new Font(Font.FontFamily, Math.Max(6f, Font.Size - 2f)))
			{
				foreach (ToothBox box in ToothBoxes())
				{
					DisplayTooth tooth = Tooth(box.Position);
					bool selected = m_selected.Contains(box.Position);
					g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, box.Bounds);
					g.DrawRectangle(SystemPens.ControlDark, box.Bounds);
					Brush textBrush = selected ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
					string label = tooth == null ? box.Position.ToString() : MouthFilter.GetToothString(tooth.PelneroToothNumber);
					if (tooth != null && (tooth.Extracted || tooth.Hidden))
						label += " X";
					g.DrawString(label, labelFont, textBrush, box.Bounds.X + 2, box.Bounds.Y + 2);
					if (tooth == null)
						continue;
					float y = box.Bounds.Y + 4 + labelFont.Height;
					foreach (PaintInformation paint in tooth.PaintCodes)
					{
						RectangleF line = new RectangleF(box.Bounds.X + 2, y, box.Bounds.Width - 3, box.Bounds.Bottom - y);
						if (line.Height <= 0)
							break;
						string text = PaintText(paint);
						using (Brush brush = new SolidBrush(selected ? SystemColors.HighlightText : StatusColor(paint.ChartStatus)))
							g.DrawString(text, paintFont, brush, line);
						y += g.MeasureString(text, paintFont, (int)line.Width).Height;
					}
				}
			}
			// Paint handlers (the chart notations) draw over the teeth.
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!m_selectionEnabled || (e.Button != MouseButtons.Left && !(e.Button == MouseButtons.Right && m_rightClickEnabled)))
				return;
			foreach (ToothBox box in ToothBoxes())
			{
				if (!box.Bounds.Contains(e.Location))
					continue;
				if (m_selectionType == ToothControlSelectionType.SingleTooth)
					m_selected.Clear();
				if (m_selected.Contains(box.Position))
					m_selected.Remove(box.Position);
				else
					m_selected.Add(box.Position);
				Invalidate();
				OnSelectionChanged();
				return;
			}
		}

		private void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		private void Mouth_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			Invalidate();
		}
		#endregion

		#region Helpers
		/// <summary>
		/// A tooth position and the box it is drawn in.
		/// </summary>
		private class ToothBox
		{
			public short Position;
			public Rectangle Bounds;
		}

		/// <summary>
		/// The boxes of the positions ChartView shows: upper row 1-16, lower row 32-17.
		/// </summary>
		private ArrayList ToothBoxes()
		{
			ArrayList upper = new ArrayList();
			ArrayList lower = new ArrayList();
			for (short position = 1; position <= MouthFilter.ARCHUPPERBOUND; position++)
			{
				if (IsShown(position))
					upper.Add(position);
			}
			for (short position = MouthFilter.ARCHLOWERBOUND; position > MouthFilter.ARCHUPPERBOUND; position--)
			{
				if (IsShown(position))
					lower.Add(position);
			}
			ArrayList rows = new ArrayList();
			if (upper.Count > 0)
				rows.Add(upper);
			if (lower.Count > 0)
				rows.Add(lower);
			ArrayList boxes = new ArrayList();
			if (rows.Count == 0)
				return boxes;
			int columns = Math.Max(upper.Count, lower.Count);
			int width = Math.Max(1, (ClientSize.Width - 1) / columns);
			int height = Math.Max(1, (ClientSize.Height - 1) / rows.Count);
			for (int row = 0; row < rows.Count; row++)
			{
				ArrayList positions = (ArrayList)rows[row];
				for (int column = 0; column < positions.Count; column++)
				{
					ToothBox box = new ToothBox();
					box.Position = (short)positions[column];
					box.Bounds = new Rectangle(column * width, row * height, width, height);
					boxes.Add(box);
				}
			}
			return boxes;
		}

		private bool IsShown(short position)
		{
			EProcedureQuadrant quadrant = MouthFilter.Quadrant(position);
			switch (m_chartView)
			{
				case EChartViewFlavor.QuadrantUR: return quadrant == EProcedureQuadrant.UpperRight;
				case EChartViewFlavor.QuadrantUL: return quadrant == EProcedureQuadrant.UpperLeft;
				case EChartViewFlavor.QuadrantLL: return quadrant == EProcedureQuadrant.LowerLeft;
				case EChartViewFlavor.QuadrantLR: return quadrant == EProcedureQuadrant.LowerRight;
				case EChartViewFlavor.UpperArch: return position <= MouthFilter.ARCHUPPERBOUND;
				case EChartViewFlavor.LowerArch: return position > MouthFilter.ARCHUPPERBOUND;
				case EChartViewFlavor.RightMouth: return quadrant == EProcedureQuadrant.UpperRight || quadrant == EProcedureQuadrant.LowerRight;
				case EChartViewFlavor.LeftMouth: return quadrant == EProcedureQuadrant.UpperLeft || quadrant == EProcedureQuadrant.LowerLeft;
				default: return true;
			}
		}

		private DisplayTooth Tooth(short position)
		{
			if (m_mouth == null)
				return null;
			return m_mouth.AllTeeth[position - 1] as DisplayTooth;
		}

		/// <summary>
		/// Status letter, paint and surfaces, as "T SurfaceRestoration MO".
		/// </summary>
		private static string PaintText(PaintInformation paint)
		{
			string surfaces = (paint.Mesial ? "M" : "") + (paint.Occulsal ? "O" : "") + (paint.Distal ? "D" : "")
				+ (paint.Lingual ? "L" : "") + (paint.Facial ? "F" : "") + (paint.Classfive ? "5" : "");
			string text = StatusLetter(paint.ChartStatus) + " " + PaintName(paint.PaintType).Replace('_', ' ');
			return surfaces.Length > 0 ? text + " " + surfaces : text;
		}

		/// <summary>
		/// The first name declared for the paint, as EPaintType also holds aliases.
		/// </summary>
		private static string PaintName(EPaintType paintType)
		{
			foreach (FieldInfo field in typeof(EPaintType).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if ((EPaintType)field.GetValue(null) == paintType)
					return field.Name;
			}
			return paintType.ToString();
		}

		private static string StatusLetter(EChartStatus status)
		{
			if (status >= EChartStatus.TreatmentPlanned && status <= EChartStatus.TreatmentPlanClosed)
				return "T";
			if (status == EChartStatus.Completed)
				return "C";
			if (status == EChartStatus.Existing || status == EChartStatus.ExistingOther)
				return "E";
			return "?";
		}

		private static Color StatusColor(EChartStatus status)
		{
			switch (StatusLetter(status))
			{
				case "T": return Color.FromArgb(RegFuncs.GetAppSettingsInt("ChartDisplay", "TreatmentPlanColor", Color.Red.ToArgb()));
				case "C": return Color.FromArgb(RegFuncs.GetAppSettingsInt("ChartDisplay", "CompletedColor", Color.Blue.ToArgb()));
				case "E": return Color.FromArgb(RegFuncs.GetAppSettingsInt("ChartDisplay", "ExistingColor", Color.DarkGreen.ToArgb()));
				default: return SystemColors.WindowText;
			}
		}

		private static bool ArraysEqual(ArrayList list, short[] array)
		{
			if (list.Count != array.Length)
				return false;
			for (int i = 0; i < array.Length; i++)
			{
				if ((short)list[i] != array[i])
					return false;
			}
			return true;
		}
		#endregion
	}
}
