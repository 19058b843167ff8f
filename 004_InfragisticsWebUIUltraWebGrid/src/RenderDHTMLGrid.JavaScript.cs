/*
 * Picks which client script files the grid needs and registers each one, driven by the layout's
 * read-only level and its band, column and view settings. The read-only levels LevelOne and
 * LevelTwo take an early branch that registers only the read-only variants. Otherwise the common
 * script, the main script and optional feature scripts are registered, with the feature scripts
 * depending on sorting, add-new, activation, column moving, group-by, formatting and XML loading
 * settings. Each feature script name is built from the layout's script file name by inserting a
 * suffix before its extension.
 */
using System;
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Text;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
 
namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		public static String RenderGeneralJavaScript(UltraWebGrid grid)
		{
			UltraGridLayout layout = grid.DisplayLayout; 
			Page page = grid.Page;
            StringBuilder builder = new StringBuilder();
			// Returns null when there are no bands or the first band has no columns, before any
			// script is registered.
			if (layout.Grid.Bands.Count == 0 || layout.Grid.Bands[0].Columns == null) 
				return null;

			// XmlHttpRequest callbacks get an empty string rather than null, and this check runs
			// before the read-only level is looked at.
			if (layout.Grid.IsXmlHttpRequest)
				return string.Empty;
			string fileName = string.Empty;
			string fileNameSrc = string.Empty;
			int ipos = -1;
			int len = -1;
			string resFile = string.Empty;
			string resFileSearch = string.Empty;

			if ( layout.ReadOnly == ReadOnly.LevelZero || layout.ReadOnly == ReadOnly.PrintingFriendly)
				return null;
			if (layout.ReadOnly == ReadOnly.LevelOne || layout.ReadOnly == ReadOnly.LevelTwo)
			{
				// The extension is split at the last dot. For example "scripts/grid.js" gives
				// "scripts/grid" and ".js", so "_ro" makes "scripts/grid_ro.js". With no dot, or a
				// dot at index 0, nothing is registered and an empty string is returned.
				len = layout.JavaScriptFileName.LastIndexOf('.');
				ipos = "/ig_common/20061/scripts/ig_WebGrid.js".LastIndexOf('.');
				int l;
				string roFile, roFileSearch;
				if (len > 0)
				{
					fileName = layout.JavaScriptFileName.Substring(0, len);
					fileNameSrc = layout.JavaScriptFileName.Substring(len);

					l = "/ig_common/20061/scripts/ig_WebGrid.js".LastIndexOf('.');
					roFile = "/ig_common/20061/scripts/ig_WebGrid.js".Substring(0, l);
					roFileSearch = "/ig_common/20061/scripts/ig_WebGrid.js".Substring(l);

					resFile	= concat(builder, fileName, "_ro", fileNameSrc);
					resFileSearch = concat(builder, roFile, "_ro", roFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_ro.js", layout.Grid, "IGUltraWebGridJS_ro");
	
					// LevelTwo adds the "_ro2" script on top of the "_ro" one.
					if (layout.ReadOnly == ReadOnly.LevelTwo)
					{
						resFile	= concat(builder, fileName, "_ro2", fileNameSrc);
						resFileSearch = concat(builder, roFile,"_ro2",roFileSearch );
						ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_ro2.js", layout.Grid, "IGUltraWebGridJS_ro2");
					}
				}
				// Returns the name of the last script registered, which is empty when the file
				// name had no usable extension.
				return resFile;
			}
			
			ipos = -1;
			ClientScript.RegisterCommonScriptResource(grid, page, layout.JavaScriptFileNameCommon);

			len = layout.JavaScriptFileName.LastIndexOf('.');
			ipos = "/ig_common/20061/scripts/ig_WebGrid.js".LastIndexOf('.');
			if (len > 0)
			{
				fileName = layout.JavaScriptFileName.Substring(0, len);
				fileNameSrc	= layout.JavaScriptFileName.Substring(len);
				string domFile = "/ig_common/20061/scripts/ig_WebGrid.js".Substring(0, ipos);
				string domFileSearch = "/ig_common/20061/scripts/ig_WebGrid.js".Substring(ipos);

				resFile	= concat(builder, fileName, "_dom", fileNameSrc );
				resFileSearch = concat(builder, domFile, "_dom", domFileSearch );
				ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_dom.js", layout.Grid, "IGUltraWebGridJS_dom");
				
				// The loop stops at the first band that sorts on the client. It does not run at
				// all if the grid field is already true.
				for (int i = 0; i < layout.Bands.Count && !grid.enableClientSideSorting; i++)
					if (layout.Bands[i].AllowSortingResolved == AllowSorting.OnClient)
						grid.enableClientSideSorting = true;

				if (grid.enableClientSideSorting)
				{
					resFile = concat(builder, fileName, "_srt", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_srt", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_srt.js", layout.Grid, "IGUltraWebGridJS_srt");
				}
				resFile	= concat(builder, fileName, "_cb", fileNameSrc );
				resFileSearch = concat(builder, domFile, "_cb", domFileSearch );
				ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_cb.js", layout.Grid, "IGUltraWebGridJS_cb");
				


				grid.addNewIncl = (layout.AllowAddNewDefault == AllowAddNew.Yes);
				// The default value is replaced by each band's AllowAdd in turn, so the loop ends
				// on the first band set to Yes.
				for (int i = 0; i < layout.Bands.Count && !grid.addNewIncl; i++)
					grid.addNewIncl = (layout.Bands[i].AllowAdd == AllowAddNew.Yes);
				if (grid.addNewIncl)
				{
					resFile = concat(builder, fileName, "_an", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_an", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_an.js", layout.Grid, "IGUltraWebGridJS_an");
				}

				if (layout.ActivationObject.AllowActivation)
				{
					resFile = concat(builder, fileName, "_kb", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_kb", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_kb.js", layout.Grid, "IGUltraWebGridJS_kb");
				}
				
				// File ig_WebGrid_gb.js is needed in case of OutlookGroupBy view or AllowColumMoving enables
				bool col_drag = false;
				// A Flat view checks only band 0, while other views check every band.
				for (int i = 0; i < (layout.ViewType == ViewType.Flat ? 1: layout.Bands.Count) && !col_drag; i++)
					if (layout.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnServer ||
						layout.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnClient)
						col_drag = true;

				if (layout.ViewType == ViewType.OutlookGroupBy || col_drag)
				{ 
					resFile = concat(builder, fileName, "_gb", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_gb", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_gb.js", layout.Grid, "IGUltraWebGridJS_gb");
				}
			
                bool haveFormatString = false;
                // A column counts only when its Format is non-null and non-empty. As above, a Flat
                // view looks at band 0 only.
                for (int k = 0; k < (ViewType.Flat == layout.ViewType ? 1 : layout.Bands.Count) && !haveFormatString; k++)
				{
                    for (int j = 0; j < layout.Bands[k].Columns.Count && !haveFormatString; j++)
					{
                        if (layout.Bands[k].Columns[j].Format != null && layout.Bands[k].Columns[j].Format.Length > 0)
							haveFormatString = true;
					}
				}
				if (haveFormatString)
				{
					resFile	= concat(builder, fileName, "_ft", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_ft", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_ft.js", layout.Grid, "IGUltraWebGridJS_ft");
				}

				// The && binds tighter than ||, so the XML script loads for an Xml browser level,
				// or for Netscape with XML load-on-demand.
				if (layout.Grid.Browser == BrowserLevel.Xml ||
					layout.IsNetscape() && layout.LoadOnDemand == LoadOnDemand.Xml)
				{
					resFile	= concat(builder, fileName, "_xml", fileNameSrc );
					resFileSearch = concat(builder, domFile, "_xml", domFileSearch );
					ClientScript.ResolveAndRegisterClientScriptInclude(resFileSearch, string.Empty, resFile, "ig_WebGrid_xml.js", layout.Grid, "IGUltraWebGridJS_xml");
				}
			}	

			// The main script is registered on every non-read-only path, even when the extension
			// split failed and no feature scripts were added.
			ClientScript.ResolveAndRegisterClientScriptInclude("/ig_common/20061/scripts/ig_WebGrid.js", string.Empty, layout.JavaScriptFileName, "ig_WebGrid.js", layout.Grid, "IGUltraWebGridJS");
			
			if (layout.trial)
			{	
				System.DateTime dt = System.DateTime.Now;
				int second = dt.Second;
				// Only seconds 0, 5, …, 55 qualify, which is 12 of the 60 possible values.
				if (second % 5 == 0)
				{
					resFile =  concat(
						builder, "\r\n<script type=\"text/javascript\">\r\n",
						"\talert(\"UltraWebGrid Trial Version.  Copyright 2002-", 	
						"2007",
						" Infragistics, Inc.  All rights reserved.\");",
						"</script>\r\n");
					page.RegisterClientScriptBlock("IGUltraWebGridTrial", resFile);
				}
			}		
			// The return value is the alert markup when it was built. Otherwise it is the last
			// feature script name, or empty.
			return resFile;
		}
	

		/// <summary>
		/// Left empty, so this renderer emits no extra script of its own here.
		/// </summary>
		public override void RenderSpecificJavaScript() { }

	}
}
