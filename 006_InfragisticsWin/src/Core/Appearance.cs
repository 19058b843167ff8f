using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	public enum VAlign
	{
		Default,
		Top,
		Middle,
		Bottom
	}

	public enum TextTrimming
	{
		Default,
		None
	}

	/// <summary>
	/// One bit per appearance property; used to ask for properties and to tell which are still
	/// to be resolved.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		Empty = 0,
		ForeColor = 0x1,
		BackColor = 0x2,
		FontBold = 0x4,
		FontItalic = 0x8,
		FontUnderline = 0x10,
		FontName = 0x20,
		FontSize = 0x40,
		ImageHAlign = 0x80,
		ImageVAlign = 0x100,
		TextHAlign = 0x200,
		TextVAlign = 0x400,
		Cursor = 0x800,
		TextTrimming = 0x1000,
		ImageBackground = 0x2000,
		ImageBackgroundStretchMargins = 0x4000,
		FontData = FontBold | FontItalic | FontUnderline | FontName | FontSize,
		AllRender = 0x7FFF
	}

	/// <summary>
	/// Font settings; each unset member (Default, null, 0) leaves the base font's value.
	/// </summary>
	public struct FontData
	{
		public DefaultableBoolean Bold;
		public DefaultableBoolean Italic;
		public DefaultableBoolean Underline;
		public string Name;
		public float SizeInPoints;

		/// <summary>
		/// A new font from the base font with the set members applied, or null when nothing
		/// differs from the base font.
		/// </summary>
		public Font CreateFont( Font baseFont )
		{
			FontStyle style = Apply( Apply( Apply( baseFont.Style, FontStyle.Bold, this.Bold ),
				FontStyle.Italic, this.Italic ), FontStyle.Underline, this.Underline );
			string name = this.Name != null && this.Name.Length > 0 ? this.Name : baseFont.Name;
			float size = this.SizeInPoints > 0 ? this.SizeInPoints : baseFont.SizeInPoints;

			if ( style == baseFont.Style && name == baseFont.Name && size == baseFont.SizeInPoints )
				return null;

			return new Font( name, size, style, GraphicsUnit.Point );
		}

		private static FontStyle Apply( FontStyle style, FontStyle bit, DefaultableBoolean value )
		{
			if ( value == DefaultableBoolean.True )
				return style | bit;
			if ( value == DefaultableBoolean.False )
				return style & ~bit;
			return style;
		}
	}

	/// <summary>
	/// Resolved appearance values. A property counts as set when it holds a value other than
	/// its default (empty color, Default, null).
	/// </summary>
	public struct AppearanceData
	{
		public Color ForeColor;
		public Color BackColor;
		public FontData FontData;
		public HAlign ImageHAlign;
		public VAlign ImageVAlign;
		public HAlign TextHAlign;
		public VAlign TextVAlign;
		public Cursor Cursor;
		public TextTrimming TextTrimming;
		public Image ImageBackground;
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins;

		/// <summary>
		/// True when every property named in the flags is set.
		/// </summary>
		public bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			for ( long bit = 1; bit <= (long)AppearancePropFlags.AllRender; bit <<= 1 )
			{
				if ( ( (long)props & bit ) != 0 && !this.IsSet( (AppearancePropFlags)bit ) )
					return false;
			}
			return true;
		}

		private bool IsSet( AppearancePropFlags prop )
		{
			switch ( prop )
			{
				case AppearancePropFlags.ForeColor: return !this.ForeColor.IsEmpty;
				case AppearancePropFlags.BackColor: return !this.BackColor.IsEmpty;
				case AppearancePropFlags.FontBold: return this.FontData.Bold != DefaultableBoolean.Default;
				case AppearancePropFlags.FontItalic: return this.FontData.Italic != DefaultableBoolean.Default;
				case AppearancePropFlags.FontUnderline: return this.FontData.Underline != DefaultableBoolean.Default;
				case AppearancePropFlags.FontName: return this.FontData.Name != null && this.FontData.Name.Length > 0;
				case AppearancePropFlags.FontSize: return this.FontData.SizeInPoints > 0;
				case AppearancePropFlags.ImageHAlign: return this.ImageHAlign != HAlign.Default;
				case AppearancePropFlags.ImageVAlign: return this.ImageVAlign != VAlign.Default;
				case AppearancePropFlags.TextHAlign: return this.TextHAlign != HAlign.Default;
				case AppearancePropFlags.TextVAlign: return this.TextVAlign != VAlign.Default;
				case AppearancePropFlags.Cursor: return this.Cursor != null;
				case AppearancePropFlags.TextTrimming: return this.TextTrimming != TextTrimming.Default;
				case AppearancePropFlags.ImageBackground: return this.ImageBackground != null;
				case AppearancePropFlags.ImageBackgroundStretchMargins: return this.ImageBackgroundStretchMargins != null;
			}
			return false;
		}

		/// <summary>
		/// Copies each requested property that the source has set into the destination and clears
		/// its flag, so a later (lower priority) source cannot set it again.
		/// </summary>
		public static void Merge( ref AppearanceData destination, ref AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			for ( long bit = 1; bit <= (long)AppearancePropFlags.AllRender; bit <<= 1 )
			{
				AppearancePropFlags prop = (AppearancePropFlags)bit;
				if ( ( requestedProps & prop ) == 0 || !source.IsSet( prop ) )
					continue;

				switch ( prop )
				{
					case AppearancePropFlags.ForeColor: destination.ForeColor = source.ForeColor; break;
					case AppearancePropFlags.BackColor: destination.BackColor = source.BackColor; break;
					case AppearancePropFlags.FontBold: destination.FontData.Bold = source.FontData.Bold; break;
					case AppearancePropFlags.FontItalic: destination.FontData.Italic = source.FontData.Italic; break;
					case AppearancePropFlags.FontUnderline: destination.FontData.Underline = source.FontData.Underline; break;
					case AppearancePropFlags.FontName: destination.FontData.Name = source.FontData.Name; break;
					case AppearancePropFlags.FontSize: destination.FontData.SizeInPoints = source.FontData.SizeInPoints; break;
					case AppearancePropFlags.ImageHAlign: destination.ImageHAlign = source.ImageHAlign; break;
					case AppearancePropFlags.ImageVAlign: destination.ImageVAlign = source.ImageVAlign; break;
					case AppearancePropFlags.TextHAlign: destination.TextHAlign = source.TextHAlign; break;
					case AppearancePropFlags.TextVAlign: destination.TextVAlign = source.TextVAlign; break;
					case AppearancePropFlags.Cursor: destination.Cursor = source.Cursor; break;
					case AppearancePropFlags.TextTrimming: destination.TextTrimming = source.TextTrimming; break;
					case AppearancePropFlags.ImageBackground: destination.ImageBackground = source.ImageBackground; break;
					case AppearancePropFlags.ImageBackgroundStretchMargins: destination.ImageBackgroundStretchMargins = source.ImageBackgroundStretchMargins; break;
				}
				requestedProps &= ~prop;
			}
		}
	}

	/// <summary>
	/// The parts of an ImageBackground, in pixels from each edge, that are not stretched.
	/// </summary>
	public class ImageBackgroundStretchMargins
	{
		private int left, top, right, bottom;

		public ImageBackgroundStretchMargins( int left, int top, int right, int bottom )
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left { get { return this.left; } }
		public int Top { get { return this.top; } }
		public int Right { get { return this.right; } }
		public int Bottom { get { return this.bottom; } }
	}

	/// <summary>
	/// An appearance object: settings that are merged into an AppearanceData.
	/// </summary>
	public abstract class AppearanceBase
	{
		public abstract Image ImageBackground { get; set; }

		public abstract ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }

		/// <summary>
		/// Merges the set and requested properties into the data and clears their flags.
		/// </summary>
		public abstract void MergeData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps );
	}

	public class Appearance : AppearanceBase
	{
		private AppearanceData data;

		public Color ForeColor
		{
			get { return this.data.ForeColor; }
			set { this.data.ForeColor = value; }
		}

		public override Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set { this.data.ImageBackground = value; }
		}

		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			// Unset margins read as zero margins: the whole image stretches.
			get { return this.data.ImageBackgroundStretchMargins ?? new ImageBackgroundStretchMargins( 0, 0, 0, 0 ); }
			set { this.data.ImageBackgroundStretchMargins = value; }
		}

		public override void MergeData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appearance, ref this.data, ref requestedProps );
		}
	}
}
