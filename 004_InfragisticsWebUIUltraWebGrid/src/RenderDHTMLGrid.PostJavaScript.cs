/*
 * Builds the grid's client-side startup script as JavaScript array literals and writes or
 * registers it after the grid markup. RenderPostJavaScript is the entry point. For read-only grids
 * it emits only a short init call. Otherwise it joins the property, band, column, client-event and
 * additional-property arrays into one igtbl_initGrid call. The finished script is stored on the
 * grid, then written inline, registered as a script block, or left for a drop-down combo to emit.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using	System;
	using	System.Web;
	using	System.Web.UI;
	using	Utilities=Infragistics.WebUI.Shared.Util;
	using	System.Text;
    using System.Web.UI.WebControls;
    using Infragistics.Shared;
	using System.Globalization;
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Returns a JavaScript array of pairs, one per client event, in a fixed order the client
		/// reads by position, so inserting or reordering an entry shifts every later event. Each
		/// pair holds the handler name and an integer flag telling the client whether the server
		/// handles that event.
		/// </summary>
		internal override string RenderClientSideEventsArray()
		{
			// One pair: the quoted handler name, the integer flag, then the separator that follows
			// it.
			const string _cse_tmpl="[\"{0}\", {1}]{2}";
			UltraWebGrid g=lo.Grid;
			ClientSideEvents cse=lo.ClientSideEvents;
			StringBuilder sb=null;
			sb=new StringBuilder("[");
			// The flag is 1 when the grid reports a server-side handler for the matching event,
			// otherwise 0.
			wfCSE(sb, cse.AfterCellUpdateHandler, (int)(g.UpdateCellHandled()?1:0), COMMA);
			wfCSE(sb, cse.AfterColumnMoveHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterColumnSizeChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterEnterEditModeHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterExitEditModeHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterRowActivateHandler, (int)(g.ActiveRowChangeHandled()?1:0), COMMA);
			wfCSE(sb, cse.AfterRowCollapsedHandler, (int)(g.CollapseRowHandled()?1:0), COMMA);
			wfCSE(sb, cse.AfterRowDeletedHandler, (int)(g.DeleteRowHandled()?1:0), COMMA);
			wfCSE(sb, cse.AfterRowTemplateCloseHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterRowTemplateOpenHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterRowExpandedHandler, (int)(g.ExpandRowHandled()?1:0), COMMA);
			// Flags combine as bits: added rows set 1 and moved rows set 2, so with both handled
			// the value is 3.
			wfCSE(sb, cse.AfterRowInsertHandler, 
				  (int)(((int)(g.AddRowHandled()?1:0))|((int)(g.MoveRowHandled()?2:0))), COMMA);
			wfCSE(sb, cse.AfterRowSizeChangeHandler, (int)(0), COMMA);
			// Cell, row and column selection changes set bits 1, 2 and 4; for example, handled row
			// and column selection gives 6.
			wfCSE(sb, cse.AfterSelectChangeHandler, 
				(int)(((int)(g.SelectedCellsChangeHandled()?1:0))|((int)(g.SelectedRowsChangeHandled()?2:0))|((int)(g.SelectedColumnsChangeHandled()?4:0))), COMMA);
			wfCSE(sb, cse.AfterSortColumnHandler, (int)(g.SortColumnHandled()?1:0), COMMA);
			wfCSE(sb, cse.BeforeCellChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeCellUpdateHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeColumnMoveHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeColumnSizeChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeEnterEditModeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeExitEditModeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowActivateHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowCollapsedHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowDeletedHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowTemplateCloseHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowTemplateOpenHandler, (int)0, COMMA);
			// Here the flag follows the load-on-demand mode rather than a server handler: 0 for
			// None, 1 for any other mode.
			wfCSE(sb, cse.BeforeRowExpandedHandler, 
				(lo.LoadOnDemand == LoadOnDemand.None ? 0 : 1), COMMA);
			wfCSE(sb, cse.BeforeRowInsertHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowSizeChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeSelectChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeSortColumnHandler, (int)0, COMMA);
			wfCSE(sb, cse.ClickCellButtonHandler, (int)(g.ClickCellButtonHandled()?1:0), COMMA);
			wfCSE(sb, cse.CellChangeHandler, (int)(g.ActiveCellChangeHandled()?1:0), COMMA);
			wfCSE(sb, cse.CellClickHandler, (int)(g.ClickHandled()?1:0), COMMA);
			wfCSE(sb, cse.ColumnDragHandler, (int)0, COMMA);
			wfCSE(sb, cse.ColumnHeaderClickHandler, (int)(g.ClickHandled()?1:0), COMMA);
			wfCSE(sb, cse.DblClickHandler, (int)(g.DblClickHandled()?1:0), COMMA);
			wfCSE(sb, cse.EditKeyDownHandler, (int)0, COMMA);
			wfCSE(sb, cse.EditKeyUpHandler, (int)0, COMMA);
			wfCSE(sb, cse.InitializeLayoutHandler, (int)0, COMMA);
			wfCSE(sb, cse.InitializeRowHandler, (int)0, COMMA);
			wfCSE(sb, cse.KeyDownHandler, (int)0, COMMA);
			wfCSE(sb, cse.KeyUpHandler, (int)0, COMMA);
			wfCSE(sb, cse.MouseDownHandler, (int)0, COMMA);
			wfCSE(sb, cse.MouseOverHandler, (int)0, COMMA);
			wfCSE(sb, cse.MouseOutHandler, (int)0, COMMA);
			wfCSE(sb, cse.MouseUpHandler, (int)0, COMMA);
			wfCSE(sb, cse.RowSelectorClickHandler, (int)(g.ClickHandled()?1:0), COMMA);
			wfCSE(sb, cse.TemplateUpdateCellsHandler, (int)0, COMMA);
			wfCSE(sb, cse.TemplateUpdateControlsHandler, (int)0, COMMA);
			wfCSE(sb, cse.ValueListSelChangeHandler, (int)0, COMMA);
			wfCSE(sb, cse.BeforeRowUpdateHandler, (int)0, COMMA);
			wfCSE(sb, cse.AfterRowUpdateHandler, (int)(g.UpdateRowHandled()?1:0), COMMA);
			wfCSE(sb, cse.BeforeXmlHttpRequest, (int)0, COMMA);
			wfCSE(sb, cse.AfterXmlHttpResponseProcessed, (int)0, COMMA);
			wfCSE(sb, cse.XmlHTTPResponseHandler, (int)(g.XmlHTTPRequestHandled()?1:0), COMMA);
			// This entry is formatted directly with the pair template instead of through wfCSE,
			// with flag 0 and a trailing comma.
			sb.Append(string.Format(_cse_tmpl,cse.XmlVirtualScrollHandler, (int)0, COMMA));
			// The last entry passes an empty separator, so no comma comes before the closing
			// bracket.
			wfCSE(sb, cse.GridCornerImageClickHandler, (int)0, string.Empty);
			sb.Append("]");
			return sb.ToString();
		}

		/// <summary>
		/// Design mode and asynchronous XmlHttp requests return without output.
		/// </summary>
		internal override void RenderPostJavaScript()
		{
			if (lo.Grid.IsDesign) {return;} // not for design!

			StringBuilder sb=new StringBuilder();
			
			string sScriptKey;
			// The key embeds the control's unique ID, so each grid on a page registers its own
			// script block.
			sScriptKey=string.Format(CultureInfo.InvariantCulture, "_{0}_start", ((Control)lo.Grid).UniqueID);

			// Read-only modes other than PrintingFriendly get only the lightweight
			// igtblro_initGrid call and return early, skipping the full array build.
			if (lo.ReadOnly != ReadOnly.None && lo.ReadOnly != ReadOnly.PrintingFriendly)
			{
				//IE CSS limitations in auto-scrollbars
				iwl(sb, gridReadOnlyInitCode);
				iwl(sb, "var o"+lo.Name+" = igtblro_initGrid(\""+lo.Name+"\");");

				string _clist = Utilities.ClientScript.RegisterScriptBlock(lo.Grid, typeof(UltraWebGrid),
					sScriptKey, sb, true, 0);
				// The registration result is written only when it is longer than one character.
				if (_clist.Length > 1)
				{
					o.Write(_clist);
				}
				return;
			}

			// A grid without bands or first-band columns has nothing to initialize. The ReadOnly
			// test also stops PrintingFriendly grids here, since the branch above handled every
			// other read-only mode.
			if ( (lo.Grid.Bands.Count==0) || (lo.Grid.Bands[0].Columns == null) 
			   || (lo.Grid.Bands[0].Columns.Count==0) || (lo.ReadOnly != ReadOnly.None))
			{
				return;
			}

			//Render grid only once during Async postback
			if (lo.Grid.IsXmlHttpRequest) return;

			indent();
			// The argument order must match the parameter order of igtbl_initGrid on the client.
			iwl(sb, "var o"+lo.Name+" = igtbl_initGrid(\""+lo.Name+"\""+COMMA+
				RenderGridPropertiesArray()+COMMA+
				RenderBandsArray()+COMMA+
				RenderColumnsArrays()+COMMA+
				RenderClientSideEventsArray()+COMMA+
				RenderGridAddnlPropertiesArray()+");");

			// When view state is off for the grid or its page, a page index above 1 is recorded on
			// the client object through _recordChange with "PageChanged".
			if (lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 1) 
			{
				if (!((Control)lo.Grid).EnableViewState || !((Control)((Control)lo.Grid).Page).EnableViewState)
				{
					iwl(sb, "var igtbl_pageChangeSC=" + "o" + lo.Name + "._recordChange(\"PageChanged\"," + "o" + 
						lo.Name +  "," + lo.Pager.CurrentPageIndex.ToString() + ");");
				}
			}
			outdent();

			// Inline rendering writes the script in a comment-wrapped script element right after
			// the grid and keeps this same builder on the grid.
			if (lo.Grid.RenderInitScriptInline)
			{
				lo.Grid.RenderedPostJavaScript = sb;

				o.Write("<script type=\"text/javascript\">\r\n<!--\r\n");
				o.Write(sb.ToString());
				o.Write("\r\n// --> \r\n</script>");
			}
			else
			{
				if (!lo.Grid.DropDownCombo)
				{
					// The grid keeps a separate copy, distinct from the builder passed to
					// RegisterScriptBlock.
					lo.Grid.RenderedPostJavaScript = new StringBuilder(sb.ToString());
					string _clist = Utilities.ClientScript.RegisterScriptBlock(lo.Grid, typeof(UltraWebGrid),
						sScriptKey, sb, true, 0);
					if (_clist.Length > 1)
					{
						o.Write(_clist);
					}
				}
				else
				{
					// Drop-down combos only store the script on the grid; nothing is written or
					// registered here.
					lo.Grid.RenderedPostJavaScript = sb;
				}
			}	
		}

		/// <summary>
		/// Returns the array that follows the client events in igtbl_initGrid. It carries row
		/// counts and range, expanded and selected row and cell lists, active cell and row IDs,
		/// sorted columns, scroll offsets, the XSL and XML file names, and the selected column IDs.
		/// </summary>
		internal override string RenderGridAddnlPropertiesArray()
		{
			StringBuilder sortedCols=new StringBuilder();
			int i, j;
			int columnIndx;
			for(i=0;i<lo.Bands.Count;i++)
			{
				// Always render column sorting, so the column heads render the correct styles
					for (j=0; j < lo.Bands[i].SortedColumns.Count; j++)
					{
						// Sorted columns not found in their band's column collection are skipped.
						columnIndx = lo.Bands[i].Columns.IndexOf(lo.Bands[i].SortedColumns[j]);
						if (columnIndx == -1) continue;

						// Each sorted column becomes an ID of the form name_c_band_column; band 0,
						// column 2 gives name_c_0_2. The IDs are joined with semicolons into one
						// string.
						sortedCols.Append(
							lo.Name+"_c_"+i+"_"+columnIndx+
							";");
					}
			}

			StringBuilder selectedColsSb = null;

			if (lo.SelectedColumns.Count > 0)
			{
				selectedColsSb = new StringBuilder();
				for(i=0;i<lo.SelectedColumns.Count;i++)
				{
					UltraGridColumn column = lo.SelectedColumns[i];
					// Server-only columns are left out of the client list.
					if (!column.ServerOnly)
					{
						selectedColsSb.Append(QUOTE+
							lo.Name+"_c_"+
							column.Band.Index.ToString() + "_" + 
							column.Index.ToString() +QUOTE);

						// A comma follows every entry except the one at the last list index.
						if (i<lo.SelectedColumns.Count-1) 
							selectedColsSb.Append(COMMA);
					}
				}
			}

			// When the script file name contains a slash, the XSL file is placed in the same
			// folder; "/scripts/grid.js" yields "/scripts/ig_WebGrid.xslt". Otherwise the bare
			// name is kept.
			string xslFullFileName = "ig_WebGrid.xslt";
			string xmlFullFileName = String.Empty;
			string javaScriptFullFileName = this.lo.JavaScriptFileName;

			// Only this one fixed script path is resolved against the grid before its folder is
			// taken.
			if (javaScriptFullFileName == "/ig_common/20061/scripts/ig_WebGrid.js")
				javaScriptFullFileName = Utilities.ClientScript.ResolveJavaScriptFileName(javaScriptFullFileName, this.lo.Grid);

			int lastSlashIndex = javaScriptFullFileName.LastIndexOf("/");

			if (lastSlashIndex > -1)
				xslFullFileName = javaScriptFullFileName.Substring(0, lastSlashIndex + 1) + xslFullFileName;

			
			// Return the grid properties with a comma separated string
			string strGridProperties = "[" +
				lo.Grid.serverRowsLength.ToString() + COMMA +
				lo.getRowsRange().ToString() + COMMA +
				(lo.Grid.rowToStart + lo.RowsRange).ToString() + COMMA +

				"[" + (expandedRowsInfo == null ? "" : expandedRowsInfo.ToString()) + "]" + COMMA +
				"[" + (selectedRowsInfo == null ? "" : selectedRowsInfo.ToString()) + "]" + COMMA +
				"[" + (selectedCellsInfo == null ? "" : selectedCellsInfo.ToString()) + "]" + COMMA +

				QUOTE + (lo.ActiveCell == null ? "" : lo.ActiveCell.GetId()) + QUOTE + COMMA +
				QUOTE + (lo.ActiveRow == null ? "" : lo.ActiveRow.GetRowId()) + QUOTE + COMMA +
				QUOTE + sortedCols.ToString() + QUOTE + COMMA +

				(lo.ScrollLeft).ToString() + COMMA +
				(lo.ScrollTop).ToString() + COMMA +
				
				QUOTE + xslFullFileName + QUOTE + COMMA +
				QUOTE + xmlFullFileName + QUOTE + COMMA +

				"[" + (selectedColsSb == null ? "" : selectedColsSb.ToString()) + "]" +
				"]"; 

			// The third value is the index just past the rendered rows, start row plus range;
			// start 20 with range 10 gives 30. Null row or cell info fields become empty arrays.
			return strGridProperties;
		}
	}
}
