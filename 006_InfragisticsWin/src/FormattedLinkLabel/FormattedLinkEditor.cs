#region Using directives

using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

#endregion // Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
    #region FormattedLinkEditor Class

    /// <summary>
    /// UltraFormattedLinkLabel's editor.
    /// </summary>
    public class FormattedLinkEditor : EmbeddableEditorButtonBase, ICloneable
    {
        #region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="FormattedLinkEditor"/> class.
        /// </summary>
        public FormattedLinkEditor( ) : this( null )
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FormattedLinkEditor"/> class with the specified default owner.
        /// </summary>
        /// <param name="defaultOwner"></param>
        public FormattedLinkEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
        {
        }

        #endregion // Constructor

        #region Events

        /// <summary>
        /// Event that gets fired when a link is clicked.
        /// </summary>
        [ LocalizedDescription("LD_UltraFormattedLinkLabel_E_LinkClicked") ]
        public event LinkClickedEventHandler LinkClicked;

        /// <summary>
        /// Event that gets fired when the Value could not be parsed.
        /// </summary>
        [ LocalizedDescription("LD_FormattedLinkEditor_E_ParseError") ]
        public event ParseErrorEventHandler ParseError;

        #endregion // Events

        #region EmbeddableEditorBase Overrides

        #region CanEditType

        /// <summary>
        /// Determines if this editor can be used for editing the specified type
        /// </summary>
        /// <param name="type">Type of value being edited</param>
        /// <returns>True if this editor is not read only and can edit the specified type</returns>
        public override bool CanEditType(Type type) 
        {
            // The editor is display-only, so no type is editable.
            return false;
        }

        #endregion // CanEditType

        #region CanRenderType

        /// <summary>
        /// Determines if this embeddable renderer can be used to render/paint the specified type
        /// </summary>
        /// <param name="type">Type to be rendered</param>
        /// <returns>True if this renderer can draw the specified type</returns>
        public override bool CanRenderType(Type type)
        {
            // Any type can be rendered, because values that fail to parse fall back to their
            // ToString() text.
            return true;
        }

        #endregion // CanRenderType

        #region CanFocus

        /// <summary>
        /// Indicates whether EmbeddableEditorBase derived class can get focus.
        /// </summary>
        public override bool CanFocus
        {
            get
            {
                // The editor never takes focus; Focus and Focused below agree with this.
                return false;
            }
        }

        #endregion // CanFocus

        #region Clone

        /// <summary>
        /// Creates a copy of this editor.
        /// </summary>
        /// <param name="defaultOwner">The default owner for the copy.</param>
        /// <returns>A new editor initialized from this one.</returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            FormattedLinkEditor embeddableRendererBase = new FormattedLinkEditor(defaultOwner);
            // The copy takes its settings, including the shared visited-links manager, from this
            // editor.
            embeddableRendererBase.InitializeFrom(this);
            return embeddableRendererBase;
            
        }

        #endregion // Clone

        #region CurrentEditText

        /// <summary>
        /// Gets the current text typed in the FormattedLinkEditor element.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Editor must be in edit mode.
        /// </exception>
        public override string CurrentEditText
        {
            get
            {
                // Reading this outside edit mode throws InvalidOperationException.
                this.EnsureInEditMode( );

                // The text is returned without formatting codes.
                return this.GetText( true );
            }
        }

        #endregion // CurrentEditText

        #region Value

        /// <summary>
        /// The current value of the editor.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Setting the value outside edit mode throws InvalidOperationException.
                this.EnsureInEditMode( );

                base.Value = this.GetDataFilteredDestinationValue( value, 
                    ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
            }
        }

        #endregion // Value

        #region Focus

        /// <summary>
        /// Attempts to give the focus to the embeddable element that represents the editor, if present. Such
        /// elements include EmbeddableTextBoxUIElement.
        /// </summary>
        public override bool Focus()
        {
            return false;
        }

        #endregion // Focus

        #region Focused

        /// <summary>
        /// Returns true if embeddable element that represents the editor is focused.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return false;
            }
        }

        #endregion // Focused

        #region GetEmbeddableElement

        /// <summary>
        /// Returns the EmbeddableUIElementBase derived element for this renderer.EmbeddableUIElementBase
        /// derived elements are used for drawing cell values when not in edit mode. For editing
        /// the element associated with the editor is used (TextBoxBaseElement).
        /// </summary>
        /// <param name="parentElement">Owning element</param>
        /// <param name="owner">The owner of the DisplayRenderer</param>
        /// <param name="ownerContext">The owner specific context</param>
        /// <param name="includeEditElements">True to include nested child edit elements</param>
        /// <param name="reserveSpaceForEditElements">True to reserve space for edit child elements</param>
        /// <param name="drawOuterBorders">True to include border chrome</param>
        /// <param name="isToolTip">True if this element is going to be used for rendering tooltips. Used during initialization.</param>
        /// <param name="previousElement">Previous element used for rendering this value</param>
        /// <returns></returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(
            UIElement parentElement,
            EmbeddableEditorOwnerBase owner, 
            object ownerContext, 
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders, 
            bool isToolTip, 
            EmbeddableUIElementBase previousElement)
        {
            #region Reuse Element

            FormattedLinkEmbeddableUIElement reuseableElement = null;

            // attempt to reuse 
            //
            if ((previousElement != null) && (previousElement.GetType().Equals(typeof(FormattedLinkEmbeddableUIElement))))	
                reuseableElement = previousElement as FormattedLinkEmbeddableUIElement;

            // special case handling
            // 
            if (
                (previousElement != null) && (this.ElementBeingEdited == previousElement)
                )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement;
            }

            // A non-edited element is reused only under the same parent; otherwise a new one is
            // created.
            if ((null != reuseableElement) && (parentElement == reuseableElement.Parent))
            {
                reuseableElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return reuseableElement;
            }




            #endregion // Reuse Element

            
            return new FormattedLinkEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

        }

        #endregion // GetEmbeddableElement

        #region GetEmbeddableElementType

        /// <summary>
        /// Returns the Type that this renderer implementation will use when creating an EmbeddableUIElement
        /// </summary>
        /// <returns>Embeddable element type</returns>
        public override Type GetEmbeddableElementType()
        {
            return typeof(FormattedLinkEmbeddableUIElement);
        }

        #endregion // GetEmbeddableElementType

        #region GetSize

        /// <summary>
        /// Derived classes should override this method to return the size (width and height) to represent the value
        /// </summary>
        /// <param name="owner">EmbeddableEditorOwnerBase for which this method is being called. Owner provides all the services</param>
        /// <param name="ownerContext">Context related to the owner for which this method is being called. For example for ValueList
        /// owner the context is the value list item which is being sized.</param>
        /// <param name="valueOnly">Returns the size needed to represent the value only without any borders and 2D shading</param>
        /// <param name="full">Returns the size needed to represent the value with shading</param>
        /// <param name="borders">Returns the size needed to represent the value with borders</param>
        /// <param name="maxTextWidth">If text needs to be wrapped then this specifies the max width the text can be wrapped to</param>
        /// <returns></returns>
        public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth)
        {
            Size sz = new Size( 0, 0 );

            // The render info ties this editor to the owner context for measuring link and format
            // styles.
            LinkRendererInfo info = new LinkRendererInfo( this, owner, ownerContext );
            
            ParsedFormattedTextValue text = this.ParseValue( owner.GetValue( ownerContext ), owner, ownerContext );

            // A value that yields no parsed text measures as 0 by 0.
            if ( null != text )
            {
                owner.GetControl( ownerContext );
                Graphics g = owner.GetCachedGraphics( ownerContext );
                Size editorOwnerBorderAndPaddingSize = new Size( 0, 0 );
                this.AdjustForBorderAndPadding( owner, ownerContext, ref editorOwnerBorderAndPaddingSize );
                // Text wraps inside the space left after the owner's borders and padding, and
                // those are added back afterwards. For example, maxTextWidth 200 with 6 pixels of
                // border and padding wraps text at 194; a text width of 150 then gives a total
                // width of 156.
                maxTextWidth -= editorOwnerBorderAndPaddingSize.Width;

                // Without cached graphics the text cannot be measured, so only the border and
                // padding size is returned.
                if ( null != g )
                {
                    try
                    {
                        // The size accumulates into sz, which starts at zero, so it equals the
                        // measured text size before borders are added.
                        Size txtSize = text.RootNode.CalcSize( info, g, maxTextWidth );
                        sz.Width += txtSize.Width;
                        sz.Height += txtSize.Height;
                    }
                    finally
                    {
                        // The cached graphics are released even when measuring throws.
                        owner.ReleaseCachedGraphics( g );
                    }
                }

                // Add the border and padding sizes.
                // 
                sz.Width += editorOwnerBorderAndPaddingSize.Width;
                sz.Height += editorOwnerBorderAndPaddingSize.Height;
            }

            return sz;
        }

        internal void AdjustForBorderAndPadding( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size )
        {
            this.AdjustSizeForOwnerBorders( owner, ownerContext, ref size );
            this.AdjustSizeForOwnerPadding( owner, ownerContext, ref size, new Size( 0, 0 ) );
        }

        #endregion // GetSize

        #region IsInputKey

        /// <summary>
        /// Indicates whether the specified key is an input key for the editor.
        /// </summary>
        /// <param name="keyData">The key to check.</param>
        /// <returns>Always false; the editor processes no input keys.</returns>
        public override bool IsInputKey(Keys keyData)
        {
            return false;
        }

        #endregion // IsInputKey

        #region InitializeFrom

        /// <summary>
        /// Copies the properties from <paramref name="source"/>.
        /// </summary>
        /// <param name="source"></param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            FormattedLinkEditor tmpSourceObject = source as FormattedLinkEditor;

            if (null != tmpSourceObject)
            {
                // Only these editor-specific settings are copied; everything else comes from the
                // base InitializeFrom above.
                this.showTitleToolTips = tmpSourceObject.showTitleToolTips;
                this.treatValueAs = tmpSourceObject.treatValueAs;
                this.underlineLinks = tmpSourceObject.underlineLinks;
                // The manager reference is shared, not copied, so the clone records visits into
                // the same manager as the source.
                this.visitedLinksManager = tmpSourceObject.visitedLinksManager;
            }
        }

        #endregion // InitializeFrom

        #region IsValid

        /// <summary>
        /// Indicates whether the given value is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Ignore the out param.
                // 
                string dummy;

                // Validity is decided by IsValidValue alone; its message is not needed here.
                return this.IsValidValue( out dummy );
            }
        }

        #endregion // IsValid	

        #region ComparesByValue

        /// <summary>
        /// Indicates whether the value compare is by value or reference
        /// </summary>
        /// <param name="owner">owner of the editor.</param>
        /// <param name="ownerContext">Context related to the owner.</param>
        /// <returns></returns>
        public override bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            // The editor doesn't support value editing so there is no point in comparing
            // the value. To improve performance, let the owner compare the references instead.
            // 
            return false;
        }

        #endregion // ComparesByValue

        #region DataValueToText

        /// <summary>
        /// Converts the given value into a string.
        /// </summary>
        /// <param name="valueToConvert">Value to be converted.</param>
        /// <param name="owner">Owner of this editor.</param>
        /// <param name="ownerContext">Context related to the owner.</param>
        /// <param name="applyFormatString">True to apply format string.</param>
        /// <returns>Returns a string representation of the value.</returns>
        public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
        {
            object val = valueToConvert;
            bool ignoreFormatString;
            string error;

            val = this.GetDataFilteredDestinationValue( val, ConversionDirection.OwnerToEditor,
                out ignoreFormatString, owner, ownerContext, out error, true, false );

            // Text is produced only when the data filter reports that the format string is to be
            // ignored; otherwise the caller gets null.
            if ( ! ignoreFormatString )
                return null;            

            Exception dummyErr;
            // No ParseError is raised here, so converting a value to text never calls user
            // handlers; the Raw fallback in ParseValue still applies.
            ParsedFormattedTextValue parsedValue = this.ParseValue( val, owner, ownerContext, false, out dummyErr );

            if ( null == parsedValue )
                return null;

            // GetText(true) strips formatting codes, so the caller gets plain display text.
            return parsedValue.GetText( true );            
        }

        #endregion // DataValueToText

        #endregion // EmbeddableEditorBase Overrides

        #region VisitedLinks

        /// <summary>
        /// A single collection is shared by all editors that have no manager of their own. It is
        /// created on first access.
        /// </summary>
        private static VisitedLinksCollection visitedLinks = null;
        
        /// <summary>
        /// VisitedLinks collection.
        /// </summary>
        public static VisitedLinksCollection VisitedLinks
        {
            get
            {
                if ( null == visitedLinks )
                    visitedLinks = new VisitedLinksCollection( );
                return visitedLinks;
            }
        }

        #endregion // VisitedLinks

        #region VisitedLinksManager

        private IVisitedLinksManager visitedLinksManager = null;        

        /// <summary>
        /// Gets and sets the visited links manager.
        /// </summary>
        public IVisitedLinksManager VisitedLinksManager
        {
            get
            {
                // A null manager falls back to the shared static collection, so the getter never
                // returns null.
                if ( null == this.visitedLinksManager )
                    return VisitedLinks;

                return this.visitedLinksManager;
            }
            set
            {
                this.visitedLinksManager = value;
            }
        }

        #endregion // VisitedLinksManager

        #region TreatValueAs

        private TreatValueAs treatValueAs = TreatValueAs.FormattedText;

        /// <summary>
        /// Specifies how to treat the Value set on the editor. If set to FormattedText, then
        /// the value will be stored in the underlying data source as is, possibly containing the
        /// formatting codes. You can check what formatting codes are supported in the topic:
        /// "Formatting Link Values in UltraFormattedLinkLabel"
        /// </summary>  
        public TreatValueAs TreatValueAs
        {
            get
            {
                return treatValueAs;
            }
            set
            {
                // Validation runs only when the value changes; undefined enum values are rejected
                // with InvalidEnumArgumentException.
                if ( value != treatValueAs )
                {
                    if ( ! System.Enum.IsDefined( typeof( TreatValueAs ), value ) )
                        throw new System.ComponentModel.InvalidEnumArgumentException("TreatValueAs", (int)value, typeof(TreatValueAs));

                    treatValueAs = value;
                }
            }
        }

        #endregion // TreatValueAs

        #region UnderlineLinks

        private UnderlineLink underlineLinks = UnderlineLink.Default;

        /// <summary>
        /// Indicates whether to underline links
        /// </summary>
        public UnderlineLink UnderlineLinks 
        {
            get
            {
                return this.underlineLinks;
            }
            set
            {
                if ( this.underlineLinks != value )
                {
                    // Casting an integer to UnderlineLink can produce an undefined value, which is
                    // rejected here before it is stored.
                    if ( ! Enum.IsDefined( typeof( UnderlineLink ), value ) )
                        throw new InvalidEnumArgumentException( "UnderlineLinks", (int)value, typeof( UnderlineLink ) );

                    this.underlineLinks = value;

                    // Listeners are notified only on an actual change.
                    this.NotifyPropChange( PropertyIds.UnderlineLinks );
                }
            }
        }

        #endregion // UnderlineLinks

        #region ShowTitleToolTips

        private DefaultableBoolean showTitleToolTips = DefaultableBoolean.Default;

        /// <summary>
        /// Indicates whether to show titles as tool tips
        /// </summary>
        public DefaultableBoolean ShowTitleToolTips 
        {
            get
            {
                return this.showTitleToolTips;
            }
            set
            {
                if ( value != this.showTitleToolTips )
                {
                    this.showTitleToolTips = value;

                    // Any cast DefaultableBoolean is stored without an IsDefined check.
                    this.NotifyPropChange( PropertyIds.ShowTitleToolTips );
                }
            }
        }

        #endregion // ShowTitleToolTips

        #region GetText

        /// <summary>
        /// Returns the text entered via keyboard.
        /// </summary>
        /// <param name="withoutFormatting">When true, the returned text does not have any formatting codes.</param>
        /// <returns></returns>
        public string GetText( bool withoutFormatting )
        {
            // This throws InvalidOperationException unless the editor is in edit mode.
            this.EnsureInEditMode( );

            UIElement editorElem = this.ElementBeingEdited;
            // The text comes from the FormattedTextUIElement found under the element being edited.
            // The result is null when there is no element, no such descendant, or no parsed value.
            FormattedTextUIElement tlUIElem = null != editorElem
                ? (FormattedTextUIElement)editorElem.GetDescendant( typeof( FormattedTextUIElement ) )
                : null;

            ParsedFormattedTextValue tlUIElemVal = null != tlUIElem ? tlUIElem.Value : null;
            if ( null != tlUIElemVal )
                return tlUIElemVal.GetText( withoutFormatting );

            return null;
        }
        
        #endregion // GetText

        #region ParseValue

        /// <summary>
        /// Parses the specified value and returns ParsedFormattedTextValue object.
        /// </summary>
        /// <param name="val">Value to parse.</param>
        /// <param name="owner">The owner of this editor.</param>
        /// <param name="ownerContext">The context related to the owner.</param>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public ParsedFormattedTextValue ParseValue( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            Exception dummy;
            // The short overload always raises ParseError on failure, so handlers can supply a
            // replacement value.
            return this.ParseValue( val, owner, ownerContext, true, out dummy );
        }

        /// <summary>
        /// Parses the specified value and returns ParsedFormattedTextValue object.
        /// </summary>
        /// <param name="val">Value to parse.</param>
        /// <param name="owner">The owner of this editor.</param>
        /// <param name="ownerContext">The context related to the owner.</param>
        /// <param name="raiseParseErrorEvent"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public ParsedFormattedTextValue ParseValue( object val, EmbeddableEditorOwnerBase owner, object ownerContext, bool raiseParseErrorEvent, out Exception error )
        {
            // error reflects only the last formatted-text attempt before the Raw fallback; the
            // fallback parse then overwrites it.
            error = null;
            TreatValueAs treatValueAs = this.TreatValueAs;
            ParsedFormattedTextValue retVal = null;

            // Each pass parses with the current TreatValueAs. On failure, if events are allowed,
            // ParseError is raised, and the handler may supply a new Value or TreatValueAs for
            // another attempt. The loop ends on a successful parse, when events are off, or when
            // the handler leaves both unchanged. It keeps going for as long as the handler changes
            // something on every pass.
            while ( true )
            {
                retVal = ParsedFormattedTextValue.Parse( val, 
                    ParsedFormattedTextValue.ToValueType( treatValueAs ), out error );

                // If parsed without an error, then return it.
                // 
                if ( null == error )
                    break;

                if ( ! raiseParseErrorEvent )
                    break;

                ParseErrorEventArgs args = new ParseErrorEventArgs( val, treatValueAs, error,
                    	owner != null ? owner.GetExternalContext( ownerContext ) : null );
                
                this.OnParseError( args );

                // Check to see if the user has changed the value. If so then use it for the
                // next iteration through the outer while loop. Otherwise break.
                // 
                if ( args.Value == val && args.TreatValueAs == treatValueAs )
                    break;

                val = args.Value;
                treatValueAs = args.TreatValueAs;
            }

            // If parsing faied, then try the raw type. The raw type doesn't require any parsing
            // in addition to the underlying TextBoxElement supporting formatting of its own.
            // 
            if ( null == retVal )
                retVal = ParsedFormattedTextValue.Parse( null != val ? val.ToString( ) : string.Empty,
                    ParsedFormattedTextValue.ValueType.Raw, out error );

            return retVal;
        }

        /// <summary>
        /// Called when setting the value fails to parse the value
        /// </summary>
        protected internal virtual void OnParseError( ParseErrorEventArgs e )
        {
            // This checks for subscribers first, since raising an event with none attached would
            // throw.
            if ( null != this.ParseError )
                this.ParseError( this, e );
        }

        #endregion // ParseValue

        #region OnLinkClicked

        /// <summary>
        /// Fires LinkClicked event.
        /// </summary>
        protected internal virtual void OnLinkClicked( LinkClickedEventArgs e )
        {
            // This checks for subscribers first, since raising an event with none attached would
            // throw.
            if ( null != this.LinkClicked )
                this.LinkClicked( this, e );
        }
        
        #endregion // OnLinkClicked

        #region EnsureInEditMode

        internal void EnsureInEditMode( )
        {
            // Members that read or set the edit state call this first, so they fail in the same
            // way outside edit mode.
            if ( ! this.IsInEditMode )
                throw new InvalidOperationException( "Editor must be in edit mode." );
        }
        
        #endregion // EnsureInEditMode

        #region ICloneable Memebrs

        object ICloneable.Clone( )
        {
            // The interface clone uses the editor's DefaultOwner as the default owner for the
            // copy.
            return this.Clone( this.DefaultOwner );
        }
        
        #endregion // ICloneable Members

        #region ThrowEditingNotSupported

        internal void ThrowEditingNotSupported( )
        {
            throw new System.NotSupportedException( "EmbeddableImageRenderer does not support editing." );
        }
        
        #endregion // ThrowEditingNotSupported

        #region GetTextBaseLine

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public int GetTextBaseLine( FormattedLinkEmbeddableUIElement editorElem )
        {
            TextSectionUIElement tlUIElem = null != editorElem
                ? (TextSectionUIElement)editorElem.GetDescendant( typeof( TextSectionUIElement ) )
                : null;

            // -1 means no baseline is available, either because there is no text section or
            // because its baseline is not yet positive.
            if ( null == tlUIElem || tlUIElem.textBaseLine <= 0 )
                return -1;
            
            // The baseline is converted to the element's coordinates. For example, with the inner
            // top at 10 and a baseline of 12, this returns 22.
            return tlUIElem.RectInsideBorders.Top + tlUIElem.textBaseLine;
        }
        
        #endregion // GetTextBaseLine
    }


    #endregion // FormattedLinkEditor Class

}
