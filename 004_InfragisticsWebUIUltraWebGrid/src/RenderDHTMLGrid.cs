using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Infragistics.WebUI.UltraWebGrid {
	/// <summary>
	/// <b>RenderDHTMLGrid</b> class. This class serves as the main renderer for the complete width of the grid.
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase {
		private const string gridReadOnlyInitCode = "function igtblro_initGrid(gridId){\nvar mainGrid=document.getElementById(gridId+\"_main\");\nvar de=document.getElementById(gridId+\"_div\");\nif(!mainGrid.style.height && de.clientHeight!=de.scrollHeight)\n{\nvar scDiv=document.createElement(\"DIV\");\nscDiv.innerHTML=\"&nbsp;\";\nscDiv.style.height=de.scrollHeight-de.clientHeight;\nde.appendChild(scDiv);\nde.style.overflowY=\"hidden\";\n}\n}";

		internal StringBuilder FilteredRowsInfo
		{
			get{return this._filteredRowsInfo;}
			set{this._filteredRowsInfo = value;}
		}
		internal bool useFixedHeaders = false;
		internal bool useXmlLoadOnDemandType = false;
		protected ArrayList mergedColumns = new ArrayList();
		protected string wbgPrefix = "wbg:";

		protected string litPrefix = "lit:";

		internal bool noTemplateRendering = false;

		protected internal bool allowClientSort = true;

		protected ArrayList mergedCells = new ArrayList();
		internal StringBuilder expandedRowsInfo = null;
		private StringBuilder _filteredRowsInfo = null;
		internal StringBuilder selectedRowsInfo = null;
		internal StringBuilder selectedCellsInfo = null;
		internal StringBuilder	sbRender = new StringBuilder();
		internal RowsCollection currentRows = null;

		private StringBuilder cellButtonRenderer = new StringBuilder( 0x80 );		
		
		private string resolvedItemClassName = null;

		private string resolvedAltClassName = null;

		private string resolvedRowLabelClassName = null;

		private string resolvedRowExpAreaClassName = null;

		private string resolvedGroupClassName = null;

		internal RowsCollection groupByRows = null;

		private StringBuilder sb = new StringBuilder();


		/// <summary>
		/// <i><b>Constructor</b></i> Constructs a new instance of this class 
		/// </summary>
		public RenderDHTMLGrid( UltraGridLayout lo ) : base(lo) {	
		}

		public override void VisitObjects(System.Web.UI.HtmlTextWriter output) {
			if (lo == null)
				return;
			o = output;

			
			
			if (ShouldEmitNoDataMessage(lo.Grid.Bands))
			{
				EmitNoDataMessage(lo.NoDataMessage);
				return;
			}
		    
			if (lo.Grid.IsXmlHttpRequest)
				lo.Grid.Page.Response.Clear();

		    PreBuildAll();
		    
		    // We need to modify some of the styles if the browser is netscape because the netscape browser sets a fixed height on all tds. If
		    // the fixed height is smaller than the font size, the bottom of the font as in descenders is cut. Therefore, to work around this, 
		    // we are going to hide the overflow  so the background style doesnt cut off the border.
		    if (lo.IsNetscape() &&
				!lo.Grid.Client.IsFirefox &&
		        lo.Grid.Client.NetscapeVersion <= 70)
		    {
		        lo.RowStyleDefault.CustomRules = concat(lo.RowStyleDefault.CustomRules,"overflow:hidden;");

		        // Only if we are not merging styles, do we actually need to copy
		        // the styles.
		        // 
		        if ( ! lo.MergeStyles )
		        {
		            lo.FooterStyleDefault.CustomRules = concat(lo.FooterStyleDefault.CustomRules,"overflow:hidden;");
		            lo.GroupByRowStyleDefault.CustomRules = concat(lo.GroupByRowStyleDefault.CustomRules,"overflow:hidden;");
		            lo.HeaderStyleDefault.CustomRules = concat(lo.HeaderStyleDefault.CustomRules,"overflow:hidden;");
		            lo.RowAlternateStyleDefault.CustomRules = concat(lo.RowAlternateStyleDefault.CustomRules,"overflow:hidden;");
		            lo.SelectedGroupByRowStyleDefault.CustomRules = concat(lo.SelectedGroupByRowStyleDefault.CustomRules,"overflow:hidden;");
		            lo.SelectedHeaderStyleDefault.CustomRules = concat(lo.SelectedHeaderStyleDefault.CustomRules,"overflow:hidden;");
		            lo.SelectedRowStyleDefault.CustomRules = concat(lo.SelectedRowStyleDefault.CustomRules,"overflow:hidden;");
		        }
		    }

			RenderCSSClasses();
			
			RenderSpecificJavaScript();					
		    RenderTableFrame();

			if (lo.Grid.Browser == BrowserLevel.Xml && lo.Grid.IsXmlHttpRequest)
				this.RenderXMLHTTPResponse();
		
			RenderPostJavaScript();

			if (lo.Grid.IsXmlHttpRequest)
				lo.Grid.Page.Response.End();
		}

		protected override void PreBuildAll() {
			currentBand = lo.Bands[0];

			useXmlLoadOnDemandType = ! ( lo.XmlLoadOnDemandType == XmlLoadOnDemandType.Synchronous );
			useFixedHeaders = lo.UseFixedHeaders;

			if ( lo.Grid!=null && lo.Grid.IsDesign ) {
				useFixedHeaders = false;
				useXmlLoadOnDemandType = false;
			}

			addNewIncl = lo.AllowAddNewDefault == AllowAddNew.Yes;			
			if ( lo.Grid.IsDesign ) {
				if ( lo.HasHeaderStyleDefault )
					lo.HeaderStyleDefault.renderNoBold = true;				
				
				if ( lo.HasSelectedHeaderStyleDefault )
					lo.SelectedHeaderStyleDefault.renderNoBold = true;				
			}
			for ( int i = 0; i < lo.Bands.Count; i++ ) {
				if ( lo.Bands[i].HasHeaderStyle )
					lo.Bands[i].HeaderStyle.renderNoBold = true;								

				if ( ! addNewIncl )
					addNewIncl = lo.Bands[i].AllowAdd == AllowAddNew.Yes;				
			}
		}

		internal void RenderXMLHTTPResponse( ) {
		
			//this function renders a structured post back response for HTTP requests. It includes internal information to grid states

			XmlHTTPResponse resp = lo.Grid.ClientResponse;
						

			StringBuilder sbHttpResp= new StringBuilder(0x100);

			sbHttpResp.Append( "var " + lo.Grid.UniqueID + "_XmlHttpResponseObj={" );

			// Encoding '+' (plus) sign is required because empty spaces are being converted to '+' once
			// posted as http GET paramter value

			string StatusMessage = (resp.StatusMessage == null ? string.Empty : resp.StatusMessage);
			
			// The url encoding is necessary here. Without the url encoding, we can't pass the newline 
			// character as it would result in runtime script error ofter being appended.
			// 
			

			StatusMessage = UrlEncode( StatusMessage );
			sbHttpResp.AppendFormat( " \"StatusMessage\" : \"{0}\" ,", StatusMessage.Replace( "+", " " ) );

			string Tag = (resp.Tag == null ? string.Empty : resp.Tag);
			
			// The url encoding is necessary here. Without the url encoding, we can't pass the newline 
			// character as it would result in runtime script error ofter being appended.
			// 
			

			Tag = UrlEncode( Tag );
			sbHttpResp.AppendFormat( " \"Tag\" : \"{0}\" ,", Tag.Replace( "+", " " ) );			

			sbHttpResp.AppendFormat( " \"ResponseStatus\" : \"{0}\" ,", resp.ResponseStatus );
			sbHttpResp.AppendFormat( " \"Cancel\" : \"{0}\" ,", resp.Cancel.ToString().ToLower());

            //RowsCountToBind might be -1 if we databind after rendering the grid, 
			// but it should have been correctly set when the post back occured.
			// It is a lot uglier to get the real info
            if (lo.Grid.DisplayLayout.RowsCountToBind>=0)
			    sbHttpResp.AppendFormat(  " \"ServerRowsLength\" : \"{0}\" ", lo.Grid.DisplayLayout.RowsCountToBind );

			sbHttpResp.Append("};");			
			siw( sbHttpResp.ToString() );

		}

		internal override void RenderTableFrame() {
			
			if (lo.Grid.Bands.Count == 0 || lo.Grid.Bands[0].Columns == null || lo.Grid.Bands[0].Columns.Count == 0)
				return;
			
			indent();

			//write out the postback data div
			StringBuilder sbHideformInfo = new StringBuilder();
			if ( lo.scrollLeft > 0 || lo.scrollTop > 0 ) { 
				sbHideformInfo.Append( "%3CWEBGRID%3E" );
				sbHideformInfo.Append( "%3CScrollLeft%20value%3D%22"+lo.scrollLeft.ToString() + "%22%3E%3C/ScrollLeft%3E");
				sbHideformInfo.Append( "%3CScrollTop%20value%3D%22"+lo.scrollTop.ToString() + "%22%3E%3C/ScrollTop%3E");		
				sbHideformInfo.Append( "%3C/WEBGRID%3E");
			}
			siwl( "<input type='hidden' id='" + lo.Grid.ClientID + "' name='" + lo.Name + "' value=\"" + sbHideformInfo.ToString( ) +"\" />");

			siw( "<table border='0' cellpadding='0' cellspacing='0' id='" + lo.Name + "_main'" + (lo.Section508Compliant ? " summary=''" : "") );
							
			RenderTableFrameStyle();
			
			if ( lo.ReadOnly == ReadOnly.No ) {
				w( " onresize=\"igtbl_onResize('" + lo.Name + "');\"" );

			    w( " onmousemove=\"igtbl_tableMouseMove(event,'" + lo.Name + "');\"" +
				   " onmouseup=\"igtbl_tableMouseUp(event,'" + lo.Name + "');\"" );	

			}
			if ( lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo ) {
				w( " onmousemove=\"igtblro_tableMouseMove(event,'" + lo.Name + "');\"" +
				   " onmouseup=\"igtblro_tableMouseUp(event,'" + lo.Name + "');\"" );				
			}

		    swl( ">" );
			indent();
			
			// Mozilla menus don't work when there is no explicit table height set. So we have to set table tbody's
			// height if the user set the table's height.
			// 
			bool isMozillaHeightFix = lo.Grid.Client.IsFirefox && ! lo.FrameStyle.Height.IsEmpty;
			if ( isMozillaHeightFix )
			{
				siwl( string.Concat( "<tbody id=\"", lo.Name, "_mtb\" style=\"height:", lo.FrameStyle.Height.ToString(), "\">" ) );
			}


			this.lo.Grid.mRendererConsumer.Location = RenderLocation.Top;
			this.lo.Grid.mRendererConsumer.RenderExternal(o);
			if (lo.Pager != null && lo.Pager.AllowPaging) {
				if (lo.Pager.PagerAppearance == PagerAppearance.Top || lo.Pager.PagerAppearance == PagerAppearance.Both) {
					lo.Pager.RenderPager(this, lo, true);		
				}
			}

			RenderHeadingArea();

			siw( "<tr id=\"" + lo.Name + "_mr\" style=\"");
			
			if ( ( lo.IsNetscape() == false ) ||
				( lo.FrameStyle.Height.Type == UnitType.Percentage ) ) {
				if ( lo.FrameStyle.Height != Unit.Empty ) 
				{
					w( "height:100%;" );
				}
			}
			else if(lo.FrameStyle.Height != Unit.Empty)
				writeStyle(lo.FrameStyle, "height");
			
			w( "\">");
			//write a contents cell

			w("<td id=\"" + lo.Name + "_mc\" align='left' style=\"");
			if ( ( lo.IsNetscape() == false )
				|| ( lo.FrameStyle.Height.Type == UnitType.Percentage ) ) {
				
				if ( lo.FrameStyle.Height != Unit.Empty ) {
					w( "height:100%;" );
				}
			}
			else if (lo.FrameStyle.Height != Unit.Empty)
				writeStyle(lo.FrameStyle, "height");

			if ( ( lo.IsNetscape() == false )
				|| ( lo.FrameStyle.Height.Type == UnitType.Percentage ) ) {
				if ( lo.FrameStyle.Width != Unit.Empty )  {
					w( "width:100%;" );
				}
			}
			else if (lo.FrameStyle.Width != Unit.Empty)
				writeStyle(lo.FrameStyle, "width");

			
			//align the main content vertically. The expected bevaior is top, so pin the cell appropriatly
			w( "vertical-align:top;" );

			
			w( "\">" );

			//write the table div
			RenderTableDiv( );			
			w("</td>");

			swl( "</tr>");

			RenderStatusLineArea();
			
			if (lo.Pager != null && lo.Pager.AllowPaging) {
				if (lo.Pager.PagerAppearance == PagerAppearance.Bottom || lo.Pager.PagerAppearance == PagerAppearance.Both) {
					lo.Pager.RenderPager(this, lo, false);		
				}
			}

			this.lo.Grid.mRendererConsumer.Location = RenderLocation.Bottom;
			this.lo.Grid.mRendererConsumer.RenderExternal(o);

			outdent();

			// Mozilla menus don't work when there is no explicit table height set. So we have to set table tbody's
			// height if the user set the table's height.
			// 
			if ( isMozillaHeightFix )
				siwl( "</tbody>" );

			siwl( "</table>" );

		    
			// create and add edit templates to the html document
			RenderRowEditTemplates();

			bool hasColumnMoving = false;
			for (int k=0; k < ((lo.ViewType == ViewType.Flat)?1:lo.Bands.Count) && !hasColumnMoving; k++) {
				if ( lo.Bands[k].AllowColumnMovingResolved == AllowColumnMoving.OnServer ||
					lo.Bands[k].AllowColumnMovingResolved == AllowColumnMoving.OnClient ) {
					hasColumnMoving = true;
				}
			}
			if ( lo.ViewType == ViewType.OutlookGroupBy || hasColumnMoving ) {
				siwl( "<img src='" + lo.ImageUrls.GroupUpArrowResolved + "' border='0px' width='10px' height='12px' id=\"" + lo.Name + "_pimgUp\"" + (lo.Section508Compliant ? " alt=''" : "") + " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" />" );
				siwl( "<img src='" + lo.ImageUrls.GroupDownArrowResolved + "' border='0px' width='10px' height='12px' id=\"" + lo.Name + "_pimgDn\"" + (lo.Section508Compliant ? " alt=''" : "") + " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" />" );
			}

			outdent();
		}
		private bool AllColumnsFixed()
		{
			foreach(UltraGridBand band in lo.Bands)
			{
				foreach(UltraGridColumn col in band.Columns)
				{
					if(!col.Header.Fixed && !col.ServerOnly)
						return false;
				}
			}
			return true;
		}

		internal override void RenderTableDiv() {

			if (lo.ReadOnly != ReadOnly.PrintingFriendly) {
				w( "<div" );				
				if ( useFixedHeaders || useXmlLoadOnDemandType ){
					w( " style=\"overflow:hidden;width:100%;height:100%\" onscroll='igtbl_onScrollFixed(event,\"" + lo.Name + "\");'><div" );
					w( " id=\"" + lo.Name + "_divscr\"" );
				}
				else {
					w( " id=\"" + lo.Name + "_div\"" );
				}

				w( " style=\"" );

				ScrollBarView viewType = lo.ScrollBarView;

				if ( useFixedHeaders || useXmlLoadOnDemandType ) {
					w( "position:relative;" );
					if(AllColumnsFixed() && lo.ScrollBar != ScrollBar.Always)
					{
						viewType = ScrollBarView.Vertical;
					}
				}

				if( lo.IsNetscape() == false) {
					
					switch(viewType) {
						case ScrollBarView.Horizontal:
							w( "overflow:hidden;" );
							w( "overflow-x:" );
							break;

						case ScrollBarView.Vertical:
							w( "overflow:hidden;" );
							w( "overflow-y:" );
							break;

						default :
							w( "overflow:" );
							break;
					}
				
					switch(lo.ScrollBar) {
						case ScrollBar.Always:
							w( "scroll;" );
							break;
						case ScrollBar.Never:
							w( "hidden;" );
							break;
						default:
							w( "auto;" );
							break;					
					}
					// The code that sets the width is further down after the styles are written because
					// we aren't writing the inline style in all cases.
					//
				}
				else if ((lo.FrameStyle.Width != Unit.Empty || lo.FrameStyle.Height != Unit.Empty)) {
					w( "overflow:" );
					switch(lo.ScrollBar) {
						case ScrollBar.Always:
							w( "scroll;" );							
							break;
						case ScrollBar.Never:
							w( "hidden;" );
							break;
						default:
							w( "auto;" );
							break;					

					}
				}
				// When the scrollbar in NS is auto and the 
				// height is set, we should be writing a 'width: 100%;'
				//
				if ( lo.FrameStyle.Width != Unit.Empty || !lo.IsNetscape() )
					w( "width:100%;" );


				if (lo.FrameStyle.Height != Unit.Empty) {
					w( "height:100%;" );
				}
				w( "\"" );				
		
				if ( lo.ReadOnly == ReadOnly.No ) {
					w( " onscroll='igtbl_onScroll(event,\"" + lo.Name + "\");'" );
				}
				else if ( lo.ReadOnly == ReadOnly.LevelTwo && (lo.StationaryMargins != StationaryMargins.No) ) {
					w( " onscroll='igtblro_onScrollResize(\"" + lo.Name + "\");' onresize=\"igtblro_onScrollResize('" + lo.Name + "');\"" );					
				}
				if ( useFixedHeaders || useXmlLoadOnDemandType ) {
					swl( "><div onscroll='igtbl_onScrollFixed(event,\"" + lo.Name + "\");' onresize='igtbl_onResizeFixed(event,\"" + lo.Name + "\");'></div></div>" );
					siw( "<div " );
					w( "id=\"" + lo.Name + "_div\"" );
					w( " style=\"" );
					w( "position:relative;left:0;top:0;width:0;height:0;overflow:hidden;\"" );
					w( " onscroll=\"this.scrollLeft=0;this.scrollTop=0;return igtbl_cancelEvent(event);\"" );
				}
				w( " tabIndexPage='" + ((WebControl)lo.Grid).TabIndex.ToString() + "' hideFocus='true'" ); 
				swl(">");
			}
			RenderTable(lo.Grid.Rows);

			// design-time issues.			
			if (lo.Grid.IsDesign) {
				lo.CurrentRowNumber = 0;

				if (lo.ViewType == ViewType.Hierarchical || lo.ViewType == ViewType.OutlookGroupBy ) {
					foreach (UltraGridBand band in lo.Grid.Bands) {
						band.CurrentRowNumber = 0;

						// The CurrentRowNumber values needs to be set at Design time to 0 for all the bands.
						if (band.AllowRowNumberingResolved == RowNumbering.ByDataIsland)
							ClearRowNumbersFromDataIslands(lo.Rows);
					}
				}
			}
			//write edit button stuff
			if ( lo.ReadOnly == ReadOnly.No ) {
				bool colsNeedDropDownScrolling = false;
				bool hasCellEdit = false;
				bool hasMultilineCellEdit = false;
				bool hasButtonCellOnDemand = false;
				for (int k=0; k < ((lo.ViewType == ViewType.Flat)?1:lo.Bands.Count)  
					&& (!(colsNeedDropDownScrolling == true && hasCellEdit == true && hasButtonCellOnDemand == true)); k++) {
					for ( int j = 0; j < lo.Bands[k].Columns.Count && (!(colsNeedDropDownScrolling == true && hasCellEdit == true && hasMultilineCellEdit == true && hasButtonCellOnDemand == true)); j++ ) {
						if ( lo.Bands[k].Columns[j].ValueList.ValueListItems.Count > 0 &&
							lo.Bands[k].Columns[j].Type == ColumnType.DropDownList ) {
							colsNeedDropDownScrolling = true;
						}
						if ( lo.Bands[k].Columns[j].IsEditable( ) ) {
							if ( lo.Bands[k].Columns[j].CellMultiline == CellMultiline.Yes ) {
								hasMultilineCellEdit = true;
							}
							else {
								hasCellEdit = true;
							}
						}  
						if (lo.Bands[k].Columns[j].Type == ColumnType.Button && lo.Bands[k].Columns[j].CellButtonDisplay == CellButtonDisplay.OnMouseEnter) {
							hasButtonCellOnDemand = true;
						}
					}
				}
				if (hasButtonCellOnDemand && !lo.Grid.IsDesign) {
					siwl( "<input type='button' id=\"" + lo.Name + "_bt\" style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" onclick=\"igtbl_colButtonClick(event,'" + lo.Name + "');\" />" );
				}
			}

			if ( lo.ReadOnly != ReadOnly.PrintingFriendly ) {
				siw( "</div>" );
			}
			if ( useFixedHeaders || useXmlLoadOnDemandType ) {
				siw( "</div>" );
			}
		}
	}
}
