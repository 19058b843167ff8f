/*
 * Renders the grid's stationary footer as DHTML. It writes an outer table row whose cell holds a
 * scrolling div named after the grid plus "_fdiv", and inside that a fixed-layout table with a
 * colgroup, an optional bottom add-new row and a tfoot of footer cells. Colgroup widths come from
 * the current band, while the indentation cell, the row-selector cell and the default footer
 * columns come from band 0. Output goes through the siw, swl, w and wf writers, with indent and
 * outdent calls kept paired so nesting matches the closing tags. Footer cells are drawn by each
 * column footer's Render, with currentRows set only for the length of that call.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

using Infragistics.WebUI.UltraWebGrid;



namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// This class is the workhorse to generate the <code>UltraWebGrid</code> control.
	/// <para class='body'>
	/// This class contains all the operations for the generation of the UI 
	/// from an internal <code>UltraGridLayout</code> object.
	/// </para>
	/// <para class='body'>
	/// It generates a Dynamic HTML rendering for the UI.
	/// </para>
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Emits a complete table row whose tags all close by the end of the method, so it can sit
		/// directly inside the grid's outer table.
		/// </summary>
		internal override void RenderFooterStationary()
		{
			siw("<tr");

			int gh;

			// gh is the footer layout height, used as a line count: it multiplies the line height
			// and becomes the rowspan of the indentation and row-selector cells.
			gh = currentBand.FooterLayout.GetHeight();
					
			// line height

			Unit gg = currentBand.FooterStyleMerged.Height.IsEmpty ? currentBand.RowHeightResolved: currentBand.FooterStyleMerged.Height;
			Unit cgh = gg;
			// For a multi-line footer, cgh becomes the single-line height times gh, e.g. 20px with
			// gh 3 gives 60px. Pixel and point values are truncated to int before multiplying, and
			// unit types other than these three keep the single-line value.
			if (gh > 1)
			{
				switch (cgh.Type)
				{
					case UnitType.Pixel:
						cgh = Unit.Pixel((int)cgh.Value * gh);
						break;
					case UnitType.Point:
						cgh = Unit.Point((int)cgh.Value * gh);
						break;
					case UnitType.Percentage:
						cgh = Unit.Percentage((cgh.Value * gh));
						break;
				}
			}

			// Adds band 0's indentation once for each leading sorted column that is a group-by
			// column, stopping at the first one that is not. Two leading group-by columns with
			// indentation 22 give 44px of left padding, applied only when band 0 is grouped and
			// StationaryMarginsOutlookGroupBy is on.
			int groupByIndent = 0;
			int sortedIndex;
			for (sortedIndex=0; sortedIndex<lo.Bands[0].SortedColumns.Count; sortedIndex++)
			{
				if (lo.Bands[0].SortedColumns[sortedIndex].IsGroupByColumn )
					groupByIndent += lo.Bands[0].IndentationResolved;
				else 
					break;
			}
			
			// stationary footers
			swl("><td align='left' style='overflow:hidden;width:100%;" +
				(!lo.Bands[0].IsGrouped() || !lo.StationaryMarginsOutlookGroupBy || groupByIndent <= 0 ? 
				string.Empty : "padding-left:" + groupByIndent + "px;") + 
				"'><div id='" + lo.Name + "_fdiv'" +
				" onscroll=\"igtbl_onStationaryMarginScroll(event, '" + lo.Name + "', '" + lo.Name + "_fdiv" + "')\"" +
				" style='overflow:hidden;width:100%;" + 
				(lo.Grid.IsDesign ? string.Empty : "position:relative;")+ 
				"'>");
			indent();

			// set width
			int wid = TopTableWidth();
				
			// The width is written only when TopTableWidth returns something other than -1.
			// border-collapse is omitted when cell spacing is positive or borders are set to
			// separate.
			siw("<table border='0' cellpadding='" + currentBand.CellPaddingResolved + 
				"' cellspacing='" + currentBand.CellSpacingResolved + "'" +
				(lo.Section508Compliant ? " summary=''" : "") + 
				" style='position:relative;" +
				(currentBand.CellSpacingResolved > 0 || currentBand.BorderCollapseResolved == BorderCollapse.Separate ? "" : "border-collapse:collapse;" ) +
				"table-layout:fixed;height:100%;" + (wid != -1 ? "width:" +wid.ToString()  + "px;": string.Empty) +"' bandNo='0'");

			// Table events are attached whenever the add-new row is visible at the bottom, while
			// the row itself (below) additionally needs AllowAdd and an ungrouped band.
			if (currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && 
				currentBand.AddNewRow.ViewResolved == AddNewRowView.Bottom)
				RenderTableEvent();

			swl(">");
			indent();
			siwl("<colgroup>");
			indent();

			#region render table header
			// The indentation col uses the same condition as the indentation th further down, so
			// the col and cell counts stay aligned. A zero indentation hides the col rather than
			// dropping it.
			if (lo.Bands.Count > 1 && lo.ViewType != Infragistics.WebUI.UltraWebGrid.ViewType.Flat && !lo.Grid.IsDesign)
				siwl("<col width='" + lo.Rows.Band.GetIndentationString(true)+ "'" + 
					(lo.Rows.Band.IndentationResolved == 0 ? " style='display:none'" : string.Empty )+ 
					" />");
			if (lo.Rows.Band.RowSelectorsResolved != RowSelectors.No)
			{
				siwl("<col width='" + lo.Rows.Band.GetRowSelectorWidthString() + "' />");
			}

			#region Render columns
			// All visible columns are listed first, then every hidden one as a 1-wide display:none
			// col. Group-by columns are left out entirely when their band hides them.
			foreach (Infragistics.WebUI.UltraWebGrid.UltraGridColumn c in currentBand.Columns)
				if (!c.ServerOnly && !c.Hidden)
					if (!c.IsGroupByColumn || c.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
					{
						siwl("<col width='" + c.WidthResolved.ToString()+ "'" +
							" />");
					}

			foreach (Infragistics.WebUI.UltraWebGrid.UltraGridColumn c in currentBand.Columns)
				if (c.Hidden && !c.ServerOnly )
					if (!c.IsGroupByColumn || c.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
						 siwl("<col width='1' style='display:none;' />");

			#endregion

			outdent();
			siwl("</colgroup>");

			#region Render AddNew row
			if (currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && 
				currentBand.AddNewRow.ViewResolved == AddNewRowView.Bottom && 
				currentBand.AllowAddResolved == AllowAddNew.Yes && !currentBand.IsGrouped())
			{
				siwl("<tbody>");
				indent();

				RenderAddNewRowStationary(AddNewRowView.Bottom);

				outdent();
				siwl("</tbody>");
			}
			#endregion

			#endregion

			//render bottom statonary footers
			siw("<tfoot");
			// The tfoot gets an id and the stationary attribute only at ReadOnly.LevelTwo.
			if (lo.ReadOnly == ReadOnly.LevelTwo)
			{
				wf(" id='{0}_foot'", lo.Name);
				w(" stationary='true'");
			}

			bool ch = gh > 1 ;
					
			// line height

			Unit chgg = Unit.Empty;
			// The row height is taken from the band footer style height, then the layout footer
			// style height, then the band row height. The last applies only to a single-line
			// footer, so a multi-line footer without an explicit height leaves chgg empty.
			if (currentBand.FooterStyleMerged.Height.IsEmpty)
				if (lo.FooterStyleMerged.Height.IsEmpty)
				{
					if (!ch)
						chgg = currentBand.RowHeightResolved; 
				}
				else
					chgg = lo.FooterStyleMerged.Height;
			else
				chgg = currentBand.FooterStyleMerged.Height;

			swl("><tr");
			// No height style is written when chgg is empty.
			if (chgg != Unit.Empty)
				w(" style=\"height:" + chgg.ToString() + "\"");
			w(">");
			indent();

			#region Render headers
			// The indentation header cell is written only for a multi-band, non-flat grid outside
			// design mode, matching the indentation col above.
			if (lo.Bands.Count > 1 && lo.ViewType != Infragistics.WebUI.UltraWebGrid.ViewType.Flat && !lo.Grid.IsDesign)
			{
				siw("<th");

					if (lo.Bands[0].HasHeaderStyle)
						RenderColumnNonSelFooterBandStyleClass(lo.Bands[0]);
					else
						RenderColumnNonSelFooterStyleClass();

					//	style
					if (currentBand.IndentationResolved == 0 && lo.IsNetscapeUpLevelBrowser())
						w(" style='display:none'");

					//rows
					if (currentBand.HasFooterLayout && gh > 1)
						w(" rowspan='" + gh.ToString() + "'");
							
					//	width
					w (" width='" + currentBand.GetIndentationString(true)+ "'");
			
					// height
					if (gh > 1) gg = cgh;
					if (!gg.IsEmpty)
						w(" height='" + gg.ToString() +  "'");
					
				// padding and border
				int v = 0;
				// v sums left and right header padding and border widths, only for Netscape
				// up-level browsers. A per-side BorderDetails width takes precedence over the
				// general BorderWidth.
				if (lo.IsNetscapeUpLevelBrowser())
				{
					if (currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
					if (currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
					if (currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
					else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;						
					if (currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
					else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;						
				}

				// The hidden spacer image is sized to the indentation minus v, floored at 0;
				// indentation 22 with v 4 gives 18px. When v is 0 no width attribute is written.
				swl("><img src='" + lo.ImageUrls.BlankImageResolved + "' border='0'" + (lo.Section508Compliant ? " alt=''" : "") + " imgType='blank'" + 
					(v > 0 ? " width='" + ((currentBand.IndentationResolved > v ? currentBand.IndentationResolved - v : 0).ToString() + "px'") : string.Empty ) +
					" style='visibility:hidden;' /></th>");
			}

			if (lo.Bands[0].RowSelectorsResolved != RowSelectors.No)
			{
				siw("<th");

					if (lo.Bands[0].HasHeaderStyle)
						RenderColumnNonSelFooterBandStyleClass(lo.Bands[0]);
					else
						RenderColumnNonSelFooterStyleClass();

					//rows
					if (currentBand.HasFooterLayout && gh > 1)
						w(" rowspan='" + gh.ToString() + "'");
							
					//	width
					w (" width='" + currentBand.GetRowSelectorWidthString() + "'");
			
					// height
					if (gh > 1) gg = cgh;
					if (!gg.IsEmpty)
						w(" height='" + gg.ToString() +  "'");

				// padding and border
				int v = 0;
				if (lo.IsNetscapeUpLevelBrowser())
				{
					if (currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
					if (currentBand.HeaderStyleMerged.HasPadding && !currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
					if (currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
					else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;						
					if (currentBand.HeaderStyleMerged.HasBorderDetails && !currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
					else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						v += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;						
				}

				// When the row selector style has a pixel width larger than v, the spacer is that
				// width minus v, e.g. 30px with v 6 gives 24px. Otherwise it is 22 when v exceeds
				// 22, and 22 minus v otherwise, e.g. v 6 gives 16px.
				swl("><img src='" + lo.ImageUrls.BlankImageResolved + "' border='0'" + (lo.Section508Compliant ? " alt=''" : "") + " imgType='blank'" + 
					(v > 0 ? " width='" + ((
						(!currentBand.RowSelectorStyleMerged.Width.IsEmpty &&  
						currentBand.RowSelectorStyleMerged.Width.Type == UnitType.Pixel && 
						currentBand.RowSelectorStyleMerged.Width.Value > v ) ? 
						(int)currentBand.RowSelectorStyleMerged.Width.Value - v : ( v > 22 ? 22 : (22- v) )
						).ToString() + "px'") : string.Empty ) +
					" style='visibility:hidden;' /></th>");
			}

			#endregion

			// A custom footer layout renders itself through this renderer. currentRows is set to
			// the top-level rows for the call and cleared afterwards.
			if (!currentBand.FooterLayout.IsDefault())
			{
				this.currentRows = lo.Rows;
				currentBand.FooterLayout.Render(this);
				this.currentRows = null;
			}
			else
			{
				// first column is the container to disable wrapping of its content
				bool first = lo.UseFixedHeaders;

				//render footers
				foreach (UltraGridColumn column in lo.Bands[0].Columns)
				{
					// With fixed headers, the first non-fixed column opens a th spanning the
					// remaining columns (count minus its index). That th holds the "_drs" div and
					// a nested table, so every later footer lands inside the nested row. Footers
					// of fixed columns before it stay in the outer row, and when fixed headers are
					// off the wrapper is never opened.
					if (!column.Header.IsFixed)
					{
						//open first col (wrapper for fixed headers)
						if (first)
						{
							siwl ("<th" + 
								" colspan='" + (column.Band.Columns.Count - column.Index).ToString() + "' style='text-align:left;vertical-align:top;" + 
								"width:100%" + "'>");
							indent();
							siwl("<div id='" + lo.Name + "_drs' style='" + 
								(chgg.IsEmpty ? "overflow-x:hidden;" : "overflow:hidden;") + 
								"height:100%;" +
								"position:relative;'>");

							indent();

							siwl("<table border='0' cellspacing='0' cellpadding='0' style='position:relative;table-layout:fixed;'" + 
								" height='100%'" + 
								(lo.IsNetscapeUpLevelBrowser() ? " width='1'" : string.Empty) +
								">");
							indent();
							siwl("<colgroup>");
							indent();
							#region Render columns
                                
							// The nested colgroup covers only the columns from this one to the
							// end, visible ones first and then hidden ones as 1px display:none
							// cols.
							for (int i=column.Index;i<column.Band.Columns.Count;i++)
							{
								UltraGridColumn c = column.Band.Columns[i];
								if (!c.ServerOnly && !c.Hidden)
									if (!c.IsGroupByColumn || c.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
									{
										siwl("<col width='" + c.WidthResolved.ToString()+ "'" +
											" />");
									}
							} 

							for (int i=column.Index;i<column.Band.Columns.Count;i++)
							{
								UltraGridColumn c = column.Band.Columns[i];
								if (!c.ServerOnly && c.Hidden)
									if (!c.IsGroupByColumn || c.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
										siwl("<col width='1px' style='display:none;' />");
							}
							#endregion

							outdent();
							siwl("</colgroup>");
							siwl("<tr>");
							indent();
							first = false;
						}								
					}
					//draw footer
					this.RenderColumnFooter(lo.Rows,column);
				}

				//close container
				if (lo.UseFixedHeaders && !first)
				{
					// Reached only when a wrapper was opened, i.e. some non-fixed column was
					// found. It closes the row, table, div and th in reverse order of opening.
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
			// Closes the tfoot row, the footer table, the "_fdiv" div and the outer cell and row,
			// matching the indents made at the start.
			outdent();

			siwl("</tr></tfoot>");
			outdent();
		
			siwl("</table>");
			outdent();
			siwl("</div></td></tr>");
		}
		internal override void RenderColumnFooter(RowsCollection rows, UltraGridColumn column) 
		{
			// The footer reads currentRows during Render, so it is set just for this call and
			// reset to null afterwards.
			this.currentRows = rows;
			column.Footer.Render(this);
			this.currentRows = null;

		}
		internal override void RenderColumnFooter(StringBuilder res, UltraGridColumn column) 
		{
			// The indentation prefix is level copies of inchar. It is left empty for Netscape or
			// compact rendering.
			StringBuilder indentStr = new StringBuilder();
			if (!lo.IsNetscape() && !lo.CompactRendering)
				for (int i=0;i<level;i++)
					indentStr.Append(inchar);

			column.Footer.Render(res, this, indentStr.ToString());
		}

		internal override void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column) 
		{
			// sbRender is a shared scratch buffer, emptied before reuse so earlier content is not
			// written again.
			sbRender.Remove(0, sbRender.Length);
			RenderColumnFooterPreArea(sbRender, column);
			w(sbRender.ToString());
		}
		internal override void RenderColumnFooterPreArea(StringBuilder res, UltraGridColumn column) 
		{
			// The cell id has the form name_f_band_column; grid "G1", band 0, column 3 gives
			// "G1_f_0_3".
			res.Append(" id='" + lo.Name + "_f_" + this.currentBand.Index.ToString() +  "_" +  column.Index.ToString() + "'");

			res.Append(ResolveColumnFooterStyleString(column));

			if (column.Hidden)
				res.Append(" style='display:none;'");

			// The explicit width is written only when the footer margin is stationary.
			if (lo.StationaryMargins == StationaryMargins.Footer || lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
			{
				if (column.WidthResolved != Unit.Empty)
					res.Append(" width='" + column.WidthResolved.ToString() +  "'");
			}
			// line height

			Unit gg = column.Band.FooterStyleMerged.Height.IsEmpty ? column.Band.RowHeightResolved: currentBand.FooterStyleMerged.Height;
			// When the column's header spans more than one layout row, the height is scaled by the
			// footer's SpanY, e.g. 20px spanning 2 gives 40px. Pixel and point values are
			// truncated first.
			if (column.Band.HasHeaderLayout && column.Header.RowLayoutColumnInfo.SpanY > 1 )
			{
				switch (gg.Type)
				{
					case UnitType.Pixel:
						gg = Unit.Pixel((int)gg.Value * column.Footer.RowLayoutColumnInfo.SpanY);
						break;
					case UnitType.Point:
						gg = Unit.Point((int)gg.Value * column.Footer.RowLayoutColumnInfo.SpanY);
						break;
					case UnitType.Percentage:
						gg = Unit.Percentage((gg.Value * column.Footer.RowLayoutColumnInfo.SpanY));
						break;
				}
			}

			res.Append(" height='" + gg.ToString() +  "'");
		}
		/// <summary>
		/// Counts the data rows under a collection, which must not be empty since rows[0] is read.
		/// If the first row is a GroupByRow, all rows are treated as groups and their children
		/// counted recursively. Band 0 under Xml load-on-demand returns serverRowsLength instead of
		/// the loaded count.
		/// </summary>
		private static int GetNGRowsCount(RowsCollection rows) 
		{
			if (rows[0] is GroupByRow)
			{
				int count = 0;
				for (int i = 0; i < rows.Count; i++){
					count += GetNGRowsCount(rows[i].Rows);
				}
				return count;
			}
			else
			{
				UltraGridLayout layout = rows.Band.Layout;
				if (rows.Band.Index == 0 && layout.LoadOnDemand == LoadOnDemand.Xml )
					// take original length from header
					return layout.Grid.serverRowsLength;
				else
					return rows.Count;
			}
		}

		/// <summary>
		/// Maps a flat data-row number onto nested group-by rows by subtracting each group's count
		/// until the number falls inside a group. With groups of 3 and 5 rows, rowNo 4 skips the
		/// first group, becomes 1 and returns row 1 of the second group.
		/// </summary>
		private static UltraGridRow GetNGRow(RowsCollection rows, int rowNo) 
		{
			if (rows[0] is GroupByRow)
			{
				for (int i = 0; i < rows.Count; i++){
					int rowCount1 = GetNGRowsCount(rows[i].Rows);
					if (rowNo < rowCount1){
						return GetNGRow(rows[i].Rows, rowNo);
					}
					rowNo -= rowCount1;
				}
			}
			return rows[rowNo];
		}
	}
}
