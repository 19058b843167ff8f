using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The phase of drawing an element is in when its parent is told about it.
	/// </summary>
	public enum DrawPhase
	{
		ChildElements
	}

	/// <summary>
	/// The kind of mouse input that may make an element repaint.
	/// </summary>
	public enum UIElementInputType
	{
		MouseDownUp,
		MouseEnterLeave
	}

	/// <summary>
	/// What a drawing element is handed.
	/// </summary>
	public struct UIElementDrawParams
	{
		private Graphics graphics;

		public UIElementDrawParams( Graphics graphics )
		{
			this.graphics = graphics;
		}

		public Graphics Graphics
		{
			get { return this.graphics; }
		}
	}

	/// <summary>
	/// A list of elements; entries may be left null by callers that take elements out of it.
	/// </summary>
	public class UIElementsCollection : ArrayList
	{
		public UIElementsCollection( int capacity ) : base( capacity )
		{
		}

		/// <summary>
		/// Disposes every element in the list and empties it.
		/// </summary>
		public void DisposeElements()
		{
			foreach ( object o in this )
			{
				UIElement element = o as UIElement;
				if ( element != null )
					element.Dispose();
			}
			this.Clear();
		}
	}

	/// <summary>
	/// A rectangle of a control that positions, draws and hit-tests its child elements. Children
	/// are positioned lazily, the first time they are needed after DirtyChildElements.
	/// </summary>
	public abstract class UIElement : IDisposable
	{
		protected UIElement parentElement;
		protected UIElementsCollection childElementsCollection;
		private Rectangle rect;
		private bool childElementsDirty = true;
		private bool drawing;
		private bool disposed;

		protected UIElement( UIElement parent )
		{
			this.parentElement = parent;
		}

		public UIElement Parent
		{
			get { return this.parentElement; }
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// The control the element draws on, from the root element.
		/// </summary>
		public virtual Control Control
		{
			get { return this.parentElement != null ? this.parentElement.Control : null; }
		}

		public Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if ( this.rect == value )
					return;

				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		internal static int GetBorderWidth( UIElementBorderStyle style )
		{
			return style == UIElementBorderStyle.Inset ? 2 : 0;
		}

		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.rect;
				int width = GetBorderWidth( this.BorderStyle );
				r.Inflate( -width, -width );
				return r;
			}
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if ( this.childElementsCollection == null )
					this.childElementsCollection = new UIElementsCollection( 4 );
				return this.childElementsCollection;
			}
		}

		public bool HasChildElements
		{
			get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; }
		}

		/// <summary>
		/// True while this element or one of its ancestors is drawing.
		/// </summary>
		public bool IsDrawing
		{
			get { return this.drawing || ( this.parentElement != null && this.parentElement.IsDrawing ); }
		}

		public virtual Cursor Cursor
		{
			get { return null; }
		}

		public virtual void Invalidate()
		{
			Control control = this.Control;
			if ( control != null && !control.IsDisposed )
				control.Invalidate( this.rect );
		}

		public void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		public void DirtyChildElements( bool invalidate )
		{
			this.childElementsDirty = true;
			if ( invalidate )
				this.Invalidate();
		}

		internal void VerifyChildElements()
		{
			if ( !this.childElementsDirty )
				return;

			this.childElementsDirty = false;
			this.PositionChildElements();
		}

		protected virtual void PositionChildElements()
		{
		}

		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		protected virtual Rectangle ClipRectChildren
		{
			get { return this.RectInsideBorders; }
		}

		protected virtual bool WantsDrawNotifications
		{
			get { return false; }
		}

		protected virtual Rectangle IntersectChildElementInvalidRect( UIElement element, Rectangle invalidRect )
		{
			return Rectangle.Intersect( invalidRect, element.Rect );
		}

		protected virtual void BeforeDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}

		protected virtual void AfterDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}

		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.BorderStyle == UIElementBorderStyle.Inset )
				ControlPaint.DrawBorder3D( drawParams.Graphics, this.rect, Border3DStyle.Sunken, this.BorderSides );
		}

		protected virtual Border3DSide BorderSides
		{
			// Middle would fill the inside as well.
			get { return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom; }
		}

		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draws the element and the children that the invalid rect touches.
		/// </summary>
		public void Draw( Graphics graphics, Rectangle invalidRect )
		{
			UIElementDrawParams drawParams = new UIElementDrawParams( graphics );
			this.DrawElement( ref drawParams, Rectangle.Intersect( invalidRect, this.rect ) );
		}

		private void DrawElement( ref UIElementDrawParams drawParams, Rectangle invalidRect )
		{
			if ( invalidRect.IsEmpty || this.disposed )
				return;

			this.VerifyChildElements();
			this.drawing = true;
			try
			{
				this.DrawBackColor( ref drawParams );
				this.DrawBorders( ref drawParams );
				this.DrawForeground( ref drawParams );

				if ( !this.HasChildElements )
					return;

				Graphics g = drawParams.Graphics;
				Region oldClip = null;
				if ( this.ClipChildren )
				{
					oldClip = g.Clip;
					g.SetClip( this.ClipRectChildren, CombineMode.Intersect );
				}

				object[] children = this.childElementsCollection.ToArray();
				foreach ( object o in children )
				{
					UIElement child = o as UIElement;
					if ( child == null )
						continue;

					Rectangle childInvalid = this.IntersectChildElementInvalidRect( child, invalidRect );
					if ( childInvalid.IsEmpty )
						continue;

					if ( this.WantsDrawNotifications )
						this.BeforeDrawChild( ref drawParams, DrawPhase.ChildElements );

					child.DrawElement( ref drawParams, childInvalid );

					if ( this.WantsDrawNotifications )
						this.AfterDrawChild( ref drawParams, DrawPhase.ChildElements );
				}

				if ( oldClip != null )
				{
					g.Clip = oldClip;
					oldClip.Dispose();
				}
			}
			finally
			{
				this.drawing = false;
			}
		}

		/// <summary>
		/// The deepest element whose rect holds the point, the last child first; null when the
		/// point is outside this element.
		/// </summary>
		public UIElement ElementFromPoint( Point point )
		{
			if ( !this.rect.Contains( point ) )
				return null;

			this.VerifyChildElements();
			if ( this.HasChildElements )
			{
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement child = this.childElementsCollection[ i ] as UIElement;
					UIElement hit = child != null ? child.ElementFromPoint( point ) : null;
					if ( hit != null )
						return hit;
				}
			}
			return this;
		}

		/// <summary>
		/// The first descendant (children positioned first) that is of the type.
		/// </summary>
		public UIElement GetDescendant( Type type )
		{
			this.VerifyChildElements();
			if ( !this.HasChildElements )
				return null;

			foreach ( object o in this.childElementsCollection )
			{
				UIElement child = o as UIElement;
				if ( child == null )
					continue;
				if ( type.IsInstanceOfType( child ) )
					return child;
				UIElement found = child.GetDescendant( type );
				if ( found != null )
					return found;
			}
			return null;
		}

		internal bool IsSelfOrAncestorOf( UIElement element )
		{
			for ( ; element != null; element = element.parentElement )
			{
				if ( element == this )
					return true;
			}
			return false;
		}

		// Mouse handlers return true when they handled the message; otherwise the parent is asked.
		protected internal virtual bool OnMouseDown( MouseEventArgs e )
		{
			return false;
		}

		protected internal virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		protected internal virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		protected internal virtual void OnMouseEnter()
		{
		}

		protected internal virtual void OnMouseLeave()
		{
		}

		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			if ( this.childElementsCollection != null )
				this.childElementsCollection.DisposeElements();
		}
	}

	/// <summary>
	/// The root element of a control: it invalidates the control and hands mouse input to the
	/// element under the mouse.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		private Control control;
		private UIElement elementUnderMouse;
		private UIElement mouseDownElement;

		public ControlUIElementBase( Control control ) : base( null )
		{
			this.control = control;
		}

		public override Control Control
		{
			get { return this.control; }
		}

		public void ProcessMouseDown( MouseEventArgs e )
		{
			this.mouseDownElement = this.ElementFromPoint( e.Location );
			for ( UIElement element = this.mouseDownElement; element != null; element = element.Parent )
			{
				if ( element.OnMouseDown( e ) )
				{
					this.mouseDownElement = element;
					return;
				}
			}
		}

		public void ProcessMouseUp( MouseEventArgs e )
		{
			UIElement element = this.mouseDownElement != null && !this.mouseDownElement.Disposed
				? this.mouseDownElement : this.ElementFromPoint( e.Location );
			this.mouseDownElement = null;
			for ( ; element != null; element = element.Parent )
			{
				if ( element.OnMouseUp( e ) )
					break;
			}
			this.ProcessMouseMove( e );
		}

		public void ProcessMouseMove( MouseEventArgs e )
		{
			UIElement element = this.ElementFromPoint( e.Location );
			this.SetElementUnderMouse( element );

			Cursor cursor = null;
			for ( UIElement el = element; el != null; el = el.Parent )
			{
				el.OnMouseMove( e );
				if ( cursor == null )
					cursor = el.Cursor;
			}
			this.control.Cursor = cursor ?? Cursors.Default;
		}

		public void ProcessMouseLeave()
		{
			this.SetElementUnderMouse( null );
		}

		private void SetElementUnderMouse( UIElement element )
		{
			UIElement old = this.elementUnderMouse;
			if ( old == element )
				return;

			this.elementUnderMouse = element;
			for ( UIElement el = old; el != null && !el.IsSelfOrAncestorOf( element ); el = el.Parent )
				el.OnMouseLeave();
			for ( UIElement el = element; el != null && !el.IsSelfOrAncestorOf( old ); el = el.Parent )
				el.OnMouseEnter();
		}
	}
}
