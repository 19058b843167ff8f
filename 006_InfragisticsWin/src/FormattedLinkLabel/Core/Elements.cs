using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The element a FormattedLinkEditor renders an owner's value in: it parses the value and
	/// holds one FormattedTextUIElement inside its borders and padding.
	/// </summary>
	public class FormattedLinkEmbeddableUIElement : EmbeddableUIElementBase
	{
		private object lastValue;
		private ParsedFormattedTextValue parsedValue;

		public FormattedLinkEmbeddableUIElement( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		protected override void PositionChildElements()
		{
			FormattedLinkEditor editor = (FormattedLinkEditor)this.Editor;
			object value = this.Owner.GetValue( this.OwnerContext );

			// The same value keeps its parsed tree, so the mouse state on its links stays.
			if ( this.parsedValue == null || !object.Equals( value, this.lastValue ) )
			{
				this.parsedValue = editor.ParseValue( value, this.Owner, this.OwnerContext );
				this.lastValue = value;
			}

			FormattedTextUIElement textElement = this.HasChildElements ? this.childElementsCollection[ 0 ] as FormattedTextUIElement : null;
			if ( textElement == null || textElement.Disposed )
				textElement = new FormattedTextUIElement( this );

			textElement.Initialize( new LinkRendererInfo( editor, this.Owner, this.OwnerContext ), this.parsedValue );

			Rectangle rect = this.RectInsideBorders;
			Size padding = EmbeddableEditorBase.GetPadding( this.Owner, this.OwnerContext, Size.Empty );
			rect.Inflate( -padding.Width, -padding.Height );
			textElement.Rect = rect;

			this.ChildElements.Clear();
			this.ChildElements.Add( textElement );
		}
	}

	/// <summary>
	/// Lays out a parsed value in its rect as text section children and keeps the mouse state of
	/// its links.
	/// </summary>
	internal class FormattedTextUIElement : UIElement
	{
		private LinkRendererInfo rendererInfo;
		private ParsedFormattedTextValue value;
		private FormattedTextUIStateInfo stateInfo;

		internal FormattedTextUIElement( UIElement parent ) : base( parent )
		{
			this.stateInfo = new FormattedTextUIStateInfo( this );
		}

		internal void Initialize( LinkRendererInfo rendererInfo, ParsedFormattedTextValue value )
		{
			this.rendererInfo = rendererInfo;
			if ( this.value != value )
			{
				this.value = value;
				this.stateInfo.Reset();
			}
			this.DirtyChildElements( false );
		}

		public ParsedFormattedTextValue Value
		{
			get { return this.value; }
		}

		internal LinkRendererInfo RendererInfo
		{
			get { return this.rendererInfo; }
		}

		internal FormattedTextUIStateInfo StateInfo
		{
			get { return this.stateInfo; }
		}

		protected override bool ClipChildren
		{
			get { return true; }
		}

		protected override void PositionChildElements()
		{
			if ( this.value == null || this.rendererInfo == null )
			{
				if ( this.childElementsCollection != null )
					this.childElementsCollection.DisposeElements();
				return;
			}

			EmbeddableEditorOwnerBase owner = this.rendererInfo.Owner;
			// Without a graphics from the owner (no control handle yet) text is measured on a
			// bitmap.
			Graphics g = owner.GetCachedGraphics( this.rendererInfo.OwnerContext );
			Bitmap bitmap = g == null ? new Bitmap( 1, 1 ) : null;
			if ( bitmap != null )
				g = Graphics.FromImage( bitmap );
			try
			{
				this.value.RootNode.PositionElements( this.rendererInfo, g, this.rendererInfo.BaseFont, this.RectInsideBorders, true, this, this.stateInfo );
			}
			finally
			{
				if ( bitmap != null )
				{
					g.Dispose();
					bitmap.Dispose();
				}
				else
					owner.ReleaseCachedGraphics( g );
			}
		}
	}

	/// <summary>
	/// Draws one piece of a text node on the line's baseline, and passes the mouse to the state
	/// of its FormattedTextUIElement.
	/// </summary>
	internal class TextSectionUIElement : UIElement
	{
		/// <summary>
		/// Distance of the text baseline from the element top.
		/// </summary>
		internal int textBaseLine;
		private NodeText node;
		private string text;

		internal TextSectionUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( NodeText node, string text )
		{
			this.node = node;
			this.text = text;
		}

		internal NodeText Node
		{
			get { return this.node; }
		}

		internal string Text
		{
			get { return this.text; }
		}

		private FormattedTextUIElement TextElement
		{
			get { return this.Parent as FormattedTextUIElement; }
		}

		private AppearanceData ResolveAppearance( AppearancePropFlags flags )
		{
			AppearanceData appData = new AppearanceData();
			FormattedTextUIElement textElement = this.TextElement;
			if ( textElement == null || textElement.RendererInfo == null )
				return appData;

			ResolveAppearanceContext context = new ResolveAppearanceContext( textElement.RendererInfo,
				textElement.RendererInfo.BaseFont, textElement.StateInfo, flags );
			this.node.ResolveAppearance( ref appData, ref context );
			return appData;
		}

		public override Cursor Cursor
		{
			get { return this.ResolveAppearance( AppearancePropFlags.Cursor ).Cursor; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			FormattedTextUIElement textElement = this.TextElement;
			if ( this.text == null || textElement == null || textElement.RendererInfo == null )
				return;

			AppearanceData appData = this.ResolveAppearance( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor );
			Font baseFont = textElement.RendererInfo.BaseFont;
			Font font = appData.FontData.CreateFont( baseFont );
			Color color = appData.ForeColor.IsEmpty ? SystemColors.ControlText : appData.ForeColor;
			if ( !textElement.RendererInfo.IsEnabled )
				color = SystemColors.GrayText;

			// The underline is drawn on the baseline here, as not every GDI+ draws a font's
			// underline.
			Font drawFont = font ?? baseFont;
			Font plainFont = drawFont.Underline ? new Font( drawFont, drawFont.Style & ~FontStyle.Underline ) : null;
			try
			{
				using ( Brush brush = new SolidBrush( color ) )
				using ( StringFormat format = PositionElementsCache.CreateStringFormat( true ) )
					drawParams.Graphics.DrawString( this.text, plainFont ?? drawFont, brush, this.Rect.Location, format );

				if ( plainFont != null )
				{
					int y = this.Rect.Top + this.textBaseLine + 1;
					using ( Pen pen = new Pen( color ) )
						drawParams.Graphics.DrawLine( pen, this.Rect.Left, y, this.Rect.Right - 1, y );
				}
			}
			finally
			{
				if ( font != null )
					font.Dispose();
				if ( plainFont != null )
					plainFont.Dispose();
			}
		}

		protected internal override bool OnMouseDown( MouseEventArgs e )
		{
			FormattedTextUIElement textElement = this.TextElement;
			return textElement != null && textElement.StateInfo.OnMouseDown( this, e );
		}

		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			FormattedTextUIElement textElement = this.TextElement;
			return textElement != null && textElement.StateInfo.OnMouseUp( this, e );
		}

		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			FormattedTextUIElement textElement = this.TextElement;
			if ( textElement != null )
				textElement.StateInfo.OnMouseMove( this, e );
		}

		protected internal override void OnMouseLeave()
		{
			FormattedTextUIElement textElement = this.TextElement;
			if ( textElement != null )
				textElement.StateInfo.OnMouseLeave();
		}
	}

	/// <summary>
	/// Which node the mouse is over (hot tracked) and which it was pressed on, for the nodes of
	/// one FormattedTextUIElement; repaints the nodes whose look depends on it.
	/// </summary>
	internal class FormattedTextUIStateInfo
	{
		private FormattedTextUIElement element;
		private NodeBase hotTrackedNode;
		private NodeBase mouseDownNode;

		internal FormattedTextUIStateInfo( FormattedTextUIElement element )
		{
			this.element = element;
		}

		internal IFormattedLinkLabelOwner Owner
		{
			get { return this.element.RendererInfo; }
		}

		internal bool IsMouseDownOnNode( NodeBase node )
		{
			return node != null && node == this.mouseDownNode;
		}

		internal bool IsNodeHotTracked( NodeBase node )
		{
			return node != null && node == this.hotTrackedNode;
		}

		internal void Reset()
		{
			this.hotTrackedNode = null;
			this.mouseDownNode = null;
		}

		/// <summary>
		/// Repaints the text sections of the node and its descendants.
		/// </summary>
		internal void InvalidateDescendants( NodeBase node )
		{
			if ( !this.element.HasChildElements )
				return;

			foreach ( object o in this.element.ChildElements )
			{
				TextSectionUIElement section = o as TextSectionUIElement;
				if ( section != null && section.Node != null && section.Node.IsDescendantOf( node ) )
					section.Invalidate();
			}
		}

		/// <summary>
		/// The innermost node, from the section's node up, with a mouse action at the point.
		/// </summary>
		private NodeBase GetActionNode( TextSectionUIElement section, MouseEventArgs e )
		{
			for ( NodeBase node = section.Node; node != null; node = node.Parent )
			{
				if ( node.HasMouseActionAt( this, section, e ) )
					return node;
			}
			return null;
		}

		private void InvalidateIfNeeded( NodeBase node, UIElementInputType inputType )
		{
			if ( node != null && node.ShouldInvalidate( this, inputType ) )
				this.InvalidateDescendants( node );
		}

		private void SetHotTrackedNode( NodeBase node )
		{
			if ( node == this.hotTrackedNode )
				return;

			NodeBase old = this.hotTrackedNode;
			this.hotTrackedNode = node;
			this.InvalidateIfNeeded( old, UIElementInputType.MouseEnterLeave );
			this.InvalidateIfNeeded( node, UIElementInputType.MouseEnterLeave );
		}

		internal void OnMouseMove( TextSectionUIElement section, MouseEventArgs e )
		{
			this.SetHotTrackedNode( this.GetActionNode( section, e ) );
		}

		internal void OnMouseLeave()
		{
			this.SetHotTrackedNode( null );
		}

		internal bool OnMouseDown( TextSectionUIElement section, MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			NodeBase node = this.GetActionNode( section, e );
			this.mouseDownNode = node;
			this.InvalidateIfNeeded( node, UIElementInputType.MouseDownUp );
			return node != null;
		}

		/// <summary>
		/// A release over the node the mouse was pressed on clicks it.
		/// </summary>
		internal bool OnMouseUp( TextSectionUIElement section, MouseEventArgs e )
		{
			NodeBase node = this.mouseDownNode;
			if ( node == null )
				return false;

			this.mouseDownNode = null;
			this.InvalidateIfNeeded( node, UIElementInputType.MouseDownUp );

			UIElement under = this.element.ElementFromPoint( e.Location );
			TextSectionUIElement underSection = under as TextSectionUIElement;
			if ( underSection != null && underSection.Node != null && underSection.Node.IsDescendantOf( node ) )
				node.OnClick( this, underSection, e.Location );
			return true;
		}
	}
}
