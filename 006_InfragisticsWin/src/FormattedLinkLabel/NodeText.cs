using System;
using System.Text;
using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the Text node.
	/// </summary>
	internal class NodeText : NodeInline
	{
		#region Private Variables

		private string text = null;

		#endregion Private Variables

		#region Text

		/// <summary>
		/// Raw text of this node; null or empty produces no line items.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		#endregion Text

		#region GetInnerText 

		public override void GetInnerText(StringBuilder appendStringBuilder, bool raw)
		{
			if (this.Text != null)
				appendStringBuilder.Append(this.Text);
			base.GetInnerText (appendStringBuilder, raw);
		}

		#endregion GetInnerText 

		#region ResolveSelfAppearance 

		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			// Inline text never trims, overriding any trimming setting not claimed by an inner
			// node.
			if ((AppearancePropFlags.TextTrimming & info.flags) != 0)
			{
				appData.TextTrimming = TextTrimming.None;
				//clear flag
				info.flags ^= AppearancePropFlags.TextTrimming;
			}
		}

		#endregion ResolveSelfAppearance 

		#region CreateUIElement 

		public override void CreateUIElement(ref PositionElementsInfo info, LineItem item)
		{
			if (info.ContainerElemInfo == null)
				return;

			// Only items created by the word-wrapping path carry a TextElemDef; justified items
			// already have their element.
			NodeText.TextElemDef textElemDef = item.ItemInfo as NodeText.TextElemDef;
			if (null == textElemDef)
				return;
	
			// get the text from within that range
			string text = textElemDef.textInfo.GetText(textElemDef.startWordIndex, textElemDef.endWordIndex);

			// get the old text section if any
			TextSectionUIElement textSectionUIElement = (TextSectionUIElement)info.ContainerElemInfo.ExtractOldElem(typeof(TextSectionUIElement));

			// or create a new one..
			if (null == textSectionUIElement)
				textSectionUIElement = new TextSectionUIElement(info.ContainerElemInfo.ContainerElem);

			// initialize the properties
			textSectionUIElement.Initialize(this, text);

			// set the bounds
			Rectangle rect = new Rectangle(0, 0, item.size.Width, item.size.Height);
			textSectionUIElement.Rect = rect;

			// set the element
			item.Elem = textSectionUIElement;

			//Beware -- there is no way to access baseline info till after the ctl is created, 
			//thus this ctx sensative tweak can't be done in TextSectionUIElement
			textSectionUIElement.textBaseLine = rect.Height - item.Offset;
		}

		#endregion CreateUIElement 

		#region TrimTrailingSpaces 

		/// <summary>
		/// Drops one trailing space word from the item; returns null when nothing is left so the
		/// caller removes the item.
		/// </summary>
		public override LineItem TrimTrailingSpaces(ref PositionElementsInfo info, LineItem item)
		{
			NodeText.TextElemDef textElemDef = item.ItemInfo as NodeText.TextElemDef;

			if (null != textElemDef && item.EndsWithSpace)
			{
				// EndsWithSpace can be stale, so the word itself is checked before trimming.
				if (!textElemDef.textInfo.IsSpace(textElemDef.endWordIndex))
					return item;

				// first decrement the end index
				textElemDef.endWordIndex -= 1;

				// make sure the end index is sill valid 
				if (textElemDef.endWordIndex < textElemDef.startWordIndex)
				{
					// return a null object which will tell the caller to remove the item
					return null;
				}

				// re-measure texts
				textElemDef.textInfo.ReMeasure(ref info, textElemDef.startWordIndex, textElemDef.endWordIndex);

				// adjust the size
				item.size.Width = (int)Math.Ceiling( textElemDef.textInfo.GetWidth(textElemDef.startWordIndex, textElemDef.endWordIndex) );
			}
			
			return item;
		}

		#endregion TrimTrailingSpaces 

		#region SplitFromLastBreakPoint 

		/// <summary>
		/// Splits at lastBreakPoint, which is dropped from both halves; with no break point
		/// strictly inside the range the item is returned whole in item1.
		/// </summary>
		public override void SplitFromLastBreakPoint(ref PositionElementsInfo info, LineItem item, out LineItem item1, out LineItem item2)
		{
			item1 = item;
			item2 = null;

			NodeText.TextElemDef textElemDef = item.ItemInfo as NodeText.TextElemDef;
			if (null == textElemDef)
				return;

			if (textElemDef.lastBreakPoint > textElemDef.startWordIndex &&
				textElemDef.lastBreakPoint < textElemDef.endWordIndex)
			{
				item1 = this.CreateLineItemHelper(textElemDef.textInfo, 
					textElemDef.startWordIndex, 
					textElemDef.lastBreakPoint-1, 
					ref info);

				item2 = this.CreateLineItemHelper(textElemDef.textInfo, 
					1 + textElemDef.lastBreakPoint, 
					textElemDef.endWordIndex, 
					ref info);
			}
		}

		#endregion SplitFromLastBreakPoint 

		#region CreateLineItemHelper 

		/// <summary>
		/// Returns null for an empty range, such as a split that leaves no words on one side.
		/// </summary>
		private LineItem CreateLineItemHelper(NodeText.TextLayoutInfo textInfo, int startWordIndex, int endWordIndex, ref PositionElementsInfo info)
		{
			LineItem item = null;
			if (startWordIndex <= endWordIndex)
			{
				textInfo.ReMeasure(ref info, startWordIndex, endWordIndex);
				item = this.CreateLineItem(textInfo, 
					startWordIndex, 
					endWordIndex, 
					textInfo.GetWidth(startWordIndex, endWordIndex), 
					ref info);
			}
			return item;
		}

		#endregion CreateLineItemHelper 

		#region CleanUpLineItem 

		/// <summary>
		/// Releases the item's hold on the shared layout; the layout and its font are disposed only
		/// when no item still refers to it.
		/// </summary>
		public override void CleanUpLineItem(ref PositionElementsInfo info, LineItem item)
		{
			NodeText.TextElemDef textElemDef = item.ItemInfo as NodeText.TextElemDef;
			if (textElemDef != null)
			{
				NodeText.TextLayoutInfo textInfoCached = textElemDef.textInfo;
				textElemDef.Dispose();

				if (0 == textInfoCached.referenceCount)
					textInfoCached.Dispose();
			}
		}

		#endregion CleanUpLineItem 

		#region FitLine 

		/// <summary>
		/// Places as many words as fit in the remaining line width, starting at startWordIndex and
		/// advancing it past them. Returns true when the caller must wrap before anything is
		/// placed.
		/// </summary>
		private bool FitLine(TextLayoutInfo textInfo, ref int startWordIndex, ref PositionElementsInfo info)
		{
			if (textInfo.IsSpace(startWordIndex))
				info.AddLineBreakPoint();
			// Leading spaces are skipped at line start or after a space, so spaces never stack or
			// begin a line.
			if (info.currLineInfo.LastItem == null || info.currLineInfo.LastItem.EndsWithSpace)
				textInfo.SkipSpaces(ref startWordIndex);
			if (startWordIndex >= textInfo.WordCount)
				return false;

			bool wrapText = info.WrapTextEnabled;

			// first find the indices ignoring the space boundaries
			float baseWidth = 0;
			int i;
			for(i = startWordIndex; i < textInfo.WordCount; i++)
			{
				float width = textInfo.Widths[i];
				// Without wrapping every remaining word is taken whatever the width.
				if (baseWidth + width <= info.RemainingLineWidth || !wrapText)
					baseWidth += width;
				else
					break;
			}
			int endWordIndex = i - 1;

			if (endWordIndex < startWordIndex)
			{
				// Nothing fits: wrap if an earlier break point exists, otherwise force one word in
				// so layout always advances.
				if (info.LineHasWrapBreakPoint)
					return true;

				// No wrap break point - just fit the first one:
				endWordIndex = startWordIndex;
				baseWidth = textInfo.Widths[startWordIndex];
			}

			// now try to add the trailing spaces
			if (startWordIndex > 0 || endWordIndex < textInfo.WordCount-1)
			{
				int bestOffset = 0;

				// on the first iteration, if the width exceeds the remaining line width -
				// move back diminishing the width; 
				// otherwise, move forward until the remaining line width is reached.
				// move back until one word is fit in.
				for (int offset = 0;
					startWordIndex <= endWordIndex + offset && 
					endWordIndex + offset < textInfo.WordCount; )
				{
					float dummyWidth;
					info.Cache.ReMeasureParts(this.text, 
						textInfo.Words, 
						textInfo.Widths, 
						startWordIndex, 
						endWordIndex + offset, 
						textInfo.Font, 
						out dummyWidth);

					// re-calculate the width without the trailing space
					float width = textInfo.GetWidth(startWordIndex, endWordIndex + offset);

					// Offset 0 is always accepted as the fallback even if too wide.
					if (0 == offset || width <= info.RemainingLineWidth)
					{
						baseWidth = width;
						bestOffset = offset;
					}

					if (!wrapText)
						break;

					// Grows right while the run is narrower, shrinks left while wider; it stops on
					// reversal so it never oscillates.
					if (0 <= offset && width < info.RemainingLineWidth)
					{
						// move right
						offset += 1;
					}
					else if (0 >= offset && width > info.RemainingLineWidth)
					{
						// move left
						offset -= 1;
					}
					else
						break;
				}
				endWordIndex += bestOffset;
			}

			// A leftward search can end before startWordIndex; the same forced-fit rule then
			// applies.
			if (endWordIndex < startWordIndex)
			{
				if (info.LineHasWrapBreakPoint)
					return true;

				// No wrap break point - just fit the first one:
				endWordIndex = startWordIndex;
				baseWidth = textInfo.Widths[startWordIndex];
			}

			// create the line item
			LineItem item = this.CreateLineItem(textInfo, 
				startWordIndex, 
				endWordIndex, 
				baseWidth,
				ref info);

			info.AddLineItem(item);

			// The break point marks where the next word may wrap on this line.
			startWordIndex = 1 + endWordIndex;
			
			// if there are more words - this is the next break point
			if (startWordIndex < textInfo.WordCount)
				info.AddLineBreakPoint();

			return false;
		}
		#endregion FitLine 

		#region CreateLineItem 

		private LineItem CreateLineItem(TextLayoutInfo textInfo, 
			int startIndex, 
			int endIndex, 
			float textWidth, 
			ref PositionElementsInfo info)
		{
			// create the size of the line item
			Size size = new Size((int)Math.Ceiling(textWidth), textInfo.FontHeight);

			// create a text element definition to be returned as the item information
			NodeText.TextElemDef textElemDef = new NodeText.TextElemDef(textInfo, startIndex, endIndex);
		
			// create the new item itself
			LineItem item = new LineItem(size, textElemDef, ref info);
			item.OffsetType = LineItem.LineItemOffsetType.FromBottomBaseLine;
			item.Offset = textInfo.FontDescent;

			item.BeginsWithSpace = textInfo.IsSpace(startIndex);
			item.EndsWithSpace = textInfo.IsSpace(endIndex);
			item.IsSpace = startIndex == endIndex && item.BeginsWithSpace;

			// A trailing space is stripped instead of split, so no break point then; otherwise the
			// break goes before the last word.
			textElemDef.lastBreakPoint = 
				(!item.EndsWithSpace && startIndex < endIndex) ? textElemDef.endWordIndex-1 : -1;

			item.ContainsBreakPoint = textElemDef.lastBreakPoint >= 0;

			return item;
		}
		#endregion CreateLineItem 

		#region CreateLineItem(text section) 

		/// <summary>
		/// Builds an item for a raw text section in justify mode; a UI element is created only when
		/// drawing and a container is present.
		/// </summary>
		private LineItem CreateLineItem(ref PositionElementsInfo info, Font font, string text, 
			int startIndex, int length, SizeF sizeF)
		{
			Size size = Size.Ceiling(sizeF);
			LineItem item;

			// create the UI element
			TextSectionUIElement textSectionUIElement = null;
			if (!info.CalcSizeOnly && info.ContainerElemInfo != null)
			{
				// get the substring for the item from the text property
				string textSection = Parser.Substring(text, startIndex, length);

				// get the old text section if any
				textSectionUIElement = (TextSectionUIElement)info.ContainerElemInfo.ExtractOldElem(typeof(TextSectionUIElement));

				// or create a new one..
				if (null == textSectionUIElement)
					textSectionUIElement = new TextSectionUIElement(info.ContainerElemInfo.ContainerElem);

				// initialize the properties
				textSectionUIElement.Initialize(this, textSection);

				// set the bounds
				textSectionUIElement.Rect = new Rectangle(0, 0, size.Width, size.Height);

				item = new LineItem(textSectionUIElement, ref info);
			}
			else
				item = new LineItem(size, null, ref info);

			// calculate the ascend/descend
			int descent;
			int height;
			TextLayoutInfo.GetDescentAndHeight(ref info, font, out height, out descent);
			item.OffsetType = LineItem.LineItemOffsetType.FromBottomBaseLine;
			item.Offset = descent;
			// The baseline is from the top: font height minus descent.
			if (textSectionUIElement != null)
				textSectionUIElement.textBaseLine = height - descent;

			return item;
		}
		#endregion CreateLineItem(text section) 

		#region AddLineItem 

		private void AddLineItem(ref PositionElementsInfo info, Font font, string text, 
			int startIndex, int length, SizeF sizeF)
		{
			LineItem item = this.CreateLineItem(ref info, font, text, 
				startIndex, length, sizeF);
			// Whitespace flags let line layout trim and merge spaces at line edges.
			if (Parser.IsWhiteSpace(text, startIndex, length))
				item.IsSpace = true;
			else
			{
				if (Parser.IsWhiteSpace(text, startIndex))
					item.BeginsWithSpace = true;
				if (Parser.IsWhiteSpace(text, startIndex + length-1))
					item.EndsWithSpace = true;
			}
			info.AddLineItem(item);
		}
		#endregion AddLineItem 

		#region PositionSelf 

		protected override void PositionSelf(ref PositionElementsInfo info)
		{
			// get the text
			string text = this.Text;
			if (null == text || text.Length == 0)
				return;

			bool disposeFont;
			Font font = info.GetFont(this, out disposeFont);

			try
			{
				// if we are Justifying then don't break away the words into
				// individual blocks since we want them all grouped together for
				// the calculation of the trailing space.
				if (LineAlignment.Justify != info.LineAlignment)
				{

					// create a textInfo object
					TextLayoutInfo textInfo = new TextLayoutInfo(text, info.WrapTextEnabled, font, disposeFont);

					// Held during fitting so cleanup of items created meanwhile cannot dispose the
					// shared layout.
					++textInfo.referenceCount;

					// measure the lengths of all the words
					textInfo.Measure(ref info);

					// fit all the words on the line
					for(int i = 0; i < textInfo.WordCount; )
					{
						// Each call advances i or requests a wrap; the loop relies on that to end.
						bool wrap = this.FitLine(textInfo, ref i, ref info);

						// wrap the line if the result requests it
						if (wrap)
							info.WrapLine(true);
					}
					--textInfo.referenceCount;

					// If the refernece count is > 0 don't dispose off the font
					if (textInfo.referenceCount > 0)
						disposeFont = false;

					return;
				}

				// Don't split the text up into words.

				// skip leading spaces
				int startIndex = 0;
				if (info.currLineInfo.LastItem == null || info.currLineInfo.LastItem.EndsWithSpace)
				{
					while (startIndex < text.Length && Parser.IsWhiteSpace(text, startIndex))
						++startIndex;
				}

				if (startIndex < text.Length)
				{
					bool isWhiteSpace = Parser.IsWhiteSpace(text, startIndex);
					for(int index = startIndex + 1; 
						// continue as long as we didn't reach the end of the remaining text
						// or the line already had non-whitespace text
						index < text.Length && info.HasMoreSpace; 
						++index)
					{
						bool nextIsWhitespace = Parser.IsWhiteSpace(text, index);
						if (nextIsWhitespace != isWhiteSpace)
						{
							SizeF size = info.Cache.MeasureText(text, startIndex, index - startIndex, font);
							this.AddLineItem(ref info, font, text, startIndex, index - startIndex, size);
							startIndex = index;
							isWhiteSpace = nextIsWhitespace;
						}
					}
					if (startIndex < text.Length)
					{
						SizeF size = info.Cache.MeasureText(text, startIndex, text.Length - startIndex, font);
						this.AddLineItem(ref info, font, text, startIndex, text.Length - startIndex, size);
					}
				}
			}
			finally
			{
				if (disposeFont)
					font.Dispose();
			}
		}

		#endregion PositionSelf 

		#region Nested Class -- TextElemDef

		/// <summary>
		/// A word range of a shared TextLayoutInfo used by one line item; it holds a reference
		/// until disposed.
		/// </summary>
		internal class TextElemDef : IDisposable
		{
			internal TextLayoutInfo textInfo;
			internal int startWordIndex;
			internal int endWordIndex;
			internal int lastBreakPoint;

			internal TextElemDef(TextLayoutInfo textInfo, int startWordIndex, int endWordIndex)
			{
				this.textInfo = textInfo;
				this.startWordIndex = startWordIndex;
				this.endWordIndex = endWordIndex;
				// The break point is the trailing space itself, or before the last word when there
				// are two or more words.
				if (textInfo.IsSpace(endWordIndex))
					this.lastBreakPoint = endWordIndex;
				else if (startWordIndex < endWordIndex)
					this.lastBreakPoint = endWordIndex - 1;
				else
					this.lastBreakPoint = -1;

				++textInfo.referenceCount;
			}
			public void Dispose()
			{
				--this.textInfo.referenceCount;
			}
		}


		#endregion Nested Class -- TextElemDef

		#region TextLayoutInfo Class 

		/// <summary>
		/// Splits text into alternating whitespace and non-whitespace runs with their widths,
		/// shared by all line items of one text node and counted by referenceCount.
		/// </summary>
		internal class TextLayoutInfo : IDisposable
		{
			#region Private Variables

			private string text;
			private int[] words;
			private float[] widths;
			private bool[] spaces;
			private Font font;
			private bool disposeFont;
			private int fontHeight;
			private int fontDescent;
			private bool wrapText;

			#endregion Private Variables

			internal int referenceCount = 0;

			#region TextLayoutInfo 

			internal TextLayoutInfo(string text, bool wrapText, Font font, bool disposeFont)
			{
				this.text = text;
				this.font = font;
				this.disposeFont = disposeFont;
				this.wrapText = wrapText;

				// parse out the words
				this.CreateWordsArray();
			}

			#endregion TextLayoutInfo 

			#region GetText(internal) 

			internal string GetText(int startWordIndex, int endWordIndex)
			{
				// words holds one extra end entry, so endWordIndex + 1 is always valid.
				return Parser.Substring(this.text, 
					this.words[startWordIndex], 
					this.words[1 + endWordIndex] - this.words[startWordIndex]);
			}

			#endregion GetText(internal) 

			#region Text 

			internal string Text 
			{
				get
				{
					return this.text;
				}
			}
			#endregion Text 

			#region Font 

			internal Font Font
			{
				get
				{
					return this.font;
				}
			}

			#endregion Font 

			#region FontHeight 

			internal int FontHeight
			{
				get
				{
					return this.fontHeight;
				}
			}

			#endregion FontHeight 

			#region FontDescent 

			internal int FontDescent
			{
				get
				{
					return this.fontDescent;
				}
			}

			#endregion FontDescent 

			#region WordCount 

			internal int WordCount
			{
				get
				{
					 //there is an extra one for the bounds
					return this.words.Length - 1;
				}
			}

			#endregion WordCount 

			#region Words 

			internal int[] Words
			{
				get
				{
					return this.words;
				}
			}

			#endregion Words 

			#region Widths 

			internal float[] Widths
			{
				get
				{
					return this.widths;
				}
			}

			#endregion Widths 

			#region IsSpace(internal) 
			internal bool IsSpace(int wordIndex)
			{
				// The same boolean as the run start; the extra end entry copies the last run's
				// state.
				return this.spaces[wordIndex];
			}
			#endregion IsSpace(internal) 

			#region Measure(internal) 
			internal void Measure(ref PositionElementsInfo info)
			{
				float width;
				this.widths = 
					info.Cache.MeasureParts(this.text, 
					this.words, 
					this.font, 
					out width);

				TextLayoutInfo.GetDescentAndHeight(ref info, this.font, 
					out this.fontHeight, out this.fontDescent);
			}

			internal static void GetDescentAndHeight2(ref PositionElementsInfo info, Font font,
				out int height, out int descent)
			{
				FontFamily fam = font.FontFamily;
				int fontDescentCellUnits = fam.GetCellDescent(font.Style);
				int fontEmHeight = fam.GetEmHeight(font.Style);
				float fontHeightWindows = font.GetHeight(info.Cache.Graphics);
				height = (int)Math.Ceiling(fontHeightWindows);
				// Descent scales the pixel line height by descent over em height; e.g. 16 px, 432
				// of 2048 units gives ceil(3.375) = 4.
				descent = (int)Math.Ceiling( fontHeightWindows * fontDescentCellUnits / fontEmHeight );
			}

			internal static void GetDescentAndHeight(ref PositionElementsInfo info, Font font,
				out int height, out int descent)
			{
				FontFamily fam = font.FontFamily;
				int fontDescentCellUnits = fam.GetCellDescent(font.Style);
				int fontAscentCellUnits = fam.GetCellAscent(font.Style);
				int fontEmHeight = fam.GetEmHeight(font.Style);
				float fontLineSpace = fam.GetLineSpacing(font.Style);
				float fontHeightWindows = font.GetHeight(info.Cache.Graphics);
				int lineSpaceInPixels = (int)Math.Ceiling(fontHeightWindows);

				descent = (int)Math.Ceiling( fontHeightWindows * fontDescentCellUnits / fontEmHeight );
				height = lineSpaceInPixels;
			}

			#endregion Measure(internal) 
			
			#region ReMeasure 

			internal void ReMeasure(ref PositionElementsInfo info, int startWordIndex, int endWordIndex)
			{
				float width;
				info.Cache.ReMeasureParts(this.text, this.words, this.widths, startWordIndex, endWordIndex, this.font, out width);
			}

			#endregion ReMeasure 

			#region CreateWordsArray 

			private void CreateWordsArray()
			{
				// create a couple of ArrayLists to hold the indices and the isSpaces info
				// for each index
				ArrayList indices = new ArrayList();
				ArrayList arrayListspaces = new ArrayList();

				// store the first index which is always zero
				bool lastIsWhiteSpace = Parser.IsWhiteSpace(this.text, 0);  
				indices.Add(0);
				arrayListspaces.Add(lastIsWhiteSpace);
				// Without wrapping, text stays at most three runs: leading space, body, trailing
				// space, so it never splits between words.
				if (this.wrapText)
				{
					// scan the remainder of the string
					for(int c = 1; c < this.text.Length; ++c)
					{
						// determine it the char is whitespace
						bool isWhiteSpace = Parser.IsWhiteSpace(this.text, c); 

						// if the whitespace state changed - record the index and state
						if (isWhiteSpace != lastIsWhiteSpace)
						{
							indices.Add(c);
							arrayListspaces.Add(isWhiteSpace);
							lastIsWhiteSpace = isWhiteSpace;
						}
					}
				}
				else
				{
					int firstNonWhitespaceIndex = 0;
					while(firstNonWhitespaceIndex < this.text.Length && 
						Parser.IsWhiteSpace(this.text, firstNonWhitespaceIndex))
						++firstNonWhitespaceIndex;

					int lastNonWhitespaceIndex = this.text.Length-1;
					while(lastNonWhitespaceIndex > firstNonWhitespaceIndex &&
						Parser.IsWhiteSpace(this.text, lastNonWhitespaceIndex))
						lastNonWhitespaceIndex--;

					// A leading space run gets its own entry only when non-space text follows.
					if (firstNonWhitespaceIndex > 0 && firstNonWhitespaceIndex < this.text.Length)
					{
						indices.Add(firstNonWhitespaceIndex);
						arrayListspaces.Add(false);
					}
					// A trailing space run gets its own entry only when it exists.
					if (lastNonWhitespaceIndex >= 0 && 1 + lastNonWhitespaceIndex < this.text.Length)
					{
						indices.Add(1 + lastNonWhitespaceIndex);
						arrayListspaces.Add(true);
					}
				}

				// store a bounds 
				indices.Add(this.text.Length);
				// The extra end entry gives words.Length - 1 runs; e.g. "ab cd" gives [0,2,3,5],
				// three runs.
				arrayListspaces.Add(lastIsWhiteSpace);

				// now convert the ArrayLists to native types
				this.words = (int[])indices.ToArray(typeof(int));
				this.spaces = (bool[])arrayListspaces.ToArray(typeof(bool));
			}
			#endregion CreateWordsArray 
			
			#region SkipSpaces 
			internal void SkipSpaces(ref int index)
			{
				// Bounded by words.Length, so index can reach WordCount, which callers treat as
				// end of text.
				while (index < this.words.Length && this.IsSpace(index))
					++index;
			}
			#endregion SkipSpaces 
			 
			#region Dispose 
			public void Dispose()
			{
				if (this.disposeFont && null != this.font)
					this.font.Dispose();
				this.font = null;
			}
			#endregion Dispose 
			
			#region GetWidth 

			internal float GetWidth(int startIndex, int endIndex)
			{
				return NodeText.TextLayoutInfo.ArrSum(this.Widths, startIndex, endIndex);
			}

			#endregion GetWidth

			#region ArrSum 

			internal static float ArrSum(float[] arr, int startIndex, int endIndex)
			{
				float sum = 0;
				// Both ends inclusive; an empty range when startIndex > endIndex gives 0.
				while(startIndex <= endIndex)
					sum += arr[startIndex++];
				return sum;
			}

			#endregion ArrSum 
		}

		#endregion TextLayoutInfo Class 
	}
}
