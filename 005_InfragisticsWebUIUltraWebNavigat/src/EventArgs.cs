namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	/// <summary>
	/// The node a tree event is about.
	/// </summary>
	public class WebTreeNodeEventArgs : EventArgs
	{
		private Node node;

		public WebTreeNodeEventArgs(Node node)
		{
			this.node = node;
		}

		public WebTreeNodeEventArgs(Node node, string oldText) : this(node) {}

		public Node Node { get { return node; } }
	}

	/// <summary>
	/// A node whose check box changed.
	/// </summary>
	public class WebTreeNodeCheckedEventArgs : WebTreeNodeEventArgs
	{
		public WebTreeNodeCheckedEventArgs(Node node, bool oldChecked) : base(node) {}
	}

	/// <summary>
	/// The node something was dropped on.
	/// </summary>
	public class WebTreeNodeDroppedEventArgs : WebTreeNodeEventArgs
	{
		public WebTreeNodeDroppedEventArgs(Node node, string sourceControl, string nodeData) : base(node) {}
	}

	/// <summary>
	/// A menu item event.
	/// </summary>
	public class WebMenuItemEventArgs : EventArgs
	{
		public WebMenuItemEventArgs(Item item) {}
	}

	/// <summary>
	/// A menu item whose check mark changed.
	/// </summary>
	public class WebMenuItemCheckedEventArgs : WebMenuItemEventArgs
	{
		public WebMenuItemCheckedEventArgs(Item item, bool oldChecked) : base(item) {}
	}
}
