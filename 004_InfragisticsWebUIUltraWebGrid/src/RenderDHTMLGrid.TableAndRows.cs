/*
 * Writes the DHTML markup for one band's rows as an HTML table: the table element with its layout,
 * width and event attributes, then the column headers, a tbody holding every row on the current
 * page, and the footers. Each row is built by three calls in a fixed order: RenderRowPreArea opens
 * the tr and indents, RenderRowLabel adds the expand and row-selector cells, and RenderRowData
 * writes the data cells, outdents and closes the tr. RenderRowLabel also adds the row to the
 * expanded and selected row lists kept for the client. Output goes through the shared writer
 * helpers, so every indent must be matched by an outdent.
 */
namespace Infragistics.WebUI.UltraWebGrid 
{
	using System;

	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Web;
	using System.Web.UI;
    using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        internal override void RenderTable(RowsCollection rows)
        {
            // This opening indent is matched by the final outdent at the end of the method, so the
            // table sits one level deeper than the caller's markup.
            indent();

            // Fixed layout is the default; it becomes auto when the first row is a group-by row,
            // or when the grid's layout is not Fixed and the grid is not in design mode.
            string tableLayout = "table-layout:fixed;";

            if (rows[0] != null && rows[0] is GroupByRow)
                tableLayout = "table-layout:auto;";

            if (((int)lo.TableLayout != (int)TableLayout.Fixed) && !lo.Grid.IsDesign)
                tableLayout = "table-layout:auto;";

            siw("<table");
            // The top-level table is named G_ plus the grid name; a child table is the grid name,
            // "t" and the owning row's level string, so each nested table gets its own id.
            w((rows.Owner == null)
                    ? " id='G_" + lo.Name + "'"
                    : " id='" + lo.Name + "t" + ((UltraGridRow)rows.Owner).GetRowLevel(true) + "'");

            w(" bandNo='" + currentBand.Index + "'");

            // Render the StationaryMarginsOutlookGroupBy attribute.
            // We will only need it on the grouped row table as this is the only table
            // for which we are going to apply this.
            if (lo.IsNetscape()
                && lo.StationaryMarginsOutlookGroupBy == true)
                w(" StationaryMarginsOutlookGroupBy='" + lo.StationaryMarginsOutlookGroupBy + "'");

            //Table summary attribute will equal BaseTableName if Section508Compliant else ""
            w(lo.Section508Compliant
                ? " summary='" + (currentBand.BaseTableName != null ? currentBand.BaseTableName : "") + "'"
                : "");

            // if we have group rows in layout we force the table width to 100 %;
            // do not set its width to the lo.Width
            w((rows[0] != null && rows[0] is GroupByRow ? " width='100%'" : "")
                + (currentBand.DefaultRowHeight == Unit.Empty
                && lo.RowHeightDefault == Unit.Empty
                && lo.FrameStyle.Height != Unit.Empty
                       ? " height='100%'"
                       : ""));

            // Cell padding and spacing come from the band's resolved values, so each band's table
            // can differ.
            w(" border='0' cellpadding='" + currentBand.CellPaddingResolved + "' cellspacing='" + currentBand.CellSpacingResolved + "'");
            // Collapsed borders and relative positioning are added only when cell spacing is zero
            // and the band does not ask for separate borders.
            w(" style='"
                + tableLayout
                + ((currentBand.CellSpacingResolved > 0 || currentBand.BorderCollapseResolved == BorderCollapse.Separate) ? "" : "border-collapse:collapse;position:relative;"));

            // Only the top band's table gets an explicit width, and on Netscape a 100% height.
            if (currentBand.Index == 0)
            {
                #region Calculate Top Table Width

                // TopTableWidth returns -1 when no pixel width is found; the frame width is then
                // used, as 100%, if it is set.
                int tableWidth = TopTableWidth();
                if (tableWidth != -1)
                {
                    // An explicit pixel width is left out only when fixed headers are used on
                    // Internet Explorer.
                    if (!lo.UseFixedHeaders || !(lo.Grid.Client.IsIE))
                        w("width:" + tableWidth + "px;");
                }
                else if (lo.FrameStyle.Width != Unit.Empty)
                {
                    w("width:100%;");
                }

                #endregion

                #region Calculate Top Table Height

                //Netscape version 6.1 does not support 100% height table without a width=100%.  Must force.
                if (lo.IsNetscape())
                {
                    // The 100% height is forced only when the grid has no height of its own.
                    if (lo.Grid.Height.IsEmpty)
                        w("height:100%;");
                }

                #endregion
            }

		    // Every read-only mode except PrintingFriendly gets relative positioning.
		    if (((int)lo.ReadOnly != (int)ReadOnly.PrintingFriendly))
				w("position:relative;");
			
            // Closes the style attribute opened above; the width, height and position parts all
            // land inside it.
            w("'");	
			

            // Mouse and selection handlers go only on the top-level table.
            if (rows.Owner == null)
            {
                RenderTableEvent();
            }

            // The table gets its own indent, balanced by the outdent just before its closing tag.
            swl(">");
            indent();
            // Headers, the tbody and the footers are written in this order, and the tbody's indent
            // is undone before the footers start.
            RenderColumnsHeaders(rows);
			siw("<tbody");
			// The tbody is stretched to full height only when the band resolves a row height.
			if (rows.Band.RowHeightResolved != Unit.Empty)
			{
				w(" style=\"height:100%\"");
			}
			swl(">");
			indent();

            RenderTableData(rows);

			outdent();
			siwl("</tbody>");

            RenderColumnsFooters(rows);

            outdent();
            siwl("</table>");

            outdent();
        }

