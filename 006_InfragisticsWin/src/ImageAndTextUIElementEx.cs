using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


namespace Infragistics.Win
{
	#region UIImageAndTextElement

	/// <summary>
	/// ImageAndTextUIElementEx class.
	/// </summary>
    public class ImageAndTextUIElementEx : ImageAndTextUIElement, IUIElementImageAndTextProvider, IUIElementProvider
    {
        #region Private Members

        /// <summary>
        /// Each field mirrors one IUIElementImageAndTextProvider member; this element acts as its
        /// own provider.
        /// </summary>
        private TextPlacement textplacement;
        private System.Drawing.Size scaledSize;
        private Image image;
        private System.Drawing.Size imagepadding;
        private ScaleImage scaleimage;
        private string text;
        private HotkeyPrefix hotkey;
        private bool wraptext;
        private bool vertical;
        private bool multiline;
        private System.Drawing.Size textpadding;
        private bool shadowimage;
        private Size padding;
        private bool reserveShadowSpace;
        private bool useTextPlacement;

        private bool rotateText;
        private HAlign imageHAlign;
        private VAlign imageVAlign;
        private HAlign textHAlign;
        private VAlign textVAlign;
        private int angle;

        /// <summary>
        /// Set by BeforeDrawChild only when DrawUsingAngle and cleared by AfterDrawChild; the two
        /// calls must come in pairs.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsContainer graphicsContainer;
        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Creates a new instance of the element with the specified parent element.
        /// </summary>
        /// <param name="parent">The parent element</param>
        public ImageAndTextUIElementEx(UIElement parent) : base(parent)
        {
        }

        #endregion // Constructor

        #region Public Methods

