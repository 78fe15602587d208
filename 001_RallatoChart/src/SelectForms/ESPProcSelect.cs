/*
 * Lets the user change how a surface restoration charted on one tooth is painted.
 * EditSurfaceRestoration gathers the patient's matching procedures on that tooth and shows them in
 * a modal dialog. On OK, it writes the typed surfaces and the checked pit and cusp flags to the
 * chosen procedure's record, then rereads the progress items. The combo lists the procedures in
 * the same order as m_procedures, so a combo index picks the procedure. The check list mirrors
 * FLAGS by index in the same way.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Edits how a surface restoration charted on a tooth is painted: its surfaces and the pits
	/// and cusps it covers.
	/// </summary>
	public class ESPProcSelect : Form
	{
		#region Fields
		/// <summary>
		/// This order fixes both the check list's items and the bit each item stands for.
		/// CheckedFlags and ProcCombo_SelectedIndexChanged both map item i to FLAGS[i].
		/// </summary>
		private static readonly SurfaceRestorationFlags[] FLAGS = new SurfaceRestorationFlags[] {
			SurfaceRestorationFlags.MesialPit, SurfaceRestorationFlags.DistalPit,
			SurfaceRestorationFlags.MesiobuccalCusp, SurfaceRestorationFlags.MesiolingualCusp,
			SurfaceRestorationFlags.DistobuccalCusp, SurfaceRestorationFlags.DistolingualCusp,
			SurfaceRestorationFlags.MesiobuccalPit, SurfaceRestorationFlags.MesiolingualPit,
			SurfaceRestorationFlags.DistobuccalPit, SurfaceRestorationFlags.DistolingualPit };
		private ComboBox m_procCombo;
		private TextBox m_surfaceBox;
		private CheckedListBox m_flagList;
		private ProcedureContainer[] m_procedures;
		#endregion

		private ESPProcSelect(ProcedureContainer[] procedures, string toothText)
		{
			m_procedures = procedures;
			Text = "Surface Restoration - Tooth " + toothText;
			ClientSize = new Size(330, 330);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			m_procCombo = new ComboBox();
			m_procCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_procCombo.Bounds = new Rectangle(10, 10, 310, 22);
			m_procCombo.SelectedIndexChanged += new EventHandler(ProcCombo_SelectedIndexChanged);
			Label surfaceLabel = new Label();
			surfaceLabel.Text = "Surfaces (as MO,DL):";
			surfaceLabel.Bounds = new Rectangle(10, 42, 150, 18);
			m_surfaceBox = new TextBox();
			m_surfaceBox.Bounds = new Rectangle(160, 40, 160, 22);
			m_flagList = new CheckedListBox();
			m_flagList.CheckOnClick = true;
			m_flagList.Bounds = new Rectangle(10, 70, 310, 215);
			foreach (SurfaceRestorationFlags flag in FLAGS)
				m_flagList.Items.Add(flag.ToString());
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Bounds = new Rectangle(160, 295, 75, 25);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Bounds = new Rectangle(245, 295, 75, 25);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { m_procCombo, surfaceLabel, m_surfaceBox, m_flagList, okButton, cancelButton });

			foreach (ProcedureContainer procedure in procedures)
				m_procCombo.Items.Add(procedure.ProcedureCode.ADACode + "  " + procedure.ProcedureCode.Description
					+ "  " + procedure.Date.ToShortDateString());
			// Setting index 0 raises SelectedIndexChanged, which loads the first procedure's
			// surfaces and flags into the controls. At least one procedure is always passed,
			// because EditSurfaceRestoration returns before building the form when none is found.
			m_procCombo.SelectedIndex = 0;
		}

		#region Public methods
		/// <summary>
		/// Lets the user edit the paint of a surface restoration charted on the tooth, and stores it.
		/// </summary>
		public static void EditSurfaceRestoration(Patient patient, ERallatoToothNumber tooth)
		{
			ArrayList found = new ArrayList();
			foreach (ProcedureContainer procedure in patient.Progress.Items.Procedures)
			{
				// Invalidated procedures are skipped. A procedure is kept only if its code paints
				// as a surface restoration and its affected teeth include this tooth.
				if (!procedure.IsInvalidated && procedure.ProcedureCode.PaintId == EPaintType.SurfaceRestoration
					&& Array.IndexOf(procedure.AffectedTeeth, tooth) >= 0)
					found.Add(procedure);
			}
			string toothText = MouthFilter.GetToothString(tooth);
			if (found.Count == 0)
			{
				MessageBox.Show("No surface restoration is charted on tooth " + toothText + ".", "Surface Restoration",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			using (ESPProcSelect form = new ESPProcSelect((ProcedureContainer[])found.ToArray(typeof(ProcedureContainer)), toothText))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				ProcedureContainer procedure = form.SelectedProcedure;
				ProcedureRecord record = new ProcedureRecord(procedure.ProcedureId);
				// Surfaces are stored trimmed and upper-cased, so " mo,dl " becomes "MO,DL". The
				// text is not parsed or checked further.
				record.Surface = form.m_surfaceBox.Text.Trim().ToUpper();
				// CheckedFlags is built up from None, so the saved value holds only the checked
				// bits. For example, ticking MesialPit and DistalPit saves exactly those two.
				record.SurfaceFlags = form.CheckedFlags;
				// Reading the items again rebuilds the chart's mouth, which passes over a modified
				// tooth procedure.
				if (record.Update())
					patient.Progress.Items.Refresh();
			}
		}
		#endregion

		#region Private methods
		private ProcedureContainer SelectedProcedure
		{
			get { return m_procedures[m_procCombo.SelectedIndex]; }
		}

		private SurfaceRestorationFlags CheckedFlags
		{
			get
			{
				SurfaceRestorationFlags flags = SurfaceRestorationFlags.None;
				for (int i = 0; i < FLAGS.Length; i++)
				{
					// Each checked item i adds its bit FLAGS[i] by OR.
					if (m_flagList.GetItemChecked(i))
						flags |= FLAGS[i];
				}
				return flags;
			}
		}
		#endregion

		#region Event handlers
		private void ProcCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_surfaceBox.Text = SelectedProcedure.Surface;
			for (int i = 0; i < FLAGS.Length; i++)
				m_flagList.SetItemChecked(i, (SelectedProcedure.SurfaceRestorationCustomizationFlags & FLAGS[i]) != 0);
		}
		#endregion
	}
}