        /// <summary>
        /// Writes the areas below the rows, in this order: the stationary footer, the group-by box
        /// and the add-new box.
        /// </summary>
        internal override void RenderStatusLineArea()
        {
            if (currentBand.HasStationaryFooter)
            {
                // The stationary footer is rendered only when the grid is editable (ReadOnly.No)
                // or in LevelTwo mode.
                if (ReadOnly.No == lo.ReadOnly || lo.ReadOnly == ReadOnly.LevelTwo)
                {
                    RenderFooterStationary();
                }
            }
            if (lo.ViewType == ViewType.OutlookGroupBy)
            {
                // The group-by box appears here only in OutlookGroupBy view, when it is placed at
                // the bottom and not hidden.
                if ((lo.GroupByBox.Location == BoxLocation.Bottom)
                    && lo.GroupByBox.Hidden == false)
                {
                    RenderGroupByBox();
                }
            }

            // The add-new box appears only when addNewIncl is set and the box is placed at the
            // bottom.
            if (addNewIncl)
            {
                if (lo.AddNewBox.Location == BoxLocation.Bottom)
                {
                    RenderAddNewBox();
                }
            }
        }

        /// <summary>
        /// Renders all rows on page
        /// passed is this level's rows collection
        /// </summary>
        /// <param name="rows"></param>
        internal override void RenderTableData(RowsCollection rows)
        {
            // Without paging, pagePageInd stays -1, and the row filter below then lets every row
            // through.
            int curRow = 0, 
                pageStartInd = 0,
                pagePageInd = -1,
                pagerFirstRow = 0,
                pageSize = 10;

            bool topLevel = (rows.Owner == null);

            // Paging here is built-in paging, and only for the top-level collection; child
            // collections always render every row.
            if (topLevel && lo.Pager.AllowPaging && lo.Pager.AllowCustomPaging == false)
            {
                int page = lo.Pager.CurrentPageIndex;
                
                pageSize = lo.Pager.PageSize;
                
                // CurrentPageIndex is treated as 1-based. For example, page 3 with PageSize 10
                // gives pagerFirstRow 20 and pagePageInd 30, so rows 20 to 29 are rendered.
                pagerFirstRow = (page - 1) * (pageSize);

                if (lo.Pager.AllowCustomPaging == true)
                    pagerFirstRow = 0;

                pageStartInd = pagerFirstRow;
                pagePageInd = pageStartInd + pageSize;
            }

            // reset values before rendering
            allowClientSort = true;

			//Before rendering the first column headers of groupby row
			//we need to ensure that there are not any size columns.
			int extendedWidthTemp = 0, gtoff = 0;
			// For group-by rows in a grid whose frame width is not a percentage, this works out a
			// pixel width for the group-by row, which is passed to RenderRowGroupBy; it stays 0
			// when no width can be worked out.
			if (rows.Count > 0 && rows[0] is GroupByRow)
			{
				if (lo.FrameStyle.Width.Type != UnitType.Percentage)
				{
					// 22 pixels are reserved for the indentation column when the band is not flat,
					// and another 22 for row selectors.
					if ((lo.Bands.Count > 0) && rows.Band.IndentationTypeResolved != IndentationType.Flat)
						extendedWidthTemp += 22;

					if (currentBand.RowSelectorsResolved == RowSelectors.Yes)
						extendedWidthTemp += 22;

					// Adds up the pixel widths of the visible columns that are not server-only;
					// group-by columns count only when they are not hidden. Any column whose width
					// is empty or not in pixels resets the total to 0 and stops the loop.
					for (gtoff = 0; gtoff < currentBand.Columns.Count; gtoff++)
					{
						if (!currentBand.Columns[gtoff].WidthResolved.IsEmpty)
						{
							if (currentBand.Columns[gtoff].WidthResolved.Type == UnitType.Pixel)
							{
								if ((!currentBand.Columns[gtoff].Hidden) && 
									(!currentBand.Columns[gtoff].ServerOnly) && 
									(!currentBand.Columns[gtoff].IsGroupByColumn || currentBand.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No))
									extendedWidthTemp += (int)currentBand.Columns[gtoff].WidthResolved.Value;
							}
							else
							{
								extendedWidthTemp = 0;
								break;
							}
						}
						else
						{
							extendedWidthTemp = 0;
							break;
						}
					}
					// Adds indentation: one IndentationResolved to start with, plus one more for
					// each hidden group-by column found when scanning SortedColumns from the end
					// until the first row's own group-by column is reached. For example,
					// indentation 20, columns of 100 and 150, row selectors and non-flat
					// indentation give 22+22+250 = 294, plus 20 = 314 when no hidden group-by
					// column follows the row's column.
					if (extendedWidthTemp > 0)
					{
						int indenTemp = currentBand.IndentationResolved;
						for (gtoff = currentBand.SortedColumns.Count - 1; gtoff >= 0; gtoff--)
						{
							if (currentBand.SortedColumns[gtoff].IsGroupByColumn && currentBand.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
							{
								if (((GroupByRow)rows[0]).Column == currentBand.SortedColumns[gtoff])
									break;
								else
									indenTemp += currentBand.IndentationResolved;
							}
						}
						extendedWidthTemp += indenTemp;
					}
				}
			}

			//If the band is not grouped and the add new row is in the top position then render it here
			if (rows.Band.IsGrouped() == false && rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && rows.Band.AddNewRow.ViewResolved == AddNewRowView.Top && rows.Band.AllowAddResolved == AllowAddNew.Yes)
			{
				// At the top level, a top add-new row is not rendered here when the band has a
				// stationary header.
				if (rows.Owner != null || !rows.Band.HasStationaryHeader)
				{
					// A temporary add-new row is built with one cell per band column, filled with
					// the column's default value.
					UltraGridRow newRow = new UltraGridRow();
					newRow.IsAddNewRow = true;
					for (int c=0; c < rows.Band.Columns.Count; c++)
					{
						newRow.Cells.Add(new UltraGridCell(rows.Band.Columns[c].DefaultValue));
					}

					// The row is inserted at the front for the three render calls only and then
					// removed, so the collection ends up as it was.
					rows.Insert(0, newRow, false);
					RenderRowPreArea(newRow);
					RenderRowLabel(newRow);
					RenderRowData(newRow);
					rows.RemoveAt(0);
				}
			}

            foreach (UltraGridRow row in rows)
            {
                // A row is rendered when it falls inside the page window, when paging is off, or,
                // with internal rows management turned off, when its index is below the page size.
                if ((curRow >= pageStartInd && curRow < pagePageInd) || (pagePageInd == -1 || (lo.EnableInternalRowsManagement == false && curRow < pageSize)))
                {
                    GroupByRow gr = row as GroupByRow;

                    if (gr == null)
                    {
                        RenderRowPreArea(row);
                        RenderRowLabel(row);                        
                        RenderRowData(row);

                        // A hidden child-row container is written only when the row has children,
                        // a next band exists and is not hidden, and the view is not Flat.
                        if (row.Rows.Count > 0 && lo.Bands[currentBand.Index + 1] != null
							&& !lo.Bands[currentBand.Index + 1].Hidden && lo.ViewType != ViewType.Flat)
                            RenderHiddenRow(row);
                    }
                    else
                    {
                        RenderRowGroupBy(gr, extendedWidthTemp);
                    }
                }

                // The counter moves on for every row, including skipped ones, so the page window
                // is measured over the whole collection.
                curRow++;
            }

			//If the band is not grouped and the add new row is in the bottom position then render it here
			if (rows.Band.IsGrouped() == false && rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && rows.Band.AddNewRow.ViewResolved == AddNewRowView.Bottom && rows.Band.AllowAddResolved == AllowAddNew.Yes)
			{
				// Mirrors the top add-new row: at the top level it is not rendered when the band
				// has a stationary footer, and it is appended and then removed again.
				if (rows.Owner != null || !rows.Band.HasStationaryFooter)
				{
					UltraGridRow newRow = new UltraGridRow();
					newRow.IsAddNewRow = true;
					for (int c=0; c < rows.Band.Columns.Count; c++)
					{
						newRow.Cells.Add(new UltraGridCell(rows.Band.Columns[c].DefaultValue));
					}

					rows.Add(newRow, false, false);
					RenderRowPreArea(newRow);
					RenderRowLabel(newRow);
					RenderRowData(newRow);
					rows.Remove(newRow);
				}
			}
        }

        /// <summary>
        /// Writes the client-side handler attributes onto the open table tag; any ReadOnly value
        /// other than No leaves the table without handlers.
        /// </summary>
        internal override void RenderTableEvent()
        {
            if (lo.ReadOnly != ReadOnly.No)
            {
                return;
            }

            // Each handler receives the event and the grid name, so the client script can find the
            // right grid.
            w(" onSelectStart='igtbl_selectStart(event,\"" + lo.Name + "\");'");
            w(" onmousedown='igtbl_cellClickDown(event,\"" + lo.Name + "\");'");
            w(" onmouseup='igtbl_cellClickUp(event,\"" + lo.Name + "\");'");
            w(" oncontextmenu='igtbl_cellContextMenu(event,\"" + lo.Name + "\");'");
            w(" onmousemove='igtbl_cellMouseMove(event,\"" + lo.Name + "\");'");
            w(" onmouseover='igtbl_cellMouseOver(event,\"" + lo.Name + "\");'");
            w(" onmouseout='igtbl_cellMouseOut(event,\"" + lo.Name + "\");'");
            w(" ondblclick='igtbl_cellDblClick(event,\"" + lo.Name + "\");'");

			// The mouse-wheel handler is added only with fixed headers or XML load-on-demand.
			if (lo.UseFixedHeaders || useXmlLoadOnDemandType)
				w(" onmousewheel='igtbl_mouseWheel(event,\"" + lo.Name + "\");'");
        }

        /// <summary>
        /// Renders <tr> tag for the row and the onmouse events for this <tr>
        /// </summary>
        /// <param name="row"></param>
        internal override void RenderRowPreArea(UltraGridRow row)
        {
            // Opens the row's tr tag; it stays open, and the indent here is undone by
            // RenderRowData.
            siw("<tr");

            string cl = string.Empty;

            // Add-new rows are named _anr followed by the parent row's level, or nothing at the
            // top level; other rows are named _r followed by their own level.
            if (row.IsAddNewRow)
            {
                if (row.ParentRow != null)
                {
                    cl = row.ParentRow.GetRowLevel(true);
                }

                w(" id='" + lo.Name + "_anr" + cl + "'");
            }
            else
            {
                cl = row.GetRowLevel();
                w(" id='" + lo.Name + "_r" + cl + "'");
            }

            // With OptSelectRow the resolved CSS class is written directly; otherwise, for
            // client-side sorting, the row's own class is kept in a rowClass attribute instead.
            if (row.Band.OptSelectRow)
            {
                StringBuilder sb = new StringBuilder();
                ResolveRowCSSName(sb, row);

                if (sb.Length > 0)
                    w(" class=\"" + sb.ToString() + "\"");
            }
            else if (row.Band.AllowSortingResolved == AllowSorting.OnClient && row.HasStyle && row.Style.CssClass.Length > 0)
            {
                w(" rowClass='");
                w(row.Style.CssClass);
                w("'");
            }

            // A single style attribute holds the resolved height and display:none for hidden rows.
            if (row.HeightResolved != Unit.Empty || row.Hidden)
            {
                w(" style='");

                if (row.HeightResolved != Unit.Empty)
                    w("height:" + row.HeightResolved + ";");

                if (row.Hidden)
                    w("display:none;");

                w("'");
            }

            if (row.DataKey != null)
            {
                string dataKey;

                // Composite keys are joined with the one-character delimiter; null parts become
                // empty text, so the position of each key is kept. For example, keys 5, null and 7
                // give 5, delimiter, delimiter, 7.
                if (row.DataKey is object[])
                {
                    object[] keys = (object[])row.DataKey;

                    char keyDelimiter = (char)0x7;

                    string delimiter = keyDelimiter.ToString();

                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (i > 0)
                            sb.Append(delimiter);

                        if (keys[i] != null)
                            sb.Append(keys[i].ToString());
                    }

                    dataKey = sb.ToString();
                }
                else if (row.DataKey == null)
                {
                    dataKey = "";
                }
                else
                {
                    dataKey = row.DataKey.ToString();
                }

                // The key is URL-encoded, and each '+' produced by the encoding is turned back
                // into a space.
                wf(" {0}DataKey='{1}'", litPrefix, UrlEncode(dataKey).Replace("+", " "));
            }

            if (lo.SelectedRows.Contains(row))
            {
                w(" selected='true'");
            }

            if (lo.HasRowAlternateStyleDefault && row.IsAlternate())
            {
                w(" alt='true'");
            }

            // The level attribute drops the first character of the page row level; it is written
            // in OutlookGroupBy view or when the current page index is above 0.
            if (lo.ViewType == ViewType.OutlookGroupBy ||
                (lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 0))
                w(" level='" + row.GetPageRowLevel(lo).Substring(1) + "'");

            //Render sizing="{x}" where X is the sizing type if row's sizing != band's sizing
            if (row.Sizing != AllowSizing.NotSet && row.Sizing != row.Band.RowSizingResolved)
                w(" sizing='" + ((int)row.Sizing).ToString() + "'");

            // Enabled client rows manipulation, add showExpand attribute if the expand box will be rendered
            bool nextBandAddEnabled = (lo.Bands.Count > row.Band.Index + 1) &&
                lo.Bands[row.Band.Index + 1].AllowAddResolved != AllowAddNew.No  &&
                lo.Bands[row.Band.Index + 1].AddNewRow.VisibleResolved != AddNewRowVisible.No;
            
            // The expand box is marked even for a row without children when the next band allows
            // adding and shows its add-new row, so child rows can be added on the client.
            if (row.ShowExpand || (!row.HasChildRows && nextBandAddEnabled == true))
                w(" showExpand='true'");


            // add addNewRow attribute 
            if (row.IsAddNewRow == true)
                w(" addNewRow='true'");

            // RenderRowEvent writes the row's handlers before the tag is closed.
            RenderRowEvent(row);

            swl(">");
            indent();
        }

