using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Security;
using System.Data;
using Infragistics.WebUI.Shared;
using System.ComponentModel.Design.Serialization;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
    /// <summary>
    ///     Control for displaying data from any .NET compliant datasource in a
    ///     hierarchical grid with flexible editing, updating and formating
    ///     functionality
    /// </summary>
    /// <remarks>
    ///     The UltraWebGrid provides the ability to perform inline editing of data,
    ///     grouping data by any column, and provides optional support for tabular
    ///     data in addition to hierarchal, updating tabular/hierarchal source data,
    ///     freezing and scrolling of rows/columns, configurable tabbing, sorting,
    ///     bands for ability to combine multiple tables into a single band,
    ///     keyboarding, validation with client side callback, column drag and drop,
    ///     column chooser, and can be easily extended by using the WebDataNavigator.
    /// </remarks>
    public partial class UltraWebGrid : System.Web.UI.WebControls.BaseDataList, 
        System.Web.UI.IPostBackDataHandler,
        System.Web.UI.IPostBackEventHandler,
        IUltraLicensedComponent,
        INamingContainer, 
        Infragistics.WebUI.Design.IGetClientSideEvents,
        IPlugInConsumer,
        IProvideDesignTimeHtml,
        ICanEditNavBar,
        Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,
        CalcEngine.IUltraCalcParticipant,
        IResolveStyles,
        WebControls.IProvideImageDirectoryResolution
    {
        #region DeleteRow event notification methods

        /// <summary>
        /// Raised when the user Deletes a row from the grid
        /// </summary>
        [LocalizedDescription("LD_UltraWebGrid_E_DeleteRow")]
        [LocalizedCategory("LC_Data")]
        public event DeleteRowEventHandler DeleteRow;

        /// <summary>
        /// This method is called when the user deletes a row from the grid.
        /// </summary>
        /// <param name="row">Delete Row from this grid
        /// </param>
        /// <param name="index">Index in recordset/grid rows collection where the row is deleted from</param>
        public virtual bool OnDeleteRow(UltraGridRow row, int index)
        {
            // Returns true only when a handler set Cancel. With no handler, the delete proceeds.
            if (this.DeleteRow != null)
            {
                // An index of -1 reaches handlers as a null second value rather than -1.
                RowEventArgs e = new RowEventArgs(row, index == -1 ? (object)null : (object)index);
                this.DeleteRow(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// The *Handled checks let callers skip building event data when no one listens.
        /// </summary>
        internal bool DeleteRowHandled()
        {
            return this.DeleteRow != null;
        }
        #endregion

        #region DeleteRowBatch event notification methods
        /// <summary>
        /// Raised when the user Deletes a row from the grid in the Batch mode
        /// </summary>
        [LocalizedDescription("LD_UltraWebGrid_E_DeleteRowBatch")]
        [LocalizedCategory("LC_Data")]
        public event DeleteRowBatchEventHandler DeleteRowBatch;

        /// <summary>
        /// This method is called when the user deletes a row from the grid in the Batch mode.
        /// </summary>
        /// <param name="row">Delete Row from the grid</param>
        /// <param name="index">Index in recordset/grid rows collection where the row is deleted from</param>
        public virtual bool OnDeleteRowBatch(UltraGridRow row, int index)
        {
            if (this.DeleteRowBatch != null)
            {
                // As in DeleteRow, -1 becomes a null index for handlers.
                RowEventArgs e = new RowEventArgs(row, index == -1 ? (object)null : (object)index);
                this.DeleteRowBatch(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool DeleteRowBatchHandled()
        {
            return this.DeleteRowBatch != null;
        }
        #endregion

        #region ExpandRow event notification methods
        /// <summary>
        /// Raised when the user Expands a row from the grid
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_ExpandRow")]
        public event ExpandRowEventHandler ExpandRow;

        /// <summary>
        /// This method is called when the user expands a row in this grid.
        /// </summary>
        /// <param name="row">Row being expanded</param>
        public virtual bool OnExpandRow(UltraGridRow row)
        {
            if (this.ExpandRow != null)
            {
                RowEventArgs e = new RowEventArgs(row);
                this.ExpandRow(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool ExpandRowHandled()
        {
            return this.ExpandRow != null;
        }
        #endregion

        #region GroupColumn event notification methods
        /// <summary>
        /// Raised when the user groups the grid by a column
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_GroupColumn")]
        public event GroupColumnEventHandler GroupColumn;

        /// <summary>
        /// This method is called when the user groups the grid by this column.
        /// </summary>
        /// <param name="column">Column being grouped</param>
        public virtual bool OnGroupColumn(UltraGridColumn column)
        {
            if (this.GroupColumn != null)
            {
                ColumnEventArgs e = new ColumnEventArgs(column);
                this.GroupColumn(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool GroupColumnHandled()
        {
            return this.GroupColumn != null;
        }
        #endregion

        #region InitializeBand event notification methods
        /// <summary>
        /// Raised when each band is being bound to it's datasource, so that you
        /// can set the band properties before the grid is rendered.
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeBand")]
        public event InitializeBandEventHandler InitializeBand;

        /// <summary>
        /// This method is called when the grid is initializing each band in a hierarchial grid, so that you
        /// can set the band's properties before the grid is drawn.
        /// </summary>
        /// <param name="band">Band being initialized</param>
        public virtual void OnInitializeBand(UltraGridBand band)
        {
            if (this.InitializeBand != null)
            {
                this.InitializeBand(this, new BandEventArgs(band));
            }
        }

        internal bool InitializeBandHandled()
        {
            return this.InitializeBand != null;
        }
        #endregion

        #region InitializeDataSource event notification methods
        /// <summary>
        /// Raised when the grid is performing databinding, to allow you to perform customized filtering,
        /// sorting, etc of the data before the grid performs this and let the grid optimize the
        /// display
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeDataSource")]
        public event InitializeDataSourceEventHandler InitializeDataSource;

        /// <summary>
        /// This method is called when the grid is performing databinding so that you
        /// can perform your own customized processing before letting the grid automatically
        /// sort and re-arrange the resultsets/bands appropriately.
        /// </summary>
        public virtual bool OnInitializeDataSource()
        {
            // The return value is true whenever no InitializeDataSource handler exists. After the
            // first uncancelled raise, later calls do not raise the event again and return false
            // while a handler is attached.
            if (!this.firstTimeInit)
            {
                return !InitializeDataSourceHandled();
            }
            else
            {
                // The event is raised only while firstTimeInit is set. A cancelled raise leaves it
                // set, so the next call raises the event again. The result is e.Cancel.
                if (this.InitializeDataSource != null)
                {
                     DataSourceEventArgs e = new DataSourceEventArgs(this);

                     this.InitializeDataSource(this, e);
                     if (!e.Cancel)
                     {
                         this.firstTimeInit = false;
                     }
                     return e.Cancel;                
               }
            }
            // Reached only on the first pass with no handler attached, giving the same true as the
            // branch above.
            return true;
        }

        internal bool InitializeDataSourceHandled()
        {
            return this.InitializeDataSource != null;
        }
        #endregion

        #region XmlHTTPRequest notification methods
        /// <summary>
        /// Raised when an http get or post is raised, this is typically happens when an event causes the layout of the grid to be updated.  This is an indication from the grid to update the underlying data in the cache or recordset.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_XmlHTTPRequest")]
        public event XmlHTTPRequestEventHandler XmlHTTPRequest;

        /// <summary>
        /// Method which is called when an http get or post is raised, this is typically happens when an event causes the layout of the grid to be updated.  This is an indication from the grid to update the underlying data in the cache or recordset.
        /// </summary>
        /// <param name="type">Type of XmlHTTPRequest request from the bound grid</param>
        /// <param name="band">Band where the event occurred</param>
        /// <param name="column">Column where the event occurred. If the operation occurs on the bands, the value is null.</param>
        /// <param name="rowNo">Index of the row that raised the event</param>
        /// <param name="rowDataKey">ID of the row that raised the event</param>
        /// <param name="data">Value of the operation</param>
        public virtual bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, string rowDataKey, object data)
        {
            // This overload takes a single string row key. The next overload takes an object[] key
            // made of several values.
            if (this.XmlHTTPRequest != null)
            {
                XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs(type, band, column, rowNo, rowDataKey, data);
                this.XmlHTTPRequest(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Method which is called when an http get or post is raised, this is typically happens when an event causes the layout of the grid to be updated.  This is an indication from the grid to update the underlying data in the cache or recordset.
        /// </summary>
        /// <param name="type">Type of XmlHTTPRequest request from the grid</param>
        /// <param name="band">Band where the event occurred</param>
        /// <param name="column">Column where the event occurred. If the operation occurs on the bands, the value is null.</param>
        /// <param name="rowNo">Index of the row that raised the event</param>
        /// <param name="rowDataKey">ID of the row that raised the event</param>
        /// <param name="data">Value of the operation</param>
        public virtual bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, object[] rowDataKey, object data)
        {
            if (this.XmlHTTPRequest != null)
            {
                // This form receives the row key as an object[] of several values, for rows
                // identified by more than one value.
                XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs(type, band, column, rowNo, rowDataKey, data);
                this.XmlHTTPRequest(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool XmlHTTPRequestHandled()
        {
            return this.XmlHTTPRequest != null;
        }
        #endregion

        #region InitializeFooter event notification methods
        /// <summary>
        /// Raised when each grid summary footer is being loaded with values
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeFooter")]
        public event InitializeFooterEventHandler InitializeFooter;

        /// <summary>
        /// This method is called after calc list processing is complete so that you
        /// can manually override the values set as a result of calc list customizations.
        /// </summary>
        /// <param name="rows">Collection of rows in this footer, e.g. row.Cells[rowIndex]</param>
        public virtual void OnInitializeFooter(RowsCollection rows)
        {
            if (this.InitializeFooter != null)
            {
                this.InitializeFooter(this, new FooterEventArgs(rows));
            }
        }

        internal bool InitializeFooterHandled()
        {
            return this.InitializeFooter != null;
        }
        #endregion

        #region InitializeLayout event notification methods
        /// <summary>
        /// Raised when the grid's layout information is about to be initialized, to
        /// let you set initial properties at the grid level
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeLayout")]
        public event InitializeLayoutEventHandler InitializeLayout;

        /// <summary>
        /// This method is called when the grid is loading the layout for each band
        /// in a hierarchial grid.
        /// </summary>
        /// <param name="layout">Grid's layout being initialized</param>
        public virtual void OnInitializeLayout(UltraGridLayout layout)
        {
            if (this.InitializeLayout != null)
            {
                this.InitializeLayout(this, new LayoutEventArgs(layout));
            }
        }

        internal bool InitializeLayoutHandled()
        {
            return this.InitializeLayout != null;
        }
        #endregion

        #region InitializeRow event notification methods
        /// <summary>
        /// Raised when each row is being initialized with values, to allow
        /// inserted calculations and/or UI changes
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeRow")]
        public event InitializeRowEventHandler InitializeRow;

        /// <summary>
        /// This method is called when the grid is initializing each row in the grid.
        /// </summary>
        /// <param name="row">Row being initialized</param>
        public virtual void OnInitializeRow(UltraGridRow row) 
        {
            // InInitializeRowEvent is true on the row only while InitializeRow handlers run, so
            // row code can tell it is being set up rather than edited. A null row is passed
            // through to the handlers without the flag.
            if (this.InitializeRow != null)
            {
                if (row != null)
                    row.InInitializeRowEvent = true;

                this.InitializeRow(this, new RowEventArgs(row));

                if (row != null)
                    row.InInitializeRowEvent = false;
            }
        }

        /// <summary>
        /// This method is called when the grid is initializing each row in the grid.
        /// </summary>
        /// <param name="row">Row being initialized</param>
        public virtual void OnInitializeRow(UltraGridRow row, object data)
        {
            // Same as the other overload, but data goes through RowEventArgs as the second value
            // for the handlers.
            if (this.InitializeRow != null)
            {
                if (row != null)
                    row.InInitializeRowEvent = true;

                this.InitializeRow(this, new RowEventArgs(row, data));

                if (row != null)
                    row.InInitializeRowEvent = false;
            }
        }

        internal bool InitializeRowHandled()
        {
            return this.InitializeRow != null;
        }
        #endregion

        #region InitializeGroup event methods
        /// <summary>
        /// Raised when each group by row is being initialized with values
        /// </summary>
        [LocalizedCategory("LC_Initialization")]
        [LocalizedDescription("LD_UltraWebGrid_E_InitializeGroupByRow")]
        public event InitializeGroupByRowEventHandler InitializeGroupByRow;

        /// <summary>
        /// This method is called when the grid is initializing each group by row in the grid.
        /// </summary>
        /// <param name="row">Row being initialized</param>
        public virtual void OnInitializeGroupByRow(GroupByRow row) 
        {
            if (this.InitializeGroupByRow != null)
                this.InitializeGroupByRow(this, new RowEventArgs(row));
        }

        internal bool InitializeGroupByRowHandled()
        {
            return this.InitializeGroupByRow != null;
        }
        #endregion

        #region MoveRow event notification methods
        /// <summary>
        /// Raised when the user moves a row from the grid
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_MoveRow")]
        public event MoveRowEventHandler MoveRow;

        /// <summary>
        /// This method is called when the user moves a row in this grid.
        /// </summary>
        /// <param name="row">Row being moved to the new location</param>
        /// <param name="data">Reference to the row before the the row was moved</param>
        public virtual bool OnMoveRow(UltraGridRow row, object data)
        {
            if (this.MoveRow != null)
            {
                // data is the reference to the row before the move. Handlers return true through
                // Cancel to stop the move.
                RowEventArgs e = new RowEventArgs(row, data);
                this.MoveRow(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool MoveRowHandled()
        {
            return this.MoveRow != null;
        }
        #endregion

        #region PageIndexChanged notification methods
        /// <summary>
        /// Raised when the user Pages a row from the grid
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_PageIndexChanged")]
        public event PageIndexChangedEventHandler PageIndexChanged;

        /// <summary>
        /// This method is called when the user pages within this grid (after pageSize has been defined).
        /// </summary>
        /// <param name="newPageIndex">New Page being rendered</param>
        /// <param name="oldPageIndex">Old Page</param>
        public virtual bool OnPageIndexChanged(int newPageIndex, int oldPageIndex)
        {
            if (this.PageIndexChanged != null)
            {
                // Both page indexes are passed so a handler can cancel and keep the old page.
                PageEventArgs e = new PageEventArgs(newPageIndex, oldPageIndex);
                this.PageIndexChanged(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool PageIndexChangedHandled()
        {
            return this.PageIndexChanged != null;
        }
        #endregion

        #region RowSizeChange event notification methods
        /// <summary>
        /// Raised when the a row height has been changed by the user
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_RowSizeChange")]
        public event RowSizeChangeEventHandler RowSizeChange;

        /// <summary>
        /// This method is called when the user changes the height of a row in this grid.
        /// </summary>
        /// <param name="row">Row being changed</param>
        public virtual bool OnRowSizeChange(UltraGridRow row)
        {
            if (this.RowSizeChange != null)
            {
                RowEventArgs e = new RowEventArgs(row);
                this.RowSizeChange(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool RowSizeChangeHandled()
        {
            return this.RowSizeChange != null;
        }
        #endregion

        #region SelectedCellsChange event notification methods
        /// <summary>
        /// Raised when the active cell within the grid changes
        /// </summary>
        [LocalizedCategory("LC_Selection")]
        [LocalizedDescription("LD_UltraWebGrid_E_SelectedCellsChange")]
        public event SelectedCellsChangeEventHandler SelectedCellsChange;

        /// <summary>
        /// This method is called when the grid changes the currently
        /// selected cell within the grid.  This is triggered from the grid,
        /// not from the client side, so if the event is raised on the client
        /// side, you will not be notified until after the next grid round trip.
        /// </summary>
        /// <param name="selectedCells">New cell becoming selected</param>
        public virtual bool OnSelectedCellsChange(SelectedCellsCollection selectedCells)
        {
            if (this.SelectedCellsChange != null)
            {
                SelectedCellsEventArgs e = new SelectedCellsEventArgs(selectedCells);
                this.SelectedCellsChange(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool SelectedCellsChangeHandled()
        {
            return this.SelectedCellsChange != null;
        }
        #endregion

        #region SelectedColumnsChange event notification methods
        /// <summary>
        /// Raised when the user selects a column
        /// </summary>
        [LocalizedCategory("LC_Selection")]
        [LocalizedDescription("LD_UltraWebGrid_E_SelectedColumnsChange")]
        public event SelectedColumnsChangeEventHandler SelectedColumnsChange;

        /// <summary>
        /// This method is called when the user selects one or more columns within this grid.
        /// It is raised from the client and submitted on the client or on the next roundtip.
        /// </summary>
        /// <param name="selectedCols">Columns collection containing the new active column.</param>
        public virtual bool OnSelectedColumnsChange(SelectedColsCollection selectedCols)
        {
            if (this.SelectedColumnsChange != null)
            {
                SelectedColumnsEventArgs e = new SelectedColumnsEventArgs(selectedCols);
                this.SelectedColumnsChange(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool SelectedColumnsChangeHandled()
        {
            return this.SelectedColumnsChange != null;
        }
        #endregion

        #region SelectedRowsChange event notification methods
        /// <summary>
        /// Raised when the user selects a row
        /// </summary>
        [LocalizedCategory("LC_Selection")]
        [LocalizedDescription("LD_UltraWebGrid_E_SelectedRowsChange")]
        public event SelectedRowsChangeEventHandler SelectedRowsChange;

        /// <summary>
        /// This method is called when the user selects one or more rows within this grid.
        /// It is raised from the client and submitted on the client or on the next roundtip.
        /// </summary>
        /// <param name="selectedRows">Rows collection containing the new active row.</param>
        public virtual bool OnSelectedRowsChange(SelectedRowsCollection selectedRows)
        {
            if (this.SelectedRowsChange != null)
            {
                SelectedRowsEventArgs e = new SelectedRowsEventArgs(selectedRows);
                this.SelectedRowsChange(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool SelectedRowsChangeHandled()
        {
            return this.SelectedRowsChange != null;
        }
        #endregion

        #region SortColumn event notification methods
        /// <summary>
        /// Raised when the user sorts the grid by a column
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_SortColumn")]
        public event SortColumnEventHandler SortColumn;

        /// <summary>
        /// This method is called when the grid is initializing rows so that you
        /// can perform your own customized processing before letting the grid automatically
        /// sort and re-arrange the resultsets/bands appropriately.
        /// </summary>
        /// <param name="bandNo">Band where column is being sorted</param>
        /// <param name="columnNo">Column being grouped</param>
        public virtual bool OnSortColumn(int bandNo, int columnNo) 
        {
            // This goes through SortColumnHandled rather than a direct null check, but the rule is
            // the same: false means no handler or not cancelled.
            if (this.SortColumnHandled())
            {
                SortColumnEventArgs e = new SortColumnEventArgs(bandNo, columnNo);
                this.SortColumn(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the grid is initializing rows so that you
        /// can perform your own customized processing before letting the grid automatically
        /// sort and re-arrange the resultsets/bands appropriately.
        /// </summary>
        public virtual bool OnSortColumn(int bandNo, int columnNo, bool shiftKey)
        {
            if (this.SortColumnHandled())
            {
                // shiftKey is passed so handlers can tell when shift was held during the sort. The
                // cancel rule is the same as in the other overload.
                SortColumnEventArgs e = new SortColumnEventArgs(bandNo, columnNo, shiftKey);
                this.SortColumn(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool SortColumnHandled()
        {
            return this.SortColumn != null;
        }
        #endregion

        #region UnGroupColumn event notification methods
        /// <summary>
        /// Raised when the user ungroups the grid by a column
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_UnGroupColumn")]
        public event UnGroupColumnEventHandler UnGroupColumn;

        /// <summary>
        /// This method is called when the user checks or unchecks a column to
        /// be group by.
        /// </summary>
        /// <param name="column">Column being grouped</param>
        public virtual bool OnUnGroupColumn(UltraGridColumn column)
        {
            if (this.UnGroupColumn != null)
            {
                ColumnEventArgs e = new ColumnEventArgs(column);
                this.UnGroupColumn(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool UnGroupColumnHandled()
        {
            return this.UnGroupColumn != null;
        }
        #endregion

        #region UpdateGrid event notification methods
        /// <summary>
        /// Raised when the grid has completed updating it's data
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_UpdateGrid")]
        public event UpdateGridEventHandler UpdateGrid;

        /// <summary>
        /// This method is called when the grid has completed batch updating.
        /// </summary>
        public virtual void OnUpdateGrid(UltraWebGrid grid) 
        {
            if (this.UpdateGrid != null)
            {
                this.UpdateGrid(this, new UpdateEventArgs(grid));
            }
        }

        internal bool UpdateGridHandled()
        {
            return this.UpdateGrid != null;
        }
        #endregion

        #region UpdateCell notification methods
        /// <summary>
        /// Raised when the user updates the value of a cell
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_UpdateCell")]
        public event UpdateCellEventHandler UpdateCell;

        /// <summary>
        /// This method is called when the user edits a cell within this grid.  Use this
        /// to notify of updates outside a batch update.
        /// </summary>
        /// <param name="cell">Cell being edited</param>
        /// <param name="oldValue">Recordset and grid's previous values</param>
        public virtual void OnUpdateCell(UltraGridCell cell, object oldValue) {
            if (this.UpdateCell != null)
            {
                // Update notifications have no cancel result. Handlers can only react to the
                // change.
                CellEventArgs e = new CellEventArgs(cell, oldValue);
                this.UpdateCell(this, e);
            }
        }

        internal bool UpdateCellHandled()
        {
            return this.UpdateCell != null;
        }
        #endregion

        #region UpdateCellBatch notification methods
        /// <summary>
        /// Raised when the user updates the value of a cell
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_UpdateCellBatch")]
        public event UpdateCellBatchEventHandler UpdateCellBatch;

        /// <summary>
        /// This method is called when the user edits a cell within this grid.  Use this
        /// to notify of updates in batch update mode.
        /// </summary>
        /// <param name="cell">Cell being edited</param>
        /// <param name="oldValue">Recordset and grid's previous values</param>
        public virtual void OnUpdateCellBatch(UltraGridCell cell, object oldValue)
        {
            if (this.UpdateCellBatch != null)
            {
                CellEventArgs e = new CellEventArgs(cell, oldValue);
                this.UpdateCellBatch(this, e);
            }
        }

        internal bool UpdateCellBatchHandled()
        {
            return this.UpdateCellBatch != null;
        }
        #endregion

        #region UpdateRow notification methods
        /// <summary>
        /// Raised when the user updates a row by enter/exit a row
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_UpdateRow")]
        public event UpdateRowEventHandler UpdateRow;

        /// <summary>
        /// This method is called when the user edits a row within this grid.  Use this
        /// to notify of updates outside a batch update.  
        /// When you realize a new row is added, you can check this by calling
        /// <see cref="Infragistics.WebUI.UltraWebGrid.UltraGridRow.IsAddRow"/>
        /// </summary>
        /// <param name="row">Row being edited</param>
        /// <param name="oldRow">Recordset and grid's previous row values</param>
        public virtual bool OnUpdateRow(UltraGridRow row, object oldRow) 
        {
            if (this.UpdateRow != null)
            {
                // oldRow carries the previous values. A true result means a handler cancelled the
                // update.
                RowEventArgs e = new RowEventArgs(row, oldRow);
                this.UpdateRow(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool UpdateRowHandled()
        {
            return this.UpdateRow != null;
        }
        #endregion

        #region UpdateRowBatch notification methods
        /// <summary>
        /// Raised when the user updates a row by enter/exit a row
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_UpdateRowBatch")]
        public event UpdateRowBatchEventHandler UpdateRowBatch;

        /// <summary>
        /// This method is called when the user edits a row within this grid in batch update mode
        /// </summary>
        /// <param name="row">Row being edited</param>
        /// <param name="oldRow">Recordset and grid's previous row values</param>
        public virtual bool OnUpdateRowBatch(UltraGridRow row, object oldRow)
        {
            if (this.UpdateRowBatch != null)
            {
                // Batch counterpart of UpdateRow with the same cancel rule.
                RowEventArgs e = new RowEventArgs(row, oldRow);
                this.UpdateRowBatch(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal bool UpdateRowBatchHandled()
        {
            return this.UpdateRowBatch != null;
        }
        #endregion

        #region DemandLoad methods
        /// <summary>
        /// Raised when the user expands a row which demandLoad is set a true.  This allows you to
        /// dynamically fetch the data which is associated with the specified row.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_DemandLoad")]
        public event DemandLoadEventHandler DemandLoad;

        /// <summary>
        /// Raised when the user expands a row which demandLoad is set a true.  This allows you to
        /// dynamically fetch the data which is associated with the specified row.
        /// </summary>
        public virtual void OnDemandLoad(UltraGridRow row) 
        {
            if (this.DemandLoad != null)
                this.DemandLoad(this, new RowEventArgs(row));
        }

        internal bool DemandLoadHandled()
        {
            return this.DemandLoad != null;
        }
        #endregion

        #region SelectedIndexChanged
        /// <summary>
        /// Hides the BaseDataList's selectedindexchanged event, which fires when the 
        /// selected row changes.  By marking it as browsable=false and editorbrowsable=advanced,
        /// it still fires in the code but doesn't show up in the UI.  To listen for SelectedRowChanged events
        /// use the grid's <see cref="Infragistics.WebUI.UltraWebGrid.UltraWebGrid.SelectedRowsChange"/> event instead
        /// which fires when the selection changes.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public event EventHandler SelectedIndexChanged;

        #endregion

        #region TemplatedColumnRestored methods
        /// <summary>
        /// Raised when a templated column is restored from the viewstate (if the template
        /// had previously been cleared by the grid to save space in the viewstate)
        /// </summary>
        [LocalizedDescription("LD_UltraWebGrid_E_TemplatedColumnRestored")]
        public event TemplatedColumnRestoredEventHandler TemplatedColumnRestored;

        /// <summary>
        /// Raised when a templated column is restored from the viewstate (if the template
        /// had previously been cleared by the grid to save space in the viewstate)
        /// </summary>
        /// <param name="column">Column whose templates were restored</param>
        public virtual void OnTemplatedColumnRestored(UltraGridColumn column)
        {
            if (this.TemplatedColumnRestored != null)
                this.TemplatedColumnRestored(this, new ColumnEventArgs(column));
        }

        internal bool TemplatedColumnRestoredHandled()
        {
            return this.TemplatedColumnRestored != null;
        }
        #endregion

        #region IUltraLicensedComponent
        /// <summary>
        /// Returns the license associated with this grid, used by the licensing provider
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                // This is null after Dispose has run.
                return license;
            }
        }
        #endregion IUltraLicensedComponent

        #region Dispose

        /// <summary>
        /// isDisposing is set before anything else is released. base.Dispose sits in finally so it
        /// still runs if disposing the license throws. The license is nulled after disposal, so a
        /// second Dispose does not dispose it again.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                this.isDisposing = true;

                if (this.license != null)
                {
                    ((License)this.license).Dispose();
                    this.license = null;
                }
                // Only the references to the calc manager are dropped here; it is not disposed.
                if (this.calcManager != null)
                {
                    this.calcManager = null;
                    this.lastCalcManagerGridRegisteredTo = null;
                }
            }
            finally
            {
                base.Dispose();
            }
        }

        #endregion Dispose

        #region About
        [LocalizedDescription("LD_UltraWebGrid_P_Aboutgetreturn")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [LocalizedCategory("LC_Design")]
        [Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [DesignOnly(true)]
        public object About
		{
			get
			{
				// Always null. The property exists only so the design-time editor attached to it
				// can open.
				return null;
			}
        }
        #endregion About

        #region internal methods used to help semantics of layout

        /// <summary>
        /// Chooses the renderer for this request and sets the layout's Browser target to match. The
        /// first renderer created is cached, so every later call returns it unchanged, whatever
        /// protection, Browser level or request it is called with.
        /// </summary>
        internal GridRendererBase getRenderer(bool protection)
        {
            // The renderer is cached once created.
            //
            if (null != this.renderer)
                return this.renderer;

            UltraGridLayout layout = this.DisplayLayout;
            // With protection, no page or design mode, the request is never read: the full DHTML
            // renderer is used and the target is fixed at IE6.
            if (protection || this.Page == null || this.IsDesign)
            {
                this.renderer = new RenderDHTMLGrid(layout);
				this.DisplayLayout.Browser = BrowserTarget.IE6;
                return this.renderer;
            }

            // DownLevel always gets the down-level HTML renderer, and the layout's Browser target
            // keeps whatever value it already had.
            if (this.Browser == BrowserLevel.DownLevel)
            {
                this.renderer = new RenderDnLvlHTML(layout);
                return this.renderer;
            }

            string browser = this.Page.Request.Browser.Browser;
            string browserVersion = this.Page.Request.Browser.Version;

            string[] ver;
            int major, minor;

            // The version string is split on dots, so "6.0" gives major 6 and minor 0, and "5.01"
            // gives 5 and 1. A part that fails to parse as one of the caught exception types
            // leaves that part, and any part after it, at 0. An unparseable version therefore
            // counts as 0.0.
            ver = browserVersion.Split(('.'));
            major = 0;
            minor = 0;
            try
            {
                if (ver.Length > 0)
                    major = System.Convert.ToInt32(ver[0]);
                if (ver.Length > 1)
                    minor = System.Convert.ToInt32(ver[1]);
            }
            catch (System.ArgumentException){} /* Ignore these exceptions */
            catch (System.FormatException){}
            catch (System.OverflowException){}
            finally {}

            // IE of major 5 or above, or any IE when Browser is UpLevel, gets IE5 or IE6. "5.01"
            // gives IE5 and "5.5" gives IE6, because minor 5 is not below 5. "6.0" gives IE6.
            // "4.0" with UpLevel gives IE5, because 4 <= 5 and 0 < 5. Below 5 without UpLevel, the
            // target is IE4.
            if (browser.Equals("IE"))
            {
                if (major >= 5 || this.Browser == BrowserLevel.UpLevel)
                {
                    if (major <= 5 && minor < 5)
                    {
						// For IE5.1
                        layout.Browser = BrowserTarget.IE5;
					}
					else
					{
                        layout.Browser = BrowserTarget.IE6;
                    }
                }
                else
                {
                    layout.Browser = BrowserTarget.IE4;
                }
            }
            else if (browser.Equals("Netscape") || browser.Equals("AppleMAC-Safari"))
            {
                // The order of the user agent checks decides the target. "Firefox" wins first and
                // "Netscape/8" is also treated as Firefox. "Netscape/7" or any agent containing
                // "Safari" gets Net7, and everything else gets Net6. Versions below 5 get Net4
                // unless Browser is UpLevel.
                if (major >= 5 || this.Browser == BrowserLevel.UpLevel)
                {
                    // Check user agent for Firefox in which case we'll set the
                    // supported client brower to Firefox
                    if (this.Page.Request.UserAgent.IndexOf("Firefox") >= 0)
                    {
                        layout.Browser=BrowserTarget.FireFox;
                    }
                    else
                    {
                        // Netscape 8 is treated as a Mozilla browser (which it is).
                        // 
                        if (this.Page.Request.UserAgent.IndexOf("Netscape/8") >= 0)
                        {
                            layout.Browser=BrowserTarget.FireFox;
                        }
                        else
                        {
                            // Safari doesn't behave like Netscape 6. For example it doesn't support
                            // white-space pre css style, which we use when adding the band header so
                            // limit the text to the column width. Treat that in Netscape 7 mode rather
                            // than 6.
                            // 
                            if (this.Page.Request.UserAgent.IndexOf("Netscape/7") >= 0 || this.Page.Request.UserAgent.IndexOf("Safari") >= 0)
                            {
                                layout.Browser=BrowserTarget.Net7;
                            }
                            else
                            {
                                layout.Browser=BrowserTarget.Net6;
                            }
                        }
                    }
                }
                else
                {
                    layout.Browser = BrowserTarget.Net4;
                }
            }
            else if (browser.Equals("Gecko"))
            {
                // For Gecko only a Firefox user agent changes the target. Otherwise the layout
                // keeps its current Browser value.
                if (this.Page.Request.UserAgent.IndexOf("Firefox") >= 0)
                {
                    layout.Browser=BrowserTarget.FireFox;
                }
            }
            else
            {
                // Any other browser name is handled the same way: only a Firefox user agent sets a
                // target.
                if (this.Page.Request.UserAgent.IndexOf("Firefox") >= 0)
                {
                    layout.Browser=BrowserTarget.FireFox;
                }
            }

            // The XML renderer is used only at the Xml level and only when the layout is not
            // Netscape. In the next test && binds tighter than ||. So DHTML is used when the
            // target is neither Net4 nor Net6, or whenever Browser is UpLevel. Net4 and Net6 below
            // UpLevel fall through to down-level HTML.
            if (this.Browser == BrowserLevel.Xml && !layout.IsNetscape())
            {
                this.renderer = new RenderXmlGrid(this.lo);
            }
            else if (this.DisplayLayout.Browser != BrowserTarget.Net4 && this.DisplayLayout.Browser!=BrowserTarget.Net6  || this.Browser == BrowserLevel.UpLevel)
						this.renderer = new RenderDHTMLGrid(this.lo);
            else
                this.renderer = new RenderDnLvlHTML(this.lo);

            return this.renderer;
        }

        /// <summary>
        /// Splits on any of the given characters. Adjacent separators produce empty entries.
        /// Passing no characters makes String.Split break on whitespace.
        /// </summary>
        internal static string[] SplitName( string str, string gridName, params char[] splitChar )
        {
            return str.Split( splitChar );
        }

        #endregion

		#region protected override member overrides

		protected override void CreateControlHierarchy(bool useDataSource) 
		{
            object values = null;

			int itemCount = -1;

			if (!useDataSource) 
			{
                // The unboxing cast requires ViewState to already hold an int under "ItemCount"
                // when the hierarchy is rebuilt without the data source. -1 means there are no
                // items to recreate.
                itemCount = (int)ViewState["ItemCount"];
				if (itemCount != -1)
					values = new DummyDataSource(itemCount); 
			}
			else 
				values = DataSource;


			// -1 is stored when there is no data source, so the next rebuild from view state
			// creates no dummy source.
			if (useDataSource) 
                ViewState["ItemCount"] = (values != null) ? itemCount : -1;
		}


		
		
		protected override void PrepareControlHierarchy()
		{
			if (!HasControls())
				return;
		}
		#endregion
	
        #region Partial Public Methods

        /// <summary>
        /// Expand all bands for the grid
        /// </summary>
        public void ExpandAll()
        {
            this.ExpandRows(null, this.Rows, true);
        }
    
        /// <summary>
        /// Expand or collapse bands for the grid
        /// </summary>
        public void ExpandAll(bool expand)
        {
            this.ExpandRows(null, this.Rows, expand);
        }

        /// <summary>
        /// Walks rows depth first, setting Expanded only on rows that have child rows. With a null
        /// band every level is visited and toggled. With a band, rows in lower-index bands are
        /// walked but not toggled, rows in that band are toggled, and deeper bands are never
        /// reached. For example, with band 1, band 0 rows are descended through, band 1 rows change
        /// and band 2 rows are skipped.
        /// </summary>
        internal void ExpandRows(UltraGridBand band, RowsCollection rows, bool expand)
        {
            // Expanding everything in XML load-on-demand mode is refused with an exception before
            // any row changes, so a call never leaves the rows half expanded.
            if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
                throw new Exception(SR.GetString("LD_UltraGridLayout_ExpandAll_Not_Supported"));

            foreach(UltraGridRow row in rows)
            {
                if (band == null || row.Band.Index <= band.Index)
                {
                    if (row.HasChildRows)
                    {
                        if (band == null || row.Band == band)
                            row.Expanded = expand;
                        // Recursion only follows rows with children, so leaf rows end the descent.
                        ExpandRows(band, row.Rows, expand);
                    }
                }
            }
        }

        #endregion	
    }

}
