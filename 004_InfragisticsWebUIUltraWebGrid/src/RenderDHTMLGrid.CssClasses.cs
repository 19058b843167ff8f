/*
 * Writes the grid's embedded CSS style block, one rule per styled element, so that rows, headers,
 * footers, fixed columns, group-by rows and per-column extras take their looks from class names
 * instead of inline attributes. RenderCSSClasses walks the bands and their columns and writes
 * band- and column-specific classes as it goes. It collects flags along the way that decide which
 * grid-level default classes are written once after the loop. It then adds hand-built rules for
 * the activation object, fixed headers and some browsers. RenderRowCellCSSClasses recurses through
 * rows for per-row selector styles, and the short RenderCSSClass overloads forward to the full
 * four-argument form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Text;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
    internal partial class RenderDHTMLGrid : GridRendererBase
    {
		/// <summary>
		/// Writes the complete style block for the grid, or nothing at all when the request is an
		/// XmlHttpRequest or the first band has no columns. Because both checks run before the
		/// opening tag, the block is never left half open.
		/// </summary>
		internal override void RenderCSSClasses() 
		{
			if(this.lo.Grid.IsXmlHttpRequest) return;
			
			// do not bother if there are no columns
			if(this.lo.Grid.Bands.Count == 0 || this.lo.Grid.Bands[0].Columns == null || this.lo.Grid.Bands[0].Columns.Count == 0)
				return;

			// getting additional styles
			this.wl(newLine);
			// Everything written between here and the closing tag at the end of the method lands
			// inside this one style element, so every later call must come after it.
			this.iwl("<style type=\"text/css\">");
			// Providing a more generic way to style the add new box button
			if (this.lo.HasAddNewBox && this.addNewIncl)
			{
				// The add-new button class is written only when the grid has an add-new box and
				// the addNewIncl flag is set.
				this.RenderCSSClass(this.lo.AddNewBox.ButtonStyleMerged, this.addNewBoxButtonClassStr);
			}

			// resolving styles	
			bool allowUpdateIncluded = false;
			// Each of the four flags below starts from the grid-wide default. Bands and columns
			// that lack their own style can later switch a flag on, so the matching grid-level
			// class is written only once, after the band loop.
			if(this.lo.AllowUpdateDefault == AllowUpdate.Yes)
				allowUpdateIncluded = true;

			bool colHeadersVisibleIncluded = false;
			if(this.lo.ColHeadersVisibleDefault != ShowMarginInfo.No)
				colHeadersVisibleIncluded = true;

			bool colFootersVisibleIncluded = false;
			if(this.lo.ColFootersVisibleDefault == ShowMarginInfo.Yes)
				colFootersVisibleIncluded = true;

			bool rowSelectorsIncluded = false;
			if(this.lo.RowSelectorsDefault != RowSelectors.No)
				rowSelectorsIncluded = true;

            // Set once any band has at least one fixed column; it then triggers the grid-level
            // fixed-cell, fixed-header and fixed-footer classes after the loop.
            bool fixedExists = false;

			// Formula error classes for columns and footers are considered only when the grid has
			// a calc reference.
			bool calcFound = this.lo.HasCalcReference;
            #region Render Bands


            // In flat view only band 0 is styled; otherwise every band is. For example, three
            // bands in hierarchical view give i = 0, 1, 2, while flat view gives only i = 0.
            for (int bandOrdinal = this.lo.ViewType == ViewType.Flat ? 1 : this.lo.Bands.Count, i = 0; i < bandOrdinal; i++)
            {
              // i_str prefixes every band-specific class name below, so band 1's header class is
              // "1" + DASH + headerClassStr.
              UltraGridBand band = this.lo.Bands[i];
                string i_str = i.ToString();
                
                GridItemStyle rowsStyle = band.RowStyleMerged;

                GridItemStyle altRowsStyle = band.RowAlternateStyleMerged;

                GridItemStyle selRowsStyle = band.SelectedRowStyleMerged;

                // styleRow collects extra border declarations taken from the band's resolved grid
                // lines. It is appended to the row, alternate-row and fixed-cell classes, and its
                // length also gates the grid-default fallbacks further down.
                StringBuilder styleRow = new StringBuilder();
              // NotSet leaves styleRow empty. None zeroes all four border widths, Horizontal
              // zeroes only left and right, and Vertical zeroes only top and bottom. Both adds
              // nothing but a newline, and in compact rendering it stays empty.
              if (band.GridLinesResolved != UltraGridLines.NotSet)
              {
                switch (band.GridLinesResolved)
                {
                  case UltraGridLines.None:
                    {
                      // no borders for normal row select postback
                      styleRow.Append(" border-left-width:0px;");
                      // Compact rendering drops the newlines between declarations. With Horizontal
                      // and no compact rendering, styleRow becomes " border-left-width:0px;\n
                      // border-right-width:0px;\n".
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n ");
                      styleRow.Append("border-top-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n ");
                      styleRow.Append("border-right-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n ");
                      styleRow.Append("border-bottom-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n");
                      break;
                    }
                  case UltraGridLines.Horizontal:
                    {
                      // no borders for normal row select postback
                      styleRow.Append(" border-left-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n ");
                      styleRow.Append("border-right-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n");
                      break;
                    }
                  case UltraGridLines.Vertical:
                    {
                      // no borders for normal row select postback
                      styleRow.Append(" border-top-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n ");
                      styleRow.Append("border-bottom-width:0px;");
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n");
                      break;
                    }
                  case UltraGridLines.Both:
                    {
                      styleRow.Append(this.lo.CompactRendering ? "" : "\n");
                      break;
                    }
                }
              }
              // Only RenderItemCSSClass is guarded by i == 0. The band row-style checks that
              // follow run for every band.
              if (i == 0) // for the rowsStyle all bands have the same set, so I will render it just once
                this.RenderItemCSSClass();
                // A band with its own row style gets a band class. Otherwise the grid row style is
                // reused under the band class name, but only when it is non-empty and the grid
                // lines added border rules. With OptSelectRow, the selector pattern also matches
                // TD cells inside rows of that class.
                if (band.HasRowStyle)
                    this.RenderCSSClass(rowsStyle, i_str + GridRendererBase.DASH + itemClassStr, styleRow.ToString(), band.OptSelectRow ? "TR.{0} TD, .{0}" : null);
                else if(!this.lo.RowStyleMerged.IsEmpty(true) && styleRow.Length != 0)
                    this.RenderCSSClass(this.lo.RowStyleMerged, i_str + GridRendererBase.DASH + itemClassStr, styleRow.ToString(), this.lo.OptSelectRow ? "TR.{0} TD, .{0}" : null);

              if (i == 0) // for the rowsStyle all bands have the same set, so I will render it just once
                this.RenderAlternativeItemCSSClass();
              // Follows the same pattern as the normal row class: the band's own alternate style
              // wins. The grid default is reused only when it exists and styleRow is non-empty.
              if (band.HasRowAlternateStyle)
                  this.RenderCSSClass(altRowsStyle, i_str + GridRendererBase.DASH + altItemClassStr, styleRow.ToString(), band.OptSelectRow ? "TR.{0} TD, .{0}" : null);
              else if (this.lo.HasRowAlternateStyleDefault && styleRow.Length != 0)
                  this.RenderCSSClass(this.lo.RowAlternateStyleMerged, i_str + GridRendererBase.DASH + altItemClassStr, styleRow.ToString(), this.lo.OptSelectRow ? "TR.{0} TD, .{0}" : null);

              if (i == 0) // for the rowsStyle all bands have the same set, so I will render it just once
                this.RenderSelectedItemCSSClass();

              #region Band RowSelectorStyle
              // The row-selector rule must reach the selector cell inside normal, alternate and
              // selected rows. Each of these three row class names is band-specific only when the
              // band defines that row style, and otherwise falls back to the grid-level name.
              // Example: grid "G", band 1 with a row style but no alternate style gives name
              // "G"+DASH+"1"+DASH+itemClassStr and altName "G"+DASH+altItemClassStr.
              if (band.HasRowSelectorStyle || band.HasHeaderStyle )
              {
                string name;
                if (band.HasRowStyle)
                  name = this.lo.Name + GridRendererBase.DASH + i_str + GridRendererBase.DASH + itemClassStr;
                else
                  name = this.lo.Name + GridRendererBase.DASH + itemClassStr;

                string altName;
                if (band.HasRowAlternateStyle)
                  altName = this.lo.Name + GridRendererBase.DASH + i_str + GridRendererBase.DASH + altItemClassStr;
                else
                  altName = this.lo.Name + GridRendererBase.DASH + altItemClassStr;


                string selName;
                if (band.HasSelectedRowStyle)
                  selName = this.lo.Name + GridRendererBase.DASH + i_str + GridRendererBase.DASH + selectedItemClassStr;
                else
                  selName = this.lo.Name + GridRendererBase.DASH + selectedItemClassStr;

                this.RenderCSSClass(band.RowSelectorStyleMerged, i_str + GridRendererBase.DASH + rowLabelClassStr, "text-align:center;",
                  band.OptSelectRow ? ("TR."+name+" TD.{0}, TR."+ altName + " TD.{0}, TR."+ selName + " TD.{0}, .{0}") : null );
              }
              else if (band.RowSelectors == RowSelectors.Yes)
              {
                rowSelectorsIncluded = true;
              }
              #endregion Band RowSelectorStyle

              #region Band HeaderStyle
              if (band.HasHeaderStyle)
              {
                // renderNoBold is set on the merged header style before it is passed to
                // RenderCSSClass, so it is in place when that style is written.
                band.HeaderStyleMerged.renderNoBold = true;
                this.RenderCSSClass(band.HeaderStyleMerged, i_str + GridRendererBase.DASH + headerClassStr);
              }
              else if (band.ColHeadersVisible != ShowMarginInfo.No)
                colHeadersVisibleIncluded = true;
              #endregion Band HeaderStyle

              #region Band FooterStyle
              // The footer class is also written whenever the band has its own header style, even
              // without a footer style.
              if (band.HasFooterStyle || band.HasHeaderStyle)
                {
                    this.RenderCSSClass(band.FooterStyleMerged, i_str + GridRendererBase.DASH + footerClassStr);
                }
              else if (band.ColFootersVisible == ShowMarginInfo.Yes)
                colFootersVisibleIncluded = true;
              #endregion Band FooterStyle

              #region Band EditCellStyle
              // A band that allows updates but has no edit-cell style makes the grid-level
              // edit-cell class required.
              if (band.HasEditCellStyle)
                this.RenderCSSClass(band.EditCellStyleMerged, i_str + GridRendererBase.DASH + editCellClassStr);
              else if (band.AllowUpdate == AllowUpdate.Yes)
                allowUpdateIncluded = true;
              #endregion Band EditCellStyle

              #region Band SelectedEditCellStyle
              if (band.HasSelectedRowStyle)
              {
                string name;
                if (band.HasSelectedRowStyle)
                  name = this.lo.Name + GridRendererBase.DASH + i_str + GridRendererBase.DASH + selectedItemClassStr;
                else
                  name = this.lo.Name + GridRendererBase.DASH + selectedItemClassStr;

                // The band's unmerged SelectedRowStyle is written here, unlike the merged styles
                // used for the other row classes.
                this.RenderCSSClass(band.SelectedRowStyle, i_str + GridRendererBase.DASH + selectedItemClassStr, "",
                  band.OptSelectRow ? ("TR." + name + " TD, ." + name) : null);
              }              
              #endregion Band SelectedEditCellStyle

              #region Band SelectedHeaderStyle
              if (band.HasSelectedHeaderStyle)
              {
                band.SelectedHeaderStyle.renderNoBold = true;
                this.RenderCSSClass(band.SelectedHeaderStyle, i_str + GridRendererBase.DASH + selectedHeaderClassStr);
              }
              #endregion Band SelectedHeaderStyle

              #region Color Multiline Expansion Area & Band specific cases 
              // The grid-wide expansion-area class is written once, on the first band; the
              // band-specific one is written for every band.
              if (i == 0)
                this.RenderExpAreaCSSClass();
              this.RenderExpAreaBandCSSClass(band);
              #endregion Color Multiline Expansion Area

              #region OutlookGroupBy
              // Grid-level group-by row, band label and selected group-by classes are written
              // once, and only in OutlookGroupBy view. Band overrides follow for each band that
              // defines them.
              if (i == 0 && (this.lo.ViewType == ViewType.OutlookGroupBy))
              {
                this.RenderCSSClass(this.lo.GroupByRowStyleMerged, groupByRowClassStr);
                this.RenderCSSClass(this.lo.GroupByBox.BandLabelStyleMerged, groupByBoxBandLabelClassStr);
                this.RenderCSSClass(this.lo.SelectedGroupByRowStyleMerged, selectedGroupByRowClassStr);
              }
              if (this.lo.ViewType == ViewType.OutlookGroupBy)
              {
                if (band.HasGroupByRowStyle)
                {
                    this.RenderCSSClass(band.GroupByRowStyleMerged, i_str + GridRendererBase.DASH + groupByRowClassStr);
                }

                if (band.HasSelectedGroupByRowStyle)
                {
                    this.RenderCSSClass(band.SelectedGroupByRowStyle, i_str + GridRendererBase.DASH + selectedGroupByRowClassStr);
                }
              }
              #endregion OutlookGroupBy

              #region Band Columns

              // Becomes true when any column header in this band is fixed; it decides whether the
              // band's fixed-cell classes are written.
              bool fixedColumns = false;
              for (int columnOrdinal = band.Columns.Count, j = 0; j < columnOrdinal; j++)
              {
                UltraGridColumn column = band.Columns[j];
                string j_str = j.ToString();

                
                 // doing some resolving for already calculated styles
                if (column.HasHeaderStyle )
                  column.HeaderStyle.renderNoBold = true;

                // An updatable column alone is enough to require the grid-level edit-cell class.
                if (column.AllowUpdate == AllowUpdate.Yes)
                  allowUpdateIncluded = true;

                // Value-list classes put the band and column numbers after the class string:
                // valueListClassStr-i-j. Lists with no items get no class.
                if (column.HasValueList && column.ValueList.HasStyle && column.ValueList.ValueListItems.Count > 0)
                    this.RenderCSSClass(column.ValueList.Style, valueListClassStr + GridRendererBase.DASH + i_str + GridRendererBase.DASH + j_str);

                // A cell-button style is written only for Button-type columns, so a style set on
                // other column types is ignored.
                if (column.HasCellButtonStyle && column.Type == ColumnType.Button)
                {
                  this.RenderCSSClass(column.CellButtonStyle, i_str  + GridRendererBase.DASH + j_str + GridRendererBase.DASH +cellButtonClassStr);
                }

                if (column.HasSelectedCellStyle)
                    this.RenderCSSClass(column.SelectedCellStyle, i_str + GridRendererBase.DASH + j_str + GridRendererBase.DASH + selectedColumnItemClassStr);
                if (column.HasSelectedHeaderStyle)
                {
                  column.SelectedHeaderStyle.renderNoBold = true;
                  this.RenderCSSClass(column.SelectedHeaderStyle, i_str + GridRendererBase.DASH + j_str + GridRendererBase.DASH + selectedColumnHeaderClassStr);
                }

                // Formula error classes are written only when the column or footer actually has an
                // active formula, and only if the grid has a calc reference.
                if (calcFound )
                {
                    if (column.HasFormulaErrorStyle && column.FormulaHolder.HasActiveFormula)
                        this.RenderCSSClass(column.FormulaErrorStyleMerged, i_str + GridRendererBase.DASH + j_str + GridRendererBase.DASH + calcErrorClassStr);
                    
                    if( column.HasFooter )
                    {
                      ColumnFooter footer = column.Footer;
                        if( footer.HasFormulaErrorStyle && footer.HasCalcReference && footer.FormulaHolder.HasActiveFormula)
                            this.RenderCSSClass(footer.FormulaErrorStyleMerged, i_str + GridRendererBase.DASH + j_str + GridRendererBase.DASH + footerErrorClassStr);
                    }

                }
                fixedColumns |= column.Header.IsFixed;
              }

              #region band fixed cells

              // For each fixed part, the band's own style wins. Otherwise the grid default is
              // reused under the band name, but only when styleRow is non-empty. Fixed cells get
              // the same three-row selector pattern as row selectors. Fixed headers and footers
              // get no pattern but do receive styleRow.
              if (fixedColumns)
              {
                if (this.lo.Bands[i].HasFixedCellStyle)
                {
                    this.RenderCSSClass(this.lo.Bands[i].FixedCellStyleMerged, i.ToString() + GridRendererBase.DASH + fixedCellClassStr, styleRow.ToString(),
                      this.lo.OptSelectRow ? ("TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + itemClassStr +" TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + altItemClassStr + " TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + selectedItemClassStr+" TD.{0}, .{0}") : null);

                }
                else if( this.lo.HasFixedCellStyleDefault && styleRow.Length != 0)
                {
                    this.RenderCSSClass(this.lo.FixedCellStyleMerged, i.ToString() + GridRendererBase.DASH + fixedCellClassStr, styleRow.ToString(),
                      this.lo.OptSelectRow ? ("TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + itemClassStr +" TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + altItemClassStr + " TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + i.ToString() + GridRendererBase.DASH + selectedItemClassStr + " TD.{0}, .{0}") : null);
                }

                if (this.lo.Bands[i].HasFixedHeaderStyle)
                {
                    this.RenderCSSClass(this.lo.Bands[i].FixedHeaderStyleMerged, i.ToString() + GridRendererBase.DASH + fixedHeaderClassStr, styleRow.ToString());

                }
                else if( this.lo.HasFixedHeaderStyleDefault && styleRow.Length != 0)
                {
                    this.RenderCSSClass(this.lo.FixedHeaderStyleMerged, i.ToString() + GridRendererBase.DASH + fixedHeaderClassStr, styleRow.ToString());
                }

                if (this.lo.Bands[i].HasFixedFooterStyle)
                {
                    this.RenderCSSClass(this.lo.Bands[i].FixedFooterStyleMerged, i.ToString() + GridRendererBase.DASH + fixedFooterClassStr, styleRow.ToString());

                }
                else if( this.lo.HasFixedFooterStyleDefault && styleRow.Length != 0)
                {
                    this.RenderCSSClass(this.lo.FixedFooterStyleMerged, i.ToString() + GridRendererBase.DASH + fixedFooterClassStr, styleRow.ToString());
                }

                fixedExists = true;
              }
              #endregion band fixed cells
              #endregion Band Columns
            }

            #region Render Grid fixed styles
            // Grid-level fixed classes are written once if any band had a fixed column. They carry
            // no styleRow, because border rules differ per band.
            if (fixedExists)
            {
                if (this.lo.HasFixedCellStyleDefault)
                {
                    this.RenderCSSClass(this.lo.FixedCellStyleMerged, fixedCellClassStr, String.Empty,
                      this.lo.OptSelectRow ? ("TR." + this.lo.Name + GridRendererBase.DASH + itemClassStr + " TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + altItemClassStr + " TD.{0}, TR." + this.lo.Name + GridRendererBase.DASH + selectedItemClassStr + " TD.{0}, .{0}") : null);
                }
                if (this.lo.HasFixedHeaderStyleDefault )
                {
                    this.RenderCSSClass(this.lo.FixedHeaderStyleMerged, fixedHeaderClassStr);
                }

                if (this.lo.HasFixedFooterStyleDefault)
                {
                    this.RenderCSSClass(this.lo.FixedFooterStyleMerged, fixedFooterClassStr);
                }
            }
            #endregion Render Grid fixed styles
            #endregion Render Bands

            // Color Edit Cell Style outside bands
            if (allowUpdateIncluded && this.lo.HasEditCellStyleDefault)
                this.RenderCSSClass(this.lo.EditCellStyleDefault, editCellClassStr);

            // render default Row Label Base style
            if (rowSelectorsIncluded)
                this.RenderCSSClass(this.lo.RowSelectorStyleMerged, rowLabelClassStr, "text-align:center;padding:0px;margin:0px;",
                  this.lo.OptSelectRow ? ("TR." + this.lo.Name  + GridRendererBase.DASH + itemClassStr + " TD.{0}, TR." +  this.lo.Name  + GridRendererBase.DASH + altItemClassStr + " TD.{0}, TR." +  this.lo.Name + GridRendererBase.DASH + selectedItemClassStr + " TD.{0}, .{0}") : null);

            // render header and footer default styles
            if (colHeadersVisibleIncluded)
            {
                // The selected-header default is tied to header visibility and is written together
                // with the normal header class.
                this.lo.HeaderStyleMerged.renderNoBold = true;
                this.RenderCSSClass(this.lo.HeaderStyleMerged, headerClassStr);
              this.lo.SelectedHeaderStyleMerged.renderNoBold = true;
              this.RenderCSSClass(this.lo.SelectedHeaderStyleMerged, selectedHeaderClassStr);
            }

            if (colFootersVisibleIncluded)
                this.RenderCSSClass(this.lo.FooterStyleMerged, footerClassStr);

            // Activation Object
            if (this.lo.ActivationObject.AllowActivation && this.lo.OptSelectRow)
            {
              this.siwl("TR." + this.lo.Name + GridRendererBase.DASH + "ao TD");
              this.siwl("{");
              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.StyleTop != BorderStyle.NotSet)
                this.siwl("border-top-style:" + this.lo.ActivationObject.BorderDetails.StyleTop.ToString() + ";");
              else if (this.lo.ActivationObject.BorderStyle != BorderStyle.NotSet)
                this.siwl("border-top-style:" + this.lo.ActivationObject.BorderStyle.ToString() + ";");

              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.StyleBottom != BorderStyle.NotSet)
                this.siwl("border-bottom-style:" + this.lo.ActivationObject.BorderDetails.StyleBottom.ToString() + ";");
              else if (this.lo.ActivationObject.BorderStyle != BorderStyle.NotSet)
                this.siwl("border-bottom-style:" + this.lo.ActivationObject.BorderStyle.ToString() + ";");

              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.WidthTop != Unit.Empty)
                this.siwl("border-top-width:" + this.lo.ActivationObject.BorderDetails.WidthTop.ToString() + ";");
              else if (this.lo.ActivationObject.BorderWidth != Unit.Empty)
                this.siwl("border-top-width:" + this.lo.ActivationObject.BorderWidth.ToString() + ";");

              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.WidthBottom != Unit.Empty)
                this.siwl("border-bottom-width:" + this.lo.ActivationObject.BorderDetails.WidthBottom.ToString() + ";");
              else if (this.lo.ActivationObject.BorderWidth != Unit.Empty)
                this.siwl("border-bottom-width:" + this.lo.ActivationObject.BorderWidth.ToString() + ";");

              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.ColorTop != Color.Empty)
                this.siwl("border-top-color:" + writeColor(this.lo.ActivationObject.BorderDetails.ColorTop) + ";");
              else if (this.lo.ActivationObject.BorderColor != Color.Empty)
                this.siwl("border-top-color:" + writeColor(this.lo.ActivationObject.BorderColor) + ";");

              if (this.lo.ActivationObject.HasBorderDetails && this.lo.ActivationObject.BorderDetails.ColorBottom != Color.Empty)
                this.siwl("border-bottom-color:" + writeColor(this.lo.ActivationObject.BorderDetails.ColorBottom) + ";");
              else if (this.lo.ActivationObject.BorderColor != Color.Empty)
                this.siwl("border-bottom-color:" + writeColor(this.lo.ActivationObject.BorderColor) + ";");


              this.siwl("}");
            }

            // With fixed headers and OptSelectRow, cells of the "no" class inside normal,
            // alternate and selected rows lose borders, padding, margin and background and fill
            // the full width.
            if (this.lo.UseFixedHeaders && this.lo.OptSelectRow)
            {
              this.siwl("TR." + this.lo.Name + GridRendererBase.DASH + itemClassStr + " TD." + this.lo.Name + GridRendererBase.DASH + "no"
                + ", " +
                "TR." + this.lo.Name + GridRendererBase.DASH + altItemClassStr + " TD." + this.lo.Name + GridRendererBase.DASH + "no"
                + ", " +
                "TR." + this.lo.Name + GridRendererBase.DASH + selectedItemClassStr + " TD." + this.lo.Name + GridRendererBase.DASH + "no");
                this.siwl("{");
                this.siwl("border-width:0px;");
                this.siwl("padding:0px;");
                this.siwl("margin:0px;");
                this.siwl("vertical-align:top;");
                this.siwl("background-color:transparent;");
                this.siwl("width:100%;");
                this.siwl("}");
            }

            // Only for the FireFox target: cells of these row, header and "no" classes hide
            // overflow, and with fixed headers the "hc" header cells do not wrap.
            if (lo.Browser == BrowserTarget.FireFox)
            {
                // firefox has issues with elementss with display:table defined
                string[] sel = new[] {
                    "." + this.lo.Name +GridRendererBase.DASH +"no TD" ,
                    "TD." +this.lo.Name + GridRendererBase.DASH + itemClassStr ,
                    "." +this.lo.Name + GridRendererBase.DASH + "ic TD"  ,
                    "." +this.lo.Name + GridRendererBase.DASH + "aic TD"  ,
                    "TD." +this.lo.Name + GridRendererBase.DASH + altItemClassStr  ,
                    "TH." +this.lo.Name + GridRendererBase.DASH + headerClassStr 
                    };

                string[] style = new[] { "overflow:hidden;"};

                this.siwl(String.Join(", ", sel) + "{" + String.Join("", style) + "}");

                if (this.lo.UseFixedHeaders)
                {
                  this.siwl("TH." + this.lo.Name + GridRendererBase.DASH + "hc { white-space:nowrap; }");
                }
            }

            this.wl();

            // For IE, a print media block sets the main and div elements' overflow to visible so
            // that printing is not clipped at the scroll area. IE versions other than IE7 also
            // include the "-crc" element and give its THEAD one pixel of top padding.
            var isIE    = this.lo.Grid.Client.IsIE;
            if (isIE)
            {
                this.siwl("@media print");
                this.siwl("{");
                var selector    = "#" + this.lo.Name + "_main, #" + this.lo.Name + "_div";
                if (this.lo.Grid.Client.IsIE && !this.lo.Grid.Client.IsIE7)
                {
                    selector    += ", ." +  this.lo.Name + "-crc";
                    this.siwl("." + this.lo.Name + "-crc THEAD");
                    this.siwl("{");
                    this.siwl("padding-top: 1px;");
                    this.siwl("}");
                }
                this.siwl(selector);
                this.siwl("{");
                this.siwl("overflow: visible !important;");
                this.siwl("}");
                this.siwl("}");
            }
            this.iwl("</style>");
        }

        /// <summary>
        /// Walks the rows depth-first and writes a row-label class for each row that has its own
        /// selector style, as long as its band resolves selectors to Yes. The recursion then goes
        /// into child rows.
        /// </summary>
        private void RenderRowCellCSSClasses(RowsCollection rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                // resolving row string:
                string rowLevelStr = rows[i].GetRowLevel();
                // Drops the first character of the row level string, so the class name is the
                // level minus its leading character. GetRowLevel must return at least one
                // character, or Substring throws.
                rowLevelStr = rowLevelStr.Substring(1,rowLevelStr.Length-1);
                if (rows[i].HasRowSelectorStyle && rows.Band.RowSelectorsResolved == RowSelectors.Yes)
                {
                  GridItemStyle rowSelectorStyle = rows[i].RowSelectorStyleMerged;

                    this.RenderCSSClass(rowSelectorStyle, rowLevelStr + GridRendererBase.DASH + rowLabelClassStr, "text-align:center;");
                }
                if (rows[i].HasChildRows)
                {
                  this.RenderRowCellCSSClasses(rows[i].Rows);
                }
            }
        }


		// doing rendering directly on the stream
        internal override void RenderCSSClass(GridItemStyle style, String name)
		{
			// Both short overloads pass an empty extra declaration string and a null selector
			// pattern, so only the bare class is written.
			RenderCSSClass(style,name,String.Empty, null);
		}

        internal void RenderCSSClass(GridItemStyle style, String name, String addString)
        {
            RenderCSSClass(style, name, addString, null);
        }
    }
}
