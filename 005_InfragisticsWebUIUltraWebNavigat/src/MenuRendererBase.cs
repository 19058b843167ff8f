namespace Infragistics.WebUI.UltraWebNavigator {
	using System;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Security.Permissions;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Util;

	//My classes

	//*********************************************************************
	//** MenuRendererBase Class Responsible Rendering Items and Handling Item
	//** Output Requests.
	//*********************************************************************
	internal abstract class MenuRendererBase : NavRendererBase {
		public abstract override void RenderNodes();
		public abstract override string RenderGeneralJavaScript();
		public abstract override string RenderSpecificJavaScript();

		internal StringBuilder viewstateString = null;

		/// <summary>
		/// The constructor, setting up the StringBuilder for viewstate
		/// </summary>
		public MenuRendererBase(RenderProps props) : base(props) {

			viewstateString = new StringBuilder();
			rp.SetMenuClasses();
		}

		internal void writeCssClass(Leaf leaf) {
			string cssClassName = null;

			if (!leaf.Enabled) {
				cssClassName = rp.MenuProps.DisabledClass;

				if (cssClassName != null) {
					w(" class=\"" + cssClassName + "\"");
				}
				return;
			}

			// boolean flags indicating whether we tried looking for TopLevelParentItemClass and (or) TopLevelLeafItemClass
			bool isParentStyle = false; 
			bool isLeafStyle = false;

			// Items (and level styles) with child items e.g. parents, take precedence over leaf styles

			// !!!!IMPORTANT!!!! The code below displays style inheritance/precedence at the rendering time
			// so be sure to make any changes consistent with Navigator.WriteJavascript()!!!!!
			if (leaf.Level == 0 && leaf.HasLeafs && rp.MenuProps.HasTopLevelParentItemStyle && !rp.MenuProps.TopLevelParentItemStyle.IsEmpty()) {
				isParentStyle = true;
			}

			if (leaf.Level == 0 && !leaf.HasLeafs && rp.MenuProps.HasTopLevelLeafItemStyle && !rp.MenuProps.TopLevelLeafItemStyle.IsEmpty()) {
				isLeafStyle = true;
			}

			// obtain the correct CSS class:
			// set the style class to the leaf itself, if we have one
			if (leaf.CssClass != null && leaf.CssClass.Length > 0 && leaf.CssClass != "None") {
				cssClassName = leaf.CssClass;
			}
			// OR if there is 'leaf' css class defined for a particular leaf
			else if (leaf.HasStyle && ((Style) leaf.Style).CssClass != null && ((Style) leaf.Style).CssClass.Length > 0) {
				cssClassName = ((Style) leaf.Style).CssClass;
			}

			// OR pick a css class up from categories OR/and prameters, according to the above outlined style inheritance/precedence	
			else {
				int level = leaf.Level;
				string cssClass;
				
				// first choice - level style (styles settings in Levels)
				// we check here for isParentStyle and isLeafStyle flags to make sure that a TopLevelParentItemClass
				// and TopLevelLeafItemClass style class assignments have higher precedence than the level style assignments
				if (!isParentStyle && !isLeafStyle && rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass != "None") {
					cssClass = rp.Levels[level].LevelClass;

					w(" class=\"" + cssClass + "\"");
					return;					
				}
			
				// second choice
				// if LS - LeftRight, LS - Floating Item used, hence applying styles with parent leaves taking precedence
				else if (isParentStyle && rp.MenuProps.TopLevelParentItemClass != null && rp.MenuProps.TopLevelParentItemClass.Length > 0) {
					cssClassName = rp.MenuProps.TopLevelParentItemClass;
				}
				// LS - LeftRight, LS - Floating Item used
				else if (isLeafStyle && rp.MenuProps.TopLevelLeafItemClass != null && rp.MenuProps.TopLevelLeafItemClass.Length > 0) {
					cssClassName = rp.MenuProps.TopLevelLeafItemClass;
				}

				// third choice
				// gets called only if !isParentStyle and !isLeafStyle and Levels.LevelClass was not found
				else if (leaf.HasLeafs && rp.MenuProps.HasParentItemStyle && rp.MenuProps.ParentItemClass != null && rp.MenuProps.ParentItemClass.Length > 0) {
					cssClassName = rp.MenuProps.ParentItemClass;
				}

				// forth choice
				// gets called only if !isParentStyle and !isLeafStyle and Levels.LevelClass was not found
				else if (!leaf.HasLeafs && rp.MenuProps.HasLeafItemStyle && rp.MenuProps.LeafItemClass != null && rp.MenuProps.LeafItemClass.Length > 0) {
					cssClassName = rp.MenuProps.LeafItemClass;
				}

				// fifth choice (administered last)
				else if (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0) {
					cssClassName = rp.MenuProps.ItemClass;
				}
			}

			if (cssClassName != null) {
				w(" class=\"" + cssClassName + "\"");
			}
		}

		/// <summary>
		/// Writes a link to a page (node TargetUrl), a frame in 
		/// the browser and the javascript that will handle the 
		/// click on the node.  Takes the node as an argument.
		/// </summary>
		/// 
		/// <param name="node">Node off which to draw the link 
		///						from.</param>
		/// 
		/// <returns>String that represents the node link.</returns>
		protected virtual string WriteMenuNodeLink(Item node) {
			string output = "";

			if (!rp.RenderAnchors && (node.TargetUrl != null && node.TargetUrl.Length > 0)) {
				string targetUrl = node.TargetUrl;
				if(targetUrl.IndexOf("~")!=-1 && rp.webMenu!=null && rp.webMenu.Page!=null)
				{
                    targetUrl = rp.webMenu.Page.ResolveUrl(targetUrl);
				}
				
				output += @"igUrl=""" + targetUrl + @"""";

				if (node.TargetFrame != null && node.TargetFrame.Length > 0) {
					output += @"igFrame='" + node.TargetFrame + "'";
				}
			}

			return(output);
		}

		/// <summary>
		/// Writes the hidden field for the menu to persist the selection state
		/// </summary>
		internal void WriteHiddenDataField() {
			iw("<input type=\"hidden\" id=\"" + rp.UniqueID + "\" " +
				"name=\"" + rp.UniqueID + "\" " +
				"value=\"");
			w(this.viewstateString.ToString());
			wl("\">");
		}

		/// <summary>
		/// Updates the selection state and checked state
		/// </summary>
		/// <param name="item"></param>
		internal void UpdateState(Item item) {
			if (this.HasCheckBox(item)) {
				viewstateString.Append(this.IDFromNode(item));
				viewstateString.Append(item.Checked ? ":Chck=1<%;" : ":Chck=0<%;");
			}
		}
	}
}
