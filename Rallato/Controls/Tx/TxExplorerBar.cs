using System;
using System.Collections;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// The selected patient's treatment cases, each with its procedures, as a tree: the user selects
	/// a case or a procedure. Follows the patient's InfoChanged events.
	/// </summary>
	public class TxExplorerBar : UserControl
	{
		#region Private data
		private TreeView m_tree;
		private Patient m_selectedPatient = null;
		private TxCase m_currentCase = null;
		private EPelneroModule m_parentModule;
		/// <summary>
		/// Set while the tree is rebuilt, so the selections made meanwhile raise nothing.
		/// </summary>
		private bool m_loading = false;
		#endregion

		/// <summary>
		/// Raised after the user (or CurrentCase) selects a case or a procedure.
		/// </summary>
		public event AfterSelection_Changed AfterSelection_ChangedHandler;

		public TxExplorerBar()
		{
			m_tree = new TreeView();
			m_tree.Dock = DockStyle.Fill;
			m_tree.HideSelection = false;
			m_tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
			Controls.Add(m_tree);
		}

		#region Public properties
		/// <summary>
		/// The patient whose cases are shown; the bar follows its InfoChanged events.
		/// </summary>
		public Patient SelectedPatient
		{
			get { return m_selectedPatient; }
			set
			{
				if (m_selectedPatient != null)
					m_selectedPatient.InfoChangedEvent -= new InfoChanged(Patient_InfoChangedEvent);
				m_selectedPatient = value;
				if (m_selectedPatient != null)
					m_selectedPatient.InfoChangedEvent += new InfoChanged(Patient_InfoChangedEvent);
				LoadCases();
			}
		}

		/// <summary>
		/// The case of the selected node, null when none is selected. Setting it selects the case's node.
		/// </summary>
		public TxCase CurrentCase
		{
			get { return m_currentCase; }
			set
			{
				TreeNode node = value == null ? null : FindCaseNode(value.CaseId);
				if (node != null)
					m_tree.SelectedNode = node;
				else
				{
					m_tree.SelectedNode = null;
					m_currentCase = null;
				}
			}
		}

		/// <summary>
		/// The module that hosts the bar.
		/// </summary>
		public EPelneroModule ParentModule
		{
			get { return m_parentModule; }
			set { m_parentModule = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Stores the pre-treatment estimate status of the selected procedure in the database.
		/// </summary>
		public void SetSelectedPreAuthStatuses(EPreAuthStatus status)
		{
			TreeNode node = m_tree.SelectedNode;
			ProcedureContainer procedure = node == null ? null : node.Tag as ProcedureContainer;
			if (procedure == null)
				return;
			GuesProcedureRecord record = new GuesProcedureRecord();
			if (!record.Load(procedure.ProcedureId))
				return;
			record.AuthStatus = status;
			if (record.Save())
				node.Text = ProcedureText(procedure, status);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Rebuilds the tree from the patient's cases and selects the case selected before, if it is
		/// still there.
		/// </summary>
		private void LoadCases()
		{
			int currentCaseId = m_currentCase == null ? 0 : m_currentCase.CaseId;
			m_loading = true;
			m_tree.BeginUpdate();
			m_tree.Nodes.Clear();
			if (m_selectedPatient != null && m_selectedPatient.IsValidPatient)
			{
				foreach (TxCase txCase in m_selectedPatient.Progress.TreatmentCases.AllCases)
				{
					TreeNode caseNode = new TreeNode("Case " + txCase.CaseId.ToString() + ": " + txCase.Description);
					caseNode.Tag = txCase;
					Hashtable statuses = new Hashtable();
					foreach (GuesProcedureRecord rec in GuesProcedureRecord.GetProceduresByCaseId(null, m_selectedPatient.PatientId, txCase.CaseId))
						statuses[rec.ProcedureId] = rec.AuthStatus;
					foreach (ProcedureContainer procedure in txCase.Procedures)
					{
						object status = statuses[procedure.ProcedureId];
						TreeNode procNode = new TreeNode(ProcedureText(procedure, status == null ? EPreAuthStatus.Unset : (EPreAuthStatus)status));
						procNode.Tag = procedure;
						caseNode.Nodes.Add(procNode);
					}
					m_tree.Nodes.Add(caseNode);
				}
				m_tree.ExpandAll();
			}
			m_tree.EndUpdate();
			m_loading = false;

			TreeNode selected = FindCaseNode(currentCaseId);
			if (selected != null)
				m_tree.SelectedNode = selected;
			else if (m_currentCase != null)
			{
				m_currentCase = null;
				OnAfterSelectionChanged(new TxSelectionEventArgs(false, true));
			}
		}

		private TreeNode FindCaseNode(int caseId)
		{
			foreach (TreeNode node in m_tree.Nodes)
			{
				if (((TxCase)node.Tag).CaseId == caseId)
					return node;
			}
			return null;
		}

		/// <summary>
		/// Code, description and tooth of a procedure, and its pre-treatment estimate status when set.
		/// </summary>
		private static string ProcedureText(ProcedureContainer procedure, EPreAuthStatus status)
		{
			string text = procedure.ProcedureCode.ADACode + " " + procedure.ProcedureCode.Description;
			if (procedure.RangeStart != ERallatoToothNumber.NotSet)
				text += " #" + ((int)procedure.RangeStart).ToString();
			if (status != EPreAuthStatus.Unset)
				text += " (pre-treatment estimate " + Enum.GetName(typeof(EPreAuthStatus), status).ToLower() + ")";
			return text;
		}

		private void OnAfterSelectionChanged(TxSelectionEventArgs e)
		{
			if (AfterSelection_ChangedHandler != null)
				AfterSelection_ChangedHandler(this, e);
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (m_loading || e.Node == null)
				return;
			TreeNode caseNode = e.Node.Parent == null ? e.Node : e.Node.Parent;
			TxCase txCase = (TxCase)caseNode.Tag;
			bool newCase = txCase != m_currentCase;
			m_currentCase = txCase;
			OnAfterSelectionChanged(new TxSelectionEventArgs(e.Node.Tag is ProcedureContainer, newCase));
		}

		private void Patient_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			LoadCases();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_selectedPatient != null)
				m_selectedPatient.InfoChangedEvent -= new InfoChanged(Patient_InfoChangedEvent);
			base.Dispose(disposing);
		}
	}
}
