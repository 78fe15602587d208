/*
 * Lets the user pick procedure codes from a text box above a list view filled from
 * RallatoSysCache.ProcedureCodes. Each change to the typed text refills the list with the codes
 * that start with it. Enter in either control, or a double click, raises ProcessProceduresEvent
 * with the chosen codes. The list is first filled when the handle is created, and it is refilled
 * whenever the cache raises InfoChangedEvent.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.PORep;

namespace Rallato.Controls.ProcCodeList
{
	/// <summary>
	/// The procedure codes to pick from (the ProcedureCodes cache): typing narrows the list to the
	/// codes that start with the text; a double click or Enter charts the selected codes.
	/// </summary>
	public class ProcCodeList : UserControl
	{
		#region Fields
		private TextBox m_codeBox;
		private ListView m_list;
		/// <summary>
		/// Set once the cache handler is attached, so it is attached and removed only once.
		/// </summary>
		private bool m_loaded = false;
		#endregion

		/// <summary>The user picked codes to chart.</summary>
		public event ProcessProcedures ProcessProceduresEvent;

		public ProcCodeList()
		{
			m_codeBox = new TextBox();
			m_codeBox.Dock = DockStyle.Top;
			m_codeBox.TextChanged += new EventHandler(CodeBox_TextChanged);
			m_codeBox.KeyDown += new KeyEventHandler(Control_KeyDown);

			m_list = new ListView();
			m_list.Dock = DockStyle.Fill;
			m_list.View = View.Details;
			m_list.FullRowSelect = true;
			m_list.HideSelection = false;
			m_list.Columns.Add("Code", 60, HorizontalAlignment.Left);
			m_list.Columns.Add("Description", 220, HorizontalAlignment.Left);
			m_list.DoubleClick += new EventHandler(List_DoubleClick);
			m_list.KeyDown += new KeyEventHandler(Control_KeyDown);

			// The box is added last so it docks to the top first, and the list then fills the
			// space left below it.
			Controls.Add(m_list);
			Controls.Add(m_codeBox);
			Size = new Size(300, 300);
		}

		#region Public methods
		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void DeselectAll()
		{
			m_list.SelectedItems.Clear();
		}
		#endregion

		#region Protected methods
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Skipped in design mode so the designer never reads the cache. The flag stops a
			// recreated handle from subscribing twice.
			if (!m_loaded && !DesignMode)
			{
				m_loaded = true;
				RallatoSysCache.ProcedureCodes.InfoChangedEvent += new InfoChanged(ProcedureCodes_InfoChangedEvent);
				Populate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Detaches from the cache only if OnHandleCreated attached, so the cache keeps no
			// reference to a disposed control.
			if (disposing && m_loaded)
				RallatoSysCache.ProcedureCodes.InfoChangedEvent -= new InfoChanged(ProcedureCodes_InfoChangedEvent);
			base.Dispose(disposing);
		}
		#endregion

		#region Private methods
		private void Populate()
		{
			string start = m_codeBox.Text.Trim();
			m_list.BeginUpdate();
			m_list.Items.Clear();
			foreach (ProcedureCodeRecord code in RallatoSysCache.ProcedureCodes.AllSortedByADA)
			{
				// An empty text shows every code. The match ignores case, so "d01" keeps "D0120".
				if (start.Length == 0 || code.ADACode.StartsWith(start, StringComparison.OrdinalIgnoreCase))
					m_list.Items.Add(new ListViewItem(new string[] { code.ADACode, code.Description }));
			}
			m_list.EndUpdate();
		}

		/// <summary>
		/// Raises ProcessProceduresEvent with the selected codes, or the typed code when none is selected.
		/// </summary>
		private void SubmitSelection()
		{
			ArrayList codes = new ArrayList();
			foreach (ListViewItem item in m_list.SelectedItems)
				codes.Add(item.Text);
			if (codes.Count == 0 && m_codeBox.Text.Trim().Length > 0)
				codes.Add(m_codeBox.Text.Trim());
			if (codes.Count > 0 && ProcessProceduresEvent != null)
				ProcessProceduresEvent(this, (string[])codes.ToArray(typeof(string)));
		}
		#endregion

		#region Event handlers
		private void CodeBox_TextChanged(object sender, EventArgs e)
		{
			Populate();
		}

		private void Control_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				SubmitSelection();
				// Marks the key as handled.
				e.Handled = true;
			}
		}

		private void List_DoubleClick(object sender, EventArgs e)
		{
			SubmitSelection();
		}

		private void ProcedureCodes_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			Populate();
		}
		#endregion
	}
}
