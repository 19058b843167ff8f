namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Which renderer a tree or menu uses: chosen from the browser (Auto), or forced.
	/// </summary>
	public enum BrowserTarget
	{
		Auto,
		UpLevel,
		DownLevel
	}

	/// <summary>
	/// What a navigator instance draws; ProjectProps.IsMenu tells the menu kinds apart.
	/// </summary>
	public enum ComponentTarget
	{
		HierarchicalTree,
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	/// <summary>
	/// How the tree's branches are drawn.
	/// </summary>
	public enum WebTreeTarget
	{
		HierarchicalTree,
		ClassicTree
	}

	/// <summary>
	/// How the menu is laid out; the menu maps it onto ComponentTarget.
	/// </summary>
	public enum WebMenuTarget
	{
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	/// <summary>
	/// The look of the menu's drop downs.
	/// </summary>
	public enum WebMenuStyle
	{
		WebStandard,
		WinClient,
		XP
	}

	/// <summary>
	/// What ReadXmlFile loads from the file named by FileUrl.
	/// </summary>
	public enum FileFlags
	{
		StylesAndItems,
		ItemsOnly,
		StylesOnly
	}

	/// <summary>
	/// Horizontal alignment of the top level items.
	/// </summary>
	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// Whether a node or level shows a check box; NotSet defers to the level, then the control.
	/// </summary>
	public enum CheckBoxes
	{
		NotSet,
		True,
		False
	}

	/// <summary>
	/// When child nodes are loaded: NotSet loads all at once; the others load a branch as it is
	/// first expanded, by post back or by smart callback.
	/// </summary>
	public enum LoadOnDemand
	{
		NotSet,
		Manual,
		Automatic,
		ManualSmartCallbacks,
		AutomaticSmartCallbacks
	}

	/// <summary>
	/// Style presets of the tree (SetStylePresets).
	/// </summary>
	public enum WebTreeStylePresets
	{
		StandardTree,
		ClassicTree,
		MSDNTree
	}

	/// <summary>
	/// Style presets of the menu (SetStylePresets).
	/// </summary>
	public enum WebMenuStylePresets
	{
		WebStandard,
		JetBlack,
		Office2003Silver,
		Office2003Blue,
		Office2003Olive,
		Win2000,
		WinXPSilver,
		WinXPBlue,
		WinXPOlive,
		MSDN
	}

	/// <summary>
	/// The tree changes a post back reports, raised in order by RaisePostDataChangedEvent.
	/// </summary>
	internal enum EventType
	{
		None,
		AddNode,
		RemoveNode,
		SelectionChange,
		ExpandNode,
		CollapseNode,
		EditNode,
		CheckNode,
		DropNode
	}
}
