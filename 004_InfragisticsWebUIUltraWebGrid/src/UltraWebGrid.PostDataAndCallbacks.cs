/*
 * Handles the data UltraWebGrid gets back from the browser, both on full postbacks and on
 * XmlHttpRequest callbacks. LoadPostData reads the grid's posted field, wraps it into an XML
 * document of state changes, binds data when no rows exist, and then applies the changes through
 * ProcessChanges. When the post is an XmlHttpRequest aimed at this grid, it passes the decoded
 * payload to RaiseCallbackEventHandler instead. That method splits the payload on control
 * characters and dispatches on its first field. Most branches raise OnXmlHTTPRequest, which
 * cancels the work by returning true, then bind data and raise the matching cell, row, delete or
 * page events. ResolveRowLevel and GetDataKeysFromCallback turn the client's level paths and key
 * strings into grid rows.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Design;
	using System.Text;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Util;
	using System.Resources;
	using Infragistics.WebUI.Util.Serialization;
	using System.Collections.Specialized;
	using Infragistics.WebUI.CalcEngine;
	
	/// <summary>
	/// <b>UltraWebGrid</b> is a rich, fast, data-bound grid in the form of an ASP.NET Web server control.
	/// It provides an proprietary binding to data controls and a rich API for manipulating the grid at runtime.
	/// </summary>
	public partial class UltraWebGrid : System.Web.UI.WebControls.BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, ISupportPresetSerialization, IUltraCalcParticipant, IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
		#region "Public members"

		/// <summary>
		/// RaiseCallbackEventHandler sets this from the callback command, so it describes the kind
		/// of callback being answered on the current request.
		/// </summary>
		internal XmlHTTPRequestType XmlRequestType
		{
			get
			{
				return this.xmlRequestType;
			}
		}

		#endregion

		#region "IPostBackDataHandler interface"

		
		/// <summary>
		/// LoadPostData implementation
		/// Called by the containing page when this control needs to handle postback data.
		/// Implements the LoadPostData() interface method of the IPostBackDataHandler Interface.
		/// </summary>
		public bool LoadPostData( string postDataKey, NameValueCollection values )
		{
			// The grid name has to be set first because it is the key of the posted field read on
			// the next line.
			DisplayLayout.Name = this.GetGridName();
			
			// Both raw posted values are kept on the instance before any branching, so they are
			// stored even when the request turns out to be a callback.
			_value = values[DisplayLayout.Name];
			_eventArguments = values[ "__EVENTARGUMENT" ];

			// Several grids on one page may each make their own XmlHttpRequest.
			if ( values["__EVENTTARGET"] == this.UniqueID && values["__EVENTARGUMENT"] == "XmlHttpRequest" )
			{
				// For a callback the payload is read from the field keyed by UniqueID, not by the
				// grid name, and "%2b" sequences are rewritten before decoding, the same rewrite
				// DeleteRow applies to its cell values.
				_value = RenderDHTMLGrid.UrlDecode( values[this.UniqueID].Replace("%2b", "%2b-"));
				// The whole callback is handled here during post-data loading; returning false
				// afterwards tells the page not to call RaisePostDataChangedEvent for this
				// control.
				this.RaiseCallbackEventHandler(_value);

				// we need to return false, so that the PostBack won't be raised
				return false;
			}

			// A missing or empty field means there is no client state, so nothing is processed and
			// the method returns false.
			if ( _value != null && _value.Length > 0 )
			{
				try
				{
					// Literal '+' characters are rewritten before the text is URL-decoded and
					// trimmed.
					string decodedValue = _value.Replace("+", "%2b-");
					StringBuilder sbXml = new StringBuilder(RenderDHTMLGrid.UrlDecode(decodedValue).Trim());
					// The decoded text is a run of StateChange elements; wrapping it in one root
					// element makes a single XML document, and the two replacements give each
					// StateChange element the same igtbl prefix as the root.
					sbXml.Insert(0, "<igtbl:UltraWebGrid>");
					sbXml.Append("</igtbl:UltraWebGrid>");

					sbXml = sbXml.Replace("<StateChange ", "<igtbl:StateChange ");
					sbXml = sbXml.Replace("</StateChange>", "</igtbl:StateChange>");

					//get the state of the grid
					_valueXml = LoadClientState(sbXml.ToString(), this.DisplayLayout.StateChanges);

					// set row selections to new collections
					if ( this.Rows.Count > 0 )
					{
						// Selections that already exist are kept in the oldSel fields, and the
						// layout gets new empty collections bound to lo in their place.
						this.oldSelRows = this.DisplayLayout.SelectedRows;
						this.oldSelCells = this.DisplayLayout.SelectedCells;
						this.oldSelCols = this.DisplayLayout.SelectedColumns;

						this.DisplayLayout.selectedRows = new SelectedRowsCollection(lo);
						this.DisplayLayout.selectedCells = new SelectedCellsCollection( lo );
						this.DisplayLayout.selectedColumns = new SelectedColsCollection(lo);
					}

					// In XML load-on-demand each band's sortOrder gets a comma-separated list of
					// its sorted columns' base names, with " DESC" for descending ones. For
					// example, Name ascending then Age descending gives "Name,Age DESC". The names
					// are appended to whatever sortOrder already holds.
					if ( this.Bands.Count > 0 && lo.LoadOnDemand == LoadOnDemand.Xml )
					{
						for ( int i = 0; i < this.Bands.Count; i++)
						{
							for ( int j = 0; j < Bands[i].SortedColumns.Count; j++)
							{
								Bands[i].sortOrder += (Bands[i].sortOrder.Length>0? ",": string.Empty) + 
									Bands[i].SortedColumns[j].BaseColumnName+
									(Bands[i].SortedColumns[j].SortIndicator == SortIndicator.Descending ? " DESC" : string.Empty);
							}
						}
					}

					// In virtual XML load-on-demand the first ScrollTop change turns the client's
					// scroll offset into the first row to render. An offset of 400 with the
					// default row height of 20 sets rowToStart to 20.
					if (this.lo.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual)
					{
						// reset this value for Virtual mode
						for ( int i = 0; i < this.lo.StateChanges.Count; i++ )
						{
							if ( lo.StateChanges[i].Type == "ScrollTop" )
							{
								int scrollPos = 0, rowHeight = 20;
								try
								{
									// A value that does not parse leaves scrollPos at 0, so
									// rowToStart is left unchanged.
									scrollPos = int.Parse( lo.StateChanges[i].Value );
								}
								catch ( Exception )
								{
								}

								// Only a positive offset changes rowToStart; the loop stops at the
								// first ScrollTop change in either case.
								if ( scrollPos > 0 )
								{
									rowHeight = lo.RowHeightDefault.IsEmpty ?  20 : (int) lo.RowHeightDefault.Value;
									this.rowToStart = scrollPos / rowHeight;
								}
								break;
							}
						}

					}


					// We need to bind to data only once.
					if ( this.DisplayLayout.Rows.Count == 0 && 
						!this.OnInitializeDataSource() &&
						(!this.RowsDeleted) &&
						!(this.DisplayLayout.Grid.EnableViewState && this.DisplayLayout.StateChanges.Count > 0 && ((this.DisplayLayout.StateChanges[0].Type == "SortedColumns" || 
	 								this.DisplayLayout.StateChanges[0].Type == "ColumnGroup")	&& this.DisplayLayout.Bands.Count > 0 && this.DisplayLayout.Bands[0].Columns.Count > 0)) )

					{
						// With ViewState on and a sort or group-by change from the client the columns
						// are already restored, so data binding is skipped in that case.
						this.doNotClearDataSource = true;
						// doNotClearDataSource is raised only for the length of this DataBind call
						// and lowered right after it.
						this.DataBind(); 
						this.doNotClearDataSource = false;


						// Selections are restored after DataBind is completed and before 
						// the snapshots below are taken.
						if (this.DataSource != null)
						{
							// Once binding has created the rows, the selections and the active row
							// and cell saved as strings can be matched to real objects. The
							// restored collections then become the old selections, and empty ones
							// replace them as above.
							this.DisplayLayout.SelectedRows.RestoreFromStrings();
							this.DisplayLayout.SelectedCells.RestoreFromStrings();
							this.DisplayLayout.SelectedColumns.RestoreFromStrings();
							this.DisplayLayout.RestoreActiveRow();
							this.DisplayLayout.RestoreActiveCell();
						
							this.oldSelRows = this.DisplayLayout.SelectedRows;
							this.oldSelCells = this.DisplayLayout.SelectedCells;
							this.oldSelCols = this.DisplayLayout.SelectedColumns;

							this.DisplayLayout.selectedRows = new SelectedRowsCollection(lo);
							this.DisplayLayout.selectedCells = new SelectedCellsCollection( lo );
							this.DisplayLayout.selectedColumns = new SelectedColsCollection(lo);
						}
					}

				
					// The flag is cleared before ProcessChanges, so any value it holds afterwards
					// was set while the changes were processed. It is cleared again after the
					// optional second bind so it does not carry over.
					needDataBind = false;

					// Changes are applied with fireEvents false; row updates found here still
					// raise OnUpdateRow and OnUpdateRowBatch inside ProcessChanges.
					this.ProcessChanges( DisplayLayout.StateChanges, false );


					// If Columns were recreated then we need to bind to data (after the StateChanges are processed).
					if (needDataBind && !OnInitializeDataSource() )
						this.DataBind();
					needDataBind = false;

				}
				catch 
				{
					// The exception is rethrown unchanged, so a parse or binding failure reaches
					// the page and isPostDataLoaded is not set.
					throw;
				}

				// Returning true reports changed data, so the page later calls
				// RaisePostDataChangedEvent for this control.
				this.isPostDataLoaded =true;
				return true;
			}
			return false;
		}


		private void RaiseCallbackEventHandler(string eventArgument)
		{
			string info = eventArgument;

			
			// A callback response is always rendered as XML load-on-demand with view state off,
			// whatever browser level was configured.
			this.Browser = BrowserLevel.Xml;
			this.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
			this.IsXmlHttpRequest = true;
			this.EnableViewState = false;


			// data split by \x01
			string []arg = info.Split(new Char[] { '\x01' } );
			

			UltraGridBand band = null;;
			UltraGridColumn column = null;
			int row = -1;
			object [] keys = null;
			// added for LOD
			object updRow = null;
			bool updateGrid = false;
			
			// arg[0] names the command and arg[1] onward carry its data. Inside them, fields are
			// split by \x02 and finer items by other control characters that differ per command.
			switch ( arg[0] )
			{
				case "LODXml":
				case "NeedMoreRows":
				case "Sort":
						
					if ( arg[0] == "LODXml" || arg[0] == "Sort")
					{
						if ( arg[0] == "LODXml" )
							this.xmlRequestType = XmlHTTPRequestType.LoadChildRows;
						else
							this.xmlRequestType = XmlHTTPRequestType.Sort;

						// LODXml and Sort data fields are [0] row path, [1] where clause, [2] sort
						// order, [3] column order and [4] newly grouped or sorted columns; fields
						// 1 to 4 are optional.
						string []data = arg[1].Split(new Char[]{'\x02'});

						// rowIndex
						if (data[0].Length > 0)
						{
							// The row path is a list of indices separated by underscores. For
							// example "3_0_2" gives rowToExpand {3, 0, 2} and makes 2 the clicked
							// row.
							string []rows = data[0].Split(new char[]{'_'});
							this.rowToExpand = new int[rows.Length];
							for ( int i = 0; i < rowToExpand.Length; i++)
							{
								rowToExpand[i] = int.Parse(rows[i]);

								// last one will be clicked row
								if (i == rowToExpand.Length - 1)
								{
									row = rowToExpand[i];
								}
							}

							// new added columns
							if (data.Length > 4)
							{
								// Field 4 holds a band index followed by "|"-separated
								// "columnIndex:isGroupBy:indicator" entries. For example
								// "0|2:false:2" adds column 2 of band 0 to SortedColumns with a
								// descending indicator. A group-by column is flagged but is not
								// added to SortedColumns here.
								string []gcols = data[4].Split(new char[]{'|'});
								band = Bands[int.Parse(gcols[0])];

								for ( int i = 1 ; i  < gcols.Length; i++ )
								{
									string []ageachcol = gcols[i].Split(new char[]{':'});
									UltraGridColumn col =  band.Columns[ int.Parse(ageachcol[0]) ];
									
									if (ageachcol[1] == "true")
									{
										col.IsGroupByColumn = true;
									}
									else
									{
										band.SortedColumns.Add( col );
									}

									// Indicator codes are 1 ascending, 2 descending and 3
									// disabled; 0 or any other code gives None.
									switch (ageachcol[2])
									{
										case "1":
											col.SortIndicator = SortIndicator.Ascending;
											break;
										case "2":
											col.SortIndicator = SortIndicator.Descending;
											break;
										case "3":
											col.SortIndicator = SortIndicator.Disabled;
											break;
										case "0":
										default:
											col.SortIndicator = SortIndicator.None;
											break;
											
												
									}

								}
							}
						}

						if (data.Length > 1)
						{
							this.sqlWhere = data[1];
						}

						if (data.Length > 2)
						{
							this.SortOrder = data[2];
						}

						// Column order is applied only when field 4 has already set band.
						if ( data.Length > 3 && band != null)
						{
							band.columnsOrder = data[3];
						}
					}
					else if (arg[0] == "NeedMoreRows") 
					{
						// NeedMoreRows always works on the root band, and its fields come in a
						// different order: [0] first row, [1] start index, [2] column order, [3]
						// sort order.
						this.xmlRequestType = XmlHTTPRequestType.LoadMoreRows;
						band = this.Bands[0];
						string []data = arg[1].Split(new Char[]{'\x02'});
						if (data.Length > 3)
						{
							this.SortOrder = data[3];
						}

						this.rowToStart = int.Parse(data[0]);
						this.indexToStart = int.Parse(data[1]);
						row = rowToStart;

						if ( data.Length > 2 && band != null)
						{
							band.columnsOrder = data[2];
						}
					}

					// For a sort with no bands or columns yet, columns alone are bound first so
					// the sort column can be looked up. BindingOption is then RowsOnly for the
					// bind that follows the request event.
					if ( this.xmlRequestType == XmlHTTPRequestType.Sort)
					{
						// We need to bind to data only once.
						if ( this.Bands.Count == 0 || this.Columns.Count == 0)
						{
							this.BindingOption = BindingOption.ColumnsOnly;

							if ( !this.OnInitializeDataSource() )
								this.DataBind();

							this.BindingOption = BindingOption.RowsOnly;
						
						}
						if (band == null)
						{
							band = this.Bands[0];
						}
						// The last entry of the band's sortOrder gives the column passed to the
						// request event, with a trailing " DESC" removed, so "Name,Age DESC"
						// yields the column keyed "Age".
						if ( band.sortOrder != null && band.sortOrder.Length > 0 )
						{
							string []cols = band.sortOrder.Split(new char[]{','});
							string col = cols[cols.Length - 1];
							if (col.Length > 5 && col.Substring(col.Length - 5).ToUpper() == " DESC")
							{
								col = col.Substring(0, col.Length - 5);
							}
							column = band.Columns.FromKey(col);
						
						}
					}

					// If the user cancelled the event, clear the contents of the page and 
					// return before we try to databind again. 
					if ( this.OnXmlHTTPRequest(this.xmlRequestType, band, column, row, keys, updRow) )
					{
						// Clearing the page's controls leaves an empty response for the cancelled
						// callback.
						this.Page.Controls.Clear();
						return;
					}

					// We need to bind to data only once.
					if (!this.OnInitializeDataSource() )
						this.DataBind();	
					
					// BindingOption goes back to Default after the bind, so later binds are not
					// limited to rows or columns.
					this.BindingOption = BindingOption.Default;

					break;
					// end LODXml request

					// case update cell
				case "UpdateCell":
					// UpdateCell binds first. Its fields are [0] band index, [1] column index, [2]
					// row index, [3] data keys separated by \x07, [4] a value that is also passed
					// as updRow, [6] the cell value, and optionally [7] the other cell values of
					// the row.
					this.xmlRequestType = XmlHTTPRequestType.UpdateCell;
					if (!this.OnInitializeDataSource() )
					{
						this.DataBind();
					}

					string []updCellInfo = arg[1].Split(new char[]{'\x02'});
					band = this.Bands[int.Parse(updCellInfo[0])];
					if (band != null)
					{
						column = band.Columns[int.Parse(updCellInfo[1])];
					}
					row = int.Parse(updCellInfo[2]);

					if ( updCellInfo[3].Length > 0)
					{
						keys = CreateDataKeyArray(band, updCellInfo[3].Split(new char[]{'\x07'}));
					}
					//
					if ( updCellInfo[4].Length > 0)
					{
						updRow = updCellInfo[4];
					}

					//
					UltraGridCell cell = null;
					
					if ( cell == null)
					{
						// The posted values go into a row from band.AddNewInternal. When that
						// returns null, a detached row in its own RowsCollection for the band is
						// used instead and marked Modified.
						UltraGridRow gridRow = band.AddNewInternal();
						if ( gridRow == null)
						{
							RowsCollection newRowCollection = new RowsCollection();
							newRowCollection.Band = band;
							gridRow = new UltraGridRow();
							newRowCollection.Add(gridRow, false, false);
							gridRow.setParentCollection(newRowCollection);
							gridRow.DataChanged = DataChanged.Modified;
						}

						if ( updCellInfo.Length > 7)
						{
							// Field 7 is a "name\x06payload" pair, and only "CellValues" is acted
							// on. Its payload lists cells separated by \x03, each written
							// "key\x05position\x05value".
							string []allsubarg = updCellInfo[7].Split(new char[] { '\x06' });
							string []subInfo = allsubarg[ 1 ].Split( new char[] { '\x02' } );
							switch (allsubarg[ 0 ])
							{
								// process the changes of the parent row
								case "CellValues":
									string []allrowcells = allsubarg[ 1 ].Split( new char[] { '\x03' } );
                                    foreach (string urlEncodedCell in allrowcells)
                                    {
                                        string []eachcell = urlEncodedCell.Split( new char[] { '\x05' } );
                                        // A cell is found by key first. If no cell has that key,
                                        // the posted position is used, after padding the row with
                                        // empty cells up to it; ParseColumnPosition throws when
                                        // the position is outside the band's columns.
                                        cell = gridRow.Cells.FromKey(eachcell[0]);
                                        // handle transpositions
                                        if(cell == null)
                                        {
                                            int iColPos = ParseColumnPosition(eachcell[1], band);
                                            // grow the collection to match the current columns count
                                            while(iColPos >= gridRow.Cells.Count)
                                            {
                                                UltraGridCell oCell = new UltraGridCell();
                                                gridRow.Cells.Add(oCell);
                                            }
                                            cell = gridRow.Cells[iColPos];
                                           
                                        }
										// cell.Value can be null
										string cellText = cell.Text;
										// The cell's current text, or its value when one is set,
										// is compared with the posted value, and only differing
										// cells are assigned, parsing with USCulture.
										if ( cell.Value != null )
											cellText = cell.Value.ToString();


                                        if (cell !=null && cellText != eachcell[2])
                                            SetCellValue(cell, eachcell[2], USCulture);
                                    }
									break;
							}
						}
						// The edited cell is then set from field 6, and the row takes the posted
						// data keys.
						cell = gridRow.Cells[column.Index];
                        SetCellValue(cell, updCellInfo[6], USCulture);
                        
                        gridRow.DataKey = keys;					

					}
					if ( cell != null)
					{
						// ClientResponse.Row is set before the request event, so handlers can see
						// which row the response is for.
						this.ClientResponse.Row = cell.Row;
					}

					if ( this.OnXmlHTTPRequest(this.xmlRequestType, band, column, row, keys, updRow ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					if ( cell != null)
					{
						// The old value is captured before field 4 is applied so that OnUpdateCell
						// receives it. updateGrid makes the method raise OnUpdateGrid at its end.
						object oldValue = cell.Value;
						SetCellValue(cell, updCellInfo[4], USCulture);
						this.OnUpdateCell(cell, oldValue);
						updateGrid = true;
					}

					break; // end case Update cell

				case "UpdateRow":
					// UpdateRow parts are split by \x04. The first part holds [0] row index with
					// the edit-mode bit, [1] band index, [2] level path, [3] data keys, [4] rows
					// range and [5] page index; each later part is a "name\x06payload" command.
					this.xmlRequestType = XmlHTTPRequestType.UpdateRow;
						
					string []updRowInfo = arg[1].Split(new char[] {'\x04'});
					UltraGridRow updGridRow = null;
					UltraGridRow activeRow = null;
					UltraGridRow oldRow = null;
					UltraGridRow parentRow = null;

					// get the row index, band index
					string []clickInfo = updRowInfo[0].Split(new char[]{'\x02'});
					
					if ( !this.OnInitializeDataSource() )
					{
						// The bind starts from row 0 with the client's page index and rows range
						// so the edited row can be found. rowToStart and RowsRange are restored
						// afterwards, but the page index keeps the posted value.
						int currRowToStart = this.rowToStart;
						this.rowToStart = 0;

						this.DisplayLayout.Pager.CurrentPageIndex = int.Parse(clickInfo[5]);

						int currRowsRange = this.DisplayLayout.RowsRange;
						this.DisplayLayout.RowsRange = int.Parse(clickInfo[4]);
						
						this.DataBind();

						this.rowToStart = currRowToStart;
						
						this.DisplayLayout.RowsRange = currRowsRange;
					}

					// Lowest bit of the row index tells whether a new row is added (1) or an existing row is edited (0)
					int rowIndexEditMode = int.Parse(clickInfo[0]); 
					band = this.Bands[int.Parse(clickInfo[1])];
					string upperLevel = clickInfo[2];
					
					keys = CreateDataKeyArray(band, clickInfo[3].Split(new char[] { '\x07' }));

					if ((rowIndexEditMode & 0x01) == 0)
					{
						// For an edit (bit clear) the row is looked up by level path and per-level
						// keys. The keys string uses \x08 between levels and \x07 between keys, so
						// "a\x07b\x08c" becomes {"a,b", "c"}.
						activeRow = ResolveRowLevel(
							upperLevel,
							GetDataKeysFromCallback(clickInfo[3], '\x08', '\x07', true)
							);
						// When no bound row matches, a detached row in its own collection is used
						// instead, carrying the raw keys string as its DataKey.
						if (activeRow == null)
						{
							RowsCollection rc = new RowsCollection();
							rc.Band = band;
							activeRow = new UltraGridRow();
							rc.Add(activeRow, false, false);
							activeRow.setParentCollection(rc);

							activeRow.DataKey = clickInfo[3];
							
							// The data key array is re-created here because it may not have 
							// recorded the keys of all levels.
							keys = this.CreateDataKeyArray(band, clickInfo[3].Split(new char[] { '\x07' }));
						}
						activeRow.DataChanged = DataChanged.Modified;
					}

					//
					for ( int i = 1; i < updRowInfo.Length; i++)
					{
						// Each later part is one command applied in order to activeRow, which
						// earlier commands may replace.
						string []allsubarg = updRowInfo[i].Split(new char[] { '\x06'} );
						string []subInfo = allsubarg[ 1 ].Split( new char[] { '\x02' } );
						switch (allsubarg[ 0 ])
						{
								// process the changes of the parent row
							case "CellValues":
								string []allrowcells = allsubarg[ 1 ].Split( new char[] { '\x03' } );
                                foreach (string urlEncodedCell in allrowcells)
                                {
                                    string []eachcell = urlEncodedCell.Split( new char[] { '\x05' } );
                                    UltraGridCell rowCell = activeRow.Cells.FromKey(eachcell[0]);
                                    // handle tranpositions
                                    if(rowCell == null)
                                    {
                                        int iColPos = ParseColumnPosition(eachcell[1], band);
                                        // grow the collection to match the current columns count
                                        while(iColPos >= activeRow.Cells.Count)
                                        {
                                            UltraGridCell oCell = new UltraGridCell();
                                            activeRow.Cells.Add(oCell);
                                        }
                                        rowCell = activeRow.Cells[iColPos];
                                       
                                    }
									// cell.Value can be null
									string cellText = rowCell.Text;
									if ( rowCell.Value != null )
										cellText = rowCell.Value.ToString();
                                        
                                    if (rowCell !=null && cellText != eachcell[2])
                                        SetCellValue(rowCell, eachcell[2], USCulture);
                                }
                                break;
								
							// The root band gets its new row from band.AddNew. A child band adds
							// it to the active row's child rows, or to the rows of a new parent
							// row when none is active, and updRow becomes the key array. The new
							// row is marked Added and becomes the active row.
							case "AddNewRow":
								// row Index
								if (subInfo[0].Length > 0)
								{
									activeRow = ResolveRowLevel(subInfo[0]);
								}

								// data key
								if (subInfo[1].Length > 0)
								{
									keys = CreateDataKeyArray(band, subInfo[1].Split(new char[]{'\x07'}));
								}

									// if the band to insert row is the root band
								if ( band.Index == 0 )
								{
									updGridRow = band.AddNew();
								}
								else
								{
									RowsCollection newRowCollection;
									if (activeRow != null)
									{
										newRowCollection = activeRow.Rows;
									}
									else
									{
										// There is no active row, so a parent row is created for the new row.
										parentRow = new UltraGridRow();

										// needs to access rows collection to get band information
										newRowCollection = parentRow.Rows;
										newRowCollection.setOwner( parentRow );
										newRowCollection.Band = band;
									}

									updGridRow = new UltraGridRow();
									newRowCollection.Add(updGridRow, false, true);
									updGridRow.setParentCollection(newRowCollection);
									updRow = keys;
								}
								updGridRow.DataChanged = DataChanged.Added;
								activeRow = updGridRow;
								break;
								// Update cell info 
							case "UpdateCell":
								// The column is found by key. The first edit of an existing row
								// copies all its cell values into oldRow and passes that copy as
								// updRow, so the old values stay available for OnUpdateCell and
								// for rollback.
								if (band != null)
								{
									column = band.Columns.FromKey(subInfo[0]);
								}

								if (updGridRow != null)
								{
									activeRow = updGridRow;
								}
								else if (oldRow == null)
								{
									oldRow = new UltraGridRow();
									// These lines are needed for the UpdateData event to be fired off properly
									oldRow.setParentCollection(activeRow.ParentCollection);
									for (int j = 0; j < activeRow.Cells.Count; j++)
									{
										oldRow.Cells.Add();
										oldRow.Cells[j].Value = activeRow.Cells[j].Value;
									}

									updRow = oldRow;
								}
								SetCellValue(activeRow.Cells[column.Index], subInfo[1], USCulture);
								// mark the cell as changed so that the value is not reset from the formatted text
								activeRow.Cells[column.Index].DataChanged = true;
								break;
						}

					}
					
					// The response row is set before the request event, as in UpdateCell.
					this.ClientResponse.Row = activeRow;
					
					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.UpdateRow, band, null, -1, keys, activeRow ) )
					{
						this.Page.Controls.Clear();
						return;
					}
					
					bool isEditOperation = false;
					// With the add bit set, OnAddRow is raised, and a true result skips the cell
					// and row update events. Otherwise every changed cell raises OnUpdateCell with
					// its old value, or null when no copy was taken.
					if ( (rowIndexEditMode & 0x01) != 0)
						isEditOperation = this.OnAddRow(activeRow);
					if ( !isEditOperation )
					{
						for ( int i = 0; i < activeRow.Cells.Count; i++)
						{
							if ( activeRow.Cells[i].DataChanged )
							{
								this.OnUpdateCell(activeRow.Cells[i], oldRow == null ?  null : oldRow.Cells[i].Value);
							}
						}

						// OnUpdateRow returning true rolls changed cells back to the copied
						// values; with no copy nothing is restored. Values are compared with null
						// in mind and assigned only when they differ.
						if( this.OnUpdateRow(activeRow, updRow) && oldRow != null )
						{
							// the update was cancelled, so the changed cells get their old values back
							for ( int i = 0; i < activeRow.Cells.Count; i++)
							{
								if ( activeRow.Cells[i].DataChanged )
								{
									if (    ( activeRow.Cells[i].Value == null        &&  oldRow.Cells[i].Value != null ) ||
										( activeRow.Cells[i].Value != null        &&  oldRow.Cells[i].Value == null ) ||
										( activeRow.Cells[i].Value != null        &&  oldRow.Cells[i].Value != null 
										&& !activeRow.Cells[i].Value.Equals(oldRow.Cells[i].Value)  ) )
									{
                                        activeRow.Cells[i].Value = oldRow.Cells[i].Value;
									}
								}
							}

						}
						// refresh the grid after UpdateData is performed
						updateGrid = true;
					}
					break;

				// Add new row event
				case "AddNewRow":
					// AddNewRow fields are [0] band index and [1] optional row index; this branch
					// only raises the request event and does not bind.
					this.xmlRequestType = XmlHTTPRequestType.AddNewRow;
					
					string []addnewRowInfo = arg[1].Split(new char[]{'\x02'});
					band = this.Bands[int.Parse(addnewRowInfo[0])];
					if ( addnewRowInfo[1].Length > 0)
					{
						row = int.Parse(addnewRowInfo[1]);
					}

					// 
					if ( this.OnXmlHTTPRequest( this.xmlRequestType, band, column, row, keys, updRow ) )
					{
						this.Page.Controls.Clear();
						return;
					}
					break;

					// processing Delet row
				case "DeleteRow":
					this.xmlRequestType = XmlHTTPRequestType.DeleteRow;
						
					// DATA sample: ActiveLevel(_with_index_indicator)\x02rowIndex\x04...
					string []deleterowInfo = arg[1].Split(new char[]{'\x04'});
					// The first \x04 part is "band\x02rowIndex\x02keys\x02level". Part 2, when
					// present, carries the page index as the second of two \x03-separated items,
					// and part 3 the sort order.
					string []deleteRow = deleterowInfo[0].Split(new char[]{'\x02'});
					
					// row Index
					int rowIndex = -1;
					if (deleteRow[1].Length > 0)
					{
						rowIndex = int.Parse(deleteRow[1]);
					}

					// 
					string []pageData = null;
					if ( deleterowInfo.Length >= 3 )
					{
						pageData = deleterowInfo[2].Split(new char[]{'\x03'});
					}

					int pageIndex = -1;
					// indicates where to go
					if ( pageData != null && pageData.Length == 2 )
					{
						try 
						{
							// A page index that does not parse stays -1, so the page is not moved.
							pageIndex = int.Parse(pageData[1] );
						}
						catch (System.FormatException)
						{
						}
					}

					// move to expected page
					if ( pageIndex >= 0 )
					{
						this.DisplayLayout.Pager.CurrentPageIndex = pageIndex;
						// rowToStart is (pageIndex - 1) * PageSize, so page 3 with a page size of
						// 20 starts at row 40.
						this.rowToStart = (pageIndex - 1) * DisplayLayout.Pager.PageSize;
					}

					// sortedflag
					if ( deleterowInfo.Length >= 4 )
					{
						this.SortOrder = deleterowInfo[3];
					}

					// We need to bind to data only once.
					if ( !this.OnInitializeDataSource() )
						this.DataBind();

					band = this.Bands[int.Parse(deleteRow[0])];

					if (deleteRow[2].Length > 0)
					{
						keys = CreateDataKeyArray(band, deleteRow[2].Split(new char[]{'\x07'}));
					}

					
					// resolve the level
					UltraGridRow deleteGridRow = ResolveRowLevel(deleteRow[3], GetDataKeysFromCallback(deleteRow[2], '\x08', '\x07', true) );
					
					// When no bound row matches, a detached row is built from each "CellValues"
					// part, and its cells are decoded like the LoadPostData field. A new row is
					// made for every such part, so the last one wins. The loop stops at the first
					// empty part or the first part without a payload.
					if (deleteGridRow == null)
					{
						// The row is not found, so a row holding only the cell values is created.
						// It is required by Data Update as well as DeleteRow events.

						for ( int i = 1; i < deleterowInfo.Length; i++)
						{
							// DATA sample: columnName.toLowerCase() + \x06 + columnvalue_enc
							if ( deleterowInfo[i] == null || deleterowInfo[i] == "")
								break;

							string []parentCellProps = deleterowInfo[i].Split(new char[]{'\x06'});
							if (parentCellProps.Length <= 1)
								break;
							string []rowCells = parentCellProps[1].Split(new char[]{'\x02'});
                            deleteGridRow = new UltraGridRow();
							RowsCollection newRowCollection = new RowsCollection();
							newRowCollection.Band = band;
							newRowCollection.Add(deleteGridRow, false, false);
							deleteGridRow.setParentCollection(newRowCollection);

                            switch (parentCellProps[0])
							{
								case "CellValues":
                                    string[] allrowcells = parentCellProps[1].Split('\x03');
                                    
									for (int j = 0; j < allrowcells.Length; j++)
									{
										string strTemp;
										strTemp = allrowcells[j].Replace("%2b", "%2b-");
										strTemp = RenderDHTMLGrid.UrlDecode(strTemp);
										char [] sep = new Char[] {'\x05'};
										
										string [] eachcell = strTemp.Split(sep);
										
                                        UltraGridCell rowCell = deleteGridRow.Cells.FromKey(eachcell[0]);
    								    // handle tranpositions
                                        if(rowCell == null)
                                        {
                                            int iColPos = ParseColumnPosition(eachcell[1], band);
                                            // grow the collection to match the current columns count
                                            while(iColPos >= deleteGridRow.Cells.Count)
                                            {
                                                UltraGridCell oCell = new UltraGridCell();
                                                deleteGridRow.Cells.Add(oCell);
                                            }
                                            rowCell = deleteGridRow.Cells[iColPos];
                                           
                                        }
										// cell.Value can be null
										string cellText = rowCell.Text;
										if ( rowCell.Value != null )
											cellText = rowCell.Value.ToString();


                                        if (rowCell !=null && cellText != eachcell[2])
                                            SetCellValue(rowCell, eachcell[2], USCulture);
                                    }
                                    break;
							}
						}
						
						// A single key is stored as itself, and several keys as the array.
						if (deleteGridRow != null)
							deleteGridRow.DataKey = (keys != null && keys.Length == 1 ? keys[0] :  keys);
					}
					
					// keep the cell value for OnUpdateData
					updRow = deleteGridRow;

					// The response row is the found or rebuilt row, and may be null when no part
					// supplied cell values.
					this.ClientResponse.Row = deleteGridRow;

					if ( OnXmlHTTPRequest( this.xmlRequestType, band, column, rowIndex, keys, updRow) )
					{
						// Unlike the other branches, cancelling a delete clears the grid's rows
						// and the response row rather than the page's controls.
						this.Rows.Clear();
						this.ClientResponse.Row = null;

						return;
					}

					
					if ( deleteGridRow != null)
					{
						OnDeleteRow(deleteGridRow, rowIndex);
						updateGrid = true;
					}
					break;

					//processing Custom event
				case "Custom":
					this.xmlRequestType = XmlHTTPRequestType.Custom;
					// Custom passes arg[1] unparsed to the handler, and the cancel result is
					// ignored.
					this.OnXmlHTTPRequest(this.xmlRequestType, null, null, -1, (object[])null, arg[ 1 ] );

					break;

					// processing Page index changed
				case "Page":
					
					// Page arguments are arg[1] page number, arg[2] page size and an optional
					// arg[3] sort order.
					this.xmlRequestType = XmlHTTPRequestType.Page;

					// page Index
					updRow = arg[1];
					int currentPage = int.Parse( (string) updRow);
                    int currentPageSize = int.Parse(arg[2]);

					if (arg.Length > 3)
					{
						this.SortOrder = arg[3];
					} 
					// rowToStart uses the configured PageSize, not the posted size, so page 2 with
					// a PageSize of 25 starts at row 25.
					this.rowToStart = ( currentPage - 1 ) * DisplayLayout.Pager.PageSize;

					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.Page, null, null, -1, (string)null, (Object)currentPage) )
					{
						this.Page.Controls.Clear();
						return;
					}

					this.DisplayLayout.Pager.CurrentPageIndex = currentPage ;

					// We need to bind to data only once.
					bool isBinded = this.OnInitializeDataSource();
					if ( this.OnPageIndexChanged(currentPage, currentPageSize) )
					{
						this.Page.Controls.Clear();
						return;
					}

					if ( !isBinded )
						this.DataBind();
					break;

			}
			// The branches that applied an update or delete set updateGrid; none of those raise
			// OnUpdateGrid if the request event was cancelled, since they return first.
			if ( updateGrid )
			{
				OnUpdateGrid(this);
			}


		}

		/// <summary>
		/// Returns null for a null or empty key string. Otherwise the string is optionally
		/// URL-decoded, each key delimiter becomes a comma unless the delimiter is '\x00', and the
		/// result is split into one entry per level.
		/// </summary>
		private string []GetDataKeysFromCallback(string dataKey, char levelDelimiter, 
			char keyDelimiter, bool urlDecode)
		{
			if (!IsNullOrEmpty(dataKey))
			{
				if (urlDecode)
					dataKey = RenderDHTMLGrid.UrlDecode(dataKey);
					
				if (keyDelimiter != '\x00')
					dataKey = dataKey.Replace(keyDelimiter, ',');
					
				return dataKey.Split(levelDelimiter);
			}
					
			return null;
		}

		/// <summary>
		/// Parses a posted column position and throws ArgumentOutOfRangeException unless it lies in
		/// 0 to the band's column count minus 1; a non-numeric value throws from int.Parse.
		/// </summary>
		private static int ParseColumnPosition(string value, UltraGridBand band)
		{
			int position = int.Parse(value);
			if (position < 0 || position >= band.Columns.Count)
				throw new ArgumentOutOfRangeException("value");
			return position;
		}
		


		/// <summary>
		/// Applies client state changes through a StateChangeProcessor, then raises row update
		/// events for the rows it changed. With no changes it returns at once.
		/// </summary>
		internal void ProcessChanges( StateChanges stateChanges, bool fireEvents )
		{
			if ( stateChanges.Count == 0 )
				return;
			
			StateChangeProcessor processor = new StateChangeProcessor(this, stateChanges, fireEvents);
			
			// EnsureChildControls makes Columns collection creates itself from columns dictionary.
			EnsureChildControls();
			
			if ( !fireEvents && DisplayLayout.EnableInternalRowsManagement && DisplayLayout.Pager.AllowPaging )
			{
				// With events off, internal rows management and paging, the row at
				// CurrentPageIndex * PageSize is handed to the processor; page index 1 with size
				// 20 gives row 20.
				processor.FirstRowOnNextPage = DisplayLayout.Rows[DisplayLayout.Pager.CurrentPageIndex * DisplayLayout.Pager.PageSize];
			}

			processor.ProcessChanges();

			// ChangedRows and OldChangedRows are parallel lists. Because of ||, OnUpdateRowBatch
			// is raised only when OnUpdateRow returns false; a true result from either rolls
			// changed cells back to the old row's values.
			if ( processor.ChangedRows != null && processor.ChangedRows.Count > 0 )
			{
				for ( int i = 0; i < processor.ChangedRows.Count; i++ )
				{
					UltraGridRow row = (UltraGridRow) processor.ChangedRows[i];
					UltraGridRow oldRow = (UltraGridRow) processor.OldChangedRows[i];

					if ( this.OnUpdateRow( row, oldRow ) || this.OnUpdateRowBatch( row, oldRow ) )
					{
						for ( int cellIndex = 0; cellIndex < row.Cells.Count; cellIndex++ )
						{
							if ( row.Cells[ cellIndex ].DataChanged )
							{
								if ( ( row.Cells[ cellIndex ].Value == null &&  oldRow.Cells[ cellIndex ].Value != null ) ||
									( row.Cells[ cellIndex ].Value != null &&  oldRow.Cells[ cellIndex ].Value == null ) ||
									( row.Cells[ cellIndex ].Value != null 
									&& oldRow.Cells[ cellIndex ].Value != null 
									&& !row.Cells[ cellIndex ].Value.Equals( oldRow.Cells[ cellIndex ].Value ) ) )
								{
									row.Cells[ cellIndex ].Value = oldRow.Cells[ cellIndex ].Value ;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resolves a row from its level path alone, with no data keys.
		/// </summary>
		internal UltraGridRow ResolveRowLevel(string level)
		{
			return this.ResolveRowLevel(level, (string[])null);
		}

		internal UltraGridRow ResolveRowLevel(string level, string dataKey)
		{
			// The level path is split on '_' and the key string on \x04. Keys are dropped when
			// their count differs from the level count, so "1_4" with "a\x04b" keeps both keys,
			// while "a" alone gives null.
			string [] levels = level.Split(new char[]{'_'});
			string [] dataKeys = null;
			if (!IsNullOrEmpty(dataKey))
			{
				dataKeys = dataKey.Split(new char[] {'\x04'});
				if (dataKeys.Length != levels.Length)
					dataKeys = null;
			}
			return this.ResolveRowLevel(level, dataKeys);
		}

        
		#endregion


	}

}
