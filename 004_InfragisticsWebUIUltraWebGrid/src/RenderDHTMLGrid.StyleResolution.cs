/*
 * Works out the CSS class names and inline style text for grid cells, column headers, column
 * footers and row selectors, picking the first applicable style from the element, its band or the
 * layout `lo`, with separate variants for fixed columns and alternate rows. Most resolvers take a
 * `part` flag: 0 builds the class list and 1 builds the inline style text. Callers such as the
 * footer wrapper call both parts and put them into HTML attributes. Generated class names are
 * built from `lo.Name`, the band index and a kind suffix joined with `DASH`. The file also pads
 * leading and trailing spaces as `&nbsp;`, renders a stationary add-new row by briefly inserting a
 * temporary row into `lo.Rows`, and wraps `HttpUtility` URL encoding and decoding.
 */
using System;
using System.ComponentModel; 
using Infragistics.Shared;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections.Generic;
using System.Web;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// WebGrid HTML Renderer Class.
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Resolves the Style for the UltraGridColumn or UltraGridCell.
		/// </summary>
		/// <param name="obj">UltraGridCell or UltraGridColumn.</param>
		/// <param name="part">0 - for class="classname", 1 - for style="...".</param>
		/// <returns></returns>
		internal string ResolveStyleString(Object obj, int part)
		{
			// `sret` is the result. For cells, the generated grid classes collect in `frcls` and
			// user `CssClass` values or inline styles collect in `classes` or `cs`. In part 0 the
			// generated classes are written before the user classes.
			StringBuilder sret=new StringBuilder();

			StringBuilder classes=new StringBuilder();
			StringBuilder cs=new StringBuilder();

			UltraGridCell cell=(obj as UltraGridCell);
			if(cell!=null)
			{
				StringBuilder frcls=new StringBuilder();
				// A cell whose calc reference has an error gets the formula-error class. Its row,
				// column-cell and cell inline styles are then left out of part 1, but the
				// add-new-row inline styles are still written.
				bool hasErr=cell.HasCalcReference && cell.CalcReference.HasError;

				UltraGridColumn column=cell.Column;

				if (part==0)
				{
					if(column.Header.IsFixed)
					{
						// `&&` binds tighter than `||`. The band's own fixed cell style always
						// counts, but the layout default counts only when the band's `GridLines`
						// is not `None`.
						if (cell.Row.Band.HasFixedCellStyle || cell.Row.Band.Layout.HasFixedCellStyleDefault && cell.Row.Band.GridLines != UltraGridLines.None)
                        {
                            frcls.Append(GetStyleName(cell.Row.Band.FixedCellStyleMerged, lo.Name + RenderDHTMLGrid.DASH + cell.Row.Band.Index.ToString() + RenderDHTMLGrid.DASH + fixedCellClassStr));
                        }
						// The layout-level fixed class is a fallback, used only when the band step
						// appended nothing.
						if(frcls.Length==0 && lo.HasFixedCellStyleDefault)
						{
							frcls.Append(GetStyleName(lo.FixedCellStyleMerged, lo.Name + RenderDHTMLGrid.DASH + fixedCellClassStr));
						}
					}

					if(hasErr)
					{
						frcls.Append(GetStyleName(column.FormulaErrorStyleMerged, lo.Name + RenderDHTMLGrid.DASH + cell.Row.Band.Index.ToString() + RenderDHTMLGrid.DASH +  cell.Column.Index.ToString() + RenderDHTMLGrid.DASH + calcErrorClassStr));
					}
                    // `ResolveRowCSSName` appends only while `frcls` is still empty. A row or
                    // alternate-row class is therefore added only when no fixed-cell or error
                    // class was produced.
                    if (!cell.Row.Band.OptSelectRow)
                    {
                        ResolveRowCSSName(frcls, cell.Row);
                    }
				}

				// User classes are layered in this order: row, column `CellStyle`, add-new-row
				// (layout default, then band), then cell. Each one after the first is separated by
				// a space, so later CSS rules can override earlier ones.
				if(cell.Row.HasStyle)
				{
					if(part==0 && cell.Row.Style.CssClass!=null && cell.Row.Style.CssClass.Length > 0)
						classes.Append(cell.Row.Style.CssClass);

					if(part==1 && !hasErr)
						cs.Append(writeStyles(cell.Row.Style,""));
				}
				if (column.HasCellStyle)
				{
					if(part == 0 && column.CellStyle.CssClass != null && column.CellStyle.CssClass.Length > 0)
						classes.Append((classes.Length == 0 ? "" : " ") + column.CellStyle.CssClass);

					if(part==1 && !hasErr)
						cs.Append(writeStyles(column.CellStyle,""));
				}
				if(cell.Row.IsAddNewRow && (lo.AddNewRowDefault.HasStyle || cell.Band.AddNewRow.HasStyle) )
				{
					if(part == 0)
					{
						if(lo.AddNewRowDefault.HasStyle && lo.AddNewRowDefault.Style.CssClass != null && lo.AddNewRowDefault.Style.CssClass.Length > 0)
							classes.Append((classes.Length == 0 ? "" : " ") + lo.AddNewRowDefault.Style.CssClass);
						if(cell.Band.AddNewRow.HasStyle && cell.Band.AddNewRow.Style.CssClass != null && cell.Band.AddNewRow.Style.CssClass.Length > 0)
							classes.Append((classes.Length == 0 ? "" : " ") + cell.Band.AddNewRow.Style.CssClass);
					}
					if (part==1)
					{
						if(lo.AddNewRowDefault.HasStyle)
							cs.Append(writeStyles(lo.AddNewRowDefault.Style, ""));

						if(cell.Band.AddNewRow.HasStyle)
							cs.Append(writeStyles(cell.Band.AddNewRow.Style, ""));
					}
				}
				
			if (cell.HasStyle)
				{
					if(part == 0 && cell.Style.CssClass != null && cell.Style.CssClass.Length > 0)
						classes.Append((classes.Length == 0 ? "" : " ") + cell.Style.CssClass);

					if(part == 1 && !hasErr)
						cs.Append(writeStyles(cell.Style, ""));
				}

				// Example: `frcls` "X" and `classes` "a b" give "X a b"; empty `frcls` gives "a
				// b"; both empty give "".
				if (part == 0)
				{
					if(classes.Length > 0 || frcls.Length > 0)
					{
						sret.Append(frcls.ToString());
						if(classes.Length > 0)
							sret.Append((frcls.Length > 0 ? " " : "") + classes.ToString());
					}
				}
				if (part == 1)
				{
					// `position:relative` is added only for button columns whose button is
					// displayed always.
					if((column.Type == ColumnType.Button) && (column.CellButtonDisplay==CellButtonDisplay.Always))
					{
						cs.Append("position:relative;");
					}
					// A hidden column still renders its cells, hidden with `display:none`, unless
					// it is `ServerOnly`.
					if(column.Hidden && !column.ServerOnly)
						cs.Append("display:none;");

					if(cs.Length > 0)
						sret.Append(cs.ToString());
				}
			}
			else
			{
				UltraGridColumn column=(obj as UltraGridColumn);
				if(column !=null)
				{
					// For a column header, part 0 picks one generated class: band fixed-header,
					// then layout fixed-header, then band header, then layout header (only if that
					// merged style is not empty). Each step runs only while `sret` is still empty.
					ColumnHeader header=column.Header;

					// Resolve header cell attributes
					if(part == 0)
					{
						if(header.IsFixed)
						{
							if(column.Band.HasFixedHeaderStyle)
								sret.Append(GetStyleName(column.Band.FixedHeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + column.Band.Index.ToString() + RenderDHTMLGrid.DASH + fixedHeaderClassStr));
							if(sret.Length==0 && lo.HasFixedHeaderStyleDefault)
								sret.Append(GetStyleName(lo.FixedHeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + fixedHeaderClassStr));
						}
						if(sret.Length == 0)
						{
							if(column.Band.HasHeaderStyle)
								sret.Append(GetStyleName(column.Band.HeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + column.Band.Index.ToString() + RenderDHTMLGrid.DASH + headerClassStr));
							if(sret.Length==0 && !lo.HeaderStyleMerged.IsEmpty())
							{
								if(sret.Length > 0)
									sret.Append(" ");
								sret.Append(GetStyleName(lo.HeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + headerClassStr));
							}
						}
					}
					
					// The column's own `HeaderStyle` `CssClass` is appended after the generated
					// class, and its inline styles go into part 1.
					if(column.HasHeaderStyle)
					{
						if(part == 0 && column.HeaderStyle.CssClass != null && column.HeaderStyle.CssClass.Length > 0)
							sret.Append((sret.Length > 0 ? " " : "") + column.HeaderStyle.CssClass);

						if(part == 1)
							sret.Append(writeStyles(column.HeaderStyle, ""));
					}
					if(part == 1)
					{
						if(column.Hidden && !column.ServerOnly)
							sret.Append("display:none;");
					}
				}
			}
			return sret.ToString();
		}

		private void ResolveRowCSSName(StringBuilder resRowCSS, UltraGridRow row)
		{
            // The flag is true only when the resolved grid lines are neither `None` nor `Both`. It
            // gates the layout-level fallbacks in the band-level conditions below.
            bool grLinesNoneResolved = (row.Band.GridLinesResolved != UltraGridLines.None) && (row.Band.GridLinesResolved != UltraGridLines.Both);
            // The steps run in priority order, and each one runs only while the builder is empty,
            // so the first match wins: band alternate class, layout alternate class, band row
            // class, layout row class. Alternate classes are skipped for add-new rows.
            if (resRowCSS.Length == 0)
            {
                if (row.Band.HasRowAlternateStyle || row.Band.Layout.HasRowAlternateStyleDefault && grLinesNoneResolved != false)
                {
                    if (row.IsAlternate() && !row.IsAddNewRow)
                        resRowCSS.Append(GetStyleName(row.Band.RowAlternateStyleMerged, lo.Name + RenderDHTMLGrid.DASH + row.Band.Index.ToString() + RenderDHTMLGrid.DASH + altItemClassStr));
                }
            }
            if (resRowCSS.Length == 0 && row.Band.Layout.HasRowAlternateStyleDefault && row.IsAlternate() && !row.IsAddNewRow)
                resRowCSS.Append(GetStyleName(row.Band.Layout.RowAlternateStyleMerged, lo.Name + RenderDHTMLGrid.DASH + altItemClassStr));

            if (resRowCSS.Length == 0)
            {
                if (row.Band.HasRowStyle || !row.Band.Layout.RowStyleMerged.IsEmpty(true) && grLinesNoneResolved != false)
                {
                    resRowCSS.Append(GetStyleName(row.Band.RowStyleMerged, lo.Name + RenderDHTMLGrid.DASH  + row.Band.Index.ToString() + RenderDHTMLGrid.DASH + itemClassStr));
                }
            }
            if (resRowCSS.Length == 0 && !lo.RowStyleMerged.IsEmpty())
                resRowCSS.Append(GetStyleName(lo.RowStyleMerged, lo.Name + RenderDHTMLGrid.DASH + itemClassStr));

			return;
		}

		#region Styles resolution

		/// <summary>
		/// Resolve column footer style.
		/// </summary>
		/// <param name="column"></param>
		/// <returns>GridItemStyle.</returns>
		internal override GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column)
		{
			// Priority order: the column's own footer style, then the band's fixed footer, then
			// the layout's fixed footer (for fixed columns only), then the band footer, then the
			// layout footer. A band or layout that has only a header style set still resolves to
			// its merged footer style.
			if(column.Band !=null && column.HasFooterStyle)
			{
				return column.FooterStyleMerged;
			}
			if(column.Band !=null && column.Header.IsFixed)
			{
				if(column.Band.HasFixedFooterStyle || column.Band.HasFixedHeaderStyle)
					return column.Band.FixedFooterStyleMerged;
			}
			if(column.Header.IsFixed)
			{
				if(lo.HasFixedFooterStyleDefault || lo.HasFixedHeaderStyleDefault)
					return lo.FixedFooterStyleMerged;
			}
			if(column.Band != null)
			{
				if(column.Band.HasFooterStyle || column.Band.HasHeaderStyle)
					return column.Band.FooterStyleMerged;
			}
			return lo.FooterStyleMerged;
		}
		/// <summary>
		/// Resolves column footer style string.
		/// </summary>
		/// <param name="column"><see cref="UltraGridColumn"/> object.</param>
		/// <returns></returns>
		internal override string ResolveColumnFooterStyleString(UltraGridColumn column)
		{
			// Example: class "f" and style "color:red;" give ` class="f" style="color:red;"`. The
			// leading spaces let the result follow a tag name directly, and empty parts produce no
			// attribute.
			string cls = ResolveColumnFooterStyleString(column,0);
			string style = ResolveColumnFooterStyleString(column,1);

			StringBuilder s = new StringBuilder();

			if(cls.Length > 0)
			{
				s.Append(" class=\"");s.Append(cls);s.Append("\"");
			}
			if(style.Length > 0)
			{
				s.Append(" style=\"");s.Append(style);s.Append("\"");
			}
			return s.ToString();
		}

        /// <summary>
        /// Resolves column footer style string.
        /// </summary>
        /// <param name="column">UltraGridColumn object.</param>
        /// <param name="part">Part of style: 0 - class name, 1 - style attributes.</param>
        /// <returns></returns>
        internal string ResolveColumnFooterStyleString(UltraGridColumn column, int part)
		{
			StringBuilder s=new StringBuilder();
            
			// A column with its own footer style uses only that style's `CssClass` and inline
			// text, and returns before any generated band or layout class is chosen.
			if(column.Band != null && column.HasFooterStyle)
			{
				if(column.FooterStyleMerged.CssClass.Length > 0 && part == 0)
					s.Append(column.FooterStyleMerged.CssClass);

				if(part==1)
				{
					s.Append(writeStyles(column.FooterStyleMerged, ""));
					if(column.Hidden && !column.ServerOnly)
						s.Append("display:none;");
				}

				return s.ToString();
			}

			// The generated class falls through these steps: band fixed footer, layout fixed
			// footer, band fixed header, layout fixed header, band footer (if the band has a
			// footer or header style), then layout footer. Exactly one `GetStyleName` result is
			// appended.
			if(part==0)
			{
				if(column.Band != null && column.Header.IsFixed && column.Band.HasFixedFooterStyle)
				{
					s.Append(GetStyleName(column.Band.FixedFooterStyleMerged, lo.Name + RenderDHTMLGrid.DASH + column.Band.Index.ToString() + RenderDHTMLGrid.DASH + fixedFooterClassStr));
				}else
					if(column.Header.IsFixed && lo.HasFixedFooterStyleDefault)
				{
					s.Append(GetStyleName(lo.FixedFooterStyleMerged, lo.Name + RenderDHTMLGrid.DASH + fixedFooterClassStr));
				}else
				{
					if(column.Band != null && column.Header.IsFixed &&  column.Band.HasFixedHeaderStyle)
						s.Append(GetStyleName(column.Band.FixedHeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + column.Band.Index.ToString() + RenderDHTMLGrid.DASH + fixedHeaderClassStr));
					else
						if(column.Header.IsFixed && lo.HasFixedHeaderStyleDefault)
							s.Append(GetStyleName(lo.FixedHeaderStyleMerged, lo.Name + RenderDHTMLGrid.DASH + fixedHeaderClassStr));
						else
						{
							if(column.Band != null && (column.Band.HasFooterStyle || column.Band.HasHeaderStyle))
								s.Append(GetStyleName(column.Band.FooterStyleMerged, lo.Name + RenderDHTMLGrid.DASH + column.Band.Index.ToString() + RenderDHTMLGrid.DASH + footerClassStr));
							else
								s.Append(GetStyleName(lo.FooterStyleMerged, lo.Name + RenderDHTMLGrid.DASH + footerClassStr));
						}
				}
			}

			// Without a column footer style, part 1 has no inline styles other than hiding a
			// hidden, non-`ServerOnly` column.
			if(part==1 && column.Hidden && !column.ServerOnly)
				s.Append("display:none;");
												  
			return s.ToString();
		}

        internal override string ResolveRowLabelStyleString(UltraGridRow row)
        {

            // Unlike the footer wrapper, these attributes use single quotes and are returned
            // already wrapped as ` class='…'` or ` style='…'`.
            StringBuilder s = new StringBuilder();

            if (row != null)
            {
                // Get row level
                row.GetRowLevel();

                // Check Row Selector's Style
                if (row.HasRowSelectorStyle)
                {
                    if (row.RowSelectorStyleMerged.CssClass.Length != 0)
                        s.Append(" class='" + row.RowSelectorStyleMerged.CssClass + "'");

                    GridItemStyle s1 = row.RowSelectorStyleMerged;
                    s.Append(" style='" + writeStyles(s1, "") + ((s1.HorizontalAlign != HorizontalAlign.Center) ? "text-align:center;" : String.Empty) + "'");
                    return s.ToString();
                }

                // Check band's Row Selector's Style
                if (row.Band != null)
                    if (row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle)
                    {
                        s.Append(GetStyleName(row.Band.RowSelectorStyleMerged, lo.Name + RenderDHTMLGrid.DASH + row.Band.Index.ToString() + RenderDHTMLGrid.DASH + rowLabelClassStr));

                        if (s.Length > 0)
                        {
                            s.Insert(0, " class='");
                            s.Append("'");
                        }
                        return s.ToString();
                    }
            }

            // Get default band style
            if (currentBand.HasRowSelectorStyle || currentBand.HasHeaderStyle)
            {
                s.Append(GetStyleName(currentBand.RowSelectorStyleMerged, lo.Name + RenderDHTMLGrid.DASH + currentBand.Index.ToString() + RenderDHTMLGrid.DASH + rowLabelClassStr));
            }
            else
                s.Append(GetStyleName(currentBand.RowSelectorStyleMerged, lo.Name + RenderDHTMLGrid.DASH + rowLabelClassStr));

            if (s.Length > 0)
            {
                s.Insert(0, " class='");
                s.Append("'");
            }

            return s.ToString();
        }
		/// <summary>
		/// Uses the same row-then-band order as `ResolveRowLabelStyleString`, but the final
		/// fallback is the layout's merged selector style instead of `currentBand`.
		/// </summary>
		internal override GridItemStyle ResolveRowLabelStyle(UltraGridRow row)
		{
			if(row != null)
			{
				if(row.HasRowSelectorStyle)
				{
					return row.RowSelectorStyleMerged;
				}

				if(row.Band != null)
					if(row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle)
					{
						return row.Band.RowSelectorStyleMerged;
					}
			}
			return lo.RowSelectorStyleMerged;
		}
		#endregion


		internal string ReplaceLeadTrialSpaces(string s, bool translateLineBreaks)
		{
			if(s==null)
				return null;

			// `f` counts leading spaces. `l` counts trailing spaces only when `f < s.Length`, so
			// an all-space string keeps `l` at 0 and is padded entirely from `f`.
			int f=0;
			for(;f<s.Length && s[f]==' ';f++);
			int l=0;
			for(;f<s.Length && l<s.Length && s[s.Length-1-l]==' ';l++);

			// Strings without edge spaces are returned unchanged, or with line breaks translated,
			// and the shared builder is left untouched.
			if(f==0 && l==0)
				if(translateLineBreaks)
					return UltraGridColumn.TranslateLineBreaks(s);
				else
					return s;

			// The renderer-level `sb` builder is reused and cleared first, so any content it held
			// is discarded. Example: "  ab " gives `f`=2 and `l`=1, producing
			// "&nbsp;&nbsp;ab&nbsp;". For "   ", `f`=3 and `l`=0, producing three `&nbsp;` and an
			// empty middle.
			sb.Remove(0, sb.Length);
            
			for (int i=0; i<f; i++)
				sb.Append("&nbsp;");

			sb.Append(s.Substring(f, s.Length-f-l));

            
			for (int i=0; i<l; i++)
				sb.Append("&nbsp;");

			if(translateLineBreaks)
				return UltraGridColumn.TranslateLineBreaks(sb.ToString());
			return sb.ToString();
		}

		private void ClearRowNumbersFromDataIslands(RowsCollection rc)
		{
			// Resets the counter on this collection and then recurses depth-first into every row's
			// child rows. Recursion depth equals the nesting depth of the rows.
			rc.CurrentRowNumber = 0;
			foreach(UltraGridRow r in rc)
			{
				ClearRowNumbersFromDataIslands(r.Rows);
			}
		}

		internal override void RenderAddNewRowStationary(AddNewRowView view)
		{
			// The temporary row holds one cell per root-band column, seeded with that column's
			// `DefaultValue`.
			UltraGridRow row = new UltraGridRow();
			row.IsAddNewRow = true;
			
			ColumnsCollection columns = lo.Rows.Band.Columns;
            
			for(int i = 0, count = columns.Count; i < count; i++)
			{
                
				row.Cells.Add(new UltraGridCell(columns[i].DefaultValue));
			}
			// The row must be removed from the same position it was inserted at, either index 0 or
			// the last index, so that `lo.Rows` is restored after rendering.
			if(view == AddNewRowView.Top)
				lo.Rows.Insert(0,row, false);
			else
				lo.Rows.Add(row, false, false);

			// Applies only to a bottom row with separate borders, when band 0's row top-border
			// width is explicitly 0. The temporary row's top width then becomes the band's
			// `BorderWidth`, or `WidthBottom` if `BorderWidth` is empty. Example: `BorderWidth`
			// empty and `WidthBottom` 2px give `WidthTop` = 2px; a value of 1.5 is truncated to
			// 1px by the `int` cast.
			if(view == AddNewRowView.Bottom && lo.Bands[0].BorderCollapseResolved == BorderCollapse.Separate)
			{
				if(!lo.Bands[0].RowStyleMerged.BorderDetails.WidthTop.IsEmpty)
				{
					if(lo.Bands[0].RowStyleMerged.BorderDetails.WidthTop.Value == 0)
					{
						if(!lo.Bands[0].RowStyleMerged.BorderWidth.IsEmpty || !lo.Bands[0].RowStyleMerged.BorderDetails.WidthBottom.IsEmpty)
							row.Style.BorderDetails.WidthTop = Unit.Pixel((int)(lo.Bands[0].RowStyleMerged.BorderWidth.IsEmpty?lo.Bands[0].RowStyleMerged.BorderDetails.WidthBottom.Value:lo.Bands[0].RowStyleMerged.BorderWidth.Value));
					}
				}
			}

            // The pre-area, the label and then the data are rendered while the row is still in
            // `lo.Rows`, before it is removed.
            RenderRowPreArea(row);
			RenderRowLabel(row);
			RenderRowData(row);
			if(view == AddNewRowView.Top)
				lo.Rows.RemoveAt(0);
			else
				lo.Rows.RemoveAt(lo.Rows.Count - 1);
		}

        /// <summary>
        /// Url-encodes a string using UTF16.
        /// For XP SP2 and .NET 1.1 compatibility, we call the overload that is marked as 'not cls compliant' within wrapper method.
        /// </summary>
        /// <param name="enc">The string to encode.</param>
        /// <param name="replacePlus">Replace url encoded spaces as plus symbol, '+'.</param>
        /// <returns>Encoded string.</returns>
        internal static string UrlEncode(string enc, bool replacePlus)
        {
            // `UrlEncodeUnicode` writes spaces as "+" and encodes a literal "+" as "%2b". With
            // `replacePlus` set, only the encoded spaces are therefore swapped for
            // `GridRendererBase.SPACE`.
            string sEnc = UrlEncode(enc);

            // URL encode the string to process the '\n' and '\r' */
            if (replacePlus)
                return sEnc.Replace("+", GridRendererBase.SPACE);
            else
                return sEnc;
        }

        /// <summary>
        /// Wrapper method for HttpUtility.UrlEncodeUnicode. This method is always called from one place.
        /// It's been moved here as so to be fault tolerant for XP SP2 and .NET 1.1 only,
        /// and automagically migrate to cls complaint method when migrated.
        /// </summary>
        /// <param name="enc">The string to encode.</param>
        /// <returns>Encoded string.</returns>
        internal static string UrlEncode(string enc)
        {
            return HttpUtility.UrlEncodeUnicode(enc);
        }

        internal static string UrlDecode(string enc)
        {
            // Decodes escape sequences using UTF-7 as the byte encoding.
            return HttpUtility.UrlDecode(enc, System.Text.Encoding.UTF7);
        }
    }
}
