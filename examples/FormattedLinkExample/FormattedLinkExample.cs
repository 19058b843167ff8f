// Example: a window that shows formatted text with a link through FormattedLinkEditor.
// Run: xvfb-run -a mono bin/Debug/FormattedLinkExample.exe [seconds-until-close]
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

namespace FormattedLinkExample
{
	/// <summary>
	/// The owner the editor draws for: it hands the markup, the control and the appearance in.
	/// </summary>
	class LabelOwner : EmbeddableEditorOwnerBase
	{
		private Control control;
		private Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
		internal object Value;

		internal LabelOwner( Control control )
		{
			this.control = control;
			this.appearance.ForeColor = Color.DarkSlateGray;
		}

		public override object GetValue( object ownerContext ) { return this.Value; }
		public override Control GetControl( object ownerContext ) { return this.control; }
		public override UIElementBorderStyle GetBorderStyle( object ownerContext ) { return UIElementBorderStyle.Inset; }
		public override Size GetPadding( object ownerContext ) { return new Size( 6, 6 ); }

		public override void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.appearance.MergeData( ref appearance, ref requestedProps );
		}
	}

	/// <summary>
	/// A control whose root element holds the editor's element.
	/// </summary>
	class FormattedLinkHost : Control
	{
		private ControlUIElementBase root;
		private EmbeddableUIElementBase element;
		internal readonly FormattedLinkEditor Editor;
		internal readonly LabelOwner Owner;

		internal FormattedLinkHost()
		{
			// UserPaint with AllPaintingInWmPaint makes OnPaint draw the whole control,
			// DoubleBuffer keeps that from flickering, and ResizeRedraw repaints the whole area
			// when the size changes.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true );
			this.root = new ControlUIElementBase( this );
			this.Owner = new LabelOwner( this );
			this.Editor = new FormattedLinkEditor( this.Owner );
		}

		private void PositionElements()
		{
			this.root.Rect = this.ClientRectangle;
			// Passing the previous element lets the editor reuse it. The first call passes null.
			this.element = this.Editor.GetEmbeddableElement( this.root, this.Owner, null, false, false, true, false, this.element );
			this.element.Rect = this.ClientRectangle;
			// Marks the children dirty so they are laid out again for the new rectangle.
			this.element.DirtyChildElements( false );
			// The root holds exactly one child: the editor's element.
			this.root.ChildElements.Clear();
			this.root.ChildElements.Add( this.element );
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			this.PositionElements();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			// A paint can come before the first resize, when no element exists yet.
			if ( this.element == null )
				this.PositionElements();
			this.root.Draw( e.Graphics, e.ClipRectangle );
		}

		/// <summary>
		/// Mouse input goes to the root element as well, so the link can react to hover and clicks.
		/// The base call comes first so the control's own mouse events still fire.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e ) { base.OnMouseDown( e ); this.root.ProcessMouseDown( e ); }
		protected override void OnMouseUp( MouseEventArgs e ) { base.OnMouseUp( e ); this.root.ProcessMouseUp( e ); }
		protected override void OnMouseMove( MouseEventArgs e ) { base.OnMouseMove( e ); this.root.ProcessMouseMove( e ); }
		protected override void OnMouseLeave( EventArgs e ) { base.OnMouseLeave( e ); this.root.ProcessMouseLeave(); }
	}

	static class Program
	{
		const string Markup =
			"<p><font size=\"+2\"><b>QuoteAdvantage</b></font></p>" +
			"<p>Configure a quote from the <i>category list</i> and the <u>rule files</u>, " +
			"then open the <a href=\"http://127.0.0.1/QuoteAdvantageWeb/\">QuoteAdvantage web app</a>.</p>" +
			"<p><font color=\"DarkRed\">Items that are <strong>not compatible</strong> are left out.</font><br/>" +
			"Text in an unknown tag: <xyz>kept</xyz>.</p>";

		[STAThread]
		static void Main( string[] args )
		{
			Application.EnableVisualStyles();

			Form form = new Form();
			form.Text = "Formatted link example";
			form.ClientSize = new Size( 520, 260 );

			FormattedLinkHost host = new FormattedLinkHost();
			host.Dock = DockStyle.Fill;
			host.BackColor = Color.White;
			host.Font = new Font( FontFamily.GenericSansSerif, 10f );
			host.Owner.Value = Markup;

			// The plain text, as the parser gives it.
			Exception error;
			ParsedFormattedTextValue parsed = ParsedFormattedTextValue.Parse( Markup, ParsedFormattedTextValue.ValueType.FormattedText, out error );
			Label status = new Label();
			status.Dock = DockStyle.Bottom;
			status.Height = 56;
			// Newlines are flattened so the parsed text fits on the one status line.
			status.Text = "Parsed: " + parsed.GetText( true ).Replace( Environment.NewLine, " " );

			host.Editor.LinkClicked += delegate( object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e )
			{
				// Keep the example from starting a browser.
				e.OpenLink = false;
				status.Text = "Clicked: " + e.LinkText + " -> " + e.LinkRef;
			};

			// Fill is added before Bottom. WinForms docks the last-added control first, so the
			// status label takes its strip and the host fills the rest.
			form.Controls.Add( host );
			form.Controls.Add( status );

			if ( args.Length > 0 )
			{
				Timer timer = new Timer();
				// The argument is in seconds and may be fractional; invariant culture reads "2.5"
				// the same on every locale, giving 2500 ms.
				timer.Interval = (int)( double.Parse( args[ 0 ], System.Globalization.CultureInfo.InvariantCulture ) * 1000 );
				// Stopping first keeps the close to a single tick.
				timer.Tick += delegate { timer.Stop(); form.Close(); };
				timer.Start();
			}

			Application.Run( form );
		}
	}
}
