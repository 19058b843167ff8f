/*
 * Renders a DHTML menu as table markup plus a client script block. RenderNodes is the entry point.
 * It resets the per-level counters and draws either a popup table or the top-level table. It then
 * calls TraverseLevel while output is buffered, wraps that buffer in a hidden div named abs_ plus
 * the menu name, and registers the initialization script built from RenderMenuProps and
 * RenderMenuClientSideEvents. The item renderers mark each element with ig-prefixed attributes and
 * handler calls. When view state is off, they call UpdateState so checkbox states collect in
 * viewstateString.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
	using System;
	using System.Text;
	using System.Web;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Security.Permissions;
	using System.Globalization;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Util;

	//My classes

	//*********************************************************************
	//** RenderDhtmlMenu Class Responsible Rendering Items and Handling Item
	//** Output Requests.
	//*********************************************************************
	internal partial class RenderDhtmlMenu : MenuRendererBase
	{
		/// <summary>
		/// Attribute text appended to every rendered item element so keys, key releases and focus
		/// reach the client handlers; the leading and trailing spaces keep it apart from the
		/// attributes written before and after it.
		/// </summary>
		const string KEYBOARD_NAV_HANDLERS = " onkeydown=\"igmenu_kbMD(this,event);\"  onkeyup=\"igmenu_kbNav(this,event);\" onfocus=\"igmenu_kbFocus(this,event);\" ";

		public RenderDhtmlMenu(RenderProps props)
			: base(props) {

			// In compact mode newLine becomes a single space and inchar becomes empty, so markup
			// and script built with these fields carry no line breaks from them.
			if (rp.CompactRendering) {
				newLine = " ";
				inchar = "";
			}
		}

		//*********************************************************************
		//** RenderGeneralJavaScript()
		//*********************************************************************
		public override string RenderGeneralJavaScript() {
			// Starts with a space and newLine so the returned text is never empty, even when no
			// script is added.
			StringBuilder sb = new StringBuilder();
			
			sb.Append(" ");
			sb.Append(newLine);

			// Only in demo mode during control rendering, and only when the current second is a
			// multiple of five, an alert script is emitted; on other requests this method returns
			// just the leading whitespace.
			if (rp.Demo && bControlRender == true) {
				if ( System.DateTime.Now.Second % 5 == 0) {
					sb.Append("<script type=\"text/javascript\">\r\n");
					sb.Append(" <!-- \r\n");
					sb.Append("\talert(\"UltraWebNavigator Trial Version.  Copyright 2002-2007, Infragistics, Inc.  All rights reserved.\");");
					sb.Append("// --> </script>\r\n");
				}
			}

			return sb.ToString();
		}

		//*********************************************************************
		//** RenderSpecificJavaScript()
		//*********************************************************************
		public override string RenderSpecificJavaScript() {
			// Menus have no per-instance script here; callers receive null rather than an empty
			// string.
			return null;
		}

		//*********************************************************************
		//** RenderMenuProps()
		//*********************************************************************
		protected virtual string RenderMenuProps() {
			string s = "";
			string targetUrl;

			//Menu Properties
			s += "igmenu_" + rp.Name + "_Menu=[" + newLine;
			// The array is positional: each value is a fixed slot, so inserting, removing or
			// reordering an entry shifts every later index the client reads.
			s += "\"" + rp.UniqueID + "\",";
			// Component target code: horizontal menu gives 1, vertical menu gives 2, anything else
			// (such as a popup) gives 3.
			s += (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu ? "1" : rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu ? "2" : "3") + ",";
			// Menu style code follows the same pattern: XP gives 1, WinClient gives 2, any other
			// style gives 3.
			s += (rp.MenuProps.WebMenuStyle == WebMenuStyle.XP ? "1" : rp.MenuProps.WebMenuStyle == WebMenuStyle.WinClient ? "2" : "3") + ",";
			// Empty optional values are still written as "" so that the slot count stays the same.
			s += "\"" + ((rp.HiliteClass != null) && (rp.HiliteClass.Length > 0) ? rp.HiliteClass : "") + "\",";

			//Hover CSS class names
			s += "\"";
			if ((rp.MenuProps.HoverItemClass != null) && (rp.MenuProps.HoverItemClass.Length > 0))
				s += rp.MenuProps.HoverItemClass;
			s += "\",";

			//Selected CSS class names
			s += "\"";
			if ((rp.MenuProps.TopSelectedStyleClass != null) && (rp.MenuProps.TopSelectedStyleClass.Length > 0))
				s += rp.MenuProps.TopSelectedStyleClass;
			s += "\",";

			// Image slots are resolved through resolveImage only when set; unset images become
			// empty strings.
			s += "\"" + ((rp.SubMenuImage != null) && (rp.SubMenuImage.Length > 0) ? resolveImage(rp.SubMenuImage) : "") + "\",";

			//Menu Styles and Animations and Menu-Level WebMenu Behaviors
			//Render Anchor Tag
			s += (rp.RenderAnchors ? "true," : "false,");

			//Shadow Styles
			s += "\"" + rp.ExpandEffects.Duration.ToString() + "\",";
			s += "\"" + rp.ExpandEffects.Opacity.ToString() + "\",";
			s += "\"" + rp.ExpandEffects.Type.ToString() + "\",";
			// The shadow color is written as a # prefix followed by the hex form of its ARGB
			// integer from tohex.
			s += "\"#" + tohex(rp.ExpandEffects.ShadowColor.ToArgb()) + "\",";
			s += "\"" + rp.ExpandEffects.ShadowWidth + "\",";
			s += "\"" + rp.ExpandEffects.Delay + "\",";
			s += "\"" + rp.ExpandEffects.RemovalDelay + "\",";

			//CheckBox Style
			s += "\"" + ((rp.CheckedImage != null) && (rp.CheckedImage.Length > 0) ? resolveImage(rp.CheckedImage) : "") + "\",";
			s += "\"" + ((rp.UncheckedImage != null) && (rp.UncheckedImage.Length > 0) ? resolveImage(rp.UncheckedImage) : "") + "\",";
			
			//Disable CSS Class
			s += "\"";
			if ( (rp.MenuProps.DisabledClass != null ) && (rp.MenuProps.DisabledClass.Length > 0) ) 
				s += rp.MenuProps.DisabledClass;
			s += "\",";

			//Item CSS class
			s += "\"";
			if ((rp.MenuProps.ItemClass != null) && (rp.MenuProps.ItemClass.Length > 0))
				s += rp.MenuProps.ItemClass;
			s += "\",";

			s += "\"" + ((rp.ScrollImageTop != null) && (rp.ScrollImageTop.Length > 0) ? resolveImage(rp.ScrollImageTop) : "") + "\",";
			s += "\"" + ((rp.ScrollImageTopDisabled != null) && (rp.ScrollImageTopDisabled.Length > 0) ? resolveImage(rp.ScrollImageTopDisabled) : "") + "\",";
			s += "\"" + ((rp.ScrollImageBottom != null) && (rp.ScrollImageBottom.Length > 0) ? resolveImage(rp.ScrollImageBottom) : "") + "\",";
			s += "\"" + ((rp.ScrollImageBottomDisabled != null) && (rp.ScrollImageBottomDisabled.Length > 0) ? resolveImage(rp.ScrollImageBottomDisabled) : "") + "\",";
			// Left-hand display and drop-down hiding are written as bare JavaScript booleans, not
			// quoted strings.
			s += (rp.MenuProps.leftHandDisplay ? "true" : "false") + ",";
			s += (rp.MenuProps.hideDropDowns ? "true" : "false") + ",";

			//Target URL
			targetUrl = rp.TargetUrl;
			// A menu-level target URL is resolved against the page, for example expanding a ~
			// path, only when a page is available; otherwise the raw value is written.
			if((targetUrl!=null) && (targetUrl.Length>0) && (rp.webMenu!=null) && (rp.webMenu.Page!=null))
			{
				targetUrl = rp.webMenu.Page.ResolveUrl(targetUrl);
			}
			s += "\"" + ((targetUrl != null) && (targetUrl.Length > 0) ? targetUrl : "") + "\",";
			s += "\"" + ((rp.TargetFrame != null) && (rp.TargetFrame.Length > 0) ? rp.TargetFrame : "") + "\",";

			//Dictates whether or not we merge custom styles with Item element styles.
			s += (rp.MergeStyles ? "true," : "false,");
			// The array always ends with a literal false slot and a statement terminator.
			s += "false];\r\n";
			
			return s;
		}

		//*********************************************************************
		//** RenderMenuClientSideEvents
		//*********************************************************************
		protected string RenderMenuClientSideEvents() {
			string s = "";

			// Builds igmenu_<Name>_Events as five [handler, flag] pairs in a fixed order:
			// initialize, item checked, item click, submenu display, item hover.
			s += "igmenu_" + rp.Name + "_Events = [" + newLine;
			s += "[\"" + rp.MenuClientSideEvents.InitializeMenu + "\",0],";
			// Only the checked and click entries can carry flag 1, and only when the matching
			// Fire...Event setting is on; the other three flags are always 0.
			s += "[\"" + rp.MenuClientSideEvents.ItemChecked + "\"," + (rp.FireMenuItemCheckedEvent ? "1" : "0") + "],";
			s += "[\"" + rp.MenuClientSideEvents.ItemClick + "\"," + (rp.FireMenuItemClickedEvent ? "1" : "0") + "],";
			s += "[\"" + rp.MenuClientSideEvents.SubMenuDisplay + "\",0],";
			s += "[\"" + rp.MenuClientSideEvents.ItemHover + "\",0]";
			s += "];\r\n";
			
			return s;
		}

		//*********************************************************************
		//** RenderNodes()
		//*********************************************************************
		public override void RenderNodes() {
			// Style classes are rendered first, and RenderInitialization writes them out after the
			// markup.
			string cssClasses = this.RenderStyleClasses();

			//**** Cache the current rendering scope ****//
			buffer = new System.Text.StringBuilder();
			// Resets the first 30 per-level counters, so counts from an earlier render do not leak
			// into the IDs produced here.
			for(int i = 0; i < 30; i++) {
				levelCounters[i] = 0;
			}

			_level = 0;

			// With no first item, nothing is written: no table, no hidden div and no
			// initialization script.
			if (rp.Items[0] == null) {
				return;
			}

			w(newLine);

			//**** Cache the rendering scope for the out-of-band menu ****//
			int curLevelVal = levelCounters[_level];

			// A popup menu outside design mode goes through RenderTable with the _Main suffix;
			// every other case, including a popup in design mode, renders the top table.
			if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && rp.DesignMode == false) {
				RenderTable (rp.Items, "_Main", true);
			}

		
			else {
				//**** Render the top most menu ****//
				RenderTopTable(rp.Items, "_Main");
			}

			// Buffering is switched on only after the visible table is written, so only the
			// traversal output below is captured for the hidden div.
			if ((rp.IsNavStudio == false) && (rp.DesignMode == false)) {
				//**** To be used if script is registered with page ****//
				BufferOutput = true;
			}


			//**** Restore the curLevelVal to the out-of-band menu ****//
			int tempValue = levelCounters[_level];
			// Puts back the counter value saved before the top table was drawn, so TraverseLevel
			// numbers level-zero items the same way; the counter value after the top table is
			// restored afterwards.
			levelCounters[_level] = curLevelVal;
			TraverseLevel(rp.Items);
			levelCounters[_level] = tempValue;

			//**** In design, we don't want to have the intialize code ****//
			if (rp.DesignMode == false) {
				// Design mode skips the initialization script, so the design surface gets markup
				// only.
				this.RenderInitialization(cssClasses);
			}

			if ((rp.IsNavStudio == false) && (rp.DesignMode == false)) {
				// The buffered traversal markup is emitted inside a div with id abs_<Name> and
				// display:none, placed after the initialization script.
				String s = GetBufferOutput();			

				o.Write(@"<div id=""abs_");
				o.Write(rp.Name);
				o.Write(@""" style=""display:none"">");
				o.Write(s);
				o.Write("</div>");
			}

			// Buffering is always switched off at the end, so later writes go straight to the
			// output.
			BufferOutput = (false);
		}

		//*********************************************************************
		//** RenderInitialization()
		//*********************************************************************
		protected void RenderInitialization(string cssClasses) {
			// Writes the style classes inline before the script block.
			this.o.WriteLine(cssClasses);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(this.RenderMenuProps());
			sb.Append("\r\n");
			sb.Append(this.RenderMenuClientSideEvents());
			// igmenu_initMenu is called after both arrays are assigned; the arrays must appear
			// first in the script.
			sb.Append("\r\n\tigmenu_initMenu('").Append(rp.Name).Append("');");
			// The tag id is _<UniqueID>_start, built with the invariant culture so it does not
			// change with the server locale.
			string tagId = string.Format(CultureInfo.InvariantCulture, "_{0}_start", ((Infragistics.WebUI.UltraWebNavigator.UltraWebMenu)rp.webMenu).UniqueID);
			string scriptBlock = Infragistics.WebUI.Shared.Util.ClientScript.RegisterScriptBlock(rp.webMenu, typeof(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu), tagId, sb, true, 0);

			// The returned block is written inline only when it is longer than one character.
			if (scriptBlock.Length > 1) {
				o.WriteLine(scriptBlock);
			}
		}

		private void RenderScriptHandlers() {

			// Writes the selection and mouse event attributes that hand the element to the client
			// menu functions.
			w(" onselectstart=\"javascript:igmenu_selectStart();\"");
			w(" onmouseover=\"javascript:igmenu_mouseover(this, event);\"");
			w(" onmouseout=\"javascript:igmenu_mouseout(this, event);\"");
			w(" onmousedown=\"javascript:igmenu_mousedown(this, event);\"");
			w(" onmouseup=\"javascript:igmenu_mouseup(this, event);\"");
		}

		//*********************************************************************
		//** RenderSeparator()
		//*********************************************************************
		public virtual void RenderSeparator(Item item, bool bTopLevel) {
			//Doesn't Render if Node is Not Visible
			if (item.Hidden) {
				return;
			}

			//Doesn't Render if it's the Horizontal Menu and it's a include on the root
			if (((bTopLevel == true) && (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu))) {
				return;
			}

			// igSep='1' marks the row as a separator, and the id is the menu name followed by
			// IDFromNode.
			w("<tr igSep='1' ");	

			w("id='" + rp.Name + this.IDFromNode(item) + "'");
			

			if (item.Tag != null) {
				// Tags are emitted only for String or Int32 values; any other Tag type is not
				// written.
				if (item.Tag is String || item.Tag is Int32) {

					w("igTag='" + item.Tag.ToString() + "' ");
				}
			}

			w(">");

			//The item's css class overrides the separator class
			String cssClassName = rp.MenuProps.SeparatorClass;
			// The separator class is the default, and a non-empty item CssClass replaces it.
			if (item.CssClass != null && item.CssClass.Length > 0) {
				cssClassName = item.CssClass;
			}

			w("<td class='" + cssClassName + "'></td>");

			w("</tr>");

		}

		//*********************************************************************
		//** RenderTopHorizontalItem()
		//*********************************************************************
		public virtual void RenderTopHorizontalItem(Item item) {
			
			//Doesn't Render if Node is Not Visible
			if (item.Hidden)
				return;
			String alignment;

			// Vertical and popup menus give each top item its own table row; horizontal menus give
			// it a single cell aligned by TopAlignment.
			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
				// the leftRightJustified rendering is just for the 'Vertical menu'
				w("<tr ");
			}
			else {
				// the topAlignment rendering is only for the 'Horizontal menu'
				if (rp.TopAlignment == TextAlignment.Left)
					alignment = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					alignment = "center";
				else 
					alignment = "right";

				w("<td align='" + alignment + "' ");
			}

			w("id='" + rp.Name + this.IDFromNode(item) + "'");

			if (item.Tag != null) {
				if (item.Tag is String || item.Tag is Int32)
					w(" igTag='" + item.Tag.ToString() + "' ");
			}
			
			String toolTip = null;

			if (item.ToolTip != null && item.ToolTip.Length > 0) {
				toolTip = item.ToolTip;
			}
			// With Section 508 compliance on and no tooltip, the item text becomes the title;
			// single quotes are replaced before the value goes inside the single-quoted attribute.
			if (rp.Section508Compliant == true && toolTip == null) {
				//Set TextValue to AlternateText 
				toolTip = item.Text.Replace("'", "&#39");
			}
			if (toolTip != null) {
				w(" title='" + toolTip.Replace("'", "&#39") + "'");
			}

			string styles = "";
			
			// In design mode the class styles are folded into the inline style string; at run time
			// writeCssClass writes a class attribute instead.
			if (rp.DesignMode) {
				styles += writeDesignTimeCssClassStyles(item);
			}
			else {
				// writing the CSS class styles
				writeCssClass(item);
			}			
			string imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			// writing style properties
			styles += writeStyles(item.Style, "", imageDir);

			if (styles.Length > 0) {
				w("style=\"" + styles + "\" ");
			}

			if (!item.Enabled) {				
				w(" igDisabled='1'");
			}
			// A hover image is passed on as ighovimage only when one is set.
			if ((item.HoverImageUrl != null) && (item.HoverImageUrl.Length > 0)) {
				w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");
			}

			w(KEYBOARD_NAV_HANDLERS);
			if (item.AccessKey != null && item.AccessKey.Length != 0) {
				w("accessKey=\"" + item.AccessKey + "\"");
			}

			this.writeHiliteClass(item); 

			// Render HoverClassName specified on either item or item's level
			if ((item.HoverClass != null) && (item.HoverClass.Length > 0))
				w(" igHov='" + item.HoverClass + "'");
			else if ((rp.Levels[item.Level].LevelHoverClass != null) && (rp.Levels[item.Level].LevelHoverClass.Length > 0))
				w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");

			// igChildId holds the item's own id plus M, linking the item to its submenu; it is
			// written only when visible children exist.
			if (item.HasVisibleChildren()) {
				w(" igChildId='" + rp.Name + this.IDFromNode(item) + "M'");
			}

			// WriteMenuNodeLink adds igUrl and igFrame only when anchors are not rendered and a
			// target URL is set; otherwise it adds nothing.
			w(this.WriteMenuNodeLink(item));
			w(" igTop='1'");
			// For a checkbox item, igChk carries the current state, 1 for checked and 0 for
			// unchecked.
			if (IsItemCheckBox(item, _level)) {
				w("");
				if (item.Checked)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}
			w(">");

			// Vertical and popup rows get three cells: an image cell of XpSpacerWidth
			// (non-breaking space if there is no image), a text cell marked igtxt, and a trailing
			// cell for the submenu arrow.
			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
				// write the table <td> including the sub-images
				w("<td style='width:" + rp.MenuProps.XpSpacerWidth.ToString() + "'>");
				string img = WriteMenuItemImage(item, _level);
				if (img.Length > 0)
					w(img);
				else
					w("&nbsp;");
				w("</td>");
				if (rp.TopAlignment == TextAlignment.Left)
					alignment = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					alignment = "center";
				else
					alignment = "right";
					
				w("<td align='"+alignment+"'");
				
				// A text-cell width is written only when the item style sets a width.
				if(item.Style.Width != System.Web.UI.WebControls.Unit.Empty)
					w(" style=\"width:" + item.Style.Width.ToString() + "\" ");
				
				w(" igtxt='1'>");
				
				w(WriteNodeText(item));
				w("</td>");
			}
			else {
				// 'horizontal menus' do not have separately built sub-images
				string img = WriteMenuItemImage(item, _level);
				if (img.Length > 0) {
					w(img);
				}
				w(WriteNodeText(item));
				w("</td>");
			}
			// In vertical or popup menus, items with visible children get the submenu image cell,
			// and items without children get an empty padding cell, so rows keep the same column
			// count.
			if (item.HasVisibleChildren()) {
				if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
					// write the table <td> including the sub-image
					w("<td style='width:15px;' >");
					if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0 && rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None")
						w("<img " + _altText + "src=\"" + resolveImage(rp.SubMenuImage)+ "\">");
					if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None")
						w("</td>");
				}
			}
			else {
				if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
					// write empty table <td>
					w("<td>");
					w("&nbsp;");
					w("</td>");
				}
			}
			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
				w("</tr>");
			}
			wl();

			// With view state disabled, the checkbox state is recorded through UpdateState so
			// WriteHiddenDataField can post it back.
			if (rp.enableViewState == false) {
				UpdateState(item);
			}
		}


		//*********************************************************************
		//** RenderItem()
		//*********************************************************************
		public virtual void RenderItem(Item item) {
			String altTag = this._altText;

			//Doesn't Render if Node is Not Visible
			if (item.Hidden) {
				return;
			}

			// Row-level attributes (id, tag, disabled, hover, child link, URL, checked state) go
			// on the tr, while alignment, keyboard handlers, title and styles go on the inner td.
			w("<tr ");

			w("id='" + rp.Name + this.IDFromNode(item) + "'");

			if (item.Tag != null) {
				if (item.Tag is String || item.Tag is Int32)
					w(" igTag='" + item.Tag.ToString() + "' ");

			}

			if (!item.Enabled) {				
				w(" igDisabled='1'");
			}
			if ((item.HoverImageUrl != null) && (item.HoverImageUrl.Length > 0)) {
				w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");
			}

			this.writeHiliteClass(item);

			// Render HoverClassName specified on either item or item's level
			if ((item.HoverClass != null) && (item.HoverClass.Length > 0))
				w(" igHov='" + item.HoverClass + "'");
			else if ((rp.Levels[item.Level].LevelHoverClass != null) && (rp.Levels[item.Level].LevelHoverClass.Length > 0))
				w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");

			if (item.HasVisibleChildren()) {
				w(" igChildId='" + rp.Name + this.IDFromNode(item) + "M'");
			}

			w(this.WriteMenuNodeLink(item));

			// Only level-zero items are marked igTop, unlike the top-item renderer, which always
			// marks it.
			if (item.Level == 0)
				w(" igTop='1'");

			if (IsItemCheckBox(item, _level)) {
				w("");
				if (item.Checked)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}

			wl(">");

			w("<td ");

			if (!item.Enabled) {				
				w(" igDisabled='1'");
			}
			
			// Alignment from TopAlignment applies only to level-zero items in vertical or popup
			// menus; deeper items use the default alignment.
			if (item.Level == 0) {
				if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
					String alignment;
					if (rp.TopAlignment == TextAlignment.Left)
						alignment = "left";
					else if (rp.TopAlignment == TextAlignment.Center)
						alignment = "center";
					else 
						alignment = "right";

					w(" align='" + alignment + "'");
				}
			}

			w(KEYBOARD_NAV_HANDLERS);
			if (item.AccessKey != null && item.AccessKey.Length != 0) {
				w("accessKey=\"" + item.AccessKey + "\"");
			}

			String toolTip = null;

			if (item.ToolTip != null && item.ToolTip.Length > 0) {
				toolTip = item.ToolTip;
			}

			if (rp.Section508Compliant == true && toolTip == null) {
				toolTip = item.Text;
			}

			if (toolTip != null) {
				w(" title='" + toolTip.Replace("'", "&#39") + "'");
			}

			string styles = "";
			
			if (rp.DesignMode) {
				styles += writeDesignTimeCssClassStyles(item);
			}
			else {
				// writing the CSS class styles
				writeCssClass(item);
			}			
			
			string imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			// writing style properties
			styles += writeStyles(item.Style, "", imageDir);

			if (styles.Length > 0) {
				w(" style=\"" + styles + "\" ");
			}



			wl(">");

			string img = WriteMenuItemImage(item, _level);
			
			if (img.Length > 0) {
				w(img);
			}
			
			// The submenu arrow is floated right inside the same cell, and is skipped when
			// SubMenuImage is empty, igNone or None.
			if (item.HasVisibleChildren()) {
				if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) {
					if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0 && rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None") {
						wl("<img " + altTag + "style=\"float:right;margin:5;\" src=\"" + resolveImage(rp.SubMenuImage)+ "\">" );
					} 
				}
				else {
					if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None") {
						if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0)
							wl("<img " + altTag + "style=\"float:right;margin:5;\" src=\"" + resolveImage(rp.SubMenuImage)+ "\">");
					}
				}
			}
			
			// The text is wrapped in a div offset by XpSpacerWidth on the left and marked
			// igtxt='1'.
			w("<div style=\"margin-top:2;margin-left:" + rp.MenuProps.XpSpacerWidth.ToString() + "\" igtxt='1'>");
			w(WriteNodeText(item));
			wl("</div>");
			w("</td>");
			w("</tr>");
			wl();

			if (rp.enableViewState == false) {
				UpdateState(item);
			}
		}


		/// <summary>
		/// Used to determine if a given item should render a check box.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="level"></param>
		/// <returns></returns>
		protected virtual bool IsItemCheckBox(Item item, int level) {
			// The item setting wins, then the level setting, then the menu-wide CheckBoxes flag.
			// For example, an item left NotSet on a level set to True shows a checkbox even when
			// CheckBoxes is false.
			bool isItemCheckBox = false;
			//Item level queries
			if (item.CheckBox == CheckBoxes.NotSet)
            {
                //item-level not set... check root
    			//Level level queries

                if (rp.Levels[level].LevelCheckBoxes == CheckBoxes.NotSet)
                {
                    // level not set... collection default
		            if (rp.CheckBoxes)
			            isItemCheckBox = true;
                }
                else if (rp.Levels[level].LevelCheckBoxes == CheckBoxes.False)
                    isItemCheckBox = false;
                else
                    isItemCheckBox = true; // CheckBoxes.True
            }
		    else if (item.CheckBox == CheckBoxes.False)
			    isItemCheckBox = false;
            else
                isItemCheckBox = true;

			return isItemCheckBox;
		}


		protected virtual string WriteMenuItemImage(Item item, int level) {
			string img = "";
			string altTag = _altText;
			string src = null;

			// deterime the Image to use, in order of priority CheckedImage, item.ImageUrl, Levels[level].LevelImage, DefaultImage
			// for left hand nodes -> [checked/unchecked] image
			if (IsItemCheckBox(item, level)) {
				if (item.Checked) {
					// With no checked image configured, a Webdings glyph span is returned instead;
					// the glyph differs for Netscape clients, and the alt text is turned into a
					// title.
					if ((this.rp.CheckedImage == null) || (this.rp.CheckedImage.Length == 0)) {
						if (rp.Client.IsNetscape)
							return string.Format("<span igchkimg='1' {0}style='float:left;margin-left:2;font-family:Webdings'>*</span>", altTag.Replace("alt=","title="));
						else
							return string.Format("<span igchkimg='1' {0}style='float:left;margin-left:2;font-family:Webdings'>a</span>", altTag.Replace("alt=","title=")); 
					}
					else
						src = this.rp.CheckedImage;
				}
				else {
					// With no unchecked image, an empty Webdings span is returned so a placeholder
					// element still exists.
					if ((this.rp.UncheckedImage == null) || (this.rp.UncheckedImage.Length == 0)) {
						return string.Format("<span igchkimg='1' {0}style='float:left;font-family:Webdings'></span>",altTag.Replace("alt=","title="));
					}
					else
						src = this.rp.UncheckedImage;
				}
				img += "<img " + altTag + "igchkimg='1' style='float:left;margin-left:2;' src='" + resolveImage(src) + "'>";
				return img;
			}

			// A root image applies only at level zero. Because the branch below is an else-if,
			// default, parent and leaf images are then not considered for that item.
			if (level == 0 && rp.RootNodeImageUrl != null && this.rp.RootNodeImageUrl.Length > 0) {
				src = this.rp.RootNodeImageUrl;
			}
			//for LeftRight, just use the default "dot" image and parent/leaf images if there's no item image
			else if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu || level > 0) {

				if ((rp.DefaultImage != null) && (rp.DefaultImage.Length > 0)) {
					src = rp.DefaultImage;
				}

				if ((rp.ParentNodeImageUrl != null) && (rp.ParentNodeImageUrl.Length > 0) && (item.HasLeafs == true)) {
					src = rp.ParentNodeImageUrl;
				}

				if ((rp.LeafNodeImageUrl != null) && (rp.LeafNodeImageUrl.Length > 0) && (item.HasLeafs == false)) {
					src = rp.LeafNodeImageUrl;
				}	
			}

			// Later assignments win, so the final order of priority is item image, then level
			// image, then the choices above. For example, DefaultImage dot.gif, a parent with
			// ParentNodeImageUrl p.gif, and no level or item image gives p.gif.
			if ((rp.Levels[level].LevelImage != null) && (rp.Levels[level].LevelImage.Length > 0)) {
				src = rp.Levels[level].LevelImage;
			}

			if ((item.ImageUrl != null) && (item.ImageUrl.Length > 0)) {
				src = item.ImageUrl;
			}

			// The values None and igNone act like an empty image, so a level or item can suppress
			// an inherited image.
			if ((src == null) || (src.Length == 0) || (src == "None") || (src == "igNone")) {
				return "";
			}
			else {
				string styles = "";
				// The image floats left except for top-level items of a horizontal menu that have
				// no owner.
				if (item.Owner != null || rp.projectProps.ComponentTarget != ComponentTarget.HorizontalMenu) 
					styles = "style='float:left;margin-left:2;'";
				img += "<img " + altTag + styles + " src='" + resolveImage(src) + "'>";
			}

			return img;
		}
	}
}
