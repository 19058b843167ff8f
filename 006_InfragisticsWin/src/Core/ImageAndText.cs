using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Where the text goes in relation to the image.
	/// </summary>
	public enum TextPlacement
	{
		RightOfImage,
		LeftOfImage,
		BelowImage,
		AboveImage
	}

	public enum ScaleImage
	{
		Never,
		OnlyWhenNeeded,
		Always
	}

	/// <summary>
	/// Supplies the borders, cursor and appearance of an element.
	/// </summary>
	public interface IUIElementProvider
	{
		Border3DSide GetBorderSides( UIElement element );
		UIElementBorderStyle GetBorderStyle( UIElement element );
		Cursor GetCursor( UIElement element );
		void InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps );
	}

	/// <summary>
	/// Supplies the image, text and their layout settings of an ImageAndTextUIElement.
	/// </summary>
	public interface IUIElementImageAndTextProvider
	{
		bool ReserveShadowSpace( ImageAndTextUIElement element );
		bool ShadowImage( ImageAndTextUIElement element );
		Size GetScaledImageSize( ImageAndTextUIElement element );
		TextPlacement GetTextPlacement( ImageAndTextUIElement element );
		ScaleImage ScaleImage( ImageAndTextUIElement element );
		Image GetImage( ImageAndTextUIElement element );
		string GetText( ImageAndTextUIElement element );
		bool IsMultiLine( ImageAndTextUIElement element );
		Size GetTextPadding( ImageAndTextUIElement element );
		Size GetImagePadding( ImageAndTextUIElement element );
		void AdjustTextDisplayRect( ImageAndTextUIElement element, ref Rectangle displayRect );
		void AdjustImageDisplayRect( ImageAndTextUIElement element, ref Rectangle displayRect );
		bool IsVertical( ImageAndTextUIElement element );
		HotkeyPrefix HotkeyPrefix( ImageAndTextUIElement element );
		bool WrapText( ImageAndTextUIElement element );
		Size GetPadding( ImageAndTextUIElement element );
		bool UseTextPlacement( ImageAndTextUIElement element );
		bool RotateText( ImageAndTextUIElement element );
	}

	/// <summary>
	/// Shows an image and a text laid out by its provider: the element itself when it implements
	/// the interface, or the one its parent hands it.
	/// </summary>
	public class ImageAndTextUIElement : UIElement
	{
		private const int ShadowOffset = 2;
		internal IUIElementImageAndTextProvider provider;

		public ImageAndTextUIElement( UIElement parent ) : base( parent )
		{
		}

		protected virtual IUIElementImageAndTextProvider Provider
		{
			// A provider stored in the field wins over the element itself implementing the
			// interface.
			get { return this.provider ?? this as IUIElementImageAndTextProvider; }
		}

		private IUIElementProvider ElementProvider
		{
			// This is the opposite precedence to Provider: the element's own IUIElementProvider
			// wins over the stored provider.
			get { return this as IUIElementProvider ?? this.provider as IUIElementProvider; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.ElementProvider != null ? this.ElementProvider.GetBorderStyle( this ) : UIElementBorderStyle.None; }
		}

		protected override Border3DSide BorderSides
		{
			get { return this.ElementProvider != null ? this.ElementProvider.GetBorderSides( this ) : base.BorderSides; }
		}

		public override Cursor Cursor
		{
			get { return this.ElementProvider != null ? this.ElementProvider.GetCursor( this ) : null; }
		}

		/// <summary>
		/// Resolves the requested properties from the element provider, then the defaults.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appearance, AppearancePropFlags requestedProps )
		{
			// The provider runs first and may clear flags in requestedProps by ref; the defaults
			// are then merged with the flags that remain.
			if ( this.ElementProvider != null )
				this.ElementProvider.InitElementAppearance( this, ref appearance, ref requestedProps );

			AppearanceData defaults = new AppearanceData();
			defaults.ForeColor = SystemColors.ControlText;
			defaults.ImageHAlign = HAlign.Left;
			defaults.ImageVAlign = VAlign.Middle;
			defaults.TextHAlign = HAlign.Left;
			defaults.TextVAlign = VAlign.Middle;
			AppearanceData.Merge( ref appearance, ref defaults, ref requestedProps );
		}

		/// <summary>
		/// Scales proportionally to fit the bounds and may also enlarge; each side is kept at least
		/// 1. For example, 100x50 into 40x40 gives scale min(0.4, 0.8) = 0.4, so 40x20. A zero or
		/// negative size is returned unchanged, which avoids dividing by zero.
		/// </summary>
		private static Size FitInside( Size size, Size bounds )
		{
			if ( size.Width <= 0 || size.Height <= 0 )
				return size;
			float scale = Math.Min( (float)bounds.Width / size.Width, (float)bounds.Height / size.Height );
			return new Size( Math.Max( 1, (int)( size.Width * scale ) ), Math.Max( 1, (int)( size.Height * scale ) ) );
		}

		/// <summary>
		/// An unrecognised HAlign falls to left and an unrecognised VAlign to middle. Centering
		/// uses integer division, so a size larger than the bounds gets a negative offset.
		/// </summary>
		private static Rectangle Align( Size size, Rectangle bounds, HAlign h, VAlign v )
		{
			int x = h == HAlign.Center ? bounds.Left + ( bounds.Width - size.Width ) / 2
				: h == HAlign.Right ? bounds.Right - size.Width : bounds.Left;
			int y = v == VAlign.Top ? bounds.Top
				: v == VAlign.Bottom ? bounds.Bottom - size.Height : bounds.Top + ( bounds.Height - size.Height ) / 2;
			return new Rectangle( x, y, size.Width, size.Height );
		}

		/// <summary>
		/// Places the image (scaled, padded, with room for its shadow) on the side its text
		/// placement or alignment gives, and the text in the rest.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt on every layout: the old ones are disposed first. With no
			// provider, the element is left with no children.
			UIElementsCollection old = this.childElementsCollection;
			this.childElementsCollection = null;
			if ( old != null )
				old.DisposeElements();

			IUIElementImageAndTextProvider p = this.Provider;
			if ( p == null )
				return;

			AppearanceData app = new AppearanceData();
			this.ResolveAppearance( ref app, AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.ForeColor );

			// Padding comes off each side: 100x20 with padding 4x2 leaves 92x16.
			Rectangle work = this.RectInsideBorders;
			Size padding = p.GetPadding( this );
			work.Inflate( -padding.Width, -padding.Height );
			Rectangle textRect = work;

			Image image = p.GetImage( this );
			if ( image != null )
			{
				Size size = image.Size;
				ScaleImage scale = p.ScaleImage( this );
				// OnlyWhenNeeded scales only when either side overflows the padded area.
				if ( scale == ScaleImage.Always || ( scale == ScaleImage.OnlyWhenNeeded && ( size.Width > work.Width || size.Height > work.Height ) ) )
				{
					Size scaled = p.GetScaledImageSize( this );
					// An empty scaled size means fit into the work area while keeping the aspect
					// ratio.
					size = scaled.IsEmpty ? FitInside( size, work.Size ) : scaled;
				}

				bool shadow = p.ShadowImage( this );
				// Room for the shadow is kept whenever either flag is set, so shadowed and
				// unshadowed images take the same space.
				int reserve = shadow || p.ReserveShadowSpace( this ) ? ShadowOffset : 0;
				Size imagePadding = p.GetImagePadding( this );
				// For example, a 16x16 image with image padding 2x1 and a shadow gives a block of
				// 16+4+2 by 16+2+2, that is 22x20.
				Size block = new Size( size.Width + 2 * imagePadding.Width + reserve, size.Height + 2 * imagePadding.Height + reserve );

				// Without UseTextPlacement, a right-aligned image puts the text to its left, and
				// any other alignment puts it to the right.
				TextPlacement placement = p.UseTextPlacement( this ) ? p.GetTextPlacement( this )
					: app.ImageHAlign == HAlign.Right ? TextPlacement.LeftOfImage : TextPlacement.RightOfImage;
				// A centered image can only occur with RightOfImage here; it gets the whole work
				// area, and the text keeps the whole area too.
				bool centered = !p.UseTextPlacement( this ) && app.ImageHAlign == HAlign.Center;

				Rectangle blockRect = work;
				switch ( placement )
				{
					case TextPlacement.RightOfImage:
						// The block is clipped to the work width, so the text width drops to zero
						// rather than going negative.
						blockRect.Width = Math.Min( block.Width, work.Width );
						if ( !centered )
						{
							textRect.X = blockRect.Right;
							textRect.Width = work.Right - blockRect.Right;
						}
						break;
					case TextPlacement.LeftOfImage:
						blockRect.Width = Math.Min( block.Width, work.Width );
						blockRect.X = work.Right - blockRect.Width;
						textRect.Width = blockRect.Left - work.Left;
						break;
					case TextPlacement.BelowImage:
						blockRect.Height = Math.Min( block.Height, work.Height );
						textRect.Y = blockRect.Bottom;
						textRect.Height = work.Bottom - blockRect.Bottom;
						break;
					case TextPlacement.AboveImage:
						blockRect.Height = Math.Min( block.Height, work.Height );
						blockRect.Y = work.Bottom - blockRect.Height;
						textRect.Height = blockRect.Top - work.Top;
						break;
				}
				if ( centered )
					blockRect = work;

				// Padding and shadow room come off the block before aligning. The shadow room is
				// taken from the right and bottom, where the offset shadow is drawn.
				blockRect.Inflate( -imagePadding.Width, -imagePadding.Height );
				blockRect.Width -= reserve;
				blockRect.Height -= reserve;
				// The image keeps its size even when the block is smaller, so it can extend past
				// the block.
				Rectangle imageRect = Align( size, blockRect, app.ImageHAlign, app.ImageVAlign );
				p.AdjustImageDisplayRect( this, ref imageRect );

				ImageUIElement imageElement = new ImageUIElement( this, image, shadow );
				imageElement.Rect = imageRect;
				this.ChildElements.Add( imageElement );
			}

			string text = p.GetText( this );
			// Null or empty text adds no text element.
			if ( text != null && text.Length > 0 )
			{
				Size textPadding = p.GetTextPadding( this );
				textRect.Inflate( -textPadding.Width, -textPadding.Height );
				p.AdjustTextDisplayRect( this, ref textRect );

				StringFormat format = new StringFormat();
				format.HotkeyPrefix = p.HotkeyPrefix( this );
				format.Trimming = StringTrimming.EllipsisCharacter;
				if ( !p.WrapText( this ) )
					format.FormatFlags |= StringFormatFlags.NoWrap;
				// Rotated text takes its direction from the element's angle, not from Vertical.
				if ( p.IsVertical( this ) && !p.RotateText( this ) )
					format.FormatFlags |= StringFormatFlags.DirectionVertical;
				// CRLF is replaced first so that it becomes one space, not two.
				if ( !p.IsMultiLine( this ) )
					text = text.Replace( "\r\n", " " ).Replace( '\n', ' ' ).Replace( '\r', ' ' );
				// Center maps to Center and Right to Far; anything else maps to Near. For the
				// vertical case, Top maps to Near, Bottom to Far, and anything else to Center.
				format.Alignment = app.TextHAlign == HAlign.Center ? StringAlignment.Center
					: app.TextHAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = app.TextVAlign == VAlign.Top ? StringAlignment.Near
					: app.TextVAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;

				TextUIElement textElement = new TextUIElement( this, text, format, app.ForeColor );
				textElement.Rect = textRect;
				this.ChildElements.Add( textElement );
			}
		}

		/// <summary>
		/// Draws an image, with a gray copy offset behind it when shadowed.
		/// </summary>
		private class ImageUIElement : UIElement
		{
			private Image image;
			private bool shadow;

			internal ImageUIElement( UIElement parent, Image image, bool shadow ) : base( parent )
			{
				this.image = image;
				this.shadow = shadow;
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle r = this.Rect;
				// The shadow is drawn first, offset down and right by ShadowOffset, so the image
				// paints over it.
				if ( this.shadow )
				{
					Rectangle s = r;
					s.Offset( ShadowOffset, ShadowOffset );
					ControlPaint.DrawImageDisabled( drawParams.Graphics, this.image, s.X, s.Y, Color.Transparent );
				}
				drawParams.Graphics.DrawImage( this.image, r );
			}
		}

		/// <summary>
		/// Draws a text with the parent's font.
		/// </summary>
		private class TextUIElement : UIElement
		{
			private string text;
			private StringFormat format;
			private Color color;

			internal TextUIElement( UIElement parent, string text, StringFormat format, Color color ) : base( parent )
			{
				this.text = text;
				this.format = format;
				this.color = color;
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Control control = this.Control;
				// Falls back to the default font when the element has no control.
				Font font = control != null ? control.Font : Control.DefaultFont;
				using ( Brush brush = new SolidBrush( this.color ) )
					drawParams.Graphics.DrawString( this.text, font, brush, this.Rect, this.format );
			}
		}
	}
}
