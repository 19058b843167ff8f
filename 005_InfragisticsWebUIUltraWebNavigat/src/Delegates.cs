namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Every node event shares WebTreeNodeEventArgs except dropped and checked, which carry their
	/// own argument types.
	/// </summary>
	public delegate void DemandLoadEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeClickedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeExpandedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeCollapsedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeChangedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeBoundEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeSelectionChangeEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeDroppedEventHandler(object sender, WebTreeNodeDroppedEventArgs e);
	public delegate void NodeAddedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeRemovedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeCheckedEventHandler(object sender, WebTreeNodeCheckedEventArgs e);
	/// <summary>
	/// Menu click and bound events share WebMenuItemEventArgs; only the checked event has its own
	/// argument type.
	/// </summary>
	public delegate void MenuItemClickedEventHandler(object sender, WebMenuItemEventArgs e);
	public delegate void MenuItemCheckedEventHandler(object sender, WebMenuItemCheckedEventArgs e);
	public delegate void MenuItemBoundEventHandler(object sender, WebMenuItemEventArgs e);
}
