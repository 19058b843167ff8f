namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	/// <summary>
	/// The menu for browsers without the menu script: every item as a link that posts back
	/// ":MenuClick" (or ":Check"/":Uncheck" for check items), sub menus as nested, always
	/// visible lists.
	/// </summary>
	internal class RenderDownLevelMenu : MenuRendererBase
	{
		public RenderDownLevelMenu(RenderProps props) : base(props) {}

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
			// Counters are cleared on every render so positions from an earlier render do not
			// carry over.
			for (int i = 0; i < levelCounters.Length; i++)
				levelCounters[i] = 0;
			_level = 0;
			RenderLevel(rp.Items);
		}

		private void RenderLevel(Items items)
		{
			// The counter for this level restarts for each list, so positions are counted within
			// one list.
			levelCounters[_level] = 0;
			iw("<ul id=\"" + rp.Name + "_" + _level + "\" " + writeLevelIslandClass(items.OwnerLeaf) + (_level == 0 ? RenderDhtmlTree.ControlStyleAttribute(this, rp, rp.webMenu) : "") + ">");
			wl();
			for (int i = 0; i < items.Count; i++)
			{
				// Counted before the hidden check, so hidden items still take a position.
				levelCounters[_level]++;
				Item item = items[i];
				if (item.Hidden)
					continue;
				iw("<li");
				writeCssClass(item);
				w(">");
				if (item.Separator)
					w("<hr />");
				else if (!item.Enabled)
					w(WriteNodeText(item));
				else if (item.TargetUrl != null && item.TargetUrl.Length > 0)
					w("<a href=\"" + GetAttributeText(item.TargetUrl.IndexOf("~") != -1 && rp.webMenu != null && rp.webMenu.Page != null ? rp.webMenu.Page.ResolveUrl(item.TargetUrl) : item.TargetUrl) + "\">" + WriteNodeText(item) + "</a>");
				else
				{
					// The posted event names the state being set: a checked item posts Uncheck, an
					// unchecked one Check.
					string evt = HasCheckBox(item) ? (item.Checked ? "Uncheck" : "Check") : "MenuClick";
					w("<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','" + item.GetIdString() + ":" + evt + "');\">" + (HasCheckBox(item) && item.Checked ? "&#10003; " : "") + WriteNodeText(item) + "</a>");
				}
				if (item.HasLeafs)
				{
					wl();
					// levelCounters must be longer than the deepest level reached; _level is
					// restored after each sub list.
					_level++;
					RenderLevel(item.Items);
					_level--;
				}
				wl("</li>");
			}
			iw("</ul>");
			wl();
		}
	}
}
