namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Text;
	using System.Web.UI;

	/// <summary>
	/// The tree's up-level renderer: every node as a div (expand icon, check box, image, text),
	/// children in an island div that is hidden while the node is collapsed, and the client
	/// state, settings and event handlers handed to the tree script.
	/// </summary>
	internal class RenderDhtmlTree : TreeRendererBase
	{
		public RenderDhtmlTree(RenderProps props) : base(props)
		{
			if (rp.CompactRendering)
			{
				newLine = " ";
				inchar = "";
			}
		}

		public override string RenderGeneralJavaScript()
		{
			return " " + newLine;
		}

		/// <summary>
		/// The tree's settings and event handlers as script arrays, then the call that starts
		/// the tree, e.g. igtree_init('Tree1');
		/// </summary>
		public override string RenderSpecificJavaScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("var igtree_").Append(rp.Name).Append("_Props=[\"").Append(rp.UniqueID).Append("\",");
			sb.Append(Flag(rp.Expandable)).Append(Flag(rp.Selectable)).Append(Flag(rp.Editable));
			sb.Append(Flag(rp.SingleBranchExpand)).Append(Flag(rp.ExpandOnClick)).Append(Flag(rp.TreeProps.AllowDrag)).Append(Flag(rp.TreeProps.AllowDrop));
			sb.Append("\"").Append(rp.TreeProps.SelectedNodeClass).Append("\",\"").Append(rp.TreeProps.HoverNodeClass).Append("\",");
			sb.Append("\"").Append(resolveImage(rp.ExpandImage)).Append("\",\"").Append(resolveImage(rp.CollapseImage)).Append("\",");
			sb.Append((int)rp.LoadOnDemand).Append(",\"").Append(Quote(rp.LoadOnDemandPrompt)).Append("\",");
			sb.Append(rp.ScrollTop).Append(",\"").Append(rp.scrollNode == null ? "" : rp.Name + rp.scrollNode.GetIdString()).Append("\"];\r\n");
			TreeClientSideEvents e = rp.TreeClientSideEvents;
			sb.Append("var igtree_").Append(rp.Name).Append("_Events=[");
			sb.Append(Event(e.InitializeTree, false)).Append(Event(e.NodeClick, rp.FireNodeClickedEvent));
			sb.Append(Event(e.NodeExpand, rp.FireNodeExpandedEvent)).Append(Event(e.NodeCollapse, rp.FireNodeCollapsedEvent));
			sb.Append(Event(e.AfterNodeSelectionChange, rp.FireNodeSelectionChangedEvent)).Append(Event(e.NodeChecked, rp.FireNodeCheckedEvent));
			sb.Append(Event(e.AfterNodeUpdate, rp.FireNodeChangedEvent)).Append(Event(e.Drop, rp.FireNodeDroppedEvent));
			sb.Append(Event(e.DemandLoad, rp.FireDemandLoadEvent)).Append("[\"\",0]];\r\n");
			sb.Append("var igtree_").Append(rp.Name).Append("_State=[").Append(WriteClientState()).Append("\r\n");
			sb.Append("igtree_init('").Append(rp.Name).Append("');");
			return sb.ToString();
		}

		/// <summary>
		/// The style attribute of the control's outer element: the control's own style, and its
		/// position when it was placed absolutely.
		/// </summary>
		internal static string ControlStyleAttribute(NavRendererBase r, RenderProps rp, System.Web.UI.Control owner)
		{
			string s = r.writeStyles(rp.Style, "", Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, owner));
			if (rp.Position != null && rp.Position.Length > 0)
				s += "position:" + rp.Position + ";";
			if (rp.Left != null && rp.Left.Length > 0)
				s += "left:" + rp.Left + ";";
			if (rp.Top != null && rp.Top.Length > 0)
				s += "top:" + rp.Top + ";";
			return s.Length > 0 ? " style=\"" + s.Replace("\"", "'") + "\"" : "";
		}

		/// <summary>
		/// The node's text; the selected node's text carries the selected class.
		/// </summary>
		internal static string TextSpan(RenderProps rp, Node node, string text)
		{
			bool selected = rp.Selectable && node == rp.SelectedNode && rp.TreeProps.SelectedNodeClass != null;
			return "<span igtxt=\"1\"" + (selected ? " class=\"" + rp.TreeProps.SelectedNodeClass + "\"" : "") + ">" + text + "</span>";
		}

		private static string Flag(bool b)
		{
			return b ? "1," : "0,";
		}

		private static string Quote(string s)
		{
			return s == null ? "" : s.Replace("\\", "\\\\").Replace("\"", "\\\"");
		}

		private static string Event(string handler, bool postBack)
		{
			return "[\"" + Quote(handler) + "\"," + (postBack ? "1" : "0") + "],";
		}

		public override void RenderNodes()
		{
			w(RenderStyleClasses());
			for (int i = 0; i < levelCounters.Length; i++)
				levelCounters[i] = 0;
			_level = 0;
			iw("<div id=\"" + rp.Name + "_div\" " + writeLevelIslandClass(null));
			w(ControlStyleAttribute(this, rp, rp.webTree));
			wl(">");
			RenderLevel(rp.Nodes);
			iw("</div>");
			wl();
			WriteHiddenDataField();
			if (!rp.DesignMode && rp.webTree != null)
			{
				StringBuilder script = new StringBuilder(RenderSpecificJavaScript());
				string block = Infragistics.WebUI.Shared.Util.ClientScript.RegisterScriptBlock(rp.webTree, typeof(UltraWebTree), "_" + rp.UniqueID + "_init", script, true, 0);
				if (block.Length > 0)
					o.Write(block);
			}
		}

		/// <summary>
		/// Renders the children of a node on their own (for a smart callback): the counters of
		/// the depths above are taken from the node's id, e.g. "_2_1".
		/// </summary>
		internal void RenderChildren(Node node, int level, string displayChain, HtmlTextWriter output)
		{
			o = output;
			string[] parts = displayChain.Split('_');
			int depth = 0;
			for (int i = 1; i < parts.Length && depth < levelCounters.Length; i++)
			{
				int n;
				if (int.TryParse(parts[i], out n))
					levelCounters[depth++] = n;
			}
			_level = level + 1;
			RenderLevel(node.Nodes);
		}

		/// <summary>
		/// Renders the nodes of one depth, counting each (hidden ones too) so ids follow
		/// GetIdString.
		/// </summary>
		protected void RenderLevel(Nodes nodes)
		{
			levelCounters[_level] = 0;
			for (int i = 0; i < nodes.Count; i++)
			{
				levelCounters[_level]++;
				RenderNode(nodes[i]);
			}
		}

		/// <summary>
		/// True when the node gets an expand icon: it has children or is set to show one.
		/// </summary>
		protected bool IsExpandable(Node node)
		{
			return node.HasLeafs || node.ShowExpand;
		}

		public override void RenderNode(Node node)
		{
			if (node.Hidden)
				return;
			iw("<div id=\"" + rp.Name + IDFromNode(node) + "\"");
			writeCssClass(node);
			string margin = writeMargin(_level == 0 ? 0 : 1);
			if (margin.Length > 0)
				w(" style=\"" + margin + "\"");
			if (node.Tag is string || node.Tag is int)
				w(" igtag=\"" + GetAttributeText(node.Tag.ToString()) + "\"");
			if (rp.DataKeyOnClient && node.DataKey != null)
				w(" igDataKey=\"" + GetAttributeText(node.DataKey.ToString()) + "\"");
			if (!node.Enabled)
				w(" igDisabled=\"1\"");
			if (node.ToolTip != null && node.ToolTip.Length > 0)
				w(" title=\"" + GetAttributeText(node.ToolTip) + "\"");
			WriteTreeNodeLink(node);
			w(">");
			if (rp.ExpandImagesVisible && IsExpandable(node))
				w(node.Expanded ? writeCollapseImage() : writeExpandImage());
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, _level));
			w(TextSpan(rp, node, WriteNodeText(node)));
			wl("</div>");
			UpdateState(node);
			if (node.HasLeafs)
			{
				iw("<div " + writeLevelIslandClass(node) + (node.Expanded ? "" : " style=\"display:none\"") + ">");
				wl();
				_level++;
				RenderLevel(node.Nodes);
				_level--;
				iw("</div>");
				wl();
			}
		}
	}
}
