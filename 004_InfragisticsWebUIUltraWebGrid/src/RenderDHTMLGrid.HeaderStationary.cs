/*
 * Renders the stationary header block of the DHTML grid as one table row. That row holds a
 * `<Name>_hdiv` div with a header table inside it, and the table's colgroup follows the same
 * column rules as its header cells. The thead gets mouse handlers chosen by the ReadOnly level,
 * then optional indentation and row-selector cells, then the column headers. Column headers come
 * either from the band's header layout or from a per-column loop; with fixed headers, that loop
 * wraps the scrolling columns in a nested `<Name>_drs` div and table. An optional top add-new row
 * follows, and the per-column helpers build header attributes such as id, title, width, height,
 * style, resizable and sortable into the shared sbRender builder, which is cleared before each
 * use.
 */
#region Using directives

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

#endregion

namespace Infragistics.WebUI.UltraWebGrid
{
    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        /// <summary>
        /// Emits markup for currentBand and reads lo and currentRows, so those must be set before
        /// the call. The outer `&lt;tr&gt;` opened here is closed by the final
        /// `&lt;/div&gt;&lt;/td&gt;&lt;/tr&gt;`, and every indent is paired with an outdent so
        /// nesting stays balanced.
        /// </summary>
        internal override void RenderHeaderStationary()
        {
			// when using headerlayout, the height must be multiplied by number of rows spanned
			int headerRowSpanCount= currentBand.HeaderLayout.GetHeight();

			// The header height falls back to the band's row height when the merged header style
			// sets none. origRowHeight stays unscaled because the indentation and selector cells
			// write it as their own height attribute.
			Unit origRowHeight          = currentBand.HeaderStyleMerged.Height.IsEmpty 
                                              ? currentBand.RowHeightResolved : currentBand.HeaderStyleMerged.Height;
			Unit rowHeight = origRowHeight;

			// Scales the height by the span count, so 20px with a span of 3 gives 60px. Pixel and
			// point values are cut to int before multiplying, so 12.5pt times 2 gives 24pt.
			// Percentages keep their fraction, and other unit types are left as they are.
			if(headerRowSpanCount > 1)
				switch(rowHeight.Type)
				{
					case UnitType.Percentage:
						rowHeight = Unit.Percentage(rowHeight.Value * headerRowSpanCount);
						break;
					case UnitType.Pixel:
						rowHeight = Unit.Pixel((int)rowHeight.Value * headerRowSpanCount);
						break;
					case UnitType.Point:
						rowHeight = Unit.Point((int)rowHeight.Value * headerRowSpanCount);
						break;
				}

            string strHeader = "<tr";
            
            strHeader += ">";

            siw(strHeader);

            // Adds one band-0 indentation for each group-by column at the front of SortedColumns
            // and stops at the first one that is not group-by. For example, sorted columns
            // [GroupA, GroupB, Name] with an indentation of 22 give 44.
            int indentWidth = 0;
            int i= 0;
            while(i<this.lo.Bands[0].SortedColumns.Count && this.lo.Bands[0].SortedColumns[i++].IsGroupByColumn)
                indentWidth += this.lo.Bands[0].IndentationResolved;

            string strTd = "<td align=\"left\" style=\"overflow:hidden;width:100%;";
            lo.IsNetscapeUpLevelBrowser();

            // The padding shifts the header right to line up with indented grouped rows. It is
            // applied only when band 0 is grouped, the Outlook group-by stationary margin option
            // is set, and the computed indent is positive.
            if(lo.Bands[0].IsGrouped() && lo.StationaryMarginsOutlookGroupBy && indentWidth > 0)
            {
                string strIndent = indentWidth.ToString();
                strTd = strTd + "padding-left:" + strIndent + "px;";
            }

			//used in FF client side rendering to correct the height
            if(lo.Grid.Client.IsFirefox)
				strTd += "vertical-align:top;";
            strTd += "\">";

            swl(strTd);

            // The scroll handler receives both the grid name and this div's id, `<Name>_hdiv`.
            string divHead = "<div id='" +
                                this.lo.Name +
                                "_hdiv' " +
                                "onscroll=\"igtbl_onStationaryMarginScroll(event, '" + 
                                    this.lo.Name + "', '" + 
                                    this.lo.Name + "_hdiv')\" " + 
                             "style='overflow:hidden;width:100%;";

            // Relative positioning is added only outside design mode.
            if(!this.lo.Grid.IsDesign)
                divHead += "position:relative;";

            divHead += "'>";

            swl(divHead);

            this.indent();

            // A width of -1 means no pixel width. In that case the table gets no width, except
            // that Firefox gets 100%.
            int tableWidth = this.TopTableWidth();

            string strTable = "<table border='0' cellpadding='" + 
                                    this.currentBand.CellPaddingResolved.ToString() + 
                              "' cellspacing='" +
                                    this.currentBand.CellSpacingResolved.ToString() + "'";
            if (this.lo.Section508Compliant)
                strTable += " summary=''";
            strTable += " style='position:relative;";
            
            // Borders collapse only when cell spacing is zero or less and the band does not ask
            // for separate borders.
            if (currentBand.CellSpacingResolved <= 0 && currentBand.BorderCollapseResolved != BorderCollapse.Separate) 
                strTable += "border-collapse:collapse;";

            strTable += "table-layout:fixed;height:100%;";
            if (tableWidth == -1)
            {
                if (lo.Grid.Client.IsFirefox)
                    strTable += "width:100%";
            }
            else
                strTable = strTable + "width:" + tableWidth.ToString() + "px;";

            strTable += "' bandNo='0'";
            
            w(strTable);

            // This runs before the closing `>` is written, so whatever RenderTableEvent writes
            // ends up inside the opening table tag.
            if (currentBand.AddNewRow.VisibleResolved    == AddNewRowVisible.Yes && 
                currentBand.AddNewRow.ViewResolved       == AddNewRowView.Top) 
            {
                this.RenderTableEvent();
            }
            
            swl(">");

            this.indent();
            // The column order here is indentation, row selector, visible columns, then hidden
            // columns. It must match the order of the header cells below, or headers and widths
            // would shift.
            this.siwl("<colgroup>");
            this.indent();
			// Uses the same condition as the indentation header cell below, so the column and cell
			// counts agree. When the indentation is 0, the column stays in place but is hidden
			// with display:none.
			if(lo.Bands.Count > 1 && lo.ViewType != ViewType.OutlookGroupBy && !lo.Grid.IsDesign)
			{
				this.siwl( "<col width='" + 
					lo.Rows.Band.GetIndentationString(true) + 
					"'" + (lo.Rows.Band.IndentationResolved == 0 ? " style='display:none'" : string.Empty) + " />");
			}
			if( lo.Rows.Band.RowSelectorsResolved != RowSelectors.No)
			{
				this.siwl( "<col width='" + 
					lo.Rows.Band.GetRowSelectorWidthString() + 
					"' />");
			}

            // The first pass emits visible columns only. It skips server-only and hidden columns,
            // and group-by columns whenever their band hides them.
            foreach(UltraGridColumn column in currentBand.Columns)
            {
                if( column.ServerOnly || column.Hidden )
                    continue;

                if( column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
                    continue;

                this.siwl("<col width='" + 
                            column.WidthResolved.ToString() + 
                            "'" + " />");
            }

            // The second pass emits client-side hidden columns (hidden but not server-only) as
            // 1-wide display:none columns. They come after all visible ones so they never sit
            // between visible header cells.
            foreach(UltraGridColumn column in currentBand.Columns)
            {
                if(!column.Hidden || column.ServerOnly)
                    continue;

                if( column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
                    continue;

                // Render a zero width column
                this.siwl("<col width='1'" + " style='display:none;' />");
            }

            this.outdent();
            this.siwl("</colgroup>");

            // With ReadOnly.No the thead gets the full igtbl_ handlers with the grid name.
            // Otherwise it gets the lighter igtblro_ handlers, where mouseup receives the
            // control's UniqueID, plus an id of `<Name>_head` and a stationary attribute.
            siw("<thead");

            if (lo.ReadOnly == ReadOnly.No) 
            {
                // Header click event handling, needed for fixed columns support.
                w(" onmousedown='igtbl_headerClickDown(event,\"" + this.lo.Name + "\");'");
                w(" onmouseup='igtbl_headerClickUp(event,\""     + this.lo.Name + "\");'");
                w(" onmouseout='igtbl_headerMouseOut(event,\""   + this.lo.Name + "\");'");
                w(" onmousemove='igtbl_headerMouseMove(event,\"" + this.lo.Name + "\");'");
                w(" onmouseover='igtbl_headerMouseOver(event,\"" + this.lo.Name + "\");'"); 
                w(" oncontextmenu='igtbl_headerContextMenu(event,\"" + this.lo.Name + "\");'");
                w(" ondblclick='igtbl_cellDblClick(event,\"" + this.lo.Name + "\");'");
            } 
            else 
            {
                w(" onmousedown='igtblro_headerClickDown(event);'");
                w(" onmouseup='igtblro_headerClickUp(event,\"" + ((System.Web.UI.Control)lo.Grid).UniqueID + "\");'");
                w(" onmousemove='igtblro_headerMouseMove(event);'");

                wf(" id='{0}_head'", this.lo.Name);
                w(" stationary='true'");
            }

            w("><tr");
            // Stays Empty unless fixed headers supply a height. It is also replaced by the scaled
            // rowHeight when the header spans several rows, and the `_drs` div later reads it to
            // pick its overflow style.
            Unit headerRowHeight = Unit.Empty;
            {
                if ( this.lo.UseFixedHeaders )
                {
                    bool bMultiRowHeader = (headerRowSpanCount>1);
                    
                    // Height precedence is the band header style, then the grid header style, then
                    // the band row height. A multi-row header with no explicit height is left
                    // Empty, so no height attribute is written.
                    if ( currentBand.HeaderStyleMerged.Height.IsEmpty )
                    {
                        if ( lo.HeaderStyleMerged.Height.IsEmpty )
                        {
                            if ( !bMultiRowHeader )
                                headerRowHeight = currentBand.RowHeightResolved;
                        }
                        else
                            headerRowHeight = lo.HeaderStyleMerged.Height;
                    }
                    else
                        headerRowHeight = currentBand.HeaderStyleMerged.Height;

                    if ( headerRowHeight != Unit.Empty )
                        w(" height='" + headerRowHeight.ToString() + "'");
                }

                swl(">");
                this.indent();

				// Indentation header cell, written under the same condition as the indentation
				// column in the colgroup.
				if(lo.Bands.Count > 1 && lo.ViewType != ViewType.OutlookGroupBy && !lo.Grid.IsDesign)
                {
					
					this.siw("<th");
                    if (this.lo.Bands[0].HasHeaderStyle)
	                    RenderColumnNonSelHeaderBandStyleClass(lo.Bands[0]);
	                else
		                RenderColumnNonSelHeaderStyleClass();
                    // The cell is hidden for zero indentation only on Netscape uplevel browsers.
                    if (this.currentBand.IndentationResolved == 0 && lo.IsNetscapeUpLevelBrowser()) w(" style='display:none'");
					if (currentBand.HasHeaderLayout && headerRowSpanCount>1) 
						w(" rowspan='" + headerRowSpanCount.ToString() + "'");
                    w(" width='" + currentBand.GetIndentationString(true) + "'");
					// Only headerRowHeight receives the scaled height. The cell's own height
					// attribute uses the unscaled origRowHeight, since rowspan already stretches
					// the cell.
					if (headerRowSpanCount>1) 
						headerRowHeight = rowHeight;
					if (origRowHeight.IsEmpty == false) 
						w(" height='" + origRowHeight.ToString() + "'");

                    w(">");

                    // Provide a way to set an image in the top-left cell.
                    if(lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
                    {
                        w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" +
                                        (lo.Section508Compliant ? " alt=''" : "") + 
                                        " border='0'" + 
                                        (lo.ClientSideEvents.GridCornerImageClickHandler==null ? "" : (" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + this.lo.Name + "\");'")) +
                            " />");
                    }
                    else
                    {
                        // On netscape the returned value includes all the header cells borders
                        // unless borders are collapsed. 
                        int nWidth = 0;
                        
                        // On Netscape, sums left and right padding plus left and right border
                        // widths, where a per-side border width wins over the general BorderWidth.
                        // For example, padding 2+2 and borders 1+1 give 6, and an indentation of
                        // 22 then gives an image width of 16. An indentation of 6 or less gives 0,
                        // and when the sum is 0 no width is written.
                        if( this.lo.IsNetscapeUpLevelBrowser() )
                        {
                            if ( currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Left.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
                            if ( currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
                            if ( currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
                            else if ( !currentBand.HeaderStyleMerged.BorderWidth.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
                            if ( currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
                            else if ( !currentBand.HeaderStyleMerged.BorderWidth.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
                        }

                        // The blank image is hidden with visibility:hidden and tagged
                        // imgType='blank'.
                        w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" +
                                        (lo.Section508Compliant ? " alt=''" : "") + 
                                        " border='0'" + 
                                        (0<nWidth ? " width='" + (currentBand.IndentationResolved > nWidth ? currentBand.IndentationResolved - nWidth : 0).ToString() + "px'" : string.Empty) +
                                        " imgType='blank' style='visibility:hidden;'" +
                        " />");
                    }
					
					this.swl("</th>");
                }

                // The row-selector header cell takes the same class, rowspan and height handling
                // as the indentation cell.
                if (lo.Bands[0].RowSelectorsResolved != RowSelectors.No)
                {
                    this.siw("<th");
					if (this.lo.Bands[0].HasHeaderStyle)
						RenderColumnNonSelHeaderBandStyleClass(lo.Bands[0]);
					else
						RenderColumnNonSelHeaderStyleClass();
					if (currentBand.HasHeaderLayout && headerRowSpanCount>1) w(" rowspan='" + headerRowSpanCount.ToString() + "'");
					w(" width='" + currentBand.GetRowSelectorWidthString() + "'");
					if (headerRowSpanCount>1) headerRowHeight = rowHeight;
					if (origRowHeight.IsEmpty == false) w(" height='" + origRowHeight.ToString() + "'");
					w(">");
                    
                    // Provide a way to set an image in the top-left cell.
					if((lo.Bands.Count <= 1 || lo.ViewType == ViewType.OutlookGroupBy || lo.Grid.IsDesign) &&
                        lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
                    {
                        w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" +
                            (lo.Section508Compliant ? " alt=''" : "") + 
                            " border='0'" + 
                            (lo.ClientSideEvents.GridCornerImageClickHandler==null ? "" : (" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + this.lo.Name + "\");'")) +
                            " />");
                    }
                    else
                    {
                        // On netscape the returned value includes all the header cells borders
                        // unless borders are collapsed. 
                        int nWidth = 0;
                    
                        if( this.lo.IsNetscapeUpLevelBrowser() )
                        {
                            if ( currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Left.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
                            if ( currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
                            if ( currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
                            else if ( !currentBand.HeaderStyleMerged.BorderWidth.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
                            if ( currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
                            else if ( !currentBand.HeaderStyleMerged.BorderWidth.IsEmpty )
                                nWidth += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
                        }

                        // Image width when nWidth is positive. A pixel selector width larger than
                        // nWidth gives that width minus nWidth, so 30px with nWidth 6 gives 24.
                        // Otherwise nWidth 6 gives 22-6=16, and nWidth above 22 gives 22.
                        string strImgWidth = string.Empty;
                        if ( 0 < nWidth )
                        {
                            Unit selectorWidth = currentBand.RowSelectorStyleMerged.Width;
                            int nImgWidth;
                            if ( !selectorWidth.IsEmpty && selectorWidth.Type == UnitType.Pixel && selectorWidth.Value > nWidth )
                                nImgWidth = (int)selectorWidth.Value - nWidth;
                            else
                                nImgWidth = nWidth > 22 ? 22 : 22 - nWidth;
                            strImgWidth = " width='" + nImgWidth.ToString() + "px'";
                        }

                        w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" +
                            (lo.Section508Compliant ? " alt=''" : "") + 
                            " border='0'" + 
                            strImgWidth +
                            " imgType='blank' style='visibility:hidden;'" +
                            " />");
					}
					
					this.swl("</th>");
                }

                // A non-default header layout renders all header cells itself. Otherwise the loop
                // below renders them column by column.
                if ( !currentBand.HeaderLayout.IsDefault() )
                    currentBand.HeaderLayout.Render(this);
                else
                {
                    // True until the scrolling-header wrapper has been opened. It turns false at
                    // the first non-fixed column when fixed headers are on, and it stays false
                    // when fixed headers are off.
                    bool       bMaybeBeginFixedHeaders = lo.UseFixedHeaders;
							                            
                    // Assure that all header cells have the same height
                    lo.bands[0].Columns.MaxHeaderHeightPixels();

                    // Fixed columns before the first scrolling one become direct cells of the
                    // header row. At the first non-fixed column, a `th` spanning Count minus Index
                    // columns opens the wrapper; for example, 8 columns with the first scrolling
                    // column at index 3 give colspan 5. Every later column, fixed or not, goes
                    // into the wrapper's single row.
                    foreach(UltraGridColumn col in lo.Bands[0].Columns)
                    {
                        if ( !col.Header.IsFixed )
                        {
                            if ( bMaybeBeginFixedHeaders )
                            {
                                // When displaying stationary headers, the width of scrolling headers is
                                // not well defined. TD will display them ignoring the width specified, while 
                                // Firefox and IE 5.x will not display them at all unless a width is specified.
                                // As a workaround we set a 100% width. This patch however 
                                // breaks the headers alignment with the rows below.
                                siwl("<th" + " colspan='" + (col.Band.Columns.Count-col.Index).ToString() + "' style='text-align:left;vertical-align:top;" +
                                    "width:100%" +
                                "'>");
                                indent();
                                // The div id is `<Name>_drs`. Without a header height only
                                // horizontal overflow is hidden; with a height, overflow is hidden
                                // both ways.
                                siwl("<div id='" + this.lo.Name + "_drs' style='" +
                                    ( headerRowHeight.IsEmpty ? "overflow-x:hidden;" : "overflow:hidden;") +
                                    "position:relative;" +
                                    "height:100%;" +
                                    "'>");
                                indent();

                                // On Netscape uplevel browsers the inner table gets width 1 so
                                // that it is displayed.
                                siwl("<table border='0' cellspacing='0' cellpadding='0' style='position:relative;table-layout:fixed;'" +
                                    " height='100%'" +
                                    (lo.IsNetscapeUpLevelBrowser() ? " width='1'" : string.Empty) + // zero sized tables are not displayed on NS
                                    ">");
                                indent();

                                siwl("<colgroup>");
                                indent();

                                // Render non-hidden columns
                                for ( int c = col.Index; c < col.Band.Columns.Count; c++ )
                                {
                                    UltraGridColumn  colCurrent = col.Band.Columns[c];

                                    // Client-hidden columns are not rendered
                                    if( colCurrent.ServerOnly || colCurrent.Hidden )
                                        continue;

                                    if( colCurrent.IsGroupByColumn && colCurrent.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
                                        continue;

                                    this.siwl(  "<col width='" + 
                                                colCurrent.WidthResolved.ToString() + 
                                                "'" +
                                                " />");
                                }

                                // Render hidden columns
                                for ( int c = col.Index; c < col.Band.Columns.Count; c++ )
                                {
                                    UltraGridColumn  colCurrent = col.Band.Columns[c];

                                    // Hidden columns here use a 1px display:none width and skip
                                    // server-only columns and band-hidden group-by columns, as in
                                    // the outer pass.
                                    if( colCurrent.ServerOnly )
                                        continue;

                                    if( !colCurrent.Hidden )
                                        continue;

                                    if(colCurrent.IsGroupByColumn && colCurrent.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                                        continue;

                                    this.siwl( "<col width='1px'" + " style='display:none;' />");
                                } // for

                                outdent();
                                siwl("</colgroup>");

                                siwl("<tr>");
                                indent();

                                // After this, the wrapper is open, so no later column opens a
                                // second one.
                                bMaybeBeginFixedHeaders = false;
                            }
                        }
                        RenderColumnHeader(col);
                    }
                    // Closes the tr, table, div and th in reverse order, and only when the wrapper
                    // was opened. If every column is fixed, nothing was opened, so nothing is
                    // closed.
                    if( lo.UseFixedHeaders && !bMaybeBeginFixedHeaders )
                    {
                        outdent();
                        siwl("</tr>");
                        outdent();
                        siwl("</table>");
                        outdent();
                        siwl("</div>");
                        outdent();
                        siwl("</th>");
                    }
                }

                this.outdent();
                this.siwl("</tr></thead>");
                this.outdent();

                // This check also requires AllowAdd, which the table-tag check above does not. The
                // tbody is written whenever the condition holds, but the row itself only when the
                // band is not grouped, so a grouped band gets an empty tbody.
                if (currentBand.AddNewRow.VisibleResolved        == AddNewRowVisible.Yes &&
                    currentBand.AddNewRow.ViewResolved           == AddNewRowView.Top    &&
                    currentBand.AllowAddResolved                 == AllowAddNew.Yes)
                {
                    this.siwl("<tbody>");
                    this.indent();
                    if (!currentBand.IsGrouped())
                    {
                        this.RenderAddNewRowStationary(AddNewRowView.Top);
                    }
                    this.outdent();
                    this.siwl("</tbody>");
                }

                // Closes the header table, then the `_hdiv` div, cell and row opened at the start.
                this.siwl("</table>");
                this.outdent();
                this.siwl("</div></td></tr>");
            }
        }
        internal override void RenderColumnHeader(UltraGridColumn column)
        {
            // Header rendering is handed off to the column header together with currentRows.
            column.Header.Render(this, currentRows);
        }

        internal override void RenderColumnHeader(StringBuilder res, UltraGridColumn column) 
        {
            StringBuilder strIndentation = new StringBuilder();
            // The indentation prefix is `level` copies of inchar. It is left empty on Netscape or
            // with compact rendering.
            if(!lo.IsNetscape() && !lo.CompactRendering)
            {
                for(int i = 0; i < level; i++)
                    strIndentation.Append(inchar);
            }

            column.Header.Render(res, this, strIndentation.ToString(), currentRows);
        }
        
        internal override void RenderColumnHeaderPreArea(UltraGridColumn column)
        {
            // sbRender is shared between these wrappers, so it is cleared first and its contents
            // are only valid until the next such call.
            sbRender.Remove(0,sbRender.Length);
            RenderColumnHeaderPreArea(sbRender, column);
            w(sbRender.ToString() );
        }
        internal override void RenderColumnHeaderPreArea(StringBuilder res, UltraGridColumn column)
        {
			// The id has the form `<Name>_c_<band>_<column>`, so grid G1, band 0, column 2 gives
			// G1_c_0_2.
			res.Append(" id='" + lo.Name + "_c_" + column.Band.Index.ToString() + "_" + column.Index.ToString() + "'");
					
            // 508 Compliance
			StringBuilder   sbTooltip = res;
			bool            bSection508 = this.lo.Section508Compliant;
            // A non-empty header Title becomes the tooltip. Otherwise, in Section 508 mode, a
            // resource format receives the 1-based column index and the browser-friendly caption.
            if(column.Header.Title != null && column.Header.Title.Length > 0)
				sbTooltip.Append(" title=\"" + column.ConvertToBrowserFriendly(column.Header.Title, true) + "\"");
			else if(bSection508)
			{
				// Section 508 compliance 
				sbTooltip.Append(" title=\"" + 
								 string.Format(
									SR.GetString("Section508ColumnHeaderTooltipFormat"), column.Index + 1, column.ConvertToBrowserFriendly(column.Header.Caption)) + "\""
								 );
			}      

            res.Append(" columnNo='" + column.Index + "'");

            // A width attribute is added only for stationary headers, an explicit column width, a
            // band header layout, and a header spanning fewer than 2 layout columns.
            if ( lo.StationaryMargins == StationaryMargins.Header || 
                 lo.StationaryMargins == StationaryMargins.HeaderAndFooter )
            {
                // Set column widths on the server side, since IE5.0 doesn't appear to work right when 
                // width=100% is specified on a column inside a div and a table having table-layout:fixed
                if ( 
                     column.WidthResolved != Unit.Empty

                     // We need the width set only if we render by row spans
                     && column.Band.HasHeaderLayout
                     && column.Header.RowLayoutColumnInfo.SpanX < 2
                   )
                    res.Append(" width='" + column.WidthResolved.ToString() + "'");
            }

            // Under a header layout with SpanY above 1, the height is multiplied by SpanY, so 20px
            // with SpanY 2 gives 40px. Otherwise, with fixed headers, a pixel height is raised to
            // the columns' largest header pixel height.
            Unit rowHeight = column.Band.HeaderStyleMerged.Height.IsEmpty 
                                      ? column.Band.RowHeightResolved 
                                      : currentBand.HeaderStyleMerged.Height;
            if ( column.Band.HasHeaderLayout && column.Header.RowLayoutColumnInfo.SpanY > 1 )
            {
                switch(rowHeight.Type)
				{
					case UnitType.Percentage:
						rowHeight = Unit.Percentage(rowHeight.Value * column.Header.RowLayoutColumnInfo.SpanY);
						break;
					case UnitType.Pixel:
						rowHeight = Unit.Pixel((int)rowHeight.Value * column.Header.RowLayoutColumnInfo.SpanY);
						break;
					case UnitType.Point:
						rowHeight = Unit.Point((int)rowHeight.Value * column.Header.RowLayoutColumnInfo.SpanY);
						break;
				}
            }
            else if ( rowHeight.Type == UnitType.Pixel )
            {
                if ( lo.UseFixedHeaders )
                    rowHeight = Unit.Pixel((int) Math.Max( rowHeight.Value, column.Band.Columns.MaxHeaderHeightPixels().Value ) );
            }

			res.Append(" height='" + rowHeight.ToString() + "'");

			// save the newLine in a variable, This is because newLine will be referenced to null when ResolveStyleString is been called
			string strNewLine = newLine;
			res.Append(this.ResolveStyleString(column));
			newLine = strNewLine;

            // add resizable attribute for resizable functionality on columns 
            if (lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo)
            {
                if (column.AllowResizeResolved == AllowSizing.Free)
                {
                    res.Append(" resizable='true'");
                }
            }

            // add sortable for sortable columns
            if (lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo)
            {
                // The sortable value is `<band>_<column>` (for example 0_2), written only at
                // ReadOnly levels One and Two for single or multi sort columns.
                if (column.HeaderClickActionResolved == HeaderClickAction.SortMulti ||
                    column.HeaderClickActionResolved == HeaderClickAction.SortSingle)
                {
                    res.Append(" sortable='" + column.Band.Index + "_" + column.Index + "'");
                }
            }
        }

        internal override void RenderColumnHeaderBeforeText(UltraGridColumn column)
        {
            // Uses the same clear-and-fill pattern on the shared sbRender as the pre-area wrapper.
            sbRender.Remove(0,sbRender.Length);
            RenderColumnHeaderBeforeText(sbRender, column);
            w(sbRender.ToString() );
		}
	}
}
