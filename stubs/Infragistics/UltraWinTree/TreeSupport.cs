// Stands in for the Infragistics UltraTree helpers: Override, ColumnSettings, UltraTreeColumnSet, SelectedNodesCollection, SelectEventArgs, enums.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinTree
{
	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

	/// <summary>The sorting and selection settings of a tree.</summary>
	public class TreeOverride
	{
		private UltraTree m_Tree;
		private IComparer m_SortComparer;
		private SelectType m_SelectionType = SelectType.Single;
		private SortType m_Sort = SortType.None;

		internal TreeOverride(UltraTree tree)
		{
			m_Tree = tree;
		}

		public IComparer SortComparer { get { return m_SortComparer; } set { m_SortComparer = value; } }
		public SelectType SelectionType { get { return m_SelectionType; } set { m_SelectionType = value; } }
		public SortType Sort { get { return m_Sort; } set { m_Sort = value; m_Tree.RefreshSort(0); } }
	}

	/// <summary>The column settings of a tree.</summary>
	public class TreeColumnSettings
	{
		private UltraTreeColumnSet m_RootColumnSet;

		public UltraTreeColumnSet RootColumnSet { get { return m_RootColumnSet; } set { m_RootColumnSet = value; } }
	}

	/// <summary>A set of columns; the tree shows node text only.</summary>
	public class UltraTreeColumnSet
	{
	}

	/// <summary>The selected nodes (a tree selects one at a time).</summary>
	public class SelectedNodesCollection : IEnumerable
	{
		private UltraTree m_Tree;
		private ArrayList m_Nodes = new ArrayList();

		internal SelectedNodesCollection(UltraTree tree, UltraTreeNode node)
		{
			m_Tree = tree;
			if (node != null)
				m_Nodes.Add(node);
		}

		public int Count { get { return m_Nodes.Count; } }
		public UltraTreeNode this[int index] { get { return (UltraTreeNode)m_Nodes[index]; } }

		/// <summary>Clears the tree's selection.</summary>
		public void Clear()
		{
			m_Nodes.Clear();
			m_Tree.SelectedNode = null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Nodes.GetEnumerator();
		}
	}

	/// <summary>The nodes just selected.</summary>
	public class SelectEventArgs : EventArgs
	{
		private SelectedNodesCollection m_NewSelections;

		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			m_NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get { return m_NewSelections; } }
	}

	/// <summary>How many nodes may be selected.</summary>
	public enum SelectType
	{
		Default,
		None,
		Single
	}

	/// <summary>The order of sorted nodes.</summary>
	public enum SortType
	{
		None,
		Ascending,
		Descending
	}
}
