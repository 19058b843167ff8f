/*
 * Builds the band settings that the client-side grid script reads, as nested array literals in a
 * string. RenderBandsArray visits the bands (only the first when the view type is Flat) and writes
 * one bracketed entry per band, whose values sit at fixed positions marked by the trailing index
 * comments. The five Get...ClassName helpers build a band's CSS class strings and store them on
 * the band, so a later call returns the stored value while it stays non-null. Header and footer
 * markup is rendered into the shared sbRender buffer, which is cleared first. RenderColumnsArrays
 * builds the matching outer array of per-band column arrays with the same band count rule.
 */
namespace Infragistics.WebUI.UltraWebGrid {
	internal partial class RenderDHTMLGrid : GridRendererBase {

		/// <summary>
		/// Returns a string shaped like [[...band 0...],[...band 1...]], one inner array per band
		/// visited, with no separator after the last entry.
		/// </summary>
		internal override string RenderBandsArray() {
			var sbA = new System.Text.StringBuilder("[");
			
			// The bound i is computed once, next to the counter k; with a Flat view it is 1, so
			// only band 0 is written even when more bands exist.
			for (int i = (lo.ViewType==ViewType.Flat)?1:lo.Bands.Count, k = 0; k < i ; k++)
			{
				UltraGridBand b = lo.Bands[k];
				string columnsHeaders = string.Empty;
				string columnsFooters = string.Empty;

				#region compute header footer
				// Header and footer markup is only computed for a child band (index above 0) or a
				// grouped band, and only when adding is allowed or the browser level is Xml; in
				// every other case fields 44 and 45 stay empty strings.
				if ((b.Index > 0 || b.IsGrouped()) 
					&& (b.AllowAddResolved==AllowAddNew.Yes || lo.Grid.Browser==BrowserLevel.Xml)
				) {
					bool hasHeaderTemplate = false, hasFooterTemplate = false;
					// The scan stops as soon as both a header template and a footer template have
					// been found.
					for (int j = 0; j < b.Columns.Count && (!hasHeaderTemplate || !hasFooterTemplate); j++) {
						var templatedColumn = b.Columns[j] as TemplatedColumn;
						if (templatedColumn != null) {
							if (templatedColumn.HeaderTemplate != null)
								hasHeaderTemplate = true;
							if (templatedColumn.FooterTemplate != null)
								hasFooterTemplate = true;
						}
					}

					// render headers
					if (b.HasHeaderLayout || hasHeaderTemplate) {
						// sbRender is shared with other rendering, so it is emptied first to keep
						// earlier output out of the header string.
						sbRender.Remove(0, sbRender.Length); // clear the buffer and render the header
						this.RenderColumnsHeaders(this.sbRender, b, string.Empty);
						// After encoding, each '+' is replaced with a space before the text is
						// stored for field 44.
						columnsHeaders = UrlEncode(this.sbRender.ToString()).Replace("+", " ");
					}

					// Footers also need ColFootersVisibleResolved to be Yes, on top of a footer
					// layout or a footer template.
					if (b.ColFootersVisibleResolved == ShowMarginInfo.Yes)
						if (b.HasFooterLayout || hasFooterTemplate) {
							sbRender.Remove(0, sbRender.Length); // clear the buffer and render the footer
							this.RenderColumnsFooters(this.sbRender, b, string.Empty);
							columnsFooters = UrlEncode(this.sbRender.ToString()).Replace("+", " ");
						}	
			}
				#endregion

				// Counted only in OutlookGroupBy view, so field 20 is 0 in every other view.
				int groupbycount = 0;
				if (lo.ViewType == ViewType.OutlookGroupBy)
					for (int m = 0; m < b.Columns.Count; m++)
						if (b.Columns[m].IsGroupByColumn)
							groupbycount++;

				// Every value's place in this entry is its index, which the client uses to read
				// it, so inserting or removing a value shifts all later indices. Booleans are
				// lowercased to give true/false literals. Most class fields are built as an
				// optional user CssClass plus a space, then lo.Name, DASH, the band index, DASH
				// and a suffix: with CssClass "hdr" on band 2 the header class starts "hdr " and
				// goes on with the grid name, DASH, "2", DASH and headerClassStr. Field 26 falls
				// back to the grid-level header style when the band has none. Field 38 is an empty
				// nested array unless the band has both a row edit template and expand effects.
				// Field 39 forces None when a header or footer layout exists. Field 40 is true
				// only for client sorting with allowClientSort set. Field 52 is 2 whenever adding
				// is No. Field 54 joins the grid default new-row style and the band's own,
				// separated by SEMICOLON.
				sbA.Append(
				"[" + QUOTE + b.Key + QUOTE + COMMA +					// 0 (key)
				((int)b.AllowAddResolved).ToString() + COMMA +			// 1 (AllowAdd)
				((int)b.AllowColSizing).ToString()  + COMMA +			// 2 (AllowColSizing)
				((int)b.AllowDelete).ToString()  + COMMA +				// 3 (AllowDelete)
				((int)b.AllowSorting).ToString()  + COMMA 	+			// 4 (AllowSorting)
				QUOTE +	 GetBandItemClassName(b) + QUOTE + COMMA 		+			// 5 (BandItemClass)
				QUOTE +	 GetBandAltClassName(b) + QUOTE + COMMA 		+		// 6 (BandAltClass)
				((int)b.AllowUpdate).ToString() + COMMA	+				// 7 (AllowUpdate)
				((int)b.CellClickAction).ToString() + COMMA +			// 8 (CellClickAction)
				((int)b.ColHeadersVisibleResolved).ToString() + COMMA + // 9 (ColHeaderVisible)
				((int)b.ColFootersVisibleResolved).ToString()  + COMMA + // 10 (ColFooterVisible)      
				QUOTE + b.CollapseImageResolved + QUOTE + COMMA +       // 11 (CollapseImage)
				QUOTE + b.CurrentRowImageResolved + QUOTE + COMMA +     // 12 (CurRowImageUrl)
				QUOTE + b.CurrentEditRowImageResolved + QUOTE + COMMA +  // 13 (CurEditRowImageUrl)
				QUOTE + ((b.DefaultRowHeight == System.Web.UI.WebControls.Unit.Empty) ? lo.RowHeightDefault : b.DefaultRowHeight) + QUOTE + COMMA +  // 14 (DefaultRowHeight)
				QUOTE + ( b.HasEditCellStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.EditCellStyle).CssClass==null || ((System.Web.UI.WebControls.Style)b.EditCellStyle).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.EditCellStyle).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, editCellClassStr) : "" ) + QUOTE + COMMA + //15 (EditCellClass)
			
