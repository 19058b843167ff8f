/*
 * Renders a grid as XML for the browser, either as an XML data island inside a full page or as the
 * whole body of an XmlHttp callback response. VisitObjects drives the work. On a full render it
 * writes the CSS and script, then an xml element filled by WriteUltraWebGrid, then the table frame
 * and the post script. On a callback it clears the response, writes only the XML and ends the
 * response. WriteUltraWebGrid descends into a header (the serialized layout, its bands and their
 * columns, each column with a header and a footer) and a body (rows, group rows and cells), with
 * each writer calling the next and row collections recursing for child rows. Each method that
 * calls indent calls outdent before it returns, so nesting depth stays balanced. The row,
 * group-row and cell writers append ids of expanded and selected items to string builders that are
 * shared across the whole render.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Summary description for RenderXmlGrid.
	/// </summary>
	internal class RenderXmlGrid : RenderDHTMLGrid
	{

		/// <summary>
		/// Opening and closing tags of the content element, which carries a cell's, header's or
		/// group row's display text inside CDATA.
		/// </summary>
		private const string openContent = "<Ct>";
		private const string closeContent = "</Ct>";
		/// <summary>
		/// Opening and closing tags of the value element written by WriteCellValue and
		/// WriteGroupByRow; a null cell value is written as a self-closing nil V element instead.
		/// </summary>
		private const string openValueTag = "<V>";
		private const string closeValueTag = "</V>";

		protected bool allowClientSort = true;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="lo"></param>
		public RenderXmlGrid(UltraGridLayout lo) : base(lo)
		{
		}

		#region overrides of base methods

		/// <summary>
		/// Simulates a visiting pattern that
		/// can be extended to write different types of grids
		/// such as one that renders HTML to a browser, or renders
		/// XML data to build and "Outlook" style grid, or
		/// renders a Microsoft Excel page
		/// </summary>
		/// <param name="output">The Html out writer</param>
		public override void VisitObjects(System.Web.UI.HtmlTextWriter output)
		{
			// Set output writer in the base class 
			o = output;

			// A callback (XmlHttp request) gets only the XML, while a normal page render gets
			// everything, so this flag chooses between the two paths below.
			bool shouldWriteAll = !lo.Grid.IsXmlHttpRequest;

			// this is a special case, where the data source returns 0 rows
			// If the grid has been set to display a message in this case, it gets
			// handled here
			if (ShouldEmitNoDataMessage(lo.Grid.Bands))
			{
				// The no-data message replaces the grid only on a full render; on a callback the
				// flow goes on so that WriteUltraWebGrid can still send the response object.
				if ( shouldWriteAll )
				{
					EmitNoDataMessage( lo.NoDataMessage );
					return;
				}
			}

			// When rendering a client callback, we do not want to render
			// the CSS classes and java script to the output
			if (shouldWriteAll)
			{
				// PreBuildAll runs only on a full render, and it runs before the CSS classes and
				// the script are rendered.
				PreBuildAll();
				
				this.RenderCSSClasses();
				this.RenderSpecificJavaScript();
			}
			// Clear the output buffer so that the output will contain
			// only the xml we are writing
			else
				lo.Grid.Page.Response.Clear();

			// The data island is an xml element whose id is the layout name plus "_xml", e.g.
			// "G1_xml" for a grid named G1; all grid XML is written between its tags.
			this.wl();
			this.swl("<xml id=\"{0}_xml\">", lo.Name);

			this.WriteUltraWebGrid( output, lo.Grid, shouldWriteAll );  

			this.swl("</xml>");

			// On a callback HttpResponse.End stops the request here, so the table frame, the flush
			// and the post script below run only for a full page render.
			if (lo.Grid.IsXmlHttpRequest)
				lo.Grid.Page.Response.End();

			this.RenderTableFrame();

			output.Flush();

			this.RenderPostJavaScript();
		}

		/// <summary>
		/// Render Xml Table Data
		/// </summary>
		/// <param name="rows"></param>
		internal override void RenderTable(RowsCollection rows)
		{
			// Adds nothing to the base implementation; the base renderer does all the work.
			base.RenderTable(rows);
		}
		/// <summary>
		/// Render Xml Table Data
		/// </summary>
		/// <param name="rows"></param>
		internal override void RenderTableData(RowsCollection rows)
		{
			// Grouped bands get no add-new row from this method.
			if (rows.Band.IsGrouped()) return;

			// The temporary add-new row is rendered only when it is visible and placed at Top or
			// Bottom. In addition, either the rows must belong to a parent row (Owner set), or the
			// band must have no stationary header for Top or no stationary footer for Bottom.
			if (rows.Band.AddNewRow.VisibleResolved == Infragistics.WebUI.UltraWebGrid.AddNewRowVisible.Yes)
				if ( rows.Band.AddNewRow.ViewResolved == Infragistics.WebUI.UltraWebGrid.AddNewRowView.Top ||
					rows.Band.AddNewRow.ViewResolved == Infragistics.WebUI.UltraWebGrid.AddNewRowView.Bottom )
					if ( rows.Owner != null || 
						(!rows.Band.HasStationaryHeader && rows.Band.AddNewRow.ViewResolved == Infragistics.WebUI.UltraWebGrid.AddNewRowView.Top || 
						!rows.Band.HasStationaryFooter && rows.Band.AddNewRow.ViewResolved == Infragistics.WebUI.UltraWebGrid.AddNewRowView.Bottom ))
					{

						// The row gets one cell per band column, each holding that column's
						// DefaultValue, so its cells line up with the columns by position.
						UltraGridRow addRow = new UltraGridRow();
						addRow.IsAddNewRow = true;

						for ( int n = 0; n < rows.Band.Columns.Count; n++)
							addRow.Cells.Add( new UltraGridCell( rows.Band.Columns[n].DefaultValue ) );
     	
						// The row is inserted at index 0 so the row helpers treat it as part of
						// the collection. It is removed right after rendering, which leaves the
						// collection as it was.
						rows.Insert( 0, addRow, false); 
       
						RenderRowPreArea( addRow);
						RenderRowLabel( addRow );					 
						RenderRowData( addRow);       
				    
						rows.RemoveAt( 0 );
						
					}
		}


		/// <summary>
		/// Render General JavaScript.
		/// This method should output any JavaScript required
		/// both by the grid as well as its client-side events
		/// and will be on the page (non-xml)
		/// </summary>
		/// <param name="page">the page</param>
		/// <returns></returns>
		public override string RenderGeneralJavaScript(Page page)
		{
			// Since we only want one instance of the general Javascript on
			// the client, all such runs are consolidated into the RenderDHTMLGrid
			// implementation.
			return RenderDHTMLGrid.RenderGeneralJavaScript(lo.Grid);
		}


		#endregion

		/// <summary>
		/// when this grid is serving an http request from this grid, this is where
		/// the response should get figured out.
		/// </summary>
		protected virtual void WriteXmlResponseObject(HtmlTextWriter writer, UltraWebGrid grid)
		{
			// A null status message becomes empty text before it is encoded.
			string tmp = grid.ClientResponse.StatusMessage == null ? string.Empty : grid.ClientResponse.StatusMessage;
			
			// The text is URL-encoded so it can sit as element content, and then every '+' in the
			// encoded result is turned back into a space; the Tag below is handled the same way.
			tmp = RenderDHTMLGrid.UrlEncode(tmp);
			tmp = tmp.Replace("+", " ");

			this.indent();

			// The status enum is written as its integer value in the ResponseStatus attribute.
			this.siwl("<XmlHTTPResponse ResponseStatus='{0}' >", (int)grid.ClientResponse.ResponseStatus);

			this.indent();
			this.siwl("<StatusMessage>{0}</StatusMessage>",  tmp);

			tmp = grid.ClientResponse.Tag == null ? string.Empty : grid.ClientResponse.Tag;
			tmp = RenderDHTMLGrid.UrlEncode(tmp);
			tmp = tmp.Replace("+", " ");

			this.siwl("<Tag>{0}</Tag>",  tmp);
			// Cancel is written as lowercase "true" or "false".
			this.siwl("<Cancel>{0}</Cancel>",  grid.ClientResponse.Cancel.ToString().ToLower() );

			// ServerRowsLength is sent only when RowsCountToBind is zero or more.
			if ( grid.DisplayLayout.RowsCountToBind >= 0 )
				this.siwl("<ServerRowsLength>{0}</ServerRowsLength>", grid.DisplayLayout.RowsCountToBind.ToString() );
		
			// When the response carries a single row, that row is written here with its cell keys
			// (writeKeys true) and rowsToGo of 0, and WriteUltraWebGrid then leaves out the body.
			if ( grid.ClientResponse.Row != null )
				this.WriteIndividualRow( writer, grid.ClientResponse.Row, 0, true );

			this.outdent();

			this.siwl("</XmlHTTPResponse>");

			this.outdent();
		}

		/// <summary>
		/// this is the first element writen to the xml out stream, it encloses the key elements of Header, Body, Styles etc.
		/// </summary>
		protected virtual void WriteUltraWebGrid(HtmlTextWriter writer, UltraWebGrid grid, bool shouldWriteAll)
		{
			this.indent(); 

			// The root element declares a default namespace, the igtbl and lit prefixes, and the
			// XML Schema instance namespace used by the xsi:nil and xsi:type attributes further
			// down; its id is the layout name.
			this.siw("<UltraWebGrid " + 
				"xmlns=\"http://schemas.infragistics.com/WebGrid\" " +
				"xmlns:igtbl=\"http://schemas.infragistics.com/WebGrid\" " +                     
				"xmlns:lit=\"http://schemas.infragistics.com/WebGrid/Literal\" " + 
				"xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
				"id=\""); this.w(grid.DisplayLayout.Name);
				
			// Closes the root start tag right after the id value.
			this.swl("\">");


			// this is a special case, where the data source returns 0 rows
			// If the grid has been set to display a message in this case, it gets
			// handled here
			if ( ShouldEmitNoDataMessage( lo.Grid.Bands ) )
			{
				// On call backs, we don't want to indicate that there is no data just b/c the rowset is empty.
				if ( lo.Grid.IsXmlHttpRequest && lo.Grid.Page.IsPostBack )
					this.WriteXmlResponseObject( writer, lo.Grid );
			}
			else
			{
				// Only a full render writes the serialized layout, bands and columns; a callback
				// sends an empty Header element in their place.
				if ( shouldWriteAll )
					this.WriteHeader( writer, grid.DisplayLayout); 
				else
					writer.Write("<Header />");
      
				// The response object is written only for a callback that is also a postback, and
				// it goes after the header and before the body.
				if ( lo.Grid.IsXmlHttpRequest && grid.Page.IsPostBack )
					this.WriteXmlResponseObject( writer, grid );
  
				// If we are responding to a client update we want to suppress writing back the body
				if (!lo.Grid.IsXmlHttpRequest || lo.Grid.ClientResponse.Row == null)
					this.WriteBody( writer, grid.Rows, true );   
			}
      
			// On a paging callback a Pager element carries the rendered labels (URL-encoded, with
			// '+' turned back into spaces), the current page index and the page count.
			if ( lo.Grid.IsXmlHttpRequest && grid.Page.IsPostBack && lo.Pager.AllowPaging)
				this.swl("<Pager Labels=\"{0}\" CurrentPageIndex=\"{1}\" PageCount=\"{2}\"/>", UrlEncode(lo.Pager.RenderPagerLabels(this)).Replace("+", " "), lo.Pager.CurrentPageIndex, lo.Pager.PageCount); 

			// Closes the root element opened above, after any Pager element.
			this.siwl("</UltraWebGrid>");
			this.outdent();
		}

		/// <summary>
		/// Handles all elements of the Grid layout
		/// </summary>
		protected virtual void WriteHeader(HtmlTextWriter writer, UltraGridLayout layout)
		{
			// The Header holds the layout element, with the bands nested inside it, followed by an
			// empty Unknown element.
			this.indent();

			this.siwl("<Header>");
			this.WriteLayout(writer,layout);
			this.indent();
			this.siwl("<Unknown />");
			this.outdent();
			this.siwl("</Header>");
			this.outdent();
		}

		// Write()... helper methods

		/// <summary>
		/// Handles all elements of the Grid layout
		/// </summary>
		protected virtual void WriteLayout(HtmlTextWriter writer, UltraGridLayout layout)
		{
			this.indent();
			
			// the Attributes to this tag are in the form of a serialized
			// version of the layout.
			this.lo.allowStyleCreation = false;
			// Style creation is switched off on the layout while it is serialized, and it is
			// switched back on at the end of this method.
			StringWriter sw = new StringWriter();
			// The layout is serialized with empty name arguments and a PresetType made from ~0,
			// which has every bit set.
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(lo, sw, "", "", (PresetType)(~0x0));
			StringBuilder sb = new StringBuilder(sw.ToString());
			// Everything before the opening layout tag is cut off, so the string starts with
			// "<igtbl:UltraGridLayout".
			sb.Remove(0, sb.ToString().IndexOf("<igtbl:UltraGridLayout"));
			// remove the igtbl:
			sb.Remove(1, 6);
			// remove the </igtbl:>
			sb.Remove(sb.ToString().IndexOf("</igtbl:UltraGridLayout"), 24);
			// After trimming, "<igtbl:UltraGridLayout a='1'>…</igtbl:UltraGridLayout>" becomes
			// "<UltraGridLayout a='1'>…". Removing the 24 characters of the closing tag leaves the
			// element open, so the bands can be nested inside it before the explicit closing tag
			// is written below.
			this.siwl(sb.ToString());

			this.WriteBandsCollection(writer,layout.Bands);
			this.indent();

			this.siwl("<Unknown />");
			this.outdent();

			// Closes the layout element that was left open by the trimming above.
			this.siwl("</UltraGridLayout>");
			this.lo.allowStyleCreation = true;

			this.outdent();
		}

		/// <summary>
		/// Writes TableEvents with client handlers for selection start, mouse, context menu,
		/// double-click and focus, each handler given the grid name. Any read-only level gets an
		/// empty element instead.
		/// </summary>
		protected virtual void WriteTableEvents(HtmlTextWriter writer, UltraGridLayout layout)
		{
			this.indent();

			// Do not render table event handlers if grid is in read-only mode
			if ( layout.ReadOnly == ReadOnly.No ) 
			{
   
				this.siw("<TableEvents ");
				this.w( this.litPrefix + "onSelectStart='igtbl_selectStart(event);' " );
				this.w( this.litPrefix + "onmousedown=\"igtbl_cellClickDown(event,'");
				this.w( layout.Name );
				this.w( "');\" " );
				this.w( this.litPrefix + "onmouseup=\"igtbl_cellClickUp(event,'");
				this.w( layout.Name);
				this.w( "');\" " );
				this.w(this.litPrefix + "oncontextmenu=\"igtbl_cellContextMenu(event,'");
				this.w(layout.Name);
				this.w("');\" ");
			
				// We need to attach a mousemove handler to the
				// table since the parent row may specify a mousemove handler and
				// therefore suppress internal mousemove handling
				this.w( this.litPrefix + "onmousemove=\"igtbl_cellMouseMove(event,'");
				this.w( layout.Name );
				this.w( "');\" " );

				this.w( this.litPrefix + "onmouseover=\"igtbl_cellMouseOver(event,'");
				this.w( layout.Name );
				this.w( "');\" " );

				this.w( this.litPrefix + "onmouseout=\"igtbl_cellMouseOut(event,'");
				this.w( layout.Name );
				this.w( "');\" " );

				this.w( this.litPrefix + "ondblclick=\"igtbl_cellDblClick(event,'");
				this.w( layout.Name );
				this.w( "');\" ");

				this.w( "onfocus=\"igtbl_activate('" );
				this.w( layout.Name );
				this.w( "');\" " );
				this.swl("/>");
			} 
			else // readonly is true
			{
				this.siwl("<TableEvents />");
			}
			this.outdent();
		}

		/// <summary>
		/// Writes the GroupByBox element: height, location, prompt, id, inline style and connector
		/// settings, then one Item for each grouped column and for each band label that the
		/// ShowBandLabels setting calls for.
		/// </summary>
		protected virtual void WriteGroupByBox(HtmlTextWriter writer, UltraGridLayout layout)
		{
			writer.Write("<GroupByBox height='");
			
			// When the frame has no height, the box's own height is used if set, and otherwise the
			// attribute is left blank (height=''). When the frame has a height, an unset box
			// height becomes "1%" and a set one uses the merged box height.
			if (layout.FrameStyle.Height.IsEmpty)
			{
				if (!layout.GroupByBox.Style.Height.IsEmpty)
					writer.Write(layout.GroupByBox.Style.Height.ToString());
			}
			else if (layout.GroupByBox.Style.Height.IsEmpty)
				writer.Write("1%");
			else
				writer.Write(layout.GroupByBox.StyleMerged.Height.ToString());
			writer.Write('\'');
			writer.Write(' ');
            
            // The where attribute is written only when the box is shown; a hidden box gets none.
            if (false == layout.GroupByBox.Hidden)
            {
                if (layout.GroupByBox.Location == BoxLocation.Top)
				writer.Write("where='top' ");
			    else
				writer.Write("where='bottom' ");
			}

			// A prompt made only of whitespace is left out.
			if (layout.GroupByBox.Prompt.Trim().Length != 0)
			{
				writer.Write("prompt='");
				writer.Write(layout.GroupByBox.Prompt);
				writer.Write('\'');
				writer.Write(' ');
			}
            
			writer.Write(this.litPrefix);
			writer.Write("id='");
			writer.Write(layout.Name);
			writer.Write("_groupBox' ");
            
			// generate style based on groupby box style
			writer.Write(this.litPrefix);
			// The inline style starts with overflow:auto, adds each listed property of the merged
			// group-by style through writeStyle, and ends with a fixed width and padding.
			writer.Write("style='overflow:auto;");
			this.writeStyle(layout.GroupByBox.StyleMerged, "font");
			this.writeStyle(layout.GroupByBox.StyleMerged, "background");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-left-color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-top-color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-right-color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-bottom-color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "color");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-style");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-width");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-left-width");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-top-width");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-right-width");
			this.writeStyle(layout.GroupByBox.StyleMerged, "border-bottom-width");
			this.writeStyle(layout.GroupByBox.StyleMerged, "margin");
			this.writeStyle(layout.GroupByBox.StyleMerged, "padding");
			this.writeStyle(layout.GroupByBox.StyleMerged, "cursor");
			this.writeStyle(layout.GroupByBox.StyleMerged, "background-image");
			this.writeStyle(layout.GroupByBox.StyleMerged, "vertical-align");
			this.writeStyle(layout.GroupByBox.StyleMerged, "text-overflow");
			
			writer.Write("width:100%;padding:5;' ");

			writer.Write(this.litPrefix);
			writer.Write("onfocus=\"igtbl_activate('");
			writer.Write(layout.Name);
			writer.Write("');\" ");

			writer.Write(this.litPrefix);
			writer.Write("groupInfo='top' ");

			// The connector style and color are written together, and only when a connector border
			// style is set; the color is the ARGB value in hex.
			if (layout.GroupByBox.ButtonConnectorStyle != BorderStyle.NotSet)
			{
				writer.Write("btnConStyle='");
				writer.Write(layout.GroupByBox.ButtonConnectorStyle.ToString());
				writer.Write("' ");
				writer.Write("btnConColor='#");
				writer.Write(this.tohex(layout.GroupByBox.ButtonConnectorColor.ToArgb()));
				writer.Write("' ");
			}
			writer.Write('>');

			// indicate which single columns in groupby box
			ArrayList bands = new ArrayList();
			int iband, iba;
			// The bands list mixes UltraGridColumn and UltraGridBand entries in display order. For
			// each band it holds that band's group-by columns in SortedColumns order, and then
			// possibly the band's own label entry.
			for (iband = 0, iba = layout.Bands.Count; iband < iba; iband++ )
			{
				// groupedbandcols counts this band's group-by columns. All adds a label for every
				// band; AllWithGroupByColumnsOnly adds one for each band with a grouped column;
				// IntermediateBandsOnly or NotSet adds one for a grouped band that is not the last
				// band, and afterwards drops a band label left at the end of the list.
				int groupedbandcols = 0;
				int ico, ic;
				UltraGridColumn col;
				for (ico = 0, ic = layout.Bands[iband].SortedColumns.Count; ico < ic; ico++)
				{
					col = layout.Bands[iband].SortedColumns[ico];
					if (col.IsGroupByColumn)
					{
						bands.Add(col);
						groupedbandcols ++;
					}
				}
				
				// now check whether or not to show band label (and ungroup option)
				if (layout.GroupByBox.ShowBandLabels == ShowBandLabels.All)
					bands.Add(layout.Bands[iband]);
				else if (layout.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly && groupedbandcols > 0)
					bands.Add(layout.Bands[iband]);
				else if (layout.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || layout.GroupByBox.ShowBandLabels == ShowBandLabels.NotSet)
					if (groupedbandcols > 0 && iband < iba - 1)
						bands.Add(layout.Bands[iband]);
			}

			// now show the last band if necessary
			if (layout.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || layout.GroupByBox.ShowBandLabels == ShowBandLabels.NotSet)
				if (bands.Count > 0 && bands[bands.Count-1] is UltraGridBand)
					bands.RemoveAt(bands.Count-1);

			// now place grouped col/band elements into groupbybox
			int ib,ibs;
			// Example with three bands, IntermediateBandsOnly and a grouped column only in band 1:
			// the list is [column, band 1 label], the trailing label is dropped, and only the
			// column item is written. Columns go to the column overload, bands to the band
			// overload.
			for (ib = 0, ibs = bands.Count; ib < ibs; ib++)
			{
				if (bands[ib] is UltraGridColumn)
				{
					UltraGridColumn col = (UltraGridColumn)bands[ib];
					this.WriteGroupByItem(writer, layout, col.Band, col);
				}
				else if (bands[ib] is UltraGridBand)
				{
					UltraGridBand band = (UltraGridBand)bands[ib];
					 this.WriteGroupByItem(writer, layout, band);
				}
			}

			writer.WriteLine("</GroupByBox>");

		}

		/// <summary>
		/// Writes a band label Item whose id is the grid name, "bg_" and the band index (grid G1,
		/// band 2 gives "G1bg_2"), with groupInfo "band:2" and the band's AddButtonCaption as its
		/// label.
		/// </summary>
		protected virtual void WriteGroupByItem(HtmlTextWriter writer, UltraGridLayout layout, UltraGridBand band)
		{
			int bandindex = band.Index;

			writer.Write("<Item ");

			writer.Write(this.litPrefix);
			writer.Write("id='");
			writer.Write(layout.Name);
			writer.Write("bg_");
			writer.Write(bandindex);
			writer.Write("' ");

			writer.Write(this.litPrefix);
			writer.Write("groupInfo='band:");
			writer.Write(bandindex);
			writer.Write("' ");

			writer.Write("bandLabel='");
			writer.Write(band.AddButtonCaption);
			writer.Write("'/>");
		}

		/// <summary>
		/// Writes a grouped-column Item with id "G1_cg_0_3" and groupInfo "col:0:3" for column 3 of
		/// band 0 in grid G1. WriteGroupByRow writes the same "_cg_" id as the groupRow attribute,
		/// which ties each group row to its box item.
		/// </summary>
		protected virtual void WriteGroupByItem(HtmlTextWriter writer, UltraGridLayout layout, UltraGridBand band, UltraGridColumn column)
		{
			int bandIndex = band.Index;
			int columnIndex = column.Index;

			writer.Write("<Item ");

			writer.Write(this.litPrefix);
			writer.Write("id='");
			writer.Write(layout.Name);
			writer.Write("_cg_");
			writer.Write(bandIndex);
			writer.Write('_');
			writer.Write(columnIndex);
			writer.Write("' ");

			writer.Write(this.litPrefix);
			writer.Write("groupInfo='col:");
			writer.Write(bandIndex);
			writer.Write(':');
			writer.Write(columnIndex);
			writer.Write("' ");

			// A templated column with a header item renders that control inside CDATA and returns
			// early, so the ungroup link, the text and the sort image are not written for it.
			if (column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem != null)
			{
				writer.Write("><![CDATA[");
				((TemplatedColumn)column).HeaderItem.RenderControl( writer );
				writer.WriteLine("]]></Item>");
				return;
			}

			// In Section 508 mode the images below get an empty alt attribute.
			string strAlternateTextAttribute = layout.Section508Compliant ? "alt='' " : "";

			writer.Write('>');

			// For middle-level browsers an ungroup link is written that posts back
			// "GroupByDrop:ungroup:" plus the band and column index, e.g.
			// "GroupByDrop:ungroup:0:3".
			if (layout.IsMiddleLevelBrowser())
			{
				writer.Write("<a href=\"javascript:igtbl_doPostBack('");
				writer.Write(layout.Grid.UniqueID);
				writer.Write("','GroupByDrop:ungroup:");
				writer.Write(bandIndex);
				writer.Write(':');
				writer.Write(columnIndex);
				writer.Write("');\">" + 
					"<img src='");
				writer.Write(layout.ImageUrls.UnGroupByImageResolved);
				writer.Write("' border='0' ");

				writer.Write(strAlternateTextAttribute + "onmouseup=\"return igtbl_cancelEvent(event);\" /></a>");
			}

			// The header text sits between two non-breaking spaces, and the sort image follows it.
			writer.Write("&#xa0;");			// non-breaking space needed before col name
			writer.Write(column.HeaderText);
			writer.Write("&#xa0;"); 		// non-breaking space needed for group indicator
			writer.Write("<img src='");

			// Any sort indicator other than Ascending shows the descending image.
			if (column.SortIndicator == SortIndicator.Ascending)
				writer.Write(layout.ImageUrls.SortAscendingResolved);
			else
				writer.Write(layout.ImageUrls.SortDescendingResolved);

			writer.Write("' border='0' width='12' height='12' imgType='sort' " + 
				strAlternateTextAttribute + "/>");
			writer.WriteLine("</Item>");
		}
  
		/// <summary>
		/// Writes the Frame element: an overflow value built from ScrollBarView and ScrollBar,
		/// width and height, tab index, and key, scroll, focus or resize handlers that depend on
		/// the read-only level.
		/// </summary>
		protected virtual void WriteFrame(HtmlTextWriter writer, UltraGridLayout layout)
		{
			writer.Write("<Frame overflow='");
			// The view picks the overflow property and the ScrollBar setting supplies its value.
			// Vertical with Always gives "overflow:hidden;overflow-y:scroll;", while any other
			// view with an unlisted setting gives "overflow:auto;".
			switch (layout.ScrollBarView)
			{
				
				case ScrollBarView.Horizontal : writer.Write("overflow:hidden;");
					writer.Write("overflow-x:");
					break;

				case ScrollBarView.Vertical : writer.Write("overflow:hidden;");
					writer.Write("overflow-y:");
					break;

				default : writer.Write("overflow:");
					break;
			}

			switch (layout.ScrollBar)
			{
				case ScrollBar.Always :  writer.Write("scroll;");   break;
				case ScrollBar.Never : writer.Write("hidden;"); break;
				default : writer.Write("auto;"); break;		// Automatic
			}
			
			writer.Write("' style='width:100%;");
			
			// height:100% is added only when the frame style has a height.
			if ( layout.FrameStyle.Height != Unit.Empty )
				writer.Write("height:100%;");

			writer.Write("' ");
			writer.Write(this.litPrefix);
			writer.Write("tabIndex='");
			// TabIndex is cast to int so that the number itself is written.
			writer.Write((int)layout.Grid.TabIndex );
			writer.Write("' ");

            // for successful navigation with TAB and SHIFT+TAB
            writer.Write(this.litPrefix);
            writer.Write("hideFocus='true' ");

			// Editable grids get key handlers only when activation is allowed, and they always get
			// scroll and focus handlers.
			if (layout.ReadOnly == ReadOnly.No)
			{
				if (layout.ActivationObject.AllowActivation)
				{
			writer.Write(this.litPrefix);
			writer.Write("onkeydown=\"igtbl_onKeyDown(event,'");
			writer.Write(layout.Name);
			writer.Write("');\" ");

			writer.Write(this.litPrefix);
			writer.Write("onkeyup=\"igtbl_onKeyUp(event,'");
			writer.Write(layout.Name);
			writer.Write("');\" ");
                }

				writer.Write(this.litPrefix);
				writer.Write("onscroll=\"igtbl_onScroll(event,'");
				writer.Write(layout.Name);
				writer.Write("');\" ");

				writer.Write(this.litPrefix);
				writer.Write("onfocus=\"igtbl_activate('");
				writer.Write(layout.Name);
				writer.Write("');\" ");
			}

			// If read-only, we still need to attach onscroll and onresize
			// events if it has stationary margins
			else // readonly is true
			{
				// Read-only grids get scroll and resize handlers only at LevelTwo with stationary
				// margins; every other read-only case gets no handler here.
				if (layout.ReadOnly == ReadOnly.LevelTwo && 
					layout.StationaryMargins != StationaryMargins.None)
				{
				writer.Write(this.litPrefix);
					writer.Write("onscroll=\"igtblro_onScrollResize('");
				writer.Write(layout.Name);
				writer.Write("');\" ");

				writer.Write(this.litPrefix);
					writer.Write("onresize=\"igtblro_onScrollResize('");
				writer.Write(layout.Name);
				writer.Write("');\" ");
			}
			}


			writer.WriteLine(" />" );

		}

		/// <summary>
		/// Writes ImageUrls with the image directory as baseUrl and one child element per image,
		/// each carrying that image's resolved source.
		/// </summary>
		protected virtual void WriteImageUrlCollection(HtmlTextWriter writer, ImageUrls images)
		{
			writer.Write("<ImageUrls baseUrl='");
			writer.Write(images.ImageDirectory);
			writer.WriteLine("'>");

			writer.Write("<Blank ");
			writer.Write(this.litPrefix);
			writer.Write("src='" + images.BlankImageResolved + "' />" );
			writer.WriteLine("");

			writer.Write("<Collapse ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.CollapseImageResolved);
			writer.WriteLine("' />");

			writer.Write("<CurrentEditRow ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.CurrentEditRowImageResolved);
			writer.WriteLine("' />");

			writer.Write("<CurrentRow ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.CurrentRowImageResolved);
			writer.WriteLine("' />");

			writer.Write("<Expand ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.ExpandImageResolved);
			writer.WriteLine("' />");

			writer.Write("<GridCorner ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.GridCornerImageResolved);
			writer.WriteLine("' />");

			writer.Write("<GroupBy ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.GroupByImageResolved);
			writer.WriteLine("' />");

			// The group arrows are marked use='1' for the OutlookGroupBy view or when any band
			// allows column moving on the client or the server; otherwise they are marked use='0'.
			bool useGroupUpDownArrows = lo.ViewType == ViewType.OutlookGroupBy;
			// support for multiband grids
			foreach (UltraGridBand b in lo.Bands)
				if (b.AllowColumnMovingResolved == AllowColumnMoving.OnClient ||
					b.AllowColumnMovingResolved == AllowColumnMoving.OnServer)
					useGroupUpDownArrows = true;

			// The arrow images get ids made of the grid name plus "_pimgUp" or "_pimgDn", and
			// their style starts them hidden at absolute position 0,0.
			writer.Write("<GroupDownArrow use='");
			writer.Write(useGroupUpDownArrows ? "1" : "0");
			writer.Write("' ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.GroupDownArrowResolved);
			writer.Write("' ");
			writer.Write(this.litPrefix);
			writer.Write("border='0px' ");
			writer.Write(this.litPrefix);
			writer.Write("width='10px' ");
			writer.Write(this.litPrefix);
			writer.Write("height='12px' ");
			writer.Write(this.litPrefix);
			writer.Write("id='");
			writer.Write(lo.Name);
			writer.Write("_pimgUp' ");

			if (lo.Section508Compliant)
			{
				writer.Write(this.litPrefix);
				writer.Write("alt='' ");
			}

			writer.Write(this.litPrefix);
			writer.Write("style='overflow:hidden;position:absolute;left:0px;top:0px;display:none;' />");


			writer.Write("<GroupUpArrow use='");
			writer.Write(useGroupUpDownArrows ? "1" : "0");
			writer.Write("' ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.GroupUpArrowResolved);
			writer.Write("' ");
			writer.Write(this.litPrefix);
			writer.Write("border='0px' ");
			writer.Write(this.litPrefix);
			writer.Write("width='10px' ");
			writer.Write("height='12px' ");
			writer.Write(this.litPrefix);
			writer.Write("id='");
			writer.Write(lo.Name);
			writer.Write("_pimgDn' ");

			if (lo.Section508Compliant)
			{
				writer.Write(this.litPrefix);
				writer.Write("alt='' ");	// do not localize
			}

			writer.Write(this.litPrefix);
			writer.Write("style='overflow:hidden;position:absolute;left:0px;top:0px;display:none;' />");

			writer.Write("<NewRow ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.NewRowImageResolved);
			writer.WriteLine("' />");

			writer.Write("<RowLabelBlank ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.RowLabelBlankImageResolved);
			writer.WriteLine("' />");

			writer.Write("<SortAscending ");
			writer.Write("src='");
			writer.Write(images.SortAscendingResolved);
			writer.WriteLine("' />");

			writer.Write("<SortDescending ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.SortDescendingResolved);
			writer.WriteLine("' />");

			writer.Write("<UnGroupBy ");
			writer.Write(this.litPrefix);
			writer.Write("src='");
			writer.Write(images.UnGroupByImageResolved);
			writer.WriteLine("' />");
			writer.WriteLine("</ImageUrls>");
		}

		/// <summary>
		/// Writes Bands with a num count and one Band element per band; a Flat view writes only
		/// band 0, with num='1'.
		/// </summary>
		protected virtual void WriteBandsCollection(HtmlTextWriter writer, BandsCollection bands)
		{
			this.indent();

			this.siw("<Bands");

			int nBands = lo.ViewType == ViewType.Flat ?  1 : bands.Count;

			this.w(" num='");
			this.w(nBands.ToString());
			this.w("'");

			this.swl(">");

			for ( int n = 0; n < nBands; n++ )
			{
				this.WriteBand( writer, bands[n] );
			}

			this.siwl("</Bands>");

			this.outdent();
		}

		/// <summary>
		/// Writes one Band element: attributes with header handlers, its Columns, an optional
		/// RowSelector, and a Wrapper carrying the table attributes and TableEvents.
		/// </summary>
		protected virtual void WriteBand(HtmlTextWriter writer, UltraGridBand band)
		{
			this.indent();
			this.siw("<Band");

			this.w(" " + this.litPrefix);
			this.w("bandNo='");
			this.w(band.Index.ToString());
			this.w("'");

			this.w(" rowHeight='");
			// An empty band row height falls back to RowHeightDefault, and an empty column width
			// falls back to ColWidthDefault, both taken from the layout.
			if (band.DefaultRowHeight.IsEmpty)
				this.w(lo.RowHeightDefault.ToString());
			else
				this.w(band.DefaultRowHeight.ToString());
			this.w("' ");
			
			if (band.BorderCollapseResolved == BorderCollapse.Separate)
				this.w(" BorderCollapse='Separate'");

			this.w(" colWidth='");
			if (band.DefaultColWidth.IsEmpty)
				this.w(lo.ColWidthDefault.ToString());
			else
				this.w(band.DefaultColWidth.ToString());
			this.w("' ");


			this.w("expandable='");
			this.w(band.Expandable.ToString());
			this.w("' ");

			// DataKeyField is written only when it is not blank.
			if (band.DataKeyField != null && band.DataKeyField.Trim().Length > 0)
			{
				this.w(this.litPrefix);
				this.w("DataKeyField='" + band.DataKeyField.ToString() + "' " );
			}

			// Editable bands without a stationary header get the full set of header handlers, and
			// read-only levels one and two get a reduced set. An editable band with a stationary
			// header gets none here.
			if ( ! band.HasStationaryHeader && lo.ReadOnly == ReadOnly.No )
			{
				this.w( this.litPrefix );
				this.w( "onmousedown=\"igtbl_headerClickDown(event,'");
				this.w( lo.Name );
				this.w( "');\" ");
				

				this.w( this.litPrefix );
				this.w( "onmouseup=\"igtbl_headerClickUp(event,'" );
				this.w( lo.Name );
				this.w( "');\" " );



				this.w( this.litPrefix );
				this.w( "onmouseout=\"igtbl_headerMouseOut(event,'");
				this.w( lo.Name );
				this.w( "');\" " );

				this.w( this.litPrefix );
				this.w( "onmousemove=\"igtbl_headerMouseMove(event,'" );
				this.w( lo.Name );
				this.w( "');\" " );

				this.w( this.litPrefix );
				this.w( "onmouseover=\"igtbl_headerMouseOver(event,'");
				this.w( lo.Name );
				this.w( "');\" " );
			

				this.w( this.litPrefix );
				this.w( "oncontextmenu=\"igtbl_headerContextMenu(event,'");
				this.w( lo.Name );
				this.w( "');\" " );
			}
			else if (lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo)
			{
				this.w( this.litPrefix );
				this.w("onmousedown=\"igtblro_headerClickDown(event);\" ");

				this.w( this.litPrefix );
				this.w("onmouseup=\"igtblro_headerClickUp(event,'" + lo.Name + "');\" " );

				this.w( this.litPrefix );
				this.w("onmousemove=\"igtblro_headerMouseMove(event);\" " );

			}

			this.swl(">");

			this.WriteColumnsCollection(writer, band.Columns);
			
			this.indent();

			// A RowSelector is written for hierarchical grids (more than one band and not Flat) or
			// when row selectors are on. Indentation is written only in the first case and width
			// only in the second.
			if ( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat ||
				band.RowSelectorsResolved != RowSelectors.No)
			{
				bool gridCornerHasClickEvent = false;
				this.siw("<RowSelector ");

				if (lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat)
				{
					this.w( "indentation='" );
					this.w(band.IndentationResolved.ToString() );
					this.w( "' " );
				}
				if (band.RowSelectorsResolved != RowSelectors.No)
				{
				this.w( "width='" );
					// The width comes from the merged row selector style, or from the band's
					// resolved indentation when that style has no width.
					if (band.RowSelectorStyleMerged.Width.IsEmpty == false)
						this.w(band.RowSelectorStyleMerged.Width.ToString() );
					else
						this.w(band.IndentationResolved.ToString());
				this.w( "' " );
				}
    
				// The grid corner click handler goes on band 0 of a multi-band grid, and
				// gridCornerHasClickEvent records this so the image below does not get the handler
				// again.
				if ( band.Index == 0 && lo.Bands.Count > 1 &&
					lo.ClientSideEvents.GridCornerImageClickHandler != null)
				{
					this.w( this.litPrefix );
    				this.w( "onclick=\"" );
					this.w( lo.ClientSideEvents.GridCornerImageClickHandler );
					this.w( "('" );
					this.w( lo.Name );
					this.w( "');\" " );
    				gridCornerHasClickEvent = true;
				}

				this.w( this.litPrefix );
				this.w( "height='" );
				
				// The height is the merged header style height, or the band's resolved row height
				// when that is empty.
				if (!band.HeaderStyleMerged.Height.IsEmpty)
					this.w( band.HeaderStyleMerged.Height.ToString() );
				else
						this.w( band.RowHeightResolved.ToString() );

				this.w( "' " );
       
				this.swl(">");
				this.indent();
				
				// A custom corner image is shown only on band 0 of a multi-band grid when
				// GridCornerImage differs from "ig_tblBlank.gif"; otherwise a blank image with
				// imgType='blank' is written.
				if (band.Index == 0 && lo.Bands.Count > 1 && lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
				{
					
					this.siw("<img src='");
					this.w( lo.ImageUrls.GridCornerImageResolved );
					this.w( "' " );

					if (!gridCornerHasClickEvent &&
						lo.ClientSideEvents.GridCornerImageClickHandler != null)
					{
						this.w( "onclick=\"" );
						this.w( lo.ClientSideEvents.GridCornerImageClickHandler );
						this.w( "('" );
						this.w( lo.Name );
						this.w( "');\" " );
					}
					if (lo.Section508Compliant)
						this.w("alt='' ");

					this.swl("border='0' />");
				}
				else
				{
					this.siw("<img src='");
					this.w( lo.ImageUrls.BlankImageResolved );
					this.swl("' border='0' imgType='blank' alt='' />");
				}

				this.outdent();
				this.siwl("</RowSelector>");
			}

			this.siw("<Wrapper ");

			this.w( this.litPrefix );
			// "G_<name>" is used to get at values of width and height from within igtbl_headerClickDown().
			if (band.Index == 0)
			{
				this.w("id='G_");
				this.w(lo.Name);
				this.w("' ");
			}
			else
				this.w("id='' ");

			this.w( this.litPrefix );
			this.w("border='0' ");

			// cellpadding and cellspacing take the band's resolved values.
			this.w( this.litPrefix );
			this.w("cellpadding='");
			this.w(band.CellPaddingResolved.ToString());
			this.w("' ");

			this.w( this.litPrefix );
			this.w("cellspacing='");
			this.w(band.CellSpacingResolved.ToString());
			this.w("' ");

			this.w( this.litPrefix );
			this.w("bandNo='");
			this.w(band.Index.ToString());
			
			this.swl("'>");
			// The table event handlers are written inside each band's Wrapper.
			this.WriteTableEvents(writer,lo);

			this.siwl("</Wrapper>");
			this.outdent();
			this.siwl("</Band>");
			this.outdent();
		}

		/// <summary>
		/// Writes Columns with a num count and each column in collection order.
		/// </summary>
		protected virtual void WriteColumnsCollection(HtmlTextWriter writer, ColumnsCollection columns)
		{
      
			this.indent();

			int nColumns = columns.Count;
			// isResizable is true for read-only levels one and two. It is passed to WriteColumn as
			// isRo, which turns on the resizable and sortable hints in the header.
			bool isResizable = lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo;

			// nBand is the band index used to build every column id in this collection.
			int nBand = columns.Band.Index;


			this.siw("<Columns");
			this.w(" num='");
			this.w(nColumns.ToString());
			this.w("'");
			this.swl(">");

			for ( int n = 0; n < nColumns; n++ )
			{
				this.WriteColumn( writer, columns[n], isResizable, nBand );
			}

			this.siwl("</Columns>");
			this.outdent();
		}

		/// <summary>
		/// Writes a Column element with its id, state and style attributes, followed by its Header
		/// and Footer.
		/// </summary>
		protected virtual void WriteColumn(HtmlTextWriter writer, UltraGridColumn column, 
			bool isRo, int cbIndex )
		{
			this.indent();

			this.siw("<Column");
			int i = column.Index;
			bool isHeaderResizable = false;

			// Ids follow "{grid}_c_{band}_{column}", e.g. "G1_c_1_4". WriteColumnHeader and
			// WriteGroupByRow build the same string, which links headers and group rows to this
			// column.
			string colId = string.Format("{0}_c_{1}_{2}", lo.Name, cbIndex, i);
			this.w(" " + this.litPrefix + "id='" + colId + "'");
			

			// grouped='true' is written for a group-by column unless the band's
			// GroupByColumnsHiddenResolved is No.
			if ( column.IsGroupByColumn )
				if ( column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
					this.w(" grouped='true'");

			if (column.ServerOnly)
				this.w(" serverOnly='true'");

			if ( column.WidthResolved != Unit.Empty )
			{
				this.w(" " + this.litPrefix + "width='");
				this.w(column.WidthResolved.ToString());
				this.w("'");	
			}

			// The rule attribute names the column type; an unlisted type is written as "NotSet".
			if ( column.Type != ColumnType.NotSet )
			{
				this.w(" rule='");

				switch ( column.Type )
				{
					case ColumnType.Button : this.w("Button"); break;
					case ColumnType.CheckBox : this.w("CheckBox"); break;
					case ColumnType.DropDownList : this.w("DropDownList"); break;
					case ColumnType.HyperLink : this.w("HyperLink"); break;
					case ColumnType.Custom : this.w("Custom"); break;
					default : this.w("NotSet"); break;
				}
				
				this.w("'");
			}

			if ( column.Case != Infragistics.WebUI.UltraWebGrid.Case.NotSet )
			{
				this.w(" casing='");

				switch ( column.Case )
				{
					case Case.Lower : this.w("Lower"); break;
					case Case.Upper : this.w("Upper"); break;
					default : this.w("Unchanged"); break;
				}
				
				this.w("'");
			}

			// allowGroupBy and cellMultiline are written only when they are not Default, as "yes"
			// or "no".
			if (column.AllowGroupBy != AllowGroupBy.Default)
			{
				this.w(" allowGroupBy='");
				switch (column.AllowGroupBy)
				{
					case AllowGroupBy.Yes: w("yes"); break;
					case AllowGroupBy.No: w("no"); break;
					default: w("default"); break;
				}
				this.w("'");
			}

			if (column.CellMultiline != CellMultiline.Default)
			{
				this.w(" cellMultiline='");
				switch (column.CellMultiline)
				{
					case CellMultiline.Yes: w("yes"); break;
					case CellMultiline.No: w("no"); break;
					default: w("default"); break;
				}
				this.w("'");
			}

			if ( column.Hidden )
				this.w(" hidden='true'");

			this.w( " key=\"" );
			// The key is HTML-encoded because it sits inside a double-quoted attribute.
			this.w( System.Web.HttpUtility.HtmlEncode(column.Key) );
			this.w( "\"" );

			this.w(" index='");
			i = column.Index;
			this.w(i.ToString());
			this.w("'");

			// className starts from the column's own CSS class when the column has a cell style,
			// and is empty otherwise.
			string className = column.HasCellStyle ? column.CellStyle.CssClass : "";

			// With fixed headers, a non-fixed column keeps its class, with a trailing space when
			// the class is non-empty. A fixed column gets the band's fixed-cell class put in
			// front, and if the class is still empty the layout's default fixed-cell class is
			// used.
			if (lo.UseFixedHeaders)
			{
				if (column.Header.Fixed == false)
				{
					className = className + (className.Length > 0 ? " " :"");
				}
				else
				{
					if (column.Header.IsFixed)
					{
						if (column.Band.HasFixedCellStyle || column.Band.Layout.HasFixedCellStyleDefault)
						{
						// The style name is built from the grid name, DASH, the band index, DASH
						// and fixedCellClassStr.
						className = GetStyleName(column.Band.FixedCellStyleMerged, lo.Name +GridRendererBase.DASH + column.Band.Index + GridRendererBase.DASH + fixedCellClassStr) + (className.Length > 0 ? " " :"") + className;
					}
				}
					if (column.Header.IsFixed && className.Length == 0 && lo.HasFixedCellStyleDefault)
				{
					className = GetStyleName(lo.FixedCellStyleMerged, lo.Name +GridRendererBase.DASH + fixedCellClassStr) + (className.Length > 0 ? " " :"") + className;
				}
			}
			}
			if (className.Length > 0)
			this.w( " class='{0}'", className );
			
			if ( column.HasCellStyle )
				this.w( " style='{0}'", this.writeStyles(column.CellStyle,"") );

			// nonfixed='true' marks columns whose header is not fixed when fixed headers are in
			// use.
			if (lo.UseFixedHeaders && column.Header.Fixed == false)
			{
				this.w( " nonfixed='true'");
			}

			this.swl(">");

			// isHeaderResizable is always false here; WriteColumnHeader may set its own copy to
			// true.
			this.WriteColumnHeader(writer,column, isRo, isHeaderResizable);
			this.WriteColumnFooter(writer,column);
			
			this.siwl("</Column>");

			this.outdent();
		}

		/// <summary>
		/// Writes a column Header with its identity, the read-only resize and sort hints, sizing,
		/// click action, sort indicator and image attributes, then its content and styles.
		/// </summary>
		protected virtual void WriteColumnHeader(HtmlTextWriter writer, UltraGridColumn column, 
			bool isRo, bool isResizable)
		{
			this.indent();
			int i = column.Index;
			int bInd = column.Band.Index;

			this.siw("<Header ");
			this.w( this.litPrefix );
			this.w("columnNo='");
			this.w(i.ToString());
			this.w("' ");

			this.w( this.litPrefix );
			this.w("id='" + lo.Name + "_c_" + column.Band.Index + "_" + i + "' ");

			if ( column.Header.Title != null && column.Header.Title.Length > 0 )
			{
				this.w( this.litPrefix );
					// The title, image alt text and image URL are URL-encoded with '+' put back as
					// spaces before they go into double-quoted attributes.
					this.w( "title=\"" + RenderDHTMLGrid.UrlEncode( column.Header.Title ).Replace('+',' ') + "\" " );
			}

			// In read-only mode a freely resizable column gets resizable='true', and isResizable
			// is set for the later check.
			if ( isRo && AllowSizing.Free == column.AllowResizeResolved )
			{
				this.w( this.litPrefix );
				this.w( "resizable='true' " );

				isResizable = true;
			}

			// For Column-Header Click-Action
			if ( isRo )
				if (column.HeaderClickActionResolved == HeaderClickAction.SortSingle || 
					column.HeaderClickActionResolved == HeaderClickAction.SortMulti )
				{	
					// sortable holds "band_column", e.g. "0_3" for column 3 of band 0.
					this.w( this.litPrefix );
					this.w( "sortable='" + bInd + "_" + i + "' " );
				}

			GridItemStyle style = column.Band.HeaderStyleMerged;

			if (!style.IsEmpty())
			{
				bool useHeight = false;

				// Width and height attributes are written when the band has row selectors. They
				// are also written when the band has a stationary header in an editable or
				// LevelTwo grid with more than one band, outside design mode.
				if (column.Band.RowSelectorsResolved != RowSelectors.No ||
					column.Band.HasStationaryHeader &&
						(lo.ReadOnly == ReadOnly.No || lo.ReadOnly == ReadOnly.LevelTwo) && 
						lo.Bands.Count > 1 &&
						(lo.Grid.Page.Site == null || !lo.Grid.Page.Site.DesignMode))
				{
					this.w( this.litPrefix );
					this.w( "width='" );
					this.w( ( !column.WidthResolved.IsEmpty ) ? column.WidthResolved.ToString() : "auto" );
					this.w( "' " );

					this.w( this.litPrefix );
					this.w( "height='" );
					// The header height falls back to the band's resolved row height when the
					// merged header style has none.
					this.w( ( !column.Band.HeaderStyleMerged.Height.IsEmpty ) ? column.Band.HeaderStyleMerged.Height.ToString() : column.Band.RowHeightResolved.ToString() );
					this.w( "' " );
					useHeight = true;
				}

				if (useHeight && column.Band.Index == 0 && column.Band.HasHeaderStyle)
					GetStyleName(style,this.lo.Name + GridRendererBase.DASH + "0" + GridRendererBase.DASH + headerClassStr);
				else
					GetStyleName(style,this.lo.Name + GridRendererBase.DASH + headerClassStr);


			}

			// clickAction is left out for Select, and any other action is written by name.
			if ( column.HeaderClickActionResolved != HeaderClickAction.Select )
			{
				this.w("clickAction='");

				switch ( column.HeaderClickActionResolved )
				{
					case HeaderClickAction.NotSet : this.w("NotSet"); break;
					case HeaderClickAction.SortSingle : this.w("SortSingle"); break;
					case HeaderClickAction.SortMulti : this.w("SortMulti"); break;
					default : this.w("Select"); break;
				}
				
				this.w("' " );
			}

			if ( isResizable )
        		this.w( "resizable='true' " );

			// sortIndicator is written only for sortable columns whose click action sorts; an
			// unlisted indicator is written as "None".
			if ( column.IsSortable() )
			{
				if (column.HeaderClickActionResolved == HeaderClickAction.SortMulti ||
					column.HeaderClickActionResolved == HeaderClickAction.SortSingle)
				{	
					this.w("sortIndicator='");

					switch ( column.SortIndicator )
					{
						case SortIndicator.Disabled : this.w("Disabled"); break;
						case SortIndicator.Ascending : this.w("Ascending"); break;
						case SortIndicator.Descending : this.w("Descending"); break;
						default : this.w("None"); break;
					}

					this.w("' ");
				}
			}


			// image url / alternate text support
			if ( column.Header.Image.AlternateText != null && column.Header.Image.AlternateText.Length > 0 )
				this.w( " ImageAltText=\"" + RenderDHTMLGrid.UrlEncode( column.Header.Image.AlternateText ).Replace('+',' ') + "\"" );

			if ( column.Header.Image.Url != null && column.Header.Image.Url.Length > 0 )
				this.w( " ImageUrl=\"" + RenderDHTMLGrid.UrlEncode( column.Header.Image.Url ).Replace('+',' ') + "\"" );

			if ( column.Header.Image.Width.IsEmpty == false )
				this.w( " ImageWidth=\"" + column.Header.Image.Width.ToString() + "\"" );

			if ( column.Header.Image.Height.IsEmpty == false )
				this.w( " ImageHeight=\"" + column.Header.Image.Height.ToString() + "\"" );

			this.swl(">");

			WriteColumnHeaderContent(writer, column);

			WriteColumnHeaderStyles(writer, column);
			
			this.siwl("</Header>");

			this.outdent();
		}

		/// <summary>
		/// Writes the header's Ct element: xsi:nil for null text, and otherwise CDATA content in
		/// one of three forms, all closed by the shared "]]&gt;&lt;/Ct&gt;" at the end.
		/// </summary>
		protected virtual void WriteColumnHeaderContent(HtmlTextWriter writer, UltraGridColumn column)
		{
			this.indent();

			if ( column.HeaderText == null )
				this.siwl( "<Ct xsi:nil='true' />" );
			else
			{
				// With AllowGroupBy set to Yes on a middle-level browser, the content starts with
				// a group link that posts "GroupByDrop:group:b:c:true:band:b", e.g.
				// "GroupByDrop:group:0:3:true:band:0".
				if ( column.AllowGroupBy == AllowGroupBy.Yes && lo.IsMiddleLevelBrowser() )
				{
					this.siw( "<Ct><![CDATA[" );
					this.w("<a href=\"javascript:igtbl_doPostBack('");
					this.w(lo.Grid.UniqueID);
					this.w("','GroupByDrop:group:");
					this.w(column.Band.Index.ToString());
					this.w(":");
					this.w(column.Index.ToString());
					this.w(":true:band:");
					this.w(column.Band.Index.ToString());
					this.w("');\" >");
					
					this.w("<img src='");
					this.w(lo.ImageUrls.GroupByImageResolved);
					this.w("' border='0' ");

					if (lo.Section508Compliant)
						this.w("alt='' ");

					this.w("onmouseup='return igtbl_cancelEvent(event);' />");
					this.w("</a>");

					WriteHeaderText(writer, column.HeaderText, 
						column.HasCellStyle && column.CellStyle.Wrap);
				}
				else if(column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem != null)
				{
					// Templated headers render their header control straight into the writer
					// between the CDATA markers.
					this.siw( "<Ct><![CDATA[" );
					((TemplatedColumn)column).HeaderItem.RenderControl( writer );
				}
				else
				{
					this.siw( "<Ct xsi:type='string'><![CDATA[" );

					WriteHeaderText(writer, column.HeaderText, 
						column.HasCellStyle && column.CellStyle.Wrap);
				}

				this.swl( "]]></Ct>" );
			}

			this.outdent();
		}

		/// <summary>
		/// Writes the header text unchanged, wrapped in nobr tags when isUnbreakable is true.
		/// </summary>
		protected virtual void WriteHeaderText(HtmlTextWriter writer, string text, bool isUnbreakable)
		{	
			// add unbreakable logic to allow user to bypass word-wrap support
			if (isUnbreakable)
				this.w("<nobr>");

			this.w(text);

			if (isUnbreakable)
				this.w("</nobr>");
		}

		/// <summary>
		/// Adds a Styles block holding only the layout's default header height, and only when that
		/// height is set.
		/// </summary>
		protected virtual void WriteColumnHeaderStyles(HtmlTextWriter writer,
			UltraGridColumn column)
		{
			this.indent();

			if ( lo.HeaderStyleDefault.Height != Unit.Empty )
			{
				this.siw( "<Styles><DefaultStyle><Dimensions><Height>" );
              this.w( lo.HeaderStyleDefault.Height.ToString() );
				this.swl( "</Height></Dimensions></DefaultStyle></Styles>" );
			}

			this.outdent();
		}

		/// <summary>
		/// Writes a column Footer with wrap, sizing, total-type and id attributes, a Ct content
		/// element and the footer styles.
		/// </summary>
		protected virtual void WriteColumnFooter(HtmlTextWriter writer, 
			UltraGridColumn column)
		{
			this.indent();

			this.siw( "<Footer" );

			if ( !column.FooterStyleMerged.Wrap )
			this.w(" wrap='false'");

			GridItemStyle style = column.Band.FooterStyleMerged;
			bool useWidthHeight = false;

			if (!style.IsEmpty())
			{
				// Same test as in the header. Here the width comes from the band's indentation,
				// and the height from the merged footer style or the band's row height.
				if (column.Band.RowSelectorsResolved != RowSelectors.No ||
					column.Band.HasStationaryFooter &&
					(lo.ReadOnly == ReadOnly.No || lo.ReadOnly == ReadOnly.LevelTwo) && 
					lo.Bands.Count > 1 &&
					(lo.Grid.Page.Site == null || !lo.Grid.Page.Site.DesignMode))
				{
					this.w( " " );
					this.w( this.litPrefix );
					this.w( "width='" );
					this.w( ( column.Band.IndentationResolved ).ToString() );
					this.w( "' " );

					this.w( this.litPrefix );
					this.w( "height='" );
					this.w( ( !column.Band.FooterStyleMerged.Height.IsEmpty ) ? column.Band.FooterStyleMerged.Height.ToString() : column.Band.RowHeightResolved.ToString() );
					this.w("'");

					useWidthHeight = true;
				}

				if (useWidthHeight && column.Band.Index == 0 && column.Band.HasHeaderStyle)
					GetStyleName(style,this.lo.Name + GridRendererBase.DASH + "0" + GridRendererBase.DASH + footerClassStr);
				else
					GetStyleName(style,this.lo.Name + GridRendererBase.DASH + footerClassStr);

			}

			// footerTotal names the summary kind; unlisted kinds are written as "Text".
			if ( column.FooterTotal != SummaryInfo.NotSet )
			{
				this.w(" footerTotal='");

				switch ( column.FooterTotal )
				{
					case SummaryInfo.Avg : this.w("Avg"); break;
					case SummaryInfo.Count : this.w("Count"); break;
					case SummaryInfo.Max : this.w("Max"); break;
					case SummaryInfo.Min : this.w("Min"); break;
					case SummaryInfo.Sum : this.w("Sum"); break;
					default : this.w("Text"); break;
				}
				
				this.w("'");
			}

			// Footer ids are the grid name, "f_", the band and the column, e.g. "G1f_0_3".
			this.w(" " + this.litPrefix);
			this.w("id='");
			this.w(lo.Name);
			this.w("f_");
			int i = column.Band.Index;
			this.w(i.ToString());
			this.w("_");
			i = column.Index;
			this.w(i.ToString());
			this.w("' " );

			this.swl(">");

			this.indent();

			string ft = column.FooterText;
			// Null or whitespace-only footer text is written as a nil Ct element.
			if ( ft == null || ft.Trim().Length == 0 )
				this.siwl( "<Ct xsi:nil='true' />" );
			else
			{
				this.siw("<Ct xsi:type='string'>");
				this.w("<![CDATA[" + ft + "]]>");

				this.swl( closeContent );
			}
			this.outdent();

			this.WriteColumnFooterStyles(writer, column);

			this.siwl("</Footer>");

			this.outdent();
		}

		// writes attributes, style attributes at column level
		protected virtual void WriteColumnFooterStyles(HtmlTextWriter writer, 
			UltraGridColumn column)
		{
			// Writes a Styles block with only the layout's default footer height, when that height
			// is set.
			if ( lo.FooterStyleDefault.Height != Unit.Empty )
			{
				this.indent();

				this.siw( "<Styles><DefaultStyle><Dimensions><Height>" );
				this.w( lo.FooterStyleDefault.Height.ToString() );
				this.swl( "</Height></Dimensions></DefaultStyle></Styles>" );
				
				this.outdent();
			}
		}

		/// <summary>
		/// Writes Styles with one child for each layout default style that has been set, each
		/// written through WriteLayoutStyle under its fixed tag name; unset styles are left out.
		/// </summary>
		protected virtual void WriteLayoutStyles(HtmlTextWriter writer, 
			UltraGridLayout layout)
		{
			writer.WriteLine("<Styles>");

			// row alternate
			if (layout.HasRowAlternateStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.RowAlternateStyleMerged, "AlternateStyle");
			
			// row expanded area
			if (layout.HasRowExpAreaStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.RowExpAreaStyleMerged, "ExpAreaStyle");
			
			// row selector
			if (layout.HasRowSelectorStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.RowSelectorStyleMerged, "SelectorStyle");
			
			// default
			if (layout.HasRowStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.RowStyleMerged, "DefaultStyle");
				
			// selected default
			if (layout.HasSelectedRowStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.SelectedRowStyleMerged, "SelectedStyle");

			// header default
			if (layout.HasHeaderStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.HeaderStyleMerged, "HeaderStyle");

			// selected header default
			if (layout.HasSelectedHeaderStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.SelectedHeaderStyleMerged, "SelectedHeaderStyle");

			// footer default
			if (layout.HasFooterStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.FooterStyleMerged, "FooterStyle");

			// group-by-row default
			if (layout.HasGroupByRowStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.GroupByRowStyleMerged, "GroupByStyle");

			// selected group-by-row default
			if (layout.HasSelectedGroupByRowStyleDefault)
				this.WriteLayoutStyle(writer, 
					layout.SelectedGroupByRowStyleMerged, "SelectedGroupByStyle");

			// The edit cell entry passes EditCellStyleDefault directly, not a merged style.
			if (layout.HasEditCellStyleDefault)
				this.WriteLayoutStyle(writer,
					layout.EditCellStyleDefault, "EditCellStyle");

			writer.WriteLine("</Styles>");
		}

		/// <summary>
		/// Writes one style as nested elements under tagName: back color or image, border, class,
		/// cursor, custom rules, dimensions, font, fore color, margin and padding, each written
		/// only when set.
		/// </summary>
		protected virtual void WriteLayoutStyle(HtmlTextWriter writer, GridItemStyle style, string tagName)
		{
			writer.Write('<');
			writer.Write(tagName);
			writer.WriteLine('>');

			// render BackColor of layout settings
			bool hasBackColor = style.BackColor != Color.Empty &&
				style.BackColor != Color.Transparent;
			bool hasBackImage = style.BackgroundImage != null &&
				style.BackgroundImage.Trim().Length != 0;
			// Empty and Transparent colors count as unset. When both a color and an image are set,
			// only the SolidBrush color is written.
			if (hasBackColor || hasBackImage)
			{
				writer.WriteLine("<BackColor>");

				if (hasBackColor)
				{
					writer.Write("<SolidBrush>");

					// Named colors are written by name, and all others as '#' plus tohex of the
					// ARGB value.
					if (style.BackColor.IsNamedColor)
						writer.Write(style.BackColor.Name);
					else
					{
						writer.Write('#');
						writer.Write(this.tohex(style.BackColor.ToArgb()));
					}

					writer.WriteLine("</SolidBrush>");
				}
				else
				{
					writer.Write("<TextureBrush>");
						// URI
						writer.Write("url(");
						writer.Write(style.BackgroundImage);
						writer.Write(')');
					writer.WriteLine("</TextureBrush>");
				}

				writer.WriteLine("</BackColor>");
			}

			// no single attribute equivalent to BorderStyle.Empty
			bool hasIndividualBorderColors = false;
			bool hasIndividualBorderWidths = false;
			
			// The border parts are collected in sb so that a Border wrapper is written only when
			// at least one part exists.
			StringBuilder sb = new StringBuilder(256);
			if (style.HasBorderDetails)
			{
				Infragistics.WebUI.Shared.BorderDetails b = style.BorderDetails;

				Color[] colors = {	b.ColorBottom,
									b.ColorLeft,
									b.ColorRight,
									b.ColorTop };

				Unit[] widths = {	b.WidthBottom,
									b.WidthLeft,
									b.WidthRight,
									b.WidthTop };
				
				// sides lines up by index with colors and widths: Bottom, Left, Right, Top.
				string[] sides = { "Bottom", "Left", "Right", "Top"};
				
				int ic, icnt;
				// Each set side color becomes, for example, "<Left>Red</Left>", and the width loop
				// below appends side elements in the same bare form.
				for (ic = 0, icnt = colors.Length; ic < icnt; ic++)
				{
					Color c = colors[ic];

					if (!c.IsEmpty && c != Color.Transparent)
					{
						sb.Append('<');
						sb.Append(sides[ic]);
						sb.Append('>');

						if (c.IsNamedColor)
							sb.Append(c.Name);
						else
						{
							sb.Append('#');
							sb.Append(this.tohex(c.ToArgb()));
						}

						sb.Append('<');
						sb.Append('/');
						sb.Append(sides[ic]);
						sb.Append('>');

						hasIndividualBorderColors = true;
					}
				}

				int iw, iwt;
				for (iw = 0, iwt = widths.Length; iw < iwt; iw++)
				{
					Unit w = widths[iw];
					if (!w.IsEmpty)
					{
						sb.Append('<');
						sb.Append(sides[iw]);
						sb.Append('>');

						sb.Append(w.ToString());

						sb.Append('<');
						sb.Append('/');
						sb.Append(sides[iw]);
						sb.Append('>');

						hasIndividualBorderWidths = true;
					}
				}
			}

			// set group settings
			if (!hasIndividualBorderColors)
			{
				// Without per-side colors, BorderColor goes at the start of sb. Its text is
				// inserted at position 12, the length of "<Color><All>", so a named Red gives
				// "<Color><All>Red</All></Color>" ahead of any widths.
				Color c = style.BorderColor;

				if (!c.IsEmpty && c != Color.Transparent)
				{
					sb.Insert(0, "<Color><All>");

					if (c.IsNamedColor)
						sb.Insert(12, "" + c.Name + "</All></Color>");
					else
						sb.Insert(12, "#" + this.tohex(c.ToArgb()) + "</All></Color>");
				}
			}

			// BorderWidth is used as an All width only when no side width was written.
			if (!hasIndividualBorderWidths)
			{
				if (!style.BorderWidth.IsEmpty)
				{
					sb.Append("<Width><All>");
					sb.Append(style.BorderWidth.ToString());
					sb.Append("</All></Width>");
				}
			}
			
			if (style.BorderStyle != BorderStyle.NotSet)
			{
				sb.Append("<Style><All>");
				sb.Append(this.borderStyleToString(style.BorderStyle));
				sb.Append("</All></Style>");
			}

			// Example: BorderWidth 1px with a set BorderStyle gives
			// "<Border><Width><All>1px</All></Width><Style><All>" plus the borderStyleToString
			// text, then "</All></Style></Border>".
			if (sb.Length > 0)
			{
				sb.Insert(0, "<Border>");
				sb.Append("</Border>");
				writer.Write(sb.ToString());
			}

			if (style.CssClass != null && 
				style.CssClass.Trim().Length > 0)
			{
				writer.Write("<Class>");
				writer.Write(style.CssClass);
				writer.Write("</Class>");
			}

			if (style.Cursor != Infragistics.WebUI.Shared.Cursors.NotSet)
			{
				writer.Write("<Cursor>");
				writer.Write(style.Cursor.ToString());
				writer.Write("</Cursor>");
			}

			if (style.CustomRules != null && 
				style.CustomRules.Trim().Length > 0)
			{
				writer.Write("<CustomRules>");
				writer.Write(style.CustomRules);
				writer.Write("</CustomRules>");
			}

			bool hasWidth = !style.Width.IsEmpty;
			bool hasHeight = !style.Height.IsEmpty;

			// When both width and height are set, only Height is written; Width appears only when
			// there is no height.
			if (hasWidth || hasHeight)
			{
				writer.Write("<Dimensions>");

				if (hasHeight)
				{
					writer.Write("<Height>");
					writer.Write(style.Height.ToString());
					writer.WriteLine("</Height>");
				}
				else
				{
					writer.Write("<Width>");
					writer.Write(style.Width.ToString());
					writer.WriteLine("</Width>");
				}

				writer.Write("</Dimensions>");
			}

			// FontInfo always carries the font name. Each flag is written as '1' only when true,
			// and the size only when it is set.
			if (!style.IsFontEmpty())
			{
				writer.Write("<FontInfo ");

				writer.Write("name='");
				writer.Write(style.Font.Name);
				writer.Write("' ");

				if (style.Font.Bold)
					writer.Write("bold='1' ");

				if (style.Font.Italic)
					writer.Write("italic='1' ");
						
				if (style.Font.Overline)
					writer.Write("overline='1' ");

				if (style.Font.Strikeout)
					writer.Write("strikeout='1' ");

				if (style.Font.Underline)
					writer.Write("underline='1' ");

				if (!style.Font.Size.IsEmpty)
				{
					writer.Write("size='");
					writer.Write(style.Font.Size.ToString());
					writer.Write("' ");
				}

				writer.Write("/>");
			}

			if (style.ForeColor != Color.Empty &&
				style.ForeColor != Color.Transparent)
			{
				writer.WriteLine("<ForeColor>");
					writer.Write("<SolidBrush>");

					if (style.ForeColor.IsNamedColor)
						writer.Write(style.ForeColor.Name);
					else
					{
						writer.Write('#');
						writer.Write(this.tohex(style.ForeColor.ToArgb()));
					}
					writer.WriteLine("</SolidBrush>");

				writer.WriteLine("</ForeColor>");
			}

			// When all four margins are equal, a single All child is written. Otherwise each
			// non-empty side is written in Bottom, Left, Right, Top order, so 2px top and bottom
			// with 4px left and right give Bottom 2px, Left 4px, Right 4px, Top 2px.
			if (style.Margin != null && !style.Margin.IsEmpty())
			{
				if (style.Margin.Top == style.Margin.Bottom && 
					style.Margin.Left == style.Margin.Right && 
					style.Margin.Top == style.Margin.Left)
				{
					writer.Write("<Margin><All>");
					writer.Write(style.Margin.Top.ToString());
					writer.WriteLine("</All></Margin>");
				}
				else
				{
					writer.Write("<Margin>");

					if (!style.Margin.Bottom.IsEmpty)
					{
						writer.Write("<Bottom>");
						writer.Write(style.Margin.Bottom.ToString());
						writer.Write("</Bottom>");
					}
				
					if (!style.Margin.Left.IsEmpty)
					{
						writer.Write("<Left>");
						writer.Write(style.Margin.Left.ToString());
						writer.Write("</Left>");
					}

					if (!style.Margin.Right.IsEmpty)
					{
						writer.Write("<Right>");
						writer.Write(style.Margin.Right.ToString());
						writer.Write("</Right>");
					}

					if (!style.Margin.Top.IsEmpty)
					{
						writer.Write("<Top>");
						writer.Write(style.Margin.Top.ToString());
						writer.Write("</Top>");
					}

					writer.WriteLine("</Margin>");
				}
			}

			// Padding follows the same rules and order as Margin.
			if (style.Padding != null && !style.Padding.IsEmpty())
			{
				if (style.Padding.Top == style.Padding.Bottom && 
					style.Padding.Left == style.Padding.Right && 
					style.Padding.Top == style.Padding.Left)
				{
					writer.Write("<Padding><All>");
					writer.Write(style.Padding.Top.ToString());
					writer.WriteLine("</All></Padding>");
				}
				else
				{
					writer.Write("<Padding>");

					if (!style.Padding.Bottom.IsEmpty)
					{
						writer.Write("<Bottom>");
						writer.Write(style.Padding.Bottom.ToString());
						writer.Write("</Bottom>");
					}
				
					if (!style.Padding.Left.IsEmpty)
					{
						writer.Write("<Left>");
						writer.Write(style.Padding.Left.ToString());
						writer.Write("</Left>");
					}

					if (!style.Padding.Right.IsEmpty)
					{
						writer.Write("<Right>");
						writer.Write(style.Padding.Right.ToString());
						writer.Write("</Right>");
					}

					if (!style.Padding.Top.IsEmpty)
					{
						writer.Write("<Top>");
						writer.Write(style.Padding.Top.ToString());
						writer.Write("</Top>");
					}

					writer.WriteLine("</Padding>");
				}
			}

			writer.Write('<');
			writer.Write('/');
			writer.Write(tagName);
			writer.WriteLine('>');
		}

		
		/// <summary>
		/// Writes PagerAppearance with alignment, mode, page size, style and location attributes,
		/// then custom labels, prev and next text, the pattern and a Style block.
		/// </summary>
		protected virtual void WritePagerAppearance(HtmlTextWriter writer, Pager pagerApp)
		{
			writer.Write("<PagerAppearance " + 
				"id='pgr' " +
				"align='");
				writer.Write (pagerApp.Alignment.ToString() );

			// The mode is "Quick", with a qp count, only in QuickPages mode with a nonzero
			// QuickPages value; any other case writes the lowercased StyleMode name.
			if (pagerApp.QuickPages!= 0 && pagerApp.StyleMode ==PagerStyleMode.QuickPages)
			{
				writer.Write ("' qp='");
				writer.Write( pagerApp.QuickPages);
				writer.Write("' mode='"+"Quick");
			}
			else
			{ 
				writer.Write ("' mode='");
				writer.Write( pagerApp.StyleMode.ToString ().ToLower() );
			}
			writer.Write("' size='");
			writer.Write( pagerApp.PageSize );
			
			if ( pagerApp.ChangeLinksColor )
			{
				writer.Write( "' " );
				this.w( this.litPrefix );
				this.w( "style='" );
				writer.Write( "color:#" );
				writer.Write( this.tohex(pagerApp.PagerStyleMerged.ForeColor.ToArgb() ) );

				
			}

			string style = writeStyles (pagerApp.Style, "");

			writer.Write("' " );
			writer.Write( "style='" );
			writer.Write( style );
	
			writer.Write("' loc='");
			writer.Write( pagerApp.PagerAppearance.ToString().ToLower() );
			writer.WriteLine("'>");
			
			// Custom labels get ids pgL0, pgL1 and so on, in enumeration order.
			if ( pagerApp.AllowCustomPaging && pagerApp.CustomLabels != null )
			{
				writer.WriteLine("<CustomLabels>");
				int i = 0;
				foreach ( string s in pagerApp.CustomLabels )
				{
					writer.Write("<Label id='pgL");
					writer.Write(i);
					writer.Write("'>");
					writer.Write(s);
					writer.WriteLine("</Label>");
					i++;
				}
				writer.WriteLine("</CustomLabels>");
			}

			// Next and Prev text are written only in PrevNext mode, with Next before the Pattern
			// and Prev after it.
			if ( pagerApp.StyleMode == PagerStyleMode.PrevNext )
			{
				writer.Write("<Next>" );
				writer.Write( pagerApp.NextText );
				writer.WriteLine("</Next>" );
			}

			if ( pagerApp.Pattern != null && pagerApp.Pattern.Length > 0 )
			{
				writer.Write("<Pattern>" );
				writer.Write( pagerApp.Pattern );
				writer.WriteLine("</Pattern>" );
			}

			if ( pagerApp.StyleMode == PagerStyleMode.PrevNext )
			{
				writer.Write("<Prev>" );
				writer.Write( pagerApp.PrevText );
				writer.WriteLine("</Prev>" );
			}

			if (pagerApp.HasStyle)
			{
				writer.WriteLine("<Style>" );

				// An unset pager style height is set to 1% only while WriteLayoutStyle runs, then
				// restored, so the pager's own style ends unchanged.
				Unit height = pagerApp.Style.Height;

				// if the style height is not specified, set a default
				if (height.IsEmpty)
					pagerApp.Style.Height = new Unit("1%");

				WriteLayoutStyle(writer, pagerApp.Style, "DefaultStyle");

				// make sure we restore the height if we have changed it
				if (height.IsEmpty)
					pagerApp.Style.Height = height;

				writer.WriteLine("</Style>" );
			}
			else
			{
				// Without a pager style, a Style element with only a 1% height is written.
				writer.WriteLine("<Style>" );
				writer.WriteLine("<Dimensions><Height>1%</Height></Dimensions>");
				writer.WriteLine("</Style>" );
			}


			writer.WriteLine("<Unknown />" );
			writer.WriteLine("</PagerAppearance>");

		}

		/// <summary>
		/// Writes Body around the rows collection, followed by an empty Unknown element.
		/// </summary>
		protected virtual void WriteBody(HtmlTextWriter writer, RowsCollection rows, bool topLevel)
		{
			this.indent();

			this.siwl("<Body>");

			this.WriteRowsCollection(writer, rows);

			this.indent();
			this.siwl("<Unknown />");
			this.outdent();

			this.siwl("</Body>");

			this.outdent();
		}

		/// <summary>
		/// Writes an Rs element with the rows to show, each through WriteIndividualRow, then the
		/// column footers when they are enabled. Rows and group rows call it again for their
		/// children, so the output nests to any depth.
		/// </summary>
		protected virtual void WriteRowsCollection(HtmlTextWriter writer, 
			RowsCollection rows)
		{
			this.indent();

			this.siw("<Rs");

			if ( rows.Count > 0 && rows[0] is GroupByRow )
			{
				this.w( " ");
			}

			this.swl(">");

			int pos = 0;
			int i = 0;
			int s = -1;

			int pageSize = 10;
			// Paging applies only to the top-level collection (no Owner) with built-in paging.
			// Child collections and custom paging keep s at -1, which writes every row.
			bool xmlEmbed = rows.Owner == null;

			if ( xmlEmbed && lo.Pager.AllowPaging && !lo.Pager.AllowCustomPaging )
			{
				int pageIndex = lo.Pager.CurrentPageIndex;
				pageSize = lo.Pager.PageSize;
				// The page window is [i, s). Page 3 with size 20 gives i = 40 and s = 60, so
				// positions 40 to 59 are written.
				i = (pageIndex - 1)* pageSize;

				s = i + pageSize;
			}

			int nRows = rows.Count;
			foreach (UltraGridRow row in rows)
			{
				// A row outside the window is still written when the grid does not manage rows
				// internally or this is a callback, as long as its position is below pageSize.
				if ( (pos >= i && pos < s) || s == -1 ||
					(!lo.EnableInternalRowsManagement || lo.Grid.IsXmlHttpRequest) && pos < pageSize )
				{
					// rowsToGo counts down from the collection size: with 5 rows, the first row
					// gets 5 and the last gets 1.
					this.WriteIndividualRow(writer, row, nRows - pos);
				}

				pos++;
			}

			// Footers are written when the band shows column footers, or when the layout default
			// is anything other than No.
			if ( rows.Band.ColFootersVisible == ShowMarginInfo.Yes || 
				this.lo.ColFootersVisibleDefault != ShowMarginInfo.No )
			{
				this.indent();
				this.siwl("<Footers>");
				for ( int n = 0; n < rows.Band.Columns.Count; n++ )
				{
					UltraGridColumn col = rows.Band.Columns[n];
					this.indent();
					this.siw("<Footer>");
					
					this.w("<![CDATA[");

					// A templated footer item is given the computed column summary before it
					// renders into the output writer.
					if (col is TemplatedColumn && 
						((TemplatedColumn)col).FooterItem != null)
					{
						((TemplatedColumn)col).FooterItem.FooterSummary = 
							RenderDHTMLGrid.ColumnFooterSummary( rows, col, col.FooterTotal );
						((TemplatedColumn)col).FooterItem.RenderControl( this.o );
					}
					else 
					{
						string footerText = rows.GetFooterText(col.Index);

						// Null text writes nothing, and an empty string or a single space leaves
						// the CDATA empty. Footers that must not wrap are wrapped in nobr tags.
						if (footerText == null || (footerText.Length != 0 && !footerText.Equals(" ")))
						{
							if ( false == col.FooterStyleMerged.Wrap )
								this.w("<nobr>");					

							this.w(footerText);				

							if ( false == col.FooterStyleMerged.Wrap )
								this.w("</nobr>");
						}
					}

					this.w("]]>");

					this.swl("</Footer>");
					this.outdent();
				}

				this.siwl("</Footers>");
				this.outdent();
			}

			this.indent();
			this.outdent();

			this.siwl("</Rs>");
		
			this.outdent();
		}

		/// <summary>
		/// Writes the row without cell keys.
		/// </summary>
		protected virtual void WriteIndividualRow(HtmlTextWriter writer, UltraGridRow row, int rowsToGo)
		{
			this.WriteIndividualRow(writer, row, rowsToGo, false);
		}

		/// <summary>
		/// Writes one R element with level, style, key, state and numbering attributes, then its
		/// cells and any child rows; group rows are handed to WriteGroupByRow.
		/// </summary>
		protected virtual void WriteIndividualRow(HtmlTextWriter writer, UltraGridRow row, int rowsToGo, bool writeKeys)
		{
			if ( row is GroupByRow )
			{
				this.WriteGroupByRow(writer, (GroupByRow)row, rowsToGo);
				return;
			}

			this.indent();

			row.GetRowLevel();

			this.siw("<R " + this.litPrefix + "level=\"");
  
			// level is the page row level without its first character, followed directly by the
			// row's position.
			this.w(row.GetPageRowLevel( lo ).Substring(1));

			int i = row.Index;

			// Renders rows that maintain index from the beginning.
			// Only do this if we are maintaining the row set internally.
			if ( lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 1 && lo.EnableInternalRowsManagement )
			{
				// With internal row management on a later page, the index becomes relative to the
				// page: index 45 on page 3 with size 20 becomes 5.
				i = i - (lo.Pager.CurrentPageIndex -1)* lo.Pager.PageSize;
			}

			this.w("");
			// indexToStart is added only for rows of band 0.
			this.w((i + (row.Band.Index == 0 ? lo.Grid.indexToStart : 0)).ToString());
			this.w("\"");
			if ( row.HasStyle )
			{
				this.w(" " + this.litPrefix + "rowStyle=\""
					+ this.writeStyles( row.Style,  "")
					+"\""
					);
			}
			if ( row.HasRowSelectorStyle || row.Band.HasRowSelectorStyle )
			{
				this.w(" " + this.litPrefix + "rowSelectStyle=\"" +  writeStyles( row.RowSelectorStyleMerged, "" )
					+"\""
					);
			}


			if ( row.DataKey != null )
			{
				this.w(" " + this.litPrefix + "DataKey=\"");
				// A composite key (object[]) is joined with the character of code 7, with nulls
				// written as empty text. Keys {5, null, "x"} give "5", code 7, code 7, "x" before
				// URL encoding.
				if (row.DataKey is object[])
				{
					string delim = new string((char)7, 1);
					object[] arrKeys = row.DataKey as object[];

					string singleKey = "";
					for (int y = 0; y < arrKeys.Length; y++)
					{
						singleKey += arrKeys[y] == null ? "" : arrKeys[y].ToString();
						if (y < arrKeys.Length - 1) singleKey += delim;
					}

					this.w(UrlEncode(singleKey).Replace("+", " "));
				}
				else
					this.w(row.DataKey == null ? "" : UrlEncode(row.DataKey.ToString()).Replace("+", " "));
				this.w("\"");
			}

			if (row.Hidden)
			{
				this.w(" " + this.litPrefix + "hidden=\"true\"");
			}

			if ( !row.HeightResolved.IsEmpty )
			{
				this.w(" " + this.litPrefix + "height=\"" + row.HeightResolved.ToString() + "\"");
			}

			if ( row.Selected )
			{
				this.w(" " + this.litPrefix + "selected=\"true\"");
			}

			if (row.Band.AllowRowNumberingResolved != RowNumbering.None)
			{
			    this.w(" " + this.litPrefix + "rowNumber=\"" + row.GetRowNumber().ToString() + "\"");
			}

			// alt='true' is written only when the layout has an alternate row style and the row is
			// an alternate one.
			if ( lo.HasRowAlternateStyleDefault && row.IsAlternate() )
			{
				this.w(" " + this.litPrefix + "alt=\"true\"");
			}

			// showExpand is also written for a row without children when the next band allows
			// adding and its add-new row is not hidden.
			if ( row.ShowExpand || (!row.HasChildRows &&
				row.Band.Index < lo.Bands.Count -1 &&
				lo.Bands[row.Band.Index+1].AllowAddResolved != AllowAddNew.No &&
				lo.Bands[row.Band.Index+1].AddNewRow.VisibleResolved != AddNewRowVisible.No) )
			this.w( " showExpand=\"true\"");

			// when expanded keep track of the row.GetRowId() so that we know which rows to show 
			if ( row.Expanded )
			{
				// Expanded row ids are appended to expandedRowsInfo as QUOTE, id, QUOTE, with
				// COMMA between entries. The builder is created on first use and keeps growing
				// across every row this renderer writes.
				if (expandedRowsInfo == null) expandedRowsInfo = new StringBuilder();
				if (expandedRowsInfo.Length > 0) expandedRowsInfo.Append(COMMA);
				expandedRowsInfo.Append(QUOTE);
				expandedRowsInfo.Append(row.GetRowId());
				expandedRowsInfo.Append(QUOTE);
			}

			if ( row.Selected )
			{
				// Selected row ids are gathered the same way in selectedRowsInfo.
				if (selectedRowsInfo == null) selectedRowsInfo = new StringBuilder();
				if (selectedRowsInfo.Length > 0) selectedRowsInfo.Append(COMMA);
				selectedRowsInfo.Append(QUOTE);
				selectedRowsInfo.Append(row.GetRowId());
				selectedRowsInfo.Append(QUOTE);
			}

			// sizing is written as the enum's integer, and only when the row overrides the band's
			// resolved sizing.
			if (row.Sizing != AllowSizing.NotSet && row.Sizing != row.Band.RowSizingResolved)
			{
				this.w(" " + this.litPrefix + "sizing=\"");
				this.w(((int)row.Sizing).ToString());
				this.w("\"");
			}

			this.swl(">");

			// Cells come before child rows, so the children nest inside the parent R after its Cs
			// element.
			WriteCellsCollection(writer, row.Cells, rowsToGo, writeKeys);

			if ( row.HasChildRows )
			{
				WriteRowsCollection(writer, row.Rows);
			}
   
			this.siwl("</R>");

			this.outdent();
		}

		/// <summary>
		/// Writes a Group element for a group-by row with its attributes, the Ct text, the child
		/// rows and the V value.
		/// </summary>
		protected virtual void WriteGroupByRow(HtmlTextWriter writer, GroupByRow row, 
			int rowsToGo)
		{
			this.indent();

			string lvl = row.GetRowLevel(true);

			// Each later attribute begins by writing the closing quote of the one before it, e.g.
			// "\" hidden=\"true". The last value is closed by the "\">" below, so adding an
			// attribute must follow the same pattern.
			this.siw("<Group " + this.litPrefix + "level=\"");
			this.w(lvl);
			this.w("");
			this.w((row.Index + (row.Band.Index == 0 ? lo.Grid.indexToStart : 0)).ToString());

			UltraGridColumn Column = row.Column;
			// ref is the grouped column's id in WriteColumn's form, and groupRow is the id of the
			// matching group-by box item from WriteGroupByItem.
			string colId = string.Format("{0}_c_{1}_{2}",lo.Name ,Column.Band.Index, Column.Index);

			this.w( "\" ref=\"" + colId );

			string groupByID = string.Format("{0}_cg_{1}_{2}",lo.Name ,Column.Band.Index, Column.Index);

			this.w( "\" " + this.litPrefix + "groupRow=\"" + groupByID );

			if ( row.DataKey != null )
			{
				this.w( "\" " + this.litPrefix + "DataKey=\"" );
				this.w( RenderDHTMLGrid.UrlEncode( row.DataKey.ToString() ).Replace("+"," ") );
			}

			if ( row.Hidden )
			{
				this.w( "\" " + this.litPrefix + "hidden=\"true" );
			}

			if ( row.Selected )
			{
				this.w( "\" " + this.litPrefix + "selected=\"true" );
			}

			if (row.Band.AllowRowNumberingResolved != RowNumbering.None)
			{
			    this.w( "\" " + this.litPrefix + "rowNumber=\"" + row.GetRowNumber().ToString() );
			}

			if ( row.ShowExpand )
			this.w( "\" showExpand=\"true" );

			if ( row.Expanded )
			{
				if (expandedRowsInfo == null) expandedRowsInfo = new StringBuilder();
				if (expandedRowsInfo.Length > 0) expandedRowsInfo.Append(COMMA);
				expandedRowsInfo.Append(QUOTE);
				expandedRowsInfo.Append(row.GetRowId());
				expandedRowsInfo.Append(QUOTE);
			}

			if ( row.Selected )
			{
				if (selectedRowsInfo == null) selectedRowsInfo = new StringBuilder();
				if (selectedRowsInfo.Length > 0) selectedRowsInfo.Append(COMMA);
				selectedRowsInfo.Append(QUOTE);
				selectedRowsInfo.Append(row.GetRowId());
				selectedRowsInfo.Append(QUOTE);
			}

			if (row.Sizing != AllowSizing.NotSet && row.Sizing != row.Band.RowSizingResolved)
			{
				this.w("\" " + this.litPrefix +
					"sizing=\"");
				this.w(((int)row.Sizing).ToString());
			}

			string bgColor = "";

			// bgcolor comes from the band's group-by row style, or else from the layout default;
			// empty and transparent colors are skipped.
			if ( row.Band.HasGroupByRowStyle && 
				row.Band.GroupByRowStyle.BackColor != Color.Empty &&
				row.Band.GroupByRowStyle.BackColor != Color.Transparent )
				bgColor = "#" + this.tohex(row.Band.GroupByRowStyle.BackColor.ToArgb());
			else if (row.Band.Layout.HasGroupByRowStyleDefault &&
				row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Empty &&
				row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Transparent )
				bgColor = "#" + this.tohex(row.Band.Layout.GroupByRowStyleDefault.BackColor.ToArgb());

			if ( bgColor.Length > 0 )
			{
				this.w( "\" " + this.litPrefix + "bgcolor=\"" );
				this.w(bgColor);
			}

			this.w("\" " + this.litPrefix + "bandNo=\"");
			this.w(row.Band.Index.ToString());

			this.swl("\">");

			string groupText = row.Text;

			if (groupText != null)
			{
				this.indent();

				this.siw( openContent );
				// The text is wrapped in CDATA, so an embedded "]]>" must be escaped
				this.w("<![CDATA[");
				groupText = groupText.Replace("]]>", "&#x5D;]>");
				this.w(groupText);
				this.w("]]>");
				this.swl( closeContent );
			
				this.outdent();
			}

			//Include all child rows inside this group
			if (row.HasChildRows)
				WriteRowsCollection(writer, row.Rows);        
			
			// include the Value tag in the group
			object groupValue = row.Value;
			// The value follows the child rows, and a null value writes no V element.
			if(groupValue != null)
			{
				this.indent();
				this.siw( openValueTag );

				// The value is wrapped in CDATA, so an embedded "]]>" must be escaped
				this.w("<![CDATA[");
				string groupValueStr = groupValue.ToString().Replace("]]>", "&#x5D;]>");
				this.w(groupValueStr);
				this.w("]]>");
				this.swl( closeValueTag );
				this.outdent();
			}
			this.siwl("</Group>");

			this.outdent();
		}

		///<summary>
		/// writing cellsCollection with the Opt. Keys for visible cells
		///</summary>
		protected virtual void WriteCellsCollection(HtmlTextWriter writer, 
			CellsCollection cells, int rowsToGo)
		{
			this.WriteCellsCollection(writer, cells, rowsToGo, false);
		}

		///<summary>
		/// writing cellsCollection with the Opt. Keys for visible cells
		///</summary>
		protected virtual void WriteCellsCollection(HtmlTextWriter writer, 
			CellsCollection cells, int rowsToGo, bool writeKeys)
		{
			// Writes Cs with one C for each cell that is not server-only, ordered by the band's
			// columnsOrder when present and otherwise by cell position.
			this.indent();

			this.siwl("<Cs>");

			if ( cells.Row.Band.columnsOrder != null
				&&  cells.Row.Band.columnsOrder.Length > 0 )
			{

				// columnsOrder is a ';'-separated list of column keys, and an empty entry falls
				// back to the column at that position. "B;;A" gives column B, then Columns[1],
				// then column A.
				string[] columnNames = cells.Row.Band.columnsOrder.Split (';');
				// Since cells[index] is not specifically by index, but rather by 
				// column index, our lookups need to be different here.
				for ( int i = 0; i < columnNames.Length; i++ )
				{
					UltraGridColumn ugc;

					if (columnNames[i].Length > 0)
						ugc = cells.Row.Band.Columns.FromKey(columnNames[i]);
					else
						ugc = cells.Row.Band.Columns[i];

					if (!ugc.ServerOnly)
						WriteIndividualCell(writer, cells[ugc.Index],rowsToGo, writeKeys);
				}
			}
			else
			{
				// Without a column order, cells are written in collection order.
				int nCellsCount = cells.Count;
				for (int i = 0; i < nCellsCount; i++)
				{
					UltraGridColumn Column = cells[i].Column;
					if (!Column.ServerOnly)
						WriteIndividualCell(writer, cells[i], rowsToGo, writeKeys);
				} 
			}

			this.siwl("</Cs>");

			this.outdent();
		}

        /// <summary>
        /// Writes the cell without its key.
        /// </summary>
        protected virtual void WriteIndividualCell(HtmlTextWriter writer,
			UltraGridCell cell, int rowsToGo)
		{
			this.WriteIndividualCell(writer, cell, rowsToGo, false);
		}

		/// <summary>
		/// Writes a single cell with its attributes, content and value.
		/// </summary>
        protected virtual void WriteIndividualCell(HtmlTextWriter writer,
			UltraGridCell cell, int rowsToGo, bool writeKey)
		{
			this.indent();
 
			UltraGridColumn col = cell.Column;
			int i = cell.Column.Index;

			// The id "{grid}_rc{row level}_{column}" of a selected cell is added to
			// selectedCellsInfo in the same quoted, comma-separated form as rows.
			string rowId = string.Format("{0}_rc{1}_{2}",lo.Name ,cell.Row.GetRowLevel (), i );

			if (cell.Selected)
			{
				if (selectedCellsInfo == null) selectedCellsInfo = new StringBuilder();
				if (selectedCellsInfo.Length > 0) selectedCellsInfo.Append(COMMA);
				selectedCellsInfo.Append(QUOTE);
				selectedCellsInfo.Append(rowId);
				selectedCellsInfo.Append(QUOTE);
			}

			this.siw("<C");
			
			// The class and style combine the row style first and the cell style second, with the
			// classes separated by a space.
			if ( (cell.HasStyle && !cell.Style.IsEmpty()) ||
				( cell.Row.HasStyle && !cell.Row.Style.IsEmpty() ) )
			{
				string className = string.Empty;
				string cellStyle = string.Empty;

				if ( cell.Row.HasStyle )
				{
					if ( cell.Row.Style.CssClass != null && cell.Row.Style.CssClass.Length > 0 )
						className = cell.Row.Style.CssClass;
					if ( !cell.Row.Style.IsEmpty() )
						cellStyle = this.writeStyles( cell.Row.Style, "" );
				}

				if ( cell.HasStyle )
				{
					if ( cell.Style.CssClass != null && cell.Style.CssClass.Length > 0 )
						className = className + ( className.Length > 0 ? " " : "" ) + cell.Style.CssClass;
					if ( !cell.Style.IsEmpty() )
						cellStyle += this.writeStyles( cell.Style, "" );
				}
      
				if ( className.Length > 0 )
				{
					this.w( " class='{0}'", className );
				}

				if ( cellStyle.Length > 0 )
				{
					this.w( " style='{0}'", cellStyle );
				}
			}

			if  ( cell.AllowEditing != AllowEditing.NotSet )
			{
				// allowedit is the AllowEditing name lowercased in the current culture.
				this.wf ( " {0}allowedit='{1}'" , this.litPrefix , cell.AllowEditing.ToString().ToLower ( CultureInfo.CurrentCulture ) );
			}

			// If cell.Value is null then neither uV nor iCT is written.
			if ( cell.Value != null )
			{
				// uV is written when the column has a Format, or an editor that can render its
				// DataType, and is not a drop-down. It is also written when the current culture is
				// not en-US and the value is a DateTime, Single, Double or Decimal; templated
				// cells then get iCT too.
				if ( ( (col.Format != null && col.Format.Length != 0)
					|| (col.editorControl != null 
					&& col.editorControl.CanRenderType (System.Type.GetType (col.DataType) ) ) )
					&& col.Type != ColumnType.DropDownList
					||
					( System.Globalization.CultureInfo.CurrentCulture.Name != "en-US" && ( cell.Value is DateTime ||
					cell.Value is Single || cell.Value is double || cell.Value is Decimal) ) )
				{
					// Only the five listed formats, with no editor rendering the type, use the
					// column's formatted text; every other case writes the value formatted under
					// the US culture. WriteCellValue repeats this format test, so the two must
					// change together.
					if ( col.Format != null
						&& ( col.editorControl == null || !col.editorControl.CanRenderType (System.Type.GetType (col.DataType) ) )
						&& ( col.Format.Equals( "MM/dd/yyyy" ) || col.Format.Equals( "MM/dd/yy" ) 
							|| col.Format.Equals( "hh:mm" ) || col.Format.Equals( "HH:mm" ) 
							|| col.Format.Equals( "hh:mm tt" ) ) )
					{	
						this.wf ( " uV=\"{0}\"" , HttpUtility.HtmlEncode( col.GetFormattedText ( cell.Value ) ) );
						if (  col is TemplatedColumn &&  ( ( TemplatedColumn ) col ).CellTemplate != null )
							this.wf ( " iCT=\"{0}\"" , HttpUtility.HtmlEncode( col.GetFormattedText ( cell.Value ) ) );
					}
					else
					{
						string copiedIntoUV = col.GetCulturedText(cell.Value, UltraWebGrid.USCulture);

						copiedIntoUV = System.Web.HttpUtility.HtmlEncode(copiedIntoUV);
						this.wf ( " uV=\"{0}\"" , copiedIntoUV );

						if ( col is TemplatedColumn && ( ( TemplatedColumn ) col ).CellTemplate != null )
							this.wf ( " iCT=\"{0}\"" , copiedIntoUV );
					}
				}
				else if ( col is TemplatedColumn &&
					( ( TemplatedColumn ) col ).CellTemplate != null )
				{
					// Other templated cells get iCT with the US-culture text.
					this.wf ( " iCT=\"{0}\"" , HttpUtility.HtmlEncode ( col.GetCulturedText ( cell.Value,
						UltraWebGrid.USCulture ) ) );
				}
				// Only render to client when the value to be rendered varies from cell.Text
				else if ( col.Type == ColumnType.DropDownList 
					&& cell.Value.ToString() != cell.Text )
				{
					this.wf ( " iDV=\"{0}\"" , HttpUtility.HtmlEncode ( col.GetCulturedText ( cell.Value,
						UltraWebGrid.USCulture ) ) );
				}

			}

			if ( cell.Title != null && cell.Title.Length > 0 )
			{
				this.wf( " title=\"{0}\" ",
					HttpUtility.HtmlEncode(cell.Title) );
			}
			else if (lo.Section508Compliant)
			{
				// In Section 508 mode a cell without a title gets "Header: formatted value" as its
				// title.
				this.wf( " title=\"{0}: {1}\" ",
					HttpUtility.HtmlEncode(col.HeaderText),
					HttpUtility.HtmlEncode(col.GetFormattedText( cell.Value )) );
			}

			if ( writeKey )
			{
				this.wf( " {0}key=\"{1}\"", this.litPrefix,
					System.Web.HttpUtility.HtmlEncode( cell.Key ) );
			}

			this.swl(">");

			// The content element comes before the value element inside each C.
			WriteCellContent(writer, cell);

			WriteCellValue(writer, cell);
			this.siwl("</C>");
	
			this.outdent();
		}

		/// <summary>
		/// Writes a Ct element whose CDATA holds the cell's display text: a checkbox, a button or
		/// the rendered text, depending on the column type.
		/// </summary>
		protected virtual void WriteCellContent( HtmlTextWriter writer, 
			UltraGridCell cell)
		{
			this.indent();

			this.siw(openContent);
			this.w("<![CDATA[");

			string cellText = string.Empty;

			if ( cell.Column.Type == ColumnType.CheckBox )
			{
				// A Boolean value is used as it is. Otherwise the box is unchecked for null, an
				// empty string, the string "false" in any case, or a cell Text of "false" or "0",
				// and checked for anything else. So "yes" checks it, and an integer 0 shown as "0"
				// does not.
				bool check = false;
				
				if( false == ( cell.Value is System.Boolean ) )
					if ( cell.Value == null ||
						( ( cell.Value is System.String ) &&
							( ( System.String ) cell.Value ).Length == 0 ) ||
							( cell.Value is System.String && 
							( ( System.String ) cell.Value ).ToLower(
							System.Globalization.CultureInfo.CurrentCulture ) == "false" ||
							( cell.Text.ToLower(System.Globalization.CultureInfo.CurrentCulture) == "false" || cell.Text == "0" ) ) )
							check = false;
						else
							check = true;


				else 
					check = ( bool ) cell.Value;

				cellText = this.RenderCellCheckbox( cell, check );
			}
			else if ( cell.Column.Type == ColumnType.Button )
			{
				// Button columns render a button only when CellButtonDisplay is Always; otherwise
				// they show the plain rendered text.
				if( cell.Column.CellButtonDisplay == CellButtonDisplay.Always )
					cellText = this.RenderCellButton( cell );
				else
					cellText = this.GetRenderedCellText(cell);
			}
			else
			{
				cellText = this.GetRenderedCellText(cell);
			}

			// Data that contains "]]>" would break the CDATA section,
			// so the characters are transformed before writing.
			cellText = cellText.Replace("]]>", "&#x5D;]>");
			this.w(cellText);

			this.w("]]>");
			this.swl(closeContent);

			this.outdent();
		}

		/// <summary>
		/// Writes V with the cell's raw value for the client, or a nil V element when the value is
		/// null.
		/// </summary>
		protected virtual void WriteCellValue(HtmlTextWriter writer, 
			UltraGridCell cell)
		{
			this.indent();

			UltraGridColumn col = cell.Column;

			string cellValue = null;

			if ( cell.Value == null )
			{
				this.siwl( "<V xsi:nil='true' />" );
				this.outdent();
				return;
			}

			this.siw(openValueTag);
			
			// This mirrors the inner format test in WriteIndividualCell: only a Format among those
			// five, with no editor rendering the DataType and a column that is not a drop-down,
			// uses the formatted text.
			if ( ( ( col.Format != null && col.Format.Length != 0 )
				|| ( col.editorControl != null 
				&& col.editorControl.CanRenderType (System.Type.GetType (col.DataType) ) ) )
				&& col.Type != ColumnType.DropDownList
				&& col.Format != null
				&& ( col.editorControl == null || !( col.editorControl.CanRenderType (System.Type.GetType (col.DataType) ) ) )
				&& ( col.Format.Equals( "MM/dd/yyyy" ) || col.Format.Equals( "MM/dd/yy" ) 
					|| col.Format.Equals( "hh:mm" ) || col.Format.Equals( "HH:mm" ) 
					|| col.Format.Equals( "hh:mm tt" ) ) )
			{
				cellValue = col.GetFormattedText( cell.Value );
			}
			else
			{
				// DateTime values use ToString with the US culture, and all other values go
				// through GetCulturedText with the US culture, so the written value does not
				// depend on the server's culture.
				cellValue = ( cell.Value != null && cell.Value is DateTime ) 
					? ((DateTime)cell.Value).ToString ( UltraWebGrid.USCulture ) 
					: cell.Column.GetCulturedText( cell.Value, UltraWebGrid.USCulture );
			}

			// The value is HTML-encoded rather than wrapped in CDATA, so a '<' in it becomes
			// "&lt;".
			cellValue = HttpUtility.HtmlEncode( cellValue );

			this.w ( cellValue );

			this.swl(closeValueTag);
			this.outdent();
		}
	}
}
