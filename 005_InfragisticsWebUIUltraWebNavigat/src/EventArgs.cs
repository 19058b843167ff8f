namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	/// <summary>
	/// The node a tree event is about; for NodeChanged also the text it had before the edit.
	/// </summary>
	public class WebTreeNodeEventArgs : EventArgs
	{
		private Node node;
		private string oldText;

		public WebTreeNodeEventArgs(Node node) : this(node, null) {}

		public WebTreeNodeEventArgs(Node node, string oldText)
		{
			this.node = node;
			this.oldText = oldText;
		}

		public Node Node { get { return node; } }
		public string OldText { get { return oldText; } }
	}

	/// <summary>
	/// A node whose check box changed, and whether it was checked before.
	/// </summary>
	public class WebTreeNodeCheckedEventArgs : WebTreeNodeEventArgs
	{
		private bool oldChecked;

		public WebTreeNodeCheckedEventArgs(Node node, bool oldChecked) : base(node)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked { get { return oldChecked; } }
	}

	/// <summary>
	/// The node something was dropped on, the control it was dragged from and its data.
	/// </summary>
	public class WebTreeNodeDroppedEventArgs : WebTreeNodeEventArgs
	{
		private string sourceControl;
		private string nodeData;

		public WebTreeNodeDroppedEventArgs(Node node, string sourceControl, string nodeData) : base(node)
		{
			this.sourceControl = sourceControl;
			this.nodeData = nodeData;
		}

		public string SourceControl { get { return sourceControl; } }
		public string NodeData { get { return nodeData; } }
	}

	/// <summary>
	/// The menu item an event is about.
	/// </summary>
	public class WebMenuItemEventArgs : EventArgs
	{
		private Item item;

		public WebMenuItemEventArgs(Item item)
		{
			this.item = item;
		}

		public Item Item { get { return item; } }
	}

	/// <summary>
	/// A menu item whose check mark changed, and whether it was checked before.
	/// </summary>
	public class WebMenuItemCheckedEventArgs : WebMenuItemEventArgs
	{
		private bool oldChecked;

		public WebMenuItemCheckedEventArgs(Item item, bool oldChecked) : base(item)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked { get { return oldChecked; } }
	}
}
