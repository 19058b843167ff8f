using System;
using System.Text;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the grid's renderers: holds the layout and the output writer, the writer helpers the
	/// renderers, headers and the pager call, and the rendering steps the concrete renderers override.
	/// </summary>
	internal abstract class GridRendererBase
	{
		/// <summary>
		/// The layout every helper reads from. The writer `o` is set only by Render or by
		/// VisitObjects itself, so the write helpers cannot be used before one of them has run.
		/// </summary>
		internal UltraGridLayout lo;
		internal HtmlTextWriter o;

		protected GridRendererBase(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		/// <summary>Writes the grid to the output: the steps run in VisitObjects.</summary>
		internal void Render(HtmlTextWriter output)
		{
			// VisitObjects and every write helper go through `o`, so it has to be assigned before
			// the steps run.
			this.o = output;
			this.VisitObjects(output);
		}

		/// <summary>Prepares the pass (current band, class names); the renderers call it from VisitObjects.</summary>
		protected virtual void PreBuildAll() { }

		// Hooks around a row and a cell's text that the renderers may fill in.
		internal virtual void RenderRowEvent(UltraGridRow row) { }
		internal virtual void RenderCellBeforeText(UltraGridCell cell) { }
		internal virtual void RenderCellAfterText(UltraGridCell cell) { }
		internal virtual void RenderColumnFooterBeforeText(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterAfterText(StringBuilder res, UltraGridColumn column) { }

		#region Writer helpers

		internal const string COMMA = ",";
		internal const string QUOTE = "\"";
		internal const string DASH = "-";
		internal const string SEMICOLON = ";";
		internal const string SPACE = " ";
		internal string newLine = "\r\n";
		internal string inchar = "\t";
		internal int level;

		/// <summary>The band being rendered.</summary>
		internal UltraGridBand currentBand;

		/// <summary>Whether the page includes the add-new script (some band allows adding rows).</summary>
		internal bool addNewIncl;

		/// <summary>Set when the renderer draws the grid for the designer.</summary>
		internal bool DesignTime;

		// Suffixes of the CSS class names generated for the grid's styles (prefixed by the grid's name).
		internal string itemClassStr = "rI";
		internal string altItemClassStr = "rA";
		internal string selectedItemClassStr = "rS";
		internal string headerClassStr = "hc";
		internal string selectedHeaderClassStr = "hs";
		internal string footerClassStr = "fc";
		internal string rowLabelClassStr = "rl";
		internal string expAreaClassStr = "ea";
		internal string groupByRowClassStr = "gr";
		internal string selectedGroupByRowClassStr = "gs";
		internal string editCellClassStr = "ec";
		internal string cellButtonClassStr = "cb";
		internal string fixedCellClassStr = "xc";
		internal string fixedHeaderClassStr = "xh";
		internal string fixedFooterClassStr = "xf";
		internal string valueListClassStr = "vl";
		internal string calcErrorClassStr = "ce";
		internal const string footerErrorClassStr = "fe";
		internal string selectedColumnItemClassStr = "cs";
		internal string selectedColumnHeaderClassStr = "ch";
		internal string groupByBoxBandLabelClassStr = "gl";
		internal string addNewBoxButtonClassStr = "ab";

		internal void indent() { this.level++; }
		/// <summary>
		/// Stops at zero, so an extra outdent cannot make a later indent write no indentation.
		/// </summary>
		internal void outdent() { if (this.level > 0) this.level--; }

		internal void w(string t) { this.o.Write(t); }
		/// <summary>
		/// A call with a single string binds to w(string) and writes braces as they are. With
		/// arguments the text is a format string, so literal braces must be doubled or
		/// string.Format throws.
		/// </summary>
		internal void w(string format, params object[] args) { this.o.Write(string.Format(format, args)); }
		internal void wf(string format, params object[] args) { this.o.Write(string.Format(format, args)); }
		internal void wl() { this.o.Write(this.newLine); }
		internal void wl(string t) { this.o.Write(t); this.o.Write(this.newLine); }

		/// <summary>Writes the current indentation.</summary>
		internal void wi()
		{
			for (int i = 0; i < this.level; i++)
				this.o.Write(this.inchar);
		}

		/// <summary>Indented write: a new line at the current indentation, then the text.</summary>
		internal void iw(string t) { this.wi(); this.o.Write(t); }
		/// <summary>
		/// Unlike iw, this ends the line right after the text.
		/// </summary>
		internal void iwl(string t) { this.wi(); this.wl(t); }

		/// <summary>Appends an indented line to a buffer.</summary>
		internal void iwl(StringBuilder sb, string t)
		{
			// Uses the same indentation level as the writer, so buffered and directly written
			// lines line up.
			for (int i = 0; i < this.level; i++)
				sb.Append(this.inchar);
			sb.Append(t);
			sb.Append(this.newLine);
		}

		/// <summary>Starts a new line at the current indentation and writes the text.</summary>
		internal void siw(string t) { this.wl(); this.iw(t); }
		/// <summary>
		/// Like siw, this does not end the line itself; the next siw, siwl or wl writes the line
		/// break.
		/// </summary>
		internal void siwl(string t) { this.wl(); this.iw(t); }
		internal void siwl(string format, params object[] args) { this.siwl(string.Format(format, args)); }

		/// <summary>Writes the text that ends a line; the next siw or siwl starts the new line.</summary>
		internal void swl(string t) { this.o.Write(t); }
		internal void swl(string format, params object[] args) { this.o.Write(string.Format(format, args)); }

		internal string concat(params string[] s) { return string.Concat(s); }

		internal static string concat(StringBuilder sb, params string[] s)
		{
			foreach (string x in s)
				sb.Append(x);
			// Returns the whole buffer, including anything appended before this call, not just the
			// parts given here.
			return sb.ToString();
		}

		/// <summary>The colour's red, green and blue as six hex digits.</summary>
		internal string tohex(int argb)
		{
			return tohex(argb, null);
		}

		/// <summary>The same six hex digits, appended to <paramref name="sb"/> when one is given.</summary>
		internal static string tohex(int argb, StringBuilder sb)
		{
			// The mask drops the alpha byte. For example 0x80FF8000 becomes "FF8000", and a fully
			// transparent white becomes "FFFFFF".
			string s = (argb & 0xFFFFFF).ToString("X6");
			if (sb != null)
				sb.Append(s);
			return s;
		}

		/// <summary>A CSS colour: the name of a named colour, else "#RRGGBB".</summary>
		internal string writeColor(System.Drawing.Color c)
		{
			if (c.IsEmpty)
				return string.Empty;
			// An empty colour gives "", which Rule turns into no declaration. For example
			// Color.Red gives "Red" and Color.FromArgb(255, 128, 0) gives "#FF8000".
			return c.IsNamedColor ? c.Name : "#" + tohex(c.ToArgb());
		}

		internal string borderStyleToString(System.Web.UI.WebControls.BorderStyle s)
		{
			// NotSet gives "" so the declaration is left out. Lower-casing uses the invariant
			// culture, so for example "Dashed" becomes "dashed" whatever the thread culture is.
			return s == System.Web.UI.WebControls.BorderStyle.NotSet ? string.Empty : s.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>The CSS declarations of a font, each ended by ";" and <paramref name="sep"/>.</summary>
		internal string WriteFont(System.Web.UI.WebControls.FontInfo f, string sep)
		{
			return this.WriteFont(f, sep, false);
		}

		/// <summary>
		/// With noBold, a font that is not bold gets an explicit "font-weight:normal", which
		/// overrides a bold weight from elsewhere.
		/// </summary>
		private string WriteFont(System.Web.UI.WebControls.FontInfo f, string sep, bool noBold)
		{
			StringBuilder sb = new StringBuilder();
			// The family names are joined with commas. For example {"Arial", "Verdana"} gives
			// "font-family:Arial,Verdana;".
			if (f.Names.Length > 0)
				sb.Append("font-family:").Append(string.Join(",", f.Names)).Append(";").Append(sep);
			if (!f.Size.IsEmpty)
				sb.Append("font-size:").Append(f.Size.ToString()).Append(";").Append(sep);
			if (f.Bold)
				sb.Append("font-weight:bold;").Append(sep);
			else if (noBold)
				sb.Append("font-weight:normal;").Append(sep);
			if (f.Italic)
				sb.Append("font-style:italic;").Append(sep);
			// All set decorations share one declaration. For example underline with overline gives
			// "text-decoration:underline overline;".
			if (f.Underline || f.Strikeout || f.Overline)
				sb.Append("text-decoration:").Append(f.Underline ? "underline " : "").Append(f.Strikeout ? "line-through " : "").Append(f.Overline ? "overline" : "").Append(";").Append(sep);
			return sb.ToString();
		}

		/// <summary>
		/// Declarations are written in this order. The per-side border entries come after the
		/// border-color, border-style and border-width shorthands, so in CSS they override them for
		/// their side.
		/// </summary>
		private static readonly string[] styleParts = { "font", "color", "background", "background-image", "border-color", "border-style", "border-width",
			"border-left-color", "border-top-color", "border-right-color", "border-bottom-color", "border-left-style", "border-top-style",
			"border-right-style", "border-bottom-style", "border-left-width", "border-top-width", "border-right-width", "border-bottom-width",
			"width", "height", "margin", "padding", "cursor", "text-align", "vertical-align", "white-space", "text-overflow" };

		/// <summary>All CSS declarations of a style, each followed by <paramref name="sep"/>, then its custom rules.</summary>
		internal string writeStyles(System.Web.UI.WebControls.Style style, string sep)
		{
			// A null style gives no declarations.
			if (style == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (string part in styleParts)
				sb.Append(this.StyleRule(style, part, sep));
			Infragistics.WebUI.Shared.Style ss = style as Infragistics.WebUI.Shared.Style;
			// Custom rules are appended as they are, without `sep`, after all generated
			// declarations, so they win over a generated declaration of the same property.
			if (ss != null && ss.CustomRules != null && ss.CustomRules.Length > 0)
				sb.Append(ss.CustomRules);
			return sb.ToString();
		}

		/// <summary>Writes the declaration of one CSS property of a style (all of them for "").</summary>
		internal void writeStyle(System.Web.UI.WebControls.Style style, string property)
		{
			// An empty property name writes every declaration of the style.
			this.w(property.Length == 0 ? this.writeStyles(style, string.Empty) : this.StyleRule(style, property, string.Empty));
		}

		/// <summary>Appends the declaration of one CSS property of a style to a buffer.</summary>
		internal void writeStyle(StringBuilder res, System.Web.UI.WebControls.Style style, string property)
		{
			res.Append(property.Length == 0 ? this.writeStyles(style, string.Empty) : this.StyleRule(style, property, string.Empty));
		}

		private static string Rule(string name, string value, string sep)
		{
			// A null or empty value gives no declaration at all. For example Rule("color",
			// "#FF0000", " ") gives "color:#FF0000; ".
			return value == null || value.Length == 0 ? string.Empty : name + ":" + value + ";" + sep;
		}

		/// <summary>
		/// An empty unit gives null, so Rule leaves the declaration out.
		/// </summary>
		private static string UnitText(System.Web.UI.WebControls.Unit u) { return u.IsEmpty ? null : u.ToString(); }

		private string StyleRule(System.Web.UI.WebControls.Style ws, string p, string sep)
		{
			// A plain WebControls style is put into a new shared Style through CopyFrom, so one
			// switch can read both kinds. This happens on every call, once per property.
			Infragistics.WebUI.Shared.Style s = ws as Infragistics.WebUI.Shared.Style;
			if (s == null)
				s = new Infragistics.WebUI.Shared.Style();
			if (ws != s)
				s.CopyFrom(ws);
			// The per-side border declarations are written only when the style has border details;
			// otherwise they give "".
			BorderDetails bd = s.HasBorderDetails ? s.BorderDetails : null;
			// Alignment and wrapping exist only on GridItemStyle, so any other style gives no
			// text-align, vertical-align, white-space or text-overflow.
			GridItemStyle g = s as GridItemStyle;
			switch (p)
			{
				case "font": return this.WriteFont(s.Font, sep, s is GridItemStyle && ((GridItemStyle)s).renderNoBold);
				case "color": return Rule(p, this.writeColor(s.ForeColor), sep);
				case "background": return Rule("background-color", this.writeColor(s.BackColor), sep);
				case "background-image": return s.BackgroundImage == null || s.BackgroundImage.Length == 0 ? string.Empty : Rule(p, "url(" + s.BackgroundImage + ")", sep);
				case "border-color": return Rule(p, this.writeColor(s.BorderColor), sep);
				case "border-style": return Rule(p, this.borderStyleToString(s.BorderStyle), sep);
				case "border-width": return Rule(p, UnitText(s.BorderWidth), sep);
				case "border-left-color": return bd == null ? string.Empty : Rule(p, this.writeColor(bd.ColorLeft), sep);
				case "border-top-color": return bd == null ? string.Empty : Rule(p, this.writeColor(bd.ColorTop), sep);
				case "border-right-color": return bd == null ? string.Empty : Rule(p, this.writeColor(bd.ColorRight), sep);
				case "border-bottom-color": return bd == null ? string.Empty : Rule(p, this.writeColor(bd.ColorBottom), sep);
				case "border-left-style": return bd == null ? string.Empty : Rule(p, this.borderStyleToString(bd.StyleLeft), sep);
				case "border-top-style": return bd == null ? string.Empty : Rule(p, this.borderStyleToString(bd.StyleTop), sep);
				case "border-right-style": return bd == null ? string.Empty : Rule(p, this.borderStyleToString(bd.StyleRight), sep);
				case "border-bottom-style": return bd == null ? string.Empty : Rule(p, this.borderStyleToString(bd.StyleBottom), sep);
				case "border-left-width": return bd == null ? string.Empty : Rule(p, UnitText(bd.WidthLeft), sep);
				case "border-top-width": return bd == null ? string.Empty : Rule(p, UnitText(bd.WidthTop), sep);
				case "border-right-width": return bd == null ? string.Empty : Rule(p, UnitText(bd.WidthRight), sep);
				case "border-bottom-width": return bd == null ? string.Empty : Rule(p, UnitText(bd.WidthBottom), sep);
				case "width": return Rule(p, UnitText(s.Width), sep);
				case "height": return Rule(p, UnitText(s.Height), sep);
				case "margin": return s.HasMargin ? Rule(p, s.Margin.ToString(), sep) : string.Empty;
				case "padding": return s.HasPadding ? Rule(p, s.Padding.ToString(), sep) : string.Empty;
				case "cursor": return s.Cursor == Infragistics.WebUI.Shared.Cursors.NotSet ? string.Empty : Rule(p, s.Cursor.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture), sep);
				case "text-align": return g == null || g.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet ? string.Empty : Rule(p, g.HorizontalAlign.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture), sep);
				case "vertical-align": return g == null || g.VerticalAlign == System.Web.UI.WebControls.VerticalAlign.NotSet ? string.Empty : Rule(p, g.VerticalAlign.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture), sep);
				// When wrapping is off, both "nowrap" and the "ellipsis" below are written.
				case "white-space": return g == null || g.Wrap ? string.Empty : Rule(p, "nowrap", sep);
				case "text-overflow": return g == null || g.Wrap ? string.Empty : Rule(p, "ellipsis", sep);
			}
			// A property name not in the switch gives no declaration.
			return string.Empty;
		}

		/// <summary>
		/// The class names an element is written with: the style's own CSS class, and the generated
		/// class <paramref name="name"/> when the style has rules of its own (RenderCSSClass writes it).
		/// </summary>
		internal string GetStyleName(Infragistics.WebUI.Shared.Style style, string name)
		{
			// For example CssClass "cls" with the name "G1-hc" gives "cls G1-hc". Without a CSS
			// class it gives "G1-hc". When IsEmpty(true) holds, only "cls" (or "") is returned.
			if (style == null)
				return string.Empty;
			string css = style.CssClass == null ? string.Empty : style.CssClass;
			if (style.IsEmpty(true))
				return css;
			return css.Length == 0 ? name : css + " " + name;
		}

		/// <summary>True when there is nothing to show: no band has a column.</summary>
		internal bool ShouldEmitNoDataMessage(BandsCollection bands)
		{
			// Only the first band's columns are counted.
			return bands.Count == 0 || bands[0].Columns.Count == 0;
		}

		/// <summary>Writes the layout's no-data message in place of the grid.</summary>
		internal void EmitNoDataMessage(string message)
		{
			// The message is HTML-encoded, so markup in it shows as text. The span's id is the
			// layout name plus "_nodata".
			this.w("<span id=\"" + this.lo.Name + "_nodata\">" + System.Web.HttpUtility.HtmlEncode(message) + "</span>");
		}

		#endregion

		/// <summary>
		/// The defaults below return null or write nothing; a renderer overrides only the steps it
		/// uses.
		/// </summary>
		internal virtual GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column) { return null; }
		internal virtual GridItemStyle ResolveRowLabelStyle(UltraGridRow row) { return null; }
		internal virtual GridItemStyle ResolveStyle(object obj) { return null; }
		internal virtual string RenderBandsArray() { return null; }
		internal virtual string RenderCellButton(UltraGridCell cell) { return null; }
		internal virtual string RenderCellCheckbox(UltraGridCell cell, bool cellValue) { return null; }
		internal virtual string RenderClientSideEventsArray() { return null; }
		internal virtual string RenderColumnArray(int bandNo) { return null; }
		internal virtual string RenderColumnsArrays() { return null; }
		internal virtual string RenderGridAddnlPropertiesArray() { return null; }
		internal virtual string RenderGridPropertiesArray() { return null; }
		internal virtual string ResolveColumnFooterStyleString(UltraGridColumn column) { return null; }
		internal virtual string ResolveRowLabelStyleString(UltraGridRow row) { return null; }
		internal virtual string ResolveStyleString(object obj) { return null; }
		internal virtual void RenderAddNewBox() { }
		internal virtual void RenderAddNewBoxItemBand(UltraGridBand band, string stStr) { }
		internal virtual void RenderAddNewBoxItemBandStyleClass() { }
		internal virtual void RenderAddNewRowStationary(AddNewRowView view) { }
		internal virtual void RenderCSSClass(GridItemStyle style, String name) { }
		internal virtual void RenderCSSClasses() { }
		internal virtual void RenderCell(UltraGridRow row, UltraGridColumn column) { }
		internal virtual void RenderCellPreArea(UltraGridRow row, UltraGridColumn column) { }
		internal virtual void RenderCellText(UltraGridCell cell) { }
		internal virtual void RenderColumnFooter(RowsCollection rows, UltraGridColumn column) { }
		internal virtual void RenderColumnFooter(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterPreArea(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterStyleClass(UltraGridColumn column) { }
		internal virtual void RenderColumnHeader(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeader(UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderBeforeText(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderBeforeText(UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderPreArea(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderPreArea(UltraGridColumn column) { }
		internal virtual void RenderColumnNonSelFooterBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderColumnNonSelFooterStyleClass() { }
		internal virtual void RenderColumnNonSelFooterStyleClass(StringBuilder res) { }
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderColumnNonSelHeaderStyleClass() { }
		internal virtual void RenderColumnNonSelHeaderStyleClass(StringBuilder res) { }
		internal virtual void RenderColumnsFooters(RowsCollection rows) { }
		internal virtual void RenderColumnsFooters(StringBuilder res, UltraGridBand band, string indent) { }
		internal virtual void RenderColumnsHeaders(RowsCollection rows) { }
		internal virtual void RenderColumnsHeaders(StringBuilder res, UltraGridBand band, string indent) { }
		internal virtual void RenderFooterStationary() { }
		internal virtual void RenderGroupByBox() { }
		internal virtual void RenderGroupByBoxBandLabelStyleClass() { }
		internal virtual void RenderGroupByBoxItemBand(UltraGridBand band) { }
		internal virtual void RenderGroupByBoxItemColumn(UltraGridBand band, UltraGridColumn column) { }
		internal virtual void RenderGroupByBoxItemColumnStyleClass() { }
		internal virtual void RenderGroupByRowStyleClass(UltraGridRow row) { }
		internal virtual void RenderHeaderStationary() { }
		internal virtual void RenderHeadingArea() { }
		internal virtual void RenderHiddenRow(UltraGridRow row) { }
		internal virtual void RenderPostJavaScript() { }
		internal virtual void RenderRowData(UltraGridRow row) { }
		internal virtual void RenderRowEditTemplates() { }
		internal virtual void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderRowExpAreaBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderRowExpAreaStyleClass() { }
		internal virtual void RenderRowExpAreaStyleClass(StringBuilder res) { }
		internal virtual void RenderRowGroupBy(GroupByRow row, int width) { }
		internal virtual void RenderRowLabel(UltraGridRow row) { }
		internal virtual void RenderRowLabelStyleClass(UltraGridRow row) { }
		internal virtual void RenderRowPreArea(UltraGridRow row) { }
		internal virtual void RenderStatusLineArea() { }
		internal virtual void RenderTable(RowsCollection rows) { }
		internal virtual void RenderTableData(RowsCollection rows) { }
		internal virtual void RenderTableDiv() { }
		internal virtual void RenderTableEvent() { }
		internal virtual void RenderTableFrame() { }
		internal virtual void RenderTableFrameStyle() { }
		public virtual string RenderGeneralJavaScript(Page page) { return null; }
		public virtual void RenderSpecificJavaScript() { }
		/// <summary>
		/// Each renderer writes the whole grid here, in its own order of steps.
		/// </summary>
		public abstract void VisitObjects(HtmlTextWriter output);
	}
}