        /// <summary>
        /// Records the expanded and selected state of the row for the client
        /// </summary>
        /// <param name="row"></param>
        private void RegisterRowClientObject(UltraGridRow row)
        {
            // Expanded rows are kept as a comma-separated list of quoted "id;level" entries, where
            // the level drops its first character; selected rows are kept as quoted ids. Each
            // builder is created when first needed.
            if (row.Expanded)
            {
                if (expandedRowsInfo == null)
                    expandedRowsInfo = new StringBuilder();

                if (expandedRowsInfo.Length > 0)
                    expandedRowsInfo.Append(COMMA);

                expandedRowsInfo.Append(QUOTE);
                expandedRowsInfo.Append(row.GetRowId());
                expandedRowsInfo.Append(SEMICOLON);
                expandedRowsInfo.Append(row.GetRowLevel(true).Substring(1));
                expandedRowsInfo.Append(QUOTE);
            }

            if (row.Selected)
            {
                if (selectedRowsInfo == null)
                    selectedRowsInfo = new StringBuilder();

                if (selectedRowsInfo.Length > 0)
                    selectedRowsInfo.Append(COMMA);

                selectedRowsInfo.Append(QUOTE);
                selectedRowsInfo.Append(row.GetRowId());
                selectedRowsInfo.Append(QUOTE);
            }
        }

