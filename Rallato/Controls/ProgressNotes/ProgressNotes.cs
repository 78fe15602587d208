using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Rallato.Chart;
using Rallato.Chart.Engine2D;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.Referral;
using Rallato.RptArchitect.TxPlanner;
using Rallato.Shared.Nondb;

namespace Rallato.Controls.ProgressNotes
{
	/// <summary>
	/// The progress notes pane: the selected patient's procedures, conditions, clinical notes, perio
	/// exams and, when ShowReferrals is on, referrals, one row each, as far as Filter passes them,
	/// ordered by date (undated planned procedures last).
	/// </summary>
	public class ProgressNotes : UserControl
	{
		/// <summary>
		/// The window that hosts the pane.
		/// </summary>
		public enum EProgressFlavor
		{
			Chart,
			ProcedureNotes,
			TxPres
		}

		public delegate void ShowReferralState(bool showReferrals, ProgressNotes sender);
		public delegate void CheckForTPProcedure(bool procedureChanged, ProgressNotes sender);

		/// <summary>
		/// Raised when ShowReferrals changes.
		/// </summary>
		public event ShowReferralState ShowReferralStateChanged;
		/// <summary>
		/// Raised when a treatment plan procedure of the patient is added, changed or removed.
		/// </summary>
		public event CheckForTPProcedure CheckForTPProcedureChanged;

		#region Private data
		private static readonly string[] COLUMNS = new string[] { "Date", "Type", "Tooth", "Surface", "Code", "Description", "Provider" };

		private ListView m_list = null;
		private ToolStripMenuItem m_showReferralsItem = null;
		private Patient m_selectedPatient = null;
		private ProgressFilter m_filter = null;
		private Provider m_useProvider = null;
		private EProgressFlavor m_flavor = EProgressFlavor.Chart;
		private object m_dataSource = null;
		private bool m_showReferrals = false;
		private IChartEngine m_graphicChart = null;
		#endregion

		public ProgressNotes()
		{
			m_list = new ListView();
			m_list.Dock = DockStyle.Fill;
			m_list.View = View.Details;
			m_list.FullRowSelect = true;
			m_list.HideSelection = false;
			int[] widths = new int[] { 80, 100, 50, 60, 60, 260, 60 };
			for (int i = 0; i < COLUMNS.Length; i++)
				m_list.Columns.Add(COLUMNS[i], widths[i]);
			ContextMenuStrip menu = new ContextMenuStrip();
			m_showReferralsItem = new ToolStripMenuItem("Show Referrals");
			m_showReferralsItem.Click += new EventHandler(ShowReferralsItem_Click);
			menu.Items.Add(m_showReferralsItem);
			m_list.ContextMenuStrip = menu;
			Controls.Add(m_list);
		}

		#region Public properties
		/// <summary>
		/// The patient whose progress is shown; a new one gets a new Filter showing everything.
		/// </summary>
		public Patient SelectedPatient
		{
			get { return m_selectedPatient; }
			set
			{
				if (m_selectedPatient != null)
					m_selectedPatient.Progress.Items.InfoChangedEvent -= new InfoChanged(Items_InfoChangedEvent);
				if (m_filter != null)
					m_filter.FilterModifiedEvent -= new FilterModified(Filter_FilterModifiedEvent);
				m_selectedPatient = value;
				m_filter = null;
				if (m_selectedPatient != null)
				{
					m_filter = new ProgressFilter(m_selectedPatient.Progress.Items);
					m_filter.FilterModifiedEvent += new FilterModified(Filter_FilterModifiedEvent);
					m_selectedPatient.Progress.Items.InfoChangedEvent += new InfoChanged(Items_InfoChangedEvent);
				}
				Populate();
			}
		}

		/// <summary>
		/// The filter of the rows; null until a patient is set.
		/// </summary>
		public ProgressFilter Filter
		{
			get { return m_filter; }
		}

		/// <summary>
		/// The provider the hosting window works as.
		/// </summary>
		public Provider UseProvider
		{
			get { return m_useProvider; }
			set { m_useProvider = value; }
		}

		public EProgressFlavor Flavor
		{
			get { return m_flavor; }
			set { m_flavor = value; }
		}

		/// <summary>
		/// A list of progress items shown instead of the filtered ones; null shows the filtered ones.
		/// </summary>
		public object DataSource
		{
			get { return m_dataSource; }
			set { m_dataSource = value; Populate(); }
		}

		public bool ShowReferrals
		{
			get { return m_showReferrals; }
			set
			{
				if (m_showReferrals == value)
					return;
				m_showReferrals = value;
				m_showReferralsItem.Checked = value;
				Populate();
				if (ShowReferralStateChanged != null)
					ShowReferralStateChanged(value, this);
			}
		}

		/// <summary>
		/// The graphic chart of the hosting window, whose teeth Print draws at its size; null prints
		/// the rows alone.
		/// </summary>
		public IChartEngine GraphicChart
		{
			get { return m_graphicChart; }
			set { m_graphicChart = value; }
		}
		#endregion

