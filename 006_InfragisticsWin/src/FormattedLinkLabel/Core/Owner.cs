using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// How a value is read: detected, as markup, or as a URL.
	/// </summary>
	public enum TreatValueAs
	{
		Auto,
		FormattedText,
		URL
	}

	public enum UnderlineLink
	{
		Default,
		Always,
		Never,
		WhenHovered
	}

	public delegate void LinkClickedEventHandler( object sender, LinkClickedEventArgs e );

	public delegate void ParseErrorEventHandler( object sender, ParseErrorEventArgs e );

	/// <summary>
	/// Keeps which links were visited.
	/// </summary>
	public interface IVisitedLinksManager
	{
		bool IsLinkVisited( string link );
		void AddVisitedLink( string link );
	}

	/// <summary>
	/// The visited links, compared without regard to case.
	/// </summary>
	public class VisitedLinksCollection : IVisitedLinksManager, IEnumerable
	{
		private List<string> links = new List<string>();

		public int Count
		{
			get { return this.links.Count; }
		}

		public bool IsLinkVisited( string link )
		{
			return link != null && this.links.FindIndex( l => string.Equals( l, link, StringComparison.OrdinalIgnoreCase ) ) >= 0;
		}

		public void AddVisitedLink( string link )
		{
			if ( link != null && !this.IsLinkVisited( link ) )
				this.links.Add( link );
		}

		public IEnumerator GetEnumerator()
		{
			return this.links.GetEnumerator();
		}
	}

	/// <summary>
	/// What the node tree asks of the one it is laid out and drawn for.
	/// </summary>
	internal interface IFormattedLinkLabelOwner
	{
		void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context );
		bool AreLinksSupported { get; }
		bool IsEnabled { get; }
		bool IsLinkVisited( NodeAnchor anchor );
		void OnLinkClicked( NodeAnchor anchor );
	}

	/// <summary>
	/// State of one appearance resolution: the properties still to resolve (flags), the link
	/// state being resolved (context), the owner, the base font and the mouse state.
	/// </summary>
	internal struct ResolveAppearanceContext
	{
		internal enum Context
		{
			Default,
			Link,
			LinkActive,
			LinkHovered,
			LinkVisited
		}

		internal AppearancePropFlags flags;
		internal Context context;
		private IFormattedLinkLabelOwner owner;
		private Font baseFont;
		private FormattedTextUIStateInfo uiStateInfo;

		internal ResolveAppearanceContext( IFormattedLinkLabelOwner owner, Font baseFont )
			: this( owner, baseFont, null, AppearancePropFlags.AllRender )
		{
		}

		internal ResolveAppearanceContext( IFormattedLinkLabelOwner owner, Font baseFont, FormattedTextUIStateInfo uiStateInfo, AppearancePropFlags flags )
		{
			this.owner = owner;
			this.baseFont = baseFont;
			this.uiStateInfo = uiStateInfo;
			this.flags = flags;
			this.context = Context.Default;
		}

		internal IFormattedLinkLabelOwner Owner
		{
			get { return this.owner; }
		}

		internal Font BaseFont
		{
			get { return this.baseFont; }
		}

		internal FormattedTextUIStateInfo UIStateInfo
		{
			get { return this.uiStateInfo; }
		}

		/// <summary>
		/// Sets the fore color when it is still to be resolved and the color is not empty.
		/// </summary>
		internal void ResolveDefaultForeColor( ref AppearanceData appData, Color color )
		{
			if ( ( this.flags & AppearancePropFlags.ForeColor ) != 0 && !color.IsEmpty )
			{
				appData.ForeColor = color;
				this.flags &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	/// <summary>
	/// Ties a formatted link editor to an owner and its context for layout, drawing and clicks.
	/// </summary>
	internal class LinkRendererInfo : IFormattedLinkLabelOwner
	{
		private FormattedLinkEditor editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		internal LinkRendererInfo( FormattedLinkEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.editor = editor;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		internal FormattedLinkEditor Editor
		{
			get { return this.editor; }
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		internal object OwnerContext
		{
			get { return this.ownerContext; }
		}

		/// <summary>
		/// The font of the owner's control, or the default control font.
		/// </summary>
		internal Font BaseFont
		{
			get
			{
				Control control = this.owner != null ? this.owner.GetControl( this.ownerContext ) : null;
				return control != null ? control.Font : Control.DefaultFont;
			}
		}

		/// <summary>
		/// The owner's appearance answers the plain context; the link states take the defaults
		/// the anchor gives.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			if ( context.context == ResolveAppearanceContext.Context.Default && this.owner != null )
				this.owner.ResolveAppearance( this.ownerContext, ref appData, ref context.flags );
		}

		public bool AreLinksSupported
		{
			get { return true; }
		}

		public bool IsEnabled
		{
			get { return this.owner == null || this.owner.IsEnabled( this.ownerContext ); }
		}

		public bool IsLinkVisited( NodeAnchor anchor )
		{
			return anchor.HRef != null && this.editor.VisitedLinksManager.IsLinkVisited( anchor.HRef );
		}

		/// <summary>
		/// Raises LinkClicked; then, as the handler leaves it, records the link as visited and
		/// opens it with the system's handler.
		/// </summary>
		public void OnLinkClicked( NodeAnchor anchor )
		{
			LinkClickedEventArgs e = new LinkClickedEventArgs( anchor.HRef, anchor.GetText( true ),
				this.owner != null ? this.owner.GetExternalContext( this.ownerContext ) : null );
			this.editor.OnLinkClicked( e );

			if ( anchor.HRef == null )
				return;

			if ( e.AddToVisitedLinks )
				this.editor.VisitedLinksManager.AddVisitedLink( anchor.HRef );

			if ( e.OpenLink )
			{
				try
				{
					System.Diagnostics.Process.Start( anchor.HRef );
				}
				catch ( Exception )
				{
				}
			}
		}
	}
}
