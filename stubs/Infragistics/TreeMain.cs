// Stand-in for the Infragistics Windows Forms controls (no registry serves them): hiding a tree
// node. A Windows Forms tree node cannot be hidden, so a hidden node is taken out of its parent's
// nodes and put back at its place when shown again.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTreeNode
	{
		private TreeNodeCollection hiddenFrom;
		private int hiddenIndex;

		public bool Visible
		{
			get { return hiddenFrom == null; }
			set
			{
				if (value == Visible) return;
				if (!value)
				{
					TreeNodeCollection owner = node.Parent != null ? node.Parent.Nodes : (node.TreeView != null ? node.TreeView.Nodes : null);
					if (owner == null) return;
					hiddenIndex = owner.IndexOf(node);
					hiddenFrom = owner;
					node.Remove();
				}
				else
				{
					hiddenFrom.Insert(System.Math.Min(hiddenIndex, hiddenFrom.Count), node);
					hiddenFrom = null;
				}
			}
		}
	}
}
