/*
 * Writes the HTML for the grid's outer frame style, the per-band row edit templates, the heading
 * area and the group-by box, all through the shared writer helpers (w, siw, siwl, swl with
 * indent/outdent). RenderTableFrameStyle builds one inline style attribute, taking each CSS
 * property from the frame style when it is set and otherwise copying it from the grid control's
 * own CSS attributes. RenderHeadingArea decides which top elements appear and in what order.
 * RenderGroupByBox first gathers grouped columns and band labels into one list, then lays them out
 * as a diagonal table, handing each cell to RenderGroupByBoxItemColumn or
 * RenderGroupByBoxItemBand. TopTableWidth adds up the pixel width of the first band, or reports -1
 * when it cannot.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Text;
using System.Web;
using System.Drawing;
using System.ComponentModel;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Must be called while an element's opening tag is still open, because it writes `
		/// style="…"` and an optional class attribute. For nearly every property the rule is the
		/// same: a value set on the frame style wins, and otherwise the matching entry in the
		/// grid's CssStyle collection is copied verbatim. For example, an empty frame BackColor
		/// with a grid attribute background-color of red writes "background-color:red;".
		/// </summary>
		internal override void RenderTableFrameStyle()
		{
			GridItemStyle frameStyle = lo.FrameStyle;
			System.Web.UI.CssStyleCollection attr = lo.Grid.Attributes.CssStyle;

			w(" style=\"");

			w("overflow:hidden;");
			// Fixed table layout is written only when the frame has an explicit width, the same
			// condition that later writes the width itself.
			if (frameStyle.Width != System.Web.UI.WebControls.Unit.Empty)
				w("table-layout:fixed;");

			if (attr["Z-INDEX"] != null)
				w("z-index:" + attr["Z-INDEX"] + ";");

			// With absolute positioning, left and top are always written, but position:absolute
			// itself is left out at design time. A non-empty position other than "absolute" writes
			// no position at all.
			if (lo.Position != null 
				&& lo.Position.Equals("absolute"))
			{
				if(!DesignTime)
					w("position:absolute;");

				w("left:" + lo.Left + ";top:" + lo.Top + ";");
			}
				// Only emit relative if the position is empty
			else if(this.lo.Position == null || this.lo.Position.Length == 0)
			{
					// Empty position normally becomes relative, except in the printing-friendly
					// read-only mode.
					if(lo.ReadOnly != ReadOnly.PrintingFriendly)
						w("position:relative;");
			}

			if (frameStyle.Width != System.Web.UI.WebControls.Unit.Empty)
				writeStyle(frameStyle, "width");

			if (frameStyle.Height != System.Web.UI.WebControls.Unit.Empty)
				writeStyle(frameStyle, "height");

			// Fonts are all-or-nothing: if the frame style has no font settings, each font
			// property is copied from the grid attributes; otherwise writeStyle emits the frame's
			// font.
			if (frameStyle.IsFontEmpty())
			{
				if (attr["font-family"] != null)
					w("font-family:" + attr["font-family"] + GridRendererBase.SEMICOLON);

				if (attr["font-size"] != null)
					w("font-size:" + attr["font-size"] + GridRendererBase.SEMICOLON);

				if (attr["font-weight"] != null)
					w("font-weight:" + attr["font-weight"] + GridRendererBase.SEMICOLON);

				if (attr["font-style"] != null)
					w("font-style:" + attr["font-style"] + GridRendererBase.SEMICOLON);

				if (attr["text-decoration"] != null)
					w("text-decoration:" + attr["text-decoration"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "font");

			if (frameStyle.BackColor.IsEmpty)
			{
				if (attr["background-color"] != null)
					w("background-color:" + attr["background-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(lo.FrameStyle, "background");

			if (frameStyle.BorderColor.IsEmpty)
			{
				if (attr["border-color"] != null)
					w("border-color:" + attr["border-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-color");

			// A side-specific border color falls back to the grid attribute either when the frame
			// has no border details at all or when that one side's color is empty; the same
			// two-part test is used for each side's color and width below.
			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.ColorLeft.IsEmpty) )
			{
				if (attr["border-left-color"] != null)
					w("border-left-color:" + attr["border-left-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-left-color");

			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.ColorTop.IsEmpty))
			{
				if (attr["border-top-color"] != null)
					w("border-top-color:" + attr["border-top-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-top-color");
			
			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.ColorRight.IsEmpty))
			{
				if (attr["border-right-color"] != null)
					w("border-right-color:" + attr["border-right-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-right-color");
			
			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.ColorBottom.IsEmpty))
			{
				if (attr["border-bottom-color"] != null)
					w("border-bottom-color:" + attr["border-bottom-color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-bottom-color");

			if (frameStyle.ForeColor.IsEmpty)
			{
				if (attr["color"] != null)
					w("color:" + attr["color"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "color");

			if (frameStyle.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)
			{
				if (attr["border-style"] != null)
					w("border-style:" + attr["border-style"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-style");

			if (frameStyle.BorderWidth.IsEmpty)
			{
				if (attr["border-width"] != null)
					w("border-width:" + attr["border-width"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-width");

			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.WidthLeft.IsEmpty))
			{
				if (attr["border-left-width"] != null)
					w("border-left-width:" + attr["border-left-width"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-left-width");

			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.WidthTop.IsEmpty))
			{
				if (attr["border-top-width"] != null)
					w("border-top-width:" + attr["border-top-width"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-top-width");

			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.WidthRight.IsEmpty))
			{
				if (attr["border-right-width"] != null)
					w("border-right-width:" + attr["border-right-width"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-right-width");

			if ((!frameStyle.HasBorderDetails) || (frameStyle.BorderDetails.WidthBottom.IsEmpty))
			{
				if (attr["border-bottom-width"] != null)
					w("border-bottom-width:" + attr["border-bottom-width"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "border-bottom-width");

			// The border-side shorthands are copied only when the frame has no border details, so
			// any detail setting suppresses all four.
			if (!frameStyle.HasBorderDetails)
			{
				if (attr["border-top"] != null)
					w("border-top:" + attr["border-top"] + GridRendererBase.SEMICOLON);

				if (attr["border-left"] != null)
					w("border-left:" + attr["border-left"] + GridRendererBase.SEMICOLON);

				if (attr["border-bottom"] != null)
					w("border-bottom:" + attr["border-bottom"] + GridRendererBase.SEMICOLON);

				if (attr["border-right"] != null)
					w("border-right:" + attr["border-right"] + GridRendererBase.SEMICOLON);
			}

			// Margin and padding follow the font pattern: when the frame has none, the shorthand
			// and all four side values are copied from the grid attributes, each only if present.
			if (!frameStyle.HasMargin)
			{
				if (attr["margin"] != null)
					w("margin:" + attr["margin"] + GridRendererBase.SEMICOLON);

				if (attr["margin-top"] != null)
					w("margin-top:" + attr["margin-top"] + GridRendererBase.SEMICOLON);

				if (attr["margin-left"] != null)
					w("margin-left:" + attr["margin-left"] + GridRendererBase.SEMICOLON);

				if (attr["margin-bottom"] != null)
					w("margin-bottom:" + attr["margin-bottom"] + GridRendererBase.SEMICOLON);

				if (attr["margin-right"] != null)
					w("margin-right:" + attr["margin-right"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "margin");

			if (!frameStyle.HasPadding)
			{
				if (attr["padding"] != null)
					w("padding:" + attr["padding"] + GridRendererBase.SEMICOLON);

				if (attr["padding-top"] != null)
					w("padding-top:" + attr["padding-top"] + GridRendererBase.SEMICOLON);

				if (attr["padding-left"] != null)
					w("padding-left:" + attr["padding-left"] + GridRendererBase.SEMICOLON);

				if (attr["padding-bottom"] != null)
					w("padding-bottom:" + attr["padding-bottom"] + GridRendererBase.SEMICOLON);

				if (attr["padding-right"] != null)
					w("padding-right:" + attr["padding-right"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "padding");

			if (frameStyle.Cursor == Cursors.NotSet)
			{
				if (attr["cursor"] != null)
					w("cursor:" + attr["cursor"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "cursor");

			if (frameStyle.BackgroundImage.Length == 0)
			{
				if (attr["background-image"] != null)
					w("background-image:" + attr["background-image"] + GridRendererBase.SEMICOLON);
			}
			else
				writeStyle(frameStyle, "background-image");

			// Runs before the closing quote, so anything it writes still lands inside the style
			// attribute.
			writeStyle(frameStyle, "");
		
			w("\"");

			// The class attribute goes after the style attribute has been closed, so it is a
			// separate attribute of the same element.
			if (frameStyle.CssClass.Length != 0)
				w(" class=\"" + frameStyle.CssClass + "\"");
		}

		/// <summary>
		/// Emits nothing unless the grid is fully editable. For each band that has both a template
		/// and its instantiated item, it writes one hidden, absolutely positioned div whose id
		/// carries the band's position, e.g. "Grid1_rowtempl_2", so each band maps to at most one
		/// template container.
		/// </summary>
		internal override void RenderRowEditTemplates()
		{
			if (lo.ReadOnly != ReadOnly.No)
				return;

			for (int l = 0; l < lo.Bands.Count; l++)
			{
				UltraGridBand pband = lo.Bands[l];

				if (pband.RowEditTemplate == null || pband.RowEditItem == null)
					continue;

				// The class attribute is omitted when the band has no template style or its CSS
				// class is null or empty; the inline styles always come from the merged template
				// style.
				siwl("<div id='" + lo.Name + "_rowtempl_" + l + "'" + 
					(!pband.HasRowTemplateStyle || pband.RowTemplateStyle.CssClass  == null 
					|| pband.RowTemplateStyle.CssClass.Length == 0 ? "" : 
					" class=\"" + pband.RowTemplateStyle.CssClass + "\"") +
					" style='z-index:10000;overflow:hidden;position:absolute;display:none;" +
					writeStyles(pband.RowTemplateStyleMerged, "") + "'>");

				// The template item renders straight into the output writer, between the div's
				// opening and closing tags.
				pband.RowEditItem.RenderControl(o);
				siwl("</div>");
			}
		}

		#region RenderHeadingArea
		/// <summary>
		/// Output order is group-by box, then add-new box, then stationary header. The group-by box
		/// appears only in OutlookGroupBy view with a visible box placed at the top.
		/// </summary>
		internal override void RenderHeadingArea()
		{
			if (lo.ViewType == ViewType.OutlookGroupBy && lo.GroupByBox.Location == BoxLocation.Top && !lo.GroupByBox.Hidden)
				RenderGroupByBox();

			if (addNewIncl && lo.AddNewBox.Location == BoxLocation.Top)
				RenderAddNewBox();

			if( currentBand.HasStationaryHeader )
			{
				// A stationary header is written only when the grid is not read-only or is in the
				// LevelTwo read-only mode.
				if(lo.ReadOnly == ReadOnly.No || lo.ReadOnly == ReadOnly.LevelTwo)
					RenderHeaderStationary();
			}
		}

		#endregion RenderHeadingArea

		#region RenderGroupByBox

		/// <summary>
		/// Writes the whole group-by row. The list first holds, band by band, that band's group-by
		/// columns in sorted-column order, followed by the band itself when ShowBandLabels allows
		/// it. With Default or IntermediateBandsOnly and three bands where bands 0 and 1 are
		/// grouped, the list is colA, band0, colB, band1, and the trailing band1 is then removed.
		/// </summary>
		internal override void RenderGroupByBox()
		{
			ArrayList elements = new ArrayList();

			int l,j,m;
			for (l = 0; l < lo.Bands.Count; l++)
			{
				// m counts the group-by columns found in the current band, so the
				// AllWithGroupByColumnsOnly and intermediate modes can skip ungrouped bands.
				m = 0;
				for (j = 0; j < lo.Bands[l].SortedColumns.Count; j++)
				{
					if ( lo.Bands[l].SortedColumns[j].IsGroupByColumn )
					{
						elements.Add(lo.Bands[l].SortedColumns[j]);
						m++;
					}
				}
				if( lo.GroupByBox.ShowBandLabels == ShowBandLabels.All )
					elements.Add(lo.Bands[l]);
				else if( lo.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly )
				{
					if( m>0)
						elements.Add(lo.Bands[l]);
				}
				else if( lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly 
					|| lo.GroupByBox.ShowBandLabels == ShowBandLabels.Default )
				{
					if( m>0 && l < lo.Bands.Count-1 )
						elements.Add(lo.Bands[l]);
				}
			}
			// In the intermediate modes a band label must never end the list; if the last entry is
			// a band, it is dropped.
			if( lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly 
				|| lo.GroupByBox.ShowBandLabels == ShowBandLabels.Default )
			{
				if( elements.Count>0 && elements[elements.Count-1] is UltraGridBand )
					elements.Remove( elements[elements.Count-1] );
			}

			this.siw("<tr id=\"" + lo.Name + "_gbr\"");
			// The row height is written only when the box has its own height, unless the frame
			// itself has a height. In that case the row falls back to height:1% when the box
			// height is unset.
			if (lo.FrameStyle.Height == System.Web.UI.WebControls.Unit.Empty)
			{
				if (lo.GroupByBox.Style.Height != System.Web.UI.WebControls.Unit.Empty)
				{
					w(" style='");
					writeStyle(lo.GroupByBox.StyleMerged, "height");
					w("'");
				}
			}
			else
			{
				w(" style='");
				if (lo.GroupByBox.Style.Height != System.Web.UI.WebControls.Unit.Empty)
					writeStyle(lo.GroupByBox.StyleMerged, "height");
				else
					w("height:1%;");
				w("'");
			}

			// The box cell takes the merged group-by style property by property. The later
			// width:100% and padding:5px declarations in the same attribute override any earlier
			// width or padding under normal CSS cascade rules.
			w("><td align='left' id=\"" + lo.Name + "_groupBox\" style=\"overflow:auto;");


			writeStyle(lo.GroupByBox.StyleMerged, "font");
			writeStyle(lo.GroupByBox.StyleMerged, "background");
			writeStyle(lo.GroupByBox.StyleMerged, "border-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-left-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-top-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-right-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-bottom-color");
			writeStyle(lo.GroupByBox.StyleMerged, "color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-style");
			writeStyle(lo.GroupByBox.StyleMerged, "border-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-left-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-top-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-right-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-bottom-width");
			writeStyle(lo.GroupByBox.StyleMerged, "margin");
			writeStyle(lo.GroupByBox.StyleMerged, "padding");
			writeStyle(lo.GroupByBox.StyleMerged, "cursor");
			writeStyle(lo.GroupByBox.StyleMerged, "background-image");
			writeStyle(lo.GroupByBox.StyleMerged, "vertical-align");
			writeStyle(lo.GroupByBox.StyleMerged, "text-overflow");
			writeStyle(lo.GroupByBox.StyleMerged, "");

			this.w("width:100%;");

			this.w("padding:5px;\"");
			if (lo.GroupByBox.Style.CssClass.Length != 0)
				this.w(" class=\"" + lo.GroupByBox.Style.CssClass + "\"");

			// groupInfo='top' marks this cell for the client scripts, and this closes the cell's
			// opening tag.
			this.swl(" groupInfo='top'>");
			this.indent();
			// With nothing grouped, the cell shows only the prompt text after a non-breaking
			// space.
			if( elements.Count ==0 )
				this.siwl("&nbsp;" + lo.GroupByBox.Prompt);
			else
			{
				// Every mouse event on the inner table is forwarded to a client header handler,
				// together with the grid's name.
				this.siwl("<table border='0' cellpadding='0' cellspacing='0'"+(lo.Section508Compliant?" summary=''":"")+
					" onmousedown='igtbl_headerClickDown(event,\"" + lo.Name + "\")'" + 
					" onmouseup='igtbl_headerClickUp(event,\"" + lo.Name + "\")'" +
					" onmouseout='igtbl_headerMouseOut(event,\"" + lo.Name + "\")'" +
					" onmousemove='igtbl_headerMouseMove(event,\"" + lo.Name + "\")'" +
					" onmouseover='igtbl_headerMouseOver(event,\"" + lo.Name + "\")'" +
					" oncontextmenu='igtbl_headerContextMenu(event,\"" + lo.Name + "\");'" +
					">");
				this.indent();

				// Builds an n-by-n layout for n elements. Row l holds element l in cell l, a
				// connector in cell l-1, and empty cells elsewhere. For three elements: row 0 is
				// E0,-,-; row 1 is C,E1,-; row 2 is -,C,E2. Each element therefore sits one step
				// right of and below the one before it.
				for (l=0; l<elements.Count; l++)
				{
					this.siw("<tr>");
					for (m=0; m<elements.Count; m++)
					{
						if( l == m )
						{
							UltraGridColumn col = null;
							UltraGridBand b = null;

							if( elements[l] is UltraGridBand )
								b = (UltraGridBand) elements[l];
							else
							{
								col = (UltraGridColumn) elements[l];
								b = col.Band;
							}

							if( elements[l] is UltraGridColumn )
								this.RenderGroupByBoxItemColumn( b, col );
							else
								this.RenderGroupByBoxItemBand( b );
						}
						else if( l-1 == m )
						{

							this.w("<td");
							this.w(">");
							
							// With a connector style other than None, a two-by-two table draws an
							// elbow. Its top-right cell gets only left and bottom borders, joining
							// the element above to the one to the right. The border color is left
							// out when the configured color is Empty or Transparent.
							if( lo.GroupByBox.ButtonConnectorStyle != System.Web.UI.WebControls.BorderStyle.None )
							{
								w("<table width='100%' height='100%' border='0' cellpadding='0' cellspacing='0'"+(lo.Section508Compliant?" summary=''":"")+
									" style='font-size:XX-Small;'><tr height=\"50%\">" +
									"<td width=\"50%\">&nbsp;</td><td" +
									" style='border-style:" + lo.GroupByBox.ButtonConnectorStyle.ToString() + ";" +
									(lo.GroupByBox.ButtonConnectorColor == System.Drawing.Color.Empty || 
									lo.GroupByBox.ButtonConnectorColor == System.Drawing.Color.Transparent ? "" :
									"border-color:" + writeColor(lo.GroupByBox.ButtonConnectorColor) + ";")+
									"border-left-width:1px;border-top-width:0px;" +
									"border-right-width:0px;border-bottom-width:1px;'>&nbsp;" +
									"</td></tr><tr>" +
									"<td></td><td></td></tr></table>");
							}
							this.w("</td>");
						}
						else
						{
							this.w("<td");
							this.w(">");
							
						}
					}

					swl("</tr>");
				}

				outdent();
				this.siwl("</table>");

			}
			outdent();
			this.siwl("</td></tr>");

		}


		/// <summary>
		/// The ids and groupInfo use the column's position in band.Columns, not in SortedColumns.
		/// For example, band 1 column 4 gives id "Grid1_cg_1_4" and groupInfo "col:1:4".
		/// </summary>
		internal override void RenderGroupByBoxItemColumn( UltraGridBand band, UltraGridColumn column )
		{
			this.w("<td style=\"padding-right:5px;\"><div id='" + lo.Name + 
				"_cg_" + band.Index + "_" + band.Columns.IndexOf(column) + "'");
			this.w(ResolveStyleString(column));
			
			if( column.Header.Title != null && column.Header.Title.Length>0 )
				this.wf(" title='{0}' ", 
					new object[]{column.ConvertToBrowserFriendly(column.Header.Title)});

			this.w(" groupInfo='col:" + band.Index + ":" +
				band.Columns.IndexOf(column) + "'>" );

			TemplatedColumn tmplCol = column as TemplatedColumn;

			// A templated column's header item replaces all of the default content: image, ungroup
			// link, caption and sort image.
			if (tmplCol != null && tmplCol.HeaderItem != null)
			{
				tmplCol.HeaderItem.RenderControl(o);
			}
			else
			{
				if( column.Header.Image.Url != null 
					&& column.Header.Image.Url.Length > 0 )
					column.Header.Image.Render(o);

				// The ungroup link is written only for middle-level browsers. It posts back
				// "GroupByDrop:ungroup:band:column", and its mouseup handler cancels the event.
				if( lo.IsMiddleLevelBrowser())
				{
					this.w("<a href=\"javascript:igtbl_doPostBack('" + 
						lo.Grid.UniqueID + "',"  + "'" +
						"GroupByDrop:ungroup:" + band.Index + ":" +
						band.Columns.IndexOf(column) + "');\">"
						+ "<img src=\"" + lo.ImageUrls.UnGroupByImageResolved + "\" border='0'" + 
						(!lo.Section508Compliant ? "" : " alt='" + SR.GetString("S508Ungroup") + "'") + 
						" onmouseup=\"return igtbl_cancelEvent(event);\" imgType='group' />"
						+ "</a>");
				}

				// Any SortIndicator other than Ascending, not only Descending, shows the
				// descending image and alt text.
				this.w("&nbsp;" + column.HeaderText + "&nbsp;"
					+ "<img src='" + (column.SortIndicator == SortIndicator.Ascending 
					? lo.ImageUrls.SortAscendingResolved : lo.ImageUrls.SortDescendingResolved)
					+ "' border='0' width='12' height='12' imgType='sort'" +
					(!lo.Section508Compliant ? "" : " alt='" + (column.SortIndicator == SortIndicator.Ascending 
					? SR.GetString("S508SortedAscending") : SR.GetString("S508SortedDescending")) + "'") +
					" />");
			}

			this.w("</div></td>");
		}
		
		/// <summary>
		/// Writes a class attribute only when the merged header style has content and GetStyleName
		/// returns a non-empty name built from the grid name and the header class suffix.
		/// </summary>
		internal override void RenderGroupByBoxItemColumnStyleClass()
		{
			if( lo.HeaderStyleMerged.IsEmpty() )
				return;

			GridItemStyle s	= (GridItemStyle)(lo.HeaderStyleMerged);
			string sName		= GetStyleName(s, this.lo.Name + GridRendererBase.DASH + headerClassStr);

			if( sName.Length > 0 )
				this.w(" class=\"" + sName + "\"" );
		}
		
		
		/// <summary>
		/// A band label cell carries id "_bg_" plus the band index, groupInfo "band:index", and the
		/// band's AddButtonCaption as its text.
		/// </summary>
		internal override void RenderGroupByBoxItemBand( UltraGridBand band )
		{
			this.w("<td style=\"padding-right:5px;\"><div id='" + lo.Name + 
				"_bg_" + band.Index + "'");
			this.RenderGroupByBoxBandLabelStyleClass();
			this.w(" groupInfo='band:" + band.Index + "'>");
			this.w("&nbsp;" + band.AddButtonCaption + "&nbsp;");
			this.w("</div></td>");
			
		}


		#endregion RenderGroupByBox

		/// <summary>
		/// Returns the first band's total width in pixels, or -1 when it cannot be computed.
		/// Requires at least one band, since Bands[0] is read. Example: indentation 20 with several
		/// non-flat bands, row selectors shown, and visible columns of 100px and 80px gives
		/// 20+22+100+80 = 222.
		/// </summary>
		private int TopTableWidth()
		{
			int width = 0;
			int i = 0;

			if (lo.Bands.Count > 1 && lo.Bands[0].IndentationTypeResolved != IndentationType.Flat)
				width += lo.Bands[0].Indentation;

			UltraGridBand band = lo.Bands[0];

			if (band.RowSelectorsResolved == RowSelectors.Yes)
				width += 22;

			for (i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn column = band.Columns[i];

				// Any column without a pixel width stops the scan, even a hidden one, and the loop
				// index then falls short of the column count.
				if (column.WidthResolved.IsEmpty 
					|| column.WidthResolved.Type != System.Web.UI.WebControls.UnitType.Pixel)
					break;

				if (!column.Hidden && !column.ServerOnly)
				{
					// Hidden and server-only columns add nothing. Group-by columns count only when
					// the band does not hide them.
					if (!column.IsGroupByColumn || band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No)
						width += (int)column.WidthResolved.Value;
				}
			}

			// An early break from the loop is reported as -1, meaning no reliable pixel width.
			if (i < band.Columns.Count)
				return -1;

			return width;
		}

	}
}