        /// <summary>
        /// Renders expand/collapse image
        /// </summary>
        /// <param name="row"></param>
        internal override void RenderRowLabel(UltraGridRow row)
        {
            // Adding the row to the client lists here means only rows that actually get rendered
            // are listed.
            RegisterRowClientObject(row);

            string rowLevelId = row.GetRowLevel();

            //write <tD> w/expand/collapse ***************************************
            if (lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat && !lo.Grid.IsDesign)
            {
                // The expansion cell is written only when the grid has more than one band, the
                // view is not Flat and the grid is not in design mode.
                siw("<td");

                #region Write Style

                UltraGridBand parBand = row.Band;
                // A band-level class is used when the band has a header or expansion-area style;
                // otherwise the grid-level class is used.
                if (parBand.HasHeaderStyle || parBand.HasRowExpAreaStyle)
                    RenderRowExpAreaBandStyleClass(parBand);
                else
                    RenderRowExpAreaStyleClass();

                // When indentation is zero, the cell is hidden on uplevel Netscape browsers and
                // gets no width.
                if (currentBand.IndentationResolved == 0 && lo.IsNetscapeUpLevelBrowser())
                    w(" style='display:none'");

                if (currentBand.IndentationResolved > 0)
                    wf(" width='{0}'", currentBand.GetIndentationString(false));


                if (row.HeightResolved != Unit.Empty)
                    wf(" height='{0}'", row.HeightResolved);
                #endregion

                w(">");

                int childBI = currentBand.Index + 1;
                int parentBI = parBand.Index + 1;

                // The button is shown for load-on-demand rows with ShowExpand, for expandable rows
                // whose visible next band holds children, or when the next band allows adding and
                // the row is not itself an add-new row.
                bool loadOnDemand = lo.LoadOnDemand != LoadOnDemand.NotSet && row.ShowExpand;
                bool bandMatch = (lo.Bands[childBI] != null);
                bool hasChildRows = bandMatch && row.Rows.Count > 0;
                bool isSel = ((currentBand.Expandable == Expandable.Yes
                                || (currentBand.Expandable == Expandable.NotSet && lo.ExpandableDefault == Expandable.Yes))
                                && (hasChildRows && lo.Bands[childBI].Hidden == false));

                bool parentBandMatch = (lo.Bands[parentBI] != null);
                bool nextBandAddEnabled = (lo.Bands[parentBI] != null &&
                                            parentBandMatch &&
                                            lo.Bands[parentBI].AllowAddResolved != AllowAddNew.No &&
                                            lo.Bands[parentBI].AddNewRow.VisibleResolved != AddNewRowVisible.No &&
                                            !row.IsAddNewRow);

                if (loadOnDemand || (hasChildRows && isSel != false) || nextBandAddEnabled)
                {
                    #region Render expan/collapse image

                    string imgURL = "", altURL, cltURL;

                    string s508Alt = SR.GetString("S508ExpandButton");


                    // The band's own expand and collapse images win when set; otherwise the
                    // grid-wide images are used.
                    if (currentBand.ExpandImage == null || currentBand.ExpandImage.Length == 0)
                        altURL = lo.ImageUrls.ExpandImageResolved;
                    else
                        altURL = currentBand.ExpandImageResolved;

                    if (currentBand.CollapseImage == null || currentBand.CollapseImage.Length == 0)
                        cltURL = lo.ImageUrls.CollapseImageResolved;
                    else
                        cltURL = currentBand.CollapseImageResolved;


                    // An expanded row shows the collapse image, and a collapsed row shows the
                    // expand image.
                    if (row.Expanded)
                        imgURL = cltURL;
                    else
                        imgURL = altURL;


                    if (imgURL == null)
                        imgURL = "";

                    // No click handler is added in LevelZero or PrintingFriendly mode. The
                    // editable grid calls igtbl_toggleRow with the grid name and the row's tr id,
                    // and other modes call igtblro_toggleRow, which also receives both image URLs.
                    w("<img src=\"" + imgURL +
                        "\" border='0'" +

                        //add events onclick
                        ((lo.ReadOnly != ReadOnly.LevelZero && lo.ReadOnly != ReadOnly.PrintingFriendly) ?
							" onclick=\"" +
                            (lo.ReadOnly == ReadOnly.No ? "igtbl_toggleRow" : "igtblro_toggleRow") +
                            "('" + lo.Name + "','" + lo.Name + "_r" + rowLevelId + "'" +
                            (lo.ReadOnly == ReadOnly.No ? "" : ",'" + altURL + "','" + cltURL + "'") + ");\"" : "") +
                        (lo.Section508Compliant ? " alt='" + s508Alt + "'" : "") + " />");

                    #endregion
                }
                else
                {
                    // Rows without a button still get a hidden blank image, so the cell keeps its
                    // place.
                    wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />",
                        lo.ImageUrls.BlankImageResolved,
                        lo.Section508Compliant ? " alt=''" : "");
                }

                siw("</td>");
            }

