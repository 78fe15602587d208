// Stands in for the Infragistics UltraTree: a tree of keyed nodes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A WinForms tree view of UltraTreeNodes, sorted by Override.SortComparer when one is set.
	/// </summary>
	public class UltraTree : TreeView, ISupportInitialize
	{
		private TreeOverride m_Override;
		private TreeColumnSettings m_ColumnSettings = new TreeColumnSettings();

		public UltraTree()
		{
			m_Override = new TreeOverride(this);
		}

		/// <summary>Raised after the user or code selects a node.</summary>
		public new event AfterNodeSelectEventHandler AfterSelect;

		public TreeOverride Override { get { return m_Override; } }
		public TreeColumnSettings ColumnSettings { get { return m_ColumnSettings; } }

		/// <summary>The selected node, as a collection.</summary>
		public SelectedNodesCollection SelectedNodes
		{
			get { return new SelectedNodesCollection(this, SelectedNode as UltraTreeNode); }
		}

		/// <summary>Sorts the nodes of one collection.</summary>
		public void RefreshSort(TreeNodeCollection nodes)
		{
			SortNodes(nodes, false);
		}

		/// <summary>Sorts every collection of nodes at a level (0 = the roots).</summary>
		public void RefreshSort(int level)
		{
			SortLevel(Nodes, level);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#region Internal
		private void SortLevel(TreeNodeCollection nodes, int level)
		{
			if (level == 0)
			{
				SortNodes(nodes, false);
				return;
			}
			foreach (TreeNode node in nodes)
				SortLevel(node.Nodes, level - 1);
		}

		/// <summary>Puts the nodes of a collection in order, keeping selection and expansion.</summary>
		private void SortNodes(TreeNodeCollection nodes, bool deep)
		{
			if (m_Override.SortComparer == null || m_Override.Sort == SortType.None || nodes.Count < 2)
				return;
			TreeNode[] sorted = new TreeNode[nodes.Count];
			nodes.CopyTo(sorted, 0);
			Array.Sort(sorted, new NodeComparer(m_Override));
			TreeNode selected = SelectedNode;
			BeginUpdate();
			try
			{
				for (int i = 0; i < sorted.Length; i++)
				{
					if (nodes[i] == sorted[i])
						continue;
					bool expanded = sorted[i].IsExpanded;
					nodes.Remove(sorted[i]);
					nodes.Insert(i, sorted[i]);
					if (expanded)
						sorted[i].Expand();
				}
				if (selected != null && SelectedNode != selected)
					SelectedNode = selected;
			}
			finally
			{
				EndUpdate();
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (AfterSelect != null)
				AfterSelect(this, new SelectEventArgs(new SelectedNodesCollection(this, e.Node as UltraTreeNode)));
		}

		/// <summary>Raises AfterSelect with no node selected.</summary>
		internal void OnSelectionCleared()
		{
			OnAfterSelect(new TreeViewEventArgs(null));
		}

		/// <summary>Compares nodes with the set comparer, reversed for a descending sort.</summary>
		private class NodeComparer : IComparer
		{
			private TreeOverride m_Override;

			public NodeComparer(TreeOverride treeOverride)
			{
				m_Override = treeOverride;
			}

			public int Compare(object x, object y)
			{
				int result = m_Override.SortComparer.Compare(x, y);
				return m_Override.Sort == SortType.Descending ? -result : result;
			}
		}
		#endregion
	}
}