		#region Public methods
		public void ClearSelections()
		{
			m_list.SelectedItems.Clear();
		}

		/// <summary>
		/// Asks the first and last day of the notes shown and sets them on the filter.
		/// </summary>
		public void SetDateRange()
		{
			if (m_filter == null)
				return;
			using (Form dialog = new Form())
			{
				dialog.Text = "View Progress Notes by Date";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new Size(250, 105);
				DateTimePicker fromPicker = AddDatePicker(dialog, "From:", 10, m_filter.FromDate == DateTime.MinValue ? DateTime.Today : m_filter.FromDate);
				DateTimePicker toPicker = AddDatePicker(dialog, "To:", 40, m_filter.ToDate == DateTime.MaxValue ? DateTime.Today : m_filter.ToDate);
				Button okButton = new Button();
				okButton.Text = "OK";
				okButton.DialogResult = DialogResult.OK;
				okButton.Location = new Point(80, 72);
				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;
				cancelButton.Location = new Point(165, 72);
				dialog.Controls.Add(okButton);
				dialog.Controls.Add(cancelButton);
				dialog.AcceptButton = okButton;
				dialog.CancelButton = cancelButton;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				m_filter.FromDate = fromPicker.Value.Date;
				m_filter.ToDate = toPicker.Value.Date;
			}
		}

		/// <summary>
		/// The column names, then the rows, one line each, the cells separated by tabs.
		/// </summary>
		public string GetTabDelimitedTextVersion()
		{
			StringBuilder text = new StringBuilder();
			text.Append(string.Join("\t", COLUMNS)).Append("\r\n");
			foreach (ListViewItem row in m_list.Items)
				text.Append(string.Join("\t", Cells(row))).Append("\r\n");
			return text.ToString();
		}

		/// <summary>
		/// Shows the rows in a print preview, from which the user prints them (on the printer the
		/// chart's printer setup chose). The first page holds the graphic chart with the chart's
		/// notation strokes (one a line, "x,y,x,y,...") drawn over it.
		/// </summary>
		public void Print(byte[] strokes)
		{
			DataTable table = new DataTable("Progress Notes");
			foreach (string column in COLUMNS)
				table.Columns.Add(column);
			foreach (ListViewItem row in m_list.Items)
				table.Rows.Add(Cells(row));
			ReportPreview preview = new ReportPreview(table, m_selectedPatient.Name_LFMP + "   " + DateTime.Today.ToShortDateString());
			int printerIndex = RegFuncs.GetAppSettingsInt("Chart", "PrinterIndex", -1);
			if (printerIndex >= 0 && printerIndex < PrinterSettings.InstalledPrinters.Count)
				preview.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[printerIndex];
			if (m_graphicChart != null)
				preview.FirstPageImage = ChartImage(strokes);
			preview.ShowPreview();
		}
		#endregion

		#region Event handlers
		private void Filter_FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
		{
			Populate();
		}

		private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			if (e.Reason != EInfoChangedReason.SpecificDataModified || e.ModifiedObjects == null || CheckForTPProcedureChanged == null)
				return;
			foreach (object item in e.ModifiedObjects)
			{
				ProcedureContainer pc = item as ProcedureContainer;
				if (pc != null && pc.IsTreatementPlanned)
				{
					CheckForTPProcedureChanged(true, this);
					return;
				}
			}
		}

		private void ShowReferralsItem_Click(object sender, EventArgs e)
		{
			ShowReferrals = !ShowReferrals;
		}
		#endregion

		#region Rows
		/// <summary>
		/// A row's date (for ordering) and cells.
		/// </summary>
		private class Row
		{
			public DateTime Date;
			public int Order;
			public string[] Cells;
		}