				((int)b.Expandable).ToString() + COMMA +//16 (Expandable)
				QUOTE + b.ExpandImageResolved + QUOTE + COMMA +      //17 (ExpandImage)
				QUOTE + ((b.HasFooterStyle || b.HasHeaderStyle) ? this.concat( (((System.Web.UI.WebControls.Style)b.FooterStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.FooterStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.FooterStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, footerClassStr) : "" ) + QUOTE + COMMA + //18 (FooterClass)
				QUOTE + GetBandGroupClassName(b) + QUOTE + COMMA +		//19 (GroupClass)
				groupbycount.ToString() + COMMA	+						//20 group by count
				QUOTE + (b.HasHeaderStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, headerClassStr) : "") + QUOTE + COMMA +	//21 (HeaderClass)
				((int)b.HeaderClickAction).ToString() + COMMA +			//22 (HeaderClickAction)
				((!b.Hidden).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture)) + COMMA +			//23 (!Hidden)
				(b.IsGrouped()).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture) + COMMA +		//24 (IsGrouped)
				QUOTE + GetBandRowExpAreaClassName(b) + QUOTE + COMMA +	//25 (RowExpAreaClass)
				QUOTE + (b.HasHeaderStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.HeaderStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, headerClassStr) : this.concat( (((System.Web.UI.WebControls.Style)lo.HeaderStyleMerged).CssClass.Length==0? "" : this.concat(((System.Web.UI.WebControls.Style)lo.HeaderStyleMerged).CssClass, " ")), lo.Name, DASH, headerClassStr) ) + QUOTE + COMMA +		//26
				QUOTE + GetBandRowLabelClassName(b) + QUOTE + COMMA +	//27 (RowLabelClass)
				QUOTE + (b.HasSelectedGroupByRowStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.SelectedGroupByRowStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.SelectedGroupByRowStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.SelectedGroupByRowStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, selectedGroupByRowClassStr) : "") + QUOTE + COMMA + //28 (SelectedGrByRowClass)
				QUOTE + (b.HasSelectedHeaderStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.SelectedHeaderStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.SelectedHeaderStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.SelectedHeaderStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, selectedHeaderClassStr) : "") + QUOTE + COMMA + //29 (SelectedHeaderClass)
				QUOTE + (b.HasSelectedRowStyle ? this.concat( (((System.Web.UI.WebControls.Style)b.SelectedRowStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)b.SelectedRowStyleMerged).CssClass.Length==0 ? "" : this.concat(((System.Web.UI.WebControls.Style)b.SelectedRowStyleMerged).CssClass, " ")), lo.Name, DASH, b.Index.ToString(), DASH, selectedItemClassStr) : "") + QUOTE + COMMA + //30 (SelectedRowClass)
				((int)b.RowSizing).ToString() + COMMA +					//31 (RowSizing)
				((int)b.SelectTypeCell).ToString() + COMMA +			//32 (SelectTypeCell)
				((int)b.SelectTypeCol).ToString() + COMMA +				//33 (SelectTypeColumn)
				((int)b.SelectTypeRow).ToString() + COMMA +				//34 (SelectTypeRow)
				((int)b.RowSelectors).ToString() + COMMA +				//35 (RowSelectors)
				QUOTE + b.NullText + QUOTE + COMMA +					//36 (Nulltext)
				QUOTE + (b.RowEditTemplate == null ?	 "" : ( lo.Name + "_rowtempl_" + k.ToString() )) + QUOTE + COMMA + //37 (TemplateId)								
				@"[" + ((b.RowEditTemplate == null || !b.HasRowExpandEffects) ? "" : (
					b.RowExpandEffects.Delay.ToString() + COMMA +
					b.RowExpandEffects.Duration.ToString() + COMMA +
					b.RowExpandEffects.Opacity.ToString() + COMMA +
					@"""#" + this.tohex(b.RowExpandEffects.ShadowColor.ToArgb()) + QUOTE + COMMA +
					b.RowExpandEffects.ShadowWidth.ToString() + COMMA +
					QUOTE + b.RowExpandEffects.Type.ToString() + @"""")
				 )
				+ @"]" + COMMA +										//38 (TemplateExpandEffects)
				((int)((b.HasHeaderLayout||b.HasFooterLayout)? AllowColumnMoving.None : b.AllowColumnMovingResolved)).ToString() + COMMA +	// 39
				( (b.AllowSortingResolved == AllowSorting.OnClient && this.allowClientSort)).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture) + COMMA +	// 40
				b.IndentationResolved + COMMA +							// 41
				QUOTE + (((System.Web.UI.WebControls.Style)b.RowSelectorStyleMerged).Width) + QUOTE + COMMA +				// 42
				QUOTE + ((b.DataKeyField == null) ? "" : b.DataKeyField) + QUOTE + COMMA +				// 43
				QUOTE + columnsHeaders + QUOTE + COMMA +				// 44
				QUOTE + columnsFooters + QUOTE + COMMA +				// 45
				((int)b.FixedHeaderIndicator).ToString() + COMMA +		// 46
				((int)(b.AllowRowNumberingResolved)).ToString() + COMMA +// 47
				((int)(b.IndentationTypeResolved)).ToString() + COMMA + // 48
				(b.HasHeaderLayout).ToString().ToLower() + COMMA +  // 49
				(b.HasFooterLayout).ToString().ToLower() + COMMA +  // 50
				((int)b.GroupByColumnsHiddenResolved).ToString() + COMMA + //51 - group by column hidden
				((b.AllowAddResolved==AllowAddNew.No?2:(int)b.AddNewRow.VisibleResolved)).ToString() + COMMA + //52 - new row is visible
				((int)b.AddNewRow.ViewResolved).ToString() + COMMA	+ //53 - view of the new row
				QUOTE + ((lo.AddNewRowDefault.HasStyle) ? (writeStyles(lo.AddNewRowDefault.Style, string.Empty) + SEMICOLON) : string.Empty) +
				((b.AddNewRow.HasStyle)?writeStyles(b.AddNewRow.Style, string.Empty):string.Empty) + QUOTE + COMMA + //54 - new row style
				((b.OptSelectRow).ToString().ToLower()) + //55 - Executing selectrow command
				"]");
				// Uses the same bound as the loop, so a comma goes between entries and never after
				// the last one.
				if (k < ((lo.ViewType==ViewType.Flat)?1:this.lo.Bands.Count) - 1) 
					sbA.Append(COMMA);
		
			}	// end of for loop
			
			// Closes the outer array; with no bands in a non-Flat view the result is just "[]".
			sbA.Append("]");

			return sbA.ToString();
		}

		/// <summary>
		/// Returns "" when the band has no row style of its own and either the grid's default row
		/// style is empty or grid lines are None; otherwise returns the merged row CssClass plus a
		/// space, if that CssClass is set, followed by the band's generated item class.
		/// </summary>
		internal string GetBandItemClassName(UltraGridBand band)
		{
			// The result is stored on the band, and an empty string counts as stored, so the
			// condition is evaluated only once per band while the stored value stays non-null.
			if (band.ResolvedBandItemClassName == null)
					band.ResolvedBandItemClassName = (!band.HasRowStyle && (band.Layout.RowStyleDefault.IsEmpty(true) || band.GridLines == UltraGridLines.None))? "" :
						(((System.Web.UI.WebControls.Style)band.RowStyleMerged).CssClass.Length==0?
						string.Empty : this.concat((((System.Web.UI.WebControls.Style)band.RowStyleMerged).CssClass), SPACE))
						+ this.concat(this.lo.Name,DASH,band.Index.ToString(),DASH,itemClassStr);
			
			return band.ResolvedBandItemClassName;
		}

		/// <summary>
		/// Same pattern as the item class, but for alternate rows: returns "" unless the band has
		/// an alternate row style, or the grid default has one and grid lines are not None.
		/// </summary>
		internal string GetBandAltClassName(UltraGridBand band)
		{	
			if (band.ResolvedBandAltClassName == null)
					band.ResolvedBandAltClassName = (!band.HasRowAlternateStyle && 
					(!band.Layout.HasRowAlternateStyleDefault || band.GridLines == UltraGridLines.None )) ? "" :
						(((System.Web.UI.WebControls.Style)band.RowAlternateStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)band.RowAlternateStyleMerged).CssClass.Length==0?
						string.Empty : this.concat(((System.Web.UI.WebControls.Style)band.RowAlternateStyleMerged).CssClass, SPACE))
						+ this.concat(this.lo.Name,DASH,band.Index.ToString(),DASH,altItemClassStr);
			
			return band.ResolvedBandAltClassName;
		}

		/// <summary>
		/// The row label class comes from the row selector style, but it is also produced when only
		/// a header style exists; with neither, it is "".
		/// </summary>
		internal string GetBandRowLabelClassName(UltraGridBand band)
		{
			if (band.ResolvedBandRowLabelClassName ==  null)
				band.ResolvedBandRowLabelClassName = ( !band.HasRowSelectorStyle && !band.HasHeaderStyle )? "" :  
							( ((System.Web.UI.WebControls.Style)band.RowSelectorStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)band.RowSelectorStyleMerged).CssClass.Length==0? "" : this.concat(((System.Web.UI.WebControls.Style)band.RowSelectorStyleMerged).CssClass , SPACE ) ) + this.concat(this.lo.Name,DASH,band.Index.ToString(),DASH, rowLabelClassStr);
			
			return band.ResolvedBandRowLabelClassName;
		}

		/// <summary>
		/// Produced when the band has a header style or a row expansion area style, using the
		/// merged expansion area CssClass as the optional prefix.
		/// </summary>
		internal string GetBandRowExpAreaClassName(UltraGridBand band)
		{	
			if (band.ResolvedBandRowExpAreaClassName == null)
				band.ResolvedBandRowExpAreaClassName = ( !band.HasHeaderStyle && !band.HasRowExpAreaStyle )? "" :
							( ((System.Web.UI.WebControls.Style)band.RowExpAreaStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)band.RowExpAreaStyleMerged).CssClass.Length==0? "" : this.concat(((System.Web.UI.WebControls.Style)band.RowExpAreaStyleMerged).CssClass, SPACE)) +	
								this.concat(this.lo.Name, DASH, band.Index.ToString(),DASH, expAreaClassStr);

			return band.ResolvedBandRowExpAreaClassName;
		}

		/// <summary>
		/// Depends only on the band having a group-by row style; with none it is "", which is
		/// written as field 19.
		/// </summary>
		internal string GetBandGroupClassName(UltraGridBand band)
		{	
			if (band.ResolvedBandGroupClassName==null) 
				band.ResolvedBandGroupClassName = (!band.HasGroupByRowStyle ? "" :
					( (((System.Web.UI.WebControls.Style)band.GroupByRowStyleMerged).CssClass==null || ((System.Web.UI.WebControls.Style)band.GroupByRowStyleMerged).CssClass.Length==0? 
						"" : this.concat(((System.Web.UI.WebControls.Style)band.GroupByRowStyleMerged).CssClass, " "))) 
					+ this.concat(this.lo.Name,DASH, band.Index.ToString(), DASH, groupByRowClassStr)
					);

			return band.ResolvedBandGroupClassName;
		}

		/// <summary>
		/// Uses the same band count rule as RenderBandsArray, so both outer arrays have the same
		/// number of entries, and column array j is built for band index j.
		/// </summary>
		internal override string RenderColumnsArrays() {
			var sb = new System.Text.StringBuilder("[");
			int bandcount = (lo.ViewType == ViewType.Flat) ? 1: lo.Bands.Count;
			for (int j = 0; j < bandcount; j++ ) {
				sb.Append(RenderColumnArray (j));
				// The comma goes only between entries, giving "[a,b]" for two bands and "[a]" for
				// one.
				if (j < bandcount - 1)
					sb.Append(COMMA);
			}
			sb.Append("]");

			return sb.ToString();
		}

	}
}
