namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Data.Common;
	using System.Drawing.Design;
	using System.Text;
    using System.Runtime.CompilerServices;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Windows.Forms.Design;
    using System.Web.SessionState;

	/// <summary>
	/// WebGrid
	/// </summary>
	public partial class UltraWebGrid : System.Web.UI.WebControls.BaseDataList, System.Web.UI.IPostBackDataHandler, System.Web.UI.IPostBackEventHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, System.Web.UI.INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
		#region GUI (Properties)		
		/// <summary>
		/// Gets the width of the grid.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebGrid_P_Width")]
		[LocalizedCategory("LC_Layout")]
		public override Unit Width
		{
			get
			{
				return DisplayLayout.FrameStyle.Width;
			}
			set
			{
				// The width is written only once the layout exists. The getter always reads
				// DisplayLayout, whether or not the layout is already there.
				if (lo != null)
					DisplayLayout.FrameStyle.Width = value;

				if ( IsDesign )
					RaiseComponentChanged( );
			}
		}
		#endregion GUI (Properties)

		#region XXXX DropDownCombo
		/// <summary>
		/// Property that preserves the state, whether this control is a drop down 
		/// of a webcombo or not.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DropDownCombo
		{
			get
			{
				return this.dropDownCombo;
			}
			set
			{
				this.dropDownCombo = value;
			}
		}

		#endregion

		#region JavaScript Support

		// Added RenderedPostJavaScript peoperty to store the grid's javascript that needs to me
		// rendered after the grid's html is rendered.
		//
		/// <summary>
		/// Gets or sets any javascript which needs to be rendered to the client after 
		/// the grid is rendered.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		DefaultValue( false ), NotifyParentProperty( true ), EditorBrowsable( EditorBrowsableState.Never )]
		public StringBuilder RenderedPostJavaScript
		{
			get
			{
				return this.renderedPostJavaScript;
			}
			set
			{
				this.renderedPostJavaScript = value;
			}
		}
		#endregion //JavaScript Support

        #region AutoRowCount

        internal int AutoRowCount
        {
            get { return _autoRowCount; }
            set { _autoRowCount = value; }
        }
        #endregion // AutoRowCount

        #region HierarchicalXmlServerNavigation
        internal string SortOrderReturned
        {
            get { return _sortOrder; }
        }

        internal string SortOrder
        {
            get
            {
                // An explicitly set sort order takes precedence. Otherwise one is built from band
                // 0's sorted columns, for example "Name, Date DESC".
                if (_sortOrder != null && _sortOrder.Length > 0)
                    return _sortOrder;
                StringBuilder sb = new System.Text.StringBuilder();
                SortedColsCollection sortedCols = this.Bands[0].SortedColumns;                
                for (int i = 0; i < sortedCols.Count; i++)
                {
                    if (sb.Length > 0)
                        sb.Append(", ");
                    sb.Append(sortedCols[i].Key);
                    if (sortedCols[i].SortIndicator == SortIndicator.Descending)
                        sb.Append(" DESC");
                }                
                return sb.ToString();
            }
            set
            {
               _sortOrder = value;
               if (_sortOrder != null && _sortOrder.Length > 0)
               {
                   // Sort orders for different bands are separated by ';'. The first entry goes to
                   // band 0, the second to band 1, and so on. An empty entry leaves that band's
                   // sort order unchanged.
                   string[] sortCols = _sortOrder.Split(new char[] { ';' });
                   // If there are more entries than bands, the whole string is ignored, although
                   // it has already been stored in _sortOrder.
                   if (sortCols.Length > this.Bands.Count)
                       return;
                   for (int i = 0; i < sortCols.Length; i++)
                   {
                       if (sortCols[i].Length == 0)
                           continue;
                       this.Bands[i].sortOrder = sortCols[i];
                   }
               }                
            }
        }
        #endregion HierarchicalXmlServerNavigation

        #region IsXmlHttpRequest
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false), DefaultValue(false) ]
        public bool IsXmlHttpRequest
        {
            get
            {
                return this.isXmlHttpRequest;
            }
            set
            {
                this.isXmlHttpRequest = value;
            }
        }
        #endregion //IsXmlHttpRequest

        #region JavaScriptFileName

		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")]
		[LocalizedCategory("LC_JavaScript")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("/ig_common/20061/scripts/ig_WebGrid.js")]
		[NotifyParentProperty(true)]
        public string JavaScriptFileName
		{ 
			get
			{
				return DisplayLayout.JavaScriptFileName;			
			}
			set
			{
				DisplayLayout.JavaScriptFileName = value; 

                if ( IsDesign )
                    RaiseComponentChanged( );
			}
		}
		#endregion //JavaScriptFileName

		#region JavaScriptFileNameCommon

		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")]
		[LocalizedCategory("LC_JavaScript")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("/ig_common/20061/Scripts/ig_shared.js")]
		[NotifyParentProperty(true)]
        public string JavaScriptFileNameCommon
		{ 
			get
			{			
				return DisplayLayout.JavaScriptFileNameCommon;			
			}
			set
			{
				DisplayLayout.JavaScriptFileNameCommon = value; 

                if ( IsDesign )
                    RaiseComponentChanged( );
			}
		}

		#endregion //JavaScriptFileNameCommon

		#region ImageUrls

		[LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")]
		[LocalizedCategory("LC_Images")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public ImageUrls ImageUrls
		{
			get
			{
				//UltraWebGrid/WebCombo is not setting remote resources properly
				//in UltraWebCombo
				if (DisplayLayout.ImageUrls.grid == null)
					DisplayLayout.ImageUrls.grid = this;

				return DisplayLayout.ImageUrls;
			}

			set
			{
				DisplayLayout.ImageUrls = value;
			}
		}
		#endregion //ImageUrls
		
		#region RowsDeleted		
		private bool RowsDeleted
		{
			get
			{
				// When no value has been stored in view state, this means no rows were deleted.
				object rowsDeleted = this.ViewState["RowsDeleted"];

				if (rowsDeleted == null)
					return false;

				return (bool)rowsDeleted;
			}
			set
			{
				this.ViewState["RowsDeleted"] = value;
			}
		}
		#endregion //RowsDeleted

		#region Rendering

		private void PreRenderGrid()
		{
		

            // The renderer is created once and reused across the later pre-render steps.
            if ( this.renderer == null )
                this.renderer = this.getRenderer( false );
		
			// We need to make sure that even for postbacks, we set the display property.
			// Otherwise, for the drop down editors, the underlying grid doesn't never gets hidden.
			//
			// ----------------------------------------------------------------------------------
			
			for( int b = 0; b < lo.Bands.Count; ++ b )
			{
				for( int c = 0; c < lo.Bands[ b ].Columns.Count; ++ c )
				{
					if ( lo.Bands[ b ].Columns[ c ].Type == ColumnType.Custom &&
						lo.Bands[ b ].Columns[ c ].EditorControlID != null &&
						lo.Bands[ b ].Columns[ c ].EditorControlID.Length > 0 )
					{
						System.Web.UI.Control control = RenderDHTMLGrid.FindControlNearGrid( 
							lo.Grid, lo.Bands[ b ].Columns[ c ].EditorControlID );
						if ( control != null )
						{
							// If the editor control is a grid and the column's valuelist is empty then
							// use the editor grid to render the valuelist. This eliminates the extra
							// code change requirement of having to do csv value list in the editor 
							// script.
							//
							if ( control.Controls != null && control.Controls.Count > 0 
								&& control.Controls[ 0 ] is UltraWebGrid 
								&& lo.Bands[ b ].Columns[ c ].ValueList.WebCombo == null )
								lo.Bands[ b ].Columns[ c ].ValueList.WebCombo = (WebControl)control;								
                            
							( (WebControl)control ).Style.Add( "display", "none" );
						}
					}
				}
			}
			// ----------------------------------------------------------------------------------

			if ( this.IsXmlHttpRequest == true )
			{                
				this.isRendertime = true;

                // when we are using an XMLHTTPRequest to retrieve data from the
                // grid on the server, RaisePostBackEvent is never called so the
                // performgrouprows never gets called, and we don't have to call
                // the initializefooter formulas since those only should happen
                // on the grids initial rendering

                if ( this.Page != null )
                    this.Page.RegisterRequiresPostBack( this );
            }
			else
			{
                // Moved the PerformGroupRows call from the handling customer postback rtn. event type
                // code in PerformClientPostbackStateChanges to here because it actually messed up the
                // hidden field contents by writing out the sort orders of the bands. Because
                // PerformClientPostbackStateChanges is called before the associated hidden fields are
                // filled in, it caused a synchronization problem between the hidden fields of the Sort
                // order and rows.
                //
				if ( this.NeedPerformGroupRows || this.DataSource == null && this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.Pager.PageCount == 1 && this.DisplayLayout.Rows.Count > this.DisplayLayout.Pager.PageSize )
					this.PerformGroupRows( );
				
				// Footer formulas are prepared only on a full render, not on an XmlHttpRequest.
				this.ReadyFooterFormulas();

                // Added EnsureCalculated method to IUltraCalcManager which needs to be called
                // in PreRender.
                //
                if ( this.CalcManager != null )
                    this.CalcManager.EnsureCalculated( this.DisplayLayout.CalcReference, true );

                // This reads the page's validator count; the value itself is not used.
                int validatorCount = DisplayLayout.Grid.Page.Validators.Count;


				// moved from Render
				if ( this.Page != null )
				{
					// Registering for both postback data and postback events lets the grid read
					// its hidden fields and handle client events on the next request.
					this.Page.RegisterRequiresRaiseEvent( this );
					this.Page.RegisterRequiresPostBack( this );

					string scr = this.Page.GetPostBackEventReference( this );

                    // call the general javascript code needed by all grids on the page (not dependent on
                    // any particular aspect of the grid itself)
                    this.renderer.RenderGeneralJavaScript( this.Page );

					// Initialize the name since it may have changed.
					//
					lo.Name = this.GetGridName( );
				
					// we're about to render the control, so set a flag
					this.isRendertime = true;
				}
			}
		}

		internal int CalculatePageCount()
		{
			
			UltraGridLayout layout = this.DisplayLayout;
			Pager pager = layout.Pager;

			// With custom paging the caller owns PageCount, so it is returned as set and never
			// recalculated here.
			if (pager.AllowCustomPaging)
			{
				return pager.PageCount;
			}
			else
			{
				int pageCount = 1;
				if (pager.AllowPaging)
				{
					
					int rowCount = this.AutoRowCount;

					// Rows from the server are used only when paging is on, loading on demand is
					// Xml and serverRowsLength is non-negative; otherwise the count of rows
					// already loaded is used.
					if (rowCount == 0)
						rowCount = (pager.AllowPaging && layout.LoadOnDemand == Infragistics.WebUI.UltraWebGrid.LoadOnDemand.Xml && this.serverRowsLength >= 0) ? this.serverRowsLength : layout.Rows.Count; 

					int pageSize = pager.PageSize;
					// A page size of zero means all rows go on one page. The row count is written
					// back into the Pager, so later calls see it as a real page size.
					if (pageSize == 0) 
					{
						pageSize = rowCount;
						pager.PageSize = pageSize; // cache this value in the Pager
					}

					// Integer division rounds down, so any leftover rows add one more page. For
					// example, 25 rows with a page size of 10 give 2 pages plus 1 for the 5
					// remaining rows, making 3.
					pageCount = rowCount == 0 ? 0 : rowCount / pageSize;

					// An empty grid still reports one page, so the pager never shows zero pages.
					if (rowCount == 0 || rowCount % pageSize > 0)
						pageCount++;
					pager.PageCount = pageCount;					
				}
				
				return pageCount;
			}
		}

		/// <summary>
		/// Populates the rows passed in with group by rows and sorts the rows. You need to call this method explicitly 
		/// if you want the group by rows to be populated.
		/// </summary>
		public void PerformGroupRows( )
		{		
			this.EnsureChildControls();
		
			UltraGridCell activeCell = this.DisplayLayout.ActiveCell;
			// A group-by row is not kept as the active row, because the group-by rows are rebuilt
			// by the regrouping below.
			UltraGridRow activeRow = this.DisplayLayout.ActiveRow is GroupByRow ? null : this.DisplayLayout.ActiveRow;

			// Suspend the calc manager notifications because sorting the rows will cause the row collection
			// and cell value changed notifications to be sent which will result in extensive formula 
			// re-evaluations.
			//
			if ( this.DisplayLayout.HasCalcReference )
				this.DisplayLayout.SuspendCalcManagerNotifications( );

			// Sorting replaces the row collection. The active row and active cell captured above
			// are assigned again afterwards.
			this.DisplayLayout.Rows	= this.SortGroupRows( this.DisplayLayout.Rows );

			this.DisplayLayout.ActiveRow = activeRow;
			this.DisplayLayout.ActiveCell = activeCell;

			// If something has been changed in the grid that required the pagecount
			// to be recalculated, we need to recalculate the pagecount.			
			//
			this.CalculatePageCount( );

			// The flag is cleared so that PreRenderGrid does not regroup again until something
			// sets it.
			this.NeedPerformGroupRows = false;

			// Resume the calc manager notifications.
			//
			if ( this.DisplayLayout.HasCalcReference )
			{
				this.DisplayLayout.ResumeCalcManagerNotifications( );

				// UltraGridBand's CalculatedReference will automatically call
				// VerifyGroupLevelFooterFormulas for each GroupByBand.
				// 
				foreach ( UltraGridBand band in this.DisplayLayout.Bands )
					band.CalcReference.VerifyGroupLevelFooterFormulas( );
			}
		}

		/// <summary>
		/// Sorts and groups the rows in the collection passed in and returns the
		/// new row collection. You can call this method repeatedly to perform 
		/// a multi-level sort on the rows.
		/// </summary>
		/// <param name="rows">Rows collection which needs to be sorted.</param>
		/// <returns>The sorted and grouped rows collection.</returns>
		protected RowsCollection SortGroupRows( RowsCollection rows )
		{
			// Remove any group by rows from the collection.
			//
			rows = this.UnGroupRows( rows );
			
			// Sort the rows.
			//
			UltraGridBand band = rows.Band;

			// Group-by rows are built only in OutlookGroupBy view, and only when band's first
			// sorted column is a group-by column. Any other sort leaves the collection flat.
			bool useDataSourceIndex = ViewType.OutlookGroupBy == this.DisplayLayout.ViewType 
				&& band.SortedColumns.Count > 0 && band.SortedColumns[0].IsGroupByColumn;

			rows.Sort( false );

			// AS - for OutlookGroupBy sorting.
			for ( int i = 0, count = rows.Count; i < count; i++ )
			{
				UltraGridRow row = rows[ i ];

				// AS - we only need to do this for outlook group by sorting
				if ( useDataSourceIndex )
					row.DataSourceIndex = i;
			}


			// Gets all the child bands recursively and sorts the rows and also
			// groups the rows.
			foreach ( UltraGridRow row in rows )
			{
				if ( !row.HasChildRows )
					continue;
				
				// We first need to set the sorted rows collection on the non-group by rows
				// before we can call GroupRows on the collection which sets the rows on
				// the group by row.
                row.setRows( this.SortGroupRows( row.Rows ) );
			}
		
			// Now create group by rows and set those rows as rows of the
			// group by rows. Also we will remove non-group by rows from this
			// collection.
			//
			if ( useDataSourceIndex )
				rows = this.GroupRows( rows, band.SortedColumns[ 0 ] );
			else
				OnInitializeFooter( rows );

			return rows;
		}

		/// <summary>
		/// Moves the rows from the collection into group by rows and groups the group
		/// by rows by the specified column.
		/// </summary>
		/// <param name="rows">Rows collection that needs to be grouped.</param>
		/// <param name="column">Column to group by.</param>
		/// <returns>The collection of group by rows.</returns>
		protected RowsCollection GroupRows( RowsCollection rows, 
			UltraGridColumn column )
		{
			if ( ! column.IsGroupByColumn )
				return rows;

			// The new collection tracks view state the same way the layout does. Pending changes
			// are copied before the rows are moved out of the source collection.
			RowsCollection newRows = new RowsCollection( this.DisplayLayout.IsTrackingViewState );

            // If we are tracking, copy the changes into the collection before they can get messed up.
            if (rows.IsTrackingViewState)
                newRows.CopyChanges(rows.changes);

			newRows.Band = rows.Band;
			newRows.SetOwner( rows.Owner );

			this.DisplayLayout.RegisterGroupByColumn( column );

			// Need to bump the group by column group by hierarchy version since
			// we added a group by collection to the rows collection above.
			//
			column.BumpGroupByHierarchyVersion( );

			for ( int i = 0; i < rows.Count; i++ )
			{
				GroupByRow groupByRow = new GroupByRow( this.DisplayLayout.IsTrackingViewState );
				groupByRow.Rows.Band = rows.Band;
				groupByRow.Column = column;
				groupByRow.Value = rows[ i ].GetCellValue( column );
				groupByRow.setParentCollection( newRows );

				// Now stick in all the rows that match the group by row value.
				//
				int j = i;
				object lastValue = rows[ i ].GetCellValue( column );

                // The add of each new group-by row is recorded first, then one InternalAdd for
                // each row moved into it. This keeps the saved change list in the same order as
                // the real operations.
                if (rows.IsTrackingViewState && j < rows.Count)
                    newRows.RecordChange(CreateCollectionChangeTriplet(UltraGridTrackedOperations.ADD, 0, 0));

				while ( j < rows.Count )
				{
					object childValue = rows[ j ].GetCellValue( column );

					// Two values are treated as one group when both are null, or when both are
					// non-null and Equals each other. Because the rows were sorted first, equal
					// values sit next to each other, so a single forward scan collects each group.
					if ( null == lastValue ? null != childValue : 
						null == childValue || ! childValue.Equals( lastValue ) )
					{
						// Exit the while loop.
						break;
					}

                    if (rows.IsTrackingViewState)
                        newRows.RecordChange(CreateCollectionChangeTriplet(UltraGridTrackedOperations.INTERNALADD, 0, 0));

					groupByRow.Rows.InternalAdd( rows[ j ] );
					rows[ j++ ].setParentCollection( groupByRow.Rows );
				}

				// This moves the outer loop past the rows just grouped. The outer loop's i++ then
				// lands on the first row of the next group.
				i = j - 1;

				// Preserve the view state of the rows collection we are adding while tracking.
				//
				newRows.Add( groupByRow, false, false );

				// Initilize the group by row if this was the last group by.
				//
				int columnIndex = rows.Band.SortedColumns.IndexOf( column );
				// Only the innermost group-by level gets its group-by row and footer initialized
				// here. Outer levels are initialized after their sub-levels are built further
				// down.
				if ( columnIndex >= rows.Band.SortedColumns.Count - 1 
					|| ! rows.Band.SortedColumns[ columnIndex + 1 ].IsGroupByColumn )
				{
					OnInitializeGroupByRow( groupByRow );
					OnInitializeFooter( groupByRow.Rows );
				}
			}

			// Recursively call this method to create sub level group by rows.
			//
			if ( rows.Band.SortedColumns.IndexOf( column ) 
				< rows.Band.SortedColumns.Count - 1 )
			{
				// This loop gives each group-by row the sub-grouped rows built from its own rows.
				foreach ( GroupByRow groupByRow in newRows )
				{
					groupByRow.setRows( this.GroupRows( groupByRow.Rows, 
						rows.Band.SortedColumns[ rows.Band.SortedColumns.IndexOf( column ) + 1 ] ) );
	
					OnInitializeGroupByRow( groupByRow );
				}
			}

			return newRows;

		}
		
        // This method removes any group by rows from the rows collection passed in
        // and returns a new rows collection containing non-group by rows.
		//		
		/// <summary>
		/// Removes group by rows and returns a flat collection of rows.
		/// </summary>
		/// <param name="rows">Rows collection that needs to be ungrouped.</param>
		/// <returns>The flat collection of rows.</returns>
		protected RowsCollection UnGroupRows( RowsCollection rows )
		{
			// A collection counts as grouped only when its first row is a GroupByRow. Empty or
			// flat collections are returned unchanged.
			if ( rows.Count == 0 || ! ( rows[ 0 ] is GroupByRow ) )
				return rows;

			RowsCollection newRows = new RowsCollection( this.DisplayLayout.IsTrackingViewState );
			newRows.CopyChanges( rows.changes );
			newRows.Band = rows.Band;
			newRows.SetOwner( rows.Owner );

			UltraGridColumn column = ( (GroupByRow)rows[ 0 ] ).Column;

			this.DisplayLayout.UnRegisterGroupByColumn( column );

			// Need to bump the group by column group by hierarchy version since
			// we removed a group by collection from the rows collection above.
			//
			column.BumpGroupByHierarchyVersion( );

            // Preserve the view state of the rows collection we are adding while tracking.
            //
            if ( rows.IsTrackingViewState )
                newRows.RecordChange( CreateCollectionChangeTriplet( UltraGridTrackedOperations.CLEAR, 0, 0 ) );

			foreach ( GroupByRow groupByRow in rows )
			{
				foreach ( UltraGridRow row in groupByRow.Rows )
				{
					newRows.InternalAdd( row );

					// We need to reset the data source index since in group by the data source index
					// actually represents the un-sorted data source index (unsorted by regular column
					// sorts).
					//
					row.DataSourceIndex = -1;
					
					row.setParentCollection( newRows );
				}
			}

			// Nested group-by levels are flattened one level per call. The recursion stops once
			// the first row is no longer a GroupByRow.
			return this.UnGroupRows( newRows );
		}
		#endregion // Rendering

		#region RenderStarted

		internal bool RenderStarted
		{
			get
			{
				return this.renderStarted;
			}
			set
			{
				this.renderStarted = value;
			}
		}

		#endregion // RenderStarted

		#region Render

		/// <summary>
		/// Renders client HTML
		/// </summary> 
		/// <param name="output">Passed in the HTML output stream so this component can write the appropriate HTML to be rendered on the client </param>
		protected override void Render(HtmlTextWriter output)
		{
			// Initialize the name here since it may have changed since the object was
			// constructed.
			//
			// --------------------------------------------------------------------------
			string gridName = this.GetGridName();
			// Don't reset the name after a postback. The name gets recalculated and
			// could be different each time the page gets loaded. Because we set this.Name
			// to null in Reset, this would only be an issue client side when the
			// user relies on the name of the grid client side which is not advisable	
			// anyways.
			//
			if ( ( this.Page != null && ! this.Page.IsPostBack ) ||
                ( gridName != lo.Name && ! this.IsXmlHttpRequest ) )
                lo.Name = gridName;
			// --------------------------------------------------------------------------

            if ( this.IsDesign )
                this.CreateChildControls( );
            else
                this.EnsureChildControls( );

            if ( this.Page != null )
                this.Page.VerifyRenderingInServerForm( this );

			// Make sure all attribute values we have over-ridden in this controls definition
			// override the respective values in the DisplayLayout.
			//
			lo.Left = this.Attributes.CssStyle[ "LEFT" ];
			lo.Top = this.Attributes.CssStyle[ "TOP" ];
			lo.Position = this.Attributes.CssStyle[ "POSITION" ];

			// Let GetCollection know we can now add our NavBar collection(s)
			this.RenderStarted = true;

            GridRendererBase layoutControl = this.getRenderer( true );
            layoutControl.Render( output );
		}

		/// <summary>
		/// Renders the html for the grid when in design mode.
		/// </summary>
		/// <param name="output">The HTML output stream to write to.</param>
		protected void RenderDesignTime(System.Web.UI.HtmlTextWriter output)
		{
			// When in design time, render like old UltraGrid.
			output.Write(@"<table>
<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr><tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr><tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr></table>");
		}
        #endregion //Rendering

		#region Plugin Architecture		
		/// <summary>
		/// This marks the designer as needing a refresh after the plug-in factories change.
		/// </summary>
		private void DirtyGridDesigner()
		{
			gridDesigner.IsDirty = true;
		}

		/// <summary>
		/// Adds specified factory to this consumer. Concrete consumers need to implement
		/// this method.
		/// </summary>
		/// <param name="factoryImpl">The factory to add.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IPlugInConsumer.AddFactory(IPlugInFactory factoryImpl)
		{
			// Delegate this call off to our chained consumer to do the implementation. 
			// Don't have to worry about chaining bootstraps since the owner is not the bootstrap.
			((IPlugInConsumer)this.mRendererConsumer).AddFactory(factoryImpl);

            // Only adding a factory marks the designer dirty; removing one does not.
            if ( null != this.gridDesigner )
                this.DirtyGridDesigner( );
		}

		/// <summary>
		///  Removes specified factory from this consumer. Concrete consumers need to implement
		///  this method.
		/// </summary>
		/// <param name="factoryImpl">The factory to remove.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IPlugInConsumer.RemoveFactory(IPlugInFactory factoryImpl)
		{
			// Delegate this call off to our chained consumer to do the implementation.             
			((IPlugInConsumer)this.mRendererConsumer).RemoveFactory(factoryImpl);
		}
		#endregion //Plugin Architecture	

		#region ViewState

        #region TrackViewState
        protected override void TrackViewState()
        {

            base.TrackViewState();
            ((System.Web.UI.IStateManager)DisplayLayout).TrackViewState();
        }
        #endregion //TrackViewState
        //
        #region SaveViewState
        protected override object SaveViewState()
        {   
            object baseState = base.SaveViewState();
            object gridState = ((System.Web.UI.IStateManager)this.DisplayLayout).SaveViewState();

            if (null != baseState || null != gridState)
            {
                return new object[] { baseState, gridState };
            }

            return null;

        }
        #endregion //SaveViewState

        #region LoadViewState
        protected override void LoadViewState(object savedState)
        {
            object baseState = null;
            object[] allStates = null;

            if (null != savedState)
            {
                allStates = (object[])savedState;
                // Any other shape is rejected as invalid view state.
                if (allStates.Length != 2)
                    throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

                baseState = allStates[0];
            }

            base.LoadViewState(baseState);

            if(allStates != null && allStates[1] != null)
                ((System.Web.UI.IStateManager)lo).LoadViewState(allStates[1]);

            // match up the grid instance and bands collection with the
            // loaded layout instance
            DisplayLayout.Grid = this;
            DisplayLayout.Bands.Lo = this.DisplayLayout;

            if (DisplayLayout.HasAddNewBox)
                DisplayLayout.AddNewBox.lo = this.DisplayLayout;

            if (null != DisplayLayout.GroupByBox)
                DisplayLayout.GroupByBox.lo = this.DisplayLayout;

            if (null != DisplayLayout.Pager)
                DisplayLayout.Pager.Lo = this.DisplayLayout;

            if (null == DisplayLayout.selectedRows)
                DisplayLayout.selectedRows = new SelectedRowsCollection(DisplayLayout);
            else
                DisplayLayout.selectedRows.lo = this.DisplayLayout;

            if (null == DisplayLayout.selectedCells)
                DisplayLayout.selectedCells = new SelectedCellsCollection(this.DisplayLayout);
            else
                DisplayLayout.selectedCells.lo = this.DisplayLayout;

            if (null == DisplayLayout.selectedColumns)
                DisplayLayout.selectedColumns = new SelectedColsCollection(DisplayLayout);
            else
                DisplayLayout.selectedColumns.lo = this.DisplayLayout;

            // Rows are linked to bands before sorted columns, selections and the active row or
            // cell are restored, since those lookups go through the rows.
            SetupRows(0, this.DisplayLayout.Rows, null);

            for (int i = 0; i < this.DisplayLayout.Grid.Bands.Count; i++)
            {
                UltraGridBand band = this.DisplayLayout.Grid.Bands[i];

                band.setPrimaryCollection(this.DisplayLayout.Grid.Bands);
                band.Layout = lo;
                band.Columns.setBand(band);

                band.SortedColumns.setBand(band);

                for (int j = 0; j < band.Columns.Count; j++)
                {
                    UltraGridColumn l_column = band.Columns[j];

                    l_column.setPrimaryCollection(band.Columns);

                    if (l_column.HasValueList)
                    {
                        foreach (ValueListItem item in l_column.ValueList.ValueListItems)
                            item.PrimaryCollection = l_column.ValueList.ValueListItems;

                        l_column.ValueList.ValueListItems.ValueList = l_column.ValueList;
                    }
                }

                band.SortedColumns.RestoreFromStrings();
            }

            // Selections and the active row or cell are restored only when there are rows to refer
            // to.
            if (this.Rows.Count > 0)
            {
                this.DisplayLayout.SelectedRows.RestoreFromStrings();
                this.DisplayLayout.SelectedCells.RestoreFromStrings();
                this.DisplayLayout.SelectedColumns.RestoreFromStrings();
                this.DisplayLayout.RestoreActiveRow();
                this.DisplayLayout.RestoreActiveCell();
            }

            // Initialize the group by collections.
            //
            System.Collections.IDictionary tmp = this.DisplayLayout.GroupByColumnRegistry;
        }
        #endregion //LoadViewState

        private void SetupRows(int bandIndex, RowsCollection rows, RowsCollection oldRows)
        {
            if (null == rows)
                return;

            // To support hierarchal grids
            //
            rows.Band = DisplayLayout.Bands[bandIndex];

            // the grid is trying to take multible collections structures
            // and put them into one - we need to make sure we keep the
            // parent collection correct for all rows
            for (int i = 0; i < rows.Count; i++)
            {
                UltraGridRow row = rows[i];

                // Set the cells collection's grid row since it used
                // for access to the row.
                //
                // And also set the primary collection references properly.
                //                    
                row.setParentCollection(rows);
                row.Cells.Row = row;
                if (!(row is GroupByRow))
                {
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        row.Cells[j].PrimaryCollection = row.Cells; 
                    }
                }
                else
                    ((GroupByRow)row).RestoreGroupColumn();

                if (row.HasChildRows)
                {
                    
                    // To support hierarchal grids
                    //
                    int nextBandIndex = bandIndex;                        
                    if (!(row is GroupByRow))
                        nextBandIndex = bandIndex + 1;                        

                    row.Rows.Band = DisplayLayout.Bands[nextBandIndex];
                    row.Rows.SetOwner(row);
                    SetupRows(nextBandIndex, row.Rows, null);
                }
            }
        }
		#endregion ViewState				

		/// <summary>
		/// Causes the UltraGrid and its child controls to bind to a data source. 
		/// When this method is called, the grid first removes all child controls 
		/// and then calls the CreateChildControls method.
		/// </summary>
		public override void DataBind()
		{
			try
			{
                base.OnDataBinding( EventArgs.Empty);

			}
            catch (System.Exception)
            {                
                throw;
            }


            // When doNotClearDataSource is set, a null DataSource leaves the current rows and
            // state unchanged.
            if (this.doNotClearDataSource && this.DataSource == null)
                return;

			// clear out any managed state (Controls)
			// clear out all managed and unmanaged state
            this.Controls.Clear();
	        this.ClearChildViewState();

	        // set up all managed state
            this.dataBinding.DataBind ( DataSource, DataMember );

	        // indicate that we have called CreateChildControls
	        this.ChildControlsCreated = true;

            // Previously the calcreferences were cleared because the complete
            // constructed child controls are cleared.
            //
            if ( this.lastCalcManagerGridRegisteredTo != null )
            {
                this.UnRegisterFromCalcManager( );
                this.RegisterWithCalcManager( );
            }
		}

		#region KeyNavEvents
        //
        #region ActiveCellChange

		/// <summary>
		/// Triggered before an UltraGridCell becomes active.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_ActiveCellChange")]
		public event ActiveCellChangeEventHandler ActiveCellChange
		{
			add { activeCellChangeHandler += value; }
			remove { activeCellChangeHandler -= value; }
		}

		
		/// <summary>
		/// Called when an UltraGridCell is about to become active.
		/// </summary>
		public virtual bool OnActiveCellChange (UltraGridCell cell)
		{
            if (null != activeCellChangeHandler)
            {
                CellEventArgs args = new CellEventArgs ( cell );
                activeCellChangeHandler ( this, args );
                // Returns true when a handler set Cancel. With no handler, the change is never
                // cancelled.
                return args.Cancel;
            }
            else
                return false;
		}

		/// <summary>
		/// Called when an UltraGridCell is about to become active.
		/// </summary>
		/// <param name="cell">The cell that is about to become active.</param>
		/// <param name="data">User-defined data that is sent to the server and placed in the CellEventArgs object.</param>
		/// <returns>True if the change was cancelled.</returns>
		public virtual bool OnActiveCellChange ( UltraGridCell cell, object data )
		{
			if ( activeCellChangeHandler != null )
			{
				CellEventArgs args = new CellEventArgs ( cell, data );
				activeCellChangeHandler ( this, args );
				return args.Cancel;
			}
			else
				return false;
		}

		internal bool ActiveCellChangeHandled ()
		{
			return null != activeCellChangeHandler;
		}
		#endregion ActiveCellChange
        //
        #region ActiveRowChange
		
		/// <summary>
		/// Triggered before an UltraGridRow becomes active.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraWebGrid_E_ActiveRowChange")]
		public event ActiveRowChangeEventHandler ActiveRowChange
		{
			add { activeRowChangeHandler += value; }
			remove { activeRowChangeHandler -= value; }
		}
		
		/// <summary>
		/// Called when an UltraGridRow is about to become active.
		/// </summary>
		public virtual bool OnActiveRowChange (UltraGridRow row)
		{
            if (null != activeRowChangeHandler)
            {
                RowEventArgs args = new RowEventArgs ( row );
                activeRowChangeHandler ( this, args );
                return args.Cancel;
            }
            else
                return false;
		}

		/// <summary>
		/// Called when an UltraGridRow is about to become active.
		/// </summary>
		/// <param name="row">Row that is about to become the active one.</param>
		/// <param name="data">User-defined data sent to the server in the 
		/// RowEventArgs object. </param>
		public virtual bool OnActiveRowChange ( UltraGridRow row, object data )
		{
			if ( activeRowChangeHandler != null )
			{
				RowEventArgs args = new RowEventArgs ( row, data );
				activeRowChangeHandler ( this, args );
				return args.Cancel;
			}
			else
				return false;
		}

		internal bool ActiveRowChangeHandled ()
		{
			return null != activeRowChangeHandler;
		}
		#endregion ActiveRowChange
		#endregion KeyNavEvents

        //
        #region AddRow

		/// <summary>
		/// Occurs when the user adds a new row.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_AddRow")]
        [LocalizedCategory("LC_Data")]
		public event AddRowEventHandler AddRow
		{
			add { addRowHandler += value; }
			remove { addRowHandler -= value; }
		}

		/// <summary>
		/// Called when the user adds a new row by using the Add Box
		/// </summary>
		/// <param name="row">New Row</param>
		public virtual bool OnAddRow( UltraGridRow row )
		{
			if ( addRowHandler != null)
			{
				RowEventArgs rowEvents = new RowEventArgs( row );
				addRowHandler( this, rowEvents );
				return rowEvents.Cancel;
			}
			else
				return false;
		}

		internal bool AddRowHandled()
		{
			return null != addRowHandler;
		}
		#endregion AddRow
        //
        #region AddRowBatch
		
		/// <summary>
		/// Occurs when the user adds a new row in a batch.
		/// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraWebGrid_E_AddRowBatch")]
		public event AddRowBatchEventHandler AddRowBatch
		{
			add { addRowBatchHandler += value; }
			remove { addRowBatchHandler -= value; }
		}
		
		/// <summary>
		/// Called when the user adds a new row by using the Add Box
		/// </summary>
		public virtual bool OnAddRowBatch( UltraGridRow row )
		{
			if ( addRowBatchHandler != null )
			{
				RowEventArgs rowArgs = new RowEventArgs( row );
				addRowBatchHandler( this, rowArgs );
				return rowArgs.Cancel;
			}
			else
				return false;
		}

		internal bool AddRowBatchHandled()
		{
			return null != addRowBatchHandler;
		}
        #endregion AddRowBatch
        //
        #region ClickCellButton
	
		/// <summary>
		/// Occurs when a cell's button has been clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_ClickCellButton")]
		[LocalizedCategory("LC_Behavior")]
		public event ClickCellButtonEventHandler ClickCellButton
		{
			add { clickCellButtonHandler += value; }
			remove { clickCellButtonHandler -= value; }
		}
		
		/// <summary>
		/// Called when an UltraGridCell's CellButton is clicked.
		/// </summary>
		public virtual void OnClickCellButton (UltraGridCell cell)
		{
			if (null != clickCellButtonHandler)
				clickCellButtonHandler (this, new CellEventArgs (cell));
		}

		internal bool ClickCellButtonHandled ()
		{
			return null != clickCellButtonHandler;
		}
        #endregion ClickCellButton
        //
        #region Click
	
		/// <summary>
		/// Occurs when a cell/column/row has been clicked
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_E_Click")]
		public event ClickEventHandler Click
		{
			add { clickHandler += value; }
			remove { clickHandler -= value; }
		}
		
		/// <summary>
		/// Called when a cell/column/row has been clicked on the client.
		/// </summary>
        public virtual void OnClick(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
            if (null != clickHandler)
            {
                clickHandler(this, new ClickEventArgs(row, column, cell));
			}
		}

        internal bool ClickHandled()
		{
			return null != clickHandler;
		}
        #endregion Click
        //
        #region CollapseRow

        /// <summary>
        /// Occurs when a row is about to have its children collapsed.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_E_CollapseRow")]
		public event CollapseRowEventHandler CollapseRow
		{
			add { collapseRowHandler += value; }
			remove { collapseRowHandler -= value; }
		}
		
		/// <summary>
		/// Called when the user collapses a row's children
		/// </summary>
		public virtual bool OnCollapseRow( UltraGridRow row )
		{
            if ( collapseRowHandler != null )
            {
                RowEventArgs rowEvents = new RowEventArgs( row );
                collapseRowHandler(this,rowEvents);
                return rowEvents.Cancel;
            }
            else
                return false;
		}

		internal bool CollapseRowHandled()
		{
			return null != collapseRowHandler;
		}
        #endregion CollapseRow

        #region ColumnMove

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_E_ColumnMove")]
		public event ColumnMoveEventHandler ColumnMove
		{
			add { columnMoveHandler += value; }
			remove { columnMoveHandler -= value; }
		}

		// OnColumnMove is public so user can manually call this method to alert move operation.
		//
		/// <summary>
		/// Method used to invoke the ColumnMove event.
		/// </summary>
		/// <param name="column">Column being moved.</param>
		/// <param name="index">Index column is being moved to.</param>
		/// <returns>True if the move was cancelled.</returns>
		public virtual bool OnColumnMove(UltraGridColumn column, object index)
		{
			// Handlers are only invoked when attached. Without any handler the move goes ahead.
			if (this.ColumnMoveHandled())
			{                
				ColumnEventArgs args = new ColumnEventArgs( column,index);
				columnMoveHandler(this,args);
				return args.Cancel;
			}
			
			return false;
		}

		internal bool ColumnMoveHandled()
		{
			return null != columnMoveHandler;
		}

        #endregion ColumnMove
		
		#region ColumnSizeChange

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_E_ColumnSizeChange")]
		public event ColumnSizeChangeEventHandler ColumnSizeChange
		{
			add { columnSizeChangeHandler += value; }
			remove { columnSizeChangeHandler -= value; }
		}

		// OnColumnSizeChange is public so user can manually call this method to alert size change operation.
		//
		/// <summary>
		/// Method used to invoke the ColumnSizeChange event.
		/// </summary>
		/// <param name="column">Column for which size has changed.</param>
		/// <param name="newSize">New size of the column.</param>
		/// <returns>True if the size change was cancelled.</returns>
		public virtual bool OnColumnSizeChange( UltraGridColumn column, object newSize )
		{
            if ( columnSizeChangeHandler != null )
            {
                ColumnEventArgs args = new ColumnEventArgs( column, newSize );

                columnSizeChangeHandler( this, args );

                // A true result means a handler cancelled the resize.
                return args.Cancel;
            }
            else
                return false;
		}

		internal bool ColumnSizeChangeHandled()
		{
			return ( null != columnSizeChangeHandler );
		}


		#endregion ColumnSizeChange
        //
        #region DblClick
	
		/// <summary>
		/// Occurs when a cell/column/row has been double-clicked
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_E_DblClick")]
		public event ClickEventHandler DblClick
		{
			add { dblClickHandler += value; }
			remove { dblClickHandler -= value; }
		}
		
		/// <summary>
		/// The server has received notification that a cell has been double-clicked on the client
		/// </summary>
        public virtual void OnDblClick(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
            if (null != dblClickHandler)
            {
                dblClickHandler(this, new ClickEventArgs(row, column, cell));
            }
		}

        internal bool DblClickHandled()
		{
			return null != dblClickHandler;
		}
		#endregion DblClick
	}
}