		private class RowComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				Row a = (Row)x;
				Row b = (Row)y;
				int result = SortDate(a.Date).CompareTo(SortDate(b.Date));
				return result != 0 ? result : a.Order.CompareTo(b.Order);
			}

			private static DateTime SortDate(DateTime date)
			{
				return date == DateTime.MinValue ? DateTime.MaxValue : date;
			}
		}

		private void Populate()
		{
			ArrayList rows = new ArrayList();
			IList items = m_dataSource as IList;
			if (items == null && m_filter != null)
				items = m_filter.FilteredData;
			if (items != null)
			{
				foreach (IProgressItemContainer item in items)
					rows.Add(NewRow(rows.Count, item.Date, ItemType(item), Teeth(item), Surface(item), Code(item), item.Note, item.ProviderId));
			}
			if (m_showReferrals && m_selectedPatient != null && m_selectedPatient.PatientId != 0)
				AddReferralRows(rows);
			rows.Sort(new RowComparer());
			m_list.BeginUpdate();
			m_list.Items.Clear();
			foreach (Row row in rows)
				m_list.Items.Add(new ListViewItem(row.Cells));
			m_list.EndUpdate();
		}

		private void AddReferralRows(ArrayList rows)
		{
			EProviderReferralType[] types = new EProviderReferralType[] { EProviderReferralType.By, EProviderReferralType.To };
			foreach (EProviderReferralType type in types)
			{
				foreach (ReferralActsRecord referral in ReferralActsRecord.LoadAllReferralForPatientByType(null, m_selectedPatient.PatientId, type))
				{
					if (m_filter != null && (referral.Date.Date < m_filter.FromDate.Date || (m_filter.ToDate != DateTime.MaxValue && referral.Date.Date > m_filter.ToDate.Date)))
						continue;
					string name = referral.ReferralLastName + ", " + referral.ReferralFirstName;
					string description = (type == EProviderReferralType.By ? "Referred by " : "Referred to ") + name;
					rows.Add(NewRow(rows.Count, referral.Date, "Referral", "", "", "", description, ""));
				}
			}
		}

		/// <summary>
		/// A row of the date and the other cells in column order.
		/// </summary>
		private static Row NewRow(int order, DateTime date, params string[] cells)
		{
			Row row = new Row();
			row.Date = date;
			row.Order = order;
			row.Cells = new string[COLUMNS.Length];
			row.Cells[0] = date == DateTime.MinValue ? "" : date.ToShortDateString();
			for (int i = 1; i < row.Cells.Length; i++)
				row.Cells[i] = cells[i - 1] == null ? "" : cells[i - 1];
			return row;
		}

		/// <summary>
		/// The teeth of the graphic chart as the 2D chart draws them, at its size, with the strokes
		/// drawn over them.
		/// </summary>
		private Bitmap ChartImage(byte[] strokes)
		{
			Control chart = (Control)m_graphicChart;
			Bitmap image = new Bitmap(Math.Max(1, chart.Width), Math.Max(1, chart.Height));
			using (Rallato2DTeethControl teeth = new Rallato2DTeethControl())
			{
				teeth.Size = image.Size;
				teeth.Mouth = m_graphicChart.Mouth;
				teeth.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
				teeth.Mouth = null;
			}
			using (Graphics g = Graphics.FromImage(image))
			using (Pen pen = new Pen(Color.Red, 2f))
			{
				foreach (string line in Encoding.ASCII.GetString(strokes == null ? new byte[0] : strokes).Split('\n'))
				{
					string[] values = line.Split(',');
					Point[] points = new Point[values.Length / 2];
					for (int i = 0; i < points.Length; i++)
						points[i] = new Point(int.Parse(values[2 * i], CultureInfo.InvariantCulture), int.Parse(values[2 * i + 1], CultureInfo.InvariantCulture));
					if (points.Length > 1)
						g.DrawLines(pen, points);
					else if (points.Length == 1)
						g.FillRectangle(Brushes.Red, points[0].X - 1, points[0].Y - 1, 2, 2);
				}
			}
			return image;
		}

		private static string[] Cells(ListViewItem item)
		{
			string[] cells = new string[COLUMNS.Length];
			for (int i = 0; i < cells.Length; i++)
				cells[i] = i < item.SubItems.Count ? item.SubItems[i].Text : "";
			return cells;
		}

		private static string ItemType(IProgressItemContainer item)
		{
			if (item is ClinicalNoteContainer)
				return "Clinical note";
			if (item is PerioExamContainer)
				return "Perio exam";
			ProcedureContainer pc = item as ProcedureContainer;
			if (pc == null)
				return "Note";
			if (pc.IsInvalidated)
				return "Invalid";
			if (pc.ProcedureCode.DiagnosisCode != 0)
				return "Condition";
			if (pc.IsTreatementPlanned)
				return "Treatment plan";
			switch (pc.ChartStatus)
			{
				case EChartStatus.Existing: return "Existing";
				case EChartStatus.ExistingOther: return "Existing other";
				case EChartStatus.Completed: return "Completed";
				default: return "Procedure";
			}
		}

		private static string Teeth(IProgressItemContainer item)
		{
			ProcedureContainer pc = item as ProcedureContainer;
			if (pc == null)
				return "";
			ERallatoToothNumber[] teeth = pc.AffectedTeeth;
			if (teeth.Length == 0)
				return "";
			string first = MouthFilter.GetToothString(teeth[0]);
			return teeth.Length == 1 ? first : first + "-" + MouthFilter.GetToothString(teeth[teeth.Length - 1]);
		}

		private static string Surface(IProgressItemContainer item)
		{
			ProcedureContainer pc = item as ProcedureContainer;
			return pc == null ? "" : pc.Surface;
		}

		private static string Code(IProgressItemContainer item)
		{
			ProcedureContainer pc = item as ProcedureContainer;
			return pc == null ? "" : pc.ProcedureCode.ADACode;
		}

		private static DateTimePicker AddDatePicker(Form dialog, string caption, int top, DateTime value)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(10, top + 3);
			label.AutoSize = true;
			DateTimePicker picker = new DateTimePicker();
			picker.Format = DateTimePickerFormat.Short;
			picker.Location = new Point(60, top);
			picker.Width = 180;
			picker.Value = value;
			dialog.Controls.Add(label);
			dialog.Controls.Add(picker);
			return picker;
		}
		#endregion
	}
}
