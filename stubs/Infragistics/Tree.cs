// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tree, a
// Windows Forms TreeView whose nodes carry keys. Selecting a node with the mouse or keyboard raises
// BeforeSelect (cancellable) and AfterSelect; selecting it from code does neither.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

	public class BeforeSelectEventArgs : System.ComponentModel.CancelEventArgs
	{
		public BeforeSelectEventArgs(SelectedNodesCollection newSelections_) { NewSelections = newSelections_; }
		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections_) { NewSelections = newSelections_; }
		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class UltraTreeNode
	{
		internal TreeNode node;

		public UltraTreeNode(string key_, string text_)
		{
			node = new TreeNode(text_) { Name = key_, Tag = this };
			Nodes = new TreeNodesCollection(node.Nodes);
		}

		public string Key { get { return node.Name; } }

		public string Text
		{
			get { return node.Text; }
			set { node.Text = value; }
		}

		public TreeNodesCollection Nodes { get; private set; }

		public UltraTreeNode Parent { get { return node.Parent == null ? null : (UltraTreeNode)node.Parent.Tag; } }

		public bool Selected
		{
			get { return node.TreeView != null && node.TreeView.SelectedNode == node; }
			set
			{
				if (node.TreeView == null) return;
				if (value) node.TreeView.SelectedNode = node;
				else if (node.TreeView.SelectedNode == node) node.TreeView.SelectedNode = null;
			}
		}
	}

	public class TreeNodesCollection : IEnumerable
	{
		private TreeNodeCollection nodes;

		internal TreeNodesCollection(TreeNodeCollection nodes_) { nodes = nodes_; }

		public UltraTreeNode this[string key_]
		{
			get
			{
				int index = nodes.IndexOfKey(key_);
				if (index < 0) throw new KeyNotFoundException("Node not found: " + key_);
				return (UltraTreeNode)nodes[index].Tag;
			}
		}

		public UltraTreeNode this[int index_] { get { return (UltraTreeNode)nodes[index_].Tag; } }

		public int Count { get { return nodes.Count; } }

		public int IndexOf(string key_) { return nodes.IndexOfKey(key_); }

		public UltraTreeNode Add(string key_, string text_)
		{
			UltraTreeNode node = new UltraTreeNode(key_, text_);
			nodes.Add(node.node);
			return node;
		}

		public void Add(UltraTreeNode node_) { nodes.Add(node_.node); }

		public void Clear() { nodes.Clear(); }

		public IEnumerator GetEnumerator()
		{
			foreach (TreeNode node in nodes) yield return node.Tag;
		}
	}

	/// <summary>The selected nodes (a TreeView has at most one).</summary>
	public class SelectedNodesCollection : IEnumerable
	{
		private TreeView view;
		private TreeNode fixedNode;
		private bool isFixed;

		internal SelectedNodesCollection(TreeView view_) { view = view_; }
		internal SelectedNodesCollection(TreeNode node_) { fixedNode = node_; isFixed = true; }

		private TreeNode Current { get { return isFixed ? fixedNode : view.SelectedNode; } }

		public int Count { get { return Current == null ? 0 : 1; } }

		public UltraTreeNode this[int index_]
		{
			get
			{
				if (index_ != 0 || Current == null) throw new ArgumentOutOfRangeException("index_");
				return (UltraTreeNode)Current.Tag;
			}
		}

		public void Clear()
		{
			if (!isFixed) view.SelectedNode = null;
		}

		public IEnumerator GetEnumerator()
		{
			if (Current != null) yield return Current.Tag;
		}
	}

	public class UltraTree : UserControl
	{
		private TreeView view = new TreeView();

		public UltraTree()
		{
			view.Dock = DockStyle.Fill;
			view.HideSelection = false;
			Controls.Add(view);
			Nodes = new TreeNodesCollection(view.Nodes);
			SelectedNodes = new SelectedNodesCollection(view);
			view.BeforeSelect += (s, e) =>
			{
				if (e.Action == TreeViewAction.Unknown || BeforeSelect == null) return;
				BeforeSelectEventArgs args = new BeforeSelectEventArgs(new SelectedNodesCollection(e.Node));
				BeforeSelect(this, args);
				e.Cancel = args.Cancel;
			};
			view.AfterSelect += (s, e) =>
			{
				if (e.Action != TreeViewAction.Unknown && AfterSelect != null) AfterSelect(this, new SelectEventArgs(SelectedNodes));
			};
		}

		public TreeNodesCollection Nodes { get; private set; }
		public SelectedNodesCollection SelectedNodes { get; private set; }

		/// <summary>The node with the focus; it is the selected node of the TreeView.</summary>
		public UltraTreeNode ActiveNode
		{
			get { return view.SelectedNode == null ? null : (UltraTreeNode)view.SelectedNode.Tag; }
			set { view.SelectedNode = value == null ? null : value.node; }
		}

		public event BeforeNodeSelectEventHandler BeforeSelect;
		public event AfterNodeSelectEventHandler AfterSelect;

		public void BeginUpdate() { view.BeginUpdate(); }
		public void EndUpdate() { view.EndUpdate(); }

		/// <summary>Finds a node by key anywhere in the tree, or null.</summary>
		public UltraTreeNode GetNodeByKey(string key_)
		{
			TreeNode[] found = view.Nodes.Find(key_, true);
			return found.Length == 0 ? null : (UltraTreeNode)found[0].Tag;
		}
	}
}
