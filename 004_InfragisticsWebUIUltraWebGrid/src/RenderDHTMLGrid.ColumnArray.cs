/*
 * Builds, for one band of the grid, a client-script array literal with one nested array per
 * column, holding quoted strings, integers and lowercase booleans in a fixed order. The entries
 * carry no names, so only their position identifies them, and inserting or moving an entry shifts
 * every later one. While writing a column, RenderColumnArray may resolve an editor control through
 * FindControlNearGrid and FindControlOnPage and store that control's client id on the column
 * before writing it. It also writes value-list items, a template bitmask, matching validator
 * client ids and the resolved style strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Renderer that produces client script for the dhtml grid.
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// returns the column array only
		/// </summary>
		internal override string RenderColumnArray( int bandNo )
		{
			// Opens the outer array; each column adds one inner array, and commas go only between
			// columns, so a band with no columns yields "[]".
			StringBuilder oStr = new StringBuilder("[");

			// bandNo must be a valid index into lo.Bands.
			UltraGridBand band = lo.Bands[ bandNo ];
			

			if (band.GridLinesResolved != UltraGridLines.Both)
			{
				switch(band.GridLinesResolved) 
				{
				case UltraGridLines.None:
					break;
				case UltraGridLines.Horizontal:
					break;
				case UltraGridLines.Vertical:
					break;
				}
			}

			/* 
			 * Render an array of columns info
			 */ 
			for (int i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn col = band.Columns[ i ];

				// Computed before the column's array is opened; the result is written much later,
				// in the cell-wrap-style slot, while the variant with argument 1 is written near
				// the end.
				string cellWrapStyle = ResolveStyleString(col, 0);

				string columnFooterWrapStyle = ResolveColumnFooterStyleString(col, 0);
				columnFooterWrapStyle = ResolveColumnFooterStyleString(col, 0);

				oStr.Append("[");
				oStr.Append(QUOTE);
				// The key is URL-encoded so that quotes and other special characters cannot end
				// the quoted literal early, and every '+' in the encoded text becomes a space; a
				// null key is written as an empty string.
				oStr.Append(
					UrlEncode( col.Key == null ? string.Empty : col.Key ).Replace("+", " "));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append(
					UrlEncode( col.HeaderText  == null ? string.Empty : col.HeaderText ).Replace("+", " "));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				// Enum and numeric settings are written as plain integers, and booleans are
				// lowercased to "true" or "false" so they read as script boolean literals.
				oStr.Append( col.DataTypeInt().ToString( ) );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.CellMultiline).ToString() );
				oStr.Append(COMMA);				
				oStr.Append( col.Hidden.ToString().ToLower( CultureInfo.CurrentCulture ) );
				oStr.Append(COMMA);
				
				oStr.Append( ((int)col.AllowGroupBy).ToString() );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.AllowResize).ToString() );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.AllowUpdate).ToString() );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.Case).ToString() );
				oStr.Append(COMMA);
				oStr.Append( col.FieldLen.ToString() );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.CellButtonDisplay).ToString() );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.HeaderClickAction).ToString() );
				oStr.Append(COMMA);
				oStr.Append( col.IsGroupByColumn.ToString().ToLower( CultureInfo.CurrentCulture ) );
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.Format );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append( col.Selected.ToString().ToLower( CultureInfo.CurrentCulture ) );
				oStr.Append(COMMA);
				oStr.Append( ((int)col.SortIndicator).ToString() );
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.NullText );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);

				//cell button style
				oStr.Append(QUOTE);
				// With a cell button style, the value is the style's own CssClass plus a space
				// (when a class is set), then a generated name of grid name, band index, column
				// index and suffix joined by DASH; for example, class "btn" on band 0, column 2
				// gives "btn " followed by that generated name. Without the style, the value is an
				// empty string. The next two entries follow the same pattern for the selected cell
				// and selected header styles.
				oStr.Append( col.HasCellButtonStyle ? (((Style)col.CellButtonStyle).CssClass != null && ((Style)col.CellButtonStyle).CssClass.Length != 0 ? ((Style)col.CellButtonStyle).CssClass + " " : "") + lo.Name + DASH + col.Band.Index + DASH + col.Index + DASH + cellButtonClassStr : "");
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				
				//Selected Cell Style
				oStr.Append(QUOTE);
				oStr.Append( col.HasSelectedCellStyle ? (((Style)col.SelectedCellStyleMerged).CssClass != null && ((Style)col.SelectedCellStyleMerged).CssClass.Length != 0 ? ((Style)col.SelectedCellStyleMerged).CssClass + " " : "") + lo.Name + DASH + col.Band.Index + DASH + col.Index + DASH + selectedColumnItemClassStr : "");
				oStr.Append(QUOTE);
				oStr.Append(COMMA);

				//Selected Header Style
				oStr.Append(QUOTE);
				oStr.Append( col.HasSelectedHeaderStyle ? (((Style)col.SelectedHeaderStyleMerged).CssClass != null && ((Style)col.SelectedHeaderStyleMerged).CssClass.Length != 0 ? ((Style)col.SelectedHeaderStyleMerged).CssClass + " " : "") + lo.Name + DASH + col.Band.Index + DASH + col.Index + DASH + selectedColumnHeaderClassStr : "");
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				
 
				// After the column type and the value-list prompt comes an inner array of
				// value-list items, which is filled only for DropDownList columns and otherwise
				// stays "[]".
				oStr.Append( ((int)col.Type).ToString() );
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.ValueList.Prompt );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append("[");

				// combo stuff
				if ( col.Type == ColumnType.DropDownList )
				{
					// Each item becomes a pair [value, text]. The value is DataValue when it is
					// non-empty (a DateTime is formatted with UltraWebGrid.USCulture so its text
					// does not depend on the server culture), otherwise DisplayText, otherwise "".
					// Double quotes are escaped with a backslash.
					for ( int j = 0; j < col.ValueList.ValueListItems.Count; j++ )
					{
						ValueListItem item = col.ValueList.ValueListItems[ j ];
						if ( item.DataValue != null && item.DataValue.ToString().Length != 0 )
						{
							oStr.Append("[");
							oStr.Append(QUOTE);
							oStr.Append( item.DataValue is System.DateTime ? ((System.DateTime)item.DataValue).ToString( UltraWebGrid.USCulture ) : item.DataValue.ToString().Replace("\"","\\\"") );
							oStr.Append(QUOTE);
							oStr.Append(COMMA);
						}
						else if ( item.DisplayText != null && item.DisplayText.Length != 0 )
						{
							oStr.Append("[");
							oStr.Append(QUOTE);
							oStr.Append( item.DisplayText.Replace("\"","\\\"") );
							oStr.Append(QUOTE);
							oStr.Append(COMMA);
						}
						else
						{
							oStr.Append("[");
							oStr.Append(QUOTE);
							oStr.Append("");
							oStr.Append(QUOTE);
							oStr.Append(COMMA);
						}

						// The text is DisplayText unless it is empty or the list's DisplayStyle is
						// DataValue, then the DataValue text, then "". For example, DataValue 5
						// and DisplayText "Five" give ["5","Five"], or ["5","5"] under DataValue
						// display. A comma follows every pair except the last.
						if ( item.DisplayText != null && item.DisplayText.Length != 0 && col.ValueList.DisplayStyle != ValueListDisplayStyle.DataValue )
						{
							oStr.Append(QUOTE);
							oStr.Append( item.DisplayText.Replace("\"","\\\"") );
							oStr.Append(QUOTE);
							oStr.Append("]");
							oStr.Append( j == col.ValueList.ValueListItems.Count - 1 ? string.Empty : COMMA );
						}
						else if ( item.DataValue != null && item.DataValue.ToString().Length != 0 )
						{
							oStr.Append(QUOTE);
							oStr.Append( item.DataValue.ToString().Replace("\"", "\\\""));
							oStr.Append(QUOTE);
							oStr.Append("]");
							oStr.Append( j == col.ValueList.ValueListItems.Count - 1 ? string.Empty : COMMA );
						}
						else
						{
							oStr.Append(QUOTE);
							oStr.Append(QUOTE);
							oStr.Append("]");
							oStr.Append( j == col.ValueList.ValueListItems.Count - 1 ? string.Empty : COMMA );
						}
					}
				}

				// Stays empty unless a WebCombo is assigned. Its client id has ':' removed and '_'
				// turned into 'x', so "Form1_Combo1" becomes "Form1xCombo1".
				string embeddedEditorID = "";
				
				// this code appears to be designed to figure out if the assigned editor control
				// exists on the page, and has a proper id ie. if you set the UC.ID to TheEditor, the
				// value returned should be TheEditor_Grid1 as we don't want to assign the clientid until
				// after the grid has been rendered - ClientId and UniqueId could change
				if ( col.ValueList.WebCombo != null )
				{
					embeddedEditorID = ((Control)col.ValueList.WebCombo).ClientID.Replace( ":", "" );
					embeddedEditorID = embeddedEditorID.Replace( "_", "x" );
				}

				// The lookup changes the column itself: when the found control implements
				// IProvidesEmbeddableEditor and can edit the column's data type, its
				// EditorClientID, or failing that its ClientID, is stored on col.EditorClientID. A
				// found control without the interface throws an exception with a localized
				// message, and a control that is not found changes nothing.
				if(col.EditorControlID != null && col.EditorControlID.Length > 0)
				{
					Control control = FindControlNearGrid(lo.Grid, col.EditorControlID);
					if(control != null)
					{
                        if (control is Infragistics.WebUI.Shared.IProvidesEmbeddableEditor)
					    {
                            Infragistics.WebUI.Shared.IProvidesEmbeddableEditor iEdit = (Infragistics.WebUI.Shared.IProvidesEmbeddableEditor)control;
							if(iEdit.CanEditType(Type.GetType(col.DataType)))
							{
								col.EditorClientID = iEdit.EditorClientID;
								if(col.EditorClientID == null || col.EditorClientID.Length == 0)
									col.EditorClientID = control.ClientID;
							}
						}
						else
							throw new Exception(
								string.Format( SR.GetString("LE_EmbeddableEditorNotIProvideEmbeddableEditor"), col.EditorControlID, col.Id ));
					}
				}

				// Add a bitmask of which templates are defined.
				//
				// use a bit field so in the future you could add templates for
				// "footer" or any other category without modifying any code
				const int NO_TEMPLATE = 0x0;
				// Flags combine with OR, so a column with header and cell templates gets 0x1 | 0x2
				// = 3, and any non-templated column gets 0.
				const int HAS_HEADER_TEMPLATE = 0x1;
				const int HAS_CELL_TEMPLATE = 0x2;
				const int HAS_FOOTER_TEMPLATE = 0x4;

				int templateBitField = NO_TEMPLATE;

				// Check to see if this is a column that is templated.
				TemplatedColumn templatedColumn = col as TemplatedColumn;

				if ( templatedColumn != null )
				{
					if (templatedColumn.HeaderTemplate != null)
						templateBitField |= HAS_HEADER_TEMPLATE;
					if ( templatedColumn.CellTemplate != null )
						templateBitField |= HAS_CELL_TEMPLATE;
					if ( templatedColumn.FooterTemplate != null )
						templateBitField |= HAS_FOOTER_TEMPLATE;
				}

				// Render the default value
				string defaultValueText = string.Empty;

				// A null default falls back to the resolved null text, and a DateTime uses the US
				// culture, as the value-list items do.
				if ( col.DefaultValue == null )
					defaultValueText = col.NullTextResolved;
				else if (col.DefaultValue is System.DateTime)
					defaultValueText = ((System.DateTime)col.DefaultValue).ToString ( UltraWebGrid.USCulture );
				else
					defaultValueText = col.DefaultValue.ToString ( );

				// Need to escape the backslash so that it does not invalidate the string
				defaultValueText = defaultValueText.Replace( "\\", "\\\\" );

				// Closes the value-list item array, then writes the value-list style name, the
				// editor id, the default value and the template bitmask. The editor id is the
				// stored EditorClientID only for Custom columns where it is non-empty; otherwise
				// it is embeddedEditorID, which may be "".
				oStr.Append("]");
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( GetStyleName( col.ValueList.Style, lo.Name + DASH + valueListClassStr + DASH + band.Index + DASH + i ));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.Type == ColumnType.Custom && col.EditorClientID != null && col.EditorClientID.Length > 0 ? col.EditorClientID : embeddedEditorID);
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				
				oStr.Append( QUOTE);
				oStr.Append( defaultValueText );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append( templateBitField.ToString().ToLower(CultureInfo.CurrentCulture) );
				oStr.Append(COMMA);
				
				// Render the validators
				oStr.Append("[");
				
				// Every validator item on the column is compared with every page validator. A page
				// validator matches when its ID equals the item's Value, its naming container ID
				// equals the grid's, and it is enabled with client script on. Each matching pair
				// writes one quoted ClientID, so an item listed twice is written twice. needComma
				// keeps a comma from appearing before the first id.
				bool needComma = false;
				for ( int valIndex = 0; valIndex < col.Validators.Count; valIndex++ )
				{
					for ( int pageValidatorIndex = 0; pageValidatorIndex < lo.Grid.Page.Validators.Count; pageValidatorIndex++ )
					{
						// Page validators that are not BaseValidator instances are skipped.
						if ( lo.Grid.Page.Validators[pageValidatorIndex] is BaseValidator )
						{
							System.Web.UI.WebControls.BaseValidator val = 
								(System.Web.UI.WebControls.BaseValidator) lo.Grid.Page.Validators[ pageValidatorIndex ];
							// Also make sure the Validator exists in the same NamingContainer.
							if ( ((ValidatorItem)col.Validators[valIndex]).Value == val.ID &&
								((Control)lo.Grid).NamingContainer.ID == val.NamingContainer.ID &&
								val.Enabled == true && val.EnableClientScript == true )
							{
								if (needComma)
									oStr.Append( COMMA );

								needComma = true;
							
								oStr.Append( QUOTE );
								oStr.Append( val.ClientID );
								oStr.Append( QUOTE );
							}
						}
					}
				}

				// Concatenates the inline styles for body cells. The grid default and band
				// fixed-cell styles are added only when fixed headers are in use and this column's
				// header is fixed, and the column's own cell style is appended last.
				StringBuilder bodyStyle = new StringBuilder();

				if (lo.UseFixedHeaders && col.Header.Fixed)
				{
					if (lo.HasFixedCellStyleDefault)
						bodyStyle.Append(writeStyles(lo.FixedCellStyleDefault, ""));

					if (col.Band.HasFixedCellStyle)
						bodyStyle.Append(writeStyles((Style)col.Band.FixedCellStyle, ""));
				}

				if (col.HasCellStyle)
					bodyStyle.Append(writeStyles((Style)col.CellStyle, ""));

				// Closes the validator array, then writes the cell style's CssClass, the combined
				// inline style and the resolved width.
				oStr.Append("]");
				oStr.Append(COMMA);
				oStr.Append( QUOTE );
				oStr.Append( col.HasCellStyle ? ((Style)col.CellStyle).CssClass : "");
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append(bodyStyle);
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append(col.WidthResolved); 
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				// The AllowNull property is used for
				// editing capabilities
				oStr.Append( col.AllowNull.ToString().ToLower() );
				oStr.Append(COMMA);


				// && binds tighter than ||, so this means (HasCellStyle && CellStyle.Wrap) || the
				// band's merged row style Wrap; a band row style with Wrap makes every column
				// true.
				oStr.Append((col.HasCellStyle && col.CellStyle.Wrap || col.Band.RowStyleMerged.Wrap).ToString().ToLower());
				oStr.Append(COMMA);
				oStr.Append(col.ServerOnly.ToString().ToLower());
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
					// add the wrap styles to the already created cell styles
				oStr.Append(cellWrapStyle);
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				// Sizes the cell button. Under IE5, a button style with an explicit width or
				// height gives "". Otherwise, "width:100%;" is added when the width is empty and
				// "height:100%;" when the height is empty, so a 20px width with no height gives
				// "height:100%;".
				oStr.Append(lo.Browser == BrowserTarget.IE5 && col.HasCellButtonStyle && (!((Style)col.CellButtonStyle).Width.IsEmpty || !((Style)col.CellButtonStyle).Height.IsEmpty)? "" : (((Style)col.CellButtonStyle).Width.IsEmpty ? "width:100%;" : "") + (((Style)col.CellButtonStyle).Height.IsEmpty ? "height:100%;" : ""));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(col.Header.Fixed.ToString().ToLower());
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append(columnFooterWrapStyle);
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append((int)col.Header.FixedHeaderIndicator); 
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				// Written only when the column has a footer whose caption is non-empty; otherwise
				// "".
				oStr.Append(col.HasFooter && col.Footer.Caption != null && col.Footer.Caption.Length > 0 ? col.Footer.Caption : "");
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append(ResolveStyleString(col, 1));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				
				oStr.Append(QUOTE);
				oStr.Append(ResolveColumnFooterStyleString(col, 1));
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				
				oStr.Append((col.Header.StyleMerged.Wrap).ToString().ToLower());
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				// Header image URL and alternate text are encoded the same way as the key; the
				// image height and width that follow are written as their ToString text.
				oStr.Append( UrlEncode( col.Header.Image.Url == null ? string.Empty : col.Header.Image.Url ).Replace("+", " ") );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( UrlEncode( col.Header.Image.AlternateText == null ? string.Empty : col.Header.Image.AlternateText ).Replace("+", " ") );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.Header.Image.Height.ToString() );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				oStr.Append(QUOTE);
				oStr.Append( col.Header.Image.Width.ToString() );
				oStr.Append(QUOTE);
				oStr.Append(COMMA);
				// MergeCells is the last entry of the column's array, which is then closed.
				oStr.Append(col.MergeCells.ToString().ToLower());
				oStr.Append("]");
				
				if ( i < band.Columns.Count - 1 )
				{
					oStr.Append( COMMA );
				}
			}

			oStr.Append("]");

			return oStr.ToString();
		}

        /// <summary>
        /// Climbs from the grid's parent to the nearest UserControl, HtmlForm or Page and searches
        /// that container's children, starting with user controls that are not entered. If the grid
        /// has no such ancestor, including when it has no parent, it returns null.
        /// </summary>
        internal static Control FindControlNearGrid(UltraWebGrid grid, string controlID)
        {
            Control n = null;

            n = grid.Parent;

            while ( n != null &&
                ! ( n is UserControl ) &&
                ! ( n is HtmlForm ) &&
                ! ( n is Page ) )
                n = n.Parent;

            if ( n != null )
                return FindControlOnPage( n.Controls, controlID, false );
            else
                return null;
        }

        /// <summary>
        /// Searches with descent into user controls turned on.
        /// </summary>
        internal static Control FindControlOnPage( ControlCollection controls, string controlID )
        {
            return FindControlOnPage( controls, controlID, true );
        }

        /// <summary>
        /// Depth-first, in control-tree order: a control matches on UniqueID or ID, and the first
        /// match wins, so duplicate IDs resolve to the earliest one. The recursive call uses the
        /// two-argument overload, so a false scanUserControls stops descent only into user controls
        /// directly in the starting collection; deeper levels do enter user controls.
        /// </summary>
        internal static Control FindControlOnPage( ControlCollection controls, string controlID, bool scanUserControls )
        {
			for (int i = 0; i < controls.Count; i++)
			{
				Control oControl = (Control)controls[i];

				if ( oControl.UniqueID == controlID )
					return oControl;

				if ( oControl.ID == controlID )
					return oControl;

				if ( ! ( oControl is UserControl ) || scanUserControls )
					if ( oControl.Controls != null && 
						oControl.Controls.Count > 0)
					{
						Control oNested = FindControlOnPage( oControl.Controls, controlID );
						if ( oNested != null )
							return oNested;
					}
			}

            return null;
        }

		/// <summary>
		/// Appends one ["name", param] pair followed by the given separator; wfCSE(sb, "x", 3, ",")
		/// appends ["x", 3],. The name is inserted without escaping.
		/// </summary>
		private void wfCSE( System.Text.StringBuilder str, string name, int param, string comma)
		{
			const string temp = "[\"{0}\", {1}]{2}";
			str.Append(string.Format(temp, name, param, comma));
		}
	}
}
