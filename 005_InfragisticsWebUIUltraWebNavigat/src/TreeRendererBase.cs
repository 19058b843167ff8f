/*
 * Writes HTML fragments for tree nodes and builds a client-state string listing expanded, checked
 * and selected nodes. A concrete renderer derives from TreeRendererBase, supplies node and script
 * rendering, and calls these helpers while it emits each node. writeCssClass,
 * WriteTreeNodeCheckBox and WriteTreeNodeLink write straight to the output, while WriteNodeImage
 * returns its markup as a string. UpdateState appends entries to viewstateString, and
 * WriteClientState ends the list with "];", so it has to run after the last UpdateState call; the
 * firstTime flag shared by both decides when a comma separator is needed.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	internal abstract class TreeRendererBase : NavRendererBase
	{
		public abstract override void RenderNodes();
		public abstract override string RenderGeneralJavaScript();
		public abstract override string RenderSpecificJavaScript();

		internal StringBuilder viewstateString = null;

		public TreeRendererBase(RenderProps props): base(props)
		{
			viewstateString = new StringBuilder();
			rp.SetTreeClasses();
		}

		public virtual void RenderNode(Node node)
		{
		}

		internal void writeCssClass(Node node)
		{
			string csName = null;
			if (node != null && rp.SelectedNode == node && rp.Selectable)
			{
				if (!node.Enabled)
				{
					csName = rp.TreeProps.DisabledClass;
				}
				else
				{
				if(rp.TreeProps.NodeClass != null && rp.TreeProps.NodeClass.Length > 0)
						csName = rp.TreeProps.NodeClass;
				}
			}


			// Precedence from here is: disabled class, the node's own class unless it is "None",
			// its style class, the level class, then the root, parent or leaf class when that
			// style is filled, then the general node class. The value set in the selected-node
			// block above survives only when none of these assigns.
			if (!node.Enabled)
			{
				csName = rp.TreeProps.DisabledClass;
			}
			else if (node.CssClass != null && node.CssClass.Length > 0 && node.CssClass != "None")
			{
				// give preference to given class over whatever else
				csName = node.CssClass;
			}
			else if (node.HasStyle && node.Style.CssClass != null && node.Style.CssClass.Length > 0)
			{
				csName = node.Style.CssClass;
			}
			else
			{
				int level = node.Level;
				if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 &&
					rp.Levels[level].LevelClass != "None")
				{
					string className = rp.Levels[level].LevelClass;
					csName = className;
				}
				else if (node.Level == 0 && rp.TreeProps.RootNodeClass != null && IsFilledStyle(rp.TreeProps.RootNodeStyle))
				{
					csName = rp.TreeProps.RootNodeClass;
				}
				else if (node.HasLeafs && node.Leafs.Count > 0 && rp.TreeProps.ParentNodeClass != null &&
					IsFilledStyle(rp.TreeProps.ParentNodeStyle))
				{
					csName = rp.TreeProps.ParentNodeClass;
				}
				else if ((!node.HasLeafs || node.Leafs.Count == 0) && rp.TreeProps.LeafNodeClass != null &&
					IsFilledStyle(rp.TreeProps.LeafNodeStyle))
				{
					csName = rp.TreeProps.LeafNodeClass;
				}
				else if (rp.TreeProps.NodeClass != null && rp.TreeProps.NodeClass.Length > 0)
				{
					csName = rp.TreeProps.NodeClass;
				}
			}
        
			// When no class is resolved, no class attribute is written at all.
			if (csName != null)
			{
				this.w(String.Concat(" class=\"",csName,"\""));         
			}
		}		
      

		protected virtual void WriteTreeNodeCheckBox(Node node)
		{
			bool hasCheckBox = this.HasCheckBox(node);
			if (hasCheckBox)
			{
				w("<input type='checkbox' igchk='1' class='igt_align'");
				w(_altText);
				if (!node.Enabled)
				w(" disabled");
				if (node.Checked)
					w(" checked");

				// Down-level browsers post back on each click, passing the control name plus the
				// node ID and the state the click leads to, so a box that is checked now sends
				// ":Unchecked".
				if (rp.ProjectProps.BrowserTarget == BrowserTarget.DownLevel)
				{
					w(" onclick=\"javascript:__doPostBack('" + 
						this.rp.UniqueID + "','" + 
						this.rp.Name + this.IDFromNode(node));
					if (node.Checked)
						w(":Unchecked');\"");
					else    
						w(":Checked');\"");
				}
				w(">");        
			}
		}
		protected string WriteNodeImage(Node node, int level)
		{
			string nodeImage = null;
			string nodeImageString = "";

			// A selected node uses its own selected image, then the tree's default selected image,
			// then its normal leaf image. An empty or "None" image yields no markup, and any
			// written image is followed by a 4px spacer.
			if (rp.SelectedNode == node)  // Write Selected NodeImage
			{
				string selectedNodeImageUrl = null;
				if (node.SelectedImageUrl != null && node.SelectedImageUrl.Length > 0)
				{
					selectedNodeImageUrl = node.SelectedImageUrl;
				}
				else if (rp.TreeProps.DefaultSelectedImage != null && rp.TreeProps.DefaultSelectedImage.Length > 0)
				{
					selectedNodeImageUrl = rp.TreeProps.DefaultSelectedImage;
				}
				if (selectedNodeImageUrl == null)
					selectedNodeImageUrl = getLeafImage(node, level);

				nodeImage = selectedNodeImageUrl;
				if (nodeImage != null && nodeImage.Length>0 && nodeImage != "None") 
				{
					nodeImageString = nodeImageString + "<img " + _altText + "igimg='1' align='absmiddle' " + "src='";
					nodeImageString += this.resolveImage(nodeImage);
					nodeImageString += "' />";
					nodeImageString += "<span style=\"width:4px;\">&nbsp;</span>";
				}
			}
			else // Write NodeImage
			{
				nodeImage = getLeafImage(node, level);  
				if (nodeImage == null || nodeImage.Length == 0 || nodeImage == "None")
				{
					return nodeImageString;
				} 
				nodeImageString = nodeImageString + "<img " + _altText + "igimg='1' align='absmiddle' " + "src='";
				nodeImageString += this.resolveImage(nodeImage);
				nodeImageString += "' />";
				nodeImageString += "<span style=\"width:4px;\">&nbsp;</span>";
			}
			return nodeImageString;
		}
		/// <summary>
		/// Writes igUrl and igFrame attributes into the open tag and always returns an empty
		/// string. The URL goes through the page's ResolveUrl when a page is present.
		/// </summary>
		protected virtual string WriteTreeNodeLink(Node node)
		{
			string nodeAnchor = "";
			if (node.TargetUrl != null && node.TargetUrl.Length > 0)
			{
				string targetUrl = node.TargetUrl;
				if (rp.webTree != null && rp.webTree.Page != null)
				{
					targetUrl = rp.webTree.Page.ResolveUrl(targetUrl);
				}
				this.w(" igUrl=\"" + targetUrl + "\"");            
			}
			if (node.TargetFrame != null && node.TargetFrame.Length > 0)
			{
				this.w(" igFrame='" + node.TargetFrame + "'");
			}
			return nodeAnchor;
		}
		internal void WriteHiddenDataField()
		{
			//  Write Client State For Edit, Select or Expand
			if (rp.Editable || rp.Selectable || rp.Expandable)
			{
				// The value is left empty here, and the id and name are both UniqueID.
				this.iw("<input type=\"hidden\" id=\"" + rp.UniqueID + "\" " + "name=\"" + rp.UniqueID + "\"" + " value=\"");
				this.wl("\">");
			}
		}
		

		internal string WriteClientState()
		{
			// With view state off, the selected node is recorded with code 0 using GetIdString,
			// quoted with double quotes, unlike the single-quoted IDs from UpdateState.
			if (!rp.enableViewState && rp.SelectedNode != null)
			{
				if (!firstTime) viewstateString.Append(",");
				firstTime = false;
				viewstateString.Append("[\"");
                viewstateString.Append(rp.SelectedNode.GetIdString());
				viewstateString.Append("\",0]");
			}

			viewstateString.Append("];");
			return viewstateString.ToString();
		}

		/// <summary>
		/// Shared by UpdateState and WriteClientState so that only the first entry has no leading
		/// comma.
		/// </summary>
		bool firstTime = true;

		internal void UpdateState(Node node)
		{
			// if node has child nodes and the node is expanded
			if (node.HasLeafs && node.Expanded)
			{
				if (!firstTime) viewstateString.Append(",");
				firstTime = false;

				viewstateString.Append("['");
				viewstateString.Append(this.IDFromNode(node));
				viewstateString.Append( node.Expanded ? "',1]" : "',2]" );
			}
			// Checked state is stored only for levels without a CheckboxColumnName. A node that is
			// both expanded and checked adds two entries, for example ['id',1],['id',3].
			if ( this.HasCheckBox(node) && node.Checked &&
				rp.webTree.Levels[node.Level].CheckboxColumnName == null )
			{
				if (!firstTime) viewstateString.Append(",");
				firstTime = false;

				viewstateString.Append("['");
				viewstateString.Append(this.IDFromNode(node));
				viewstateString.Append( node.Checked ? "',3]" : "',4]" );
			}
		}
	}
}
