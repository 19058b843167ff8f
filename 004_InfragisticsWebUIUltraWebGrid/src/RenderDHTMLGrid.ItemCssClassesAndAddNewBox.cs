/*
 * Builds the CSS rules and HTML markup for the grid's row classes (item, alternate, selected,
 * expansion area) and for the add-new box, and picks the style that applies to a cell or column
 * header. The CSS methods share one pattern: return early when the style is empty, build a
 * selector from lo.Name and a class string, then emit the merged style declarations and any extra
 * border or padding rules inside braces. RenderAddNewBox lays out one button per band, using
 * RenderAddNewBoxItemBand for each button and RenderAddNewBoxItemBandStyleClass for its class
 * attribute. ResolveStyle walks a fixed precedence chain from selection down to grid defaults, and
 * ResolveStyleString joins a class name and an inline style into attribute text.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid 
{
    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        /// <summary>
        /// Emits nothing when the style is empty. A non-empty frmt is a format string whose {0}
        /// receives lo.Name, DASH and name joined together; otherwise the selector is that joined
        /// string as a class, e.g. ".UG1" + DASH + "hd". A non-empty addString is appended as-is
        /// after the declarations and before the closing brace.
        /// </summary>
        protected void RenderCSSClass(GridItemStyle style, string name, string addString, string frmt){
            if(style.IsEmpty(true)){return;}
            if(frmt != null && frmt.Length>0)
                swl(String.Format(frmt, lo.Name + GridRendererBase.DASH + name));
            else
                swl("." + lo.Name + GridRendererBase.DASH + name);
                
            swl("{");
            
            // Compact rendering uses an empty separator between declarations; otherwise each
            // declaration is separated by newLine.
            String sep = this.UseCompactRendering() ? "" : this.newLine;				
            w(this.writeStyles(style, sep));
            
            if(addString != null && addString.Length>0)
                w(addString);
            swl("}");
        }

        /// <summary>
        /// Returns true when lo.CompactRendering is set and lo.Browser is IE6; the second
        /// alternative needs lo.Browser to equal both Auto and IE5 at once.
        /// </summary>
        private bool UseCompactRendering()
        {	
            return lo.CompactRendering &&
                ((lo.Browser == BrowserTarget.IE6 ||
                (lo.Browser == BrowserTarget.Auto &&
                lo.Browser == BrowserTarget.IE5)));
        }

        /// <summary>
        /// Emits the grid-level item row class from RowStyleMerged, skipping it entirely when that
        /// style is empty.
        /// </summary>
        protected void RenderItemCSSClass(){
            if(lo.RowStyleMerged.IsEmpty(true)){return;}

            // Zeroes the border widths on the sides where grid lines are turned off: None clears
            // all four sides, Horizontal clears left and right so only top and bottom lines
            // remain, Vertical clears top and bottom. With Both, nothing is added and the row
            // style's borders stand.
            String bottomStyle = "";
            if(lo.GridLinesDefault != UltraGridLines.Both){
                switch(lo.GridLinesDefault){
                    case(UltraGridLines.None):
                        bottomStyle = " border-left-width:0px;"+(UseCompactRendering() ? "" : "\n ")+
                            "border-top-width:0px;"+(UseCompactRendering() ? "" : "\n ")+
                            "border-right-width:0px;"+(UseCompactRendering() ? "" : "\n ")+
                            "border-bottom-width:0px;"+(UseCompactRendering() ? "" : "\n");
                        break;
                    case(UltraGridLines.Horizontal):
                        bottomStyle = " border-left-width:0px;"+(UseCompactRendering() ? "" : "\n ")+
                            "border-right-width:0px;"+(UseCompactRendering() ? "" : "\n");
                        break;
                    case(UltraGridLines.Vertical):
                        bottomStyle = " border-top-width:0px;"+(UseCompactRendering() ? "" : "\n ")+
                            "border-bottom-width:0px;"+(UseCompactRendering() ? "" : "\n");
                        break;
                }
            }                                              
            // With row selection on for the grid and band 0, the selector also targets every TD
            // inside a row carrying the class, so styles on the row reach its cells; e.g. Name UG1
            // and class rs give "TR.UG1-rs TD, .UG1-rs".
            string selectionStr = ".{0}-{1}";

            if (lo.OptSelectRow && lo.Bands[0].OptSelectRow)
            {
                selectionStr = "TR.{0}-{1} TD, .{0}-{1}";
            }
            
            swl(string.Format(selectionStr, lo.Name, itemClassStr));
            swl("{");
            w(this.writeStyles(lo.RowStyleMerged, UseCompactRendering() ? "" : this.newLine));
            w(bottomStyle);
            swl("}");
        }

        /// <summary>
        /// Same rule shape as RenderItemCSSClass, for the alternate row class; it is skipped unless
        /// the grid has a default alternate row style, and the compact flag is read once and
        /// reused.
        /// </summary>
        protected void RenderAlternativeItemCSSClass(){
            if(!lo.HasRowAlternateStyleDefault){return;}

            bool isCompactRendering = UseCompactRendering();

            StringBuilder bottomStyle = new StringBuilder();
            if(lo.GridLinesDefault != UltraGridLines.Both){
                switch(lo.GridLinesDefault){
                    case(UltraGridLines.None):
                        bottomStyle.Append(" border-left-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n ");
                        bottomStyle.Append("border-top-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n ");
                        bottomStyle.Append("border-right-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n ");
                        bottomStyle.Append("border-bottom-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n");
                        break;
                    case(UltraGridLines.Horizontal):                        
                        bottomStyle.Append(" border-left-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n ");
                        bottomStyle.Append("border-right-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n");
                        break;
                    case(UltraGridLines.Vertical):
                        bottomStyle.Append(" border-top-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n ");
                        bottomStyle.Append("border-bottom-width:0px;");
                        bottomStyle.Append(isCompactRendering ? "" : "\n");
                        break;
                }
            }                                              
            string selectionStr = ".{0}-{1}";

            if (lo.OptSelectRow && lo.Bands[0].OptSelectRow)
            {
                selectionStr = "TR.{0}-{1} TD, .{0}-{1}";
            }
            
            swl(string.Format(selectionStr, lo.Name, altItemClassStr));
            swl("{");
            w(this.writeStyles(lo.RowAlternateStyleMerged, isCompactRendering ? "" : this.newLine));
            w(bottomStyle.ToString());
            swl("}");
        }

        /// <summary>
        /// Same rule shape as RenderItemCSSClass, for the selected row class built from
        /// SelectedRowStyleDefault; it returns early when that style is empty.
        /// </summary>
        protected void RenderSelectedItemCSSClass(){
            if(lo.SelectedRowStyleDefault.IsEmpty(true)){return;}

            bool isCompactRendering = UseCompactRendering();

            string bottomStyle = "";
            if(lo.GridLinesDefault != UltraGridLines.Both){
                switch(lo.GridLinesDefault){
                    case(UltraGridLines.None):
                        bottomStyle = " border-left-width:0px;"+(isCompactRendering ? "" : "\n ")+"border-top-width:0px;"+(isCompactRendering ? "" : "\n ")+"border-right-width:0px;"+(isCompactRendering ? "" : "\n ")+"border-bottom-width:0px;"+(isCompactRendering ? "" : "\n");
                        break;
                    case(UltraGridLines.Horizontal):
                        bottomStyle = " border-left-width:0px;"+(isCompactRendering ? "" : "\n ")+"border-right-width:0px;"+(isCompactRendering ? "" : "\n");
                        break;
                    case(UltraGridLines.Vertical):
                        bottomStyle = " border-top-width:0px;"+(isCompactRendering ? "" : "\n ")+"border-bottom-width:0px;"+(isCompactRendering ? "" : "\n");
                        break;
                }
            }
            string selectionStr = ".{0}-{1}";

            if (lo.OptSelectRow && lo.Bands[0].OptSelectRow)
            {
                selectionStr = "TR.{0}-{1} TD, .{0}-{1}";
            }
            
            swl(string.Format(selectionStr, lo.Name, selectedItemClassStr));
            swl("{");
            w(this.writeStyles(lo.SelectedRowStyleDefault, isCompactRendering ? "" : this.newLine));
            w(bottomStyle);
            swl("}");
        }
        /// <summary>
        /// The expansion-area class is only emitted when its style is non-empty, the grid has at
        /// least two bands and the view is not Flat, since a single-band or flat grid has no
        /// expandable rows.
        /// </summary>
        protected void RenderExpAreaCSSClass(){
            if(lo.RowExpAreaStyleMerged.IsEmpty(true) || lo.Bands.Count<2 || lo.ViewType == Infragistics.WebUI.UltraWebGrid.ViewType.Flat) {return;}

            string selectionStr = ".{0}-{1}";

            // In row-select mode the row rules target every TD inside item, alternate and selected
            // rows. The added descendant selectors, e.g. "TR.UG1-rs TD.UG1-ex", are more specific
            // than "TR.UG1-rs TD" under CSS specificity, so this rule wins for the expansion cell.
            if (lo.OptSelectRow && lo.Bands[0].OptSelectRow)
            {
                selectionStr = "TR.{0}-" + itemClassStr + " TD.{0}-{1}, TR.{0}-" + altItemClassStr + " TD.{0}-{1}, TR.{0}-" + selectedItemClassStr + " TD.{0}-{1}, .{0}-{1}";
            }
            
            swl(string.Format(selectionStr, lo.Name, expAreaClassStr));
            swl("{");
            w(this.writeStyles(lo.RowExpAreaStyleMerged, UseCompactRendering() ? "" : "\n"));            
            // These declarations override the borders, alignment and padding that the row-level TD
            // rules would otherwise apply to the expansion cell.
            if (lo.OptSelectRow && lo.Bands[0].OptSelectRow)
            {
                w("border-width:0px;");if(!UseCompactRendering()){wl();}
                w("text-align:center;");if(!UseCompactRendering()){wl();}
                w("padding:0px;");if(!UseCompactRendering()){wl();}
                w("padding:0px;");if(!UseCompactRendering()){wl();}                
            }
            swl("}");
        }
        /// <summary>
        /// Per-band version of the expansion-area rule; {0} is lo.Name, {1} the band index and {2}
        /// the expansion class, so band 1 gives ".UG1-1-ex" for Name UG1 and class ex.
        /// </summary>
        protected void RenderExpAreaBandCSSClass(UltraGridBand band){
            if(band.RowExpAreaStyleMerged.IsEmpty(true) || lo.Bands.Count<2|| lo.ViewType == Infragistics.WebUI.UltraWebGrid.ViewType.Flat){return;}

            string selectionStr = ".{0}-{1}-{2}";
            // A band with neither its own expansion-area style nor its own header style gets no
            // rule, even when its merged style is non-empty.
            if(!band.HasRowExpAreaStyle && !band.HasHeaderStyle) return;
            if(band.OptSelectRow)
            {

                // A row class is qualified with the band index only when the band has its own
                // style of that kind; e.g. band 1 with a RowStyle gives "TR.UG1-1-rs TD.UG1-1-ex",
                // otherwise "TR.UG1-rs TD.UG1-1-ex".
                string	stStr	= band.HasRowStyle ? "TR.{0}-{1}-" : "TR.{0}-";
                string	aStStr	= band.HasRowAlternateStyle ? "TR.{0}-{1}-" : "TR.{0}-";
                string	sStStr	= band.HasSelectedRowStyle ? "TR.{0}-{1}-" : "TR.{0}-";

                selectionStr = stStr+itemClassStr+" TD"+selectionStr+", "+ aStStr+altItemClassStr+" TD"+selectionStr+", " + sStStr +selectedItemClassStr+" TD"+selectionStr + ", " +  selectionStr + "";
            }
            
            swl(string.Format(selectionStr, lo.Name, band.Index.ToString(), expAreaClassStr));
            swl("{");
            w(this.writeStyles(band.RowExpAreaStyleMerged, UseCompactRendering() ? "" : "\n"));            
            if (band.OptSelectRow)
            {
                w("border-width:0px;");if(!UseCompactRendering()){wl();}
                w("text-align:center;");if(!UseCompactRendering()){wl();}
                w("padding:0px;");if(!UseCompactRendering()){wl();}
                w("padding:0px;");if(!UseCompactRendering()){wl();}                
            }
            swl("}");	
        }
        /// <summary>
        /// Writes the add-new box as one table row holding a cell with the prompt table and the
        /// button table; the mouse handlers on the button table receive the event and lo.Name.
        /// </summary>
        internal override void RenderAddNewBox()
        {			
            siw("<tr");
            // When the frame has no height, the row gets a style only if the add-new box sets a
            // height. When the frame has a height, the row always gets one, either the box height
            // or height:1%.
            if(lo.FrameStyle.Height == Unit.Empty)
            {
                if(lo.AddNewBox.Style.Height != Unit.Empty)
                {
                    w(" style='");
                    this.writeStyle(this.lo.AddNewBox.StyleMerged, "height");
                    w("'");
                }
            }
            else
            {
                w(" style='");
                if(lo.AddNewBox.Style.Height != System.Web.UI.WebControls.Unit.Empty)
                {
                    this.writeStyle(this.lo.AddNewBox.StyleMerged, "height");
                }
                else
                {
                    w("height:1%;");
                }
                w("'");
            }
            // The cell id is lo.Name followed by "_addBox". Individual style properties from the
            // merged add-new box style are copied inline one by one, then width:100% and
            // padding:5px are added.
            w("><td id=\"" + lo.Name + "_addBox\" align='left' style=\"overflow:auto;");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "font");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "background");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-left-color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-top-color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-right-color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-bottom-color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-style");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-width");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-left-width");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-top-width");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-right-width");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "border-bottom-width");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "margin");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "padding");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "cursor");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "background-image");
            writeStyle(lo.AddNewBox.StyleMerged, "text-align");
            writeStyle(lo.AddNewBox.StyleMerged, "vertical-align");
            writeStyle(lo.AddNewBox.StyleMerged, "text-overflow");

            // A hidden add-new box is still rendered, only with display:none, so the markup stays
            // in the page.
            if(this.lo.AddNewBox.Hidden)
                w("display:none;");
                
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "");

            w("width:100%;padding:5px;\"");
            if(this.lo.AddNewBox.Style.CssClass.Length != 0)
            {
                w(" class=\"" + this.lo.AddNewBox.Style.CssClass + "\"");
            }
            w(">");
            swl("<table border='0' cellpadding='0' cellspacing='0'" + (lo.Section508Compliant ? " summary=''" : "") + ">");
            indent();
            siw("<tr>");
            w("<td valign=middle style='");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "font");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "color");
            this.writeStyle(this.lo.AddNewBox.StyleMerged, "cursor");
            w("padding-right:5px;'");
            if(this.lo.AddNewBox.Style.CssClass.Length != 0)
            {
                w(" class=\"" + this.lo.AddNewBox.Style.CssClass + "\"");
            }
            swl(">");
            indent();
            // An empty or null prompt is written as a non-breaking space so the prompt cell keeps
            // its layout.
            if(lo.AddNewBox.Prompt == null || lo.AddNewBox.Prompt.Length == 0)
                siwl("&nbsp;");
            else
                siwl(lo.AddNewBox.Prompt);
            outdent();
            siwl("</td>");

            siw("<td>");
            swl("<table border='0' cellpadding='0' cellspacing='0'" + (lo.Section508Compliant ? " summary=''" : "") + " onmousedown='igtbl_addNewClickDown(event,\""+lo.Name+"\")' onmouseup='igtbl_addNewClickUp(event,\""+lo.Name+"\")' onmouseout='igtbl_addNewMouseOut(event,\""+lo.Name+"\")'>");
            indent();
            
            string stStr = string.Empty;
            // Full view draws an n-by-n grid of cells, with n equal to 1 in Flat view and to the
            // band count otherwise. Band i's button sits on the diagonal at (i,i), a connector
            // sits just left of it at (i,i-1), and every other cell is blank. With three bands the
            // rows are [b0, blank, blank], [conn, b1, blank] and [blank, conn, b2].
            if(this.lo.AddNewBox.View == AddNewBoxView.Full)
            {
                for(int i = 0; i < (this.lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++i)
                {
                    siw("<tr>");
                    for(int j = 0; j < (this.lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++j)				
                    {
                        if(i == j)
                        {	
                            UltraGridBand b = this.lo.Bands[i];
                            this.RenderAddNewBoxItemBand(b, "padding-right:5;");
                        }
                        else if(i-1 == j)
                        {
                            w("<td");
                            w(">");
                            // The connector is a 2x2 table whose top-right cell has only left and
                            // bottom borders, forming an elbow from the band above down to the
                            // next button. When the connector style is None the cell stays empty.
                            if(this.lo.AddNewBox.ButtonConnectorStyle != BorderStyle.None)
                            {
                                w("<table width='100%' height='100%' border='0' cellpadding='0' cellspacing='0'");
                                w(lo.Section508Compliant ? " summary=''" : "");
                                w(" style='font-size:XX-Small;'><tr height=\"50%\"><td width=\"50%\"" + stStr + "></td><td" + stStr + " style='border-style:");
                                w(this.lo.AddNewBox.ButtonConnectorStyle.ToString());
                                w(";");
                                // border-color is left out when the connector color is Empty or
                                // Transparent, so the border falls back to the inherited color.
                                w(this.lo.AddNewBox.ButtonConnectorColor == System.Drawing.Color.Empty || this.lo.AddNewBox.ButtonConnectorColor == System.Drawing.Color.Transparent ? "" : "border-color:" + writeColor(this.lo.AddNewBox.ButtonConnectorColor) + ";");
                                w("border-left-width:1px;border-top-width:0px;border-right-width:0px;border-bottom-width:1px;'>&nbsp;</td></tr><tr><td" + stStr + "></td><td" + stStr + "></td></tr></table>");
                            }
                            w("</td>");
                        }
                        else
                        {
                            w("<td");
                            w(">&nbsp;</td>");
                        }
                    }
                    swl("</tr>");
                }
            }
            else
            {
                // Any view other than Full puts all band buttons in one row, with a connector cell
                // after every button but the last, so n buttons get n-1 connectors.
                siw("<tr>");
                for(int i = 0; i < (this.lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++i)		
                {
                    UltraGridBand b = this.lo.Bands[i];
                    this.RenderAddNewBoxItemBand(b, "");
                    if(i < (this.lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count)-1)
                    {
                        w("<td");
                        w(">");				
                        if(this.lo.AddNewBox.ButtonConnectorStyle != BorderStyle.None)
                        {
                            // This connector's top cell has only a bottom border, giving a
                            // horizontal line between adjacent buttons.
                            w("<table width='100%' height='100%' border='0' cellpadding='0' cellspacing='0'" + (lo.Section508Compliant ? " summary=''" : "") + " style='font-size:XX-Small;'><tr height=\"50%\"><td width=\"100%\""+stStr+" style='border-style:"+this.lo.AddNewBox.ButtonConnectorStyle.ToString()+";"+(this.lo.AddNewBox.ButtonConnectorColor == System.Drawing.Color.Empty || this.lo.AddNewBox.ButtonConnectorColor == System.Drawing.Color.Transparent ? "" : "border-color:"+writeColor(this.lo.AddNewBox.ButtonConnectorColor)+";")+"border-left-width:0;border-top-width:0;border-right-width:0;border-bottom-width:1;'>&nbsp;&nbsp;</td></tr><tr><td"+stStr+"></td></tr></table>");
                        }
                        else
                        {
                            w("&nbsp;");
                        }
                        w("</td>");
                    }
                }
                swl("</tr>");
            }
            
            outdent();
            siw("</table>");

            swl("</td>");

            outdent();
            siw("</table>");

            swl("</td></tr>");
        }

        /// <summary>
        /// Renders one band's add-new button cell with id lo.Name + "_an_" + band index, plus
        /// addNew and bandNo attributes.
        /// </summary>
        internal override void RenderAddNewBoxItemBand(UltraGridBand band, string stStr)
        {
            w("<td");
            w(" id='"+lo.Name+"_an_"+band.Index.ToString()+"'");
            RenderAddNewBoxItemBandStyleClass();
            w(" addNew='true' bandNo='" + band.Index.ToString() +"'");
            // Only band 0 can render as enabled, and only when it is not grouped and either allows
            // adding itself or is not set to No while the grid default is Yes. For example, band 0
            // with AllowAdd not set and a Yes default is enabled, while band 1 always takes the
            // disabled branch.
            if(band.Index == 0 && !band.IsGrouped() && (band.AllowAdd == AllowAddNew.Yes || (band.AllowAdd != AllowAddNew.No && lo.AllowAddNewDefault == AllowAddNew.Yes)))
            {
                w("");
            }
            else
            {
                // For Netscape the button is greyed by appending color:graytext to the inline
                // style; other browsers get the disabled attribute instead.
                if(lo.IsNetscape()){
                    if(stStr == null){
                        stStr = string.Empty;
                    }
                    stStr += "color:graytext;";
                }else{
                    w(" disabled");
                }
            }
            // The title attribute is left out only for an empty tooltip string, and the style
            // attribute only when stStr is null or empty.
            w(((band.AddButtonToolTipText != null && band.AddButtonToolTipText.Length == 0) ? "" : " title='"+band.AddButtonToolTipText+"'") + (stStr != null && stStr.Length > 0 ? " style='"+stStr+"'" : string.Empty) + ">");
            w("&nbsp;"+band.AddButtonCaption+"&nbsp;");
            w("</td>");
        }

        /// <summary>
        /// Writes a class attribute only when GetStyleName returns a non-empty name for the merged
        /// button style.
        /// </summary>
        internal override void RenderAddNewBoxItemBandStyleClass()
        {
            GridItemStyle style = this.lo.AddNewBox.ButtonStyleMerged;
            string className = GetStyleName(style, this.lo.Name + GridRendererBase.DASH + addNewBoxButtonClassStr);
            if(className.Length > 0)
            {
                w(" class=\"" + className + "\"");
            }
        }

        /// <summary>
        /// Returns the style for a cell or column header by precedence; any other object yields
        /// null.
        /// </summary>
        internal override GridItemStyle ResolveStyle(object obj)
        {
            GridItemStyle styleObj = null;

            UltraGridCell cell = obj as UltraGridCell;
            if(cell != null)
            {
                // A cell counts as selected when it, its row or its column is in the selection.
                // The default selected-row style is replaced by the column's selected-cell style,
                // or failing that by the band's selected-row style.
                if(this.lo.SelectedCells.Contains(cell) || this.lo.SelectedRows.Contains(cell.Row) || this.lo.SelectedColumns.Contains(cell.Column))
                {
                    styleObj = this.lo.SelectedRowStyleMerged;
                    if(cell.Column.HasSelectedCellStyle)
                        styleObj = cell.Column.SelectedCellStyleMerged;
                    else if(cell.Column.Band.HasSelectedRowStyle)
                        styleObj = cell.Column.Band.SelectedRowStyleMerged;
                    
                }
                else
                {	
                    // For unselected cells, the first match wins: cell or row style, add-new row
                    // style, fixed-cell style of the band then the grid, band alternate, band row,
                    // grid alternate, then grid row style. A band RowStyle therefore beats the
                    // grid's alternate style for an alternate row.
                    if(cell.HasStyle || cell.Row.HasStyle)
                        styleObj = cell.StyleMerged;
                    else if(cell.Row.IsAddNewRow && (this.lo.AddNewRowDefault.HasStyle || cell.Band.AddNewRow.HasStyle))
                    {
                        // When both are set, the band's add-new row style overrides the grid
                        // default because it is assigned second.
                        if(this.lo.AddNewRowDefault.HasStyle)
                            styleObj = this.lo.AddNewRowDefault.StyleMerged;

                        if(cell.Band.AddNewRow.HasStyle)
                            styleObj = cell.Band.AddNewRow.StyleMerged;
                    }
                    else if(cell.Column.Header.IsFixed && cell.Row.Band.HasFixedCellStyle)
                        styleObj = cell.Row.Band.FixedCellStyleMerged;
                    else if(cell.Column.Header.IsFixed && this.lo.HasFixedCellStyleDefault)
                        styleObj = this.lo.FixedCellStyleMerged;				
                    else if(cell.Row.Band.HasRowAlternateStyle && cell.Row.IsAlternate() )
                        styleObj = cell.Row.Band.RowAlternateStyleMerged;				
                    else if(cell.Row.Band.HasRowStyle)
                        styleObj = cell.Row.Band.RowStyleMerged;
                    else if(this.lo.HasRowAlternateStyleDefault && cell.Row.IsAlternate())
                        styleObj = this.lo.RowAlternateStyleMerged;				 
                    else
                        styleObj = this.lo.RowStyleMerged;	
                }
            }
            else
            {
                UltraGridColumn header = obj as UltraGridColumn;
                if(header != null)
                {
                    // Headers follow the same order: selection first, then fixed-header style of
                    // the band then the grid, the column's header style, the band's, and finally
                    // the grid default.
                    if(this.lo.SelectedColumns.Contains(header))
                    { 
                        styleObj = this.lo.SelectedHeaderStyleMerged;					
                        if(header.HasSelectedCellStyle)
                            styleObj = header.SelectedHeaderStyleMerged;
                        else if(header.Band.HasSelectedHeaderStyle)
                            styleObj = header.Band.SelectedHeaderStyleMerged;
                    }
                    else if(header.Header.IsFixed && header.Band.HasFixedHeaderStyle) 
                        styleObj = header.Band.FixedHeaderStyleMerged;
                    else if(header.Header.IsFixed && this.lo.HasFixedHeaderStyleDefault) 
                        styleObj = this.lo.FixedHeaderStyleMerged;					
                    else if(header.HasHeaderStyle)
                        styleObj = header.HeaderStyleMerged;
                    else if(header.Band.HasHeaderStyle)
                        styleObj = header.Band.HeaderStyleMerged;
                    else 
                        styleObj = this.lo.HeaderStyleMerged;				                    
                }
            }			
            return styleObj;
        } 

        /// <summary>
        /// Calls the two-argument overload with 0 for the class name and 1 for the inline style,
        /// and joins them as attribute text. For class "c1" and style "color:red;" the result is '
        /// class="c1" style="color:red;"'. Each part is left out when empty, so the result is empty
        /// when both are.
        /// </summary>
        internal override string ResolveStyleString(object obj)
        {
            string classname = this.ResolveStyleString(obj, 0);
            string styleStrStr = this.ResolveStyleString(obj, 1);

            StringBuilder sb = new StringBuilder();
            if(classname.Length > 0){
                sb.Append(" class=\"");
                sb.Append(classname);
                sb.Append("\"");
            }
            if(styleStrStr.Length > 0){
                sb.Append(" style=\"");
                sb.Append(styleStrStr);
                sb.Append("\"");
            }
            return sb.ToString();
        }
    }
}
