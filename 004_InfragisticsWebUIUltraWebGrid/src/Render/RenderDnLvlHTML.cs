using System;
using System.Collections;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Renderer for down-level browsers (no client script): the grid as plain HTML tables, a
	/// header row per band, one table row per visible row with its cells' texts (links where a
	/// cell has a target URL), child rows in a nested table below their row, and the pager.
	/// </summary>
	internal class RenderDnLvlHTML : GridRendererBase
	{
		public RenderDnLvlHTML(UltraGridLayout lo) : base(lo) { }

		public override void VisitObjects(HtmlTextWriter output)
		{
			// Without a layout, nothing is written.
			if (this.lo == null)
				return;
			// Assigned here as well, so a direct call without Render still has a writer.
			this.o = output;
			if (this.ShouldEmitNoDataMessage(this.lo.Bands))
			{
				this.EmitNoDataMessage(this.lo.NoDataMessage);
				return;
			}
			// With Section 508 compliance an empty summary is added. The frame style goes into the
			// style attribute with no separator between declarations.
			this.w("<table id=\"" + this.lo.Name + "_main\" cellspacing=\"0\" cellpadding=\"0\"" + (this.lo.Section508Compliant ? " summary=\"\"" : ""));
			this.w(" style=\"" + this.writeStyles(this.lo.FrameStyle, "") + "\">");
			string caption = this.lo.Grid == null ? null : this.lo.Grid.Caption;
			if (caption != null && caption.Length > 0)
				this.siwl("<caption>" + HttpUtility.HtmlEncode(caption) + "</caption>");
			this.siwl("<tr><td>");
			this.indent();
			this.RenderRows(this.lo.Rows);
			this.outdent();
			this.siwl("</td></tr>");
			if (this.lo.Pager.AllowPaging)
			{
				this.siwl("<tr><td>");
				this.lo.Pager.RenderPagerDnLvl(this, this.lo);
				this.siwl("</td></tr>");
			}
			this.siwl("</table>");
		}

		private void RenderRows(RowsCollection rows)
		{
			UltraGridBand band = rows.Band;
			if (band == null)
				return;
			// RenderRows sets the current band for each nested band, and the caller restores it
			// afterwards.
			this.currentBand = band;
			this.siw("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\" width=\"100%\"" + (this.lo.Section508Compliant ? " summary=\"\"" : "") + ">");
			this.indent();
			if (band.ColHeadersVisible != ShowMarginInfo.No)
			{
				this.siw("<tr style=\"" + this.writeStyles(band.HasHeaderStyle ? band.HeaderStyle : this.lo.HeaderStyleDefault, "") + "\">");
				foreach (UltraGridColumn c in band.Columns)
					if (!c.Hidden)
						this.w("<th>" + HttpUtility.HtmlEncode(c.Header.Caption == null ? "" : c.Header.Caption) + "</th>");
				this.swl("</tr>");
			}
			// The number of visible columns is used as the colspan of group-by rows and child
			// tables. Math.Max keeps it at least 1 even when every column is hidden.
			int visible = 0;
			foreach (UltraGridColumn c in band.Columns)
				if (!c.Hidden)
					visible++;
			foreach (UltraGridRow row in rows)
			{
				if (row.Hidden)
					continue;
				// Alternate rows use the band's alternate style only if the band has one.
				// Otherwise they fall back to the band's row style, then to the layout default.
				GridItemStyle style = row.IsAlternate() && band.HasRowAlternateStyle ? band.RowAlternateStyle
					: band.HasRowStyle ? band.RowStyle : this.lo.RowStyleDefault;
				this.siw("<tr style=\"" + this.writeStyles(style, "") + "\">");
				GroupByRow group = row as GroupByRow;
				if (group != null)
					this.w("<td colspan=\"" + Math.Max(visible, 1) + "\">" + HttpUtility.HtmlEncode(group.Text) + "</td>");
				else
					foreach (UltraGridColumn c in band.Columns)
						if (!c.Hidden)
							this.RenderCell(row.Cells[c.Index]);
				this.swl("</tr>");
				// Group-by rows always show their children; other rows show them only when
				// expanded.
				if (row.HasChildRows && (row.Expanded || group != null))
				{
					this.siw("<tr><td colspan=\"" + Math.Max(visible, 1) + "\" style=\"padding-left:20px\">");
					this.indent();
					this.RenderRows(row.Rows);
					this.outdent();
					this.siw("</td></tr>");
					// Puts back this level's band, which the nested call changed.
					this.currentBand = band;
				}
			}
			this.outdent();
			this.siwl("</table>");
		}

		private void RenderCell(UltraGridCell cell)
		{
			if (cell == null)
			{
				this.w("<td>&nbsp;</td>");
				return;
			}
			this.w("<td");
			if (cell.HasStyle)
				this.w(" style=\"" + this.writeStyles(cell.Style, "") + "\"");
			if (cell.Title != null && cell.Title.Length > 0)
				this.w(" title=\"" + HttpUtility.HtmlAttributeEncode(cell.Title) + "\"");
			this.w(">");
			string text = cell.Text;
			// Empty text is written as "&nbsp;" so the cell still renders. Other text is
			// HTML-encoded, and the link target is attribute-encoded.
			string html = text == null || text.Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(text);
			if (cell.TargetURL != null && cell.TargetURL.Length > 0)
				this.w("<a href=\"" + HttpUtility.HtmlAttributeEncode(cell.TargetURL) + "\">" + html + "</a>");
			else
				this.w(html);
			this.w("</td>");
		}
	}

	/// <summary>Walks the cells whose changed values the page validators rejected, each once.</summary>
	public class InvalidCellsEnumerator : IEnumerator
	{
		private ArrayList cells = new ArrayList();
		private int position = -1;

		public InvalidCellsEnumerator(UltraWebGrid grid)
		{
			// A cell can occur in several rejected pairs, so it is kept only once, in first-seen
			// order.
			foreach (ChangedCellPair p in grid.invalidChangedCellPairs)
				if (!this.cells.Contains(p.Cell))
					this.cells.Add(p.Cell);
		}

		/// <summary>
		/// Gives null before the first MoveNext and after the end.
		/// </summary>
		public UltraGridCell Current { get { return this.position >= 0 && this.position < this.cells.Count ? (UltraGridCell)this.cells[this.position] : null; } }

		object IEnumerator.Current { get { return this.Current; } }

		public bool MoveNext()
		{
			// The position never goes past Count, so MoveNext keeps returning false after the end.
			if (this.position < this.cells.Count)
				this.position++;
			return this.position < this.cells.Count;
		}

		public void Reset() { this.position = -1; }
	}
}
