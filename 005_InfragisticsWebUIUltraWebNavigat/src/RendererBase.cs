/*
 * Writes rendered markup either straight to the output writer o or into an in-memory buffer, and
 * turns style objects into strings of CSS declarations. Every write helper checks bufferOutput on
 * each call, so switching it partway through a render splits the output between the buffer and the
 * writer; GetBufferOutput returns only what went to the buffer. indent and outdent move _level,
 * which wi turns into leading indent characters. writeStyles sets ruleTermination before anything
 * else, and writeFont and writePadding read that shared field, so calling them on their own reuses
 * whatever ending the last writeStyles call chose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;


namespace Infragistics.WebUI.UltraWebNavigator
{
	internal abstract class RendererBase: Infragistics.WebUI.Shared.RendererBase
	{
		#region Private Varaiables
		/// <summary>
		/// Current nesting depth; wi writes one inchar per level, and a negative value (more
		/// outdents than indents) writes no indentation.
		/// </summary>
		internal int _level = 0;
		/// <summary>
		/// Pixels added per level by writeMargin(int); the default of 3 gives level 2 a 6px left
		/// margin.
		/// </summary>
		private int indentation = 3;
		protected System.Text.StringBuilder buffer = new System.Text.StringBuilder();
		private bool bufferOutput = false;	
		/// <summary>
		/// When true, writeStyles ends every declaration with " !important;" instead of ";".
		/// </summary>
		internal bool _important = false;
		/// <summary>
		/// Rewritten at the start of each writeStyles call and read by writeFont and writePadding,
		/// so those two depend on the last writeStyles call.
		/// </summary>
		private string ruleTermination = "";
		#endregion

		public RendererBase()
		{
		}

		#region Properties

		internal bool BufferOutput
		{
			get{ return bufferOutput; }
			set{ bufferOutput = value; }
		}

		public int Indentation
		{
			get{ return indentation; }
			set{ indentation = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns everything appended while buffering was on; the buffer is never cleared here, so
		/// repeated calls return the accumulated text.
		/// </summary>
		internal string GetBufferOutput()
		{
			return buffer.ToString();
		}

		/// <summary>
		/// Writes the indentation for the current _level first, then the text, to whichever target
		/// bufferOutput selects at this moment.
		/// </summary>
		protected override void iw(string t)
		{
			this.wi();
			if(bufferOutput)
				buffer.Append(t);
			else
				o.Write(t);
		}

		protected override void w(string t)
		{
			if(bufferOutput)
				buffer.Append(t);
			else
				o.Write(t);
		}

		/// <summary>
		/// Appends the renderer's newLine after the text, to the same target as the text.
		/// </summary>
		protected override void wl(string t)
		{
			if(bufferOutput)
			{
				buffer.Append(t);
				buffer.Append(this.newLine);
			}
			else
			{
				o.Write(t);
				o.Write(this.newLine);
			}
		}
		protected override void wl()
		{
			if(bufferOutput)
				buffer.Append(this.newLine);
			else
				o.Write(this.newLine);
		}

		protected override void wi()
		{
			for (int i = 0; i < _level; i++)
				if(bufferOutput)
					buffer.Append(this.inchar);
				else
					o.Write(this.inchar);
		} 

		/// <summary>
		/// Builds a left margin from a nesting level, e.g. level 4 with Indentation 3 gives
		/// "margin-left:12px;". A zero or negative Indentation yields an empty string, whatever the
		/// level.
		/// </summary>
		internal string writeMargin(int level)
		{
			int intLevel = level * Indentation;

			StringBuilder sb = new StringBuilder();

			if(Indentation > 0)
			{
				sb.Append("margin-left:");
				sb.Append(intLevel.ToString());
				sb.Append("px;");
			}

			return sb.ToString();
		}

		protected override void indent()
		{
			_level += 1;
		}

		protected override void outdent()
		{			
			_level -= 1;
		}

		/// <summary>
		/// The output is a run of declarations, each followed by ruleTermination (which carries
		/// newLine), suitable for the inside of a CSS rule or a style attribute.
		/// </summary>
		internal string writeStyles(Infragistics.WebUI.Shared.Style style, string newLine, string imageDirectory)
		{
			if(_important)
				this.ruleTermination = " !important;" + newLine;
			else
				this.ruleTermination = ";" + newLine;
			
			StringBuilder sb = new StringBuilder();

			// A null style still leaves ruleTermination updated for later writeFont or
			// writePadding calls.
			if(style == null)
				return sb.ToString();

			sb.Append(this.writeFont(style.Font, newLine));

			string s;

			// Empty and Transparent colours produce no declaration, so the browser's inherited or
			// default value applies.
			if(style.BackColor != Color.Empty && !style.BackColor.Equals(Color.Transparent))
			{
				s = this.writeColor(style.BackColor);
				if(s != null && s.Length > 0)
					sb.Append(" background:");
				sb.Append(s);
				sb.Append(ruleTermination);
			}
			
			if(style.BorderColor != Color.Empty && !style.BorderColor.Equals(Color.Transparent))
			{
				s = this.writeColor(style.BorderColor);
				if(s != null && s.Length > 0)
					sb.Append(" border-color:");
				sb.Append(s);
				sb.Append(ruleTermination);
			}

			if(style.ForeColor != Color.Empty && !style.ForeColor.Equals(Color.Transparent))
			{
				s = this.writeColor(style.ForeColor);
				if(s != null && s.Length > 0)
					sb.Append(" color:");
				sb.Append(s);
				sb.Append(ruleTermination);
			}

			
			if(style.BorderStyle != BorderStyle.NotSet)
			{
				string borderStyle = borderStyleToString(style.BorderStyle);
				sb.Append(" border-style:");
				sb.Append(borderStyle);
				sb.Append(ruleTermination);
			}

			if(style.BorderWidth != Unit.Empty)
			{
				sb.Append(" border-width:");
				sb.Append(style.BorderWidth.ToString());
				sb.Append(ruleTermination);
			}

			string cssStyle;
			// Per-side colours, widths and styles are written after the shorthand border values so
			// that they override them side by side.
			if(style.HasBorderDetails)
			{
				if(!style.BorderDetails.ColorLeft.IsEmpty && !style.BorderDetails.ColorLeft.Equals(Color.Transparent))
				{
					cssStyle = this.writeColor(style.BorderDetails.ColorLeft);
					if(cssStyle != null && cssStyle.Length > 0)
						sb.Append("border-left-color:");
					sb.Append(cssStyle);
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.ColorTop.IsEmpty && !style.BorderDetails.ColorTop.Equals(Color.Transparent))
				{
					cssStyle = this.writeColor(style.BorderDetails.ColorTop);
					if(cssStyle != null && cssStyle.Length > 0)
						sb.Append("border-top-color:");
					sb.Append(cssStyle);
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.ColorRight.IsEmpty && !style.BorderDetails.ColorRight.Equals(Color.Transparent))
				{
					cssStyle = this.writeColor(style.BorderDetails.ColorRight);
					if(cssStyle != null && cssStyle.Length > 0)
						sb.Append("border-right-color:");
					sb.Append(cssStyle);
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.ColorBottom.IsEmpty && !style.BorderDetails.ColorBottom.Equals(Color.Transparent))
				{
					cssStyle = this.writeColor(style.BorderDetails.ColorBottom);
					if(cssStyle != null && cssStyle.Length > 0)
						sb.Append("border-bottom-color:");
					sb.Append(cssStyle);
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.WidthLeft.IsEmpty)
				{
					sb.Append("border-left-width:");
					sb.Append(style.BorderDetails.WidthLeft.ToString());
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.WidthTop.IsEmpty)
				{
					sb.Append("border-top-width:");
					sb.Append(style.BorderDetails.WidthTop.ToString());
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.WidthRight.IsEmpty)
				{
					sb.Append("border-right-width:");
					sb.Append(style.BorderDetails.WidthRight.ToString());
					sb.Append(ruleTermination);
				}
				
				if(!style.BorderDetails.WidthBottom.IsEmpty)
				{
					sb.Append("border-bottom-width:");
					sb.Append(style.BorderDetails.WidthBottom.ToString());
					sb.Append(ruleTermination);
				}
				
				// Per-side styles use the enum name directly (e.g. "Solid"), not the
				// borderStyleToString conversion used for the shorthand border-style.
				if(style.BorderDetails.StyleBottom != BorderStyle.NotSet)
				{
					sb.Append("border-bottom-style:");
					sb.Append(style.BorderDetails.StyleBottom.ToString());
					sb.Append(ruleTermination);
				}
			
				if(style.BorderDetails.StyleRight != BorderStyle.NotSet)
				{
					sb.Append("border-right-style:");
					sb.Append(style.BorderDetails.StyleRight.ToString());
					sb.Append(ruleTermination);
				}

				if(style.BorderDetails.StyleTop != BorderStyle.NotSet)
				{
					sb.Append("border-top-style:");
					sb.Append(style.BorderDetails.StyleTop.ToString());
					sb.Append(ruleTermination);
				}
				
				if(style.BorderDetails.StyleLeft != BorderStyle.NotSet)
				{
					sb.Append("border-left-style:");
					sb.Append(style.BorderDetails.StyleLeft.ToString());
					sb.Append(ruleTermination);
				}
			}

			if(style.Width != Unit.Empty)
			{
				sb.Append(" width:");
				sb.Append(style.Width.ToString());
				sb.Append(ruleTermination);
			}

			if(style.Height != Unit.Empty)
			{
				sb.Append(" height:");
				sb.Append(style.Height.ToString());
				sb.Append(ruleTermination);
			}

			// Margin and padding come from their own helpers, which return an empty string when
			// the value is null or empty.
			sb.Append(this.writeMargin(style.Margin));

			sb.Append(this.writePadding(style.Padding));

			if(style.Cursor != Shared.Cursors.NotSet)
			{
				if(style.Cursor == Shared.Cursors.Pointer)
					sb.Append(" cursor:pointer;");
				sb.Append(" cursor:");
				sb.Append(style.Cursor.ToString());
				sb.Append(ruleTermination);
				sb.Append(newLine);
			}

			Style imageStyle;

			// A bare file name is prefixed with imageDirectory, e.g. "bg.gif" with "images/"
			// becomes "images/bg.gif"; a value containing the platform separator or "/" is used as
			// given.
			if(style.BackgroundImage != null && style.BackgroundImage.Length > 0)
			{
				string backgroundImage = style.BackgroundImage;
				if(backgroundImage != "None")
				{
					imageStyle = new Style();

					if(style.BackgroundImage.IndexOf(
						Path.DirectorySeparatorChar) == -1 &&
						style.BackgroundImage.IndexOf("/") == -1)
					{
						imageStyle.BackgroundImage = imageDirectory +  backgroundImage;
					}
					else
						imageStyle.BackgroundImage = backgroundImage;

					sb.Append(this.writeStyles(imageStyle, newLine));
					// The temporary Style exists only to feed the two-argument writeStyles
					// overload and is disposed once its text is appended.
					imageStyle.Dispose();
				}
			}

			if(style.CustomRules != null && style.CustomRules.Length > 0)
			{
				char[] seperator = {';'};
				// Each piece gets a leading space and ruleTermination, so "a:1;b:2" becomes "
				// a:1;" and " b:2;" on separate lines. A trailing ";" leaves an empty last piece,
				// which is still written.
				string [] rules = style.CustomRules.Split(seperator);

				for (int i = 0; i < rules.Length; i++)
				{
					sb.Append(" ");
					sb.Append(rules[i]);
					sb.Append(ruleTermination);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// ColorTranslator.ToHtml returns a name for known colours such as "Red" and #RRGGBB for
		/// others.
		/// </summary>
		private string writeColor(Color color)
		{
			return ColorTranslator.ToHtml(color);
		}

		/// <summary>
		/// Writes positional shorthand in top-right-bottom-left order, filling missing leading
		/// sides with 0px. For example, only Bottom = 5px gives " margin:0px 0px 5px ;", and only
		/// Right = 10px gives " margin:0px 10px ;". Trailing unset sides are simply left out.
		/// </summary>
		internal string writeMargin(Shared.Margin margin)
		{
			if(margin == null)
				return "";

			if(margin.IsEmpty())
				return "";

			StringBuilder sb = new StringBuilder();
			sb.Append(" margin:");

			if(margin.Top != Unit.Empty)
			{
				sb.Append(margin.Top.ToString());
				sb.Append(" ");
			}
			if(margin.Right != Unit.Empty)
			{
				if(margin.Top == Unit.Empty)
					sb.Append("0px ");

				sb.Append(margin.Right.ToString());
				sb.Append(" ");
			}
			if(margin.Bottom != Unit.Empty)
			{
				if(margin.Top == Unit.Empty && margin.Right == Unit.Empty)
					sb.Append("0px 0px ");

				sb.Append(margin.Bottom.ToString());
				sb.Append(" ");
			}
			if(margin.Left != Unit.Empty)
			{
				if(margin.Top == Unit.Empty &&
					margin.Right == Unit.Empty &&
					margin.Bottom == Unit.Empty)
					sb.Append("0px 0px 0px ");
	
				sb.Append(margin.Left.ToString());
				sb.Append(" ");
			}
			sb.Append(";");

			return sb.ToString();
		}

		/// <summary>
		/// Same positional scheme as writeMargin(Shared.Margin), but it ends with ruleTermination,
		/// so it follows the !important setting of the last writeStyles call.
		/// </summary>
		internal string writePadding(Shared.Padding padding)
		{
			StringBuilder sb = new StringBuilder();

			if(padding == null)
				return "";

			if(padding.IsEmpty())
				return "";

			sb.Append(" padding:");

			if(padding.Top != Unit.Empty)
			{
				sb.Append(padding.Top.ToString());
				sb.Append(" ");
			}
			if(padding.Right != Unit.Empty)
			{
				if(padding.Top == Unit.Empty)
					sb.Append("0px ");

				sb.Append(padding.Right.ToString());
				sb.Append(" ");
			}
			if(padding.Bottom != Unit.Empty)
			{
				if(padding.Top == Unit.Empty && padding.Right == Unit.Empty)
					sb.Append("0px 0px ");

				sb.Append(padding.Bottom.ToString());
				sb.Append(" ");
			}
			if(padding.Left != Unit.Empty)
			{
				if(padding.Top == Unit.Empty &&
					padding.Right == Unit.Empty &&
					padding.Bottom == Unit.Empty)
					sb.Append("0px 0px 0px ");
	
				sb.Append(padding.Left.ToString());
				sb.Append(" ");
			}
			sb.Append(ruleTermination);

			return sb.ToString();
		}

		/// <summary>
		/// font-weight:normal is written only when a family is named and Bold is off; otherwise the
		/// weight is left to inheritance.
		/// </summary>
		internal string writeFont(FontInfo font, string newLine)
		{
			string renderedFont = "";

			if(font.Name != null && font.Name.Length > 0)
				renderedFont = renderedFont + " font-family:" + font.Name + ruleTermination;

			if(font.Size != FontUnit.Empty)
				renderedFont = renderedFont + " font-size:" + font.Size.ToString() + ruleTermination;

			if(font.Bold)
				renderedFont = renderedFont + " font-weight:bold" + ruleTermination;
			else if(font.Name != null && font.Name.Length > 0)
				renderedFont = renderedFont + " font-weight:normal" + ruleTermination;
		
			if(font.Italic)
				renderedFont = renderedFont + " font-style:italic" + ruleTermination;
		
			// All set decorations share one declaration, e.g. Underline plus Strikeout gives "
			// text-decoration: underline line-through" and then the terminator.
			if(font.Underline || font.Overline || font.Strikeout)
			{
				renderedFont += " text-decoration:";
				if(font.Underline)
					renderedFont += " underline";
				if(font.Overline)
					renderedFont += " overline";
				if(font.Strikeout)
					renderedFont += " line-through";
			
				renderedFont += ruleTermination;
			}
			return renderedFont;
		}

		/// <summary>
		/// Converts the low 24 bits of val into six uppercase hex digits, always padded. For
		/// example, 0x12AB gives "0012AB", and any bits above the sixth nibble are ignored.
		/// </summary>
		internal string tohex(int val)
		{
		
			int[] mask = {0xF, 0xF0, 0xF00, 0xF000, 0xF0000, 0xF00000};
			string final = "";

			char[] convArr = {'0','1','2','3','4','5','6','7',
							  '8','9','A','B','C','D','E','F'};

		
			for(int i = 0; i < 6; i++)
			{
			
				// Masks out nibble i, shifts it down to 0–15 for the lookup, and prepends the
				// digit so the most significant nibble ends up first.
				final = convArr[(val&mask[i])>>(4*i)] + final;
			}

			return final;
		}

		#endregion
	}
}
