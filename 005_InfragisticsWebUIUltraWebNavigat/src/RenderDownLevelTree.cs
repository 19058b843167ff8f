namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	/// <summary>
	/// The tree for browsers without the tree script: plain markup in which each expand icon
	/// and node text posts back (":Expand", ":Collapse", ":Clicked"), and only the children of
	/// expanded nodes are written.
	/// </summary>
	internal class RenderDownLevelTree : TreeRendererBase
	{
		public RenderDownLevelTree(RenderProps props) : base(props) {}

		public override string RenderGeneralJavaScript()
		{
			return " ";
		}

		public override string RenderSpecificJavaScript()
		{
			return null;
		}

		public override void RenderNodes()
		{
			w(RenderStyleClasses());
			for (int i = 0; i < levelCounters.Length; i++)
				levelCounters[i] = 0;
			_level = 0;
			iw("<div id=\"" + rp.Name + "_div\" " + writeLevelIslandClass(null) + RenderDhtmlTree.ControlStyleAttribute(this, rp, rp.webTree) + ">");
			wl();
			RenderLevel(rp.Nodes);
			iw("</div>");
			wl();
		}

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
		/// The script link that posts the given event for the node.
		/// </summary>
		protected string PostBackLink(Node node, string eventName)
		{
			return "javascript:__doPostBack('" + rp.UniqueID + "','" + node.GetIdString() + ":" + eventName + "');";
		}

		/// <summary>
		/// The indent of a node at the current depth, written in its tag: a left margin.
		/// </summary>
		protected virtual string IndentAttribute()
		{
			string margin = writeMargin(_level);
			return margin.Length > 0 ? " style=\"" + margin + "\"" : "";
		}

		/// <summary>
		/// The indent written at the start of a node's content; none here.
		/// </summary>
		protected virtual string IndentText()
		{
			return "";
		}

		public override void RenderNode(Node node)
		{
			if (node.Hidden)
				return;
			iw("<div id=\"" + rp.Name + IDFromNode(node) + "\"");
			writeCssClass(node);
			w(IndentAttribute());
			w(">");
			w(IndentText());
			bool expandable = rp.Expandable && (node.HasLeafs || node.ShowExpand);
			if (expandable && rp.ExpandImagesVisible)
				w("<a href=\"" + PostBackLink(node, node.Expanded ? "Collapse" : "Expand") + "\">" + (node.Expanded ? writeCollapseImage() : writeExpandImage()) + "</a>");
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, _level));
			if (node.Enabled && node.TargetUrl == null)
				w("<a href=\"" + PostBackLink(node, "Clicked") + "\">" + RenderDhtmlTree.TextSpan(rp, node, GetAttributeText(node.Text)) + "</a>");
			else
				w(RenderDhtmlTree.TextSpan(rp, node, WriteNodeText(node)));
			wl("</div>");
			if (node.HasLeafs && (node.Expanded || !rp.Expandable))
			{
				_level++;
				RenderLevel(node.Nodes);
				_level--;
			}
		}
	}
}
