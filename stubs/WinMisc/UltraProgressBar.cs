// Stand-in for the progress bar control of another assembly that is not in the repo: a small
// working replacement over a WinForms Control, with only the members the stretch margins preview
// form calls. It fills its face with its Appearance's ImageBackground, stretched except for the
// ImageBackgroundStretchMargins, and draws the filled part and text. Compiled into
// Infragistics.Win (see its csproj), whose Appearance and UIElementBorderStyle it uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : Control
	{
		private Appearance appearance = new Appearance();
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Inset;
		private bool textVisible = true;
		private bool supportThemes = true;
		private int value;

		public UltraProgressBar()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		public Appearance Appearance
		{
			get { return this.appearance; }
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.Invalidate(); }
		}

		public bool TextVisible
		{
			get { return this.textVisible; }
			set { this.textVisible = value; this.Invalidate(); }
		}

		/// <summary>
		/// Kept for callers; this stand-in never draws with the system theme.
		/// </summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}

		/// <summary>
		/// The percentage done, 0 to 100.
		/// </summary>
		public int Value
		{
			get { return this.value; }
			set { this.value = Math.Max( 0, Math.Min( 100, value ) ); this.Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Rectangle r = this.ClientRectangle;
			e.Graphics.Clear( this.BackColor );

			if ( this.borderStyle == UIElementBorderStyle.Inset )
			{
				ControlPaint.DrawBorder3D( e.Graphics, r, Border3DStyle.Sunken );
				r.Inflate( -2, -2 );
			}

			Image image = this.appearance.ImageBackground;
			if ( image != null )
				DrawStretched( e.Graphics, image, r, this.appearance.ImageBackgroundStretchMargins );

			Rectangle done = new Rectangle( r.X, r.Y, r.Width * this.value / 100, r.Height );
			if ( !done.IsEmpty )
				e.Graphics.FillRectangle( SystemBrushes.Highlight, done );

			if ( this.textVisible )
				TextRenderer.DrawText( e.Graphics, this.value + "%", this.Font, r, this.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
		}

		/// <summary>
		/// Draws the image into the rect in nine parts: the corners keep their size, the edges
		/// stretch along their side and the middle stretches both ways.
		/// </summary>
		private static void DrawStretched( Graphics g, Image image, Rectangle dest, ImageBackgroundStretchMargins m )
		{
			// Flipped tiling keeps a stretched part from blending in pixels of its neighbours.
			ImageAttributes attributes = new ImageAttributes();
			attributes.SetWrapMode( WrapMode.TileFlipXY );
			int[] sx = { 0, m.Left, image.Width - m.Right, image.Width };
			int[] sy = { 0, m.Top, image.Height - m.Bottom, image.Height };
			int[] dx = { dest.Left, dest.Left + m.Left, dest.Right - m.Right, dest.Right };
			int[] dy = { dest.Top, dest.Top + m.Top, dest.Bottom - m.Bottom, dest.Bottom };

			for ( int row = 0; row < 3; row++ )
			{
				for ( int col = 0; col < 3; col++ )
				{
					Rectangle src = Rectangle.FromLTRB( sx[ col ], sy[ row ], sx[ col + 1 ], sy[ row + 1 ] );
					Rectangle dst = Rectangle.FromLTRB( dx[ col ], dy[ row ], dx[ col + 1 ], dy[ row + 1 ] );
					if ( src.Width > 0 && src.Height > 0 && dst.Width > 0 && dst.Height > 0 )
						g.DrawImage( image, dst, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attributes );
				}
			}
			attributes.Dispose();
		}
	}
}
