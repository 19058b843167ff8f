using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal enum LineAlignment
	{
		Left,
		Center,
		Right,
		Justify
	}

	/// <summary>
	/// A line being filled: its items, the width they take, its top, and the item indices the
	/// line may be wrapped before.
	/// </summary>
	internal class LineInfo
	{
		internal List<LineItem> Items = new List<LineItem>();
		internal List<int> BreakPoints = new List<int>();
		internal int Width;
		internal int Top;

		internal LineInfo( int top )
		{
			this.Top = top;
		}

		internal LineItem LastItem
		{
			get { return this.Items.Count > 0 ? this.Items[ this.Items.Count - 1 ] : null; }
		}
	}

	/// <summary>
	/// The state of one layout pass: nodes add measured items to the current line; a finished
	/// line is trimmed, aligned on a common baseline and its elements are placed.
	/// </summary>
	internal struct PositionElementsInfo
	{
		internal LineInfo currLineInfo;
		internal Rectangle layoutRect;
		private PositionElementsCache cache;
		private ContainerElemInfo containerElemInfo;
		private FormattedTextUIStateInfo uiStateInfo;
		private NodeBase currNode;
		private bool wrapTextEnabled;
		private LineAlignment lineAlignment;
		private int maxRight;

		internal PositionElementsInfo( PositionElementsCache cache, Rectangle layoutRect, bool wrapText, UIElement container, FormattedTextUIStateInfo uiStateInfo )
		{
			this.cache = cache;
			this.layoutRect = layoutRect;
			this.wrapTextEnabled = wrapText;
			this.containerElemInfo = container != null ? new ContainerElemInfo( container ) : null;
			this.uiStateInfo = uiStateInfo;
			this.currNode = null;
			this.currLineInfo = new LineInfo( layoutRect.Top );
			this.maxRight = layoutRect.Left;

			switch ( cache.DefaultAppearanceData.TextHAlign )
			{
				case HAlign.Center: this.lineAlignment = LineAlignment.Center; break;
				case HAlign.Right: this.lineAlignment = LineAlignment.Right; break;
				default: this.lineAlignment = LineAlignment.Left; break;
			}
		}

		internal PositionElementsCache Cache { get { return this.cache; } }
		internal ContainerElemInfo ContainerElemInfo { get { return this.containerElemInfo; } }
		internal bool CalcSizeOnly { get { return this.containerElemInfo == null; } }
		internal bool WrapTextEnabled { get { return this.wrapTextEnabled; } }
		internal LineAlignment LineAlignment { get { return this.lineAlignment; } }
		internal FormattedTextUIStateInfo UIStateInfo { get { return this.uiStateInfo; } }

		internal NodeBase CurrNode
		{
			get { return this.currNode; }
			set { this.currNode = value; }
		}

		internal bool LineHasContent
		{
			get { return this.currLineInfo.Items.Count > 0; }
		}

		internal float RemainingLineWidth
		{
			get { return this.wrapTextEnabled ? this.layoutRect.Width - this.currLineInfo.Width : float.MaxValue; }
		}

		internal bool HasMoreSpace
		{
			get { return this.RemainingLineWidth > 0; }
		}

		internal bool LineHasWrapBreakPoint
		{
			get
			{
				if ( this.LastBreakIndex > 0 )
					return true;
				foreach ( LineItem item in this.currLineInfo.Items )
				{
					if ( item.ContainsBreakPoint )
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The last item index the line may wrap before: a recorded break point, or a space at
		/// the edge of an item. 0 when there is none.
		/// </summary>
		private int LastBreakIndex
		{
			get
			{
				List<LineItem> items = this.currLineInfo.Items;
				List<int> points = this.currLineInfo.BreakPoints;
				int index = points.Count > 0 ? points[ points.Count - 1 ] : 0;
				for ( int i = items.Count - 1; i >= 0 && i + 1 > index; i-- )
				{
					if ( items[ i ].EndsWithSpace )
						index = i + 1;
					else if ( items[ i ].BeginsWithSpace && i > index )
						index = i;
				}
				return index;
			}
		}

		/// <summary>
		/// The line may wrap before the next item added.
		/// </summary>
		internal void AddLineBreakPoint()
		{
			int index = this.currLineInfo.Items.Count;
			List<int> points = this.currLineInfo.BreakPoints;
			if ( index > 0 && ( points.Count == 0 || points[ points.Count - 1 ] != index ) )
				points.Add( index );
		}

		internal void AddLineItem( LineItem item )
		{
			if ( item == null )
				return;
			this.currLineInfo.Items.Add( item );
			this.currLineInfo.Width += item.size.Width;
		}

		/// <summary>
		/// Ends the line at its last break point: the items after it (or the part of an item
		/// after its own last break) go on to the next line, leading spaces dropped.
		/// </summary>
		internal void WrapLine( bool atLastBreakPoint )
		{
			List<LineItem> items = this.currLineInfo.Items;
			List<LineItem> moved = new List<LineItem>();

			if ( atLastBreakPoint )
			{
				int breakIndex = this.LastBreakIndex;
				int splitIndex = items.FindLastIndex( i => i.ContainsBreakPoint );

				LineItem item1 = null, item2 = null;
				if ( splitIndex >= breakIndex && splitIndex >= 0 )
				{
					LineItem item = items[ splitIndex ];
					NodeBase current = this.currNode;
					this.currNode = item.Node;
					item.Node.SplitFromLastBreakPoint( ref this, item, out item1, out item2 );
					this.currNode = current;

					if ( item2 != null )
					{
						moved.Add( item2 );
						moved.AddRange( items.GetRange( splitIndex + 1, items.Count - splitIndex - 1 ) );
						items.RemoveRange( splitIndex, items.Count - splitIndex );
						if ( item1 != item )
							item.Node.CleanUpLineItem( ref this, item );
						if ( item1 != null )
							items.Add( item1 );
					}
				}

				if ( item2 == null && breakIndex > 0 && breakIndex < items.Count )
				{
					moved.AddRange( items.GetRange( breakIndex, items.Count - breakIndex ) );
					items.RemoveRange( breakIndex, items.Count - breakIndex );
				}

				this.currLineInfo.Width = 0;
				foreach ( LineItem item in items )
					this.currLineInfo.Width += item.size.Width;
			}

			this.FinishCurrentLine();

			foreach ( LineItem item in moved )
			{
				if ( !this.LineHasContent && item.IsSpace )
				{
					item.Node.CleanUpLineItem( ref this, item );
					continue;
				}
				this.AddLineBreakPoint();
				this.AddLineItem( item );
			}
		}

		/// <summary>
		/// Trims the line's trailing space, places its items on one baseline (aligned in the
		/// layout width) and starts the next line below it.
		/// </summary>
		internal void FinishCurrentLine()
		{
			LineInfo line = this.currLineInfo;
			List<LineItem> items = line.Items;

			while ( items.Count > 0 )
			{
				LineItem last = items[ items.Count - 1 ];
				LineItem trimmed = last.Node.TrimTrailingSpaces( ref this, last );
				if ( trimmed != null && !( trimmed.IsSpace && trimmed.ItemInfo == null ) )
					break;
				items.RemoveAt( items.Count - 1 );
				last.Node.CleanUpLineItem( ref this, last );
			}

			int width = 0, ascent = 0, descent = 0;
			foreach ( LineItem item in items )
			{
				width += item.size.Width;
				int itemAscent = item.OffsetType == LineItem.LineItemOffsetType.FromBottomBaseLine ? item.size.Height - item.Offset : item.Offset;
				ascent = Math.Max( ascent, itemAscent );
				descent = Math.Max( descent, item.size.Height - itemAscent );
			}

			int x = this.layoutRect.Left;
			if ( this.wrapTextEnabled && this.lineAlignment == LineAlignment.Center )
				x += ( this.layoutRect.Width - width ) / 2;
			else if ( this.wrapTextEnabled && this.lineAlignment == LineAlignment.Right )
				x += this.layoutRect.Width - width;

			foreach ( LineItem item in items )
			{
				int itemAscent = item.OffsetType == LineItem.LineItemOffsetType.FromBottomBaseLine ? item.size.Height - item.Offset : item.Offset;
				Rectangle rect = new Rectangle( x, line.Top + ascent - itemAscent, item.size.Width, item.size.Height );

				if ( !this.CalcSizeOnly )
				{
					if ( item.Elem == null )
						item.Node.CreateUIElement( ref this, item );
					if ( item.Elem != null )
					{
						item.Elem.Rect = rect;
						this.containerElemInfo.ContainerElem.ChildElements.Add( item.Elem );
					}
				}

				x += item.size.Width;
				item.Node.CleanUpLineItem( ref this, item );
			}

			this.maxRight = Math.Max( this.maxRight, x );
			this.currLineInfo = new LineInfo( line.Top + ascent + descent );
		}

		/// <summary>
		/// Leaves an empty line as high as the base font.
		/// </summary>
		internal void InsertEmptyLine()
		{
			this.currLineInfo.Top += (int)Math.Ceiling( this.cache.BaseFont.GetHeight( this.cache.Graphics ) );
		}

		/// <summary>
		/// The font of the node: its resolved font data over the base font. disposeFont tells
		/// whether the font was created for it.
		/// </summary>
		internal Font GetFont( NodeBase node, out bool disposeFont )
		{
			AppearanceData appData = new AppearanceData();
			ResolveAppearanceContext context = new ResolveAppearanceContext( this.cache.Owner, this.cache.BaseFont, this.uiStateInfo, AppearancePropFlags.FontData );
			node.ResolveAppearance( ref appData, ref context );

			Font font = appData.FontData.CreateFont( this.cache.BaseFont );
			disposeFont = font != null;
			return font ?? this.cache.BaseFont;
		}

		internal Size UsedSize
		{
			get { return new Size( this.maxRight - this.layoutRect.Left, this.currLineInfo.Top - this.layoutRect.Top ); }
		}
	}

	internal partial class PositionElementsCache
	{
		/// <summary>
		/// Measures the parts startIndex..endIndex (part i runs from parts[i] to parts[i + 1])
		/// in one string, so each width is taken in context, into partWidths. lineHeight is the
		/// tallest part.
		/// </summary>
		internal void ReMeasureParts( string text, int[] parts, float[] partWidths, int startIndex, int endIndex,
			System.Drawing.Font font, out float lineHeight )
		{
			lineHeight = 0;
			if ( endIndex < startIndex )
				return;

			int offset = parts[ startIndex ];
			string str = Parser.Substring( text, offset, parts[ endIndex + 1 ] - offset );
			// As in MeasureText, a last character keeps trailing spaces measured.
			if ( str.Length > 0 && Parser.IsWhiteSpace( str, str.Length - 1 ) )
				str += "W";

			StringFormat sf = this.MeasureTextStringFormat;
			RectangleF layoutRect = new RectangleF( 0, 0, float.MaxValue, float.MaxValue );
			// GDI+ measures at most 32 ranges in one call.
			CharacterRange[] ranges = new CharacterRange[ 32 ];

			for ( int i = startIndex; i <= endIndex; )
			{
				int count = Math.Min( ranges.Length, endIndex - i + 1 );
				for ( int j = 0; j < count; j++ )
					ranges[ j ] = new CharacterRange( parts[ i + j ] - offset, parts[ i + j + 1 ] - parts[ i + j ] );

				sf.SetMeasurableCharacterRanges( this.GetSubRangesHelper( ranges, count ) );
				Region[] regions = this.Graphics.MeasureCharacterRanges( str, font, layoutRect, sf );

				for ( int j = 0; j < count; j++ )
				{
					RectangleF bounds = regions[ j ].GetBounds( this.Graphics );
					partWidths[ i + j ] = bounds.Width;
					lineHeight = Math.Max( lineHeight, bounds.Height );
					regions[ j ].Dispose();
				}
				i += count;
			}

			sf.SetMeasurableCharacterRanges( new CharacterRange[] { } );
		}
	}
}
