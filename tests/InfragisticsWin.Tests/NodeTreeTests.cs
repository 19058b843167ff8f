using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

public class NodeTreeTests : IDisposable
{
	private Bitmap bitmap = new Bitmap( 10, 10 );
	private Graphics graphics;
	private Font font = new Font( FontFamily.GenericSansSerif, 10f );
	/// <summary>
	/// The renderer info comes from an editor with no owner.
	/// </summary>
	private LinkRendererInfo info = new LinkRendererInfo( new FormattedLinkEditor(), null, null );

	public NodeTreeTests()
	{
		this.graphics = Graphics.FromImage( this.bitmap );
	}

	public void Dispose()
	{
		this.graphics.Dispose();
		this.bitmap.Dispose();
	}

	private List<TextSectionUIElement> Layout( string markup, int width )
	{
		ControlUIElementBase container = new ControlUIElementBase( null );
		// The height of 1000 leaves only the width to force wrapping. Each laid-out section
		// becomes one TextSectionUIElement in the container.
		ParserTests.Parse( markup ).PositionElements( this.info, this.graphics, this.font, new Rectangle( 0, 0, width, 1000 ), true, container, null );
		return container.ChildElements.Cast<TextSectionUIElement>().ToList();
	}

	[Fact]
	public void TextWithAndWithoutFormatting()
	{
		NodeRoot root = ParserTests.Parse( "<p>x <b>y</b> <a href=\"u\">z</a></p>tail<br/>" );

		Assert.Equal( "<p>x <b>y</b> <a href=u>z</a></p>tail<br/>", root.GetText( false ) );
		Assert.Equal( "x y z" + Environment.NewLine + "tail" + Environment.NewLine, root.GetText( true ) );
	}

	[Fact]
	public void WordsWrapAtTheWidthWithoutTrailingSpaces()
	{
		List<TextSectionUIElement> wide = this.Layout( "one two <b>three</b> four", 1000 );
		Assert.Single( wide.Select( s => s.Rect.Top ).Distinct() );

		// Two thirds of the first section plus the whole last one: with widths 60 and 50 this is
		// 40 + 50 = 90, too narrow for one line.
		int width = wide[ 0 ].Rect.Width * 2 / 3 + wide.Last().Rect.Width;
		List<TextSectionUIElement> narrow = this.Layout( "one two <b>three</b> four", width );

		Assert.True( narrow.Select( s => s.Rect.Top ).Distinct().Count() > 1 );
		Assert.All( narrow, s => Assert.True( s.Rect.Right <= width ) );
		foreach ( IGrouping<int, TextSectionUIElement> line in narrow.GroupBy( s => s.Rect.Top ) )
			Assert.False( line.Last().Text.EndsWith( " " ) );
		Assert.Equal( "three", narrow.Single( s => s.Node.Parent is NodeBold ).Text );
	}

	[Fact]
	public void BreakAndParagraphStartNewLines()
	{
		Size one = ParserTests.Parse( "a" ).CalcSize( this.info, this.graphics, 0 );
		Size broken = ParserTests.Parse( "a<br/>b" ).CalcSize( this.info, this.graphics, 0 );
		Size paragraph = ParserTests.Parse( "a<p>b</p>" ).CalcSize( this.info, this.graphics, 0 );

		// A break adds exactly one line height, and a paragraph adds more than that.
		Assert.Equal( 2 * one.Height, broken.Height );
		Assert.True( paragraph.Height > broken.Height );
		Assert.Equal( one.Width, broken.Width );
	}

	[Fact]
	public void SectionsOfALineShareTheBaseline()
	{
		List<TextSectionUIElement> sections = this.Layout( "small <font size=\"+3\">big</font>", 1000 );

		Assert.True( sections[ 1 ].Rect.Height > sections[ 0 ].Rect.Height );
		// Sections of different heights are aligned so that top plus baseline is equal.
		Assert.Equal( sections[ 0 ].Rect.Top + sections[ 0 ].textBaseLine, sections[ 1 ].Rect.Top + sections[ 1 ].textBaseLine );
	}

	[Fact]
	public void NodesResolveFontAndLinkAppearance()
	{
		NodeRoot root = ParserTests.Parse( "<font size='+1'><b><a href='u'>x</a></b></font>" );
		// The path goes font, bold, anchor, text, so every ancestor's appearance applies.
		NodeBase text = root.ChildNodes[ 0 ].ChildNodes[ 0 ].ChildNodes[ 0 ].ChildNodes[ 0 ];

		AppearanceData data = new AppearanceData();
		ResolveAppearanceContext context = new ResolveAppearanceContext( this.info, this.font );
		text.ResolveAppearance( ref data, ref context );

		Assert.Equal( DefaultableBoolean.True, data.FontData.Bold );
		// A relative size of +1 is expected to add 2 points.
		Assert.Equal( this.font.SizeInPoints + 2, data.FontData.SizeInPoints );
		Assert.Equal( Color.Blue, data.ForeColor );
		Assert.Equal( DefaultableBoolean.True, data.FontData.Underline );
	}
}
