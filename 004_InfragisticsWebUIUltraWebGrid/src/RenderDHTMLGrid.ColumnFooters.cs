/*
 * Builds the HTML `tfoot` footer row for a grid band, along with a group-by link image for column
 * headers and the CSS `class` attributes used by footer cells. The row-collection overload of
 * `RenderColumnsFooters` builds an indent string and keeps the rows in `currentRows` while the
 * `StringBuilder` overload runs, then writes the markup out. That overload emits an expansion-area
 * cell and a row-selector cell. It then adds either the band's custom footer layout or one cell
 * per column from `RenderThForColumns`. The style-class overloads without a builder reuse the
 * shared `sbRender` buffer and write only when it is non-empty.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Shared;
#endregion // Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		internal override void RenderColumnHeaderBeforeText(StringBuilder res, UltraGridColumn column)
		{
			// The group-by link is emitted only for groupable columns, in OutlookGroupBy view, on
			// middle-level browsers.
			if (column.AllowGroupBy == AllowGroupBy.Yes &&
				this.lo.ViewType == ViewType.OutlookGroupBy &&
				this.lo.IsMiddleLevelBrowser())
			{
				// `cnt` counts the group-by columns at the start of SortedColumns and stops at the
				// first one that is not group-by. For example, sorted columns [group, group, sort]
				// give `cnt` = 2.
				int cnt = 0;
				int i = 0;
				while(i < column.Band.SortedColumns.Count)
				{
					if (!column.Band.SortedColumns[i++].IsGroupByColumn)
						break;
					cnt++;
				}
				// The link appears only when `cnt` is below Columns.Count - 1. With 4 columns and
				// 3 grouped, 3 < 3 is false, so no link is shown. The postback argument encodes
				// the column's band index, the column index and the current band index.
				if (cnt < column.Band.Columns.Count - 1)
					res.Append("<a href=\"javascript:igtbl_doPostBack('" + this.lo.Grid.UniqueID + "','GroupByDrop:group:" + column.Band.Index + ":" + column.Index + ":true:band:" + this.currentBand.Index + "');\"><img src=\"" + this.lo.ImageUrls.GroupByImageResolved + "\" border='0'" + (this.lo.Section508Compliant ? " alt='" + SR.GetString("S508Group") + "'" : "") + " onmouseup=\"return igtbl_cancelEvent(event);\" imgType='group' /></a>");
			}
		}
		internal override void RenderColumnNonSelFooterStyleClass()
		{
			// `sbRender` is a shared buffer, so it is cleared first to keep earlier content from
			// being written again.
			this.sbRender.Remove(0, this.sbRender.Length);
			this.RenderColumnNonSelFooterStyleClass(this.sbRender);
			if (this.sbRender.Length > 0)
				this.w(this.sbRender.ToString());
		}

		internal override void RenderColumnNonSelFooterStyleClass(StringBuilder res)
		{
			// An empty merged footer style produces no `class` attribute at all.
			if (this.lo.FooterStyleMerged.IsEmpty())
				return;	
			// If `GetStyleName` returns an empty name, nothing is appended.
			string styleName = GetStyleName(this.lo.FooterStyleMerged, this.lo.Name + DASH + this.footerClassStr);				
			if (styleName.Length > 0)
				res.Append(" class=\"" + styleName + "\"");
		}

		internal override void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band)
		{
			this.sbRender.Remove(0, this.sbRender.Length);
			this.RenderColumnNonSelFooterBandStyleClass(this.sbRender, band);
			if (this.sbRender.Length > 0)
				this.w(this.sbRender.ToString());
		}

		internal override void RenderColumnNonSelFooterBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			if (band.FooterStyleMerged.IsEmpty())
				return;	
			// Adding the band index to the class name gives each band its own footer class.
			string styleName = GetStyleName(band.FooterStyleMerged, this.lo.Name + DASH + band.Index + DASH + this.footerClassStr);			
			if (styleName.Length > 0)
				res.Append(" class=\"" + styleName + "\"");
		}

		internal override void RenderColumnsFooters(RowsCollection rows)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sbInd = new StringBuilder();
			// Indentation is skipped for Netscape and for compact rendering. An empty indent makes
			// `bInd` false later on, which turns off newlines and indenting.
			if (!this.lo.IsNetscape() && !this.lo.CompactRendering)
				for (int od = 0; od < this.level; od++)
					sbInd.Append(inchar);
			// `currentRows` is set only for this call, so the check for group-by rows in the
			// builder overload can see it.
			this.currentRows = rows;
			this.RenderColumnsFooters(sb, rows.Band, sbInd.ToString());
			this.currentRows = null;
			this.w(sb.ToString());
		}
		#region RenderColumnsFooters		
		/// <summary>
		/// Emits a header or footer cell for each column, chosen by `forFooter`. With fixed
		/// headers, the first non-fixed column opens a `th` that holds a div, a table and a
		/// colgroup, so the remaining columns can scroll. The four indent steps taken while opening
		/// it are undone when it closes, and `indent` is passed by ref so the caller's value stays
		/// in step. `height` only decides the div's overflow style.
		/// </summary>
		private void RenderThForColumns(StringBuilder res, UltraGridBand band, Unit height, bool forFooter, bool bInd, ref string indent)
		{
			bool fixedHeaders = this.lo.UseFixedHeaders;
			foreach(UltraGridColumn c in band.Columns)
			{
				if (!c.Header.IsFixed)
				{
					if (fixedHeaders)
					{
						// The colspan covers this column through the end of the band. With 6
						// columns and the first non-fixed one at index 2, colspan is 4.
						this.wsl(res, "<th" + " colspan='" + (c.Band.Columns.Count - c.Index).ToString() + "'" + " style='text-align:left;vertical-align:top;" + "width:100%" + "'>", indent);						
						if (bInd)
							indent += inchar;
						this.indent();
						// Without a height, only horizontal overflow is hidden.
						this.wsl(res, "<div id='" + this.lo.Name + "_drs' style='" + (!height.IsEmpty ? "overflow:hidden;" : "overflow-x:hidden;") + "width:100%;height:100%;" + "position:relative;" + "'>", indent);
						if (bInd)
							indent += inchar;
						this.indent();
						this.wsl(res, "<table border='0' cellspacing='0' cellpadding='0' style='position:relative;table-layout:fixed;'" + " height='100%'" + (this.lo.IsNetscapeUpLevelBrowser() ? " width='1'" : string.Empty) + ">", indent);
						if (bInd)
							indent += inchar;
						this.indent();	
						this.wsl(res, "<colgroup>", indent);
						if (bInd)
							indent += inchar;
						this.indent();
						// Visible columns get `col` elements at their resolved widths first.
						// Server-only columns are skipped, and group-by columns are skipped unless
						// GroupByColumnsHidden is No.
						for(int h = c.Index; h < c.Band.Columns.Count; h++)
						{
							UltraGridColumn col = c.Band.Columns[h];
							if (!col.ServerOnly && !col.Hidden && (!col.IsGroupByColumn || col.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No))
								this.wsl(res, "<col width='" + col.WidthResolved.ToString() + "'" + " />", indent);
						}
						// Hidden columns follow as 1px `col` elements with display none, after all
						// the visible ones.
						for(int h = c.Index; h < c.Band.Columns.Count; h++)
						{
							UltraGridColumn col = c.Band.Columns[h];
							if (!col.ServerOnly && col.Hidden && (!col.IsGroupByColumn || col.Band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No))
								this.wsl(res, "<col width='1px' style='display:none;' />", indent);
						}
						if (bInd)
							indent = indent.Substring(0, indent.Length - 1);
						this.outdent();
						this.wsl(res, "</colgroup>", indent);
						this.wsl(res, "<tr>", indent);
						if (bInd)
							indent += inchar;
						this.indent();
						// Clearing the flag keeps the wrapper from opening again, so later columns
						// share the same row.
						fixedHeaders = false;
					}
				}
				if (forFooter)
					RenderColumnFooter(res, c);
				else
					RenderColumnHeader(res, c);
			}
			// The wrapper is closed only if it was opened, which is when the setting is on but the
			// local flag was cleared.
			if (this.lo.UseFixedHeaders && !fixedHeaders)
			{
				if (bInd)
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();
				this.wsl(res, "</tr>", indent);
				if (bInd)
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();
				this.wsl(res, "</table>", indent);
				if (bInd)
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();
				this.wsl(res, "</div>", indent);
				if (bInd)
					indent = indent.Substring(0, indent.Length - 1);
				this.outdent();
				this.wsl(res, "</th>", indent);
			}
		}
		internal override void RenderColumnsFooters(StringBuilder res, UltraGridBand band, string indent)
		{
			bool bInd = (indent != null) && (indent.Length > 0);
			// No footer is rendered under group-by rows, when column footers do not resolve to
			// Yes, or for a stationary footer when ReadOnly is No or LevelTwo.
			if (this.lo.ViewType == ViewType.OutlookGroupBy && this.currentRows != null && this.currentRows[0] is GroupByRow)
				return;
			if (band.ColFootersVisibleResolved != ShowMarginInfo.Yes)
				return;
			if (band.HasStationaryFooter && (this.lo.ReadOnly == ReadOnly.No || this.lo.ReadOnly == ReadOnly.LevelTwo))
				return;
			this.ws(res, "<tfoot", indent);
			if (band.FooterStyleMerged.Height != Unit.Empty)
				res.Append(" style='height:" + band.FooterStyleMerged.Height.ToString() + ";'");
			// Editable grids get the full set of client header handlers, keyed by grid name.
			// ReadOnly LevelOne and LevelTwo get the lighter `igtblro` handlers, keyed by
			// UniqueID.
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
				res.Append(" onmouseup='igtblro_headerClickUp(event,\"" + this.lo.Grid.UniqueID + "\");'");
				res.Append(" onmousemove='igtblro_headerMouseMove(event);'");
			}
			res.Append("><tr>");			
			if (bInd)
				res.Append(newLine);
			if (bInd)
				indent += inchar;
			// `fheight` is the footer layout's height in rows. It drives the rowspan and the
			// scaling of cell heights.
			int fheight = band.FooterLayout.GetHeight();
			Unit unit = Unit.Empty;
			// The expansion-area cell is added only with more than one band, a view that is not
			// flat, and outside design mode.
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat && !this.lo.Grid.IsDesign)
			{
				this.ws(res, "<th", indent);
				if (band.HasHeaderStyle)
					this.RenderRowExpAreaBandStyleClass(res, band);
				else
					this.RenderRowExpAreaStyleClass(res);				
				if (band.IndentationResolved == 0 && this.lo.IsNetscapeUpLevelBrowser())
					res.Append(" style='display:none'");	
				if (band.HasFooterLayout && fheight > 1)
					res.Append(" rowspan='" + fheight.ToString() + "'");
				// The height comes from the footer style, or from the row height if that style has
				// none, and is multiplied by `fheight` when it exceeds 1. For example, 20px with
				// `fheight` 3 gives 60px. Point and pixel values are truncated to int first, and
				// other unit types stay unchanged.
				unit = band.FooterStyleMerged.Height.IsEmpty ?
					band.RowHeightResolved : band.FooterStyleMerged.Height;
				if (fheight > 1)
					switch(unit.Type)
					{
						case UnitType.Point:
							unit = Unit.Point(((int)unit.Value) * fheight);
							break;
						case UnitType.Pixel:
							unit = Unit.Pixel(((int)unit.Value) * fheight);
							break;
						case UnitType.Percentage:
							unit = Unit.Percentage(((double)unit.Value) * fheight);
							break;
						default:
							break;
					}
				if (!unit.IsEmpty)
					res.Append(" height='" + unit.ToString() + "'");
				res.Append(">&nbsp;</th>");			
				if (bInd)
					res.Append(newLine);
			}
			// The row-selector cell holds a hidden blank image and recomputes `unit` in the same
			// way.
			if (band.RowSelectorsResolved != RowSelectors.No)
			{
				this.ws(res, "<th", indent);
				if (band.HasHeaderStyle)
					this.RenderColumnNonSelFooterBandStyleClass(res, band);
				else
					this.RenderColumnNonSelFooterStyleClass(res);
				if (band.HasFooterLayout && fheight > 1)
					res.Append(" rowspan='" + fheight.ToString() + "'");				
				unit = band.FooterStyleMerged.Height.IsEmpty ?
					band.RowHeightResolved : band.FooterStyleMerged.Height;
				if (fheight > 1)
					switch(unit.Type)
					{
						case UnitType.Point:
							unit = Unit.Point(((int)unit.Value) * fheight);
							break;
						case UnitType.Pixel:
							unit = Unit.Pixel(((int)unit.Value) * fheight);
							break;
						case UnitType.Percentage:
							unit = Unit.Percentage(((double)unit.Value) * fheight);
							break;
						default:
							break;
					}
				if (!unit.IsEmpty)
					res.Append(" height='" + unit.ToString() + "'");
				res.Append(">");
				res.Append("<img src='" + this.lo.ImageUrls.BlankImageResolved + "' border='0'" + (this.lo.Section508Compliant ? " alt=''" : "") + " imgType='blank' style='visibility:hidden;' />");
				res.Append("</th>");			
				if (bInd)
					res.Append(newLine);
			}
			// `noTemplateRendering` stays set only while the footer cells render, and it is
			// cleared afterwards.
			if (this.lo.StationaryMargins == StationaryMargins.Footer ||
				this.lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
				this.noTemplateRendering = true;
			// A band with a non-default footer layout renders it itself. Otherwise `unit` is
			// passed as the height, and it stays empty when neither leading cell was emitted.
			if (!band.FooterLayout.IsDefault() )
				band.FooterLayout.Render(res, this, indent);
			else
				this.RenderThForColumns(res, band, unit, true, bInd, ref indent);
			this.noTemplateRendering = false;	
			// Removes the indent level added after the opening `tr`.
			if (bInd)
				indent = indent.Substring(0, indent.Length - 1);
			this.wsl(res, "</tr></tfoot>", indent);
		}
		#endregion RenderColumnsFooters
	}
}
