// Stands in for the Infragistics UltraTreeNode: a keyed node of an UltraTree.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A tree node with a key, whose Parent is an UltraTreeNode.
	/// </summary>
	public class UltraTreeNode : TreeNode
	{
		public UltraTreeNode(string key, string text) : base(text)
		{
			Name = key;
		}

		public string Key { get { return Name; } }
		public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }

		/// <summary>Whether the node is the tree's selected node.</summary>
		public bool Selected
		{
			get { return TreeView != null && TreeView.SelectedNode == this; }
			set
			{
				if (TreeView == null)
					return;
				if (value)
					TreeView.SelectedNode = this;
				else if (TreeView.SelectedNode == this)
				{
					// A TreeView raises no AfterSelect when its selection is cleared; the tree does.
					TreeView.SelectedNode = null;
					((UltraTree)TreeView).OnSelectionCleared();
				}
			}
		}

		public bool Expanded
		{
			get { return IsExpanded; }
			set
			{
				if (value)
					Expand();
				else
					Collapse();
			}
		}

		/// <summary>Takes the node out of its tree.</summary>
		public void Dispose()
		{
			if (TreeView != null)
				Remove();
		}
	}
}
