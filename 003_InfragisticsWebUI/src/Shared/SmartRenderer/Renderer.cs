namespace Infragistics.WebUI.WebControls.SmartRenderer
{
	using System.Drawing;
	using System.Text;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// Turns a style into the CSS declarations of one rule, e.g. "color:#FF0000;padding-left:2px;".
	/// </summary>
	public class Renderer
	{
		public virtual string GetStyles(Style style)
		{
			StringBuilder sb = new StringBuilder();
			if (style == null)
				return string.Empty;
			FontInfo f = style.Font;
			// An unset font name is an empty string, so no font-family is written.
			if (f.Name.Length > 0) Add(sb, "font-family", f.Name);
			if (!f.Size.IsEmpty) Add(sb, "font-size", f.Size.ToString());
			if (f.Bold) Add(sb, "font-weight", "bold");
			if (f.Italic) Add(sb, "font-style", "italic");
			// Each part starts with a space and Substring(1) drops the first one, e.g. Underline
			// and Strikeout give "underline line-through".
			string deco = (f.Underline ? " underline" : "") + (f.Overline ? " overline" : "") + (f.Strikeout ? " line-through" : "");
			if (deco.Length > 0) Add(sb, "text-decoration", deco.Substring(1));
			// ColorTranslator.ToHtml gives the name of a named colour, e.g. "Red", and "#RRGGBB"
			// otherwise.
			if (!style.ForeColor.IsEmpty) Add(sb, "color", ColorTranslator.ToHtml(style.ForeColor));
			if (!style.BackColor.IsEmpty) Add(sb, "background-color", ColorTranslator.ToHtml(style.BackColor));
			// "None" means no image; the path goes into url() unquoted.
			if (style.BackgroundImage.Length > 0 && style.BackgroundImage != "None") Add(sb, "background-image", "url(" + style.BackgroundImage + ")");
			if (!style.BorderColor.IsEmpty) Add(sb, "border-color", ColorTranslator.ToHtml(style.BorderColor));
			// The enum name is lowercased, e.g. Dashed becomes "dashed".
			if (style.BorderStyle != BorderStyle.NotSet) Add(sb, "border-style", style.BorderStyle.ToString().ToLowerInvariant());
			if (!style.BorderWidth.IsEmpty) Add(sb, "border-width", style.BorderWidth.ToString());
			// Per-side values come after the border shorthand values, so in CSS they override them
			// for that side.
			if (style.HasBorderDetails)
			{
				BorderDetails b = style.BorderDetails;
				Side(sb, "left", b.ColorLeft, b.WidthLeft, b.StyleLeft);
				Side(sb, "top", b.ColorTop, b.WidthTop, b.StyleTop);
				Side(sb, "right", b.ColorRight, b.WidthRight, b.StyleRight);
				Side(sb, "bottom", b.ColorBottom, b.WidthBottom, b.StyleBottom);
			}
			if (!style.Width.IsEmpty) Add(sb, "width", style.Width.ToString());
			if (!style.Height.IsEmpty) Add(sb, "height", style.Height.ToString());
			if (style.HasPadding) Box(sb, "padding", style.Padding.Top, style.Padding.Right, style.Padding.Bottom, style.Padding.Left);
			if (style.HasMargin) Box(sb, "margin", style.Margin.Top, style.Margin.Right, style.Margin.Bottom, style.Margin.Left);
			// Hand has no CSS name and maps to "pointer"; other members are written as their
			// lowercased name.
			if (style.Cursor != Cursors.NotSet) Add(sb, "cursor", style.Cursor == Cursors.Hand ? "pointer" : style.Cursor.ToString().ToLowerInvariant());
			// Custom rules are trimmed, empty parts dropped and each ends with ';', e.g. "a:1;;b:2
			// " gives "a:1;b:2;". They come last, so they override earlier declarations of the
			// same property.
			foreach (string rule in style.CustomRules.Split(';'))
				if (rule.Trim().Length > 0)
					sb.Append(rule.Trim()).Append(';');
			return sb.ToString();
		}

		private static void Add(StringBuilder sb, string name, string value)
		{
			sb.Append(name).Append(':').Append(value).Append(';');
		}

		private static void Side(StringBuilder sb, string side, Color c, Unit width, BorderStyle bs)
		{
			if (!c.IsEmpty) Add(sb, "border-" + side + "-color", ColorTranslator.ToHtml(c));
			if (!width.IsEmpty) Add(sb, "border-" + side + "-width", width.ToString());
			if (bs != BorderStyle.NotSet) Add(sb, "border-" + side + "-style", bs.ToString().ToLowerInvariant());
		}

		private static void Box(StringBuilder sb, string name, Unit top, Unit right, Unit bottom, Unit left)
		{
			if (!top.IsEmpty) Add(sb, name + "-top", top.ToString());
			if (!right.IsEmpty) Add(sb, name + "-right", right.ToString());
			if (!bottom.IsEmpty) Add(sb, name + "-bottom", bottom.ToString());
			if (!left.IsEmpty) Add(sb, name + "-left", left.ToString());
		}
	}
}
