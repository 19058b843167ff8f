using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

/// <summary>
/// An owner that measures on a bitmap, so nothing needs a screen.
/// </summary>
class BitmapOwner : EmbeddableEditorOwnerBase
{
	internal object Value;
	internal UIElementBorderStyle Border = UIElementBorderStyle.None;
	private Bitmap bitmap = new Bitmap( 10, 10 );

	public override object GetValue( object ownerContext ) { return this.Value; }
	public override Control GetControl( object ownerContext ) { return null; }
	/// <summary>
	/// Each call wraps the same 10x10 bitmap in a new Graphics, so text can be measured without a
	/// screen or control.
	/// </summary>
	public override Graphics GetCachedGraphics( object ownerContext ) { return Graphics.FromImage( this.bitmap ); }
	public override UIElementBorderStyle GetBorderStyle( object ownerContext ) { return this.Border; }
}

class RootElement : UIElement
{
	internal RootElement() : base( null ) { }
}

public class EditorTests
{
	[Fact]
	public void ClickingALinkRaisesLinkClickedAndRecordsTheVisit()
	{
		BitmapOwner owner = new BitmapOwner { Value = "go <a href=\"http://x/a\">there</a>" };
		FormattedLinkEditor editor = new FormattedLinkEditor( owner );
		editor.VisitedLinksManager = new VisitedLinksCollection();
		string clicked = null;
		// OpenLink is cleared so the click only records the link's text and reference and does not
		// open it.
		editor.LinkClicked += ( s, e ) => { e.OpenLink = false; clicked = e.LinkText + "|" + e.LinkRef; };

		RootElement root = new RootElement();
		EmbeddableUIElementBase element = editor.GetEmbeddableElement( root, owner, null, false, false, false, false, null );
		element.Rect = new Rectangle( 0, 0, 300, 40 );
		TextSectionUIElement link = (TextSectionUIElement)element.GetDescendant( typeof( TextSectionUIElement ) );
		// The first section can be plain text before the anchor, so this moves to the second child
		// of the formatted text element until the section belongs to the anchor.
		while ( !( link.Node.Parent is NodeAnchor ) )
			link = (TextSectionUIElement)( (FormattedTextUIElement)link.Parent ).ChildElements[ 1 ];

		// One pixel inside the section's top-left corner, so move, down and up all hit the link.
		MouseEventArgs at = new MouseEventArgs( MouseButtons.Left, 1, link.Rect.X + 1, link.Rect.Y + 1, 0 );
		link.OnMouseMove( at );
		Assert.Equal( Cursors.Hand, link.Cursor );
		Assert.True( link.OnMouseDown( at ) );
		Assert.True( link.OnMouseUp( at ) );

		Assert.Equal( "there|http://x/a", clicked );
		// The lookup uses an upper-case scheme, so the visit must be found without regard to that
		// case.
		Assert.True( editor.VisitedLinksManager.IsLinkVisited( "HTTP://x/a" ) );
	}

	[Fact]
	public void GetSizeAddsTheOwnerBorders()
	{
		BitmapOwner owner = new BitmapOwner { Value = "<b>text</b>" };
		FormattedLinkEditor editor = new FormattedLinkEditor( owner );

		Size plain = editor.GetSize( owner, null, true, true, true, 0 );
		owner.Border = UIElementBorderStyle.Inset;
		Size bordered = editor.GetSize( owner, null, true, true, true, 0 );

		Assert.True( plain.Width > 0 && plain.Height > 0 );
		// An Inset border adds 4 to each dimension: a 100x20 plain size becomes 104x24.
		Assert.Equal( new Size( plain.Width + 4, plain.Height + 4 ), bordered );
	}

	[Fact]
	public void ParseErrorHandlerMayReplaceTheValueElseRawTextIsUsed()
	{
		FormattedLinkEditor editor = new FormattedLinkEditor();
		// With no ParseError handler the unclosed tag is kept as raw text, so even the plain text
		// shows "<b>".
		Assert.Equal( "<b>x", editor.ParseValue( "<b>x", null, null ).GetText( true ) );

		editor.ParseError += ( s, e ) => e.Value = "<i>fixed</i>";
		ParsedFormattedTextValue value = editor.ParseValue( "<b>x", null, null );
		Assert.Equal( "<i>fixed</i>", value.GetText( false ) );
	}

	[Fact]
	public void ValueNeedsEditModeAndSettingsAreCheckedAndCloned()
	{
		BitmapOwner owner = new BitmapOwner { Value = "a <b>b</b>" };
		FormattedLinkEditor editor = new FormattedLinkEditor( owner );
		// Value can only be set in edit mode, and 42 is not a defined UnderlineLink value.
		Assert.Throws<InvalidOperationException>( () => editor.Value = "x" );
		Assert.Throws<InvalidEnumArgumentException>( () => editor.UnderlineLinks = (UnderlineLink)42 );

		editor.UnderlineLinks = UnderlineLink.Never;
		FormattedLinkEditor copy = (FormattedLinkEditor)( (ICloneable)editor ).Clone();
		Assert.Equal( UnderlineLink.Never, copy.UnderlineLinks );
		Assert.Same( owner, copy.DefaultOwner );
		Assert.Equal( "a b", editor.DataValueToText( owner.Value, owner, null, true ) );

		EmbeddableUIElementBase element = editor.GetEmbeddableElement( new RootElement(), owner, null, false, false, false, false, null );
		element.Rect = new Rectangle( 0, 0, 200, 30 );
		editor.EnterEditMode( element );
		editor.Value = "y";
		Assert.Equal( "y", editor.Value );
		// Setting Value does not change CurrentEditText, which stays the owner value's plain text.
		Assert.Equal( "a b", editor.CurrentEditText );
	}
}