            // The row-selector cell is named _anl plus the parent level for add-new rows, or _l
            // plus the row level.
            if (row.Band.RowSelectorsResolved != RowSelectors.No)
            {
                siw("<td");

                if (row.IsAddNewRow)
                {
                    w(" id='" + lo.Name + "_anl" + (row.ParentRow != null ? row.ParentRow.GetRowLevel(true) : string.Empty) + "'");
                }
                else
                {
                    w(" id='" + lo.Name + "_l" + rowLevelId + "'");
                }

                RenderRowLabelStyleClass(row);

                // When the band's merged selector style has no width, the cell is 22px wide.
                wf(" width='{0}'",
                        !row.Band.RowSelectorStyleMerged.Width.IsEmpty ? row.Band.RowSelectorStyleMerged.Width.ToString() : "22px");


                if (row.HeightResolved != Unit.Empty)
                    wf(" height='{0}'", row.HeightResolved);

                w(">");

                #region Write row selector image for New Row and Blank Row
                string newRowImg = lo.ImageUrls.NewRowImageResolved;

				// With row numbering on, a normal row shows its number, and a number of -1 leaves
				// the cell empty. Otherwise an add-new row shows the new-row image, and other rows
				// show the row-label blank image when it is not ig_tblBlank.gif, or else the
				// hidden blank image.
				if (RowNumbering.None != row.Band.AllowRowNumberingResolved && false == row.IsAddNewRow)
				{
					long numbering = row.GetRowNumber();
					if (numbering > -1)
						w(numbering.ToString());

					siw("</td>");
				}
                else if (row.IsAddNewRow)
                {
                    wf("<img src='{0}' border='0' imgType='newRow'{1} />",
                        newRowImg, lo.Section508Compliant ? " alt=''" : "");

                    siw("</td>");
                }
                else if (lo.ImageUrls.RowLabelBlankImage != "ig_tblBlank.gif")
                {
                    wf("<img src='{0}' border='0' imgType='blank'{1} />",
                        lo.ImageUrls.RowLabelBlankImageResolved, lo.Section508Compliant ? " alt=''" : "");

                    siw("</td>");
                }
                else
                {
                    wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />",
                        lo.ImageUrls.BlankImageResolved, lo.Section508Compliant ? " alt=''" : "");

                    siw("</td>");
                }

