using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	// Handlers of the grid's server events; each takes the grid as sender.
	public delegate void DeleteRowEventHandler(object sender, RowEventArgs e);
	/// <summary>
	/// Batch and single-row variants take the same RowEventArgs, so one handler method fits either
	/// delegate.
	/// </summary>
	public delegate void DeleteRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void ExpandRowEventHandler(object sender, RowEventArgs e);
	public delegate void GroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void InitializeBandEventHandler(object sender, BandEventArgs e);
	public delegate void InitializeDataSourceEventHandler(object sender, DataSourceEventArgs e);
	public delegate void XmlHTTPRequestEventHandler(object sender, XmlHTTPRequestEventArgs e);
	public delegate void InitializeFooterEventHandler(object sender, FooterEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
	public delegate void InitializeGroupByRowEventHandler(object sender, RowEventArgs e);
	public delegate void MoveRowEventHandler(object sender, RowEventArgs e);
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);
	public delegate void RowSizeChangeEventHandler(object sender, RowEventArgs e);
	public delegate void SelectedCellsChangeEventHandler(object sender, SelectedCellsEventArgs e);
	public delegate void SelectedColumnsChangeEventHandler(object sender, SelectedColumnsEventArgs e);
	public delegate void SelectedRowsChangeEventHandler(object sender, SelectedRowsEventArgs e);
	public delegate void SortColumnEventHandler(object sender, SortColumnEventArgs e);
	public delegate void UnGroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void UpdateGridEventHandler(object sender, UpdateEventArgs e);
	public delegate void UpdateCellEventHandler(object sender, CellEventArgs e);
	/// <summary>
	/// Takes the same CellEventArgs as UpdateCellEventHandler; only the event it is attached to
	/// tells the two apart.
	/// </summary>
	public delegate void UpdateCellBatchEventHandler(object sender, CellEventArgs e);
	public delegate void UpdateRowEventHandler(object sender, RowEventArgs e);
	public delegate void UpdateRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void DemandLoadEventHandler(object sender, RowEventArgs e);
	public delegate void TemplatedColumnRestoredEventHandler(object sender, ColumnEventArgs e);
	public delegate void ActiveCellChangeEventHandler(object sender, CellEventArgs e);
	public delegate void ActiveRowChangeEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void ClickCellButtonEventHandler(object sender, CellEventArgs e);
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);
	public delegate void CollapseRowEventHandler(object sender, RowEventArgs e);
	public delegate void ColumnMoveEventHandler(object sender, ColumnEventArgs e);
	public delegate void ColumnSizeChangeEventHandler(object sender, ColumnEventArgs e);
	public delegate void ItemCommandEventHandler(object sender, UltraWebGridCommandEventArgs e);

	/// <summary>Base of the grid's event arguments; a handler sets Cancel to stop the action.</summary>
	public class UltraGridEventArgs : EventArgs
	{
		/// <summary>
		/// Starts false, so the action goes ahead unless a handler sets it, and a later handler can
		/// set it back to false.
		/// </summary>
		private bool cancel;
		/// <summary>
		/// Virtual, so a derived args class can change how Cancel is stored or read.
		/// </summary>
		public virtual bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
	}

	/// <summary>For the event raised when the user selects columns.</summary>
	public class SelectedColumnsEventArgs : UltraGridEventArgs
	{
		/// <summary>
		/// The constructor is internal, so only the grid's assembly creates these args; other code
		/// can read them but not make them.
		/// </summary>
		internal SelectedColumnsEventArgs(SelectedColsCollection cols) { }
	}

	/// <summary>For the event raised when the user selects rows.</summary>
	public class SelectedRowsEventArgs : UltraGridEventArgs
	{
		/// <summary>
		/// Internal constructor: only the grid's assembly creates these args.
		/// </summary>
		internal SelectedRowsEventArgs(SelectedRowsCollection rows) { }
	}
}
