namespace Infragistics.WebUI.Shared
{
	using System.Drawing;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Base of the controls' renderers: Render keeps the writer in o and lets VisitObjects walk
	/// the control; the small helpers write text, lines and indentation to o.
	/// </summary>
	public abstract class RendererBase
	{
		protected HtmlTextWriter o;
		protected string newLine = "\r\n";
		protected string inchar = "\t";
		private int level;

		protected RendererBase() {}

		public virtual void Render(HtmlTextWriter output)
		{
			o = output;
			VisitObjects(output);
		}

		public abstract void VisitObjects(HtmlTextWriter output);

		protected virtual void w(string t) { o.Write(t); }

		protected virtual void wl(string t) { o.Write(t); o.Write(newLine); }

		protected virtual void wl() { o.Write(newLine); }

		protected virtual void wi()
		{
			for (int i = 0; i < level; i++)
				o.Write(inchar);
		}

		protected virtual void iw(string t) { wi(); o.Write(t); }

		protected virtual void indent() { level++; }

		protected virtual void outdent() { level--; }

		/// <summary>
		/// The CSS name of a border style, e.g. "dotted" for Dotted; NotSet gives "".
		/// </summary>
		protected string borderStyleToString(BorderStyle style)
		{
			return style == BorderStyle.NotSet ? string.Empty : style.ToString().ToLowerInvariant();
		}

		/// <summary>
		/// The CSS rules of a style, each ended by ';' and newLine. A background image that is not
		/// "None" is written as url(...).
		/// </summary>
		protected string writeStyles(Style style, string newLine)
		{
			StringBuilder sb = new StringBuilder();
			if (style == null)
				return string.Empty;
			FontInfo f = style.Font;
			if (f.Name.Length > 0) Rule(sb, "font-family", f.Name, newLine);
			if (!f.Size.IsEmpty) Rule(sb, "font-size", f.Size.ToString(), newLine);
			if (f.Bold) Rule(sb, "font-weight", "bold", newLine);
			if (f.Italic) Rule(sb, "font-style", "italic", newLine);
			if (!style.BackColor.IsEmpty) Rule(sb, "background-color", ColorTranslator.ToHtml(style.BackColor), newLine);
			if (!style.ForeColor.IsEmpty) Rule(sb, "color", ColorTranslator.ToHtml(style.ForeColor), newLine);
			if (!style.BorderColor.IsEmpty) Rule(sb, "border-color", ColorTranslator.ToHtml(style.BorderColor), newLine);
			if (style.BorderStyle != BorderStyle.NotSet) Rule(sb, "border-style", borderStyleToString(style.BorderStyle), newLine);
			if (!style.BorderWidth.IsEmpty) Rule(sb, "border-width", style.BorderWidth.ToString(), newLine);
			if (!style.Width.IsEmpty) Rule(sb, "width", style.Width.ToString(), newLine);
			if (!style.Height.IsEmpty) Rule(sb, "height", style.Height.ToString(), newLine);
			if (style.BackgroundImage.Length > 0 && style.BackgroundImage != "None")
				Rule(sb, "background-image", "url(" + style.BackgroundImage + ")", newLine);
			return sb.ToString();
		}

		private static void Rule(StringBuilder sb, string name, string value, string newLine)
		{
			sb.Append(' ').Append(name).Append(':').Append(value).Append(';').Append(newLine);
		}
	}
}
