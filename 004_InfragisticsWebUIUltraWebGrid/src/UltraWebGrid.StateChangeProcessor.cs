/*
 * Replays grid state changes posted back from the client onto the server-side grid: deleted,
 * moved, expanded, collapsed, selected and resized rows, sorting, grouping, moved and resized
 * columns, the active row or cell, and scroll positions. ProcessChanges walks StateChanges from
 * CurrentStateChangeIndex, resolves each entry's Level to a cell, column or row, and dispatches on
 * the Type string. The work runs in two passes selected by FireEvents. When it is false, each
 * handler applies the change, saves the prior state in OldValue (and sometimes Value or Tag) and
 * sets Applied. When it is true, handlers raise the grid's server events for applied entries, and
 * in most cases a true result from the event restores the saved state. The apply pass must
 * therefore run over a list before its event pass.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Displays hierarchical data in an InnerHtml/Web table while providing features such as custom editing, 
	/// data binding, data formatting, summary row calculations, highlighting, hiding rows and columns, 
	/// integrating custom html, and executing client-side events.
	/// </summary>
	public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, ISupportPresetSerialization, Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, IResolveStyles,Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
	{
        /// <summary>
        /// StateChangeProcessor
        /// </summary>
		private partial class StateChangeProcessor
		{
            /// <summary>
            /// ProcessDeletedRows
            /// </summary>
			private void ProcessDeletedRows(StateChange stateChange, UltraGridRow row)
			{
				// In the event pass the row is already detached. OldValue holds the row and Value
				// holds its former index as text, both saved by the apply branch below.
				if (FireEvents)
				{
					if (stateChange.Applied && stateChange.FireEvent)
					{
						row = (UltraGridRow)stateChange.OldValue;
						if (row != null)
						{
							// The row is marked Deleted while the events run, so handlers see it
							// as deleted. The saved flag is put back only if the deletion is
							// cancelled.
							DataChanged dataChanged = row.DataChanged;
							row.DataChanged = DataChanged.Deleted;
							bool retVal = false;
							// OnDeleteRowBatch is consulted only when OnDeleteRow returns false. A
							// true result from either one cancels the delete.
							retVal = Grid.OnDeleteRow(row, int.Parse(stateChange.Value));
							if (!retVal)
							{
								retVal = Grid.OnDeleteRowBatch(row, int.Parse(stateChange.Value));
							}
							// On cancel the row is reinserted at its old position. For example,
							// Value "3" puts it back at index 3 of the ParentCollection kept by
							// setParentCollection.
							if (retVal)
							{
								row.DataChanged = dataChanged;
								int rowIndex = int.Parse(stateChange.Value);
								row.ParentCollection.Insert(rowIndex,row,true);
							}
							else
							{
								// Once the delete stands, the row is dropped from ChangedRows, and
								// the entry at the same position is removed from OldChangedRows so
								// the two lists stay aligned.
								Grid.gridUpdated = true;
								if (ChangedRows != null)
								{
									for (int i=0; i < ChangedRows.Count; i++)
									{
										if ((UltraGridRow)ChangedRows[i] == row)
										{
											ChangedRows.RemoveAt(i);
											OldChangedRows.RemoveAt(i);
											break;
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// The active row, active cell and selection must stop referring to the row
					// before it leaves its collection.
					if (DisplayLayout.ActiveRow == row) DisplayLayout.ActiveRow = null;
					if (DisplayLayout.ActiveCell != null && DisplayLayout.ActiveCell.Row == row) DisplayLayout.ActiveCell = null;
					if (DisplayLayout.SelectedRows.Contains(row)) DisplayLayout.SelectedRows.Remove(row);
					// Value is overwritten with the index as text because the event pass parses it
					// back with int.Parse.
					stateChange.OldValue = row;
					stateChange.Value = row.Index.ToString();
					RowsCollection rows = row.ParentCollection;
					rows.Remove(row, true);
					// The parent collection is set again after Remove so the event pass can
					// reinsert through row.ParentCollection.
					row.setParentCollection(rows);

					// If the removal emptied a collection owned by a GroupByRow, that group row is
					// removed too. This repeats upward until a collection is non-empty or its
					// owner is not a group row.
					while (rows.Count == 0)
					{
						row = (UltraGridRow)rows.Owner;
						if (row == null ||  !(row is GroupByRow)) break;
						rows = row.ParentCollection;
						row.ParentCollection.Remove(row);
					}
					
					// ProcessSortedColumns and ProcessColumnGroup read RowsDeleted to avoid
					// rebinding over the deletions.
					Grid.RowsDeleted = true;
					stateChange.Applied = true;
				}
			}

            /// <summary>
            /// ProcessSortedColumns
            /// </summary>
			private void ProcessSortedColumns(StateChange stateChange, UltraGridColumn column)
			{
				// When the layout has calc references, the grid's CalcManager is detached while
				// sorting is applied and reattached at the end of the method.
				Infragistics.WebUI.CalcEngine.IUltraCalcManager calcManager = null;
				if ( this.DisplayLayout.HasCalcReference )
				{
					calcManager = this.Grid.CalcManager;
					this.Grid.CalcManager = null;
				}
				if (FireEvents)
				{
					// Consecutive SortedColumns entries are consumed here by advancing
					// CurrentStateChangeIndex. One OnSortColumn event is then raised for the last
					// column that resolved, and ProcessChanges' own increment steps past the
					// consumed run.
					if (stateChange.Applied)
					{
						UltraGridColumn tmpColumn = column;
						while ( column != null )
						{
							tmpColumn = column;
							column = null;
							if (CurrentStateChangeIndex < StateChanges.Count - 1 && StateChanges[CurrentStateChangeIndex + 1].Type == "SortedColumns")
							{
								++CurrentStateChangeIndex;
								stateChange = StateChanges[CurrentStateChangeIndex];
								column = Grid.ResolveColumnLevel(stateChange.Level);
							}
						}
						// The last argument is true when the decoded Value begins with "false". A
						// true result cancels the sort.
						if (Grid.OnSortColumn(tmpColumn == null ? -1 : tmpColumn.Band.Index, tmpColumn == null ? -1 : tmpColumn.Index, RenderDHTMLGrid.UrlDecode(stateChange.Value).StartsWith("false")))
						{
							// OldValue is the list of Pair(column, SortIndicator) saved by the
							// apply pass. Every band's SortedColumns is cleared and rebuilt from
							// it with the old indicators.
							ArrayList sortColumns = (ArrayList)stateChange.OldValue;
							for (int i = 0; i < DisplayLayout.Bands.Count; i++)
							{
								DisplayLayout.Bands[i].SortedColumns.Clear(false, sortColumns != null && sortColumns.Count > 0);
							}
							for (int i = 0; i < sortColumns.Count; i++)
							{
								((UltraGridColumn)((Pair)sortColumns[i]).First).SortIndicator = (SortIndicator)((Pair)sortColumns[i]).Second;
								((UltraGridColumn)((Pair)sortColumns[i]).First).Band.SortedColumns.Add((UltraGridColumn)((Pair)sortColumns[i]).First);
							}
							// With Xml load-on-demand and a RowsRange, the rows are cleared so
							// they are loaded again in the restored order.
							if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
							{
								if (DisplayLayout.RowsRange > 0)
									DisplayLayout.Rows.Clear();
							}
							// The grid is rebound only if no rows were deleted in this postback
							// and OnInitializeDataSource returns false.
							if (!(Grid.RowsDeleted || Grid.OnInitializeDataSource()))
							{
								Grid.DataBind();
							}
						}
					}
				}
				else
				{
					// Saves the sorted columns that follow each band's leading run of group-by
					// columns. For example, SortedColumns [G1, G2, A, B] saves A and B with their
					// indicators.
					ArrayList list = new ArrayList();
					for (int band = 0; band < Grid.Bands.Count; band++)
					{
						if (Grid.Bands[band].SortedColumns.Count > 0)
						{
							int i;
							for (i = 0; i < Grid.Bands[band].SortedColumns.Count; i++)
							{
								if (Grid.Bands[band].SortedColumns[i].IsGroupByColumn) continue;
								break;
							}
							for (; i < Grid.Bands[band].SortedColumns.Count; i++)
							{
								list.Add(new Pair(Grid.Bands[band].SortedColumns[i], Grid.Bands[band].SortedColumns[i].SortIndicator));
							}
						}
					}
					stateChange.OldValue = list;

					bool change = false;
					while (column != null)
					{
						// The decoded Value is "clear:indicator". For example, "false:2" keeps the
						// existing sort and sets the column's SortIndicator to the enum value 2.
						string[] parts = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(':');
						bool clear = bool.Parse(parts[0]);
						int indicator = int.Parse(parts[1]);
						// Clearing pops sorted columns off the end until a group-by column is
						// reached, so grouping at the front survives. Each popped column's
						// indicator is reset unless it is Disabled.
						if (clear)
						{
							while (column.Band.SortedColumns.Count > 0 && !column.Band.SortedColumns[column.Band.SortedColumns.Count - 1].IsGroupByColumn)
							{
								UltraGridColumn c = column.Band.SortedColumns[column.Band.SortedColumns.Count - 1];
								if (c.SortIndicator != SortIndicator.Disabled) c.SortIndicator = SortIndicator.None;
								column.Band.SortedColumns.Remove(c);
							}
						}
						// A column that is already sorted keeps its place unless the sort was
						// cleared; then only its indicator may change.
						if (clear || !column.Band.SortedColumns.Contains(column))
						{
							column.Band.SortedColumns.Add(column);
							change = true;
						}
						if ((int)column.SortIndicator != indicator)
						{
							column.SortIndicator = (SortIndicator)indicator;
							change = true;
						}
						// For bound columns, sortOrder is a comma list of "Name" or "Name DESC".
						// Any entry for this column is removed and it is appended last. For
						// example, "B DESC,A" with B now ascending becomes "A,B".
						if (column.IsBound)
						{
							if (column.Band.sortOrder != null && column.Band.sortOrder.Length > 0)
							{
								string[] parsed = column.Band.sortOrder.Split(',');
								column.Band.sortOrder = "";
								for (int i = 0; i < parsed.Length; i++)
								{
									if (parsed[i] != column.BaseColumnName && parsed[i] != column.BaseColumnName + " DESC")
									{
										column.Band.sortOrder += (column.Band.sortOrder.Length == 0 ? "" : ",") + parsed[i];
									}
								}
							}
							column.Band.sortOrder += (column.Band.sortOrder.Length == 0 ? "" : ",") + column.BaseColumnName + (column.SortIndicator == SortIndicator.Descending ? " DESC" : "");
						}

						// Applied is set only if membership or the indicator actually changed.
						if (change)
							stateChange.Applied = true;

						// There might be more than one column to sort.
						// If it is so we loop through to apply to each
						// column the same ascending/descending order
						// so the rows are ordered properly.
						column = null;
						// If the next entry is also a SortedColumns change at the same Level and
						// this value starts with "false", the column resolved from it gets the
						// same clear flag and indicator. The index is not advanced here.
						if (CurrentStateChangeIndex < StateChanges.Count - 1 &&
							StateChanges[CurrentStateChangeIndex + 1].Type == "SortedColumns" &&
							StateChanges[CurrentStateChangeIndex + 1].Level == StateChanges[CurrentStateChangeIndex].Level &&
							stateChange.Value.StartsWith("false"))
						{
							column = Grid.ResolveColumnLevel(StateChanges[CurrentStateChangeIndex + 1].Level);
							bool changed = false;
							if (clear || !column.Band.SortedColumns.Contains(column))
							{
								column.Band.SortedColumns.Add(column);
								changed = true;
							}
							if ((int)column.SortIndicator != indicator)
							{
								column.SortIndicator = (SortIndicator)indicator;
								changed = true;
							}
							if (changed)
								stateChange.Applied = true;
							stateChange = StateChanges[CurrentStateChangeIndex];
							change |= changed;
							column = null;
						}
					}

					// Clearing the rows for Xml load-on-demand makes the Rows.Count == 0 test
					// below force a rebind.
					if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
					{
						if (DisplayLayout.RowsRange > 0)
							DisplayLayout.Rows.Clear();
					}

					// The grid rebinds when it has no rows, or when external paging shows a full
					// page out of several, so the data source can supply the sorted page.
					// Otherwise a change is applied by regrouping the rows already loaded.
					bool dataBound = false;
					if (!Grid.RowsDeleted)
					{
						if (DisplayLayout.Rows.Count == 0 ||
							(!DisplayLayout.EnableInternalRowsManagement && 
							DisplayLayout.Pager.AllowPaging && 
							DisplayLayout.Pager.PageCount > 1 && 
							DisplayLayout.Rows.Count == DisplayLayout.Pager.PageSize))
							if (!(Grid.OnInitializeDataSource()))
							{
								Grid.DataBind();
								dataBound = true;
							}
					}
					if (change && !dataBound) Grid.PerformGroupRows();
				}
				// Reattaches the CalcManager detached at the start of the method.
				if (calcManager != null)
					this.Grid.CalcManager = calcManager;
			}

            /// <summary>
            /// ProcessColumnGroup
            /// </summary>
			private void ProcessColumnGroup(StateChange stateChange, UltraGridColumn column)
			{
				// Entries not flagged FireEvent are ignored in both passes when view state is
				// enabled and the grid already has rows.
				if (!stateChange.FireEvent && Grid.EnableViewState && Grid.Rows.Count > 0) return;

				// The value is colon-separated. parts[0] is "group" or otherwise ungroup. In the
				// seven-part form, parts[3] is the before flag, parts[4] is "col" or "band", and
				// parts[6] is the target column index. parts[1] and parts[5] must match for
				// positional targeting.
				string[] parts = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(':');
				UltraGridBand band = column.Band;
				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						if (parts[0].Equals("group"))
						{
							if (Grid.OnGroupColumn(column))
							{
								// OldValue is [old page index, old position in SortedColumns or
								// -1, old HeaderClickAction, old SortIndicator], built by the
								// apply pass. A true OnGroupColumn result cancels, and these
								// values restore the column.
								ArrayList info = (ArrayList)stateChange.OldValue;
								int page = (int)info[0];
								int index = (int)info[1];
								HeaderClickAction clickAction = (HeaderClickAction)info[2];
								SortIndicator indicator = (SortIndicator)info[3];
								column.IsGroupByColumn = false;
								if (DisplayLayout.Pager.AllowPaging)
								{
									DisplayLayout.Pager.CurrentPageIndex = page;
								}
								if (index != -1)
								{
									band.SortedColumns.Insert(index, column);
								}
								column.HeaderClickAction = clickAction;
								column.SortIndicator = indicator;
								// With external row management, the regrouping requested by the
								// apply pass is withdrawn after a cancel.
								if (!DisplayLayout.EnableInternalRowsManagement)
								{
									Grid.NeedPerformGroupRows = false;
								}
							}
						}
						else
						{
							if (Grid.OnUnGroupColumn(column))
							{
								// For ungrouping, OldValue is only the page index that was current
								// before the change.
								int pageIndex = (int)stateChange.OldValue;
								if (DisplayLayout.Pager.AllowPaging)
								{
									DisplayLayout.Pager.CurrentPageIndex = pageIndex;
								}
								column.IsGroupByColumn = true;
								if (!DisplayLayout.EnableInternalRowsManagement)
								{
									Grid.NeedPerformGroupRows = false;
								}
							}
						}
					}
				}
				else
				{
					bool change = false;
					if (parts[0].Equals("group"))
					{
						// Saves the page, position and indicator, then takes the column out of
						// SortedColumns so it can be reinserted at the grouping position.
						int oldPageIndex = DisplayLayout.Pager.CurrentPageIndex;
						int oi = band.SortedColumns.IndexOf(column);
						SortIndicator indicator = column.SortIndicator;

						if (oi != -1)
							band.SortedColumns.Remove(column);


						// In the seven-part column form, toIndex counts the sorted columns before
						// the one whose Columns index equals parts[6]. For example, [X at column
						// 4, Y at column 1] with parts[6] "1" gives 1. The short form places the
						// column after the leading group-by columns, so [G1, G2, S] gives 2. Any
						// other form gives 0.
						int toIndex = 0;
						if (parts.Length == 7 && parts[4].Equals("col") && parts[1].Equals(parts[5]))
						{
							for (int i = 0; i < band.SortedColumns.Count; i++)
							{
								if (band.Columns.IndexOf(band.SortedColumns[i]) == int.Parse(parts[6]))
								{
									break;
								}
								toIndex++;
							}
						}
						else if (parts.Length < 6 || (parts.Length == 6 && parts[1] == parts[5]))
						{
							for (int i = 0; i < band.SortedColumns.Count; i++)
							{
								if (!band.SortedColumns[i].IsGroupByColumn)
								{
									break;
								}
								toIndex++;
							}
						}

						// A newly grouped column triggers regrouping, resets horizontal scroll and
						// returns to page 1.
						if (!column.IsGroupByColumn)
						{
							column.IsGroupByColumnInternal = true;
							Grid.NeedPerformGroupRows = true;
							change = true;
							DisplayLayout.ScrollLeft = 0;
							if (DisplayLayout.Pager.AllowPaging)
							{
								DisplayLayout.Pager.CurrentPageIndex = 1;
							}
						}
						// While grouped, the column uses SortMulti. Its previous click action is
						// saved for the undo in the event pass.
						HeaderClickAction clickAction = column.HeaderClickAction;
						column.HeaderClickAction = HeaderClickAction.SortMulti;

						// A grouped column must have a direction. It takes the indicator it had
						// before the change if that was Ascending or Descending, and Ascending
						// otherwise.
						if ((int)column.SortIndicator == 0 || column.SortIndicator == SortIndicator.Disabled)
						{
							switch (indicator)
							{
								case SortIndicator.Ascending:
								case SortIndicator.Descending:
									column.SortIndicator = indicator;
									break;
								default:
									column.SortIndicator = SortIndicator.Ascending;
									break;
							}
						}

						// Dropping after a found target column ("false" in parts[3]) moves the
						// insert point one past that column.
						if (parts.Length == 7 && parts[3].Equals("false") && toIndex < band.SortedColumns.Count &&
							!parts[4].Equals("band") && parts[1].Equals(parts[5]))
						{
							++toIndex;
						}


						// Moving a column that was already sorted to a new position also needs
						// regrouping.
						if (oi > -1 && oi != toIndex)
						{
							Grid.NeedPerformGroupRows = true;
						}
						band.SortedColumns.Insert(toIndex, column);
						column.setPrimaryCollection(band.Columns);

						ArrayList sortAndPageInfo = new ArrayList();
						sortAndPageInfo.Add(oldPageIndex);
						sortAndPageInfo.Add(oi);
						sortAndPageInfo.Add(clickAction);
						sortAndPageInfo.Add(indicator);
						
						stateChange.OldValue = sortAndPageInfo;
					}
					else
					{
						// Ungrouping saves the current page in OldValue and returns to page 1.
						int oldPageIndex = DisplayLayout.Pager.CurrentPageIndex;
						if (DisplayLayout.Pager.AllowPaging)
						{
							DisplayLayout.Pager.CurrentPageIndex = 1;
						}
						column.IsGroupByColumn = false;
						stateChange.OldValue = oldPageIndex;
						change = true;
					}


					// Rows are cleared for Xml load-on-demand with a RowsRange, or for external
					// paging when OnInitializeDataSource returns false, so that the grid rebinds
					// below.
					if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && DisplayLayout.RowsRange > 0 ||
						(DisplayLayout.Pager.AllowPaging && !DisplayLayout.EnableInternalRowsManagement && !Grid.OnInitializeDataSource()))
					{
						DisplayLayout.Rows.Clear();
					}

					// With no rows left, the grid rebinds. Otherwise only internal row management
					// regroups the existing rows in place.
					if (!Grid.RowsDeleted && DisplayLayout.Rows.Count == 0 && !Grid.OnInitializeDataSource())
					{
						Grid.DataBind();
					}
					else if (DisplayLayout.EnableInternalRowsManagement)
					{
						Grid.PerformGroupRows();
					}
					if (change)
					{
						stateChange.Applied = true;
					}
				}
			}

            /// <summary>
            /// ProcessActiveRow
            /// </summary>
			private void ProcessActiveRow(StateChange stateChange, UltraGridRow row)
			{
				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						// OldValue holds the previous active cell, or the previous active row if
						// no cell was active. A cell's row counts as the previous active row.
						UltraGridCell activeCell = stateChange.OldValue as UltraGridCell;
						UltraGridRow activeRow = null;
						if (activeCell != null)
							activeRow = activeCell.Row;
						else
							activeRow = stateChange.OldValue as UltraGridRow;
						// If the active cell changed and OnActiveCellChange returns true,
						// processing stops and no row event is raised.
						if (DisplayLayout.ActiveCell != activeCell && Grid.OnActiveCellChange(DisplayLayout.ActiveCell, activeCell))
							return;
						// The row event is raised only when the previous active cell is absent or
						// on another row. A true result restores the previous cell or row.
						if ((activeCell == null || activeCell.Row != row) && Grid.OnActiveRowChange(row, activeRow))
						{
							if (activeCell != null)
							{
								DisplayLayout.ActiveCell = activeCell;
							}
							else
							{
								DisplayLayout.ActiveRow = activeRow;
							}
						}
					}
				}
				else if (row != DisplayLayout.ActiveRow || DisplayLayout.ActiveCell != null)
				{
					// Only acts when the row differs from the active row or a cell is active. The
					// active cell is preferred over the row as the state to restore.
					stateChange.Applied = true;
					if (DisplayLayout.ActiveCell != null)
					{
						stateChange.OldValue = DisplayLayout.ActiveCell;
					}
					else
					{
						stateChange.OldValue = DisplayLayout.ActiveRow;
					}
					DisplayLayout.ActiveRow = row;
				}
			}

            /// <summary>
            /// ProcessActiveCell
            /// </summary>
			private void ProcessActiveCell(StateChange stateChange, UltraGridCell cell)
			{
				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						UltraGridCell activeCell = stateChange.OldValue as UltraGridCell;
						UltraGridRow activeRow = null;
						if (activeCell != null)
							activeRow = activeCell.Row;
						else
							activeRow = stateChange.OldValue as UltraGridRow;
						// The cell event comes first, and a true result restores the previous cell
						// or row.
						if (Grid.OnActiveCellChange(cell, activeCell))
						{
							if (activeCell != null)
							{
								DisplayLayout.ActiveCell = activeCell;
							}
							else
							{
								DisplayLayout.ActiveRow = activeRow;
							}
						}
						else if ((activeCell != null && activeCell.Row != DisplayLayout.ActiveRow || activeRow != DisplayLayout.ActiveRow) &&
							Grid.OnActiveRowChange(cell.Row, activeCell == null ? (object)activeRow : (object)activeCell.Row))
						{
							if (activeCell != null)
							{
								DisplayLayout.ActiveCell = activeCell;
							}
							else
							{
								DisplayLayout.ActiveRow = activeRow;
							}
						}
					}
				}
				else if (cell != null)
				{
					// A null cell, or the cell that is already active, records nothing and leaves
					// Applied false.
					if (cell != DisplayLayout.ActiveCell)
					{
						if (DisplayLayout.ActiveCell != null)
						{
							stateChange.OldValue = DisplayLayout.ActiveCell;
						}
						else
						{
							stateChange.OldValue = DisplayLayout.ActiveRow;
						}
						DisplayLayout.ActiveCell = cell;
						stateChange.Applied = true;
					}
				}
			}

            /// <summary>
            /// ProcessColumnMove
            /// </summary>
			private void ProcessColumnMove(StateChange stateChange, UltraGridColumn column)
			{
				// A single-part Value is the target index itself. The longer form reads the before
				// flag from parts[3] and the drop-on column index from parts[5], and computes the
				// target from them.
				string[] parts = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(':');
				int moveTo, newIndex;

				if (parts.Length == 1)
				{
					moveTo = newIndex = int.Parse(parts[0]);
				}
				else
				{
					UltraGridColumn dropOnColumn = null;
					bool moveBefore = false;
					int x;
					
					moveBefore = parts[3].Equals("true");
					x = int.Parse(parts[2]);
					newIndex = int.Parse(parts[5]);
					// An out-of-range drop-on index ends processing without recording the move.
					if (newIndex < 0 || newIndex >= column.Band.Columns.Count)
						return;
					dropOnColumn = column.Band.Columns[newIndex];
					
					if (dropOnColumn == null)
						return;
					
					// Worked value: dropping before column 5 while moving from index 2 gives moveTo
					// 4. Dropping after column 5 from index 7 gives moveTo 6, because removing
					// the column shifts the indexes.
					moveTo = dropOnColumn.Index + (column.Index < dropOnColumn.Index ?
						moveBefore ? -1 : 0 : moveBefore ? 0 : 1);
				}

				// A computed target outside the band's columns also ends processing, in both
				// passes.
				if (moveTo < 0 || moveTo >= column.Band.Columns.Count)
					return;


				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						// OnColumnMove receives the column now at moveTo and that index. OldValue
						// is the moved column's index before the move.
						UltraGridColumn newColumn = column.Band.Columns[moveTo];
						if (!Grid.OnColumnMove(newColumn, moveTo))
						{
							column.Move((int)stateChange.OldValue);
						}
						else
						{
							newColumn.Move((int)stateChange.OldValue);
						}
					}
				}
				else
				{
					// The original index is saved before Move, so the event pass can move the
					// column back.
					stateChange.OldValue = column.Index;
					column.Move(moveTo);
					stateChange.Applied = true;
				}
			}

            /// <summary>
            /// ProcessMoveRow
            /// </summary>
			private void ProcessMoveRow(StateChange stateChange, UltraGridRow row)
			{
				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						// Tag is the moved row and OldValue its index before the move. A true
						// OnMoveRow result moves it back there.
						UltraGridRow movedRow = (UltraGridRow)stateChange.Tag;
						int dropIndex = (int)stateChange.OldValue;
						if (Grid.OnMoveRow(movedRow, dropIndex))
						{
							RowsCollection collection = movedRow.ParentCollection;
							// When view state is tracked, a MOVE marker, a REMOVE at the row's
							// current index and an ADD at the target are recorded, and the row is
							// marked dirty. The REMOVE is recorded before InternalRemove because
							// it reads row.Index.
							if (((IStateManager)collection).IsTrackingViewState)
							{
								collection.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.MOVE, 0u, 0));
								collection.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.REMOVE, (uint)movedRow.Index, 0));
							}
							collection.InternalRemove(movedRow);
							if (((IStateManager)collection).IsTrackingViewState)
							{
								collection.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.ADD, (uint)dropIndex, 0));
								movedRow.SetDirty();
							}
							collection.InternalInsert(dropIndex, movedRow);
						}
					}
				}
				else if (row != null)
				{
					// The target collection resolved from parts[1] must be the row's own parent
					// collection in the same band. The last underscore-separated segment of
					// parts[1] is the target index, so "0_3_2" gives 2.
					string[] parts = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(':');
					RowsCollection rows = Grid.ResolveRowsCollection(parts[1]);
					if (rows != null && rows.Band == row.Band && rows == row.ParentCollection)
					{
						string[] indexes = parts[1].Split('_');
						int moveTo = int.Parse(indexes[indexes.Length - 1]);
						// An out-of-range target records nothing and leaves Applied false.
						if (moveTo < 0 || moveTo >= rows.Count)
							return;

						stateChange.OldValue = row.Index;
						stateChange.Tag = row;
						stateChange.Applied = true;

						if (((IStateManager)rows).IsTrackingViewState)
						{
							rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.MOVE, 0u, 0));
							rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.REMOVE, (uint)row.Index, 0));
						}
						rows.InternalRemove(row);
						if (((IStateManager)rows).IsTrackingViewState)
						{
							rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.ADD, (uint)moveTo, 0));
							row.SetDirty();
						}
						rows.InternalInsert(moveTo, row);
					}
				}
			}

            /// <summary>
            /// ProcessChanges
            /// </summary>
			internal void ProcessChanges()
			{
				// The loop resumes from CurrentStateChangeIndex, which ProcessSortedColumns may
				// advance. The apply pass skips entries that are already applied, while the event
				// pass visits every entry.
				for (; CurrentStateChangeIndex < StateChanges.Count; ++CurrentStateChangeIndex)
				{
					StateChange stateChange = StateChanges[CurrentStateChangeIndex];
					if (FireEvents || !stateChange.Applied)
					{
						UltraGridRow row = null;
                        UltraGridCell cell = null;
						UltraGridColumn column = null;
						
						// Types are classified by substring, with "Cell" tested before "Column".
						// In the event pass a cell stored in Tag is reused; otherwise the cell is
						// resolved from Level and DataKey. Entries whose cell or column cannot be
						// resolved are skipped.
						if (stateChange.Type.IndexOf("Cell") >= 0 )
						{
							if (FireEvents && stateChange.Tag != null)
								cell = stateChange.Tag as UltraGridCell;
							if (cell == null || (!FireEvents && cell.Column == null))
								cell = Grid.ResolveCellLevel(stateChange.Level, RenderDHTMLGrid.UrlDecode(stateChange.DataKey));
							if ( cell == null )
								continue;
							else
							{
								row = cell.Row;
								column = cell.Column;
							}

						}
						else if (stateChange.Type.IndexOf("Column") >= 0)
						{
							column = Grid.ResolveColumnLevel(stateChange.Level);
							if ( column == null )
								continue;
						}
						else if (stateChange.Type != "AddedRows" &&
								(stateChange.Type != "DeletedRows" || !stateChange.Applied) &&
							    (stateChange.Level != null && stateChange.Level.Length > 0))
						{
							row = Grid.ResolveRowLevel(stateChange.Level, RenderDHTMLGrid.UrlDecode(stateChange.DataKey));
							if (row == null)
							{
								// An unresolved row skips the entry. The exception is ExpandedRows
								// during an XmlHttp request or with Automatic load-on-demand: the
								// Level path is stored as integers in rowToExpand, so "0_4"
								// becomes [0, 4], and the entry is still skipped.
								if (stateChange.Type != "ExpandedRows" || stateChange.Level == null || stateChange.Level.Length <= 0 || !Grid.IsXmlHttpRequest && DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic)
								{
									continue;
								}
								else
								{
									string[] rowLevels = (stateChange.Level).Split('_');
									Grid.rowToExpand = new int[rowLevels.Length];
									for (int rowLevel = 0; rowLevel < Grid.rowToExpand.Length; rowLevel++)
									{
										Grid.rowToExpand[rowLevel] = int.Parse(rowLevels[rowLevel]);
									}
									continue;
								}
							}
						}

						switch (stateChange.Type)
						{
							case "PageChanged":
								ProcessPageChanged(stateChange);
								break;
							case "ExpandedRows":
								// A true OnExpandRow result collapses the row again. Otherwise,
								// with Manual load-on-demand, a row without children is loaded
								// through OnDemandLoad.
								if (FireEvents)
								{
									if (!stateChange.Applied) continue;
									if (Grid.OnExpandRow(row))
									{
										row.Expanded = false;
									}
									else
									{
										if (DisplayLayout.LoadOnDemand == LoadOnDemand.Manual &&
											!row.HasChildRows)
										{
											Grid.OnDemandLoad(row);
										}
									}
								}
								else
								{
									// Rows that are already expanded are skipped. A non-group row
									// whose children must still come from the data source marks
									// the grid for rebinding.
									if (row.Expanded) continue;
									row.Expanded = true;
									if ((DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic && !(row.HasChildRows)) || DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
									{
										if (!(row is GroupByRow))
											Grid.needDataBind = true;
									}
									stateChange.Applied = true;
								}
								break;
							case "CollapsedRows":
								// A true OnCollapseRow result re-expands the row. In the apply
								// pass, collapsing under Automatic load-on-demand marks the grid
								// for rebinding.
								if (FireEvents)
								{
									if (!stateChange.Applied) continue;
									if (Grid.OnCollapseRow(row))
									{
										row.Expanded = true;
									}
								}
								else
								{
									if (!row.Expanded) continue;
									row.Expanded = false;
									if (DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
									{
										Grid.needDataBind = true;
									}
									stateChange.Applied = true;
								}
								break;
							case "SelectedRows":
								if (FireEvents)
								{
									// The event pass only raises the selection-changed flag for
									// entries whose Value is "true". The apply pass only ever
									// selects, and skips rows that are already selected.
									if (!stateChange.Applied || stateChange.Value != "true") continue;
									Grid.selRowsChanged = true;
								}
								else
								{
									if (row.Selected) continue;
									row.Selected = true;
									stateChange.Applied = true;
								}
								break;
							case "SelectedColumns":
								if (FireEvents)
								{
									if (!stateChange.Applied || stateChange.Value != "true") continue;
									Grid.selColsChanged = true;
								}
								else
								{
									if (column.Selected) continue;
									column.Selected = true;
									stateChange.Applied = true;
								}
								break;
							case "SelectedCells":
								if (FireEvents)
								{
									if (!stateChange.Applied || stateChange.Value != "true") continue;
									Grid.selCellsChanged = true;
								}
								else
								{
									if (cell.Selected) continue;
									cell.Selected = true;
									stateChange.Applied = true;
								}
								break;
							// The apply pass saves the old width and converts Value to a pixel
							// Unit. Applied is set only if the width changed. In the event pass, a
							// true OnColumnSizeChange result restores the saved width.
							case "ResizedColumns":
								if (FireEvents)
								{
									if (!stateChange.Applied) continue;
									if (Grid.OnColumnSizeChange(column, column.Width))
									{
										column.Width = (Unit)stateChange.OldValue;
									}
								}
								else
								{
									stateChange.OldValue = column.Width;
									column.Width = (Unit)int.Parse(stateChange.Value);
									if (column.Width != (Unit)stateChange.OldValue) stateChange.Applied = true;
								}
								break;
							// Row heights follow the same pattern as column widths, with
							// OnRowSizeChange deciding whether the old height is restored.
							case "ResizedRows":
								if (FireEvents)
								{
									if (!stateChange.Applied) continue;
									if (Grid.OnRowSizeChange(row))
									{
										row.Height = (Unit)stateChange.OldValue;
									}
								}
								else
								{
									stateChange.OldValue = row.Height;
									row.Height = (Unit)int.Parse(stateChange.Value);
									if (row.Height != (Unit)stateChange.OldValue) stateChange.Applied = true;
								}
								break;
							case "ChangedCells":
								ProcessChangedCells(stateChange, cell, row, column);
								break;
							case "AddedRows":
								ProcessAddedRows(stateChange);
								break;
							case "DeletedRows":
								ProcessDeletedRows(stateChange, row);
								break;
							case "SortedColumns":
								ProcessSortedColumns(stateChange, column);
								break;
							case "ScrollLeft":
								// Scroll positions are applied only in the apply pass, and they
								// are written straight to the layout's fields.
								if (FireEvents) break;
								DisplayLayout.scrollLeft = int.Parse(stateChange.Value);
								break;
							case "ScrollTop":
								if (FireEvents) break;
								DisplayLayout.scrollTop = int.Parse(stateChange.Value);
								break;
							case "ActiveCell":
								ProcessActiveCell(stateChange, cell);
								break;
							case "ActiveRow":
								ProcessActiveRow(stateChange, row);
								break;
							case "ColumnGroup":
								ProcessColumnGroup(stateChange, column);
								break;
							case "ColumnMove":
								ProcessColumnMove(stateChange, column);
								break;
							case "MoveRow":
								ProcessMoveRow(stateChange, row);
								break;
							case "Sort":

								// A bare Sort entry regroups the rows in the apply pass and does
								// nothing in the event pass.
								if (!FireEvents)
								{
									Grid.PerformGroupRows();
								}
								break;
						}
					}
				}
			}
		}
	}
}
