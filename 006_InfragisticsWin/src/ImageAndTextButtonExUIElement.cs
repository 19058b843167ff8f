using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A button element that contains a child element of type <see cref="ImageAndTextUIElementEx"/>.
    /// </summary>
	public class ImageAndTextButtonExUIElement : ButtonUIElementBase
	{
		#region Private Vars
		/// <summary>
		/// Built lazily and rebuilt if disposed, so the getter never hands back a disposed child.
		/// </summary>
		private ImageAndTextUIElementEx imageAndTextElement = null;
		private UIElementButtonStyle style = UIElementButtonStyle.Default;

		#endregion Private Vars

		#region Constructors

        /// <summary>
        /// Creates a new instance of an element
        /// </summary>
        /// <param name="parent">The parent element</param>
		public ImageAndTextButtonExUIElement( UIElement parent ) : base( parent )
		{
			
		}

		#endregion Constructors
	
		#region Base Class Overrides

		#region Public Properties 

		#region ImageAndTextElement
		/// <summary>
		/// Returns the child element.
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				// A child element disposed by a layout pass is replaced instead of being reused.
				if ( this.imageAndTextElement == null || this.imageAndTextElement.Disposed )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}
		}
		#endregion ImageAndTextElement

		#region Style
		/// <summary>
		/// Returns/set the Style of the button element. If 'Default' is specified 
		/// then the ButtonStyle will be used.
		/// </summary> 
		public UIElementButtonStyle Style
		{
			get 
			{
				// Default falls back to the base ButtonStyle, so both ButtonStyle and Style report
				// the resolved style.
				return this.style == UIElementButtonStyle.Default ? base.ButtonStyle : this.style; 
			}

			set 
			{
				if ( this.style == value )
					return;

				this.style = value;

				// The style changes the border, so the children are marked dirty even during
				// drawing; only the invalidate is skipped then.
				this.DirtyChildElements( !this.IsDrawing );
			}
		}
		#endregion Style

		#region ButtonStyle 
		/// <summary>
		/// Gets the button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.Style; }
		}
		
		#endregion ButtonStyle

		#endregion Public Properties

		#region Private/Internal Methods
		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// reset the child elements collection since we don't care to preserve the
			// percentages and anchors for the embedable elements
			this.childElementsCollection = null;

			// explicitly assign the first element's rect to the rect available to
			// the embeddable elements
			this.ImageAndTextElement.Rect = this.RectInsideButtonBorders;

			// add the child element for (re)display
			this.ChildElements.Add( this.ImageAndTextElement );
		} 
		#endregion PositionChildElements
		#endregion Private/Internal Methods
		#endregion Base Class Overrides
	}

}