        #region RotateText
        /// <summary>
        /// Gets/sets whether the element's text is rotated in the same direction as the angle property.
        /// </summary>
        /// <remarks>
        /// <para>This setting indicates that the text that is rendered for the element should be rotated by the specified angle.</para>
        /// <para>When a rotation angle is not specified, the rotation of the text is also controlled by the <see cref="Vertical"/> property.</para>
        /// </remarks>
        public bool RotateText
        {
            get
            {
                return this.rotateText;
            }
            set
            {
                if (this.rotateText == value)
                    return;

                this.rotateText = value;

                // Text rotation changes only the drawing, not the layout, so a repaint is enough.
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }
        #endregion //RotateText

        #region UseTextPlacement
        /// <summary>
        /// Specifies whether the element should use text placement.
        /// </summary>
        public bool UseTextPlacement
        {
            get
            {
                return this.useTextPlacement;
            }
            set
            {
                if (this.useTextPlacement == value)
                    return;

                // Text placement changes how the children are laid out, so positioning must run
                // again, not only a repaint.
                this.useTextPlacement = value;
                // Since we are not going to position the text like we
                // normally do, let the element know this.
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }
        #endregion //UseTextPlacement

        #region Padding
        /// <summary>
        /// Gets/sets the number of pixels around the edge of the element which should be left unused when layout out the image and text of the element.
        /// </summary>
        public Size Padding
        {
            get
            {
                return this.padding;
            }
            set
            {
                if (this.padding == value)
                    return;

                // Padding changes the layout, so the children are marked dirty even during
                // drawing; only the invalidate is skipped then.
                this.padding = value;

                // We can't call invalidate as we may need to position the child elements
                // since they will need to be repositioned
                this.DirtyChildElements(!this.IsDrawing);
            }
        }
        #endregion // Padding

        #region ReserveShadowSpace

        /// <summary>
        /// Returns/sets whether the image will reserve space at the
        /// bottom-rigth corner for the shadow.
        /// </summary>
        public bool ReserveShadowSpace
        {
            get
            {
                return this.reserveShadowSpace;
            }
            set
            {
                if (this.reserveShadowSpace == value)
                    return;

                this.reserveShadowSpace = value;

                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion // ReserveShadowSpace

        #region ShadowImage

        /// <summary>
        /// Returns/sets whether the image will draw a shadow
        /// </summary>
        public bool ShadowImage
        {
            get
            {
                return this.shadowimage;
            }
            set
            {
                if (this.shadowimage == value)
                    return;

                this.shadowimage = value;
                // position
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }

        #endregion // ShadowImage

        #region TextPlacement

        /// <summary>
        /// Returns or sets where the image will be displayed with relation
        /// to the text.
        /// </summary>
        public TextPlacement TextPlacement
        {
            get
            {
                return this.textplacement;
            }
            set
            {
                if (this.textplacement == value)
                    return;

                this.textplacement = value;
                // position
                this.DirtyChildElements(!this.IsDrawing);
            }
        }

        #endregion // TextPlacement

        #region ScaledImageSize

        /// <summary>
        /// Returns or sets the size of the image after it has been scaled
        /// </summary>
        public Size ScaledImageSize
        {
            get
            {
                return this.scaledSize;
            }
            set
            {
                if (this.scaledSize == value)
                    return;

                this.scaledSize = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion 

        #region Image

        /// <summary>
        /// Returns or sets the image
        /// </summary>
        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                if (this.image == value)
                    return;

                this.image = value;
                // position
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
        }

        #endregion // Image

        #region ImagePadding

        /// <summary>
        /// Returns or sets the padding around the image
        /// </summary>
        public System.Drawing.Size ImagePadding
        {
            get
            {
                return this.imagepadding;
            }
            set
            {
                if (this.imagepadding == value)
                    return;

                this.imagepadding = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion //ImagePadding

        #region ScaleImage

        /// <summary>
        /// Returns or sets the way in which the image should be scaled
        /// </summary>
        public ScaleImage ScaleImage
        {
            get
            {
                return this.scaleimage;
            }
            set
            {
                if (this.scaleimage == value)
                    return;

                this.scaleimage = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion // ScaleImage

        #region Text

        /// <summary>
        /// Returns or sets the text
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (this.text == value)
                    return;

                this.text = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion // Text

        #region TextPadding

        /// <summary>
        /// Returns or sets the padding around the text
        /// </summary>
        public System.Drawing.Size TextPadding
        {
            get
            {
                return this.textpadding;
            }
            set
            {
                if (this.textpadding == value)
                    return;

                this.textpadding = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion //TextPadding

        #region HotkeyPrefix

        /// <summary>
        /// Returns or sets the hotkey behavior
        /// </summary>
        public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
        {
            get
            {
                return this.hotkey;
            }
            set
            {
                if (this.hotkey == value)
                    return;

                this.hotkey = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion // HotkeyPrefix 

        #region MultiLine

        /// <summary>
        /// Returns or sets whether the text is multi-line
        /// </summary>
        public bool MultiLine
        {
            get
            {
                return this.multiline;
            }
            set
            {
                if (this.multiline == value)
                    return;

                this.multiline = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion //MultiLine 

        #region Vertical
        /// <summary>
        /// Gets/set whether the text is vertical.
        /// </summary>
        public bool Vertical
        {
            get
            {
                return this.vertical;
            }
            set
            {
                if (this.vertical == value)
                    return;

                this.vertical = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }
        #endregion // Vertical

        #region Wraptext

        /// <summary>
        /// Returns or sets whether the text should wrap to new lines
        /// when any single line needs more horizontal space than is available 
        /// in the element.
        /// </summary>
        public bool WrapText
        {
            get
            {
                return this.wraptext;
            }
            set
            {
                if (this.wraptext == value)
                    return;

                this.wraptext = value;
                // position
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }
        #endregion WrapText

        #region ImageHAlign
        /// <summary>
        /// Specifies the horizontal alignment of the image within the element.
        /// </summary>
        public HAlign ImageHAlign
        {
            get { return this.imageHAlign; }
            set
            {
                if (value == this.imageHAlign)
                    return;

                this.imageHAlign = value;

                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }
        #endregion // ImageHAlign

        #region ImageVAlign
        /// <summary>
        /// Specifies the vertical alignment of the image within the element.
        /// </summary>
        public VAlign ImageVAlign
        {
            get { return this.imageVAlign; }
            set
            {
                if (value == this.imageVAlign)
                    return;

                this.imageVAlign = value;

                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }
        #endregion // ImageVAlign

        #region TextHAlign
        /// <summary>
        /// Specifies the horizontal alignment of the text within the element.
        /// </summary>
        public HAlign TextHAlign
        {
            get { return this.textHAlign; }
            set
            {
                if (value == this.textHAlign)
                    return;
                this.textHAlign = value;
                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }
        #endregion // TextHAlign

        #region TextVAlign
        /// <summary>
        /// Specifies the vertical alignment of the text within the element.
        /// </summary>
        public VAlign TextVAlign
        {
            get { return this.textVAlign; }
            set
            {
                if (value == this.textVAlign)
                    return;

                this.textVAlign = value;

                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }
        #endregion // TextVAlign

        #region Angle
        /// <summary>
        /// Gets/sets the number of degrees to rotate the element. Positive values are clockwise.
        /// </summary>
        /// <remarks>
        /// <para>The specified angle is used to determine the rotation of the full element is but only a number of degrees greater than or equal to 0 and less than 360.</para>
        /// </remarks>
        public int Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                // Compared with the value before it is normalized, so setting 360 when 0 is stored
                // still goes through.
                if (value == this.angle)
                    return;

                // The value is stored in the range 0 to 359: -90 is stored
                // as 270 and 370 as 10.
                this.angle = ((value % 360) + 360) % 360;

                if (!this.IsDrawing)
                    this.DirtyChildElements(true);
            }
        }
        #endregion //Angle

        #endregion //Public Methods

        #region Private Methods

        private bool DrawUsingAngle
        {
            get
            {
                // A nonzero angle rotates the whole element only when text rotation and vertical
                // text do not take over the angle.
                return this.angle != 0 && !this.RotateText && !this.Vertical;
            }
        }
        #endregion //Private Methods

        #region IUIElementProvider
        Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
        {
            // Every border side is reported, but the border style is None, so nothing is drawn.
            return Border3DSide.Left
                | Border3DSide.Top
                | Border3DSide.Right
                | Border3DSide.Bottom
                | Border3DSide.Middle;
        }

        UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
        {
            return UIElementBorderStyle.None;
        }

        Cursor IUIElementProvider.GetCursor(UIElement element)
        {
            return null;
        }

        void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each alignment fills in a requested property only if it has not been set yet, then
            // clears its flag so a later resolver will not set it again.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) &&
                (requestedProps & AppearancePropFlags.ImageHAlign) != AppearancePropFlags.Empty)
            {
                appearance.ImageHAlign = this.ImageHAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) &&
                (requestedProps & AppearancePropFlags.ImageVAlign) != AppearancePropFlags.Empty)
            {
                appearance.ImageVAlign = this.ImageVAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
                (requestedProps & AppearancePropFlags.TextHAlign) != AppearancePropFlags.Empty)
            {
                appearance.TextHAlign = this.TextHAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
                (requestedProps & AppearancePropFlags.TextVAlign) != AppearancePropFlags.Empty)
            {
                appearance.TextVAlign = this.TextVAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }
        }
        #endregion //IUIElementProvider

        #region IUIElementImageAndTextProvider
        bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
        {
            return this.reserveShadowSpace;
        }
        bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
        {
            return this.ShadowImage;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
        {
            return this.ScaledImageSize;
        }

        TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
        {
            return this.TextPlacement;
        }

        ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
        {
            return this.ScaleImage;
        }

        System.Drawing.Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
        {
            return this.Image;
        }

        string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
        {
            return this.Text;
        }

        bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
        {
            return this.MultiLine;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
        {
            return this.TextPadding;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
        {
            return this.ImagePadding;
        }

        void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // Pressed or styled buttons shift their text; with a parent that is not a button the
            // rect is left unchanged.
            ButtonUIElementBase parentButton = this.parentElement as ButtonUIElementBase;

            if (parentButton != null)
            {
                // Use the button specific offset for the text so that button types
                // which provide their own offsets are handled as well.
                //
                Size textOffset = DrawCache.GetButtonTextOffset(parentButton.ButtonState, parentButton.ButtonStyle, parentButton.ButtonType);
                displayRect.Offset(textOffset.Width, textOffset.Height);
            }
        }

        void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
        {
            // The same rule applies to the image offset: a button parent only.
            ButtonUIElementBase parentButton = this.parentElement as ButtonUIElementBase;

            if (parentButton != null)
            {
                // Use the button specific offset for the image.
                //
                Size imageOffset = DrawCache.GetButtonImageOffset(parentButton.ButtonState, parentButton.ButtonStyle, parentButton.ButtonType);
                displayRect.Offset(imageOffset.Width, imageOffset.Height);
            }
        }

        bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
        {
            return this.Vertical;
        }

        HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
        {
            return this.HotkeyPrefix;
        }

        bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
        {
            return this.WrapText;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
        {
            return this.Padding;
        }

        bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
        {
            return this.useTextPlacement;
        }

        bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
        {
            return this.rotateText;
        }
        #endregion //IUIElementImageAndTextProvider

        #region Base class overrides

        #region ClipChildren
        /// <summary>
        /// Children are always clipped; ClipRectChildren widens the clip when the element is
        /// rotated.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }
        #endregion ClipChildren

        #region ClipRectChildren
        protected override Rectangle ClipRectChildren
        {
            get
            {
                // When we rotate the child the region to which the children are clipped is likely not
                // large enough to avoid clipping the child because the clip rect was still being calculated
                // prior to the rotate.
                if (this.DrawUsingAngle && this.Parent != null)
                {
                    Rectangle parentRect = this.Parent.RectInsideBorders;
                    Rectangle myRect = this.RectInsideBorders;
                    // Corners rotated about the center give the rotated bounds; for example 100x20
                    // at 90 degrees gives about 20x100 around the same center, then trimmed to the
                    // parent.
                    Point centerPt = new Point(myRect.Left + myRect.Width / 2, myRect.Top + myRect.Height / 2);
                    System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                    m.RotateAt(this.angle, centerPt);

                    Point[] points = new Point[]
					{
						myRect.Location,
						new Point(myRect.Right, myRect.Bottom),
						new Point(myRect.Left, myRect.Bottom),
						new Point(myRect.Right, myRect.Top),
					};

                    m.TransformPoints(points);

                    int left = Math.Min(Math.Min(Math.Min(points[0].X, points[1].X), points[2].X), points[3].X);
                    int top = Math.Min(Math.Min(Math.Min(points[0].Y, points[1].Y), points[2].Y), points[3].Y);
                    int right = Math.Max(Math.Max(Math.Max(points[0].X, points[1].X), points[2].X), points[3].X);
                    int bottom = Math.Max(Math.Max(Math.Max(points[0].Y, points[1].Y), points[2].Y), points[3].Y);

                    // Intersecting with the parent keeps the rotated children from drawing beyond
                    // their parent.
                    return Rectangle.Intersect(Rectangle.FromLTRB(left, top, right, bottom), parentRect);
                }

                return base.ClipRectChildren;
            }
        }
        #endregion //ClipRectChildren

        #region IntersectChildElementInvalidRect
        protected override Rectangle IntersectChildElementInvalidRect(UIElement element, Rectangle invalidRect)
        {
            if (this.DrawUsingAngle == false)
                return base.IntersectChildElementInvalidRect(element, invalidRect);

            // since the children are being drawn at an angle, don't clip the invalidrect to the
            // client rect
            return Rectangle.Intersect(invalidRect, this.RectInsideBorders);
        }
        #endregion //IntersectChildElementInvalidRect

        #region BeforeDrawChild
        protected override void BeforeDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase)
        {
            // The container keeps this rotation from spilling onto later drawing; AfterDrawChild
            // ends it.
            if (this.DrawUsingAngle)
            {
                // save the container in case we have to draw a z-order child (e.g. an EditorButton
                // element which it embeds) that would otherwise get rotated
                this.graphicsContainer = drawParams.Graphics.BeginContainer();
                Rectangle myRect = this.Rect;
                Point[] rotationPoint = new Point[] { new Point(myRect.Left + myRect.Width / 2, myRect.Top + myRect.Height / 2) };

                System.Drawing.Drawing2D.Matrix m = drawParams.Graphics.Transform;
                // The rotation is prepended so it works in element coordinates, about the element
                // center, before any transform already on the graphics.
                m.RotateAt(this.angle, rotationPoint[0], System.Drawing.Drawing2D.MatrixOrder.Prepend);

                drawParams.Graphics.Transform = m;
                m.Dispose();
            }
        }
        #endregion //BeforeDrawChild

        #region AfterDrawChild
        protected override void AfterDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase)
        {
            // restore the container if it was saved
            if (this.graphicsContainer != null)
            {
                drawParams.Graphics.EndContainer(this.graphicsContainer);
                this.graphicsContainer = null;
            }
        }
        #endregion //AfterDrawChild

        #region WantsDrawNotifications
        protected override bool WantsDrawNotifications
        {
            get
            {
                // Button parents need the draw callbacks too, even without rotation.
                return this.angle != 0 || this.parentElement is ButtonUIElementBase;
            }
        }
        #endregion //WantsDrawNotifications
        #endregion Base class overrides
    }
	#endregion UIImageAndTextElement
}
