#region Using directives

using Infragistics.Shared;
using System;
using System.Text.RegularExpressions;
using System.Xml;

#endregion Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the value of an <see cref="UltraTextElement"/> whose <see cref="UltraTextElement.TreatValueAs"/> is 
	/// set to <see cref="TreatValueAs.FormattedText"/> and whose <see cref="UltraTextElement.Text"/> property value
	/// has been parsed as an XHTML document.
	/// </summary>
	public class ParsedFormattedTextValue
	{
		#region Nested Type: ValueType

		/// <summary>
		/// An enumeration of the various types of values that the parser can handle.
		/// </summary>
		public enum ValueType
		{
			/// <summary>
			/// Tries to detect what type of value is being passed in.
			/// </summary>
			AutoDetect = 0,
			/// <summary>
			/// Simple string.
			/// </summary>
			Raw = 1,
			/// <summary>
			/// Represents a URI.
			/// </summary>
			URL = 2,
			/// <summary>
			/// Represents a simple subset of XHTML.
			/// </summary>
			FormattedText = 3
		}
		#endregion Nested Type: ValueType

		#region Member Variables

		private NodeRoot rootNode = null;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Every instance holds a root, so RootNode and GetText can rely on it.
		/// </summary>
		private ParsedFormattedTextValue(NodeRoot rootNode)
		{
			if (rootNode == null) throw new ArgumentNullException();

			this.rootNode = rootNode;
		}

		#endregion Constructors

		#region Properties

		internal NodeRoot RootNode
		{
			get { return this.rootNode; }
		}

		#endregion

		#region Methods

		#region ToValueType

		/// <summary>
		/// Every TreatValueAs other than FormattedText and URL maps to AutoDetect.
		/// </summary>
		internal static ValueType ToValueType( TreatValueAs treatValueAs )
		{
			switch ( treatValueAs )
			{
				case TreatValueAs.FormattedText:
					return ValueType.FormattedText;

				case TreatValueAs.URL:
					return ValueType.URL;

				default:
					return ValueType.AutoDetect;
			}
		}

		#endregion ToValueType

		#region AutoDetectAndParse

		/// <summary>
		/// A value that has already been parsed is returned as it is. The result is null only when
		/// formatted-text parsing fails, and then error is set.
		/// </summary>
		private static ParsedFormattedTextValue AutoDetectAndParse
		(
			object value,
			ValueType valueType,
			out Exception error
		)
		{
			error = null;
			if ( value is ParsedFormattedTextValue )
				return (ParsedFormattedTextValue) value;

			if ( ( ValueType.AutoDetect == valueType || ValueType.URL == valueType )
				&& value is Uri )
			{
				Uri uri = (Uri)value;
				// A Uri object is always handled as a URL, even when it was passed in with
				// AutoDetect.
				return AutoDetectAndParse( uri.ToString(), ValueType.URL, out error );
			}

			string valueStr = value != null ? value.ToString() : null;

			if ( null != valueStr && valueStr.Length > 0 )
			{

				#region Auto-detect a simple set XHTML tags

				if ( ValueType.AutoDetect == valueType || ValueType.FormattedText == valueType )
				{
					bool treatAsFormattedText = ValueType.FormattedText == valueType;

					if ( ValueType.AutoDetect == valueType )
					{
						// Auto-detection treats the value as markup only if a '<' followed by a
						// letter later meets a '>'. Singleline lets that span line breaks. Text
						// such as "a < b" stays raw.
						treatAsFormattedText = new Regex( @"\<[a-zA-Z].*\>",
									RegexOptions.Singleline ).IsMatch( valueStr );
					}

					if ( treatAsFormattedText )
					{
						ParsedFormattedTextValue parsedValue = ParseFormattedText( valueStr, out error );

						// A parse failure is returned with its error and does not fall back to URL
						// or raw handling.
						if ( null != parsedValue || null != error )
							return parsedValue;
					}
				}

				#endregion // Auto-detect a simple set XHTML tags

				#region Auto-detect a URI

				if ( ValueType.AutoDetect == valueType || ValueType.URL == valueType )
				{
					bool isURI = ValueType.URL == valueType;

					if ( ValueType.AutoDetect == valueType )
					{
						// Only a string the Uri constructor accepts counts as a URL; anything that
						// makes it throw, such as a relative path, falls through to raw text.
						try
						{
							new Uri( valueStr );
							isURI = true;
						}
						catch { }
					}

					if ( isURI )
					{
						// A URL becomes one anchor whose href and visible text are both the whole
						// string.
						NodeAnchor anchorNode = new NodeAnchor( );
						anchorNode.HRef = valueStr;

						NodeText textNode = new NodeText( );
						textNode.Text = valueStr;

						anchorNode.AddChildNode( textNode );

						NodeRoot root = new NodeRoot( );
						root.AddChildNode( anchorNode );

						return new ParsedFormattedTextValue( root );
					}
				}

				#endregion // Auto-detect a URI

			}

			// Null or empty input reaches this point and yields a root with no children, never
			// null.
			NodeRoot autoRoot = new NodeRoot( );

			// Raw text is not parsed; each line becomes a text node and the lines
			// are separated by break line nodes.
			//
			if ( valueStr != null && valueStr.Length > 0 )
			{
				// "\r\n" splits into two separators with an empty entry between them. Empty
				// entries add nothing, so "a\r\nb" gives the text a, one break and the text b. A
				// trailing newline, as in "a\n", still leaves a break after "a".
				string[] lines = valueStr.Split( '\r', '\n' );

				if ( lines == null )
					lines = new string[] { valueStr };

				for ( int i = 0; i < lines.Length; i ++ )
				{
					string line = lines[i];

					if ( line != null && line.Length > 0 )
					{
						NodeText textNode = new NodeText( );
						textNode.Text = line;

						autoRoot.AddChildNode( textNode );

						if ( 1 + i < lines.Length )
							autoRoot.AddChildNode( new NodeBreakLine( ) );
					}
				}
			}

			return new ParsedFormattedTextValue( autoRoot );
		}
		#endregion // AutoDetectAndParse

		#region ParseFormattedText

		private static ParsedFormattedTextValue ParseFormattedText( string formattedText, out Exception error )
		{
			error = null;

			try
			{
				NodeRoot rootNode = Parser.Parse( formattedText );
				if ( null != rootNode )
					return new ParsedFormattedTextValue( rootNode );

				// The parser returns a new root in any case; this only guards a null result.
				error = new Exception( "Unknown error." );
			}
			catch ( Exception e )
			{
				error = e;
			}

			return null;
		}
		#endregion // ParseFormattedText

		#region Parse

		/// <summary>
		/// Parses the specified object, returning a <see cref="ParsedFormattedTextValue"/> instance.
		/// </summary>
		/// <param name="value">Value representing the object to parse.</param>
		/// <param name="valueType">Enumeration indicating if the value is plain text, a URL or a <see cref="ParsedFormattedTextValue"/>.</param>
		/// <param name="error">Variable to return an exception in case there is an exception while parsing.</param>
		/// <returns>A parsed equivalent of the value. Can be null if the value is a formatted text string that
		/// did not include any tags understood by the formatted text parser.</returns>
		public static ParsedFormattedTextValue Parse( object value, ValueType valueType, out Exception error )
		{
			return AutoDetectAndParse( value, valueType, out error );
		}
		

		/// <summary>
		/// Returns the text of the item
		/// </summary>
		public string GetText( bool withoutFormatting )
		{
			return RootNode.GetText( withoutFormatting );
		}
		#endregion // Parse

		#region ToString

		/// <summary>
		/// Overridden. Returns the string representation of this object, which in this case is the text of this parsed
		/// formatted text value.
		/// </summary>
		/// <returns>Text of this object.</returns>
		public override string ToString()
		{
			return this.GetText( false );
		}

		#endregion ToString

		#endregion Methods
	}

    #region Parser

    /// <summary>
	/// Implements the parser of the formatted text values.
	/// </summary>
	internal class Parser
	{
		#region Private Variables
		
		private NodeRoot		root		= null;
		private string			document	= null;
		private XmlTextReader	reader		= null;

		#endregion // Private Variables

		#region Constructors

		private Parser( string document )
		{
			this.document = document;
		}

		#endregion Constructors

		#region Methods

		#region Parse

		/// <summary>
		/// Empty or null documents give an empty root instead of an exception.
		/// </summary>
		internal static NodeRoot Parse( string document )
		{
			Parser action = new Parser( document );
			action.Parse( );

			return action.root;
		}
		#endregion // Parse		
	
		#region NormalizeString
		/// <summary>
		/// Collapses each run of whitespace into one space and turns a lone tab or newline into a
		/// space. For example, "a\t\tb" and "a  b" both give "a b". When nothing changes, the same
		/// string instance is returned.
		/// </summary>
		private static string NormalizeString( string str )
		{
			System.Text.StringBuilder sb = null;
			bool lastCharWasWhiteSpace = false;

			for( int i = 0; i < str.Length; i++ )
			{
				char ch = str[ i ];
				bool isWhiteSpace = IsWhiteSpace( ch );

				if ( isWhiteSpace )
				{	
					// skip whitespace if the previous character was
					// white space or it wasn't a space...
					if ( true == lastCharWasWhiteSpace ||
						' ' != ch )
					{
						// if we need to copy the string, create a sb and 
						// copy the current substring
						if ( null == sb )
						{
							// The builder is created the first time the string has to change, and
							// it starts with the characters before this point.
							sb = new System.Text.StringBuilder( str, 0, i, str.Length - 1 );
						}

						// if the last character was white space then we don't need
						// to add this one since it's a repeated one
						if ( lastCharWasWhiteSpace )
							continue;

						// make sure the character is a space
						ch = ' ';
					}
				}

				// This is set even on skipped characters, so a whole run counts as one.
				lastCharWasWhiteSpace = isWhiteSpace;

				// if we need to copy the string, then add the current character
				if ( null != sb )
					sb.Append( ch );
			}

			if ( null != sb )
				return sb.ToString( );

			return str;
		}
		#endregion // NormalizeString

		#region AddTextNode
		private void AddTextNode( NodeBase parentNode, string text, bool normalize )
		{
			if ( normalize )
				text = NormalizeString( text );
				
			NodeText textNode = new NodeText( );
			textNode.Text = text;

			parentNode.AddChildNode( textNode );
		}
		#endregion // AddTextNode

		#region CreateNode
		private NodeBase CreateNode( )
		{
			// Tags are matched case-insensitively, and any name not listed becomes an unknown
			// node, so unfamiliar markup still keeps its place and children in the tree.
			string tag = this.reader.Name.ToLower( );

			NodeBase node = null;

			switch ( tag )
			{
				case "a" :	node = new NodeAnchor( );		break;
				case "b" :	node = new NodeBold( );			break;
				case "i" :	node = new NodeItalics( );		break;
				case "strong" :	node = new NodeStrong( );	break;
				case "em" :	node = new NodeEmphasize( );	break;
				case "font" :	node = new NodeFont( );		break;
				case "p" :	node = new NodeParagraph( );	break;
				case "u" :	node = new NodeUnderline( );	break;
				case "br" :	node = new NodeBreakLine( );	break;
				default :	node = new NodeUnknown( );		break;
			}

			if ( this.reader.HasAttributes )
			{
				node.ReadAttributes( this.reader );
				// ReadAttributes leaves the reader on an attribute; moving back to the element is
				// needed before Parse checks IsEmptyElement.
				this.reader.MoveToElement( );
			}

			return node;
		}
		#endregion // CreateNode

		#region Parse Method

		/// <summary>
		/// Parses the text.
		/// </summary>
		private void Parse ( )
		{
			root = new NodeRoot( );

			// empty values result in an empty root
			if ( null == document || 0 == document.Length )
				return;

			// XmlNodeType.Element makes the reader take the value as a fragment, so several
			// top-level elements and bare text may sit side by side without a single enclosing
			// root.
			reader = new XmlTextReader( document, XmlNodeType.Element, null );
			// With no resolver, nothing outside the string is fetched while reading.
			reader.XmlResolver = null;
			reader.Normalization = true;
			// All whitespace is reported, so a space between two tags becomes its own text node
			// instead of being dropped.
			reader.WhitespaceHandling = WhitespaceHandling.All;

			NodeBase currentNode = root;

			while ( reader.Read( ) )
			{
				switch ( reader.NodeType )
				{
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						// CDATA text is kept exactly as written; every other kind of text has its
						// whitespace collapsed by NormalizeString.
						AddTextNode( currentNode, reader.Value, XmlNodeType.CDATA != reader.NodeType );
						break;

					case XmlNodeType.Element:
						NodeBase nextNode = CreateNode( );

						currentNode.AddChildNode( nextNode );

						// Only an element with content becomes the new parent; a self-closed
						// element such as <br/> stays a leaf, and later siblings go to the same
						// parent.
						if ( false == reader.IsEmptyElement )
							currentNode = nextNode;

						break;

					case XmlNodeType.EndElement:
						// An end tag always climbs one level, whatever its name, so nesting
						// follows the count of end tags rather than matching names.
						currentNode = currentNode.Parent;

						// Protect against misformatted tags
						if (currentNode == null)
							currentNode = this.root;

						break;

					case XmlNodeType.Attribute:
						// attributes are read when the element is created
						break;

					default:
						// unknown
						break;
				}
			}
		}
		#endregion // Parse Method
		
		#region Static methods

		#region IsWhiteSpace

		internal static bool IsWhiteSpace( string text )
		{
			// An empty string counts as whitespace, since no character fails the test.
			return IsWhiteSpace( text, 0, text.Length );
		}
		
		internal static bool IsWhiteSpace( string text, int index, int length ) 
		{
			int count = index + length;
			for ( int i = index; i < count; i++ )
			{
				if ( !IsWhiteSpace( text, i ) ) { return false; }
			}
			return true;
		}
		internal static bool IsWhiteSpace( string text, int index )
		{
			return IsWhiteSpace( text[ index ] );
		}
		internal static bool IsWhiteSpace( char c )
		{ 
			return char.IsWhiteSpace( c );
		}
		#endregion IsWhiteSpace

		#region EscapeAttributeValue
		internal static string EscapeAttributeValue( string attributeValue )
		{
			return attributeValue;
		}
		#endregion EscapeAttributeValue

		#region EscapeAttributeName
		internal static string EscapeAttributeName( string attributeName )
		{
			return attributeName;
		}
		#endregion EscapeAttributeName

		#region AppendAttribute
		internal static void AppendAttribute( System.Text.StringBuilder sb, 
			string attributeName, string attributeValue, bool prependSpace )
		{
			if ( prependSpace )
				sb.Append( ' ' );

			sb.Append( EscapeAttributeName( attributeName ) );
			sb.Append( '=' );
			sb.Append( EscapeAttributeValue( attributeValue ) );
		}
		#endregion AppendAttribute

		#region StringEquals
		internal static bool StringEquals( string aa, string bb, bool caseInsensitive )
		{
			// The comparison follows the current culture, so case-insensitive results can depend
			// on the user's locale.
			return 0 == String.Compare( aa, bb, caseInsensitive, System.Globalization.CultureInfo.CurrentCulture );
		}
		#endregion // StringEquals

		#region Substring
		internal static string Substring( string str, int startIndex )
		{
			if ( 0 == startIndex )
				return str;
			
			return str.Substring( startIndex );
		}

		internal static string Substring( string str, int startIndex, int length )
		{
			// The same instance is returned when the whole string is asked for, avoiding a copy.
			if ( 0 == startIndex && length == str.Length )
				return str;
			
			return str.Substring( startIndex, length );
		}
		#endregion // Substring

		#endregion // Static methods

		#endregion Methods
	}

	#endregion // Parser

    #region PositionElementsCache

    internal partial class PositionElementsCache : IDisposable
    {
        #region Private Vars

        // disposables...
        private System.Drawing.Graphics graphics;
        private System.Drawing.Font baseFont;
        private System.Drawing.StringFormat measureTextStringFormat;

        // other...
        private IFormattedLinkLabelOwner owner;

        #endregion // Private Vars


        #region Constructor / Destructor
        /// <summary>
        /// Constructor for PositionElementsCache.
        /// </summary>
        public PositionElementsCache(IFormattedLinkLabelOwner owner, System.Drawing.Graphics graphics, System.Drawing.Font baseFont)
        {
            this.owner = owner;
            this.graphics = graphics;
            this.baseFont = baseFont;

            this.measureTextStringFormat = null;

            // resolve some frequently accessed appearance props
            ResolveAppearanceContext context = new ResolveAppearanceContext(this.owner, baseFont);
            this.DefaultAppearanceData = new AppearanceData();
            this.owner.ResolveAppearance(ref this.DefaultAppearanceData, ref context);

        }
        /// <summary>
        /// IDisposable interface method, Disposes any disposables being used.
        /// </summary>
        public void Dispose()
        {
            if (null != this.measureTextStringFormat)
            {
                this.measureTextStringFormat.Dispose();
                this.measureTextStringFormat = null;
            }
        }
        #endregion // Constructor / Destructor

        #region Properties

        internal System.Drawing.Font BaseFont
        {
            get { return this.baseFont; }
        }

        internal System.Drawing.Graphics Graphics
        {
            get
            {
                return this.graphics;
            }
        }

        internal AppearanceData DefaultAppearanceData;

        /// <summary>
        /// Returns the Owner object.
        /// </summary>
        public IFormattedLinkLabelOwner Owner
        {
            get { return this.owner; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// GenericTypographic removes the default padding, and the flags keep the text on one line,
        /// unclipped, with trailing spaces counted, so widths add up across pieces. forDrawing is
        /// not read here.
        /// </summary>
        internal static System.Drawing.StringFormat CreateStringFormat(bool forDrawing)
        {
            System.Drawing.StringFormat strFormat = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone();

            strFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip | System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

            strFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.FitBlackBox;
            strFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.LineLimit;

            // refinements...
            strFormat.Alignment = System.Drawing.StringAlignment.Near;
            strFormat.Trimming = System.Drawing.StringTrimming.None;
            return strFormat;

        }

        /// <summary>
        /// The format is created on first use and kept until Dispose.
        /// </summary>
        internal System.Drawing.StringFormat MeasureTextStringFormat
        {
            get
            {
                if (null == this.measureTextStringFormat)
                    this.measureTextStringFormat = CreateStringFormat(false);

                return this.measureTextStringFormat;
            }
        }

        /// <summary>
        /// Returns arr itself when it already has len entries, or else a copy of its first len
        /// entries; len must not exceed arr.Length.
        /// </summary>
        private System.Drawing.CharacterRange[] GetSubRangesHelper(System.Drawing.CharacterRange[] arr, int len)
        {
            if (len == arr.Length)
                return arr;

            System.Drawing.CharacterRange[] temp = new System.Drawing.CharacterRange[len];
            for (int i = 0; i < temp.Length; i++)
                temp[i] = arr[i];

            return temp;
        }

        /// <summary>
        /// parts holds boundary indices, so n boundaries give n-1 widths. For example, {0,3,7}
        /// gives the widths of characters 0 to 3 and 3 to 7. parts must hold at least two entries.
        /// </summary>
        internal float[] MeasureParts(string text, int[] parts, System.Drawing.Font font, out float lineHeight)
        {
            float[] partWidths = new float[parts.Length - 1];

            this.ReMeasureParts(text, parts, partWidths, 0, parts.Length - 2,
                font, out lineHeight);

            return partWidths;
        }

        internal System.Drawing.SizeF MeasureText(string text, int startIndex, int length, System.Drawing.Font font)
        {
            System.Drawing.SizeF size = System.Drawing.SizeF.Empty;

            text = Infragistics.Win.FormattedLinkLabel.Parser.Substring(text, startIndex, length);

            if (text.Length > 0)
            {
                System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[] { new System.Drawing.CharacterRange(0, text.Length) };

                if (Infragistics.Win.FormattedLinkLabel.Parser.IsWhiteSpace(text, text.Length - 1))
                {
                    // Add extra char at the end to make sure all the trailing spaces are measured.
                    //
                    text = text + "W";
                    ranges = new System.Drawing.CharacterRange[] { ranges[0], new System.Drawing.CharacterRange(text.Length - 1, 1) };
                }

                System.Drawing.StringFormat sf = this.MeasureTextStringFormat;
                sf.SetMeasurableCharacterRanges(ranges);

                // Get the trailing rectangles.
                System.Drawing.RectangleF layoutRect = new System.Drawing.RectangleF(0, 0, float.MaxValue, float.MaxValue);

                // The measured bounds of the first range are used as the size. The extra range for
                // the added "W" only serves to force the trailing spaces into the layout.
                System.Drawing.Region[] trailingRegions = this.Graphics.MeasureCharacterRanges(text, font, layoutRect, sf);
                //
                // Accomodate for a possibly null as documented for MeasureCharacterRanges
                //
                System.Drawing.Region trailingRegion = (null != trailingRegions && trailingRegions.Length > 0) ? trailingRegions[0] : null;

                // The format is shared by every measurement made through this cache, so its ranges
                // are cleared to avoid leaking into the next call.
                sf.SetMeasurableCharacterRanges(new System.Drawing.CharacterRange[] { });

                if (null != trailingRegion)
                {
                    System.Drawing.RectangleF trailingRect = trailingRegion.GetBounds(this.Graphics);
                    size = trailingRect.Size;
                    // The region is released once its bounds are read, so each measured string
                    // leaves no GDI+ region behind.
                    trailingRegion.Dispose();
                }
                else
                {
                    size = Infragistics.Win.DrawUtility.MeasureString(this.Graphics, text, font,
                        new System.Drawing.SizeF(float.MaxValue, float.MaxValue), sf);
                }
            }

            return size;
        }
        #endregion // Methods
    }

    #endregion // PositionElementsCache

    #region ContainerElemInfo

    /// <summary>
    /// Takes every child of a container away at once and keeps them aside so layout can reuse them
    /// by type; whatever is still unused at the end is disposed.
    /// </summary>
    internal class ContainerElemInfo
    {
        internal ContainerElemInfo(UIElement containerElem)
        {
            if (null == containerElem)
                throw new ArgumentNullException();

            this.containerElem = containerElem;

            if (containerElem.HasChildElements)
            {
                // keep a local copy of the list of old elems since we are going to clear out the
                // list of ChildElements collection for the container elem
                this.reuseElemsList = new UIElementsCollection(containerElem.ChildElements.Count);
                // The children are copied before Clear so that they survive the emptying of the
                // container.
                this.reuseElemsList.AddRange(containerElem.ChildElements);

                // Clear the reuse list. If this thing throws ( which it shouldn't ) AND the 
                // caller is handling the exception, at least the list will be empty (assuming we were able
                // to copy its elems into our local collection
                containerElem.ChildElements.Clear();
            }
            else
                this.reuseElemsList = null;
        }

        #region Properties

        internal UIElement ContainerElem
        {
            get { return this.containerElem; }
        }

        internal UIElementsCollection ReuseElemsList
        {
            get { return this.reuseElemsList; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Matching is by exact runtime type, so a derived element type does not match. A null
        /// entry ends the search. Returns null when nothing matches or the list is null.
        /// </summary>
        internal UIElement ExtractOldElem(System.Type type)
        {
            System.Collections.ArrayList list = this.reuseElemsList;

            if (null != list)
            {
                int len = list.Count;
                for (int i = 0; i < len; i++)
                {
                    object elem = list[i];

                    if (null == elem)
                        break;

                    if (elem.GetType() == type)
                    {
                        // to remove an element from an arraylist move the last element into the one we need to remove
                        // and then remove the last element in the list
                        list[i] = list[len - 1];
                        list[len - 1] = null;

                        return elem as UIElement;
                    }
                }

            }

            // none found...
            return null;
        }

        internal void DisposeUnusedElems()
        {
            // dispose anything left in the reuse list
            if (null != this.reuseElemsList)
                this.reuseElemsList.DisposeElements();

            // and clear it...
            this.reuseElemsList = null;
        }
        #endregion // Methods

        #region Member Vars

        private UIElement containerElem;
        private UIElementsCollection reuseElemsList;

        #endregion // Member Vars

    }

    #endregion // ContainerElemInfo

    #region LineItem

    /// <summary>
    /// One measured piece of a layout line. It holds a size and an optional element, plus the node
    /// and container that were current when it was created.
    /// </summary>
    internal class LineItem
    {
        /// <summary>
        /// The size is taken from the element's rect at the moment of construction and does not
        /// follow later changes to the element.
        /// </summary>
        internal LineItem(UIElement elem, ref PositionElementsInfo info)
            : this(elem.Rect.Size, null, ref info)
        {
            this.elem = elem;
        }

        internal enum LineItemOffsetType
        {
            FromTopBaseLine = 0,
            FromBottomBaseLine = 1
        }

        private int offset = 0;
        /// <summary>
        /// Offsets are measured from the bottom baseline unless set otherwise.
        /// </summary>
        private LineItemOffsetType offsetType = LineItemOffsetType.FromBottomBaseLine;

        // Since the default measuring can differ from the element metrics used
        // in the ui, we must keep track of whether the string is preceeded by 
        // space or followed by space independently of its rect
        private bool beginsWithSpace = false;
        private bool endsWithSpace = false;
        private bool isSpace = false;

        // We need to keep track of where the line was broken.
        //
        private bool containsBreakPoint = false;

        // Rather than storing the rect, a reference to the 
        // element is stored below.
        //
        internal System.Drawing.Size size;
        private UIElement elem = null;
        private ContainerElemInfo containerElemInfo = null;

        private NodeBase			node	= null;
        private object itemInfo = null;

        internal LineItem(System.Drawing.Size size, object itemInfo, ref PositionElementsInfo info)
        {
            this.node = info.CurrNode;
            this.containerElemInfo = info.ContainerElemInfo;
            this.size = size;
            this.itemInfo = itemInfo;
        }

        internal NodeBase Node
        {
            get { return this.node; }
        }

        internal object ItemInfo
        {
            get { return this.itemInfo; }
        }

        internal UIElement Elem
        {
            get { return this.elem; }
            set { this.elem = value; }
        }

        internal ContainerElemInfo ContainerElemInfo
        {
            get { return this.containerElemInfo; }
        }

        internal int Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        internal LineItemOffsetType OffsetType
        {
            get { return this.offsetType; }
            set { this.offsetType = value; }
        }

        internal bool BeginsWithSpace
        {
            // A pure space item counts as both starting and ending with a space, whatever was set
            // for those flags.
            get { return this.beginsWithSpace || this.isSpace; }
            set { this.beginsWithSpace = value; }
        }

        internal bool EndsWithSpace
        {
            get { return this.endsWithSpace || this.isSpace; }
            set { this.endsWithSpace = value; }
        }

        internal bool IsSpace
        {
            get { return this.isSpace; }
            set { this.isSpace = value; }
        }

        internal bool ContainsBreakPoint
        {
            get { return this.containsBreakPoint; }
            set { this.containsBreakPoint = value; }
        }
    }

    #endregion // LineItem
}
