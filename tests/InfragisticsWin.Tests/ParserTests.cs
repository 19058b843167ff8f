using System;
using System.Drawing;
using System.Linq;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

public class ParserTests
{
	internal static NodeRoot Parse( string markup )
	{
		Exception error;
		// Any parse error fails the calling test.
		ParsedFormattedTextValue value = ParsedFormattedTextValue.Parse( markup, ParsedFormattedTextValue.ValueType.FormattedText, out error );
		Assert.Null( error );
		return value.RootNode;
	}

	[Fact]
	public void EachElementKindBecomesItsNode()
	{
		// Tag and attribute names are matched without regard to case.
		NodeRoot root = Parse( "<A HREF='http://x/'>a</A><b>b</b><i>i</i><strong>s</strong><em>e</em>" +
			"<font face='Arial' size='+1' color='red'>f</font><p>p</p><u>u</u><br/>" );

		Assert.Equal( new[] { typeof( NodeAnchor ), typeof( NodeBold ), typeof( NodeItalics ), typeof( NodeStrong ),
			typeof( NodeEmphasize ), typeof( NodeFont ), typeof( NodeParagraph ), typeof( NodeUnderline ), typeof( NodeBreakLine ) },
			root.ChildNodes.Select( n => n.GetType() ).ToArray() );
		Assert.Equal( "http://x/", ( (NodeAnchor)root.ChildNodes[ 0 ] ).HRef );

		NodeFont font = (NodeFont)root.ChildNodes[ 5 ];
		Assert.Equal( "Arial", font.FaceName );
		Assert.Equal( Color.Red, font.Color );
		// "+1" is stored as 1 with a relative flag instead of an absolute size.
		Assert.Equal( 1, font.FontSize );
		Assert.True( font.IsFontSizeRelative );
		Assert.Empty( root.ChildNodes[ 8 ].ChildNodes );

		// #0a0b0c is RGB 10, 11, 12. The color is written out, then read back by a new node.
		string written = Parse( "<font color='#0a0b0c'>f</font>" ).GetText( false );
		NodeFont back = new NodeFont();
		back.ReadAttribute( "color", written.Split( '=', '>' )[ 2 ] );
		Assert.Equal( Color.FromArgb( 10, 11, 12 ), back.Color );
	}

	[Fact]
	public void UnknownElementKeepsItsContentButNotItsTag()
	{
		NodeRoot root = Parse( "x<xyz q='1'>kept <b>bold</b></xyz>" );

		NodeBase unknown = root.ChildNodes[ 1 ];
		Assert.IsType<NodeUnknown>( unknown );
		Assert.IsType<NodeBold>( unknown.ChildNodes[ 1 ] );
		// The unknown tag and its attribute are dropped from the output, but its content stays.
		Assert.Equal( "xkept <b>bold</b>", root.GetText( false ) );
	}

	[Fact]
	public void BadMarkupGivesAnErrorAndAutoDetectLeavesPlainTextRaw()
	{
		Exception error;
		// An unclosed tag returns null and reports the error instead of throwing.
		Assert.Null( ParsedFormattedTextValue.Parse( "<b>open", ParsedFormattedTextValue.ValueType.FormattedText, out error ) );
		Assert.NotNull( error );

		// AutoDetect leaves a lone "<" as text and turns CRLF into a break.
		ParsedFormattedTextValue raw = ParsedFormattedTextValue.Parse( "a < b\r\nc", ParsedFormattedTextValue.ValueType.AutoDetect, out error );
		Assert.Null( error );
		Assert.Equal( new[] { typeof( NodeText ), typeof( NodeBreakLine ), typeof( NodeText ) },
			raw.RootNode.ChildNodes.Select( n => n.GetType() ).ToArray() );
	}

	[Fact]
	public void UrlBecomesOneAnchor()
	{
		Exception error;
		// A Uri value becomes one anchor whose reference and text are both the URL.
		NodeRoot root = ParsedFormattedTextValue.Parse( new Uri( "http://host/page" ), ParsedFormattedTextValue.ValueType.AutoDetect, out error ).RootNode;

		NodeAnchor anchor = Assert.IsType<NodeAnchor>( Assert.Single( root.ChildNodes ) );
		Assert.Equal( "http://host/page", anchor.HRef );
		Assert.Equal( "http://host/page", anchor.GetText( true ) );
	}

	[Fact]
	public void WhitespaceCollapsesExceptInCData()
	{
		Assert.Equal( "a b", Parse( "<b>a \t\n  b</b>" ).GetText( true ) );
		// CDATA keeps tabs and repeated spaces that are collapsed elsewhere.
		Assert.Equal( "a \t b", Parse( "<![CDATA[a \t b]]>" ).GetText( true ) );
	}
}
