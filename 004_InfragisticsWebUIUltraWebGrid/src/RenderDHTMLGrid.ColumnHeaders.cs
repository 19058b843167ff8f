/*
 * Writes the HTML for group-by rows, for the hidden container rows that hold a row's child table,
 * and for each band's colgroup and column-header block. RenderRowGroupBy writes an outer row
 * holding a nested table for the group-by caption, then calls RenderHiddenRow, which calls
 * RenderTable for the child rows. RenderHiddenRow moves currentBand forward one band before
 * rendering the children of a non-group-by row and moves it back afterwards, so the band index
 * must stay balanced across that recursion. RenderColumnsHeaders builds header markup in a
 * StringBuilder and sets currentRows only for the length of that call. The style-class helpers
 * either append to a caller's builder or go through the shared sbRender buffer.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using System.Web;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region RenderDHTMLGrid class
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Every id written here joins the grid name, a prefix and the row level: "_gr" for the
		/// outer row, "_sgr" for the inner row and "_grc" plus level plus "_0" for the caption
		/// cell. The expand image's igtbl_toggleRow call targets the "_sgr" id.
		/// </summary>
		internal override void RenderRowGroupBy(GroupByRow row, int width)
		{
			this.RegisterRowClientObject(row);
			this.siw("<tr"   );

			// The level string is computed once and reused, so the outer row, inner row, caption
			// cell, toggle handler and hidden row share one suffix.
			string rowLevel = row.GetRowLevel(true);
	
			this.w(" id='" + this.lo.Name + "_gr" + rowLevel + "'");
			
			// A style attribute is written only when a height is set or the row is hidden, and
			// both can combine, e.g. style='height:20px;display:none;'.
			if (row.HeightResolved != System.Web.UI.WebControls.Unit.Empty || row.Hidden)
			{
				this.w(" style='");
				if (row.HeightResolved != System.Web.UI.WebControls.Unit.Empty)
					this.w("height:" + row.HeightResolved.ToString() + ";");
				if (row.Hidden)
					this.w("display:none;");
				this.w("'");
			}

			if (this.lo.LoadOnDemand == LoadOnDemand.Xml && this.lo.IsNetscape())
			{
				// An object[] key writes an empty DataKey, and so does a null key. Any other key
				// is URL-encoded and each '+' is turned back into a space.
				this.wf( " {0}DataKey='{1}'", this.litPrefix, row.DataKey is object[] ? "" : ( row.DataKey != null ? UrlEncode( row.DataKey.ToString() ).Replace( "+", " " ) : "" ) );
			}

			this.w(" groupRow='" + row.Column.Id + "'");

			this.w("><td");
			this.swl(">");
			this.indent();

			string backColor = "";
			// The band's own group-by style wins over the layout default. An Empty or Transparent
			// back color is skipped, and if neither style qualifies no bgcolor attribute is
			// written.
			if ( row.Band.HasGroupByRowStyle && 
				((System.Web.UI.WebControls.Style)row.Band.GroupByRowStyle).BackColor != System.Drawing.Color.Empty &&
				((System.Web.UI.WebControls.Style)row.Band.GroupByRowStyle).BackColor != System.Drawing.Color.Transparent )
			{
				backColor = " bgcolor='#" + this.tohex(((System.Web.UI.WebControls.Style)row.Band.GroupByRowStyle).BackColor.ToArgb()) + "'";
			}
			else if ( row.Band.Layout.HasGroupByRowStyleDefault && 
				((System.Web.UI.WebControls.Style)row.Band.Layout.GroupByRowStyleDefault).BackColor != System.Drawing.Color.Empty &&
				((System.Web.UI.WebControls.Style)row.Band.Layout.GroupByRowStyleDefault).BackColor != System.Drawing.Color.Transparent )
			{
				backColor = " bgcolor='#" + this.tohex(((System.Web.UI.WebControls.Style)row.Band.Layout.GroupByRowStyleDefault).BackColor.ToArgb()) + "'";
			}

			// A width of 0 makes the nested table fill 100%; any other value is used as pixels,
			// e.g. 300 gives width='300px'.
			this.siw("<table width='" + (width == 0 ? "100%" : width.ToString() + "px") + "' height='100%' border='0' cellpadding='0' cellspacing='0'" + (this.lo.Section508Compliant ? " summary=''" : "") + backColor);
			if (this.lo.TableLayout == TableLayout.Fixed)
				this.w(" style=\"table-layout:fixed;position:relative;\"");
			else
				this.w(" style=\"position:relative;\"");
			this.w(" bandNo='" + this.currentBand.Index.ToString() + "'>");

			this.w("<tr"  );

			this.w(" id='" + this.lo.Name + "_sgr" + rowLevel + "'" );

			if (this.lo.SelectedRows.Contains(row))
				this.w(" selected='true'");

			this.w(" groupRow='" + row.Column.Id + "'><td id='" + this.lo.Name + "_grc" + rowLevel + "_0' groupRow='" + row.Column.Id + "'" );
			this.RenderGroupByRowStyleClass(row);

			string cellValue = "";

			// A null value shows the band's null text and writes no cellValue attribute. A
			// non-null value writes its HTML-encoded formatted text as cellValue, and uV carries
			// the encoded raw value only when the column has a format string.
			if( row.Value == null )
			{
				cellValue = row.Band.NullTextResolved;
			}
			else
			{
				cellValue = row.Column.GetFormattedText( row.Value );
				this.w( " cellValue=\"" + System.Web.HttpUtility.HtmlEncode( cellValue ) + "\"" );

				if( row.Column.Format != null && row.Column.Format.Length > 0 )
					this.w( " uV=\"" + System.Web.HttpUtility.HtmlEncode( row.Value.ToString() ) + "\"" );
			}
			
			this.swl(">");
			this.indent();

			// The expand image appears when load-on-demand is on and the row asks for it. It also
			// appears when the row has child rows and the band is Expandable.Yes, or is NotSet
			// while the grid default is Yes.
			if (((this.lo.LoadOnDemand != LoadOnDemand.None) && (row.ShowExpand)) ||
				((row.Rows.Count > 0) && ((lo.Bands[this.currentBand.Index].Expandable == Expandable.Yes) || 
				((lo.Bands[this.currentBand.Index].Expandable ==  Expandable.NotSet) && 
				(this.lo.ExpandableDefault == Expandable.Yes)))))
			{
				string imgURL = "", imgTitle = SR.GetString( "S508ExpandButton" );

				if (row.Expanded)
				{
					// An image set on the band overrides the grid-wide image URL; a null URL
					// becomes an empty string before the img tag is built.
					if ((this.currentBand.CollapseImage == null) ||
						(this.currentBand.CollapseImage.Length == 0))
						imgURL = this.lo.ImageUrls.CollapseImageResolved;
					else
						imgURL = this.currentBand.CollapseImageResolved; 
				}
				else
				{
					if ((this.currentBand.ExpandImage == null) ||
						(this.currentBand.ExpandImage.Length == 0))
						imgURL = this.lo.ImageUrls.ExpandImageResolved;
					else
						imgURL = this.currentBand.ExpandImageResolved; 
				}
				
				if (imgURL == null)
					imgURL = "";

				this.siw("<img src=\"" + imgURL + "\" border='0' onclick=\"igtbl_toggleRow('" + this.lo.Name + "','" + this.lo.Name + "_sgr" + rowLevel + "');\" onmousedown=\"return igtbl_cancelEvent(event);\" onmouseup=\"return igtbl_cancelEvent(event);\"" + (this.lo.Section508Compliant ? " alt='" + imgTitle + "'" : "") + " />&nbsp;");
			}

			this.RenderGroupByRowImage( row );

			this.w("");
			this.swl(row.Column.ConvertToBrowserFriendly(row.Text));
			this.outdent();
			this.siwl("</td></tr>");
			// The hidden row is written inside the nested table, before it closes, so the child
			// rows sit within the group-by row's own table.
			this.RenderHiddenRow(row);
			this.siwl("</table>");
			this.outdent();
			this.siwl("</td></tr>");
		}

		/// <summary>
		/// The row id uses "_rh" plus the row level. display:none is added when the row is
		/// collapsed, and position:relative is added unless the grid is PrintingFriendly.
		/// </summary>
		internal override void RenderHiddenRow( UltraGridRow row )
		{
			this.siw("<tr"  );
			this.w(" id='" + this.lo.Name + "_rh" + row.GetRowLevel(true) + "'");

			if (!row.Expanded || this.lo.ReadOnly != ReadOnly.PrintingFriendly )
			{
				this.w(" style='");
				if (!row.Expanded)
					this.w("display:none;");
				if (this.lo.ReadOnly != ReadOnly.PrintingFriendly )
					this.w("position:relative;");
				this.w("'");
			}
			
			// When the first child row is a GroupByRow, its column id is copied onto this hidden
			// row as groupRow.
			this.swl(" hiddenRow='true'" + (row.HasChildRows && row.Rows[0] is GroupByRow ? " groupRow='" + ((GroupByRow)(row.Rows[0])).Column.Id + "'" : "") + ">");
			this.indent();
			
			GroupByRow groupByRow = row as GroupByRow;
			int colSpan = 0;

			// Children of a normal row belong to the next band. Without Flat indentation, a blank
			// expansion-area cell and, if row selectors are on, a blank selector cell are written
			// first. In Flat mode those two cells are counted into colspan instead.
			if (groupByRow == null)
			{
				if (this.currentBand.IndentationTypeResolved != IndentationType.Flat)
				{
					this.siw("<td");
					if (row.Band.HasHeaderStyle || row.Band.HasRowExpAreaStyle)
						this.RenderRowExpAreaBandStyleClass(row.Band);
					else
						this.RenderRowExpAreaStyleClass();

					this.swl(">" + "<img src='" + this.lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (this.lo.Section508Compliant ? " alt=''" : "") + " />" + "</td>");

					if (row.Band.RowSelectorsResolved != RowSelectors.No)
					{
						this.siw("<td");
						this.RenderRowLabelStyleClass(row);
						this.swl(">" + "<img src='" + this.lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (this.lo.Section508Compliant ? " alt=''" : "") + " />" + "</td>");
					}
					this.siw("<td");
				}
				else
				{
					this.siw("<td");
					++colSpan;
					if (row.Band.RowSelectorsResolved != RowSelectors.No)
						++colSpan;
				}

				// Every column counts toward colspan except grouped columns that the band hides.
				// For example, Flat mode with selectors on and four columns, one of them grouped
				// and hidden, gives 1 + 1 + 3 = 5.
				foreach (UltraGridColumn col in row.Band.Columns)
				{
					if (!col.IsGroupByColumn || col.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
						++colSpan;
				}
				string css = "width:100%;border-width:0px;";
				if (this.lo.ReadOnly != ReadOnly.PrintingFriendly )
					css += "overflow:auto;";

				string tdContent = " colspan='" + colSpan.ToString() + "' style=\"" + css + "\">";
				
				// IE browsers other than IE7 also get a class named after the grid plus "-crc".
				if (this.lo.Grid.Client.IsIE && !this.lo.Grid.Client.IsIE7)
				{
					tdContent = " class=\"" + this.lo.Name + "-crc\"" + tdContent;
				}
				
				this.swl(tdContent);
				// currentBand steps to the next band so RenderTable renders the children with the
				// child band's settings; it is stepped back after the cell closes.
				this.currentBand = this.lo.Bands[this.currentBand.Index + 1];
			}
			else
			{
				// Children of a group-by row stay in the same band and are only padded by the
				// band's indentation, or by 0px under Flat indentation.
				this.siw("<td");
				if (this.currentBand.IndentationTypeResolved == IndentationType.Flat)
					this.swl(" style='padding-left:0px;'>");
				else
					this.swl(" style='padding-left:" + this.currentBand.GetIndentationString(false) + ";'>");
			}
			
			this.RenderTable(row.Rows);
			this.siwl("</td>");
			this.outdent();
			this.siwl("</tr>");

			if (groupByRow == null)
				this.currentBand = this.lo.Bands[this.currentBand.Index - 1];
		}

		/// <summary>
		/// The indent is `level` copies of inchar, but it stays empty for Netscape or compact
		/// rendering, which makes the ws/wsl helpers emit neither indentation nor line breaks.
		/// </summary>
		internal override void RenderColumnsHeaders(RowsCollection rows)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			StringBuilder indent = new StringBuilder();

			if (!this.lo.IsNetscape() && !this.lo.CompactRendering)
				for (int i = 0; i < this.level; i++)
					indent.Append( this.inchar );
			this.currentRows = rows;
			this.RenderColumnsHeaders(sb, rows.Band, indent.ToString() );
			this.currentRows = null;
			this.w(sb.ToString());
		}

		/// <summary>
		/// Appends the indent, when it is non-empty, and then the text.
		/// </summary>
		private void ws(StringBuilder where, string what, string indent)
		{
			if (indent != null && indent.Length > 0)
				where.Append(indent);
			where.Append(what);
		}

		/// <summary>
		/// A line break follows only when an indent was written, so unindented output stays on one
		/// line.
		/// </summary>
		private void wsl(StringBuilder where, string what, string indent)
		{
			if (indent != null && indent.Length > 0)
				where.Append(indent);
			where.Append(what);
			if (indent != null && indent.Length > 0)
				where.Append(this.newLine);
		}

		internal override void RenderColumnsHeaders(System.Text.StringBuilder res, UltraGridBand band, string indent)
		{
			bool hasIndent = indent != null && indent.Length > 0;

			// An Outlook group-by level whose first row is a GroupByRow gets only the hidden
			// placeholder header in the else branch below.
			if (!(this.lo.ViewType == ViewType.OutlookGroupBy && this.currentRows != null && this.currentRows[0] is GroupByRow))
			{
				this.newLine = "\r\n";
				this.wsl( res, "<colgroup>", indent );
			
				// The indent grows by one inchar for nested lines and is later trimmed by exactly
				// one character, which matches only while inchar is one character long.
				if( hasIndent )
					indent += inchar;
			
				this.indent();

				// The indentation column appears only for multi-band, non-Flat grids outside
				// design mode, the same test that later writes the matching corner th, so col and
				// th counts line up. It is hidden when the indentation is 0.
				if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat && !this.lo.Grid.IsDesign)
				{
					this.wsl(res, "<col width='" + band.GetIndentationString(!band.HasStationaryHeader) + "'" + (band.IndentationResolved == 0 ? " style='display:none'" : string.Empty) + " />", indent);
				}


				if (band.RowSelectorsResolved != RowSelectors.No)
				{
					this.wsl(res, "<col width='" + band.GetRowSelectorWidthString() + "' />", indent);
				}

				// Visible columns come first; hidden columns that are not server-only follow as
				// 1px display:none cols, and server-only columns get no col at all.
				foreach (UltraGridColumn col in band.Columns)
				{
					if (col.ServerOnly || col.Hidden)
						continue;
					if (col.IsGroupByColumn && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
						continue;
					this.wsl(res, "<col width='" + col.WidthResolved.ToString() + "'" + " />", indent);
				}

				foreach (UltraGridColumn col in band.Columns)
				{
					if (col.Hidden && !col.ServerOnly)
					{
						if ( col.IsGroupByColumn && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
							continue;
						this.wsl(res, "<col width='1px' style='display:none;' />", indent);
					}
				}

				if( hasIndent )
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();

				this.wsl( res, "</colgroup>", indent );

				this.ws( res, "<thead", indent );

				// A style attribute is written when headers are hidden, when a stationary header
				// is shown with ReadOnly No or LevelTwo, or when the default header style has a
				// height.
				if (band.ColHeadersVisibleResolved == ShowMarginInfo.No || 
					(band.HasStationaryHeader && 
					((this.lo.ReadOnly == ReadOnly.No) || (this.lo.ReadOnly == ReadOnly.LevelTwo))
					|| (this.lo.HasHeaderStyleDefault && ((System.Web.UI.WebControls.Style)this.lo.HeaderStyleDefault).Height != System.Web.UI.WebControls.Unit.Empty)))
				{
					res.Append(" style='");
					
					if (this.lo.HasHeaderStyleDefault && ((System.Web.UI.WebControls.Style)this.lo.HeaderStyleDefault).Height != System.Web.UI.WebControls.Unit.Empty)
						res.Append(string.Format("height:{0};", ((System.Web.UI.WebControls.Style)this.lo.HeaderStyleDefault).Height));

					// renderHiddenHeader stays set while the header cells below are rendered and
					// is reset to false after them.
					band.renderHiddenHeader = (band.ColHeadersVisibleResolved == ShowMarginInfo.No || (band.HasStationaryHeader && 
						((this.lo.ReadOnly == ReadOnly.No) || (this.lo.ReadOnly == ReadOnly.LevelTwo))));
					if (band.renderHiddenHeader)
						res.Append("display:none;");

					res.Append("'");
				}

				// ReadOnly.No gets the full set of igtbl_header handlers, while LevelOne and
				// LevelTwo get the igtblro handlers, with the control's UniqueID passed on
				// mouse-up. Other levels get no handlers.
				if (this.lo.ReadOnly == ReadOnly.No)
				{
					res.Append(" onmousedown='igtbl_headerClickDown(event,\"" + this.lo.Name + "\");'");
					res.Append(" onmouseup='igtbl_headerClickUp(event,\"" + this.lo.Name + "\");'");
					res.Append(" onmouseout='igtbl_headerMouseOut(event,\"" + this.lo.Name + "\");'");
					res.Append(" onmousemove='igtbl_headerMouseMove(event,\"" + this.lo.Name + "\");'");
					res.Append(" onmouseover='igtbl_headerMouseOver(event,\"" + this.lo.Name + "\");'");
					res.Append(" oncontextmenu='igtbl_headerContextMenu(event,\"" + this.lo.Name + "\");'");
				}
				else if (this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo)
				{
					res.Append(" onmousedown='igtblro_headerClickDown(event);'");
					res.Append(" onmouseup='igtblro_headerClickUp(event,\"" + ((Control)this.lo.Grid).UniqueID + "\");'");
					res.Append(" onmousemove='igtblro_headerMouseMove(event);'");
				}

				res.Append("><tr>");

				if( hasIndent )
					res.Append( this.newLine );

				if( hasIndent )
					indent += inchar;

				this.indent();

				bool headerRowRendered = false;

				// hlHeight is the header layout's row count. It becomes the rowspan of the corner
				// and selector cells when a header layout exists and the count exceeds 1.
				int hlHeight = band.HeaderLayout.GetHeight();
				Unit colHdrHeight = Unit.Empty;

				if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat && !this.lo.Grid.IsDesign)
				{
					headerRowRendered = true;
					this.ws(res, "<th", indent);
					if (band.IndentationTypeResolved == IndentationType.Flat && band.Index > 0)
					{
						if (band.HasHeaderStyle)
							this.RenderRowExpAreaBandStyleClass(res, band);
						else
							this.RenderRowExpAreaStyleClass(res);
					}
					else if (band.HasHeaderStyle)
						this.RenderColumnNonSelHeaderBandStyleClass(res, band);
					else
						this.RenderColumnNonSelHeaderStyleClass(res);

					if (band.IndentationResolved == 0 && this.lo.IsNetscapeUpLevelBrowser() )
						res.Append(" style='display:none'");
					
					if (band.HasHeaderLayout && hlHeight > 1)
						res.Append(" rowspan='" + hlHeight.ToString() + "'");
				
					Unit hgt = ((System.Web.UI.WebControls.Style)band.HeaderStyleMerged).Height;
					// With no height in the merged header style, the band's row height is used.
					colHdrHeight = hgt.IsEmpty ? band.RowHeightResolved : ((System.Web.UI.WebControls.Style)band.HeaderStyleMerged).Height;

					// The height is scaled by the layout's row count: 20px with three header rows
					// gives 60px. Pixel and point values are truncated to int first, so 20.5pt
					// gives 60pt. Percentages are not truncated, and other unit types stay
					// unscaled.
					if (hlHeight > 1)
					{
						switch (colHdrHeight.Type)
						{
							case UnitType.Percentage:
								colHdrHeight = Unit.Percentage(colHdrHeight.Value * hlHeight);
								break;
							case UnitType.Pixel:
								colHdrHeight = Unit.Pixel((int)colHdrHeight.Value * hlHeight);
								break;
							case UnitType.Point:
								colHdrHeight = Unit.Point((int)colHdrHeight.Value * hlHeight);
								break;
						}
					}

					if (!colHdrHeight.IsEmpty)
						res.Append(" height='" + colHdrHeight.ToString() + "'");

					// The corner click handler is attached only on band 0 and only when a handler
					// name is set.
					if (band.Index == 0 && !UltraWebGrid.IsNullOrEmpty(this.lo.ClientSideEvents.GridCornerImageClickHandler))
						res.Append(" onclick='" + this.lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + this.lo.Name + "\");'");

					res.Append(">");

					// Band 0 shows the configured corner image unless it is the default blank file
					// name; every other case writes a hidden blank image.
					if (band.Index == 0)
					{
						if (this.lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
							res.Append("<img src='" + this.lo.ImageUrls.GridCornerImageResolved + "' border='0'" + (this.lo.Section508Compliant ? " alt=''" : "") + " />");
						else
							res.Append("<img src='" + this.lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (this.lo.Section508Compliant ? " alt=''" : "") + " />");
					}
					else
						res.Append("<img src='" + this.lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (this.lo.Section508Compliant ? " alt=''" : "") + " />");

					res.Append("</th>");
				
					if( hasIndent )
						res.Append( this.newLine );
				}

				if (band.RowSelectorsResolved != RowSelectors.No)
				{
					this.ws(res, "<th", indent);
					if (band.HasHeaderStyle)
						this.RenderColumnNonSelHeaderBandStyleClass(res, band);
					else
						this.RenderColumnNonSelHeaderStyleClass(res);

					if (band.HasHeaderLayout && hlHeight > 1)
						res.Append(" rowspan='" + hlHeight.ToString() + "'");
				
					Unit hgt = ((System.Web.UI.WebControls.Style)band.HeaderStyleMerged).Height;
					colHdrHeight = hgt.IsEmpty ? band.RowHeightResolved : ((System.Web.UI.WebControls.Style)band.HeaderStyleMerged).Height;

					if (hlHeight > 1)
					{
						switch (colHdrHeight.Type)
						{
							case UnitType.Percentage:
								colHdrHeight = Unit.Percentage(colHdrHeight.Value * hlHeight);
								break;
							case UnitType.Pixel:
								colHdrHeight = Unit.Pixel((int)colHdrHeight.Value * hlHeight);
								break;
							case UnitType.Point:
								colHdrHeight = Unit.Point((int)colHdrHeight.Value * hlHeight);
								break;
						}
					}
					if (!colHdrHeight.IsEmpty)
						res.Append(" height='" + colHdrHeight.ToString() + "'");
				
					res.Append(">");
					// The selector cell carries the corner image only on band 0 when no corner th
					// was already written above.
					if (band.Index == 0 && !headerRowRendered &&
						this.lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif" )
						res.Append("<img src='" + this.lo.ImageUrls.GridCornerImageResolved + "'" + (this.lo.Section508Compliant ? " alt=''" : "") + " border='0'" + (this.lo.ClientSideEvents.GridCornerImageClickHandler == null ? "" : " onclick='" + this.lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + this.lo.Name + "\");'" ) + " />");
					else
						res.Append("<img src='" + this.lo.ImageUrls.BlankImageResolved + "'" + (this.lo.Section508Compliant ? " alt=''" : "") + " border='0' imgType='blank' style='visibility:hidden;' />");

					res.Append("</th>");
				
					if( hasIndent )
						res.Append( this.newLine );
				}

				// noTemplateRendering is set for stationary header margins only while the header
				// cells render and is cleared right after.
				if (this.lo.StationaryMargins == StationaryMargins.Header ||
					this.lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
					this.noTemplateRendering = true;

				// A non-default header layout renders its own cells. Otherwise RenderThForColumns
				// receives the last computed header height, which is Empty when neither the corner
				// cell nor the selector cell was written.
				if (!band.HeaderLayout.IsDefault())
					band.HeaderLayout.Render( res, this, indent );
				else
					this.RenderThForColumns( res, band, colHdrHeight, false, hasIndent, ref indent );

				band.renderHiddenHeader = false;
				this.noTemplateRendering = false;

				if( hasIndent )
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();

				this.wsl( res, "</tr></thead>", indent );
			}
			else
			{
				// The placeholder is a hidden thead with one non-breaking-space cell.
				this.ws( res, "<thead style=\'display:none\'><tr>", indent );
				res.Append("<th>&nbsp;</th>");
				res.Append("</tr></thead>");
				if( hasIndent )
					res.Append( this.newLine );
			}
		}

		/// <summary>
		/// The shared sbRender buffer is cleared first, so text from an earlier call is never
		/// written; nothing is written when the result is empty.
		/// </summary>
		internal override void RenderColumnNonSelHeaderStyleClass()
		{
			sbRender.Remove(0, sbRender.Length);
			this.RenderColumnNonSelHeaderStyleClass( sbRender );
			if (sbRender.Length > 0)
				this.w(sbRender.ToString());
		}

		/// <summary>
		/// An empty merged header style writes nothing. Otherwise the class comes from GetStyleName
		/// keyed on the grid name and header class string, and zero padding and margin are always
		/// added.
		/// </summary>
		internal override void RenderColumnNonSelHeaderStyleClass(System.Text.StringBuilder res)
		{
			if (this.lo.HeaderStyleMerged.IsEmpty())
				return;

			GridItemStyle style = this.lo.HeaderStyleMerged;
			string styleName = this.GetStyleName(style, this.lo.Name + DASH + this.headerClassStr);
			if (styleName.Length > 0)
				res.Append(" class=\"" + styleName + "\"");

			res.Append(" style=\"padding:0px;margin:0px;\"");
		}

		internal override void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band)
		{
			sbRender.Remove(0, sbRender.Length);
			this.RenderColumnNonSelHeaderBandStyleClass( sbRender, band );
			if (sbRender.Length > 0)
				this.w(this.sbRender.ToString());
		}

		/// <summary>
		/// Same as the grid-level version, but the style key includes the band index and no padding
		/// or margin reset is appended.
		/// </summary>
		internal override void RenderColumnNonSelHeaderBandStyleClass(System.Text.StringBuilder res, UltraGridBand band)
		{
			if (band.HeaderStyleMerged.IsEmpty())
				return;

			GridItemStyle style = band.HeaderStyleMerged;
			string styleName = this.GetStyleName(style, this.lo.Name + DASH + band.Index.ToString() + DASH + this.headerClassStr);
			if (styleName.Length > 0)
				res.Append(" class=\"" + styleName + "\"");
		}
	}
	#endregion
}
