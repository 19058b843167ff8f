using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A node of the parsed formatted text: its children, attributes, text, appearance, layout
	/// and mouse behaviour. The defaults do nothing; each node kind overrides what it has.
	/// </summary>
	internal abstract class NodeBase
	{
		private static readonly List<NodeBase> NoChildren = new List<NodeBase>();

		private NodeBase parent;
		private List<NodeBase> childNodes;

		internal NodeBase Parent
		{
			get { return this.parent; }
		}

		internal List<NodeBase> ChildNodes
		{
			get { return this.childNodes ?? NoChildren; }
		}

		internal void AddChildNode( NodeBase node )
		{
			if ( this.childNodes == null )
				this.childNodes = new List<NodeBase>();

			node.parent = this;
			this.childNodes.Add( node );
		}

		internal bool IsDescendantOf( NodeBase node )
		{
			for ( NodeBase n = this; n != null; n = n.parent )
			{
				if ( n == node )
					return true;
			}
			return false;
		}

		#region Markup

		/// <summary>
		/// The tag the node is written as; null for nodes that write only their content.
		/// </summary>
		public virtual string XmlElementName
		{
			get { return null; }
		}

		/// <summary>
		/// Stores an attribute; false when the node does not know it.
		/// </summary>
		public virtual bool ReadAttribute( string attributeName, string attributeValue )
		{
			return false;
		}

		internal void ReadAttributes( XmlTextReader reader )
		{
			if ( !reader.MoveToFirstAttribute() )
				return;

			do
			{
				this.ReadAttribute( reader.Name, reader.Value );
			}
			while ( reader.MoveToNextAttribute() );
		}

		public virtual void GetAttributes( StringBuilder sb )
		{
		}

		/// <summary>
		/// Appends the content: raw gives the plain text, otherwise the markup of the children.
		/// </summary>
		public virtual void GetInnerText( StringBuilder appendStringBuilder, bool raw )
		{
			foreach ( NodeBase child in this.ChildNodes )
				child.GetOuterText( appendStringBuilder, raw );
		}

		/// <summary>
		/// Appends the node with its tag (when not raw); in raw text a line break is a new line.
		/// </summary>
		internal void GetOuterText( StringBuilder sb, bool raw )
		{
			if ( raw && this is NodeBreakLine )
			{
				sb.Append( Environment.NewLine );
				return;
			}

			string name = raw ? null : this.XmlElementName;
			if ( name == null )
			{
				// In plain text a paragraph is a line (or lines) of its own.
				bool paragraph = raw && this is NodeParagraph;
				if ( paragraph && sb.Length > 0 && sb[ sb.Length - 1 ] != '\n' )
					sb.Append( Environment.NewLine );
				this.GetInnerText( sb, raw );
				if ( paragraph )
					sb.Append( Environment.NewLine );
				return;
			}

			sb.Append( '<' ).Append( name );
			this.GetAttributes( sb );
			if ( this.ChildNodes.Count == 0 )
			{
				sb.Append( "/>" );
				return;
			}
			sb.Append( '>' );
			this.GetInnerText( sb, raw );
			sb.Append( "</" ).Append( name ).Append( '>' );
		}

		internal string GetText( bool withoutFormatting )
		{
			StringBuilder sb = new StringBuilder();
			this.GetInnerText( sb, withoutFormatting );
			return sb.ToString();
		}

		#endregion Markup

		#region Appearance

		protected virtual void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
		}

		/// <summary>
		/// The node and then each ancestor set what is still unresolved; the owner gives the
		/// rest.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			for ( NodeBase node = this; node != null && info.flags != 0; node = node.parent )
				node.ResolveSelfAppearance( ref appData, ref info );

			info.context = ResolveAppearanceContext.Context.Default;
			if ( info.flags != 0 && info.Owner != null )
				info.Owner.ResolveAppearance( ref appData, ref info );
		}

		#endregion Appearance

		#region Layout

		internal void Position( ref PositionElementsInfo info )
		{
			NodeBase previous = info.CurrNode;
			info.CurrNode = this;
			this.PositionSelf( ref info );
			this.PositionChildNodes( ref info );
			info.CurrNode = previous;
		}

		protected virtual void PositionSelf( ref PositionElementsInfo info )
		{
		}

		protected virtual void PositionChildNodes( ref PositionElementsInfo info )
		{
			foreach ( NodeBase child in this.ChildNodes )
				child.Position( ref info );
		}

		/// <summary>
		/// Creates the element of a line item that has none yet.
		/// </summary>
		public virtual void CreateUIElement( ref PositionElementsInfo info, LineItem item )
		{
		}

		/// <summary>
		/// Removes trailing space from the last item of a line; null removes the item.
		/// </summary>
		public virtual LineItem TrimTrailingSpaces( ref PositionElementsInfo info, LineItem item )
		{
			return item;
		}

		public virtual void SplitFromLastBreakPoint( ref PositionElementsInfo info, LineItem item, out LineItem item1, out LineItem item2 )
		{
			item1 = item;
			item2 = null;
		}

		/// <summary>
		/// Releases what a line item holds once it is placed or dropped.
		/// </summary>
		public virtual void CleanUpLineItem( ref PositionElementsInfo info, LineItem item )
		{
		}

		#endregion Layout

		#region Mouse

		public virtual bool ShouldInvalidate( FormattedTextUIStateInfo info, UIElementInputType inputType )
		{
			return false;
		}

		public virtual bool HasMouseActionAt( FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs )
		{
			return false;
		}

		public virtual void OnClick( FormattedTextUIStateInfo info, UIElement elem, Point mousePos )
		{
		}

		#endregion Mouse
	}

	/// <summary>
	/// A node that flows within a line.
	/// </summary>
	internal abstract class NodeInline : NodeBase
	{
	}

	/// <summary>
	/// A node that takes lines of its own: the line in progress ends after it.
	/// </summary>
	internal abstract class NodeBlock : NodeBase
	{
		protected override void PositionChildNodes( ref PositionElementsInfo info )
		{
			base.PositionChildNodes( ref info );
			if ( info.LineHasContent )
				info.FinishCurrentLine();
		}
	}

	/// <summary>
	/// The root of a parsed value.
	/// </summary>
	internal class NodeRoot : NodeBlock
	{
		/// <summary>
		/// Lays the tree out in the rect, wrapping at its width when wrapText is set, and returns
		/// the size used. With a container, the text elements are created in it.
		/// </summary>
		internal Size PositionElements( IFormattedLinkLabelOwner owner, Graphics graphics, Font baseFont, Rectangle layoutRect,
			bool wrapText, UIElement container, FormattedTextUIStateInfo uiStateInfo )
		{
			using ( PositionElementsCache cache = new PositionElementsCache( owner, graphics, baseFont ) )
			{
				PositionElementsInfo info = new PositionElementsInfo( cache, layoutRect, wrapText, container, uiStateInfo );
				this.Position( ref info );
				info.FinishCurrentLine();
				if ( info.ContainerElemInfo != null )
					info.ContainerElemInfo.DisposeUnusedElems();
				return info.UsedSize;
			}
		}

		/// <summary>
		/// The size of the text, wrapped at maxTextWidth when it is positive.
		/// </summary>
		internal Size CalcSize( LinkRendererInfo info, Graphics graphics, int maxTextWidth )
		{
			return this.PositionElements( info, graphics, info.BaseFont,
				new Rectangle( 0, 0, maxTextWidth > 0 ? maxTextWidth : 0, 0 ), maxTextWidth > 0, null, null );
		}
	}
}
