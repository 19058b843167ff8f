/*
 * Builds the grid's template-driven child controls and turns client postback arguments into
 * changes to grid state. CreateChildControls instantiates row-edit, header and footer templates
 * for each band and templated column. If any templated column has a cell template, it walks the
 * row tree twice: InstantiateCellItems creates, binds and stores a CellItem per templated cell in
 * its column's CellItems, and FillCellItemsControlsCollection then adds those stored items to
 * Controls. RaisePostBackEvent splits its argument on ':' and switches on the first token,
 * resolving row paths from a top-level row index down through child Rows collections. In most
 * branches an On... hook returning true cancels or undoes the change, and ResetRowsOld clears
 * selection, scroll and active state after page and grouping changes.
 */
using System;
using System.Web;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Web.SessionState;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region UltraWebGrid Control
	/// <summary>
	/// UltraWebGrid adds powerful data display capabilities to your web pages.  Using
	/// UltraWebGrid you can create and modify delete rows of data; sort, group and
	/// filter data; resize columns and rows; click hyperlinks or buttons in a grid
	/// cell; display images; and create column headings and captions that remain fixed
	/// as the user scrolls a grid.
	/// </summary>
    public partial class UltraWebGrid : System.Web.UI.WebControls.BaseDataList, System.Web.UI.IPostBackEventHandler, System.Web.UI.IPostBackDataHandler, IUltraLicensedComponent, System.Web.UI.INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, IUltraCalcParticipant, WebControls.IProvideImageDirectoryResolution, IResolveStyles

	{
		#region Prototype methods

        /// <summary>
        /// Returns null unchanged; otherwise encodes through RenderDHTMLGrid.UrlEncode and replaces
        /// every '+' in the encoded result with a literal space.
        /// </summary>
        internal static string ConvertToUrlEncode( string input)
        {
            if (input == null) 
            { 
                return input;
            }
            
            input = RenderDHTMLGrid.UrlEncode(input);
            
            return input.Replace("+"," ");
        }



		/// <summary>
		/// Merges this new style into existing style object
		/// </summary>
        /// <param name="style">The other grid style object to merge</param>
		public void MergeStyle(GridItemStyle style)
		{
			// The style is merged only into the layout's FrameStyle, not into any band, row or
			// cell style.
			DisplayLayout.FrameStyle.MergeWith(style);
		}


		/// <summary>
		/// Creation is skipped when bCreateChildrenAllowed is false, and also on the first
		/// non-postback runtime request while a DataSource is set; at design time or on postback it
		/// proceeds.
		/// </summary>
		protected override void CreateChildControls()
		{
			if (!this.bCreateChildrenAllowed || ((this.Page != null && !this.IsDesign) && !this.Page.IsPostBack && this.DataSource != null))
			{
				return;
			}
			// Controls are cleared first so that repeated calls rebuild the template items instead
			// of adding them a second time.
			this.Controls.Clear();

			// Set only when some templated column has a CellTemplate; the row tree is walked only
			// in that case.
			bool hasTemplates = false;
			
			for (int i = 0; i < this.DisplayLayout.Bands.Count; i++)
			{
				UltraGridBand band = this.DisplayLayout.Bands[i];

				#region RowEditTemplate
				
				if (band.RowEditTemplate != null)
				{
					// A fresh container is created and stored on the band, then added to Controls
					// before DataBind, so binding runs with the item already parented under the
					// grid.
					band.RowEditItem = new RowEditItem(band);
					band.RowEditTemplate.InstantiateIn(band.RowEditItem);
					this.Controls.Add( band.RowEditItem );
					band.RowEditItem.DataBind();
				}
				#endregion  RowEditTemplate

				for (int c = 0; c < this.DisplayLayout.Bands[i].Columns.Count; c++)
				{
					// Only TemplatedColumn instances are checked for header, footer and cell
					// templates; other column types are passed over.
					if (this.DisplayLayout.Bands[i].Columns[c] is TemplatedColumn)
					{
						TemplatedColumn column = (TemplatedColumn)this.DisplayLayout.Bands[i].Columns[c];
						
						#region Header Template

						if (column.HeaderTemplate != null)
						{
							column.HeaderItem = new HeaderItem(column);
							column.HeaderTemplate.InstantiateIn(column.HeaderItem);
							this.Controls.Add(column.HeaderItem);
							column.HeaderItem.DataBind();
						}
						#endregion  // Header Template 

                        #region Footer Template

                        if (column.FooterTemplate != null)
                        {
                            column.FooterItem = new FooterItem(column);
                            column.FooterTemplate.InstantiateIn(column.FooterItem);
                            this.Controls.Add(column.FooterItem);
                            column.FooterItem.DataBind();
                        }
                        #endregion  // Footer Template 

						#region Cell Template when the cell template is set

						if (column.CellTemplate != null)
						{
							hasTemplates = true;

							// Items from the previous pass are dropped here; InstantiateCellItems
							// refills the list, reusing each cell's CellItemIndex as its slot.
							column.CellItems.Clear();
						}

						#endregion  // Cell Template 

					}

				}
			}

			// The templated cell items are instantiated recursively so that child rows
			// with a template associated with them are instantiated as well.
			if (hasTemplates)
			{
				// The instantiate pass must run first, because the fill pass only reads the items
				// it stored in each column's CellItems.
				this.InstantiateCellItems(this.DisplayLayout.Rows);
				this.FillCellItemsControlsCollection(this.DisplayLayout.Rows);
			}
		}

		#region InstantiateCellItems
		/// <summary>
		/// Walks the rows depth-first. For each cell of a non-group-by row whose column is
		/// templated with a CellTemplate, it builds a CellItem for that cell, instantiates the
		/// template into it, binds it and records it in the column's CellItems.
		/// </summary>
		private void InstantiateCellItems(RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				UltraGridRow row = rows[i];

				// GroupByRow classes do not support templated columns so their cells
				// are not checked for a CellItem.
				if (!(rows[i] is GroupByRow))
				{
					// for each row instantiate the celltemplate into a cell item
					for (int cellIndex = 0; cellIndex < row.Cells.Count; cellIndex++)
					{
						#region Outline

						if (row.Cells[cellIndex].Column is TemplatedColumn && ((TemplatedColumn)row.Cells[cellIndex].Column).CellTemplate != null)
						{
							TemplatedColumn column = (TemplatedColumn)row.Cells[cellIndex].Column;
							UltraGridCell cell = row.Cells[cellIndex];

							CellItem cellItem = new CellItem(cell);
							column.CellTemplate.InstantiateIn(cellItem);
							// Binding happens here, before the item is parented; it is added to
							// the grid's Controls later by FillCellItemsControlsCollection.
							cellItem.DataBind();

							#region Add Cell item to collection

                            // A cell with CellItemIndex -1 has no slot yet, so its item is
                            // appended and the returned position becomes its index. Otherwise the
                            // list is padded with nulls until the index is in range; for example,
                            // index 3 with Count 1 adds nulls at 1, 2 and 3, then slot 3 is
                            // overwritten.
                            if (cell.CellItemIndex == -1)
                                cell.CellItemIndex = column.CellItems.Add(cellItem);
                            else
                            {
                                while (column.CellItems.Count <= cell.CellItemIndex)
                                    column.CellItems.Add(null);

                                column.CellItems[cell.CellItemIndex] = cellItem;
                            }

							// The ID is generated by the rows collection after the item has been
							// stored.
							cellItem.ID = rows.GenerateCellItemID(cellItem);

							#endregion // Add Cell item to collection
						}

						#endregion Outline
					}
				}
				// The descent is outside the GroupByRow test, so rows beneath group-by rows are
				// still visited and their templated cells instantiated.
				if (row.Rows.Count > 0)
					this.InstantiateCellItems(row.Rows);
			}

		}
		#endregion InstantiateCellItems
		
		#region FillCellItemsControlsCollection
		/// <summary>
		/// Follows the same depth-first order as InstantiateCellItems and adds each cell's stored
		/// CellItem to Controls. It does not test for GroupByRow; a cell whose index is out of
		/// range or whose slot is null adds nothing.
		/// </summary>
		private void FillCellItemsControlsCollection(RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				#region Outline
				
				int rowIndex = rows[i].CollectionIndex;
				UltraGridRow row = rows[i];

				for (int cellIndex = 0; cellIndex < row.Cells.Count; cellIndex++)
				{
					if (row.Cells[cellIndex].Column is TemplatedColumn && ((TemplatedColumn)row.Cells[cellIndex].Column).CellTemplate != null)
					{
						TemplatedColumn column = (TemplatedColumn)row.Cells[cellIndex].Column;

						// The item is looked up by the cell's CellItemIndex. Cells with no
						// matching slot are skipped.
						int itemIndex = row.Cells[cellIndex].CellItemIndex;
						if (itemIndex < 0 || itemIndex >= column.CellItems.Count)
							continue;
					
						// Null entries are added to the collection, so the item can be null.
						object objCellItem = column.CellItems[itemIndex];
						if (objCellItem != null)
						{
							CellItem cellItem = (CellItem)objCellItem;
						
							this.Controls.Add(cellItem);
						}
					}
				}

				if (rows[i].Rows.Count > 0)
					this.FillCellItemsControlsCollection(rows[i].Rows);
				#endregion Outline
			}

		}
		#endregion FillCellItemsControlsCollection

		/// <summary>
		/// Returns an enumerator over the cells of the grid that hold invalid values.
		/// </summary>
		public InvalidCellsEnumerator GetInvalidCellsEnumerator()
		{
			// Each call returns a new enumerator bound to this grid.
			return new InvalidCellsEnumerator(this);
		}

		/// <summary>
		/// Makes sure that the child controls of the grid have been created.
		/// </summary>
		public new void EnsureChildControls()
		{
			// Hides the protected Control.EnsureChildControls behind a public method that forwards
			// to it, so code outside the control can force CreateChildControls to run.
			base.EnsureChildControls();
		}
		
		/// <summary>
		/// This method is called on by the postback framework when the client 
		/// has initiated a grid event of some kind. This signals the grid to
		/// update accordingly.
		/// </summary>
		/// <param name="eventArgument">The client value passed in</param>		
		public void RaisePostBackEvent(string eventArgument) 
		{
			// A null argument is ignored and no event is processed.
			if ( eventArgument == null ) 
			{
				return;
			}

			// Token 0 names the event and later tokens carry its parameters; for example,
			// "Sort:0_2:true" means band 0, column 2, with fire set.
			string[] strEventArguments = eventArgument.Split(':');

			if ( strEventArguments == null ) 
			{
				return;
			}

			UltraGridLayout layout = this.DisplayLayout;

			switch (strEventArguments[0]) 
			{
				case "Page":
					Pager pager = layout.Pager;
					// The requested page index is read from token 1.
					int newIndex = Convert.ToInt16(strEventArguments[1]);
					int nPrevIndex = pager.CurrentPageIndex;
					// When paging is off, the page request is ignored.
					if (pager.AllowPaging) 
					{
						pager.CurrentPageIndex = newIndex;
						// bInsidePageChange is true while OnPageIndexChanged runs. With Automatic
						// load-on-demand, the rows are cleared before the handler runs.
						bInsidePageChange = true;
						if ( this.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic )
						{
							this.DisplayLayout.Rows.Clear( );
						}

						// A true result cancels the change: the flag is reset and the previous
						// page index is restored.
						if ( OnPageIndexChanged( newIndex, nPrevIndex ) )
						{
							bInsidePageChange = false;
							pager.CurrentPageIndex = nPrevIndex;
							return;
						}
						bInsidePageChange = false;
						// The handler may change CurrentPageIndex, so its final value is read back
						// and reapplied after ResetRowsOld, which would otherwise set it to 1
						// because paging is on here.
						newIndex = pager.CurrentPageIndex;
						ResetRowsOld( );
						pager.CurrentPageIndex = newIndex;

						// With internal rows management, rows are regrouped for the new page.
						if ( this.DisplayLayout.EnableInternalRowsManagement )
							this.PerformGroupRows( );
					}
					break;
				case "Toggle":
					// Row keys drop their first character and split on '_'. The first number
					// indexes the top-level rows and each later number indexes the previous row's
					// child Rows; for example, "X2_0_5" resolves to Rows[2].Rows[0].Rows[5].
					String[] strParentRowKey = strEventArguments[1].Substring(1).Split('_');

					int number = Convert.ToInt16(strParentRowKey[0]);

					UltraGridRow UltraRow = layout.Grid.Rows[number];

					if (UltraRow == null) 
					{
						return;
					}
					for (int i = 1; i < strParentRowKey.Length; i++) 
					{
						number = Convert.ToInt16(strParentRowKey[i]);
						UltraRow = UltraRow.Rows[number];
					}

					// An expanded row collapses unless OnCollapseRow returns true; a collapsed row
					// expands unless OnExpandRow returns true.
					if (UltraRow.Expanded) 
					{
						if (!OnCollapseRow(UltraRow)) 
						{
							UltraRow.Expanded = false;
						}
					}
					else
					{
						if (!OnExpandRow(UltraRow))
						{
							UltraRow.Expanded = true;
							// this is where we automatically load the child rows, if it is manual onDemand
							// the ondemand method will return here
							if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Manual && !UltraRow.HasChildRows )
							{
								OnDemandLoad(UltraRow);
								return;
							}
						}
						break;
					}

					break;
				case "Edit":
										
					// Selections are cleared and every Modified row in the whole tree is reset
					// through cancelEditRows, so after this branch only the addressed row is
					// Modified.
					layout.SelectedRows.Clear();

                    // When editing, clear out selected columns as well
                    layout.SelectedColumns.Clear();

					cancelEditRows(layout.Grid.Rows);

					strParentRowKey = strEventArguments[1].Substring(1).Split('_');

					number = Convert.ToInt16(strParentRowKey[0]);

					UltraRow = layout.Grid.Rows[number];

					if (UltraRow == null) 
					{
						return;
					}
					for (int i = 1; i < strParentRowKey.Length; i++) 
					{
						number = Convert.ToInt16(strParentRowKey[i]);
						UltraRow = UltraRow.Rows[number];
					}

					// The addressed row is marked Modified and every one of its cells is flagged
					// as changed.
					UltraRow.DataChanged = DataChanged.Modified;

					for (int intCellCount = 0; intCellCount < UltraRow.Cells.Count; intCellCount++) 
					{
						UltraRow.Cells[intCellCount].DataChanged = true;
					}

					break;
				// The selection is replaced by the single addressed row, the active cell is
				// cleared and the active row set. OnSelectedRowsChange fires only after this state
				// is updated.
				case "SelectRow":
					layout.SelectedRows.Clear();
                    // Clear out selected columns as well
                    layout.SelectedColumns.Clear();
					
					strParentRowKey = strEventArguments[1].Substring(1).Split('_');

					number = Convert.ToInt16(strParentRowKey[0]);

					UltraRow = layout.Grid.Rows[number];

					if (UltraRow == null) 
					{
						return;
					}
					for (int i = 1; i < strParentRowKey.Length; i++) 
					{
						number = Convert.ToInt16(strParentRowKey[i]);
						UltraRow = UltraRow.Rows[number];
					}

					UltraRow.Selected = true;
					layout.SelectedRows.Add(UltraRow);
					layout.ActiveCell = null;
					layout.ActiveRow = UltraRow;

					this.OnSelectedRowsChange(layout.SelectedRows);

					break;
				case "Cancel":
					strParentRowKey = strEventArguments[1].Substring(1).Split('_');

					number = Convert.ToInt16(strParentRowKey[0]);

					UltraRow = this.DisplayLayout.Grid.Rows[number];

					if (UltraRow == null) 
					{
						return;
					}
					for (int i = 1; i < strParentRowKey.Length; i++) 
					{
						number = Convert.ToInt16(strParentRowKey[i]);
						UltraRow = UltraRow.Rows[number];
					}

					// The row returns to Unchanged and every cell's DataChanged flag is cleared.
					UltraRow.DataChanged = DataChanged.Unchanged;

					for (int intCellCount = 0; intCellCount < UltraRow.Cells.Count; intCellCount++) 
					{
						UltraRow.Cells[intCellCount].DataChanged = false;
					}

					break;
				// Within this method, Update resets the addressed row the same way Cancel does; no
				// cell values are written here.
				case "Update":

					strParentRowKey = strEventArguments[1].Substring(1).Split('_');

					number = Convert.ToInt16(strParentRowKey[0]);

					UltraRow = this.DisplayLayout.Grid.Rows[number];

					if (UltraRow == null) 
					{
						return;
					}
					for (int i = 1; i < strParentRowKey.Length; i++) 
					{
						number = Convert.ToInt16(strParentRowKey[i]);
						UltraRow = UltraRow.Rows[number];
					}

					UltraRow.DataChanged = DataChanged.Unchanged;

					for (int intCellCount = 0; intCellCount < UltraRow.Cells.Count; intCellCount++) 
					{
						UltraRow.Cells[intCellCount].DataChanged = false;
					}
					break;
				case "Sort":
					// Token 1 is "band_column". Fire is true only when a third token exists and is
					// not "false".
					String[] strBC = strEventArguments[1].Split('_');
					bool fire = false;
					if ( strEventArguments.Length > 2 && strEventArguments[2] != "false" ) 
					{
						fire = true;
					}

					int croBand = Convert.ToInt16(strBC[0]);
					int croColumn = Convert.ToInt16(strBC[1]);

					// A true result from OnSortColumn cancels the sort before any indicator or
					// collection changes.
					if ( OnSortColumn(croBand, croColumn, fire) ) 
					{
						return;
					}

					UltraGridBand UGB = this.Bands[croBand];
					if (UGB == null) 
					{
						return;
					}
					UltraGridColumn UGC = UGB.Columns[croColumn];
					if (UGC == null) 
					{
						return;
					}

					SortIndicator oldSortIndicator = UGC.SortIndicator;
					// Unless the column's sorting is Disabled, the sort becomes single-column when
					// the click is not a SortMulti click or fire is false. In that case every
					// other sorted column's indicator is set to None and SortedColumns is emptied.
					if ( UGC.SortIndicator != SortIndicator.Disabled ) 
					{
						if ( UGC.HeaderClickActionResolved != HeaderClickAction.SortMulti || !fire ) 
						{
							for (int i = 0; i < UGB.SortedColumns.Count; i++) 
							{
								if ( UGC != UGB.SortedColumns[i] && UGB.SortedColumns[i].SortIndicator != SortIndicator.Disabled) 
								{
									UGB.SortedColumns[i].SortIndicator = SortIndicator.None;
								}
							}
							UGB.SortedColumns.Clear();
						}
					}
					
					// Indicators cycle None to Ascending to Descending to Ascending; a Disabled
					// indicator stays as it is, and the column is then not added.
					if ( oldSortIndicator == SortIndicator.None ) 
					{
						UGC.SortIndicator = SortIndicator.Ascending;
					}
					else if ( oldSortIndicator == SortIndicator.Ascending ) 
					{
						UGC.SortIndicator = SortIndicator.Descending;
					}
					else if ( oldSortIndicator == SortIndicator.Descending )
					{
						UGC.SortIndicator = SortIndicator.Ascending;
					}

					if ( UGC.SortIndicator != SortIndicator.Disabled ) 
					{
						UGB.SortedColumns.Add(UGC);
						// The column is tied to the band's Columns, then PerformGroupRows is run
						// to apply the new sort.
						UGC.setPrimaryCollection( UGB.Columns );
						
						this.PerformGroupRows( );
					}
					break;
				case "Select":

					// Token 1 is "band_column". SelectedColumns is cleared before the lookups, so
					// a missing band or column still leaves no column selected.
					String[] strS = strEventArguments[1].Split('_');

					int sBand = Convert.ToInt16(strS[0]);
					int sColumn = Convert.ToInt16(strS[1]);

					DisplayLayout.SelectedColumns.Clear();

					UGB = this.Bands[sBand];

					if (UGB == null) 
					{
						return;
					}

					UGC = UGB.Columns[sColumn];

					if (UGC == null) 
					{
						return;
					}

					UGC.Selected = true;
					// The handler receives the layout's SelectedColumns after the column's
					// Selected flag is set.
					this.OnSelectedColumnsChange(this.DisplayLayout.SelectedColumns);						
					break;
				case "GroupByDrop":
					// Group-by drops are ignored when the target browser is IE6.
					if (layout.Browser == BrowserTarget.IE6)
						return;
					// For group and ungroup, tokens 2 and 3 are band and column indexes. The
					// grouping path also compares token 4 with "false", reads token 5 as "col" or
					// "band", and uses tokens 6 and 7 as the drop target's band and column.
					if (strEventArguments[1].Equals("group") || strEventArguments[1].Equals("ungroup"))
					{
						if (strEventArguments[1].Equals("group"))
						{
							UltraGridBand band = this.DisplayLayout.Bands[Int32.Parse(strEventArguments[2])];
							if (band == null)
								return;
							UltraGridColumn column = band.Columns[Int32.Parse(strEventArguments[3])];
							if (column == null)
								return;
							// The page is forced to 1 while grouping; iCurIndex is kept to restore
							// it if OnGroupColumn cancels.
							int iCurIndex = DisplayLayout.Pager.CurrentPageIndex;
							if (DisplayLayout.Pager.AllowPaging)
							{
								DisplayLayout.Pager.CurrentPageIndex = 1;
							}

							// The column is taken out of SortedColumns first, and temp records its
							// old position so a cancel can put it back.
							int temp = band.SortedColumns.IndexOf( column );
							if ( temp != -1 )
							{
								band.SortedColumns.Remove( column );
							}
							// end is the insert position. A drop on a column of the same band
							// (eight tokens, "col") counts the sorted columns before the target;
							// for example, sorted [A, B, C] with target C gives 2. Otherwise, for
							// short arguments or a same-band seven-token drop, it counts the
							// leading group-by columns, so [G1, G2, S] gives 2.
							int end = 0;
							if (strEventArguments[5].Equals("col") && strEventArguments.Length == 8 && strEventArguments[2].Equals(strEventArguments[6]))
							{
								for (int k = 0; k < band.SortedColumns.Count; k++)
								{
									if (band.Columns.IndexOf( band.SortedColumns[k]) == Int32.Parse(strEventArguments[7]))
									{
										break;
									}
									end++;
								}
							}
							else if (strEventArguments.Length < 7 || (strEventArguments.Length == 7 && strEventArguments[2] == strEventArguments[6]))
							{
								for (int k = 0; k < band.SortedColumns.Count; k++)
								{
									if (!band.SortedColumns[k].IsGroupByColumn)
									{
										break;
									}
									end++;
								}
							}
							if (!column.IsGroupByColumn)
							{
								column.IsGroupByColumnInternal = true;

								this.NeedPerformGroupRows = true;
							}
							// The header action and indicator are saved so a cancel can restore
							// them; the column is then forced to SortMulti and gets Ascending if
							// it had no active sort.
							HeaderClickAction savedHeaderClickAction = column.HeaderClickAction;
							SortIndicator savedSortIndicator = column.SortIndicator;
							column.HeaderClickAction = HeaderClickAction.SortMulti;
							if ( column.SortIndicator == SortIndicator.None || column.SortIndicator == SortIndicator.Disabled )
							{
								column.SortIndicator = SortIndicator.Ascending;
							}
							// For a same-band eight-token drop whose token 4 is "false" and whose
							// target is not "band", the insert moves one place later, placing the
							// column after the target; the end < Count test keeps the insert in
							// range.
							if ( strEventArguments.Length == 8 && strEventArguments[4].Equals("false") && end < band.SortedColumns.Count && !strEventArguments[5].Equals("band") && strEventArguments[2].Equals(strEventArguments[6]) )
							{
								end++;
							}
							band.SortedColumns.Insert( end, column );
							column.setPrimaryCollection( band.Columns );
							// A true result undoes the grouping: the flag, page index, old sorted
							// position, header action and indicator are all restored.
							if( this.OnGroupColumn(column) )
							{
								column.IsGroupByColumn = false;
								if (DisplayLayout.Pager.AllowPaging)
								{
									DisplayLayout.Pager.CurrentPageIndex = iCurIndex;
								}

								// restore the original sorted collection if there was one
								if ( temp != -1 )
								{
									band.SortedColumns.Insert( temp, column );	
								}
								column.HeaderClickAction = savedHeaderClickAction ;
								column.SortIndicator = savedSortIndicator; 

                                // With internal rows management, the break leaves the switch,
                                // skipping PerformGroupRows and the move handling. Otherwise the
                                // pending regroup is cancelled and the method returns.
                                if (DisplayLayout.EnableInternalRowsManagement)
                                    break;

                                this.NeedPerformGroupRows = false;
                                return;
							}
							// After a successful group, selection, scroll, active state and page
							// index are reset.
							ResetRowsOld();
						}
						else
						{
							UltraGridBand band = this.DisplayLayout.Bands[Int32.Parse(strEventArguments[2])];
							if (band == null)
								return;
							UltraGridColumn column = band.Columns[Int32.Parse(strEventArguments[3])];
							if (column == null)
								return;
							int iCurIndex = DisplayLayout.Pager.CurrentPageIndex;
							if (DisplayLayout.Pager.AllowPaging)
							{
								DisplayLayout.Pager.CurrentPageIndex = 1;
							}

							// The flag is cleared before OnUnGroupColumn runs; a true result sets
							// it back and restores the page index.
							column.IsGroupByColumn = false;
							if( this.OnUnGroupColumn(column) )
							{
								if (DisplayLayout.Pager.AllowPaging)
								{
									DisplayLayout.Pager.CurrentPageIndex = iCurIndex;
								}
								column.IsGroupByColumn = true;

                                if (DisplayLayout.EnableInternalRowsManagement)
                                    break;

                                this.NeedPerformGroupRows = false;
                                return;
							}
							ResetRowsOld();
						}

						// After a group or ungroup that was not cancelled, rows are regrouped when
						// the grid manages its own rows.
						if ( DisplayLayout.EnableInternalRowsManagement )
							this.PerformGroupRows( );
					}
					// A move arrives either with token 1 "move" (band 2, column 3, before-flag 4,
					// target 6) or as a ten-token argument with token 4 "move" and the same fields
					// shifted by three (5, 6, 7, 9).
					if (strEventArguments[1].Equals("move") || (strEventArguments.Length == 10 && strEventArguments[4].Equals("move")))
						{
							UltraGridBand band = null;
							UltraGridColumn column = null;
							UltraGridColumn destcolumn = null;
							bool before = false;
							if (strEventArguments[1].Equals("move"))
							{
								band = this.DisplayLayout.Bands[Int32.Parse(strEventArguments[2])];
								if (band == null)
									return;
								column = band.Columns[Int32.Parse(strEventArguments[3])];
								if (column == null)
									return;
								before = strEventArguments[4].Equals("true") ? true : false;;
								destcolumn = band.Columns[Int32.Parse(strEventArguments[6])];
								if (destcolumn == null)
									return;
							}
							else
							{
								band = this.DisplayLayout.Bands[Int32.Parse(strEventArguments[5])];
								if (band == null)
									return;
								column = band.Columns[Int32.Parse(strEventArguments[6])];
								if (column == null)
									return;
								before = strEventArguments[7].Equals("true") ? true : false;;
								destcolumn = band.Columns[Int32.Parse(strEventArguments[9])];
								if (destcolumn == null)
									return;
							}
						
							// Accounts for the column's own removal shifting later indexes. For
							// example, column 1 dropped after column 4 gives 4, column 5 before
							// column 2 gives 2, and column 5 after column 2 gives 3. A true result
							// from OnColumnMove cancels the move.
							int destindex = destcolumn.Index  + ((column.Index < destcolumn.Index)?(before ? -1 : 0) : (before ? 0 : 1));
							if( !this.OnColumnMove(column, destindex) )
							{
								column.Move(destindex);
							}

						}

					break;
				case "CellButtonClick":
					
					String[] strCString = null;
                    String[] strArray = null;
                    // In Xml load-on-demand mode, token 1 holds several '\x02'-separated fields
                    // and the path is in field 0; otherwise token 1 is the path itself. Either way
                    // the path is then split on '\x05'.
                    if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
                    {
						strCString = strEventArguments[1].Split( '\x02' );
                        strArray = strCString[0].Split('\x05');
                    }
                    else
                    {
                        strArray = strEventArguments[1].Split('\x05');
                    }
					String[] buttonKeys;

					int bkOffset= 0;
					// When the path has a second '\x05' part, that part is an underscore-separated
					// list whose first entry is a top-level row index and whose last entry is a
					// cell index.
					if (strArray.Length > 1)
					{
						buttonKeys = strArray[1].Split('_');

						// With built-in paging past page 1, the page-relative row index becomes
						// absolute; for example, page 3 with PageSize 20 turns client index 4 into
						// 4 + 2 * 20 = 44.
						if ( this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.EnableInternalRowsManagement && ! this.DisplayLayout.Pager.AllowCustomPaging && this.DisplayLayout.Pager.CurrentPageIndex > 1 )
						{
							// take the pagesize and multiply by the number of pg's before
							// to calc the actual index
							buttonKeys[0] = (int.Parse(buttonKeys[0]) + (this.DisplayLayout.Pager.CurrentPageIndex - 1) * this.DisplayLayout.Pager.PageSize).ToString();
						}
					}
					else //  this is an ondemand action
					{
						// Otherwise the whole part is split by SplitName against the layout name.
						// It must have at least three entries with "rc" second, and the row path
						// then starts at entry 2.
						string reversedPath = strArray[0];
						buttonKeys = SplitName(reversedPath, this.DisplayLayout.Name, new char[] { '_' });
						
						//make sure it's a row cell path
						if( buttonKeys.Length < 3 || buttonKeys[1] != "rc" )
							return;
						bkOffset = 2;
					}
					
					// get the band and then try to get the row,
					// if it's null return since no row to get to and if
					// the column for this cell is null return
					int startRow = Int32.Parse(buttonKeys[bkOffset]);
					UltraGridRow ownerRow = DisplayLayout.Rows[startRow];
					// since not found in rows collection it's an ondemand ability

					if( ownerRow == null )
					{
						// we only cache client changed rows for xml case
						if( this.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml )
							return;
						// Only in Xml mode is a missing row rebuilt as a detached row. The band
						// comes from field 2, the data key from field 3 split on '\x07', and the
						// cached cell values from the decoded field 1.
						UltraGridBand theBand = this.DisplayLayout.Bands[Int32.Parse(strCString[2]) ];
						string reversedParentKey = RenderDHTMLGrid.UrlDecode( strCString[1] );
						
						// prepare the collection to hold the cached row
						RowsCollection parentCollection	= new RowsCollection();
						parentCollection.Band = theBand;
						// create one rehydrated row
						ownerRow = new UltraGridRow();
						// add it to the row collection
						parentCollection.Add( ownerRow, false, false );

						// Create a data key array from the passed in array of string values
						object [] dataKeyArray = CreateDataKeyArray( theBand, strCString[3].Split('\x07') );

						// A single key value is stored as a scalar DataKey; composite keys are
						// stored as the whole array.
						if ( dataKeyArray.Length == 1 )
							ownerRow.DataKey = dataKeyArray[0];
						else
							ownerRow.DataKey = dataKeyArray;

						ownerRow.setParentCollection( parentCollection );

						// the cached columns are going to be separated by this character
						// and are structured in this way here, column index
						//  character 5(\x05),cell_value
						
						string[] cellInnerText = reversedParentKey.Split( '\x03' );
						foreach( string cellInner in cellInnerText )
						{
							string[] cellText = cellInner.Split( '\x05' );
							int cellColInd = Int32.Parse( cellText[1] );
							// Each cached value is parsed with USCulture, then the cell's
							// DataChanged flag is cleared, so restoring the value does not count
							// as an edit.
							SetCellValue( ownerRow.Cells[cellColInd], cellText[2], USCulture  );
							ownerRow.Cells[cellColInd].DataChanged = false;
						}
					}

					// Outside Xml mode, the entries between the first row index and the last cell
					// index descend child rows. In Xml mode, the row found or rebuilt above is
					// used directly.
					if (this.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml)
					{
						for (int i = bkOffset + 1; i < buttonKeys.Length - 1; i++)
						{
							ownerRow = ownerRow.Rows[Int32.Parse(buttonKeys[i])];

                            // If the row is not found, exit the loop.
                            if (null == ownerRow)
                                break;
						}
                        if ( null == ownerRow )
                            return;
					}
					
					// The last path entry is always the cell index within the resolved row.
					UltraGridCell selCell = ownerRow.Cells[Int32.Parse(buttonKeys[buttonKeys.Length - 1])];
					if (selCell == null)
						return;
					this.OnClickCellButton(selCell);
					break;

				case "HeaderDblClick":
				case "HeaderClick":
					#region HeaderClick and HeaderDblClick

					// The element name is split by SplitName; entries 2 and 3 are the band and
					// column indexes. Both click kinds pass only the column to the handler.
					string[] headerKeys = SplitName( strEventArguments[1], this.DisplayLayout.Name, new char[] { '_' } );
					int headerBandInd = Int32.Parse( headerKeys[2] );
					int headerColInd  = Int32.Parse( headerKeys[3] );
					UltraGridBand headerBand = this.DisplayLayout.Bands[headerBandInd];
					if ( headerBand == null )
						return;
					UltraGridColumn headerCol = headerBand.Columns[headerColInd];
					if ( headerCol == null )
						return;
                        
					if ( strEventArguments[0].Equals( "HeaderDblClick" ) )
						this.OnDblClick( null, headerCol, null );
					else
						this.OnClick( null, headerCol, null );

					#endregion // HeaderClick and HeaderDblClick

					break;
				case "RowDblClick":
				case "RowClick":
					#region RowClick and RowDblClick

					// ExtractRowPath yields the top-level row index followed by child indexes; the
					// walk stops at the first missing row.
					String[] rowStrKeys = this.ExtractRowPath( strEventArguments[1] );
					int rowInd = Int32.Parse( rowStrKeys[0] );
					UltraGridRow row = this.DisplayLayout.Rows[rowInd];
					if ( null == row )
						return;

					for ( int i = 1; i < rowStrKeys.Length; i++ )
					{
						row = row.Rows[ Int32.Parse( rowStrKeys[i] ) ];
						if ( null == row )
							break;
					}

					if ( null == row )
						return;

					if ( strEventArguments[0].Equals( "RowDblClick" ) )
						this.OnDblClick( row, null, null );
					else
						this.OnClick( row, null, null );

					#endregion // RowClick and RowDblClick

					break;
				case "CellDblClick":
				case "CellClick":
					#region CellClick and CellDblClick

					String[] cellStrKeys = this.ExtractRowPath( strEventArguments[1] );

					int cellRowInd = Int32.Parse( cellStrKeys[0] );
					UltraGridRow cellRow = this.DisplayLayout.Rows[cellRowInd];
					if ( null == cellRow )
						return;

					// The last entry is the cell index, so the walk stops before it; for example,
					// ["3","1","4"] resolves to Rows[3].Rows[1], cell 4.
					for ( int i = 1; i < cellStrKeys.Length - 1; i++ )
					{
						cellRow = cellRow.Rows[ Int32.Parse( cellStrKeys[i] ) ];
						if ( null == cellRow )
							break;
					}

					if ( null == cellRow )
						return;
                    UltraGridCell cellCell = cellRow.Cells[Int32.Parse(cellStrKeys[cellStrKeys.Length - 1])];
					if ( null == cellCell )
						return;

					if ( strEventArguments[0].Equals( "CellDblClick" ) )
						this.OnDblClick( null, null, cellCell );
					else
						this.OnClick( null, null, cellCell );

					#endregion // CellClick and CellDblClick

					break;
                case "Fix":
                    // Tokens 1 and 2 are the band and column indexes; Fixed is set true here
                    // because token 0 is "Fix".
                    UltraGridBand fixBand = DisplayLayout.Bands[Int32.Parse(strEventArguments[1])];
                    if (fixBand == null)
                        return;
                    UltraGridColumn fixCol = fixBand.Columns[Int32.Parse(strEventArguments[2])];
                    if (fixCol == null)
                        return;
                    fixCol.Header.Fixed = strEventArguments[0] == "Fix";
                    break;
                case "Unfix":
                    UltraGridBand unfixBand = DisplayLayout.Bands[Int32.Parse(strEventArguments[1])];
                    if (unfixBand == null)
                        return;
                    UltraGridColumn unfixCol = unfixBand.Columns[Int32.Parse(strEventArguments[2])];
                    if (unfixCol == null)
                        return;
                    // The same comparison yields false here because token 0 is "Unfix".
                    unfixCol.Header.Fixed = strEventArguments[0] == "Fix";
                    break;
			}
		}

		/// <summary>
		/// Drops selections, scroll offsets, the active cell and row, and _value, and returns to
		/// page 1 when paging is allowed. The page, group and ungroup branches call it after a
		/// change that was not cancelled.
		/// </summary>
		private void ResetRowsOld()
		{
			this.DisplayLayout.SelectedCells.Clear();
			this.DisplayLayout.SelectedRows.Clear();
			this.DisplayLayout.SelectedColumns.Clear();
			this.DisplayLayout.scrollLeft = 0;
			this.DisplayLayout.scrollTop = 0;
			this.DisplayLayout.ActiveCell = null;
			this.DisplayLayout.ActiveRow = null;
			this._value = "";

			if (this.DisplayLayout.Pager.AllowPaging)
			{
				this.DisplayLayout.Pager.CurrentPageIndex = 1; 
			}
		}

		/// <summary>
		/// Recursively deselects and collapses every row in the given collection and its
		/// descendants; a null collection is ignored.
		/// </summary>
		private void ClearChangedRows(RowsCollection rows)
		{
			if (rows == null)
				return;

			foreach (UltraGridRow UGR in rows)
			{
				if (UGR.Selected)
					UGR.Selected = false;
				if (UGR.Expanded)
					UGR.Expanded = false;
				if (UGR.Rows.Count > 0)
					ClearChangedRows(UGR.Rows);
			}
		}

		/// <summary>
		/// Recursively returns every Modified row to Unchanged and clears its cells' flags, leaving
		/// rows in any other state untouched. The Edit branch relies on this so only one row stays
		/// Modified.
		/// </summary>
		private void cancelEditRows(RowsCollection rows)
		{
			foreach (UltraGridRow UGR in rows)
			{
				if (UGR.DataChanged == DataChanged.Modified)
				{
					UGR.DataChanged = DataChanged.Unchanged;
					for (int i = 0 ; i < UGR.Cells.Count ; i++)
					{
						UGR.Cells[i].DataChanged = false;
					}
				}

				if (UGR.Rows.Count != 0)
					cancelEditRows(UGR.Rows);
			}
		}
		#endregion Prototype methods
	}
	#endregion UltraWebGrid Control
}
