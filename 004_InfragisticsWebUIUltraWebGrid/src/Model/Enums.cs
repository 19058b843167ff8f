using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	// Settings of the grid. Values named NotSet inherit the setting of the enclosing band or layout;
	// where files name one value twice, the second name is an alias of the first.
	public enum ViewType { Hierarchical, Flat, OutlookGroupBy }
	/// <summary>
	/// Enum values are positional, so inserting a member before the last renumbers the ones after
	/// it and changes any value stored as a number.
	/// </summary>
	public enum AllowUpdate { NotSet, Yes, No, RowTemplateOnly }
	public enum AllowSizing { NotSet, Fixed, Free }
	/// <summary>
	/// Default equals NotSet (0), so ToString may give either name. Enum.Parse reads both back to
	/// the same value, which keeps the XML layout round trip intact.
	/// </summary>
	public enum SelectType { NotSet, None, Single, Extended, Default = NotSet }
	public enum HeaderClickAction { NotSet, Select, SortSingle, SortMulti }
	public enum XmlHTTPRequestType { None, Page, Sort, LoadMoreRows, LoadChildRows, UpdateCell, UpdateRow, AddNewRow, DeleteRow, Custom }
	public enum ShowMarginInfo { NotSet, Yes, No }
	public enum FixedHeaderIndicator { NotSet, None, Button }
	public enum GroupByColumnsHidden { NotSet, Yes, No }
	public enum UltraGridLines { NotSet, None, Horizontal, Vertical, Both }
	public enum IndentationType { NotSet, Indented, Flat }
	public enum Expandable { NotSet, Yes, No }
	public enum ColumnType { NotSet, CheckBox, Button, DropDownList, HyperLink, Custom }
	public enum CellClickAction { NotSet, Edit, CellSelect, RowSelect }
	public enum BorderCollapse { NotSet, Collapse, Separate }
	public enum AllowSorting { NotSet, No, Yes, OnClient, Default = NotSet }
	public enum AllowColumnMoving { NotSet, None, OnClient, OnServer }
	public enum AllowAddNew { NotSet, Yes, No }
	public enum AllowDelete { NotSet, Yes, No }
	public enum RowSelectors { NotSet, Yes, No }
	public enum RowNumbering { NotSet, None, ByDataIsland }
	public enum SummaryInfo { NotSet, Sum, Avg, Min, Max, Count, Formula, Text }
	public enum XmlLoadOnDemandType { Synchronous, Virtual }
	public enum TableLayout { Auto, Fixed }
	public enum TabDirection { LeftToRight }
	/// <summary>
	/// None equals No (0), so an unset StationaryMargins field is No.
	/// </summary>
	public enum StationaryMargins { No, Header, Footer, HeaderAndFooter, None = No }
	public enum ScrollBarView { Both, Horizontal, Vertical }
	public enum ScrollBar { Auto, Always, Never }
	/// <summary>
	/// No and None both equal NotSet, so once assigned they cannot be told apart from it.
	/// </summary>
	public enum ReadOnly { NotSet, LevelZero, LevelOne, LevelTwo, PrintingFriendly, No = NotSet, None = NotSet }
	public enum PagerStyleMode { Numeric, PrevNext, QuickPages, CustomLabels, ComboBox }
	public enum PagerAppearance { Bottom, Top, Both }
	public enum PagerAlignment { Left, Right }
	public enum LoadOnDemand { NotSet, Automatic, Manual, Xml, None = NotSet }
	public enum ExpandEffectType { NotSet }
	public enum CellButtonDisplay { OnMouseEnter, Always }
	/// <summary>
	/// Auto is 0, the value of a field that was never assigned.
	/// </summary>
	public enum BrowserLevel { Auto, UpLevel, DownLevel, Xml }
	public enum BoxLocation { Top, Bottom }
	public enum AddNewBoxView { Compact, Full }
	public enum SortIndicator { None, Ascending, Descending, Disabled }
	public enum FixedColumnScrollType { Pixel }
	public enum CellMultiline { NotSet, No, Yes, Default = NotSet }
	public enum Case { NotSet, Unchanged, Upper, Lower }
	public enum BrowserTarget { Auto, IE4, IE5, IE6, Net4, Net6, Net7, FireFox }
	public enum BindingOption { Default, ColumnsOnly, RowsOnly }
	/// <summary>
	/// Here 0 is Default, not NotSet, so an unset AllowGroupBy field reads as Default.
	/// </summary>
	public enum AllowGroupBy { Default, Yes, No }
}
