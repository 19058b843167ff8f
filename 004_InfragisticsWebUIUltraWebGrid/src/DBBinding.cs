using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal class DBBinding
	{
		private UltraWebGrid grid; 
		private const string noChildBand = "NoChildBand";
		private UltraGridBand currentBand = null;
		private int rowsRange = -1;
		private bool inDataBind = false;
				
		internal DBBinding( UltraWebGrid control)
		{
			this.grid = control;
		}
		
		public void DataBind( Object dataSource, String dataMember ) 
		{
			inDataBind = true;
			UltraGridLayout currentLayout = grid.DisplayLayout;
			BandsCollection bands = currentLayout.Bands;

			// inDataBind was set to true just above, so this expression is always false as written
			// and ProcessChanges below never runs from this method.
			bool persistChanges = (!inDataBind 
				&& dataSource != null
				&& grid.isPostDataLoaded
				&& currentLayout.StateChanges.Count > 0
				&& currentLayout.Rows.Count <= 0);

			if (bands.Count <= 0)
			{
				bands.Add(new UltraGridBand(currentLayout.IsTrackingViewState));
			}

			// A string source is taken as the name of a DataSet component in the design container;
			// nothing is bound when there is no site, no container or no such DataSet.
			if (dataSource is String)
			{		
				String name = (String)dataSource;
			
				ISite site = this.grid.Site;

				if( site != null)
				{
					IContainer container = (IContainer)site.GetService(typeof(IContainer));
					if( container != null)
					{
						IComponent component = container.Components[name];

						if(component is DataSet)
						{
							DataSet ds = (DataSet) component;
							if(ds.Tables.Count == 0)
								return;

							// When dataMember names no table, the first table is bound instead.
							DataTable dt = ds.Tables[ dataMember];
							if( dt == null)
								dt  = ds.Tables[ 0 ];
					
							currentBand = bands[0];
							BindList( (IEnumerable)dt.DefaultView );
						}
					}
				}
			}
			else if (dataSource is DataSet)
			{
				DataSet ds = (DataSet)dataSource;
				if(ds.Tables.Count == 0)
					return;

				DataTable dt = ds.Tables[ dataMember];
				if( dt == null)
					dt  = ds.Tables[ 0 ];
					
				currentBand = bands[0];
				BindList( (IEnumerable)dt.DefaultView );
			}
			else if (dataSource is DataView)
			{
				currentBand = bands[0];
				BindList( (DataView) dataSource);
			}
			else if (dataSource is DataTable)
			{
				DataTable dt = (DataTable) dataSource;
				currentBand = bands[0];
				BindList( (IEnumerable)dt.DefaultView);
			}
			else if (dataSource is IEnumerable)
			{
				IEnumerable enumerator = dataSource as IEnumerable;
				if (enumerator != null)
				{
					currentBand = bands[0];
					BindList( enumerator);
				}
			}
			else
			{
				// A source of an unsupported type resets the grid: bound columns, keys,
				// selections, rows, state changes and scroll position are all cleared, while
				// unbound columns are kept.
				currentLayout.SuspendCalcManagerNotifications();
				currentLayout.SelectedColumns.Clear();
				// Every band after the first is removed; the loop relies on the indexer returning
				// null past the end rather than throwing.
				while (bands[1] != null)
				{
					bands.Remove(bands[1]);
				}

				ColumnsCollection cols = bands[0].Columns;
				// The index is decremented after each removal so the column that shifts into the
				// freed slot is still examined.
				for (int i = 0; i < cols.Count; i++)
				{
					if (cols[i].IsBound)
					{
						cols.Remove(cols[i--]);
					}
				}

				bands[0].BaseTableName = null;
				bands[0].DataKeyField = null;
				currentLayout.SelectedRows.Clear();
				currentLayout.SelectedCells.Clear();
				currentLayout.Rows.Clear();
				currentLayout.StateChanges.Clear();
				currentLayout.ScrollTop = 0;
				currentLayout.ScrollLeft = 0;
				currentLayout.ResumeCalcManagerNotifications();
			}

			if (persistChanges) 
			{
				grid.ProcessChanges(currentLayout.StateChanges, false);
			}
			inDataBind = false;
		}

		/// <summary>
		/// Removed extra Rows from the layout. This happens because layout is reused between the rendering.
		/// Since grid implements paging always be default on the client we fill every time all rows on the
		/// current datasource into the layout, but client needs only the rows for the specified page, so we
		/// remove all unneded rows.
		/// </summary>
		private bool RemoveUnusedRows(Object dataSource) 
		{
			UltraGridLayout layout = this.grid.DisplayLayout;
			bool removeUnusedRows = (
				!layout.EnableInternalRowsManagement && layout.Pager.AllowPaging && 
				!layout.Pager.AllowCustomPaging &&
				layout.LoadOnDemand != LoadOnDemand.Automatic && 

				(!grid.IsXmlHttpRequest || (grid.IsXmlHttpRequest && !(dataSource is System.Data.DataView))) && 
				!this.grid.CustomBind);

			
			if (!removeUnusedRows)		
				return false;
			
			//Get first row index on the requested page
			int start = (this.grid.DisplayLayout.Pager.CurrentPageIndex -1) * this.grid.DisplayLayout.Pager.PageSize;
			
			// In these cases the layout already holds only the requested page, so trimming starts
			// from the first row.
			if ( this.grid.DisplayLayout.Pager.AllowCustomPaging || 
				(grid.IsXmlHttpRequest && !(dataSource is System.Data.DataView) ||
				(!grid.IsXmlHttpRequest && layout.LoadOnDemand == LoadOnDemand.Xml && layout.Pager.CurrentPageIndex > 1 ))) 
				start = 0;

			int count = start + this.grid.DisplayLayout.Pager.PageSize;


			// With custom paging the whole collection is kept, since the data source already
			// supplied just one page.
			if ( count > layout.Rows.Count || this.grid.DisplayLayout.Pager.AllowCustomPaging)
				count = layout.Rows.Count;
			
			//First remove from the end
			int numRowsToRemove = layout.Rows.Count - count;
			// Rows are removed from the end first so that the start index still points at the same
			// rows while the leading rows are removed.
			for (int i = 0; i < numRowsToRemove; i++) 
			{
				layout.Rows.RemoveAt(layout.Rows.Count-1);
			}
			
			//Second remove rows from the beginning
			for (int i = 0; i < start; i++) 
			{
				layout.Rows.RemoveAt(0);
			}

			return true;
		}
		
		private void BindList( IEnumerable datasource ) 
		{
			UltraWebGrid grid = this.grid;
			UltraGridLayout displayLayout = grid.DisplayLayout;
			displayLayout.SuspendCalcManagerNotifications();
			if ( grid.BindingOption != BindingOption.RowsOnly  )
			{
				// Fill columns
				FillColumns( grid, currentBand, datasource);
				
				if ( datasource is DataView )
				{
					DataView view =  ( DataView ) datasource;

					if(grid.sqlWhere != null && grid.sqlWhere.Length > 0)
					{
						// sqlWhere holds one filter per band separated by ';'; when it names more
						// bands than exist, it is discarded.
						String[] sqlWheres = grid.sqlWhere.Split(';');
						if(sqlWheres.Length <= grid.Bands.Count)
						{
							for (int i = 0; i < sqlWheres.Length; i++)
							{
								if(sqlWheres[i].Length > 0)
									grid.Bands[i].sqlWhere = sqlWheres[i];
							}
						}
						else
						{
							grid.sqlWhere = null;
						}
					}

					if(grid.SortOrder != null && grid.SortOrder.Length > 0)
					{
						// SortOrder is split per band the same way, but a list longer than the
						// band count is ignored and left in place.
						String[] sortOrder = grid.SortOrder.Split(';');
						if(sortOrder.Length <= grid.Bands.Count)
						{
							for (int i = 0; i < sortOrder.Length; i++)
							{
								if(sortOrder[i].Length > 0)
									grid.Bands[i].sortOrder = sortOrder[i];
							}
						}
					}					
				}

				// RowToExpand must be set before rows are filled, because FillRows reads it to
				// expand or skip rows.
				SetRowsToExpand();

				displayLayout.Rows.Band = currentBand;			
		
				if (!grid.IsDesign)
				{
					// Instantiate templates, but not at design-time
					for (int i = 0; i < grid.Bands.Count; i++) 
					{
						UltraGridBand band = grid.Bands[i];
						if (band.RowEditTemplate != null)
						{
							band.RowEditItem = new RowEditItem(band);
							band.RowEditTemplate.InstantiateIn(band.RowEditItem);
				
							grid.Controls.Add(band.RowEditItem);
							band.RowEditItem.DataBind();
						}
						foreach (UltraGridColumn column in band.Columns)
						{
							if (column is TemplatedColumn)
							{
								TemplatedColumn templatedColumn = (TemplatedColumn)column;
								// In Automatic and Xml load-on-demand modes cell items from
								// earlier requests are kept, because rows are refilled only
								// partly.
								if (grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic && grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml)
								{
									templatedColumn.CellItems.Clear();	//clear out previous values
								}

								if (templatedColumn.HeaderTemplate != null)
								{
									templatedColumn.HeaderItem = new HeaderItem(templatedColumn);
									templatedColumn.HeaderTemplate.InstantiateIn(templatedColumn.HeaderItem);
								
									grid.Controls.Add(templatedColumn.HeaderItem);
									templatedColumn.HeaderItem.DataBind();
								}

								if (templatedColumn.FooterTemplate != null)
								{
									templatedColumn.FooterItem = new FooterItem(templatedColumn);
									templatedColumn.FooterTemplate.InstantiateIn(templatedColumn.FooterItem);
								
									grid.Controls.Add(templatedColumn.FooterItem);
									templatedColumn.FooterItem.DataBind();
								}
							}
						}
					}
				}
				
				grid.OnInitializeLayout( displayLayout ); // no need to remove the CellTemplates because rows are generated allways 
			}
			
			if (grid.BindingOption == BindingOption.ColumnsOnly  )
			{
				displayLayout.ResumeCalcManagerNotifications();
				return;
			}

			SetRowToStart();
			// rowsRange caps how many top-level rows are loaded per request in Xml load-on-demand
			// mode.
			rowsRange = displayLayout.getRowsRange();
			//  Fill rows
			{
				// The view's filter and sort are saved because ProcessDataViewForFillRows changes
				// them while filling; restoring them keeps later binds from stacking band filters
				// on the shared view.
				string oldfilter = "";
				string oldsort = "";
				if(datasource is DataView)
				{
					DataView dview = (DataView) datasource;
					oldfilter = dview.RowFilter;
					oldsort = dview.Sort;
				}
				FillRows( grid, grid.Rows, datasource );
				if(datasource is DataView)
				{
					DataView dview = (DataView) datasource;
					dview.RowFilter = oldfilter;
					dview.Sort = oldsort;
				}

				if (displayLayout.LoadOnDemand != LoadOnDemand.Automatic)
				{
					grid.PerformGroupRows();
				}
				else
				{
					grid.CalculatePageCount();
				}

				//If grid is using paging remove unused rows
				bool isPaging =  this.RemoveUnusedRows(datasource);
				//The RawTemplate notifications are not passed to row automatically but are same on all levels
				//we need to ensure that client and server bahave the same, on every level.
				if(isPaging && displayLayout.Rows != null && displayLayout.Rows.Count > 0)  
					this.StraightenRowsColumnTemplates(displayLayout.Rows);

				displayLayout.ResumeCalcManagerNotifications();
			}
		}
		
		
		internal void RemoveRowsColumnTemplates(RowsCollection rows, int start, int end) 
		{
			int index = 0;
			// All rows in the range share one CellItems position: the first row's CollectionIndex.
			// Each removal shifts the next row's item into that slot.
			if (start < rows.Count) 
			{
				index = rows[start].CollectionIndex;
			}

			// Rows are walked from end-1 down to start, and child rows are cleared recursively
			// after their parent's cells.
			for (int i= end-1; i >=start; i--)			
			{
				for (int j = 0; j < rows.Band.Columns.Count; j++) 
				{
					if (rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null) 
					{						
						TemplatedColumn templatedColumn = (TemplatedColumn)rows.Band.Columns[j];
						if (index < templatedColumn.CellItems.Count) 
						{
							this.grid.Controls.Remove((CellItem)templatedColumn.CellItems[index]);
							templatedColumn.CellItems.RemoveAt(index);
						}
					}
				}

				if (rows[i].HasChildRows) 
				{
					RemoveRowsColumnTemplates(rows[i].Rows, 0, rows[i].Rows.Count);
				}
			}
		}

		/// <summary>
		/// This method straighten rows collection when RemoveUnused rows has been
		/// called.
		/// </summary>
		internal void StraightenRowsColumnTemplates(RowsCollection rows) 
		{
			// After trimming, cell item indexes are renumbered in order from the first remaining
			// row's CollectionIndex, and child rows recurse with their own numbering.
			int index = rows[0].CollectionIndex;

			for (int i= 0; i < rows.Count; i++)			
			{
				for (int j = 0; j < rows.Band.Columns.Count; j++) 
				{
					if (rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null) 
					{
						rows[i].Cells[j].CellItemIndex = index;
					}
				}

				if (rows[i].HasChildRows) 
				{
					StraightenRowsColumnTemplates(rows[i].Rows);
				}
				index++;
				
			}
		}

		private String GenerateBaseTableName( DataTable dt ) 
		{
			// Without a table name, the concatenated column names stand in as the key; for example
			// columns Id and Name give "IdName".
			if (dt.TableName != null && dt.TableName.Length > 0)
				return dt.TableName;

			StringBuilder builder = new StringBuilder();

			foreach( DataColumn col in dt.Columns ) 
			{
				builder.Append(col.ColumnName);
			}

			return builder.ToString();
		}
		
		/* This method fills the GridColumn Collection of the passed GridBand
		 * with values from the passed object, be it a DataTable or a 
		 * DataView.  If the band is a child band, then the Key 
		 * property has been previously set in the GridLayout class. */
		internal bool FillColumns(UltraWebGrid grid, UltraGridBand currentBand, IEnumerable datasource) 
		{
			currentBand.Layout = grid.DisplayLayout;
			
			if ( datasource is DataView )
			{
				DataView datasourceView = ( datasource as DataView );

				String oldBaseTableName = currentBand.BaseTableName;
				String newBaseTableName = GenerateBaseTableName( datasourceView.Table );

				// The band is rebuilt only when the table name changes, compared without case. Two
				// empty names are also treated as a change so the columns are regenerated.
				if (String.Compare(oldBaseTableName, newBaseTableName, true, CultureInfo.InvariantCulture ) != 0 
					|| (oldBaseTableName == String.Empty && newBaseTableName == String.Empty))
				{

    				currentBand.Key               = newBaseTableName;
					currentBand.BaseTableName     = newBaseTableName;
					currentBand.AddButtonCaption  = newBaseTableName;
					currentBand.NextLevelPropDescriptor = null;

					// Remove the previously bound columns
					for (int j = 0; j < currentBand.Columns.Count; j++) 
					{
						if (currentBand.Columns[j].IsBound) 
							currentBand.Columns.Remove(currentBand.Columns[j--]);
					}

					//update the dataKeyField from the datasource
					if (datasourceView.Table.PrimaryKey != null && datasourceView.Table.PrimaryKey.Length > 0)
					{
						// A composite primary key becomes a comma-joined list of column names, for
						// example "OrderId,LineNo"; FillRows splits it again on commas.
						currentBand.DataKeyField = string.Empty;
						foreach (DataColumn dataColumn in datasourceView.Table.PrimaryKey)
						{
							if (currentBand.DataKeyField.Length > 0)
								currentBand.DataKeyField += GridRendererBase.COMMA;
							currentBand.DataKeyField += dataColumn.ColumnName;
						}
					}
				}
			}
			else if (currentBand.Key == null || currentBand.Key.Length == 0)
			{
				currentBand.Key = GridRendererBase.concat(new StringBuilder(), "Band ", currentBand.Index.ToString());
			}

			//detect if there are already initialized columns in the collection or not
			bool autoGenerateColumns = true;
			// Performance improvement:
			// For each datasource the FillColumns will be called, which result to reinitializing
			// all columns in the collection. This is become redundant if we don't change the
			// children node of the parent
			// NOTE: if (there are more then one child datasources), this optimization doesn't work
			for (int i = 0; autoGenerateColumns && i < currentBand.Columns.Count; i++)
			{
				if (currentBand.Columns[i].IsBound)
				{
					autoGenerateColumns = false;
				}
			}

			if ( datasource is IDataReader )
			{
				grid.OnInitializeBand( currentBand );

				IDataReader reader = ( datasource as IDataReader );
				DataTable data = reader.GetSchemaTable();
				
				foreach ( DataRow row in data.Rows )
				{
					for ( int i = 0; i < currentBand.Columns.Count; i ++ )
					{
						// Matching schema columns to existing columns is case-sensitive here,
						// unlike the property path, which ignores case.
						if ( currentBand.Columns[ i ].Key == ( string ) row["ColumnName"] )
						{
							currentBand.Columns[i].internalDataType = (Type) row["DataType"];
						}
					}

					if ( grid.DisplayLayout.AutoGenerateColumns ) 
					{
						if (autoGenerateColumns) 
						{
							UltraGridColumn c = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
							c.internalDataType = (Type) row["DataType"];
							if(c.DataType.ToString().Equals("System.Boolean"))
								c.Type = ColumnType.CheckBox;
							c.BaseColumnName = (String) row["ColumnName"];
							c.HeaderText = (String) row["ColumnName"];
							c.Key = c.BaseColumnName;
							c.IsBound = true;				
							currentBand.Columns.Add(c);
						}
					}						
				} 
			}
			else 
			{
				IEnumerator e = datasource.GetEnumerator();

				e.Reset();
				// An empty source gives no items to read properties from, so columns come from the
				// DataTable schema; for any other empty source the band stays unfilled and false
				// is returned.
				if ( !e.MoveNext() )
				{
					// Empty datasource
					DataTable dataTable = null;    

					if( datasource is DataView )
						dataTable = ( (DataView) datasource ).Table;
					else if( datasource is DataTable )
						dataTable = ( (DataTable) datasource );
					else
						return false;

					grid.OnInitializeBand( currentBand );
					DataColumnCollection dataColumns = dataTable.Columns;
					for ( int i = 0; i < dataColumns.Count; i ++ )
					{
						// List-typed columns are treated as child collections, not displayed
						// fields.
						if ( !typeof( IList ).IsAssignableFrom( dataColumns[i].DataType ) )
						{
							for ( int j = 0; j < currentBand.Columns.Count; j ++ )
							{
	
								if ( currentBand.Columns[j].Key == dataColumns[i].ColumnName )
								{
									currentBand.Columns[j].internalDataType = dataColumns[i].DataType;
									currentBand.Columns[j].propertyDescriptor = null;
			                	}
							}
							
							if ( grid.DisplayLayout.AutoGenerateColumns ) 
							{				
								if (autoGenerateColumns) 
								{
									UltraGridColumn c = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
									c.internalDataType = dataColumns[i].DataType;
									if(dataColumns[i].DataType.FullName.Equals("System.Boolean"))
									{
	                                    c.Type = ColumnType.CheckBox;
									}
									c.BaseColumnName = dataColumns[i].ColumnName;
									c.HeaderText = dataColumns[i].Caption;
									c.Key = c.BaseColumnName;
									c.IsBound = true;				
									currentBand.Columns.Add(c);
								}
							}	                     
						}
					}

					//To show child bands when loaded from Xml
					if(dataTable.DataSet != null)
					{
						int i;
						for (i=0; i<dataTable.DataSet.Relations.Count; i++)
						{
							DataRelation relation = dataTable.DataSet.Relations[i];
							if (relation.ParentTable == dataTable && relation.ParentTable != relation.ChildTable)
							{
								// The first relation whose parent is this table and which matches
								// ChildBandColumn (or any relation when it is empty) gives the
								// child band, unless ChildBandColumn is "NoChildBand".
								if(currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == relation.RelationName)
								{
									if(currentBand.ChildBandColumn != noChildBand)
									{
										dataTable = relation.ChildTable;
										break;
									}
								}
							}
						}

						// i is below the count only if the loop broke on a match; otherwise it ran
						// to the end and no child relation was found.
						if(i < dataTable.DataSet.Relations.Count)
						{
							if (grid.Bands[currentBand.Index + 1] == null ) 
							{
								UltraGridBand nBand = new UltraGridBand(grid.DisplayLayout.IsTrackingViewState);
								nBand.Layout = grid.DisplayLayout;
								grid.DisplayLayout.Bands.Add(nBand);
							}

							FillColumns(grid, grid.Bands[currentBand.Index + 1], dataTable.DefaultView);
						} 
						else 
						{
							// if we don't have child, remove all child bands
							while (grid.Bands[currentBand.Index + 1] != null)
							{
								grid.Bands.Remove( grid.Bands[currentBand.Index + 1] );
							}
						}
					}            
				}
				else
				{
					// At least 1 element in the array
					object firstObject = e.Current;
					bool  isScalar = false;
					PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties( firstObject );

					// Strings and objects without properties are scalars. They bind as a single
					// column only in a top-level array; at deeper levels, a value without
					// properties means the band cannot be filled.
					if ( propDesc.Count == 0 || firstObject is string )
					{
						// This case is a scalar value within an array
						if ( ( datasource is Array ) && ( currentBand.Index == 0 ) )
						{
							isScalar = true;
						}
						else if ( propDesc.Count == 0 )
						{  
							// This is the child of a scalar array
							//
							return false;
						}
					}

					// Initialize band
					grid.OnInitializeBand( currentBand );
					int columnsCount = propDesc.Count;
					if (isScalar)
						columnsCount = 1;

					bool childBindFound = false;
					DataTable dataTable = null;
					if(datasource is DataView)
						dataTable = ((DataView)datasource).Table;
					else if(datasource is DataTable)
						dataTable = (DataTable)datasource;

					if (currentBand.NextLevelPropDescriptor != null )
					{
						// The earlier child descriptor is tested on the first item; if it no
						// longer fits this object type, the descriptor is reset and searched for
						// again.
						try
						{
							// Column already determined to be an array-valued property
							IEnumerable childData = ( IEnumerable ) currentBand.NextLevelPropDescriptor.GetValue( firstObject );
						} 
						catch (Exception) 
						{
							currentBand.NextLevelPropDescriptor = null;
						}
					}

					for ( int j = 0; j < columnsCount; j ++ )
					{
						if ( !isScalar && ( typeof( IList )
							.IsAssignableFrom( propDesc[j].PropertyType ) ) 
							&& grid.DisplayLayout.ViewType != ViewType.OutlookGroupBy ) 
						{
							// Found an array-valued reference property

							if(currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == propDesc[j].Name)
							{
								if(currentBand.ChildBandColumn != noChildBand)
								{
									// Only one occurence of a child array per object allowed
									if ( childBindFound )
									{
										continue;
									}
									childBindFound = true;

									// Find first non-null child array
									bool eofChildArray = false;

									// Items are scanned for the first non-null child collection
									// whose elements are objects with properties; the main
									// enumerator e moves forward during this search.
									while ( currentBand.NextLevelPropDescriptor == null && !eofChildArray )
									{
										// Move past all null child arrays
										while ( !eofChildArray && ( propDesc[j].GetValue( e.Current ) == null ) )
										{
											eofChildArray = !e.MoveNext();
										}

										// If we found a non-empty child array, start generating columns (if no columns explicitly specified)
										if ( !eofChildArray) 
										{
											object arrayValue = propDesc[j].GetValue( e.Current );

											Array array = arrayValue as Array;
											// Empty arrays, arrays of scalars or strings, and
											// DBNull values cannot define child columns, so the
											// search stops without a child band.
											if ( array != null && ( array.Length == 0 ||
												TypeDescriptor.GetProperties(array.GetValue(0)).Count == 0 || 
												array.GetValue(0) is String)
												|| arrayValue is DBNull)
											{
												break;
											}

											if ( grid.Bands[currentBand.Index + 1] == null  ) 
											{
												UltraGridBand nBand = new UltraGridBand(grid.DisplayLayout.IsTrackingViewState);
												nBand.Layout = grid.DisplayLayout;
												grid.DisplayLayout.Bands.Add(nBand);
											}

											currentBand.NextLevelPropDescriptor = propDesc[j];
											
											if(!FillColumns( grid, grid.Bands[currentBand.Index + 1], ( IEnumerable ) arrayValue))
											{
												currentBand.NextLevelPropDescriptor = null;
												eofChildArray = !e.MoveNext();
											}
										}
									}

									if (currentBand.NextLevelPropDescriptor == null)
									{
										childBindFound = false;

										// When the scan ran past the last item, e is rewound to
										// the first item so later columns still read from a valid
										// Current.
										if (eofChildArray)
										{
											e.Reset();
											e.MoveNext();										
										}
									}
									continue;
								}
							}
							
						}
						if (isScalar || !typeof( IList ).IsAssignableFrom( propDesc[j].PropertyType ) )
						{								
							if (!isScalar) 
							{
								//detect if there is a predefined column that we need to be binded
								for ( int i = 0; i < currentBand.Columns.Count; i ++ )
								{
									if ( String.Compare( currentBand.Columns[i].BaseColumnName, propDesc[j].Name, true, CultureInfo.InvariantCulture ) == 0 )
									{
										currentBand.Columns[i].propertyDescriptor = propDesc[j];
										currentBand.Columns[i].internalDataType = propDesc[j].PropertyType;
									}
								}
							}

							if ( grid.DisplayLayout.AutoGenerateColumns ) 
							{							
								if (autoGenerateColumns) 
								{
									UltraGridColumn c = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
									if (!isScalar)	// Property descriptor is not available for scalars
									{
										c.propertyDescriptor = propDesc[j];
										c.internalDataType = c.propertyDescriptor.PropertyType;
									}
									if(c.DataType.ToString().Equals("System.Boolean"))
										c.Type = ColumnType.CheckBox;
									if (!isScalar)
									{
										c.BaseColumnName = c.propertyDescriptor.Name;
									}
									if(dataTable != null)
									{
										int k;
										for (k=0; k<dataTable.Columns.Count; k++)
										{
											if(String.Compare(c.BaseColumnName, dataTable.Columns[k].ColumnName, true, CultureInfo.InvariantCulture)== 0)
											{
												c.HeaderText = dataTable.Columns[k].Caption;
												break;
											}
										}
										if(k == dataTable.Columns.Count)
											c.HeaderText = c.propertyDescriptor.DisplayName;
									}
									else if (!isScalar) 
									{
										c.HeaderText = c.propertyDescriptor.DisplayName;
									}
									c.Key = c.BaseColumnName; 
									c.IsBound = true;				
									currentBand.Columns.Add(c);
								}
							}
						} 
					}
					// When no child collection was bound and columns were generated now, any
					// deeper bands left from an earlier bind are removed.
					if(!childBindFound)
					{
						if(autoGenerateColumns)
						{
							while (grid.Bands[currentBand.Index + 1] != null)
							{
								grid.Bands.Remove( grid.Bands[currentBand.Index + 1] );
							}
						}
					}					
				}
			} 
			return true;
		}

		private void ProcessDataViewForFillRows( DataView dataView, RowsCollection rows )
		{
			// If sqlWhere is set on this band then apply it to the DataView
			// Optimize by moving call outside FillRows method (i.e. not recalculated per row)
			if (currentBand.sqlWhere != null && currentBand.sqlWhere.Length > 0) 
			{
				String rowFilter = dataView.RowFilter;
				if (rowFilter != null && rowFilter.Length > 0)                
				{
					// The band filter is combined with any existing RowFilter by AND, for example
					// "(A>1) AND (B<5)".
					rowFilter = "(" + rowFilter + ") AND (" + currentBand.sqlWhere + ")";
				}
				else
				{
					rowFilter = currentBand.sqlWhere;
				}

				dataView.RowFilter = rowFilter;
				// A filtered view changes row positions, so the requested row to expand is reset
				// to the first row.
				currentBand.rowToExpand = 0;
				
			}
			else if(currentBand.sortOrder != null && currentBand.sortOrder.Length > 0)
			{
				// This code checks if the columns in the sort order exists before 
				// sorting. Otherwise exception gets thrown
				String[] sortOrderColumns = currentBand.sortOrder.Split(',');
				bool columnsExist = true;
				// Each sort column must exist, allowing a trailing " DESC"; otherwise setting Sort
				// would throw, and the band sort order is skipped.
				foreach (String sortColumn in sortOrderColumns)
				{
					if (!dataView.Table.Columns.Contains(sortColumn))
					{
						if(sortColumn.EndsWith(" DESC"))
						{
							String sortColumn2 = sortColumn.Substring(0, sortColumn.Length - 5);
							if (!dataView.Table.Columns.Contains(sortColumn2))
							{
								columnsExist = false;
							}
						}
						else
						{
							columnsExist = false;
						}
					}
				}

				if (columnsExist)
				{
					// When the view already has a different sort, the band's order is merged into
					// it; when the two differ only by direction, the band's order replaces it.
					if (dataView.Sort.Length > 0 && currentBand.sortOrder != dataView.Sort &&
						currentBand.sortOrder != dataView.Sort + " DESC" && 
						currentBand.sortOrder + " DESC" != dataView.Sort)
					{
						dataView.Sort = SanitizeSortOrder(dataView.Sort, currentBand.sortOrder);
					}
					else
					{   // sanitize the sort order.
						dataView.Sort = SanitizeSortOrder("", currentBand.sortOrder);
					}
				}
			}
			else if (currentBand.SortedColumns.Count > 0)
			{   // if sort columns are defined in the band, implement sorting.
				StringBuilder sb = new StringBuilder();
				for (int i=0; i < currentBand.SortedColumns.Count; i++)
				{
					if (currentBand.SortedColumns[i].IsBound)
					{
						if (sb.Length > 0)
							sb.Append(",");	// append a comma for the other sort columns
						sb.Append(currentBand.SortedColumns[i].BaseColumnName);
						if (currentBand.SortedColumns[i].SortIndicator ==  SortIndicator.Descending)
						{
							sb.Append(" DESC");
						}
					}
				}
				if (sb.Length > 0)
				{
					if (dataView.Sort.Length > 0)
					{
						dataView.Sort = SanitizeSortOrder(dataView.Sort, sb.ToString());
					}
					else
					{   // Sanitize sort order.
						dataView.Sort = SanitizeSortOrder("", sb.ToString());
					}
				}
			}

			if (currentBand.Index == 0)
			{
				// The top band's row count comes from the filtered view, except under custom
				// binding once a count has been set.
				if (grid.serverRowsLength == -1 || !this.grid.CustomBind)
				{
					grid.serverRowsLength = dataView.Count;
				}
			}
		}

		/// <summary>
		/// This method reorder the sort order and removes duplicates
		/// </summary>
		private string SanitizeSortOrder(string currentSortOrder, string appendingSortOrder)
		{
			ArrayList currentList;
			String[] appendingList;

			// split the parts into lists
			if (currentSortOrder.IndexOf(",") == -1)
				currentList = new ArrayList(new String[]{currentSortOrder});
			else
				currentList = new ArrayList(currentSortOrder.Split(','));

			if (appendingSortOrder.IndexOf(",") == -1)
				appendingList = new String[]{appendingSortOrder};
			else
				appendingList = appendingSortOrder.Split(',');

			//compare that lists
			for (int i = 0; i < appendingList.Length; i++)
			{
				bool needsAdding = false;
				for (int j = 0; j < currentList.Count; j++)
				{
					// if it is in the current list and 
					if ((String)currentList[j] == appendingList[i])
					{
						needsAdding = true;
						break;
					}
					else if ((String)currentList[j] == appendingList[i] + " DESC")
					{
						currentList[j] = appendingList[i];
						needsAdding = true;
						break;
					}
					else if ((String)currentList[j] + " DESC" == appendingList[i])
					{
						currentList[j] = appendingList[i];
						needsAdding = true;
						break;
					}
				}

				if (!needsAdding)
					currentList.Add(appendingList[i]);
			}

			//combine all parts back together
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < currentList.Count; i++)
			{
				if (builder.Length > 0)
					builder.Append(",");
				builder.Append(((String)currentList[i]).Trim());
			}

			return builder.ToString();
		}
		
		/// <summary>
		/// Fill rows from an IDataReader. 
		/// </summary>
		private void FillRows( IDataReader dataReader, RowsCollection rows, string[] dataKeyFields) 
		{
			//this is only a temporary solution
			if (this.grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic && rows.Count > 0)
				return;

			bool isRowCounting = false;
			// The reader counts every row it returns as the server row count, unless custom
			// binding has already provided one.
			if (this.grid.serverRowsLength == -1 || !this.grid.CustomBind)
			{
				isRowCounting = true;
				this.grid.serverRowsLength = 0;
			}
			
			DataTable schemaTable = dataReader.GetSchemaTable();

			while ( dataReader.Read() )
			{
				if (isRowCounting) 
				{
					this.grid.serverRowsLength ++;
				}

				UltraGridRow row = new UltraGridRow(grid.DisplayLayout.IsTrackingViewState);
				// With more than one key field, DataKey is an array with one slot per key field in
				// DataKeyField order; with a single key field it is the plain value.
				if (dataKeyFields != null && dataKeyFields.Length > 1) 
				{
					// we must make DataKey type array of objects with values of each columns from the data key
					row.DataKey = new object[dataKeyFields.Length];
				}

				// Evaluate each column
				for ( int i = 0; i < currentBand.Columns.Count; i ++)
				{
					UltraGridCell c = new UltraGridCell();
					row.Cells.Add( c );
					
					// Go through the list of columns in the reader
					for ( int j = 0; j < schemaTable.Rows.Count; j ++ )
					{
						// Cells follow band column order. A column missing from the reader keeps a
						// null value, and DBNull is also stored as null.
						if (String.Compare((string)schemaTable.Rows[j]["ColumnName"], currentBand.Columns[i].BaseColumnName, true, CultureInfo.InvariantCulture) == 0)
						{
							// Match! 
							c.Value = dataReader.GetValue(j);
							break;
						}
					}

					if ( c.Value is System.DBNull )
						c.Value = null;

					// search the columns list for Data Key fields
					for (int dkFieldIndex = 0; dataKeyFields != null && dkFieldIndex < dataKeyFields.Length; dkFieldIndex ++)
					{
						if ( String.Compare( dataKeyFields[dkFieldIndex], currentBand.Columns[i].BaseColumnName, true, CultureInfo.InvariantCulture ) == 0 )
						{
							if ( row.DataKey == null )
							{
								row.DataKey = c.Value;
							}
							else
							{
								((object[])row.DataKey)[dkFieldIndex] = c.Value;
							}
							break;
						}
					}

				}

				// Add row
				row.setParentCollection(rows);
				rows.Add(row, true, false);

				// Allow capture of rows during InitializeRow event
				grid.OnInitializeRow( row, dataReader );
			}
		}
		
		/// <summary>
		/// Fills the rows attached to a band with its associated data.
		/// </summary>
		internal void FillRows( UltraWebGrid grid, RowsCollection rows, IEnumerable datasource ) 
		{

			if (datasource is DataView)
				this.ProcessDataViewForFillRows(datasource as DataView, rows); 

			UltraGridRow row = null;
			String[] dataKeyFields = null;
			// Rows are cleared before refilling unless load-on-demand is Automatic, or Xml outside
			// an XmlHttp request without paging; in those modes rows kept from earlier binds are
			// matched by position further down instead of rebuilt.
			if ((this.grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic) &&
				(this.grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml || grid.IsXmlHttpRequest) ||
				(this.grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && this.grid.DisplayLayout.Pager.AllowPaging) )
			{
				rows.Clear(true);
			}

			// Get the Data Key fields from the band
			if( currentBand.DataKeyField != null)
			{
				string[] splits = currentBand.DataKeyField.Split(',');				
				dataKeyFields = new string[splits.Length];
				for (int k=0; k<splits.Length; k++)
				{
					dataKeyFields[k] = splits[k].Trim();
				}
			}

			if ( datasource is IDataReader ) 
			{
				FillRows( (IDataReader) datasource, rows, dataKeyFields);
				return;					
			}

			IEnumerator e = datasource.GetEnumerator();

			e.Reset();
			if ( !e.MoveNext() ) { return; }

			// For child collections, load-on-demand decides whether to fill now or only show the
			// expand indicator.
			if ( rows.Owner != null )
			{
				UltraGridRow thisRow = (UltraGridRow) rows.Owner;
				if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
				{
					if ( !thisRow.Expanded )
					{
						bool isThisRowExpanded = false;

						if (this.grid.DisplayLayout.StateChanges != null)
						{
                        	// A collapsed row still counts as expanded if this request's state
                        	// changes contain an expand for it, matched by level and decoded data
                        	// key.
                        	for (int i = 0; !isThisRowExpanded && i < this.grid.DisplayLayout.StateChanges.Count; i++ )
							{
								StateChange sc = this.grid.DisplayLayout.StateChanges[i];
								if (sc.Type == "ExpandedRows")
								{
									UltraGridRow parRow = this.grid.ResolveRowLevel(sc.Level, RenderDHTMLGrid.UrlDecode(sc.DataKey));
									if (parRow == thisRow)
									{
										isThisRowExpanded = true;
									}
								}
							}
						}		
						if (!isThisRowExpanded)
						{
							thisRow.ShowExpand = true;
							//this resolves when a root row is collapsed
							//and we need to refill the data collection, because in such
							//situations the same instance of the collection is used
							if (rows.Count > 0)
								rows.Clear();
							return;
						}
					}
				}
				else if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
				{
					if ( !thisRow.Expanded || (thisRow.Band.RowToExpand == -1 && grid.IsXmlHttpRequest))
					{
						// in OneLevel xml lod for non-expanded child rows show just the expand box
						thisRow.ShowExpand = true;
					}
					// both OneLevel and all rows lod for non-expanded child rows don't get their children populated
					if ((thisRow.Band.RowToExpand == -1 && grid.IsXmlHttpRequest) || // OneLevel
						(!thisRow.Expanded && !grid.IsXmlHttpRequest) ) // AllRows
					{
						return;
					}
				}
				
			}

			bool isRowCounting = false;
			if (this.grid.serverRowsLength == -1 || !this.grid.CustomBind)
			{
				isRowCounting = true;
				// DataView sources already set the count in ProcessDataViewForFillRows; other
				// top-level sources count rows while they are enumerated.
				if (!(datasource is DataView) && currentBand.Index == 0)
				{
					this.grid.serverRowsLength = 0;
				}
			}

			bool isScalar = false;

			PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties( e.Current );

			if ( propDesc.Count == 0 || e.Current is string )
			{
				// This case is a scalar value within an array
				if ( ( datasource is Array || datasource is ArrayList ) && currentBand.Index == 0 )
				{
					isScalar = true;
				}
				else if ( propDesc.Count == 0 )
				{ 
					return;
				}
			}

			int columnsCount = propDesc.Count; 
			if (isScalar)
				columnsCount = 1;

			// Declarations
			int rowCount = -1;

			// If paging and DataGrid (not DataView) as datasource, 
			// then iterate through specified page and prefetch next page
			int firstRowInDataGrid    = 0;
			int lastRowInDataGrid = 0;

			// Only Automatic load-on-demand with paging limits the rows here; for example page 2
			// with size 10 keeps rows 10 to 19. A zero bound means no limit.
			if (currentBand.Index == 0 &&
				grid.DisplayLayout.Pager.AllowPaging &&
				!this.grid.DisplayLayout.EnableInternalRowsManagement &&
				grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
			{
				firstRowInDataGrid = (grid.DisplayLayout.Pager.CurrentPageIndex - 1)
					* grid.DisplayLayout.Pager.PageSize;
				lastRowInDataGrid = firstRowInDataGrid + grid.DisplayLayout.Pager.PageSize - 1;
			}
			foreach ( object value in datasource )
			{
				rowCount ++;
				if (!(datasource is DataView) && currentBand.Index == 0)
				{
					if (isRowCounting) 
					{
						this.grid.serverRowsLength ++;
					}
					// Once rowsRange rows are loaded, the rest are still enumerated, but only to
					// count them.
					if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && rows.Count == rowsRange)
					{
						continue;
					}
				}
				if(this.grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && !grid.DisplayLayout.Pager.AllowCustomPaging)
				{
					// With a target row set, only that row is filled and the loop stops right
					// after it; otherwise top-level rows before rowToStart are skipped.
					if(currentBand.RowToExpand != -1 && rowCount != currentBand.RowToExpand)
					{
						if(rowCount >= currentBand.RowToExpand)
							break;
						else
							continue;
					}
					else if(currentBand.Index == 0 && rowCount < grid.rowToStart && !grid.CustomBind)
						continue;
				}
				// Maintain index of row being processed
				if ( ( firstRowInDataGrid <= 0 || rowCount >= firstRowInDataGrid ) &&
					( lastRowInDataGrid <= 0 || rowCount <= lastRowInDataGrid ) ) 
				{
					// Pick new properties only if they are not determined yet.
					// Scalar arrays (case of isScalar == true) have no Property Descriptor.
					if ( !isScalar && grid.DisplayLayout.ViewType != ViewType.OutlookGroupBy && (currentBand.NextLevelPropDescriptor == null) && (currentBand.Index < grid.Bands.Count - 1) )  
					{
						for ( int j = 0; j < columnsCount; j ++ ) 
						{
							if ( typeof( IList ).IsAssignableFrom( propDesc[j].PropertyType ) ) 
							{
								if(currentBand.ChildBandColumn == propDesc[j].Name && currentBand.ChildBandColumn != noChildBand)
								{
									// Array of objects found
									// Always use the next available array of objects
									currentBand.NextLevelPropDescriptor = propDesc[j];
									break;
								}
								else if(currentBand.ChildBandColumn.Length == 0 && currentBand.ChildBandColumn != noChildBand) 
								{
									IEnumerable temp_IE = (IEnumerable)propDesc[j].GetValue( value );
									IEnumerator temp_IEnum = temp_IE.GetEnumerator();
									temp_IEnum.Reset();
									if (!temp_IEnum.MoveNext()) 
									{
										// Don't bind to empty datasets/tables
										//
										break;
									}
									PropertyDescriptorCollection temp_PDC = TypeDescriptor.GetProperties( temp_IEnum.Current );
									if ( temp_PDC.Count != 0 )
									{
										// Array of objects found
										// Always use the next available array of objects
										currentBand.NextLevelPropDescriptor = propDesc[j];
										break;
									}
								}
							}
						}
					}

					// Get the actual row
					if ( rowCount - firstRowInDataGrid >= rows.CountPlanes ) 
					{
						row = new UltraGridRow(grid.DisplayLayout.IsTrackingViewState); 
						if (dataKeyFields != null && dataKeyFields.Length > 1) 
						{
							// we must make DataKey type array of objects with values of each columns from the data key
							row.DataKey = new object[dataKeyFields.Length];
						}

						for ( int j = 0; j < currentBand.Columns.Count; j ++ )
						{
						
							// only fill in non-array-valued properties
							if ( !typeof ( IList ).IsAssignableFrom( currentBand.Columns[j].internalDataType) )
							{
								UltraGridCell c = new UltraGridCell();
								row.Cells.Add( c );
								if (!isScalar)
								{
									if( currentBand.Columns[j].propertyDescriptor == null)
									{
										for (int pdIndex = 0; pdIndex < propDesc.Count; pdIndex++)
										{
											// Use DisplayName insted of Name
											if (String.Compare( currentBand.Columns[j].BaseColumnName, 
												propDesc[pdIndex].DisplayName, true, CultureInfo.InvariantCulture) == 0)
											{
												currentBand.Columns[j].propertyDescriptor = propDesc[pdIndex];
												currentBand.Columns[j].internalDataType = propDesc[pdIndex].PropertyType;
												break;
											}
										}
										
									}
								}

								if (isScalar)
								{
									c.Value = value;

									if ( c.Value is System.DBNull )
										c.Value = null;
								}
								else if(currentBand.Columns[j].propertyDescriptor != null)
								{
									// get the property value
                                    c.Value = currentBand.Columns[j].propertyDescriptor.GetValue( value );

                                    
									if ( c.Value is System.DBNull )
										c.Value = null;

									// search the columns list for Data Key fields
									for (int dkFieldIndex = 0; dataKeyFields != null && dkFieldIndex < dataKeyFields.Length; dkFieldIndex ++)
									{
										if ( String.Compare( dataKeyFields[dkFieldIndex], currentBand.Columns[j].BaseColumnName, true, CultureInfo.InvariantCulture ) == 0 )
										{
											if ( row.DataKey == null )
											{
												// When DataKey is still null, a composite key array
												// is created here, and the first match is stored in
												// slot 0 whichever key field matched.
												if (dataKeyFields.Length > 1)
												{
													row.DataKey = new object[dataKeyFields.Length];
													((object[])row.DataKey)[0] = c.Value;
												}
												else
												{
													row.DataKey = c.Value;
												}
											}
											else
											{
												if (dataKeyFields.Length > 1)
												{
													((object[])row.DataKey)[dkFieldIndex] = c.Value;
												}
												else
												{
													row.DataKey = c.Value;
												}
											}
											break;
										}
									}
								}
							}
						}

						row.setParentCollection(rows);
						rows.Add(row, true, false);
					}
					else
					{
						if (currentBand.Columns.Count > 0)
						{
							if ( currentBand.Columns[0].propertyDescriptor == null  )
							{
								for ( int k = 0; k < currentBand.Columns.Count; k ++ )
								{
									if ( !typeof( IList ).IsAssignableFrom( currentBand.Columns[k].internalDataType ) )
									{
										if (!isScalar)
										{
											if( currentBand.Columns[k].propertyDescriptor == null)
											{
												for (int pdIndex = 0; pdIndex < propDesc.Count; pdIndex++)
												{
													// Use DisplayName insted of Name
													if (String.Compare( currentBand.Columns[k].BaseColumnName, 
														propDesc[pdIndex].DisplayName, true, CultureInfo.InvariantCulture) == 0)
													{
														currentBand.Columns[k].propertyDescriptor = propDesc[pdIndex];
														currentBand.Columns[k].internalDataType = propDesc[pdIndex].PropertyType;
														break;
													}
												}
										
											}
										}
									}
								}
							}
						}
						row = ( UltraGridRow ) rows.GetRowPlane( rowCount - firstRowInDataGrid );

						// Maintain pointer to next row to check
						if (dataKeyFields != null && !row.IsDataKeyEqual(value,dataKeyFields))
						{
							RowsCollection siblingRows = row.ParentCollection;
							for (int r=0; r < siblingRows.Count; r++)
							{
								if(siblingRows[r].IsDataKeyEqual(value,dataKeyFields))
								{
									row = siblingRows[r];
									break;
								}
							}
						}


					}

					// We will need to hook this into a collection if we ever do action upon DataGrid
					if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic && rowCount - firstRowInDataGrid == currentBand.RowToExpand)
					{
						row.Expanded = true;
					}
					if ((grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic))
					{
						grid.OnInitializeRow( row, value );
					}

					// Check for child array
					IEnumerable childArray = null; 
					if (currentBand.NextLevelPropDescriptor != null)
					{
						try
						{
							childArray = ( IEnumerable ) currentBand.NextLevelPropDescriptor.GetValue( value );
						} 
						catch (Exception) 
						{
							childArray = null;
							currentBand.NextLevelPropDescriptor = null;
						}
					}

					// Array valued column found
					if ( grid.DisplayLayout.ViewType != ViewType.OutlookGroupBy && childArray != null ) 
					{
						// currentBand is moved down for the recursive call and restored
						// afterwards, because FillRows works on that field rather than a
						// parameter.
						row.Rows.Band = grid.Bands[ rows.Band.Index + 1 ];
						currentBand = grid.Bands[ currentBand.Index + 1 ];


						FillRows( grid, row.Rows, childArray );

						currentBand = grid.Bands[ currentBand.Index - 1 ];
						// Once the top-level range is full, a DataView stops here after raising
						// InitializeRow; other sources continue so rows are still counted.
						if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && currentBand.Index == 0 && rows.Count == rowsRange)
						{
							if (datasource is DataView)
							{
								grid.OnInitializeRow( row, value );
								break;
							}
							continue;
						}
					}

					if (grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic)
						grid.OnInitializeRow( row, value );
					
					if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && currentBand.Index == 0 &&
						(rows.Count == rowsRange || 
						(grid.DisplayLayout.Pager.AllowPaging && !grid.DisplayLayout.pager.AllowCustomPaging &&
						 grid.DisplayLayout.Pager.PageSize <= rows.Count)) &&
						datasource is DataView)
					{
						break;
					}
				}
			}
			if ( lastRowInDataGrid > 0 )
			{
				// AutoRowCount holds the full number of items read, for example 57, which is more
				// than the page that was kept.
				grid.AutoRowCount = rowCount + 1;
			}
		}
		
			private void SetRowsToExpand() 
			{
				// Per-band expand rows apply only when their count is smaller than the band count,
				// and never to bands that have a filter.
				if( grid.rowToExpand != null && grid.rowToExpand.Length < grid.Bands.Count)
				{
					for(int i = 0; i<grid.rowToExpand.Length; i++)
					{
						if(grid.Bands[i].sqlWhere == null || grid.Bands[i].sqlWhere.Length == 0)
							grid.Bands[i].RowToExpand = grid.rowToExpand[i];
					}
				}
			}

			private void SetRowToStart()
			{
				// In xml load-on-demand mode with normal rows as well as with paging
				// all rows are saved on the client and there's only 1 roundtrip to the server
				// to load the entire data set for the band. Because of this we need to honor
				// the rowToStart param BUT only for paging, otherwise we need to return all rows.
				
				UltraGridLayout displayLayout = grid.DisplayLayout;
				if (displayLayout.Pager.AllowPaging && displayLayout.LoadOnDemand == LoadOnDemand.Xml
					&& grid.XmlRequestType != XmlHTTPRequestType.LoadChildRows && !grid.CustomBind )
				{
					// Paging with Xml load-on-demand starts at the zero-based first row of the
					// current page; for example page 4 with a page size of 25 starts at 75.
					grid.rowToStart = (displayLayout.Pager.CurrentPageIndex -1) * displayLayout.Pager.PageSize;
				}
			}
	}
}
