/*
 * Base class for the tree and menu renderers. It turns the shared RenderProps into HTML and CSS
 * text: a style block of generated class rules, anchor and access-key markup for node text, node
 * and expand/collapse images, island, hilite and hover class attributes, element ids and inline
 * styles for a single leaf. VisitObjects hands off to the subclass's RenderNodes.
 * RenderStyleClasses also extends the class-name strings held in rp in place, so markup written
 * after it picks up the combined class names.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;
using Infragistics;
using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Subclasses supply RenderNodes and the two JavaScript builders; every helper here reads its
	/// settings from rp and branches on rp.IsMenu() to choose menu or tree properties.
	/// </summary>
	internal abstract class NavRendererBase: RendererBase
	{
		/// <summary>
		/// Set once by the constructor; VisitObjects renders nothing while it is null.
		/// </summary>
		internal RenderProps rp = null;
		/// <summary>
		/// Counters that IDFromNode joins into an id, one per depth; the array has 100 entries, so
		/// only depth indexes 0 to 99 can be read without an IndexOutOfRangeException.
		/// </summary>
		internal int[] levelCounters = new int[100];
		/// <summary>
		/// Appended inside the expand and collapse img tags; it stays empty unless the constructor
		/// sees Section508Compliant, and then it is an empty alt attribute.
		/// </summary>
		internal string _altText = ""; // Section 508 compliance
		internal bool bControlRender = true;

		/// <summary>
		/// Copies the indentation from rp into the base class's Indentation before any rendering
		/// runs.
		/// </summary>
		internal NavRendererBase(RenderProps rp) : base()
		{
			this.rp = rp;
			this.Indentation = rp.Indentation; // indent nodes
			// Section 508 compliance
			//
			if ( rp.Section508Compliant )
				_altText = "alt='' " ; 
		}

		// styles...
		//
		public string RenderStyleClasses ()
		{
			// Accumulates the whole block by string concatenation; the rules are wrapped in an
			// HTML comment inside the style element.
			string rs = "";

			rs += "\r\n<style type=\"text/css\">\r\n<!--\r\n";

			int count = rp.styles.Count;
			string imageDir = null;
			// Resolved once, outside the loop that prints out the styles.
			//
			if ( rp.IsMenu() )
			{
				// The image directory depends on which control owns rp, and it is passed to every
				// writeStyles call below.
				imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory( this.rp.ImageDirectory, 
					(System.Web.UI.Control)this.rp.webMenu );
			}
			else
			{
				imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory( this.rp.ImageDirectory, 
					(System.Web.UI.Control)this.rp.webTree );
			}
			// Writes one rule per entry of rp.styles, using the entry's CssClass as the selector;
			// for example, CssClass "T1Node" gives ".T1Node {", then the writeStyles text, then "
			// }".
			for (int i =0; i < count; i++)
			{
				Infragistics.WebUI.Shared.Style style = rp.styles[i];

				rs += "." + ((System.Web.UI.WebControls.Style)style).CssClass + " {" + newLine;
				rs += writeStyles(style, newLine, imageDir);
				rs += " }" + newLine;
			}

			// Each menu category is written only when its Has flag is true and its style is not
			// empty. After its rule is written, any CssClass the user set on that style is
			// appended to the generated class name with a space. For example, ItemClass "M1Item"
			// plus CssClass "big" becomes "M1Item big", so items carry both classes.
			if ( rp.IsMenu() && rp.MenuProps != null )
			{
				if(rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.IslandClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.IslandStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.IslandStyle.CssClass != null && rp.MenuProps.IslandStyle.CssClass.Length>0)
						rp.MenuProps.IslandClass += " " + rp.MenuProps.IslandStyle.CssClass;
				}

				if(rp.MenuProps.HasDisabledStyle && !rp.MenuProps.DisabledStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.DisabledClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.DisabledStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.DisabledStyle.CssClass != null && rp.MenuProps.DisabledStyle.CssClass.Length>0)
						rp.MenuProps.DisabledClass += " " + rp.MenuProps.DisabledStyle.CssClass;
				}

				if(rp.MenuProps.HasItemStyle && !rp.MenuProps.ItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.ItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.ItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.ItemStyle.CssClass != null && rp.MenuProps.ItemStyle.CssClass.Length>0)
						rp.MenuProps.ItemClass += " " + rp.MenuProps.ItemStyle.CssClass;
				}

				// Separator style class of the control type.
				// 
				if( rp.MenuProps.HasSeparatorStyle && !rp.MenuProps.SeparatorStyle.IsEmpty( ) )
				{
					rs += "." + rp.MenuProps.SeparatorClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.SeparatorStyle, newLine, imageDir );
					rs += " }" + newLine;
					if( rp.MenuProps.SeparatorStyle.CssClass != null && rp.MenuProps.SeparatorStyle.CssClass.Length > 0 )
						rp.MenuProps.SeparatorClass += " " + rp.MenuProps.SeparatorStyle.CssClass;
				}

				if(rp.MenuProps.HasTopLevelParentItemStyle && !rp.MenuProps.TopLevelParentItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.TopLevelParentItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.TopLevelParentItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.TopLevelParentItemStyle.CssClass != null && rp.MenuProps.TopLevelParentItemStyle.CssClass.Length>0)
						rp.MenuProps.TopLevelParentItemClass += " " + rp.MenuProps.TopLevelParentItemStyle.CssClass;
				}

				if(rp.MenuProps.HasTopLevelLeafItemStyle && !rp.MenuProps.TopLevelLeafItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.TopLevelLeafItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.TopLevelLeafItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.TopLevelLeafItemStyle.CssClass != null && rp.MenuProps.TopLevelLeafItemStyle.CssClass.Length>0)
						rp.MenuProps.TopLevelLeafItemClass += " " + rp.MenuProps.TopLevelLeafItemStyle.CssClass;
				}

				if(rp.MenuProps.HasParentItemStyle && !rp.MenuProps.ParentItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.ParentItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.ParentItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.ParentItemStyle.CssClass != null && rp.MenuProps.ParentItemStyle.CssClass.Length>0)
						rp.MenuProps.ParentItemClass += " " + rp.MenuProps.ParentItemStyle.CssClass;
				}

				if(rp.MenuProps.HasLeafItemStyle && !rp.MenuProps.LeafItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.LeafItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.LeafItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.LeafItemStyle.CssClass != null && rp.MenuProps.LeafItemStyle.CssClass.Length>0)
						rp.MenuProps.LeafItemClass += " " + rp.MenuProps.LeafItemStyle.CssClass;
				}

				// hover and top selected styles are written as important
				_important = true;
				// The _important flag is on only for this rule and the top-selected rule, and it
				// is reset to false once the menu branch ends.
				if(rp.MenuProps.HasHoverItemStyle && !rp.MenuProps.HoverItemStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.HoverItemClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.HoverItemStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.HoverItemStyle.CssClass != null && rp.MenuProps.HoverItemStyle.CssClass.Length>0)
						rp.MenuProps.HoverItemClass += " " + rp.MenuProps.HoverItemStyle.CssClass;
				}
				else
				{
					// With no hover style set, the hover style object gets dark blue and white
					// colors instead; no CSS rule is written for it in this pass.
					rp.MenuProps.HoverItemStyle.BackColor = System.Drawing.Color.DarkBlue;
					rp.MenuProps.HoverItemStyle.ForeColor = System.Drawing.Color.White;
				}

				if(rp.MenuProps.HasTopSelectedStyle && !rp.MenuProps.TopSelectedStyle.IsEmpty())
				{
					rs += "." + rp.MenuProps.TopSelectedStyleClass + " {" + newLine;
					rs += writeStyles( rp.MenuProps.TopSelectedStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.MenuProps.TopSelectedStyle.CssClass != null && rp.MenuProps.TopSelectedStyle.CssClass.Length>0)
						rp.MenuProps.TopSelectedStyleClass += " " + rp.MenuProps.TopSelectedStyle.CssClass;
				}
				// Clearing the flag here keeps later writeStyles calls from using the important
				// form.
				_important = false;
			}
			else if ( rp.TreeProps != null )
			{
				// set default styles for selected TreeNode
				//
				if (rp.Selectable)
				{
					// Defaults apply only to a selectable tree whose selected style has no
					// CssClass, and only to colors not already set. For example, a BackColor of
					// Red stays Red while an empty ForeColor becomes White. They are set before
					// the selected-node rule below, so they can appear in that rule.
					if (rp.TreeProps.SelectedNodeStyle.CssClass == null || rp.TreeProps.SelectedNodeStyle.CssClass.Length == 0)
					{
						if (rp.TreeProps.SelectedNodeStyle.BackColor == Color.Empty)
							rp.TreeProps.SelectedNodeStyle.BackColor = Color.Navy;

						if (rp.TreeProps.SelectedNodeStyle.ForeColor == Color.Empty)
							rp.TreeProps.SelectedNodeStyle.ForeColor = Color.White;
					}
				}

				// The tree categories follow the same write-then-append pattern as the menu ones.
				if(rp.TreeProps.HasNodeStyle && !rp.TreeProps.NodeStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.NodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.NodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.NodeStyle.CssClass != null && rp.TreeProps.NodeStyle.CssClass.Length>0)
						rp.TreeProps.NodeClass += " " + rp.TreeProps.NodeStyle.CssClass;
				}

				if(rp.TreeProps.HasRootNodeStyle && !rp.TreeProps.RootNodeStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.RootNodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.RootNodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.RootNodeStyle.CssClass != null && rp.TreeProps.RootNodeStyle.CssClass.Length>0)
						rp.TreeProps.RootNodeClass += " " + rp.TreeProps.RootNodeStyle.CssClass;
				}

				if(rp.TreeProps.HasParentNodeStyle && !rp.TreeProps.ParentNodeStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.ParentNodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.ParentNodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.ParentNodeStyle.CssClass != null && rp.TreeProps.ParentNodeStyle.CssClass.Length>0)
						rp.TreeProps.ParentNodeClass += " " + rp.TreeProps.ParentNodeStyle.CssClass;
				}

				if(rp.TreeProps.HasLeafNodeStyle && !rp.TreeProps.LeafNodeStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.LeafNodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.LeafNodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.LeafNodeStyle.CssClass != null && rp.TreeProps.LeafNodeStyle.CssClass.Length>0)
						rp.TreeProps.LeafNodeClass += " " + rp.TreeProps.LeafNodeStyle.CssClass;
				}

				if(rp.TreeProps.HasIslandStyle && !rp.TreeProps.IslandStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.IslandClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.IslandStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.IslandStyle.CssClass != null && rp.TreeProps.IslandStyle.CssClass.Length>0)
						rp.TreeProps.IslandClass += " " + rp.TreeProps.IslandStyle.CssClass;
				}

				if(rp.TreeProps.HasNodeEditStyle && !rp.TreeProps.NodeEditStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.NodeEditClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.NodeEditStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.NodeEditStyle.CssClass != null && rp.TreeProps.NodeEditStyle.CssClass.Length>0)
						rp.TreeProps.NodeEditClass += " " + rp.TreeProps.NodeEditStyle.CssClass;
				}

				if(rp.TreeProps.HasDisabledStyle && !rp.TreeProps.DisabledStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.DisabledClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.DisabledStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.DisabledStyle.CssClass != null && rp.TreeProps.DisabledStyle.CssClass.Length>0)
						rp.TreeProps.DisabledClass += " " + rp.TreeProps.DisabledStyle.CssClass;
				}

				if(rp.TreeProps.HasHoverNodeStyle && !rp.TreeProps.HoverNodeStyle.IsEmpty())
				{
					rs += "." + rp.TreeProps.HoverNodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.HoverNodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.HoverNodeStyle.CssClass != null && rp.TreeProps.HoverNodeStyle.CssClass.Length>0)
						rp.TreeProps.HoverNodeClass += " " + rp.TreeProps.HoverNodeStyle.CssClass;
				}

				if(rp.TreeProps.HasSelectedNodeStyle && !rp.TreeProps.SelectedNodeStyle.IsEmpty())
				{
					// A missing selected class name is derived from the control name; for example,
					// Name "Tree1" gives "Tree1Sel".
					if (rp.TreeProps.SelectedNodeClass == null || rp.TreeProps.SelectedNodeClass.Length == 0)
						rp.TreeProps.SelectedNodeClass = rp.Name  + "Sel";
					rs += "." + rp.TreeProps.SelectedNodeClass + " {" + newLine;
					rs += writeStyles( rp.TreeProps.SelectedNodeStyle, newLine, imageDir );
					rs += " }" + newLine;
					if (rp.TreeProps.SelectedNodeStyle.CssClass != null && rp.TreeProps.SelectedNodeStyle.CssClass.Length>0)
						rp.TreeProps.SelectedNodeClass += " " + rp.TreeProps.SelectedNodeStyle.CssClass;
				}
				// This runs whether or not the hover rule above was written, and it appends the
				// hover style's CssClass to HoverNodeClass.
				if (rp.TreeProps.HoverNodeStyle.CssClass != null && rp.TreeProps.HoverNodeStyle.CssClass.Length>0)
					rp.TreeProps.HoverNodeClass += " " + rp.TreeProps.HoverNodeStyle.CssClass;

			} // end if IsTree

			// Closes the HTML comment and the style element opened at the start.
			rs += "\r\n-->\r\n</style>\r\n";
			return (rs);
		}

		/// <summary>
		/// Forwards to the base class's Render.
		/// </summary>
		public void Render(HtmlTextWriter output)
		{
			base.Render(output);	
		}

		/// <summary>
		/// Returns without output when rp is null; otherwise all node markup comes from the
		/// subclass's RenderNodes.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter output)
		{
			if (rp == null)
				return;
			RenderNodes();
		}
		public abstract void RenderNodes();

		public abstract string RenderGeneralJavaScript();
		public abstract string RenderSpecificJavaScript();

		/// <summary>
		/// Wraps the text in an anchor only when RenderAnchors is on, a URL is available (the
		/// control's TargetUrl is non-null or the node's is non-empty) and the node is enabled. In
		/// every other case it returns only the access-key text.
		/// </summary>
		protected virtual string WriteNodeText(Leaf node)
		{
			StringBuilder b = new StringBuilder(64);

			if (rp.RenderAnchors)
			{
				if (rp.TargetUrl != null || (node.TargetUrl != null && node.TargetUrl.Length > 0))
				{
					if (node.Enabled)
					{
						string targetUrl;
						string targetFrame = null;
                            
						// A non-null node URL is used as it is; otherwise the control-wide URL is
						// used.
						if (node.TargetUrl != null)
							targetUrl = node.TargetUrl;
						else
							targetUrl = rp.TargetUrl;

						// A "~" anywhere in the URL makes it resolve through the owning control's
						// Page.ResolveUrl. The URL is left unchanged when that control or its page
						// is null.
						if (targetUrl.IndexOf("~") != -1)
						{
							if ( rp.IsMenu() && null != rp.webMenu && null != rp.webMenu.Page )
								targetUrl = rp.webMenu.Page.ResolveUrl(targetUrl);
							else if ( null != rp.webTree && null != rp.webTree.Page )
								targetUrl = rp.webTree.Page.ResolveUrl(targetUrl);
						}
						// The node's frame takes precedence over the control's. The target
						// attribute is left out when the chosen frame is null or empty.
						if (node.TargetFrame != null)
							targetFrame = node.TargetFrame;
						else if (rp.TargetFrame != null)
							targetFrame = rp.TargetFrame;
						
						b.Append("<a href=\"");
						// Attribute values pass through GetAttributeText so that quotes and angle
						// brackets cannot end the attribute early.
						b.Append(GetAttributeText(targetUrl));
						b.Append("\"");
						if ( targetFrame != null && targetFrame.Length > 0 )
						{
							b.Append(" target=\"");
							b.Append(GetAttributeText(targetFrame));
							b.Append("\" ");
						}

						b.Append(">");
						b.Append(this.WriteNodeTextWithAccessKey( node ));
						b.Append("</a>");

						return b.ToString();
					}
				}
			}

			b.Append(this.WriteNodeTextWithAccessKey( node ));	
			return b.ToString();
		}
 

		/// <summary>
		/// Underlines the first character of the text that matches the first character of the
		/// item's AccessKey, comparing case-insensitively. For example, Text "File" with AccessKey
		/// "f" gives "&lt;u&gt;F&lt;/u&gt;ile". A plain Leaf, an empty key or no match returns the
		/// text unchanged.
		/// </summary>
		protected virtual string WriteNodeTextWithAccessKey(Leaf node)
		{
			Item item = node as Item;
			if ( null == item )
				return node.Text;

			if ( null == item.AccessKey || item.AccessKey.Length == 0 )
				return node.Text;

			// Only the first character counts, so an AccessKey of "fo" behaves like "f".
			string ak = item.AccessKey.Substring(0,1);

			// Invariant-culture upper-casing keeps the match independent of the server's culture;
			// the underlined character keeps its original case because it is cut from node.Text.
			int indx = node.Text.ToUpper(CultureInfo.InvariantCulture).IndexOf(ak.ToUpper(CultureInfo.InvariantCulture));
			if (indx==-1)
				return node.Text;

			StringBuilder text = new StringBuilder(32);
			string pre = node.Text.Substring(0,indx);
			string post;
			string akw = node.Text.Substring(indx, 1);
			post = node.Text.Substring(indx+1);
			text.Append(pre);
			text.Append("<u>");
			text.Append(akw);
			text.Append("</u>");
			text.Append(post);
			return text.ToString();
		}
		/// <summary>
		/// Returns an empty string when getLeafImage finds nothing or returns "None". Otherwise it
		/// builds an absmiddle-aligned img tag whose src is resolved and then attribute-escaped.
		/// </summary>
		protected virtual string WriteNodeImage(Leaf leaf, int level)
		{
			string img ="";
			string image = null;

			image = getLeafImage(leaf, level);
			
			if ( image==null || image.Length==0 || image=="None" )
				return img;
			img += "<img align='absmiddle' src='" + GetAttributeText(resolveImage(image));
			img += "'>";
			
			return img;
		}
		/// <summary>
		/// Checks image sources in order and takes the first non-empty one: the leaf's ImageUrl,
		/// then the image of Levels[level]. For trees only, it then checks the root image for level
		/// 0, the parent image for nodes with children or ShowExpand, and the leaf image for
		/// childless nodes. Last comes DefaultImage; null means no image.
		/// </summary>
		internal string getLeafImage(Leaf leaf, int level)
		{
			if (leaf.ImageUrl != null && leaf.ImageUrl.Length>0)
				return leaf.ImageUrl;

            if (rp.Levels[level].LevelImage != null  && rp.Levels[level].LevelImage.Length>0)
                return rp.Levels[level].LevelImage;

			if (!rp.IsMenu())
			{
				if (rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length>0 && leaf.Level == 0)
					return rp.RootNodeImageUrl;

				if (rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length>0)
				{
					// ShowExpand lets a node with no child leaves still take the parent image.
					Node node = leaf as Node;
					if (leaf.HasLeafs || node.ShowExpand == true)
						return rp.ParentNodeImageUrl;
				}

				if (rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length>0 && leaf.HasLeafs==false)
					return rp.LeafNodeImageUrl;
			}


			if (rp.DefaultImage != null && rp.DefaultImage.Length>0)
				return rp.DefaultImage;

			return null;
		}

		internal string resolveImage(string image)
		{
			if (image == null || image.Length==0)
				return "";
			
			string imageDir = null;

			if (rp.IsMenu())
				imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory( this.rp.ImageDirectory, (System.Web.UI.Control)this.rp.webMenu );
			else
				imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory( this.rp.ImageDirectory, (System.Web.UI.Control)this.rp.webTree );
			
			// When neither control is set, a "~" path is not resolved and falls through to the
			// final return unchanged.
			if (image.IndexOf("~") != -1)
			{
				if (rp.IsMenu() && this.rp.webMenu != null )
					return this.rp.webMenu.Page.ResolveUrl(image);
				else if (this.rp.webTree != null )
					return this.rp.webTree.Page.ResolveUrl(image);
			}
				// add img dir if not embedded in URL
				//
			else if (imageDir != null && imageDir.Length>0 && image != null && image.Length>0)
			{
				if (image.StartsWith("."))
					return image;

				if (image.StartsWith("/"))
					return image;

				if (image.IndexOf("//")>-1)
					return image;

				if (image.IndexOf(imageDir)>-1)
					return image;

				return (imageDir + image);
			}
			return image;
		}

		/// <summary>
		/// A null leaf means the top-level island: it uses the class of level 0, otherwise the
		/// control-wide island class. For a real leaf, the leaf's own IslandClass wins. After that
		/// comes the class of the next level down, because the island holds the leaf's children;
		/// for example, a leaf at level 1 reads Levels[2]. The control-wide class comes last. A
		/// value of "None" counts as unset.
		/// </summary>
		internal string writeLevelIslandClass(Leaf leaf)
		{
			string rs = "";
			// return level island class or mainIslandClass
			if (leaf == null)
			{
				if (rp.Levels[0].LevelIslandClass != null && rp.Levels[0].LevelIslandClass.Length>0 && rp.Levels[0].LevelIslandClass != "None")
				{
					string icl = rp.Levels[0].LevelIslandClass;
					rs += " class='" + icl + "' ";
				}
				else if (rp.IsMenu())
				{
					if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length>0)
						rs += "class='" + rp.MenuProps.IslandClass + "' ";
				}
				else
				{
					if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length>0)
						rs += "class='" + rp.TreeProps.IslandClass + "' ";
				}
				return rs;
			}

			// a node may have its own island style
			if (leaf.IslandClass != null && leaf.IslandClass.Length > 0 && leaf.IslandClass != "None")
			{
				rs += " class='" + leaf.IslandClass + "' ";
				return rs;
			}

			// check for level island class
			int level = leaf.Level;
			if (rp.Levels[level+1].LevelIslandClass != null && rp.Levels[level+1].LevelIslandClass.Length>0 && rp.Levels[level+1].LevelIslandClass != "None")
			{
				string icl = rp.Levels[level+1].LevelIslandClass;
				rs += " class='" + icl + "' ";
			} 
			else if (rp.IsMenu())
			{
				if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length>0)
					rs += "class='" + rp.MenuProps.IslandClass + "' ";
			}
			else
			{
				if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length>0)
					rs += "class='" + rp.TreeProps.IslandClass + "' ";
			}
			return rs;
		}

		/// <summary>
		/// Writes a HiliteClass attribute through w, taking the leaf's own class first and then its
		/// level's class. A null from Levels.item counts as no level class, and nothing is written
		/// when neither is set.
		/// </summary>
		internal void writeHiliteClass(Leaf leaf)
		{
			string hiliteClass = null;

			// first check leaf for HiliteClass
			if (leaf.HiliteClass != null && leaf.HiliteClass.Length>0)
			{
				hiliteClass = leaf.HiliteClass;
			}
			else 
			{
				// otherwise check for level hilite class
				int level = leaf.Level;
				Level _level = rp.Levels.item(level);

				if (_level != null && _level.LevelHiliteClass != null && 
					_level.LevelHiliteClass.Length > 0)
				{
					hiliteClass = _level.LevelHiliteClass;
				}
			}

			if (hiliteClass != null)
				w(" HiliteClass='" + hiliteClass + "'");
		}

		/// <summary>
		/// Follows the same precedence as writeHiliteClass, but for the HoverClass attribute.
		/// </summary>
		internal void writeHoverClass(Leaf leaf)
		{
			string hoverClass = null;

			// first check leaf for HoverClass
			if (leaf.HoverClass != null && leaf.HoverClass.Length>0)
			{
				hoverClass = leaf.HoverClass;
			}
			else 
			{
				// otherwise check for level hover class
				int level = leaf.Level;
				Level _level = rp.Levels.item(level);

				if (_level != null && _level.LevelHoverClass != null && 
					_level.LevelHoverClass.Length > 0)
				{
					hoverClass = _level.LevelHoverClass;
				}
			}

			if (hoverClass != null)
				w(" HoverClass='" + hoverClass + "'");
		}

        /// <summary>
        /// Because both quote characters are escaped, the result can go inside either single- or
        /// double-quoted attributes.
        /// </summary>
        protected string GetAttributeText(string unescapedStr)
        {
            // "&" is replaced first so that the entities added by the later replacements are not
            // escaped again. For example, a&b' becomes a&#38;b&#39;. A null input gives an empty
            // string.
            string appropriateString = unescapedStr == null ? string.Empty : unescapedStr
                .Replace("&", "&#38;")
                .Replace("\"", "&#34;")
                .Replace("'", "&#39;")
                .Replace("<", "&#60;")
                .Replace(">", "&#62;");

            return appropriateString;
        } 

		/// <summary>
		/// A custom CollapseImage goes through resolveImage; otherwise the
		/// UltraWebTree.TreeCollapseImage value is used as it is. The img is tagged imgType='exp',
		/// the same tag the expand image uses. A 5px spacer follows, written as an img when the
		/// client flag IsIE5_Plus is set and as a span with a non-breaking space otherwise.
		/// </summary>
		internal  string writeCollapseImage ()
		{
			StringBuilder sb = new StringBuilder(64);

            string image = this.rp.CollapseImage;
			sb.Append("<img ");
						
			sb.Append("src='");
            if ( null != image && image.Length > 0 )
                sb.Append(resolveImage(image));
            else
                sb.Append(UltraWebTree.TreeCollapseImage);

			sb.Append("' ");
            // Section 508 compliance
            // 
            this.WriteCollapseImageAlt( sb );

			sb.Append("imgType='exp' />");

            if (rp.Client != null && rp.Client.IsIE5_Plus)
                sb.Append("<img style=\"width:5px;\">");
            else
                sb.Append("<span style=\"width:5px;\">&nbsp;</span>");
			
			return(sb.ToString());
		}

        /// <summary>
        /// Writes the alt attribute for the CollapseImage
        /// </summary>
        /// <param name="s">The builder the alt attribute is appended to</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected void WriteCollapseImageAlt( StringBuilder s )
        {
            s.Append( _altText );
        }

		/// <summary>
		/// Mirrors writeCollapseImage with ExpandImage and UltraWebTree.TreeExpandImage; only the
		/// spacer's quote style differs.
		/// </summary>
		internal  string writeExpandImage ()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(64);
						
            string image = this.rp.ExpandImage;
			sb.Append("<img ");
						
			sb.Append("src='");
            if ( null != image && image.Length > 0 )
                sb.Append(resolveImage(image));
            else
                sb.Append(UltraWebTree.TreeExpandImage);

			sb.Append("' ");
			// Section 508 compliance
			//
			this.WriteExpandImageAlt( sb );

			sb.Append("imgType='exp' />");

            if (rp.Client != null && rp.Client.IsIE5_Plus)
                sb.Append("<img style='width:5px;'>");
            else
                sb.Append("<span style='width:5px;'>&nbsp;</span>");
			 
			return(sb.ToString());
		}

		/// <summary>
		/// Writes the alt attribute for the ExpandImage
		/// </summary>
		/// <param name="s">The builder the alt attribute is appended to</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void WriteExpandImageAlt( StringBuilder s )
		{
			s.Append( _altText );
		}

		/// <summary>
		/// Builds the id from levelCounters[0] through levelCounters[_level], each preceded by "_";
		/// for example, _level 2 with counters 0, 3 and 1 gives "_0_3_1".
		/// </summary>
		internal string IDFromNode(Leaf node)
		{
			string id = "";
			for (int i=0;i<=_level;i++)
			{
				id += "_";
				id += levelCounters[i].ToString();
			}
			return id;
		}

		/// <summary>
		/// The depth used for the level lookup is the _level field, not leaf.Level. A value other
		/// than True or False falls through to the next source. For example, a node with no setting
		/// at a level whose LevelCheckBoxes is False gets no checkbox even when rp.CheckBoxes is
		/// true. A null level is skipped.
		/// </summary>
		public bool HasCheckBox(Leaf leaf)
		{
            // The node's own setting wins over its level's, which wins over the control's.
            //
			bool ret = false;
			if ( leaf.CheckBox == CheckBoxes.True )
				ret = true;
			else if ( leaf.CheckBox == CheckBoxes.False )
				ret = false;
            else if ( !rp.Levels[_level].IsNull( ) && rp.Levels[ _level ].LevelCheckBoxes == CheckBoxes.True )
                ret = true;
            else if (  !rp.Levels[_level].IsNull( ) && rp.Levels[ _level ].LevelCheckBoxes == CheckBoxes.False )
                ret = false;
            else if ( rp.CheckBoxes ) //check for group level
                ret = true;
			return ret;
		}

        /// <summary>
        /// A null style counts as unfilled, so callers need no separate null check.
        /// </summary>
        internal bool IsFilledStyle(Infragistics.WebUI.Shared.Style style)
        {
            return style != null && !style.IsEmpty();
        }

        /// <summary>
        /// Returns inline style text for one leaf, with an empty line separator, or "" when nothing
        /// matches. A disabled leaf always gets the disabled style. Otherwise the leaf's own
        /// CssClass is looked up in rp.Styles, or else the first filled category style is written,
        /// followed by level-class and default fallbacks. `leaf is Node` chooses between the tree
        /// and menu rules.
        /// </summary>
        internal string writeDesignTimeCssClassStyles(Leaf leaf)
        {
            string imgDir = null;
            if (leaf is Node)
                imgDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, (System.Web.UI.Control)rp.webTree);
            else
                imgDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, (System.Web.UI.Control)rp.webMenu);

            string cssStyle = null;

            if (leaf.Enabled == false)
            {
                if (leaf is Node)
                    return writeStyles(rp.TreeProps.DisabledStyle, "", imgDir);
                else
                    return writeStyles(rp.MenuProps.DisabledStyle, "", imgDir);
            }

            // "None" counts as no class, so the category fallbacks below are used instead.
            if (leaf.CssClass != null && leaf.CssClass.Length>0 && leaf.CssClass != "None")
            {
                cssStyle = leaf.CssClass;
            }
            else
            {
                if (leaf is Node)
                {
                    // are we a root,parent,leaf node and do not have a cssclass? check this
                    if (leaf.Level == 0 && rp.TreeProps.RootNodeClass != null && IsFilledStyle(rp.TreeProps.RootNodeStyle))
                        return writeStyles(rp.TreeProps.RootNodeStyle, "", imgDir);
                    else if (leaf.HasLeafs == true && rp.TreeProps.ParentNodeClass != null && IsFilledStyle(rp.TreeProps.ParentNodeStyle))
                        return writeStyles(rp.TreeProps.ParentNodeStyle, "", imgDir);
                    else if (leaf.HasLeafs == false && rp.TreeProps.LeafNodeClass != null && IsFilledStyle(rp.TreeProps.LeafNodeStyle))
                        return writeStyles(rp.TreeProps.LeafNodeStyle, "", imgDir);
                    else if (rp.TreeProps.NodeClass != null && IsFilledStyle(rp.TreeProps.NodeStyle))
                        return writeStyles(rp.TreeProps.NodeStyle, "", imgDir);

                    // check level style
                    int level = leaf.Level;
                    if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length>0 && rp.Levels[level].LevelClass != "None")
                    {
                        string sname = rp.Levels[level].LevelClass;

                        // A class name missing from rp.Styles leaves cssStyle null, so the final
                        // lookup is skipped and "" is returned.
                        Infragistics.WebUI.Shared.Style style = rp.Styles.Lookup( sname );
                        if ( null != style)
                            return writeStyles( style, "", imgDir ) ;
                    }
                }
                else
                {
                    int level = leaf.Level;

                    // are we a top_level_parent or top_level_leaf or itemclass?check this
                    if (leaf.Level == 0)
                    {
                        // root level 
                        if (leaf.HasLeafs == true)
                        {
                            // At the top level, the top-level parent or leaf style wins, and the
                            // general parent or leaf style is the fallback.
                            if (rp.MenuProps.TopLevelParentItemClass != null && IsFilledStyle(rp.MenuProps.TopLevelParentItemStyle))
                                return writeStyles(rp.MenuProps.TopLevelParentItemStyle, "", imgDir);
                            else if (rp.MenuProps.ParentItemClass != null && IsFilledStyle(rp.MenuProps.ParentItemStyle))
                                return writeStyles(rp.MenuProps.ParentItemStyle, "", imgDir);
                        }
                        else
                        {
                            if (rp.MenuProps.TopLevelLeafItemClass != null && IsFilledStyle(rp.MenuProps.TopLevelLeafItemStyle))
                                return writeStyles(rp.MenuProps.TopLevelLeafItemStyle, "", imgDir);
                            else if (rp.MenuProps.LeafItemClass != null && IsFilledStyle(rp.MenuProps.LeafItemStyle))
                                return writeStyles(rp.MenuProps.LeafItemStyle, "", imgDir);
                        }
                    }
                    else
                    {
                        if (leaf.HasLeafs == true && rp.MenuProps.ParentItemClass != null && IsFilledStyle(rp.MenuProps.ParentItemStyle))
                            return writeStyles(rp.MenuProps.ParentItemStyle, "", imgDir);
                        else if (leaf.HasLeafs == false && rp.MenuProps.LeafItemClass != null && IsFilledStyle(rp.MenuProps.LeafItemStyle))
                            return writeStyles(rp.MenuProps.LeafItemStyle, "", imgDir);
                    }

                    //now get level stuff
                    if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length>0 && rp.Levels[level].LevelClass != "None")
                    {
                        string sname = rp.Levels[level].LevelClass;
                        cssStyle = sname;
                    }
                    else
                    {
                        // A non-null ItemClass returns the item style directly, ahead of
                        // DefaultItemClass, which is used only when no item class name exists.
                        if (rp.MenuProps.ItemClass != null)
                            return writeStyles(rp.MenuProps.ItemStyle, "", imgDir);
                        else if(rp.DefaultItemClass != null && rp.DefaultItemClass.Length>0 && rp.DefaultItemClass != "None")
                            cssStyle = rp.DefaultItemClass;
                    }
                }
            }

            // write CssClass for all cases	
            if (cssStyle != null)
            {
                // The shared final step turns whichever class name was chosen into style text
                // through rp.Styles.
                Infragistics.WebUI.Shared.Style style = rp.Styles.Lookup( cssStyle );
                if ( null != style)
                    return writeStyles( style, "", imgDir ) ;
            }

            return "";
        }
	}
}
