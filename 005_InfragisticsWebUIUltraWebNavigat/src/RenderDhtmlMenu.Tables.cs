namespace Infragistics.WebUI.UltraWebNavigator {
	using System;

	/// <summary>
	/// The tables RenderNodes draws: the top menu, each sub menu island, and the walk that
	/// draws the islands of every item with visible children. levelCounters[_level] counts the
	/// items of the current depth, so IDFromNode gives each item the id GetIdString gives it.
	/// </summary>
	internal partial class RenderDhtmlMenu
	{
		private bool IsVertical {
			get { return rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu; }
		}

		private void WriteTableStart(string id, Leaf parent, bool topLevel, bool hidden) {
			int spacing = topLevel ? rp.ItemSpacingTop : rp.ItemSpacingSubMenus;
			int padding = topLevel ? rp.ItemPaddingTop : rp.ItemPaddingSubMenus;
			iw("<table id='" + rp.Name + id + "' cellspacing='" + spacing + "' cellpadding='" + padding + "' ");
			if (hidden)
				w("style='display:none;position:absolute;' ");
			else if (topLevel)
				w(RenderDhtmlTree.ControlStyleAttribute(this, rp, rp.webMenu));
			if (topLevel && rp.CssClass.Length > 0)
				w(" class='" + rp.CssClass + "'");
			else
				w(" " + this.writeLevelIslandClass(parent));
			w(" onselectstart=\"javascript:igmenu_selectStart();\"");
			w(" onmouseover=\"javascript:igmenu_mouseover(this, event);\"");
			w(" onmouseout=\"javascript:igmenu_mouseout(this, event);\"");
			w(" onmousedown=\"javascript:igmenu_mousedown(this, event);\"");
			w(" onmouseup=\"javascript:igmenu_mouseup(this, event);\"");
			wl(">");
		}

		/// <summary>
		/// The top menu: one cell per item for a horizontal menu, one row per item otherwise,
		/// followed by the hidden field that carries the check state.
		/// </summary>
		protected void RenderTopTable(Items items, string id) {
			WriteTableStart(id, null, true, false);
			if (!IsVertical)
				iw("<tr>");
			for (int i = 0; i < items.Count; i++) {
				Item item = items[i];
				levelCounters[_level]++;
				if (item.Separator)
					RenderSeparator(item, true);
				else
					RenderTopHorizontalItem(item);
			}
			if (!IsVertical)
				wl("</tr>");
			iw("</table>");
			wl();
			WriteHiddenDataField();
		}

		/// <summary>
		/// One island: a hidden, absolutely placed table of the items, one row each. The popup
		/// menu draws its top items this way too.
		/// </summary>
		protected void RenderTable(Items items, string id, bool topLevel) {
			levelCounters[_level] = 0;
			WriteTableStart(id, items.OwnerLeaf, topLevel, true);
			for (int i = 0; i < items.Count; i++) {
				Item item = items[i];
				levelCounters[_level]++;
				if (item.Separator)
					RenderSeparator(item, false);
				else
					RenderItem(item);
			}
			iw("</table>");
			wl();
			if (topLevel)
				WriteHiddenDataField();
		}

		/// <summary>
		/// Draws the island of each item that has visible children, then the islands below it.
		/// </summary>
		protected void TraverseLevel(Items items) {
			for (int i = 0; i < items.Count; i++) {
				Item item = items[i];
				levelCounters[_level]++;
				if (item.Hidden || !item.HasVisibleChildren())
					continue;
				string id = this.IDFromNode(item) + "M";
				_level++;
				RenderTable(item.Items, id, false);
				levelCounters[_level] = 0;
				TraverseLevel(item.Items);
				_level--;
			}
		}
	}
}
