/*
 * Renders the grid as HTML with inline style attributes instead of CSS classes. The CSS class,
 * JavaScript and row-edit-template hooks of RenderDHTMLGrid are overridden with empty bodies or a
 * null result, and each style-class hook writes style="..." text built from a resolved
 * GridItemStyle. Before the inherited build runs, PreBuildAll sets the cached merged styles to
 * null at grid, band, column, add-new, group-by and pager level. ResolveStyle picks one style per
 * cell or column header by a fixed priority order, and ResolveStyleString adds grid-line and
 * hidden-column adjustments to it. Most hooks come in pairs: one writes through the inherited
 * writers, and one appends the same text to a caller-supplied StringBuilder.
 */
using Infragistics.WebUI.UltraWebGrid;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics;
using Infragistics.WebUI.Shared; 
using System.Text;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Keeps the inherited build sequence of RenderDHTMLGrid and replaces only the hooks below; it
	/// declares no fields of its own.
	/// </summary>
	internal class RenderDesignHTML : RenderDHTMLGrid
	{
		/// <summary>
		/// Passes the layout straight to the base renderer; no other state is set up here.
		/// </summary>
		public RenderDesignHTML(UltraGridLayout lo) : base(lo)
		{
		}


		#region CSS Rendering

        /// <summary>
		/// Starts the css classes output
		/// </summary>
		internal override void RenderCSSClasses()
		{
        }
		#endregion


		#region JavaScript rendering

		/// <summary>
		/// Overrides the base RenderGeneralJavaScript method
		/// </summary>
		/// <param name="page"></param>
		public override string RenderGeneralJavaScript(System.Web.UI.Page page)
		{
			// Returns null instead of script text, so callers get no general JavaScript from this
			// renderer.
			return null;
		}


		/// <summary>
		/// Overrides the base <see cref="RenderDHTMLGrid.RenderSpecificJavaScript"/> method.
		/// </summary>
		public override void RenderSpecificJavaScript()
		{
		}
		#endregion

		#region HTML rendering

		/// <summary>
		/// The reset must run before base.PreBuildAll, so whatever the base build reads afterwards
		/// starts from null merged styles rather than values left from an earlier render.
		/// </summary>
		protected override void PreBuildAll()
		{
			ResetMergedStyles();
			base.PreBuildAll ();
		}

		/// <summary>
		/// Sets to null the merged-style caches of the grid-level styles, of each band and each of
		/// its columns, of the add-new rows that are reported present, and of the add-new box,
		/// group-by box and pager.
		/// </summary>
		private void ResetMergedStyles()
		{
			lo.FooterStyleMerged = null;
			lo.GroupByRowStyleMerged = null;
			lo.HeaderStyleMerged = null;
			lo.RowAlternateStyleMerged = null;
			lo.RowExpAreaStyleMerged = null;
			lo.RowSelectorStyleMerged = null;
			lo.RowStyleMerged = null;
			lo.SelectedGroupByRowStyleMerged = null;
			lo.SelectedHeaderStyleMerged = null;
			lo.SelectedRowStyleMerged = null;
			lo.FixedCellStyleMerged = null;
			lo.FixedFooterStyleMerged = null;
			lo.FixedHeaderStyleMerged = null;
			// When Bands is null, the per-band and per-column reset is skipped, but the box, pager
			// and default add-new styles after the loop are still cleared.
			if (lo.Bands != null) 
			{
				for (int i = 0; i < lo.Bands.Count; i++)
				{
					lo.Bands[i].EditCellStyleMerged = null;
					lo.Bands[i].FooterStyleMerged = null;
					lo.Bands[i].GroupByRowStyleMerged = null;
					lo.Bands[i].HeaderStyleMerged = null;
					lo.Bands[i].RowAlternateStyleMerged = null;
					lo.Bands[i].RowExpAreaStyleMerged = null;
					lo.Bands[i].RowSelectorStyleMerged = null;
					lo.Bands[i].RowStyleMerged = null;
					lo.Bands[i].RowTemplateStyleMerged = null;
					lo.Bands[i].SelectedGroupByRowStyleMerged = null;
					lo.Bands[i].SelectedHeaderStyleMerged = null;
					lo.Bands[i].SelectedRowStyleMerged = null;
					lo.Bands[i].FixedCellStyleMerged = null;
					lo.Bands[i].FixedFooterStyleMerged = null;
					lo.Bands[i].FixedHeaderStyleMerged = null;
					// AddNewRow is touched only when the band reports HasAddNewRow, so bands
					// without an add-new row are left alone.
					if (lo.Bands[i].HasAddNewRow)
					{
						lo.Bands[i].AddNewRow.StyleMerged = null;
					}
					// Clears the cell, footer, header, selected-cell and selected-header caches
					// for every column in the current band.
					for (int j = 0; j < lo.Bands[i].Columns.Count; j++)
					{
						lo.Bands[i].Columns[j].CellStyleMerged = null;
						lo.Bands[i].Columns[j].FooterStyleMerged = null;
						lo.Bands[i].Columns[j].HeaderStyleMerged = null;
						lo.Bands[i].Columns[j].SelectedCellStyleMerged = null;
						lo.Bands[i].Columns[j].SelectedHeaderStyleMerged = null;
					}
				}
			}
			lo.AddNewBox.ButtonStyleMerged = null;
			lo.AddNewBox.StyleMerged = null;
			lo.GroupByBox.BandLabelStyleMerged = null;
			lo.GroupByBox.StyleMerged = null;
			lo.Pager.PagerStyleMerged = null;
			if (lo.HasAddNewRow)
			{
				lo.AddNewRowDefault.StyleMerged = null;
			}
		}


		/// <summary>
		/// Writes one Style attribute for the grid frame. Width and height fall back to fixed
		/// sizes. Every other property comes from FrameStyle when it is set there; otherwise it
		/// comes from the matching entry in the grid's Attributes.CssStyle, if that entry is
		/// present. Example: with no FrameStyle width, an empty FrameStyle font and a CssStyle
		/// font-size of 9pt, the output reads
		/// Style="overflow:hidden;table-layout:fixed;width:400px;...font-size:9pt;...
		/// </summary>
		internal override void RenderTableFrameStyle()
		{
			w(" Style=\"overflow:hidden;");
			w("table-layout:fixed;");
			// Left and top are written only for absolute positioning. When DesignTime is true,
			// position:absolute itself is left out, but the offsets are still written.
			if ( lo.Position == "absolute")
			{
				if (!DesignTime)
					w("position:absolute;");
				w("left:" + lo.Left + ";top:" + lo.Top + ";");
			}
			// An empty FrameStyle width becomes 400px.
			if ( lo.FrameStyle.Width == System.Web.UI.WebControls.Unit.Empty ) w("width:400px;");
			else writeStyle(lo.FrameStyle, "width");
			// Height becomes 250px both when it is empty and when its text is exactly 100%. Other
			// percentages, such as 50%, are passed through by writeStyle.
			if ( lo.FrameStyle.Height == System.Web.UI.WebControls.Unit.Empty || 
				 lo.FrameStyle.Height.ToString() == "100%" ) w("height:250px;");
			else writeStyle(lo.FrameStyle, "height");
			// With no font on FrameStyle, the family, size, weight, style and decoration entries
			// are copied one by one from the inline CSS; a font shorthand entry in CssStyle is not
			// read.
			if (lo.FrameStyle.IsFontEmpty())
			{
				if (lo.Grid.Attributes.CssStyle["font-family"] != null) 
					w(concat("font-family:", lo.Grid.Attributes.CssStyle["font-family"], ";"));
				if (lo.Grid.Attributes.CssStyle["font-size"] != null) 
					w(concat("font-size:", lo.Grid.Attributes.CssStyle["font-size"], ";"));
				if (lo.Grid.Attributes.CssStyle["font-weight"] != null) 
					w(concat("font-weight:", lo.Grid.Attributes.CssStyle["font-weight"], ";"));
				if (lo.Grid.Attributes.CssStyle["font-style"] != null) 
					w(concat("font-style:", lo.Grid.Attributes.CssStyle["font-style"], ";"));
				if (lo.Grid.Attributes.CssStyle["text-decoration"] != null) 
					w(concat("text-decoration:", lo.Grid.Attributes.CssStyle["text-decoration"], ";"));
			}
			else writeStyle(lo.FrameStyle, "font");
			
			if (lo.FrameStyle.BackColor.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["background-color"] != null) 
					w(concat("background-color:", lo.Grid.Attributes.CssStyle["background-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "background");

			if (lo.FrameStyle.BorderColor.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-color"] != null) 
					w(concat("border-color:", lo.Grid.Attributes.CssStyle["border-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-color");

			// Each side's border color falls back to CssStyle when FrameStyle has no border
			// details at all, or when that side's color is empty; otherwise that side is written
			// from FrameStyle.
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.ColorLeft.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-left-color"] != null) 
					w(concat("border-left-color:", lo.Grid.Attributes.CssStyle["border-left-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-left-color");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.ColorTop.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-top-color"] != null) 
					w(concat("border-top-color:", lo.Grid.Attributes.CssStyle["border-top-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-top-color");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.ColorRight.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-right-color"] != null) 
					w(concat("border-right-color:", lo.Grid.Attributes.CssStyle["border-right-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-right-color");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.ColorBottom.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-bottom-color"] != null) 
					w(concat("border-bottom-color:", lo.Grid.Attributes.CssStyle["border-bottom-color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-bottom-color");
			if (lo.FrameStyle.ForeColor.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["color"] != null) 
					w(concat("color:", lo.Grid.Attributes.CssStyle["color"], ";"));
			}
			else writeStyle(lo.FrameStyle, "color");

			if (lo.FrameStyle.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet) 
			{
				if (lo.Grid.Attributes.CssStyle["border-style"] != null) 
					w(concat("border-style:", lo.Grid.Attributes.CssStyle["border-style"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-style");
			if (lo.FrameStyle.BorderWidth.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-width"] != null) 
					w(concat("border-width:", lo.Grid.Attributes.CssStyle["border-width"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-width");

			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.WidthLeft.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-left-width"] != null) 
					w(concat("border-left-width:", lo.Grid.Attributes.CssStyle["border-left-width"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-left-width");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.WidthTop.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-top-width"] != null) 
					w(concat("border-top-width:", lo.Grid.Attributes.CssStyle["border-top-width"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-top-width");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.WidthRight.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-right-width"] != null) 
					w(concat("border-right-width:", lo.Grid.Attributes.CssStyle["border-right-width"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-right-width");
			if (!lo.FrameStyle.HasBorderDetails || lo.FrameStyle.BorderDetails.WidthBottom.IsEmpty) 
			{
				if (lo.Grid.Attributes.CssStyle["border-bottom-width"] != null) 
					w(concat("border-bottom-width:", lo.Grid.Attributes.CssStyle["border-bottom-width"], ";"));
			}
			else writeStyle(lo.FrameStyle, "border-bottom-width");

			// The per-side border shorthands are copied from CssStyle only when FrameStyle has no
			// border details; when details exist they are not written here.
			if (!lo.FrameStyle.HasBorderDetails) 
			{
				if (lo.Grid.Attributes.CssStyle["border-top"] != null) 
					w(concat("border-top:", lo.Grid.Attributes.CssStyle["border-top"], ";"));
				if (lo.Grid.Attributes.CssStyle["border-left"] != null) 
					w(concat("border-left:", lo.Grid.Attributes.CssStyle["border-left"], ";"));
				if (lo.Grid.Attributes.CssStyle["border-bottom"] != null) 
					w(concat("border-bottom:", lo.Grid.Attributes.CssStyle["border-bottom"], ";"));
				if (lo.Grid.Attributes.CssStyle["border-right"] != null) 
					w(concat("border-right:", lo.Grid.Attributes.CssStyle["border-right"], ";"));
			}
			// When FrameStyle has no margin, the margin shorthand and each side entry are copied
			// separately, so both the shorthand and the sides appear if CssStyle holds both.
			if (!lo.FrameStyle.HasMargin) 
			{
				if (lo.Grid.Attributes.CssStyle["margin"] != null) 
					w(concat("margin:", lo.Grid.Attributes.CssStyle["margin"], ";"));
				if (lo.Grid.Attributes.CssStyle["margin-top"] != null) 
					w(concat("margin-top:", lo.Grid.Attributes.CssStyle["margin-top"], ";"));
				if (lo.Grid.Attributes.CssStyle["margin-left"] != null) 
					w(concat("margin-left:", lo.Grid.Attributes.CssStyle["margin-left"], ";"));
				if (lo.Grid.Attributes.CssStyle["margin-bottom"] != null) 
					w(concat("margin-bottom:", lo.Grid.Attributes.CssStyle["margin-bottom"], ";"));
				if (lo.Grid.Attributes.CssStyle["margin-right"] != null) 
					w(concat("margin-right:", lo.Grid.Attributes.CssStyle["margin-right"], ";"));
			}
			else writeStyle(lo.FrameStyle, "margin");
			if (!lo.FrameStyle.HasPadding) 
			{
				if (lo.Grid.Attributes.CssStyle["padding"] != null) 
					w(concat("padding:", lo.Grid.Attributes.CssStyle["padding"], ";"));
				if (lo.Grid.Attributes.CssStyle["padding-top"] != null) 
					w(concat("padding-top:", lo.Grid.Attributes.CssStyle["padding-top"], ";"));
				if (lo.Grid.Attributes.CssStyle["padding-left"] != null) 
					w(concat("padding-left:", lo.Grid.Attributes.CssStyle["padding-left"], ";"));
				if (lo.Grid.Attributes.CssStyle["padding-bottom"] != null) 
					w(concat("padding-bottom:", lo.Grid.Attributes.CssStyle["padding-bottom"], ";"));
				if (lo.Grid.Attributes.CssStyle["padding-right"] != null) 
					w(concat("padding-right:", lo.Grid.Attributes.CssStyle["padding-right"], ";"));
			}
			else writeStyle(lo.FrameStyle, "padding");
			if ( lo.FrameStyle.Cursor == Infragistics.WebUI.Shared.Cursors.NotSet ) 
			{
				if (lo.Grid.Attributes.CssStyle["cursor"] != null) 
					w(concat("cursor:", lo.Grid.Attributes.CssStyle["cursor"], ";"));
			}
			else 
				writeStyle( lo.FrameStyle, "cursor");
			// An empty BackgroundImage string counts as unset.
			if (lo.FrameStyle.BackgroundImage.Length == 0) 
			{
				if (lo.Grid.Attributes.CssStyle["background-image"] != null) 
					w(concat("background-image:", lo.Grid.Attributes.CssStyle["background-image"], ";"));
			}
			else writeStyle(lo.FrameStyle, "background-image");
			writeStyle(lo.FrameStyle, "");
			// Closes the quote opened at the start. Each CssStyle fallback branch above ends its
			// declaration with a semicolon, so entries stay separated inside this single quoted
			// value.
			w("\"");
		}

		/// <summary>
		/// Left empty, so this renderer produces no row edit template markup.
		/// </summary>
		internal override void RenderRowEditTemplates()
		{
		}

		/// <summary>
		/// Uses the grid-level merged header style as it stands, with no band or column override.
		/// </summary>
		internal override void RenderColumnNonSelHeaderStyleClass()
		{
			GridItemStyle style = lo.HeaderStyleMerged;
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		/// <summary>
		/// StringBuilder counterpart of the method above; it produces the same attribute text.
		/// </summary>
		internal override void RenderColumnNonSelHeaderStyleClass(StringBuilder res)
		{
			GridItemStyle style = lo.HeaderStyleMerged;
			res.Append(" style=\"");
            res.Append(writeStyles(style, ""));
			res.Append("\"");
		}

		/// <summary>
		/// Renders the non-selected header band style
		/// </summary>
		internal override void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band)
		{
			// A new GridItemStyle is filled by CopyFrom from the band's merged header style, so
			// writeStyles works on a separate instance rather than on the band's cached object.
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			style.CopyFrom(band.HeaderStyleMerged);
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		/// <summary>
		/// Renders the non-selected header band style
		/// </summary>
		internal override void RenderColumnNonSelHeaderBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			style.CopyFrom(band.HeaderStyleMerged);
			res.Append(" style=\"");
            res.Append(writeStyles(style, ""));
			res.Append("\"");
		}

		/// <summary>
		/// Writes only the background of the grid-level header style, followed by a zero border
		/// width and centered text, not the full header style.
		/// </summary>
		internal override void RenderRowExpAreaStyleClass()
		{
			w(" style=\"");
			GridItemStyle style = lo.HeaderStyleMerged;
			writeStyle(style, "background");
			wl("border-width:0px;");
			wl("text-align:center;");
			w("\"");
		}

		internal override void RenderRowExpAreaStyleClass(StringBuilder res)
		{
			res.Append(" style=\"");
			GridItemStyle style = lo.HeaderStyleMerged;
			writeStyle(res, style, "background");
			res.Append("border-width:0px;");
			res.Append("text-align:center;");
			res.Append("\"");
		}

		/// <summary>
		/// Render the specified style to the <see cref="StringBuilder"/>.
		/// </summary>
		/// <param name="res">The StringBuilder to hold the rendered elements.</param>
		/// <param name="band">The band which style to use for rendering the row expansion area</param>
		internal override void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			// don't generate since resolved style is empty 
			// to leave the style to be inherited from other place
			if (band.RowExpAreaStyleMerged.IsEmpty())
				return;

			// Unlike the overloads above, this one reads the band's own RowExpAreaStyleMerged
			// rather than the grid-level header style.
			res.Append(" style=\"");
			GridItemStyle style = band.RowExpAreaStyleMerged;
			writeStyle(res, style, "background");
			res.Append("border-width:0px;");
			res.Append("text-align:center;");
			res.Append("\"");
		}


		/// <summary>
		/// The row selector style comes from ResolveRowLabelStyle, which falls back to the
		/// grid-level selector style with centered text.
		/// </summary>
		internal override void RenderRowLabelStyleClass(UltraGridRow row)
		{
			GridItemStyle style = ResolveRowLabelStyle(row);
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		/// <summary>
		/// Empty, so nothing is placed before the header text in this renderer.
		/// </summary>
		internal override void RenderColumnHeaderBeforeText(UltraGridColumn column)
		{
		}

		internal override void RenderColumnHeaderBeforeText(StringBuilder res, UltraGridColumn column)
		{
		}

		/// <summary>
		/// The footer style is resolved per column through ResolveColumnFooterStyle, so column and
		/// band overrides apply here.
		/// </summary>
		internal override void RenderColumnFooterStyleClass(UltraGridColumn column)
		{
			GridItemStyle style = ResolveColumnFooterStyle(column);
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		/// <summary>
		/// Grid-level footer style only, with no band or column override.
		/// </summary>
		internal override void RenderColumnNonSelFooterStyleClass()
		{
			GridItemStyle style = lo.FooterStyleMerged;
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		internal override void RenderColumnNonSelFooterStyleClass(StringBuilder res)
		{
			GridItemStyle style = lo.FooterStyleMerged;
			res.Append(" style=\"");
            res.Append(writeStyles(style, ""));
			res.Append("\"");
		}

		/// <summary>
		/// Renders the non-selected footer band style
		/// </summary>
		/// <param name="band">The band which style to use for rendering the non-selected footer style</param>
		internal override void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band)
		{
			// Same copy-then-write pattern as the header band overload, using the band's merged
			// footer style.
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			style.CopyFrom(band.FooterStyleMerged);
			w(" style=\"");
			w(writeStyles(style, ""));
			w("\"");
		}

		/// <summary>
		/// Renders the non-selected footer band style
		/// </summary>
		/// <param name="res">The StringBuilder to hold the rendered elements</param>
		/// <param name="band">The band which style to use for rendering the non-selected footer style</param>
		internal override void RenderColumnNonSelFooterBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			style.CopyFrom(band.FooterStyleMerged);
			res.Append(" style=\"");
            res.Append(writeStyles(style, ""));
			res.Append("\"");
		}

		/// <summary>
		/// Picks one source style per object, taking the first match, and copies it into a new
		/// GridItemStyle. For a cell, the order is: selected styles, add-new row styles, explicit
		/// cell/row/column cell styles, fixed-cell styles, the band's alternate and row styles,
		/// then the grid defaults. For a column, the order is: selected header styles, fixed header
		/// styles, then column, band and grid header styles.
		/// </summary>
		internal override GridItemStyle ResolveStyle(object obj)
		{
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			if (obj is UltraGridCell)
			{
				UltraGridCell cell = (UltraGridCell) obj;
				// Any one of the three selection lists is enough. Example: a cell in an unselected
				// row whose column is selected still takes the selected branch.
				if (lo.SelectedCells.Contains(cell) ||
					lo.SelectedRows.Contains(cell.Row) ||
					lo.SelectedColumns.Contains(cell.Column))
				{
					if (cell.Column.HasSelectedCellStyle)
					{
						style.CopyFrom(cell.Column.SelectedCellStyleMerged);
					}
					else if (cell.Column.Band.HasSelectedRowStyle)
					{
						style.CopyFrom(cell.Column.Band.SelectedRowStyleMerged);
					}
					else
					{
						style.CopyFrom(lo.SelectedRowStyleMerged);
					}
				}
				else
				{
					if (cell.Row.IsAddNewRow && 
                        (lo.AddNewRowDefault.HasStyle || cell.Band.AddNewRow.HasStyle)
						)
					{
						// When both the default and the band add-new styles exist, both are
						// copied, and the band's style is copied second.
						if (lo.AddNewRowDefault.HasStyle)
							style.CopyFrom(lo.AddNewRowDefault.StyleMerged);
						if (cell.Band.AddNewRow.HasStyle)
							style.CopyFrom(cell.Band.AddNewRow.StyleMerged);
					}
					else if (cell.HasStyle || cell.Row.HasStyle || cell.Column.HasCellStyle)
					{
						style.CopyFrom(cell.StyleMerged);
					}
					else if (cell.Column.Header.IsFixed && cell.Row.Band.HasFixedCellStyle)
					{
						style.CopyFrom(cell.Row.Band.FixedCellStyleMerged);
					}
					else if (cell.Column.Header.IsFixed && lo.HasFixedCellStyleDefault)
					{
						style.CopyFrom(lo.FixedCellStyleMerged);
					}
					else if (cell.Row.Band.HasRowAlternateStyle && cell.Row.IsAlternate())
					{
						style.CopyFrom(cell.Row.Band.RowAlternateStyleMerged);
					}
					else if (cell.Row.Band.HasRowStyle)
					{
						// The band RowStyle is checked before the grid-level alternate style.
						// Example: with a band RowStyle and a grid RowAlternateStyle both set,
						// every row of that band, alternate or not, gets the band RowStyle.
						style.CopyFrom(cell.Row.Band.RowStyleMerged);
					}
					else if (lo.HasRowAlternateStyleDefault && cell.Row.IsAlternate())
					{
						style.CopyFrom(lo.RowAlternateStyleMerged);
					}
					else
					{
						style.CopyFrom(lo.RowStyleMerged);
					}
				}
			}
			else if (obj is UltraGridColumn)
			{
				UltraGridColumn col = (UltraGridColumn)obj;
				if (lo.SelectedColumns.Contains(col))
				{
					if (col.HasSelectedCellStyle)
					{
						style.CopyFrom(col.SelectedHeaderStyleMerged);
					}
					else if (col.Band.HasSelectedHeaderStyle)
					{
						style.CopyFrom(col.Band.SelectedHeaderStyleMerged);
					}
					else
					{
						style.CopyFrom(lo.SelectedHeaderStyleMerged);
					}
				}
				else if (col.Header.IsFixed && col.Band.HasFixedHeaderStyle)
				{
					style.CopyFrom(col.Band.FixedHeaderStyleMerged);
				}
				else if (col.Header.IsFixed && lo.HasFixedHeaderStyleDefault)
				{
					style.CopyFrom(lo.FixedHeaderStyleMerged);
				}
				else if (col.HasHeaderStyle)
				{
					style.CopyFrom(col.HeaderStyleMerged);
				}
				else if (col.Band.HasHeaderStyle)
				{
					style.CopyFrom(col.Band.HeaderStyleMerged);
				}
				else
				{
					style.CopyFrom(lo.HeaderStyleMerged);
				}
			}
			else
			{
				// Any object other than a cell or a column yields null rather than a style.
				return null;
			}
			return style;
		}

		/// <summary>
		/// Returns an empty string when the resolved style is empty. Otherwise it returns a
		/// single-quoted style attribute: the resolved declarations, then, for cells, zero border
		/// widths that match the band's resolved grid lines, and display:none for hidden columns
		/// that are not ServerOnly.
		/// </summary>
		internal override string ResolveStyleString(object obj)
		{
			string style = "";
			GridItemStyle gridItemStyle = ResolveStyle(obj);
			if (!gridItemStyle.IsEmpty())
			{
				style = " style='";
				style += writeStyles(gridItemStyle, "");
				if (obj is UltraGridCell)
				{
					UltraGridCell cell = (UltraGridCell) obj;
					string sAux = "";
					// Example: Horizontal grid lines zero only the left and right widths, which
					// keeps the top and bottom lines. Any value other than None, Horizontal or
					// Vertical adds nothing.
					switch (cell.Band.GridLinesResolved)
					{
						case UltraGridLines.None:
							sAux = "border-left-width:0px;border-top-width:0px;border-right-width:0px;" +
								   "border-bottom-width:0px;";
							break;
						case UltraGridLines.Horizontal:
							sAux = "border-left-width:0px;border-right-width:0px;";
							break;
						case UltraGridLines.Vertical:
							sAux = "border-top-width:0px;border-bottom-width:0px;";
							break;
					}
					style += sAux;
					// A hidden column that is ServerOnly gets no display:none here.
					if ((cell.Column.Hidden) && (!cell.Column.ServerOnly))
					{ 
						style += "display:none;";
					}
				}
				else if (obj is UltraGridColumn)
				{
					UltraGridColumn column = (UltraGridColumn) obj;
					if ((column.Hidden) && (!column.ServerOnly))
					{ 
						style += "display:none;";
					}
				}
				style += "'";
			}
			return style;
		}

		/// <summary>
		/// Same shape as ResolveStyleString, applied to a column footer: an empty string for an
		/// empty style, otherwise a quoted attribute with display:none added when the column is
		/// hidden and not ServerOnly.
		/// </summary>
		internal override string ResolveColumnFooterStyleString(UltraGridColumn column)
		{
			string sAux = string.Empty;
			GridItemStyle style = ResolveColumnFooterStyle(column);
			if (!style.IsEmpty())
			{
				sAux = " style='";
				sAux += writeStyles(style, "");
				if ((column.Hidden) && (!column.ServerOnly))
				{ 
					sAux += "display:none;";
				}
				sAux += "'";
			}
			return sAux;
		}
		#region GroupBy

		/// <summary>
		/// Group-by box column items reuse the grid-level merged header style.
		/// </summary>
		internal override void RenderGroupByBoxItemColumnStyleClass()
		{
			GridItemStyle colstyle = lo.HeaderStyleMerged;
			w(" style='");
			w(writeStyles(lo.HeaderStyleMerged, ""));
			w("'");
		}

		/// <summary>
		/// Band labels in the group-by box use the box's own merged band label style.
		/// </summary>
		internal override void RenderGroupByBoxBandLabelStyleClass()
		{
			GridItemStyle bandstyle = lo.GroupByBox.BandLabelStyleMerged;
			w(" style='");
			w(writeStyles(lo.GroupByBox.BandLabelStyleMerged, ""));
			w("'");
		}

		#endregion GroupBy

		#region AddNew

		/// <summary>
		/// Add-new box items take the box's merged button style.
		/// </summary>
		internal override void RenderAddNewBoxItemBandStyleClass()
		{
			w(" style='");
			w(writeStyles(lo.AddNewBox.ButtonStyleMerged, ""));
			w("'");
		}

		#endregion AddNew

		/// <summary>
		/// Adds a width attribute after the base pre-area output, using the text of the column's
		/// resolved width.
		/// </summary>
		internal override void RenderColumnHeaderPreArea(UltraGridColumn column)
		{
			base.RenderColumnHeaderPreArea(column);
			w(" width='" + column.WidthResolved.ToString() + "'");
		}

		/// <summary>
		/// Builds a button that fills its cell, with its value taken from cell.GetText(). The
		/// column's CellButtonStyle is appended after the fixed size only when HasCellButtonStyle
		/// is true.
		/// </summary>
		internal override string RenderCellButton(UltraGridCell cell)
		{
			return "<input type=button" +
                " style='width:100%;height:100%;" +
                (cell.Column.HasCellButtonStyle ? 
                writeStyles(cell.Column.CellButtonStyle, "") : "") +
                "' value='" + cell.GetText() + "'>";
		}

		/// <summary>
		/// The checkbox is disabled when the column is not editable, and its checked state comes
		/// from cellValue rather than from the cell. It also takes its inline style from
		/// CellButtonStyle.
		/// </summary>
		internal override string RenderCellCheckbox(UltraGridCell cell, bool cellValue)
		{
			return "<input type='checkbox'" + 
                (cell.Column.IsEditable() ? "" : " disabled") + 
                (cellValue ? " checked" : "") +
				"" +
				(cell.Column.HasCellButtonStyle ? 
                 " style='" + writeStyles(cell.Column.CellButtonStyle, "") + "'" : "") + ">";
		}

		/// <summary>
		/// Empty, so no trailing JavaScript is produced.
		/// </summary>
		internal override void RenderPostJavaScript()
		{
		}

		#region CommonStyles

		/// <summary>
		/// Footer priority is: the column footer style, then the band footer style when the band
		/// has either a footer or a header style, then the grid-level footer. A column whose Band
		/// is null goes straight to the grid level.
		/// </summary>
		internal override GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column)
		{
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			if (column.Band != null && column.HasFooterStyle)
			{
				style.CopyFrom(column.FooterStyleMerged);
			}
			else if (column.Band != null && (
				column.Band.HasFooterStyle || column.Band.HasHeaderStyle))
			{
				style.CopyFrom(column.Band.FooterStyleMerged);
			}
			else
			{
				style.CopyFrom(lo.FooterStyleMerged);
			}
			return style;
		}

		/// <summary>
		/// Row selector priority is: the row's own style, then the band's style when the band has a
		/// selector or header style, then the grid level. Only the grid-level fallback forces
		/// HorizontalAlign.Center, and a null row goes straight there.
		/// </summary>
		internal override GridItemStyle ResolveRowLabelStyle(UltraGridRow row)
		{
			GridItemStyle style = new GridItemStyle(
				lo.Grid);
			if (row != null)
			{
				if (row.HasRowSelectorStyle)
				{
					style.CopyFrom(row.RowSelectorStyleMerged);
					return style;
				}
				else if (row.Band != null && (
					row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle))
				{
					style.CopyFrom(row.Band.RowSelectorStyleMerged);
					return style;
				}
			}
            style.CopyFrom(lo.RowSelectorStyleMerged);
			style.HorizontalAlign = HorizontalAlign.Center;
			return style;
		}

		#endregion CommonStyles

		/// <summary>
		/// Pure pass-through to the base implementation.
		/// </summary>
		internal override void RenderRowLabel(UltraGridRow row)
		{
			base.RenderRowLabel (row);
		}

		/// <summary>
		/// Pure pass-through to the base implementation; header rendering is not changed by this
		/// renderer.
		/// </summary>
		internal override void RenderColumnsHeaders(RowsCollection rows)
		{
			base.RenderColumnsHeaders (rows);
		}

        #endregion
    }
}
