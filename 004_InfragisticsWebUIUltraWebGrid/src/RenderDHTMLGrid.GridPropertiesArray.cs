using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing;
using System.Globalization;
using System.Web.SessionState;
using System.Security.Cryptography;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		internal override string RenderGridPropertiesArray()
		{
			// Group-by rows are only counted in OutlookGroupBy view. In every other view, 0 is
			// emitted as the GroupBy rows count.
			int groupByCount = 0;
			if (lo.ViewType == ViewType.OutlookGroupBy)
			{
				// get the count of the group by columns
				for (int i = 0; i < lo.Bands.Count; i++)
				{
					// The band's starting count is kept so the checks below can tell whether this
					// band added any group-by columns.
					int countBefore = groupByCount;
					for (int j = 0; j < lo.Bands[i].Columns.Count; j++)
					{
						if (lo.Bands[i].Columns[j].IsGroupByColumn)
							groupByCount++;
						// A band with merged cells turns off client sorting. Unlike the loop in
						// the else branch, this loop keeps going so that every group-by column is
						// still counted.
						if (lo.Bands[i].Columns[j].MergeCells)
							allowClientSort = false;
					}
					// depending on the ShowBandLabels property, we can determine how many band labels we have
					if(lo.GroupByBox.ShowBandLabels == ShowBandLabels.All) 
						groupByCount ++ ;
						// increment for any band label, because we cannot predict
						// whether post-render there will be any group by rows in this band
						// this means that we may have invalid band lables shown on client
					else if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly && groupByCount != countBefore) 
						groupByCount ++;
						// increment only if we know we have groupby columns in this band
					else if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || lo.GroupByBox.ShowBandLabels == 0)
					{
						// this flag is set when we have intermedated rows, which means that no recursion
						// may occur and we display no band labels if we have no group by columns
						// on serverside (client-side expand will not expand this band)
						// or we should display a band label of we have groupby columns in this band
						// in both cases we do not take into account the last band
						if (groupByCount != countBefore && i < lo.Bands.Count - 1)
							groupByCount++;
					}
				}
			}
			else
			{
				// No client sort in the ss mode with MergeCell=true
				for (int i = 0; i < lo.Bands.Count && allowClientSort; i++)
						for (int j = 0; j < lo.Bands[i].Columns.Count && allowClientSort; j++)
							if (lo.Bands[i].Columns[j].MergeCells)
								allowClientSort = false;                
			}

			// A PageCount of -1 means it hasn't been computed yet. It must be calculated here
			// because PageCount is written into the array further down.
			if (lo.Pager.AllowPaging && lo.Pager.PageCount == -1)
				lo.Grid.CalculatePageCount();

			string pageUrl = string.Empty;
			// pageUrl stays empty in the designer and when the grid isn't placed on a page,
			// because there is no Request to read.
			if (!lo.Grid.IsDesign && ((Control)lo.Grid).Page != null)
			{
				pageUrl = ((Control)lo.Grid).Page.Request.Url.AbsoluteUri;
				// This workaround for propper processing url if the web-aplication is running with apsx.cs mapping 
				if (!((Control)lo.Grid).Page.Request.FilePath.Equals(((Control)lo.Grid).Page.Request.CurrentExecutionFilePath))
				{
					pageUrl = pageUrl.Replace(((Control)lo.Grid).Page.Request.FilePath, ((Control)lo.Grid).Page.Request.CurrentExecutionFilePath);
				}
			}
			// Section 508 mode is emitted as "1" or "0", followed by the two tooltip format
			// strings the client uses in that mode.
			bool section508	= lo.Section508Compliant;

                        // The client reads this array by position, not by name. Adding, removing
                        // or reordering an entry shifts every later index, and the comments naming
                        // each entry are the only map. The nested activation block counts as a
                        // single element of the outer array.
                        return concat
			("[",
				addNewIncl.ToString().ToLower(CultureInfo.CurrentCulture), COMMA, // EnableAddNewRow
				((int)lo.AddNewBox.View).ToString(), COMMA, // Location
				((int)lo.AllowAddNewDefault).ToString(), COMMA, // AllowAddNewDefault
				((int)lo.AllowColSizingDefault).ToString(), COMMA, // AllowColSizingDefault
				((int)lo.AllowDeleteDefault).ToString(), COMMA, // AllowDeleteDefault
				((int)lo.AllowSortingDefault).ToString(), COMMA, // AllowSortingDefault
				QUOTE, GetItemClassName(), QUOTE, COMMA, // ClassNameAlt
				QUOTE, GetAltClassName(), QUOTE, COMMA, // ClassNameAltItem
				((int)lo.AllowUpdateDefault).ToString(), COMMA, // AllowUpdateDefault
				((int)lo.CellClickActionDefault).ToString(), COMMA, // CellClickActionDefault
				QUOTE, !lo.HasEditCellStyleDefault ? "" : concat
					((((Style)lo.EditCellStyleDefault).CssClass != null && ((Style)lo.EditCellStyleDefault).CssClass.Length > 0? 
					((Style)lo.EditCellStyleDefault).CssClass + " ": ""), lo.Name, DASH, editCellClassStr), QUOTE, COMMA, // ClassNameCellEdit
				((int)lo.ExpandableDefault).ToString(), COMMA, // ExpandableDefault
				QUOTE, GetStyleName(lo.FooterStyleMerged, concat(lo.Name, DASH, footerClassStr)), QUOTE, COMMA, // ClassNameFooter 
				QUOTE, GetGroupClassName(), QUOTE, COMMA,  // ClassNameGroup    
				groupByCount.ToString(), COMMA,      // GroupBy rows count
				QUOTE, GetStyleName(lo.HeaderStyleMerged, concat(lo.Name, DASH, headerClassStr)), QUOTE, COMMA, // ClassnameHeader 
				((int)lo.HeaderClickActionDefault).ToString(), COMMA, // HeaderClickDefaultAction
				lo.IndentationDefault.ToString(), COMMA, // Indentation
				QUOTE, lo.NullTextDefault, QUOTE, COMMA, // NullText
				QUOTE, GetRowExpAreaClassName(), QUOTE, COMMA, // ClassNameRowExpanderArea
				QUOTE, GetRowLabelClassName(), QUOTE, COMMA, // ClassGroupByRowLabel
				QUOTE, GetStyleName(lo.SelectedGroupByRowStyleMerged, concat(lo.Name, DASH, selectedGroupByRowClassStr)), QUOTE, COMMA, // ClassNameGroupBySelected
				QUOTE, GetStyleName(lo.SelectedHeaderStyleMerged, concat(lo.Name, DASH, selectedHeaderClassStr)), QUOTE, COMMA, // ClassNameHeaderSelected
				QUOTE, GetStyleName(lo.SelectedRowStyleMerged, concat(lo.Name, DASH, selectedItemClassStr)), QUOTE, COMMA, // ClassNameRowSelected
				((int)lo.RowSizingDefault).ToString(), COMMA,   // RowSizingDefault, whether the row can be sized - 000 - No, 010 - ByRow, 100 - ByGrid
				((int)lo.SelectTypeCellDefault).ToString(), COMMA, // SelectCellDefault
				((int)lo.SelectTypeColDefault).ToString(), COMMA, // SelectColDefault
				((int)lo.SelectTypeRowDefault).ToString(), COMMA, // SelectRowDefault
				((int)lo.GroupByBox.ShowBandLabels).ToString(), COMMA, // ShowBandLabels
				((int)lo.ViewType).ToString(), COMMA, // ViewType
				lo.Pager.AllowPaging.ToString().ToLower(CultureInfo.CurrentCulture), COMMA, //Paging Enabled
				lo.Pager.PageCount.ToString(), COMMA, //PageCount 
				lo.Pager.CurrentPageIndex.ToString(), COMMA, //PageIndex 
				lo.Pager.PageSize.ToString(), COMMA, // PageSize
				QUOTE, lo.ImageUrls.CollapseImageResolved, QUOTE, COMMA,  // CollapseImage
				QUOTE, lo.ImageUrls.ExpandImageResolved, QUOTE, COMMA, // ExpandImage
				QUOTE, lo.ImageUrls.CurrentRowImageResolved, QUOTE, COMMA, // CurrentRowImage
				QUOTE, lo.ImageUrls.CurrentEditRowImageResolved, QUOTE, COMMA, // CurrentEditRowImage
				QUOTE, lo.ImageUrls.NewRowImageResolved, QUOTE, COMMA, // NewRowImage
				QUOTE, lo.ImageUrls.BlankImageResolved, QUOTE, COMMA, // BlankImage
				QUOTE, lo.ImageUrls.SortAscendingResolved, QUOTE, COMMA, // SortAscendingImage
				QUOTE, lo.ImageUrls.SortDescendingResolved, QUOTE, COMMA, // SortDescendingImage
				"[", lo.ActivationObject.AllowActivation.ToString().ToLower(CultureInfo.CurrentCulture), COMMA, // ActivationEnabled

					QUOTE, concat("#", tohex(lo.ActivationObject.BorderColor.ToArgb())), QUOTE, COMMA, // Border Color - supported for compatibility with 2.0, not used
					QUOTE, lo.ActivationObject.BorderStyle != BorderStyle.NotSet ? lo.ActivationObject.BorderStyle.ToString() : "", 
					QUOTE, COMMA, // Border Style - supported for compatibility with 2.0, not used
					QUOTE, ((Unit)lo.ActivationObject.BorderWidth).ToString(), QUOTE, COMMA, // Border Width - supported for compatibility with 2.0, not used

					"[",
					QUOTE, !lo.ActivationObject.BorderDetails.ColorLeft.IsEmpty ? concat("#", tohex(lo.ActivationObject.BorderDetails.ColorLeft.ToArgb())): "", QUOTE, COMMA, // ColorLeft
					QUOTE, !lo.ActivationObject.BorderDetails.ColorTop.IsEmpty ? concat("#", tohex(lo.ActivationObject.BorderDetails.ColorTop.ToArgb())): "", QUOTE, COMMA, // ColorTop
					QUOTE, !lo.ActivationObject.BorderDetails.ColorRight.IsEmpty ? concat("#", tohex(lo.ActivationObject.BorderDetails.ColorRight.ToArgb())): "", QUOTE, COMMA, // ColorRight
					QUOTE, !lo.ActivationObject.BorderDetails.ColorBottom.IsEmpty ? concat("#", tohex(lo.ActivationObject.BorderDetails.ColorBottom.ToArgb())): "", QUOTE, COMMA, // ColorBottom
					QUOTE, lo.ActivationObject.BorderDetails.StyleLeft != BorderStyle.NotSet ? lo.ActivationObject.BorderDetails.StyleLeft.ToString() : "", 
					QUOTE, COMMA, // StyleLeft
					QUOTE, lo.ActivationObject.BorderDetails.StyleTop != BorderStyle.NotSet ? lo.ActivationObject.BorderDetails.StyleTop.ToString() : "", QUOTE, COMMA, // StyleTop
					QUOTE, lo.ActivationObject.BorderDetails.StyleRight != BorderStyle.NotSet ? lo.ActivationObject.BorderDetails.StyleRight.ToString() : "", 
					QUOTE, COMMA, // StyleRight
					QUOTE, lo.ActivationObject.BorderDetails.StyleBottom != BorderStyle.NotSet ? lo.ActivationObject.BorderDetails.StyleBottom.ToString() : "", 
					QUOTE, COMMA, // StyleBottom
					QUOTE, ((Unit)lo.ActivationObject.BorderDetails.WidthLeft).ToString(), QUOTE, COMMA, // WidthLeft
					QUOTE, ((Unit)lo.ActivationObject.BorderDetails.WidthTop).ToString(), QUOTE, COMMA, // WidthTop
					QUOTE, ((Unit)lo.ActivationObject.BorderDetails.WidthRight).ToString(), QUOTE, COMMA, // WidthRight
					QUOTE, ((Unit)lo.ActivationObject.BorderDetails.WidthBottom).ToString(), QUOTE,
				"]",
			"]", COMMA,
			
			QUOTE, System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator, "|",
				System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, QUOTE, COMMA,
			((int)lo.RowSelectorsDefault).ToString(), COMMA,   // RowSelectorsDefault
			QUOTE, ((Control)lo.Grid).UniqueID , QUOTE, COMMA,   // unique id
			((int)(lo.Browser == BrowserTarget.IE6 || lo.Browser == BrowserTarget.IE5 || lo.IsNetscapeUpLevelBrowser()?lo.StationaryMargins: 0)).ToString(), COMMA, //StationaryMargins
			((int)lo.LoadOnDemand).ToString(), COMMA, // LoadOnDemand
			QUOTE, lo.ImageUrls.RowLabelBlankImage == "ig_tblBlank.gif" ? "" : lo.ImageUrls.RowLabelBlankImageResolved, QUOTE, COMMA, // ImageRowLabelBlank
			lo.EnableInternalRowsManagement.ToString().ToLower(CultureInfo.CurrentCulture), COMMA, // EnableInternalRowsManagement
			((int)lo.TabDirection).ToString(), COMMA, // TabDirection
			// set the Client grid ID
			QUOTE, ((Control)lo.Grid).ClientID, QUOTE, COMMA,
			// used in editing only
			((int)lo.DefaultCentury).ToString(), COMMA,
			useFixedHeaders.ToString().ToLower(), COMMA,
			((int)lo.FixedHeaderIndicatorDefault).ToString(), COMMA,
			QUOTE, lo.ImageUrls.FixedHeaderOnImageResolved, QUOTE, COMMA, // ImageFixedHeaderOn
			QUOTE, lo.ImageUrls.FixedHeaderOffImageResolved, QUOTE, COMMA, // ImageFixedHeaderOff
			((int)lo.FixedColumnScrollType).ToString(), COMMA, //FixedColomnScrollType
			((int)lo.TableLayout).ToString(), COMMA, // Table layout type
			((int)lo.AllowRowNumberingDefault).ToString(), COMMA, // AllowRowNumberingDefault
			lo.EnableClientSideRenumbering ? "1" : "0", COMMA, // ClientSide renumbering
			((int)lo.XmlLoadOnDemandType).ToString(), COMMA, // XmlLoad On Demand Type - 0-user, 1-serverside, 2- client side
			section508 ? "1" : "0", COMMA, // section 508 mode
			QUOTE, SR.GetString("Section508RowTooltipFormat"), QUOTE, COMMA,
			QUOTE, SR.GetString("Section508ChildRowTooltipFormat"), QUOTE , COMMA,
			QUOTE, lo.ImageUrls.GridCornerImageResolved, QUOTE, COMMA, // ImageGridCornerBlank
			// adding the client script location of our grid (for use in calculating actual size in some cases)
			QUOTE, EscapeScriptString(pageUrl), QUOTE, 
			"]");
		}
		private static string EscapeScriptString(string value)
		{
			// A null or empty value is returned unchanged. For example, pageUrl stays empty at
			// design time or when the grid has no Page.
			if (value == null || value.Length == 0)
				return value;
			// The initial capacity is only a hint. Each escaped character grows the output from 1
			// to 6 characters.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029')
					sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
		internal string GetItemClassName()
		{
			// The class name is built once and cached in resolvedItemClassName. A null field means
			// it hasn't been resolved yet. Later calls reuse the cached value even if the styles
			// change.
			return resolvedItemClassName ?? (resolvedItemClassName = GetStyleName(lo.RowStyleMerged, concat(lo.Name, DASH, itemClassStr)));
		}
		internal string GetAltClassName()
		{
			// This is an empty string when there is no alternate row style or it is empty. The
			// empty string is cached as well, because only null triggers recomputation. When a
			// CssClass is set, it comes first and is separated by a space, for example "alt
			// Grid1-ai" for CssClass "alt" and item suffix "ai".
			return resolvedAltClassName ??
				(resolvedAltClassName = (!lo.HasRowAlternateStyleDefault || lo.RowAlternateStyleDefault.IsEmpty()) ? string.Empty : concat
				((((Style)lo.RowAlternateStyleMerged).CssClass != null && ((Style)lo.RowAlternateStyleMerged).CssClass.Length > 0? 
				((Style)lo.RowAlternateStyleMerged).CssClass + SPACE: string.Empty), lo.Name, DASH, altItemClassStr));
		}
		/// <summary>
		/// The class name is cached in the same way as GetItemClassName. It is computed once from
		/// the merged row selector style.
		/// </summary>
		internal string GetRowLabelClassName()
		{
			return resolvedRowLabelClassName ?? (resolvedRowLabelClassName = GetStyleName(lo.RowSelectorStyleMerged, concat(lo.Name, DASH, rowLabelClassStr)));
		}
		/// <summary>
		/// The class name is cached in the same way as GetItemClassName. It is computed once from
		/// the merged expansion area style.
		/// </summary>
		internal string GetRowExpAreaClassName()
		{
			return resolvedRowExpAreaClassName ?? (resolvedRowExpAreaClassName = GetStyleName(lo.RowExpAreaStyleMerged, concat(lo.Name, DASH, expAreaClassStr)));
		}

		/// <summary>
		/// The class name is cached in the same way as GetItemClassName. It is computed once from
		/// the merged group-by row style.
		/// </summary>
		internal string GetGroupClassName()
		{
			return resolvedGroupClassName ?? (resolvedGroupClassName = GetStyleName(lo.GroupByRowStyleMerged, concat(lo.Name, DASH, groupByRowClassStr)));
		}
	}
}
