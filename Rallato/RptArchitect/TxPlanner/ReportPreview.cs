using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Prints a report's table under its title, one line a row, page after page, and shows it in a
	/// print preview. Columns of decimals are right aligned and printed as money.
	/// </summary>
	public class ReportPreview : PrintDocument
	{
		#region Private data
		private DataTable m_table;
		private string m_subtitle;
		private int m_nextRow = 0;
		private Image m_firstPageImage = null;
		private Font m_titleFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
		private Font m_headerFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
		private Font m_bodyFont = new Font(FontFamily.GenericSansSerif, 8);
		#endregion

		/// <summary>
		/// The table's name is the title; subtitle is printed under it on every page.
		/// </summary>
		public ReportPreview(DataTable table, string subtitle)
		{
			m_table = table;
			m_subtitle = subtitle;
			DocumentName = table.TableName;
			BeginPrint += new PrintEventHandler(ReportPreview_BeginPrint);
			PrintPage += new PrintPageEventHandler(ReportPreview_PrintPage);
		}

		/// <summary>
		/// Shows the report in a print preview window. Without an installed printer (Mono's
		/// preview needs one for the paper size) the pages are drawn on Letter-sized images and
		/// shown one under the other.
		/// </summary>
		public void ShowPreview()
		{
			if (PrinterSettings.IsValid)
			{
				using (PrintPreviewDialog dialog = new PrintPreviewDialog())
				{
					dialog.Document = this;
					dialog.Text = m_table.TableName;
					dialog.Width = 900;
					dialog.Height = 700;
					dialog.ShowDialog();
				}
				return;
			}
			using (Form form = new Form())
			{
				form.Text = m_table.TableName;
				form.Size = new Size(900, 700);
				form.AutoScroll = true;
				form.BackColor = Color.Gray;
				m_nextRow = 0;
				int top = 8;
				bool morePages = true;
				while (morePages)
				{
					Bitmap page = new Bitmap(850, 1100);
					using (Graphics g = Graphics.FromImage(page))
					{
						g.Clear(Color.White);
						morePages = DrawPage(g, new Rectangle(100, 100, 650, 900));
					}
					PictureBox box = new PictureBox();
					box.Image = page;
					box.Size = page.Size;
					box.Location = new Point(8, top);
					form.Controls.Add(box);
					top += page.Height + 8;
				}
				form.ShowDialog();
			}
		}

		/// <summary>
		/// A picture drawn on the first page above the rows, as wide as the page at the most and half
		/// as high; null for none.
		/// </summary>
		public Image FirstPageImage
		{
			get { return m_firstPageImage; }
			set { m_firstPageImage = value; }
		}

		#region Event handlers
		private void ReportPreview_BeginPrint(object sender, PrintEventArgs e)
		{
			m_nextRow = 0;
		}

		private void ReportPreview_PrintPage(object sender, PrintPageEventArgs e)
		{
			e.HasMorePages = DrawPage(e.Graphics, e.MarginBounds);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Draws the next page within bounds; true while rows are left for another page.
		/// </summary>
		private bool DrawPage(Graphics g, RectangleF bounds)
		{
			float y = bounds.Top;
			g.DrawString(m_table.TableName, m_titleFont, Brushes.Black, bounds.Left, y);
			y += m_titleFont.GetHeight(g) + 2;
			g.DrawString(m_subtitle, m_bodyFont, Brushes.Black, bounds.Left, y);
			y += m_bodyFont.GetHeight(g) * 2;
			if (m_firstPageImage != null && m_nextRow == 0)
			{
				float scale = Math.Min(1f, Math.Min(bounds.Width / m_firstPageImage.Width, bounds.Height / 2 / m_firstPageImage.Height));
				g.DrawImage(m_firstPageImage, bounds.Left, y, m_firstPageImage.Width * scale, m_firstPageImage.Height * scale);
				y += m_firstPageImage.Height * scale + m_bodyFont.GetHeight(g);
			}

			float[] widths = ColumnWidths(g, bounds.Width);
			DrawRow(g, bounds.Left, y, widths, null);
			y += m_headerFont.GetHeight(g) + 4;
			g.DrawLine(Pens.Black, bounds.Left, y - 2, bounds.Right, y - 2);

			float lineHeight = m_bodyFont.GetHeight(g) + 2;
			while (m_nextRow < m_table.Rows.Count && y + lineHeight <= bounds.Bottom)
			{
				DrawRow(g, bounds.Left, y, widths, m_table.Rows[m_nextRow]);
				y += lineHeight;
				m_nextRow++;
			}
			return m_nextRow < m_table.Rows.Count;
		}

		/// <summary>
		/// Shares the page width among the columns by the widest text each holds; when they are too
		/// wide for the page, the widest column gives way and the others keep their texts whole.
		/// </summary>
		private float[] ColumnWidths(Graphics g, float pageWidth)
		{
			float[] widths = new float[m_table.Columns.Count];
			float total = 0;
			int widest = 0;
			for (int c = 0; c < widths.Length; c++)
			{
				widths[c] = g.MeasureString(m_table.Columns[c].ColumnName, m_headerFont).Width;
				foreach (DataRow row in m_table.Rows)
					widths[c] = Math.Max(widths[c], g.MeasureString(CellText(row, c), m_bodyFont).Width);
				widths[c] += 8;
				total += widths[c];
				if (widths[c] > widths[widest])
					widest = c;
			}
			if (total > pageWidth)
			{
				widths[widest] -= total - pageWidth;
				total = pageWidth;
			}
			for (int c = 0; c < widths.Length && total > 0; c++)
				widths[c] = widths[c] * pageWidth / total;
			return widths;
		}

		/// <summary>
		/// Draws a row, or the column names when row is null.
		/// </summary>
		private void DrawRow(Graphics g, float x, float y, float[] widths, DataRow row)
		{
			for (int c = 0; c < widths.Length; c++)
			{
				string text = row == null ? m_table.Columns[c].ColumnName : CellText(row, c);
				StringFormat format = new StringFormat();
				format.Trimming = StringTrimming.EllipsisCharacter;
				if (m_table.Columns[c].DataType == typeof(decimal))
					format.Alignment = StringAlignment.Far;
				g.DrawString(text, row == null ? m_headerFont : m_bodyFont, Brushes.Black,
					new RectangleF(x, y, widths[c] - 4, m_headerFont.GetHeight(g) + 2), format);
				x += widths[c];
			}
		}

		private string CellText(DataRow row, int column)
		{
			object value = row[column];
			if (value == DBNull.Value)
				return "";
			if (value is decimal)
				return ((decimal)value).ToString("N2");
			if (value is DateTime)
				return ((DateTime)value).ToShortDateString();
			return value.ToString();
		}
		#endregion
	}
}
