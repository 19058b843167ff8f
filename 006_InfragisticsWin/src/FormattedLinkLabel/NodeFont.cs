/*
 * Holds the face, color and size of a font element. ReadAttribute parses them from markup,
 * GetAttributes writes them back, and ResolveSelfAppearance applies them to the font name, fore
 * color and size while those flags are still open. Size is kept as a number plus relative and
 * points flags. GetFontSizeInPoints turns that into points from the base font, clamped to 2
 * through 72.
 */
using System;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
using System.Xml;
using System.Security.Permissions;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the &lt;font&gt; tag.
	/// </summary>
	internal class NodeFont : NodeInline
	{
		#region Statics
		public const string XML_ELEMENT_NAME = "font";
		#endregion

		#region Variables

		private Color	color = Color.Empty;
		private string	faceName = null;
		/// <summary>
		/// int.MinValue marks an unset size; GetFontSizeInPoints then returns 0 and
		/// ResolveSelfAppearance leaves the size flag open.
		/// </summary>
		private int		fontSize = int.MinValue;
		private bool	isFontSizeRelative = false;
		private bool	isFontSizeInPoints = false;
		#endregion Variables

		#region XmlElementName 

		public override string XmlElementName
		{
			get
			{
				return NodeFont.XML_ELEMENT_NAME;
			}
		}

		#endregion XmlElementName 

		#region GetAttributes 

		public override void GetAttributes(StringBuilder sb)
		{
			base.GetAttributes (sb);
			if (faceName != null)
				Parser.AppendAttribute(sb, "face", faceName, true);
			string s = XmlConvert.ToString(this.FontSize);
			// Negative numbers already carry a minus sign, so only positive relative sizes get a
			// plus; relative 2 in points is written as "+2pt".
			if (this.IsFontSizeRelative && FontSize > 0)
				s = "+" + s;
			if (this.IsFontSizeInPoints)
				s += "pt";
			if (s != null)
				Parser.AppendAttribute(sb, "size", s, true);
			if (!this.Color.IsEmpty)
			{
				if (color.IsNamedColor)
					s = color.Name;
				else
				{

					// Other colors become six hex digits of RGB, e.g. ARGB 0xFF102030 is written
					// as "#102030".
					int argb = color.ToArgb();
					//drop alpha because we don't set alpha in OnPaint
					argb &= 0x00FFFFFF;
					s = "#" + argb.ToString("x6");
				}
				Parser.AppendAttribute(sb, "color", s, true);
			}
		}

		#endregion GetAttributes 

		#region Color

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		#endregion Color

		#region FaceName

		public string FaceName
		{
			get
			{
				return faceName;
			}
			set
			{
				faceName = value;
			}
		}

		#endregion FaceName

		#region FontSize

		public int FontSize
		{
			get
			{
				return fontSize;
			}
		}

		#endregion FontSize

		#region IsFontSizeRelative

		public bool IsFontSizeRelative
		{
			get
			{
				return isFontSizeRelative;
			}
		}
		#endregion IsFontSizeRelative

		#region IsFontSizeInPoints

		public bool IsFontSizeInPoints
		{
			get
			{
				return isFontSizeInPoints;
			}
		}
		#endregion IsFontSizeInPoints

		#region SetFontSize

		public void SetFontSize(int fontSize, bool relative, bool inPoints)
		{
			this.fontSize = fontSize;
			this.isFontSizeRelative = relative;
			this.isFontSizeInPoints = inPoints;
		}

		#endregion SetFontSize

		#region GetFontSizeInPoints

		private float GetFontSizeInPoints(ref ResolveAppearanceContext info)
		{
			if (int.MinValue == fontSize)
				return 0;

			float fontSizeInPoints;
			if (!this.IsFontSizeInPoints)
			{
				// Mimic IE behavior.
				int size = this.FontSize;
				// Adding 3 makes relative sizes index from the middle of the table: "+1" gives
				// index 4, so base plus 2 points, while absolute size 3 gives offset 0.
				if (this.IsFontSizeRelative)
					size += 3;

				float[] sizeTable = new float[]{(float)-10 ,-4 ,-2, 0, 2, 4, 10, 25 };
				// The index is clamped to 0..7, so absolute size 0 or less uses -10 and 7 or more
				// uses +25.
				int i = Math.Min(sizeTable.Length-1, Math.Max(0, size));
				fontSizeInPoints = info.BaseFont.SizeInPoints + sizeTable[i];
			}
			else
			{
				fontSizeInPoints = this.FontSize;
				if (IsFontSizeRelative)
					fontSizeInPoints += info.BaseFont.SizeInPoints;
			}
			// E.g. a 9 point base with offset -10 gives -1, which is raised to 2.
			return Math.Min(72, Math.Max(2, fontSizeInPoints));
		}

		#endregion GetFontSizeInPoints

		#region ResolveSelfAppearance 

		protected override void ResolveSelfAppearance(ref AppearanceData appData,
			ref ResolveAppearanceContext info)
		{
			if ((faceName !=null && faceName.Length > 0) && 
				( AppearancePropFlags.FontName & info.flags ) != 0 )
			{
				appData.FontData.Name = faceName;
				info.flags ^= AppearancePropFlags.FontName;
			}
			if (Color.Empty != color &&
				( AppearancePropFlags.ForeColor & info.flags ) != 0 )
			{
				appData.ForeColor = color;
				info.flags ^= AppearancePropFlags.ForeColor;
			}
			if ( ( AppearancePropFlags.FontSize  & info.flags ) != 0 )
			{
				float fontSizeInPoints = this.GetFontSizeInPoints(ref info);
				// Zero means no size was set, so the flag stays open.
				if (0 != fontSizeInPoints)
				{
					appData.FontData.SizeInPoints = fontSizeInPoints;
					info.flags ^= AppearancePropFlags.FontSize;
				}
			}
		}

		#endregion ResolveSelfAppearance 

		#region ReadAttribute 

		public override bool ReadAttribute(string attributeName, string attributeValue)
		{
			if (attributeValue != null && attributeValue.Length > 0)
			{
				try
				{
					if (Parser.StringEquals("face", attributeName, true))
					{
						this.FaceName = attributeValue;
						return true;
					}
					else if (Parser.StringEquals("color", attributeName, true))
					{
						try
						{
							// A color the converter cannot parse leaves the old color in place,
							// yet the attribute still counts as handled.
							this.Color = (Color)new ColorConverter().ConvertFromString(attributeValue);
						}
						catch
						{
						}
						return true;
					}
					else if (Parser.StringEquals("size", attributeName, true))
					{
						bool inPoints = false;
						// A bare "pt" is not stripped; int.Parse then throws, and the outer catch
						// hands the attribute to the base class.
						if (attributeValue.EndsWith("pt") && attributeValue.Length > 2)
						{
							attributeValue = attributeValue.Substring(0, attributeValue.Length-2);
							inPoints = true;
						}
						bool relative = false;
						// A leading sign marks the size relative; int.Parse keeps the sign, so
						// "-1" stores -1 relative.
						if ('-' == attributeValue[0] || '+' == attributeValue[0])
							relative = true;
						int fontSize = int.Parse(attributeValue, NumberStyles.Number);
						this.SetFontSize(fontSize, relative, inPoints);

						return true;
					}
				}
				catch
				{
				}
			}
			return base.ReadAttribute (attributeName, attributeValue);
		}

		#endregion ReadAttribute 
	}
}
