// Stand-in for the editor's tree control (Infragistics.Win.UltraWinTree), which is not in the repo:
// a small working replacement over the WinForms TreeView with only the members the editor calls.
// Written from the editor's callers (MainWindow, ProductCustomizeDlg).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum NodePosition { Previous, Next }

	public enum NodeDoubleClickAction { ToggleExpansion }

	public enum SelectType { Single }

	/// <summary>Column layout of the tree; the editor only assigns an empty one.</summary>
	public class UltraTreeColumnSet
	{
	}

	public class UltraTreeColumnSettings
	{
		public UltraTreeColumnSet RootColumnSet;
	}

	/// <summary>Behaviour settings the tree is given, kept only: the tree selects one node, and the DoubleClick handlers expand nodes themselves.</summary>
	public class Override
	{
		public NodeDoubleClickAction NodeDoubleClickAction;
		public SelectType SelectionType;
	}

	/// <summary>The tree: one node is selected, and that node is the active one.</summary>
	public class UltraTree : TreeView, ISupportInitialize
	{
		private TreeNodesCollection nodes;
		private SelectedNodesCollection selected;
		private UltraTreeColumnSettings columnSettings = new UltraTreeColumnSettings();

		public UltraTree()
		{
			nodes = new TreeNodesCollection(base.Nodes);
			selected = new SelectedNodesCollection(this);
		}

		public new TreeNodesCollection Nodes { get { return nodes; } }

		public SelectedNodesCollection SelectedNodes { get { return selected; } }

		public UltraTreeNode ActiveNode
		{
			get { return SelectedNode as UltraTreeNode; }
			set { SelectedNode = value; }
		}

		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Inset; }
			set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
		}

		public UltraTreeColumnSettings ColumnSettings { get { return columnSettings; } }

		public Override Override { get; set; }

		public UltraTreeNode GetNodeByKey(string key)
		{
			return Find(base.Nodes, key);
		}

		private static UltraTreeNode Find(TreeNodeCollection list, string key)
		{
			foreach (TreeNode node in list)
			{
				if (node.Name == key)
					return node as UltraTreeNode;
				UltraTreeNode found = Find(node.Nodes, key);
				if (found != null)
					return found;
			}
			return null;
		}

		public UltraTreeNode GetNodeFromPoint(Point point)
		{
			return GetNodeAt(point) as UltraTreeNode;
		}

		private TreeNode pressNode;
		private bool pressExpanded;

		/// <summary>The node under the mouse is selected on the press, before Click is raised.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeNode node = GetNodeAt(e.X, e.Y);
			if (e.Clicks == 1)
			{
				pressNode = node;
				pressExpanded = node != null && node.IsExpanded;
			}
			if (node != null && e.Button == MouseButtons.Left)
				SelectedNode = node;
			base.OnMouseDown(e);
		}

		/// <summary>
		/// DoubleClick handlers see the node as it was before the double-click: the TreeView's own
		/// toggle is undone, and the handlers expand the node themselves.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			if (pressNode != null && pressNode.IsExpanded != pressExpanded)
			{
				if (pressExpanded)
					pressNode.Expand();
				else
					pressNode.Collapse();
			}
			base.OnDoubleClick(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A node: Key is its name in the tree, DataKey the object it stands for.</summary>
	public class UltraTreeNode : TreeNode
	{
		private ImagesCollection leftImages;

		public UltraTreeNode()
		{
			leftImages = new ImagesCollection(this);
		}

		public UltraTreeNode(string key, string text) : this()
		{
			Name = key;
			Text = text;
		}

		public string Key { get { return Name; } }

		public object DataKey
		{
			get { return Tag; }
			set { Tag = value; }
		}

		public ImagesCollection LeftImages { get { return leftImages; } }

		public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }

		public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }

		/// <summary>The collection that holds this node: its parent's, or the tree's for a top node.</summary>
		public TreeNodesCollection ParentNodesCollection
		{
			get
			{
				if (Parent != null)
					return Parent.Nodes;
				UltraTree tree = TreeView as UltraTree;
				return tree == null ? null : tree.Nodes;
			}
		}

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
					TreeView.SelectedNode = null;
			}
		}

		public bool Expanded
		{
			get { return IsExpanded; }
			set { if (value) Expand(); else Collapse(); }
		}

		public UltraTreeNode GetSibling(NodePosition position)
		{
			return (position == NodePosition.Next ? NextNode : PrevNode) as UltraTreeNode;
		}

		public bool HasSibling(NodePosition position)
		{
			return GetSibling(position) != null;
		}

		/// <summary>Moves this node next to another one, in that node's collection.</summary>
		public void Reposition(UltraTreeNode node, NodePosition position)
		{
			TreeNodesCollection target = node.ParentNodesCollection;
			bool selected = Selected;
			TreeView tree = TreeView;
			Remove();
			target.Insert(position == NodePosition.Next ? node.Index + 1 : node.Index, this);
			if (selected && tree != null)
				tree.SelectedNode = this;
		}

		public void BringIntoView()
		{
			EnsureVisible();
		}
	}

	/// <summary>Images shown left of a node's text: indexes into the tree's ImageList.</summary>
	public class ImagesCollection
	{
		private UltraTreeNode node;

		internal ImagesCollection(UltraTreeNode node)
		{
			this.node = node;
		}

		public void Add(int imageIndex)
		{
			node.ImageIndex = imageIndex;
			node.SelectedImageIndex = imageIndex;
		}
	}

	/// <summary>A node list. Adding a node takes it out of the list it was in.</summary>
	public class TreeNodesCollection : IEnumerable
	{
		private TreeNodeCollection list;

		internal TreeNodesCollection(TreeNodeCollection list)
		{
			this.list = list;
		}

		public int Count { get { return list.Count; } }

		public UltraTreeNode this[int index] { get { return (UltraTreeNode)list[index]; } }

		public void Add(UltraTreeNode node)
		{
			Detach(node);
			list.Add(node);
		}

		public void Insert(int index, UltraTreeNode node)
		{
			Detach(node);
			list.Insert(index, node);
		}

		public void Remove(UltraTreeNode node)
		{
			list.Remove(node);
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public void Clear()
		{
			list.Clear();
		}

		private static void Detach(UltraTreeNode node)
		{
			if (node.TreeView != null || node.Parent != null)
				node.Remove();
		}

		/// <summary>Walks a copy, so nodes can be moved elsewhere while the list is walked.</summary>
		public IEnumerator GetEnumerator()
		{
			TreeNode[] copy = new TreeNode[list.Count];
			list.CopyTo(copy, 0);
			return copy.GetEnumerator();
		}
	}

	/// <summary>The selected nodes: the tree's one selected node, or none.</summary>
	public class SelectedNodesCollection
	{
		private UltraTree tree;

		internal SelectedNodesCollection(UltraTree tree)
		{
			this.tree = tree;
		}

		public int Count { get { return tree.SelectedNode is UltraTreeNode ? 1 : 0; } }

		public UltraTreeNode this[int index]
		{
			get
			{
				if (index != 0 || Count == 0)
					throw new ArgumentOutOfRangeException("index");
				return (UltraTreeNode)tree.SelectedNode;
			}
		}

		public void Clear()
		{
			tree.SelectedNode = null;
		}
	}
}
