/*
 * Produces the HTML of grid cells and the attributes inside their table-cell tags for the DHTML
 * renderer. GetRenderedCellText picks markup by column type: a button input, a checkbox input, an
 * anchor, or escaped text. It wraps that markup in nobr when the merged style disables wrapping,
 * and RenderCellText writes the result out. RenderCellPreArea writes the id, row and column spans,
 * style, edit flag, unformatted value and title of each cell; across calls it collects the ids of
 * selected cells in selectedCellsInfo. The group-by methods emit class and style attributes, and
 * button rendering reuses the shared cellButtonRenderer buffer.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;
using System.Text;
using System.Globalization;

#endregion

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid: GridRendererBase
	{
		/// <summary>
		/// Builds the cell's inner HTML in sb, with s holding the type-specific markup chosen by
		/// the switch. If s ends up null, the column's null text is used instead, and &amp;nbsp; is
		/// used when there is none.
		/// </summary>
		internal string GetRenderedCellText(UltraGridCell cell, bool wrapped)
		{
			StringBuilder sb = new StringBuilder();
			
			string s = null;
			
			// Get cell text value
			string text = cell.GetText();
			
			// Get the column that the cell belongs to. We need to check the column type of it
			UltraGridColumn col = cell.Column;

			switch(col.Type)
			{
				case(ColumnType.Button):
					// The input button appears only when the column always shows buttons and the
					// grid's ReadOnly is NotSet. Otherwise the cell shows escaped text like a
					// plain cell, and the column's multiline setting is passed on.
					if (col.CellButtonDisplay == CellButtonDisplay.Always && lo.ReadOnly == ReadOnly.NotSet)
						s = RenderCellButton(cell);
					else
						s = ReplaceLeadTrialSpaces( col.ConvertToBrowserFriendly(text), col.CellMultiline == CellMultiline.Yes);
					break;

				case(ColumnType.CheckBox):
					bool cellValue = false;
					object valueCheckBox = cell.Value;
					bool valueStrCheckbox;
					string valueString;
					// A bool value is used as is, and null is unchecked. Any other value is
					// unchecked when it is an empty or "false" string (case-insensitive), when
					// cell.Text is "false", or when the text is exactly "0"; everything else is
					// checked. For example, "FALSE" gives unchecked, an int 0 shown as "0" gives
					// unchecked, and "yes" gives checked.
					if(valueCheckBox is bool)
						cellValue = (bool)valueCheckBox;
					else if(valueCheckBox == null)
						cellValue = false;
					else
					{
						valueString = valueCheckBox as string;
						bool isStr = valueString != null;
						valueStrCheckbox = isStr ? ( valueString.Length == 0 || (0 == String.Compare(valueString, "false", true, System.Globalization.CultureInfo.CurrentCulture)) ) : false;
						if(	 valueStrCheckbox || 
							(0 == String.Compare(cell.Text, "false", true, System.Globalization.CultureInfo.CurrentCulture)) || 
							text.Equals("0")
							)
							cellValue = false;
						else
							cellValue = true;
					}

					s = RenderCellCheckbox(cell, cellValue);
					break;

				case(ColumnType.HyperLink):
				default:
					// An anchor is rendered when the cell has a non-empty TargetURL or the column
					// is a HyperLink column. Every other type falls through to escaped text.
					if(cell.TargetURL != null && cell.TargetURL.Length > 0 || col.Type == ColumnType.HyperLink)
					{
						string colorStr = "";
						if(col.ChangeLinksColor == true)
							colorStr = " style='color:#" + tohex(((Style)ResolveStyle(cell)).ForeColor.ToArgb()) + ";'";

						// When text is null, the else branch renders an anchor with an empty href
						// that shows the column's null text, or is followed by &nbsp; when there
						// is none.
						if(text != null)
						{
							string target = text;
							string targetStr = string.Empty;
							
							if(cell.TargetURL != null && cell.TargetURL.Length > 0)
							{
								target = cell.TargetURL;
							}
							// A leading "@" carries a target window. "@[main]page.htm" gives
							// target "main" and href "page.htm", and "@page.htm" opens in
							// "_blank". If "[" has no "]" after it, only the "[" is dropped and no
							// target is written.
							if(target.StartsWith("@"))
							{
								target = target.Substring(1);

								if(target.StartsWith("["))
								{
									int i = target.IndexOf("]");
									if(i > 0)
									{
										targetStr = target.Substring(1, i - 1);
										target = target.Substring(i + 1);
									}
									else
										target = target.Substring(1);
								}
								else
									targetStr = "_blank";
								
								// In a HyperLink column, empty text is replaced by the stripped
								// target, so the link still shows something.
								if(col.Type == ColumnType.HyperLink)
								{
									if(text == null || text.Length == 0)
										text = target;
								}
							}

							// Any "@" still in the target makes the href a mailto: link. tabindex
							// -1 keeps the anchor out of the tab order. Empty text gives an empty
							// anchor followed by &nbsp;, so the cell is not left blank.
							s = "<a href=\"" 
								+ ((target.IndexOf('@') < 0) ? "" : "mailto:") 
								+ col.ConvertToBrowserFriendly(target, true) + "\"" 
								+ ((targetStr.Length > 0) ? " target=\"" + EncodeAttributeQuotes(HttpUtility.HtmlEncode(targetStr)) + "\"" : "")
								+ " tabindex=\"-1\""
								+ colorStr + ">" + ((text.Length > 0)? col.ConvertToBrowserFriendly(text) : "" )  + "</a>" + ((text.Length > 0)? "" : "&nbsp;");
						}
						else 
							s = "<a href=" + GridRendererBase.QUOTE + GridRendererBase.QUOTE + " tabindex=-1" + colorStr + ">" + ((col.NullTextResolved != null && col.NullTextResolved.Length > 0)? col.ConvertToBrowserFriendly(col.NullTextResolved, true) : "" )  + "</a>" + ((col.NullTextResolved != null && col.NullTextResolved.Length > 0) ? "" : "&nbsp;");


					}
					else
						s = ReplaceLeadTrialSpaces( col.ConvertToBrowserFriendly(text), col.CellMultiline == CellMultiline.Yes);
					break;

			}
			
				
			// For a templated column with a template and a valid CellItemIndex, the cell item
			// control renders straight to the writer o. sb stays empty, so the method returns "".
			// The Count check keeps the index inside CellItems.
			if (col is TemplatedColumn && ((TemplatedColumn)col).CellTemplate != null && cell.CellItemIndex != -1)
			{
				// currently the text will not be rendered (CellItems are implemented as controls)
				TemplatedColumn templCol = col as TemplatedColumn;
				CellItem cellItm = null;
				if (templCol.CellItems.Count > cell.CellItemIndex) 
					cellItm = templCol.CellItems[cell.CellItemIndex] as CellItem;
				if (cellItm != null)
					cellItm.RenderControl(o);
			}
			else
			{
				// nobr is added only when the merged style disables wrapping and the caller passes
				// wrapped. The closing tag further down uses the same test, so the two tags always
				// pair.
				if( !cell.StyleMerged.Wrap )
				{
					if( wrapped )
					{
						sb.Append("<nobr>");
					}				
				}

				// render default html rendering of cell
				if (s != null)
				{
					// Empty rendered text becomes &nbsp;. Null text falls back to the column's
					// null text, and then to &nbsp;.
					if(s.Length > 0)
					{
						sb.Append(s);	
					}
					else
					{
						sb.Append("&nbsp;");	
					}
				}
				else if(col.NullTextResolved != null && col.NullTextResolved.Length > 0)
				{
					sb.Append(col.ConvertToBrowserFriendly(col.NullTextResolved));
				}
				else
				{
					sb.Append("&nbsp;");
				}
				
				if( !cell.StyleMerged.Wrap )
				{
					if( wrapped )
					{
						sb.Append("</nobr>");
					}
				}
			}

			return sb.ToString();
		}

		internal override void RenderCellText(UltraGridCell cell)
		{
			w(GetRenderedCellText(cell));
		}

		/// <summary>
		/// Clears and refills the shared cellButtonRenderer buffer, so each call returns a fresh
		/// string from ToString. When the converted text is empty, the button caption falls back to
		/// the column's null text.
		/// </summary>
		internal virtual string RenderCellButton(UltraGridCell cell)
		{
			UltraGridColumn col = cell.Column;
			string s = col.ConvertToBrowserFriendly(cell.GetText());

			string nt = col.NullTextResolved;

			if((s == null || s.Length == 0) && nt != null && nt.Length > 0)
				s = col.ConvertToBrowserFriendly(nt);

			this.cellButtonRenderer.Remove(0, this.cellButtonRenderer.Length);
			this.cellButtonRenderer.Append("<input type=\"button\"");

			StringBuilder sb = cellButtonRenderer;
			// On IE5, an explicit button width or height means no inline style is written.
			// Otherwise each missing dimension is set to 100%, and position:relative is added when
			// a default row height is set, the browser level is not Xml, and the vertical align is
			// NotSet.
			if (lo.Browser == BrowserTarget.IE5 && col.HasCellButtonStyle
				&& ( !((Style)col.CellButtonStyle).Width.IsEmpty 
					|| !((Style)col.CellButtonStyle).Height.IsEmpty ))
			{
				sb.Append("");
			}
			else
			{
				sb.Append(" style=\"");
				bool isNeedToSetRelPos = !lo.RowHeightDefault.IsEmpty && 
										 lo.Grid.Browser != BrowserLevel.Xml &&
										 col.CellButtonStyle.VerticalAlign == VerticalAlign.NotSet;
				if (isNeedToSetRelPos)
					sb.Append("position:relative;");
				if( ((Style)col.CellButtonStyle).Width.IsEmpty )
					sb.Append("width:100%;");
				if( ((Style)col.CellButtonStyle).Height.IsEmpty )
					sb.Append("height:100%;");
					
				sb.Append("\"");
			}
			
			sb.Append(" value=\"");
			sb.Append(s);
			// The click handler gets the event, the grid name and the source element, so script
			// can find the clicked cell.
			sb.Append("\" onclick=\"igtbl_colButtonClick(event,'");
			sb.Append(lo.Name);
			sb.Append("',");
			sb.Append("null, igtbl_srcElement(event));\"");
			if (col.HasCellButtonStyle)
			{
				// The class is any CssClass followed by a per-column key: grid name, band index,
				// column index and cellButtonClassStr, joined by GridRendererBase.DASH.
				sb.Append(" class=\"");
				if(((Style)col.CellButtonStyle).CssClass.Length > 0)
					sb.Append(((Style)col.CellButtonStyle).CssClass + " ");
				sb.Append(lo.Name);
				sb.Append(GridRendererBase.DASH);
				sb.Append(col.Band.Index);
				sb.Append(GridRendererBase.DASH);
				sb.Append(col.Index);
				sb.Append(GridRendererBase.DASH);
				sb.Append(cellButtonClassStr);
				sb.Append("\"");
			}
			
			sb.Append(" tabindex=\"-1\"");
			
			// In Section 508 mode a title of the form "Header: caption" labels the button.
			if (lo.Section508Compliant)
			{
				sb.Append(" title=\"");
				sb.Append(col.ConvertToBrowserFriendly(col.HeaderText, true));
				sb.Append(": ");
				sb.Append(s);
				sb.Append("\"");
			}

			sb.Append(" />");

			return sb.ToString();
		}

		/// <summary>
		/// The checkbox is disabled when the cell is not editable. IE5 and IE6 hook
		/// onpropertychange and other browsers hook onchange; both call igtbl_chkBoxChange with the
		/// grid name. The class key is built the same way as for cell buttons.
		/// </summary>
		internal virtual string RenderCellCheckbox(UltraGridCell cell, bool cellValue)
		{
			bool hasButtonStyle = cell.Column.HasCellButtonStyle && !cell.Column.CellButtonStyle.IsEmpty();
			return "<input type='checkbox'" 
				+ ((cell.IsEditable())? "" : " disabled") 
				+ ((lo.Browser == BrowserTarget.IE5 || lo.Browser == BrowserTarget.IE6) ? " onpropertychange" : " onchange")
				+ "='igtbl_chkBoxChange(event,\"" +lo.Name + "\");'"  
				+ ((cellValue) ? " checked" : "") 
				+ ((hasButtonStyle) ? " class='" 
				+ ((((Style)cell.Column.CellButtonStyle).CssClass.Length > 0) ? ((Style)cell.Column.CellButtonStyle).CssClass + " " : "")
				+ lo.Name + GridRendererBase.DASH + cell.Column.Band.Index 
				+ GridRendererBase.DASH + cell.Column.Index + GridRendererBase.DASH 
				+ cellButtonClassStr + "'" : "") 
				+ " tabindex='-1' />";
		}

		/// <summary>
		/// A band-level group-by style takes precedence, and its class key includes the band index.
		/// Otherwise the grid-level key, without a band index, is used. The row's own non-empty
		/// style is then added inline.
		/// </summary>
		internal override void RenderGroupByRowStyleClass(UltraGridRow row)
		{
			string s;
            
			// Render page specific row Style (from server)
			if (row.Band.HasGroupByRowStyle)
			{
				GridItemStyle groupByRowStyle = row.Band.GroupByRowStyleMerged;
				s = GetStyleName(groupByRowStyle, lo.Name + GridRendererBase.DASH + row.Band.Index + GridRendererBase.DASH + groupByRowClassStr);
				if (s.Length > 0)
					wf(" class=\"{0}\"", s);
				
			}
			else
			{
				GridItemStyle groupByRowStyle = lo.GroupByRowStyleMerged;
				s = GetStyleName(groupByRowStyle, lo.Name + GridRendererBase.DASH + groupByRowClassStr );
				if (s.Length > 0)
					wf(" class=\"{0}\"", s);
			}

			if (row.HasStyle && !row.Style.IsEmpty())
			{
				wf(" style=\"{0}\"", writeStyles(row.Style,""));
			}

		}

		internal override void RenderGroupByBoxBandLabelStyleClass()
		{
			string s;

			GridItemStyle style = lo.GroupByBox.BandLabelStyleMerged;

			// A class attribute is written only when GetStyleName returns a non-empty name.
			s = GetStyleName(style, lo.Name + GridRendererBase.DASH + groupByBoxBandLabelClassStr);

			if (s.Length > 0)
				wf(" class=\"{0}\"", s);
		}

		/// <summary>
		/// Ids use "_anc" plus the parent row's level for add-new rows, and "_rc" plus the row's
		/// own level for other rows, followed by the column index. The id attribute is written only
		/// when there are merged cells or columns or the row is an add-new row.
		/// </summary>
		internal override void RenderCellPreArea(UltraGridRow row, UltraGridColumn column)
		{
			string rowLevelStr = String.Empty;
			string idString = String.Empty;

			UltraGridCell cl = row.Cells[column.Index];
			if (row.IsAddNewRow)
			{
				if (row.ParentRow != null)
					rowLevelStr = row.ParentRow.GetRowLevel(true);
				idString = string.Format("{0}_anc{1}_{2}", lo.Name, rowLevelStr, column.Index );
			}
			else
			{
				rowLevelStr = row.GetRowLevel();
				idString = string.Format("{0}_rc{1}_{2}", lo.Name, rowLevelStr, column.Index );
			}

			if (mergedCells.Count > 0 ||  row.IsAddNewRow || mergedColumns.Count > 0)
				if (idString.Length > 0)
					wf(" id='{0}'", idString);

			// Selected cells add their id, quoted, to a comma-separated list in selectedCellsInfo,
			// which builds up across cells.
			if (cl.Selected)
			{
				if (selectedCellsInfo == null)
					selectedCellsInfo = new StringBuilder ();

				if (selectedCellsInfo.Length > 0)
					selectedCellsInfo.Append (GridRendererBase.COMMA);

				selectedCellsInfo.Append (GridRendererBase.QUOTE);
				selectedCellsInfo.Append (idString);
				selectedCellsInfo.Append (GridRendererBase.QUOTE);
			}

			// Counts the following sibling rows whose value in this column equals this cell's; two
			// nulls count as equal. The scan stops at the end of the collection, at the paging
			// bound when internal row management and paging are both on, or, outside flat view,
			// after a row that has child rows. For example, values A, A, A, B starting at this row
			// give rowspan 3.
			if (column.MergeCells)
			{
				// Check if there are more rows below that have the same value
				int span = 1;
				int rIndex = row.Index + 1;
				while (row.ParentCollection[rIndex] != null && (!lo.EnableInternalRowsManagement  || !lo.Pager.AllowPaging || rIndex < lo.Pager.CurrentPageIndex * lo.Pager.PageSize)
					&& (lo.ViewType == ViewType.Flat || !row.ParentCollection[rIndex].PrevRow.HasChildRows)
					&& ( 
					(row.ParentCollection[rIndex].Cells[column.Index].Value == null && cl.Value == null) || 
					(cl.Value != null && cl.Value.Equals(row.ParentCollection[rIndex].Cells[column.Index].Value))
					)
					)
				{
					rIndex++;
					span++;
				}
				if (span > 1)
					wf(" rowspan='{0}'", span);
			}
			else
			{
				if (cl.ColSpan > 1 || cl.RowSpan > 1)
				{
					if (cl.ColSpan > 1)
						wf(" colspan='{0}'", cl.ColSpan);

					// Uses the same stopping rules but ignores values and stops once span reaches
					// cl.RowSpan. For example, RowSpan 4 with only two rows after this one gives
					// rowspan 3.
					if (cl.RowSpan > 1)
					{
						// Check if there are more rows below that have the same value
						int span = 1;
						int rIndex = row.Index + 1;
						while (row.ParentCollection[rIndex] != null && (!lo.EnableInternalRowsManagement  || !lo.Pager.AllowPaging || rIndex < lo.Pager.CurrentPageIndex * lo.Pager.PageSize) && (lo.ViewType == ViewType.Flat || !row.ParentCollection[rIndex].PrevRow.HasChildRows) && span < cl.RowSpan)
						{
							rIndex++;
							span++;
						}
						if (span > 1)
							wf(" rowspan='{0}'", span);
					}
				}
			}

			w(ResolveStyleString(cl));

			// Uses the same test as the button case above, so mousedown is cancelled only on cells
			// that show an always-visible button.
			if(column.Type == ColumnType.Button && column.CellButtonDisplay == CellButtonDisplay.Always && lo.ReadOnly == ReadOnly.NotSet)
				w(" onmousedown='return igtbl_cancelEvent(event);'");

			if (cl.AllowEditing != AllowEditing.NotSet)
				wf(" allowedit='{0}'", cl.AllowEditing.ToString().ToLower( System.Globalization.CultureInfo.CurrentCulture) );

			if( lo.ViewType == ViewType.OutlookGroupBy  || lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 0 )
				wf( " level='{0}_{1}'", row.GetPageRowLevel( lo ).Substring( 1 ), column.Index.ToString() );

			//Render the value as an attribute uV (unformatted value)
			string cellStr = column.ConvertToBrowserFriendly( column.GetCulturedText( cl.Value, UltraWebGrid.USCulture ) );

			// cellStr is the value as text in UltraWebGrid.USCulture, converted for the browser.
			// It is empty when the conversion gives null.
			if ( cellStr == null )
				cellStr = string.Empty;

			// uV is written in the first branch when the column has a Format or an editor able to
			// render its data type (dropdown lists excluded), or when the current culture is not
			// en-US and the value is a date, float, double or decimal. With the format
			// "MM/dd/yyyy" and no such editor, uV holds the formatted text instead.
			// unformattedPropertySet stops the non-blank uV at the end from being written a second
			// time.
			if ( cl.Value != null )
			{
				bool unformattedPropertySet = false;
				if ( (( column.Format != null && column.Format.Length != 0 || column.editorControl != null && column.editorControl.CanRenderType( Type.GetType( column.DataType ) ) ) && column.Type != ColumnType.DropDownList )
					|| ( System.Globalization.CultureInfo.CurrentCulture.Name != "en-US" && ( cl.Value is DateTime || cl.Value is float || cl.Value is double || cl.Value is decimal ) ) )
				{
					if( column.Format != null
						&& ( column.editorControl == null || !column.editorControl.CanRenderType( Type.GetType( column.DataType ) ) )
						&& column.Format.Equals( "MM/dd/yyyy" ) )
					{
						cellStr = column.GetFormattedText(row.GetCellValue(column));
						wf( " uV=\"{0}\"", HttpUtility.HtmlEncode( cellStr ) );

						if (column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null)
							wf( " iCT='{0}'", EncodeAttributeQuotes( cellStr ));
					}
					else
					{
						wf( " uV=\"{0}\"", HttpUtility.HtmlEncode( cellStr ) );
						
						if (column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null)
							wf( " iCT=\"{0}\"", EncodeAttributeQuotes( cellStr ));
					}
					unformattedPropertySet = true;
				}
				// Check for CellTemplate and attach its text to the unformatted value as iCT
				else if (column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null)
				{
					wf( " iCT='{0}'", EncodeAttributeQuotes( cellStr ));
				}
				else // Check for DDL's value
					if ( column.Type == ColumnType.DropDownList && cl.Value.ToString() != row.GetCellText( column ) ) 
				{
					// When having dropdowns but the DataValueField is different than Text then render uV and iDV whit the value
					wf( " iDV='{0}'", EncodeAttributeQuotes( cellStr ) );
				}
				// Render the unformatted value 
				if ( ! unformattedPropertySet && cellStr.Trim().Length != 0 )
				{
					wf( " uV=\"{0}\"", HttpUtility.HtmlEncode( cellStr ) );
				}
			}
			else
			{
				// A null value in a dropdown column still gets an empty iDV attribute.
				if ( column.Type == ColumnType.DropDownList ) 
					wf( " iDV='{0}'", "" );
			}
			
			// An explicit cell Title takes precedence. In Section 508 mode the title comes from a
			// resource format filled with the 1-based row number, the header text and the
			// formatted value, and child rows use their own format string.
			if (cl.Title != null && cl.Title.Length > 0)
				wf(" title=\"{0}\"", cl.Column.ConvertToBrowserFriendly( cl.Title, true));
			else if (lo.Section508Compliant)
			{
				string formatString;

				if (cl.Row.ParentRow != null)
					formatString = SR.GetString("Section508ChildRowTooltipFormat");
				else
					formatString = SR.GetString("Section508RowTooltipFormat");

				wf(string.Concat(" title=\"", formatString, "\""),
					cl.Row.Index + 1,
					cl.Column.ConvertToBrowserFriendly(column.HeaderText, true),
					cl.Column.ConvertToBrowserFriendly(column.GetFormattedText(cl.Value), true));
			}
			
			// The cell's TargetURL takes precedence. A HyperLink column without one uses cellStr
			// when it starts with "@", so script can read the embedded target.
			if (cl.TargetURL != null && cl.TargetURL.Length > 0)
				wf( " targetURL=\"{0}\"", cl.Column.ConvertToBrowserFriendly( cl.TargetURL, true ) );
			else
				if(cl.Column.Type == ColumnType.HyperLink)
				if(cellStr.StartsWith("@"))
					wf( " targetURL=\"{0}\"", EncodeAttributeQuotes( cellStr ) );
		}

		/// <summary>
		/// Encodes both quote characters, so the value cannot end either a single- or a
		/// double-quoted attribute. Null becomes an empty string.
		/// </summary>
		private static string EncodeAttributeQuotes(string value)
		{
			if (value == null)
				return string.Empty;
			return value.Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		#region RenderGeneralJavaScript

        /// <summary>
        /// Delegates to the overload that takes the grid, passing lo.Grid.
        /// </summary>
        public override string RenderGeneralJavaScript(Page page)
        {
            return RenderGeneralJavaScript(lo.Grid);
        }
        #endregion RenderGeneralJavaScript

	}
}