                #endregion
            }
        }

        internal override void RenderRowExpAreaStyleClass()
        {
            // The shared sbRender buffer is cleared and refilled here, so anything left in it by
            // another caller is discarded.
            sbRender.Remove(0, sbRender.Length);
            RenderRowExpAreaStyleClass(sbRender);
            if (sbRender.Length > 0)
                w(sbRender.ToString());
        }

        internal override void RenderRowExpAreaStyleClass(StringBuilder res)
        {
            // Writes nothing when the grid's merged expansion-area style is empty.
            if (lo.RowExpAreaStyleMerged.IsEmpty())
                return;

            GridItemStyle sLabel = lo.RowExpAreaStyleMerged;

            // The class name is built from the grid name and the expansion-area suffix; the band
            // version also adds the band index, so each band gets its own class.
            string className = GetStyleName(sLabel, lo.Name + DASH + expAreaClassStr);
            if (className.Length > 0)
                res.Append(string.Format(" class=\"{0}\"", className));
        }

        internal override void RenderRowExpAreaBandStyleClass(UltraGridBand band)
        {
            // Uses the same shared buffer as the grid-level method, so it is cleared first.
            sbRender.Remove(0, sbRender.Length);
            RenderRowExpAreaBandStyleClass(sbRender, band);
            if (sbRender.Length > 0)
                w(sbRender.ToString());
        }

        internal override void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band)
        {
            if (band.RowExpAreaStyleMerged.IsEmpty())
                return;

            GridItemStyle sLabel = band.RowExpAreaStyleMerged;

            string className = GetStyleName(sLabel, lo.Name + DASH + band.Index + DASH + expAreaClassStr);
            if (className.Length > 0)
                res.Append(string.Format(" class=\"{0}\"", className));
        }

        internal override void RenderRowLabelStyleClass(UltraGridRow row)
        {
            // The label's class or style string is worked out by ResolveRowLabelStyleString and
            // written as it stands.
            w(ResolveRowLabelStyleString(row));
        }

        internal override void RenderRowData(UltraGridRow row)
        {
            // With fixed headers, the first column that is not fixed opens a filler cell, and all
            // remaining columns are rendered inside a scrollable inner table held by that cell.
            bool fillerNotAdded = lo.UseFixedHeaders;

            foreach (UltraGridColumn column in row.Band.Columns)
            {
                //the first column that is not fixed opens the filler cell,
                //which then holds all the remaining columns
                #region UseFixedHeaders render filler column
                if (fillerNotAdded && !column.Header.IsFixed)
                {
                    // colspan counts every column from this one to the end, hidden ones included.
                    // For example, with 5 columns and the first two fixed, the filler opens at
                    // index 2 with colspan 3.
                    siwl("<td" +
                        " colspan=\"" + (column.Band.Columns.Count - column.Index) + "\"" +
                        (row.Band.OptSelectRow ? "\" class=\"" + lo.Name + "-no" : "\" style=\"width:100%;" + "vertical-align:top;") +
                        "\">");

                    indent();

                    siw("<div id='" + lo.Name + "_drs' style='overflow:hidden;" +
                        "height:100%;" +
                        "width:100%;" +
                        "position:relative;" +
                        "'>");

                    indent();

                    siwl("<table border='0' cellspacing='0' cellpadding='0' style='position:relative;table-layout:fixed;'" +
                        " height='100%'" +
                        ((lo.IsNetscapeUpLevelBrowser()) ? " width='1'" : string.Empty) +
                        ">");

                    indent();

                    siwl("<colgroup>");
                    indent();

                    // The colgroup lists visible columns first, at their resolved widths, then
                    // hidden columns as 1px columns with display:none; server-only columns and
                    // hidden group-by columns are left out of both loops.
                    for (int i = column.Index; i < column.Band.Columns.Count; i++)
                    {
                        UltraGridColumn colItem = column.Band.Columns[i];

                        if (colItem.ServerOnly || colItem.Hidden)
                            continue;

                        if (colItem.IsGroupByColumn && colItem.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                            continue;

                        siwl("<col width='" + colItem.WidthResolved + "'" + " />");
                    }

                    for (int i = column.Index; i < column.Band.Columns.Count; i++)
                    {
                        UltraGridColumn colItem = column.Band.Columns[i];

                        if (colItem.ServerOnly || !colItem.Hidden)
                            continue;

                        if (colItem.IsGroupByColumn && colItem.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                            continue;

                        siwl("<col width='1px' style='display:none;' />");
                    }

                    outdent();

                    siwl("</colgroup>");

                    Unit height = row.HeightResolved;
                    StringBuilder sb = new StringBuilder();
                    if (height != Unit.Empty)
                        sb.Append(" style='height:" + height + SEMICOLON + "'");

                    // The inner row is named _nfr plus the row level, or _anfr plus the parent
                    // level for add-new rows, and it carries the row's height.
                    if (row.IsAddNewRow)
                    {
                        siwl("<tr id='" + lo.Name + "_anfr" + (row.ParentRow != null ? row.ParentRow.GetRowLevel(true) : string.Empty) + "'" + sb.ToString() + ">");
                    }
                    else
                    {
                        siwl("<tr id='" + lo.Name + "_nfr" + row.GetRowLevel() + "'" + sb.ToString() + ">");
                    }
                    indent();

                    // Clearing the flag means the filler opens only once per row.
                    fillerNotAdded = false;
                }
                #endregion

                RenderCell(row, column);
            }

            #region UseFixedHeaders closing filler column
            // Closes the inner tr, table, div and filler td in reverse order, matching the four
            // indents made when the filler was opened.
            if (lo.UseFixedHeaders && !fillerNotAdded)
            {

                outdent();
                siwl("</tr>");

                outdent();
                siwl("</table>");

                outdent();
                siwl("</div>");

                outdent();
                siwl("</td>");
            }
            #endregion

            // Closes the row's tr opened in RenderRowPreArea and undoes its indent.
            outdent();
            siwl("</tr>");
        }

        internal void RenderGroupByRowImage(GroupByRow row)
        {
            // Writes nothing unless the row has an image with a non-empty URL.
            if (row == null || row.Image == null ||
                row.Image.Url == null || row.Image.Url.Length <= 0)
                return;

            row.Image.Render(o);
        }
    }
}
