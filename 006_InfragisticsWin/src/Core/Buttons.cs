using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum UIElementButtonType
	{
		PushButton
	}

	/// <summary>
	/// How a button element draws its borders; Default takes the element's own style.
	/// </summary>
	public enum UIElementButtonStyle
	{
		Default,
		Button,
		Flat,
		Borderless
	}

	public enum UIElementButtonState
	{
		Normal,
		MouseOver,
		Pressed
	}

	/// <summary>
	/// Offsets of a button's content for its state and style.
	/// </summary>
	public static class DrawCache
	{
		/// <summary>
		/// A pressed button with raised borders moves its text one pixel right and down.
		/// </summary>
		public static Size GetButtonTextOffset( UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type )
		{
			return state == UIElementButtonState.Pressed && style == UIElementButtonStyle.Button ? new Size( 1, 1 ) : Size.Empty;
		}

		public static Size GetButtonImageOffset( UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type )
		{
			return GetButtonTextOffset( state, style, type );
		}
	}

	/// <summary>
	/// An element drawn as a button: pressed while the left button is held on it, hot while the
	/// mouse is over it.
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		private UIElementButtonType buttonType;
		private UIElementButtonState buttonState;

		protected ButtonUIElementBase( UIElement parent ) : this( parent, UIElementButtonType.PushButton )
		{
		}

		protected ButtonUIElementBase( UIElement parent, UIElementButtonType buttonType ) : base( parent )
		{
			this.buttonType = buttonType;
		}

		public UIElementButtonType ButtonType
		{
			get { return this.buttonType; }
		}

		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Button; }
		}

		public UIElementButtonState ButtonState
		{
			get { return this.buttonState; }
		}

		private int ButtonBorderWidth
		{
			get
			{
				switch ( this.ButtonStyle )
				{
					case UIElementButtonStyle.Button: return 2;
					case UIElementButtonStyle.Flat: return 1;
					default: return 0;
				}
			}
		}

		public Rectangle RectInsideButtonBorders
		{
			get
			{
				Rectangle r = this.RectInsideBorders;
				r.Inflate( -this.ButtonBorderWidth, -this.ButtonBorderWidth );
				return r;
			}
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( this.ButtonStyle != UIElementButtonStyle.Borderless )
				drawParams.Graphics.FillRectangle( SystemBrushes.Control, this.RectInsideBorders );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			Rectangle r = this.RectInsideBorders;
			bool pressed = this.buttonState == UIElementButtonState.Pressed;
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Button:
					ControlPaint.DrawBorder3D( drawParams.Graphics, r, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised );
					break;
				case UIElementButtonStyle.Flat:
					if ( this.buttonState != UIElementButtonState.Normal )
						ControlPaint.DrawBorder( drawParams.Graphics, r, pressed ? SystemColors.ControlDark : SystemColors.ControlDarkDark, ButtonBorderStyle.Solid );
					break;
			}
		}

		private void SetState( UIElementButtonState state )
		{
			if ( this.buttonState == state )
				return;

			this.buttonState = state;
			// The content moves with the pressed state, so it is positioned again.
			if ( this.HasChildElements )
			{
				foreach ( object child in this.childElementsCollection )
				{
					if ( child is UIElement )
						( (UIElement)child ).DirtyChildElements( false );
				}
			}
			this.DirtyChildElements();
		}

		protected internal override bool OnMouseDown( MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.SetState( UIElementButtonState.Pressed );
			return true;
		}

		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( this.buttonState != UIElementButtonState.Pressed )
				return false;

			bool inside = this.Rect.Contains( e.Location );
			this.SetState( inside ? UIElementButtonState.MouseOver : UIElementButtonState.Normal );
			if ( inside )
				this.OnClick();
			return true;
		}

		protected internal override void OnMouseEnter()
		{
			if ( this.buttonState == UIElementButtonState.Normal )
				this.SetState( UIElementButtonState.MouseOver );
		}

		protected internal override void OnMouseLeave()
		{
			if ( this.buttonState == UIElementButtonState.MouseOver )
				this.SetState( UIElementButtonState.Normal );
		}

		/// <summary>
		/// Called when the left button is pressed and released over the element.
		/// </summary>
		protected virtual void OnClick()
		{
		}
	}

	/// <summary>
	/// A button showing an image and text that a provider supplies.
	/// </summary>
	public abstract class ImageAndTextButtonUIElementBase : ButtonUIElementBase
	{
		protected ImageAndTextButtonUIElementBase( UIElement parent ) : base( parent )
		{
		}

		protected ImageAndTextButtonUIElementBase( UIElement parent, UIElementButtonType buttonType ) : base( parent, buttonType )
		{
		}

		protected abstract IUIElementImageAndTextProvider Provider { get; }

		protected override void PositionChildElements()
		{
			ImageAndTextUIElement element = this.HasChildElements ? this.childElementsCollection[ 0 ] as ImageAndTextUIElement : null;
			if ( element == null || element.Disposed )
				element = new ImageAndTextUIElement( this );

			element.provider = this.Provider;
			element.Rect = this.RectInsideButtonBorders;
			element.DirtyChildElements( false );

			this.ChildElements.Clear();
			this.ChildElements.Add( element );
		}
	}
}
