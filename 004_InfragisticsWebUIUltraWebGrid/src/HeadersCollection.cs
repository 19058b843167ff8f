namespace Infragistics.WebUI.UltraWebGrid
{
#region Using directives
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;

#endregion

/// <summary>
/// A collection of <see cref="HeaderBase"/> objects.
/// </summary>
public class HeadersCollection : ArrayList
{
	internal bool insideColumn = false;
	private UltraGridBand band = null;
	/// <summary>
	/// Constructs an empty collection of headers.
	/// </summary>
	public HeadersCollection() : base()
	{
	}

	private int Add( HeaderBase item,  bool checkExisted )
	{
		// Duplicate check: a header whose column is already present is not added, and -1 is
		// returned. Headers without a column are never treated as duplicates.
		if ( checkExisted && item.Column != null)
		{
			for ( int i = 0, cnt = this.Count; i < cnt; i++ )
			{
				if ( ((HeaderBase)this[i]).Column == item.Column )
					return -1;
			}
		}
		// Changes are recorded only while the band's columns track view state. The new item is
		// made to track as well, so its later edits are saved too.
		if ( Band != null && Band.Columns != null && ((IStateManager)Band.Columns).IsTrackingViewState )
		{
			if (  !((IStateManager)item).IsTrackingViewState )
			{
				((IStateManager)item).TrackViewState();
			}
			// While insideColumn is set, no change entry is recorded here.
			if ( !insideColumn )
			{
				// generates individual add operation
				if ( Band != null && Band.Columns != null )
				{
					// The change code packs the header kind and the column into one ushort: kind
					// (2 header, 3 footer, 255 other) plus column index times 10. For example, the
					// header of column 4 gives 2 + 40 = 42. A header without a column uses 5535,
					// so 255 + 55350 = 55605, which still fits in a ushort.
					this.Band.Columns.changes.Add( UltraWebGrid.CreateCollectionChangeTriplet( 
						UltraWebGrid.UltraGridTrackedOperations.ADD,
						(uint)this.Count,
						(ushort)((
						( item is ColumnHeader ) ? 2 : 
						( item is ColumnFooter ) ? 3 :
						255 ) +
						(( item.Column == null ) ? 
						5535 : 
						item.Column.Index ) * 10 ) 
						) );
				}
			}
			// SetDirty runs only on the tracking path.
			item.SetDirty();
		}
		if (null==item.Column)
			item.Band=this.Band;
		
		return base.Add(item );
	}

	/// <summary>
	/// Adds a new header to the end of this collection
	/// </summary>
	/// <param name="item">[out] Newly added <see cref="HeaderBase"/></param>
	/// <returns>Index of the newly added <see cref="HeaderBase"/> object</returns>
	public int Add(HeaderBase item)
	{
		// An item that already belongs to a band keeps it. Only an unassigned item gets this
		// collection's band.
		if ( null == item.Band )
			item.Band = Band;
		return this.Add( item, true );
	}

	/// <summary>
	/// Inserts a new header in the specified position.
	/// </summary>
	/// <param name="index">The index where to insert the new header.</param>
	/// <param name="item">The <see cref="HeaderBase"/> object to insert.</param>
	public void Insert(int index, HeaderBase item)
	{
		// Out-of-range indexes are clamped rather than rejected, so inserting past the end
		// appends.
		if (index<0)
			index=0;

		if (index>=Count)
			index=Count;

		if ( Band != null && Band.Columns != null && ((IStateManager)Band.Columns).IsTrackingViewState )
		{
			if (  !((IStateManager)item).IsTrackingViewState )
			{
				((IStateManager)item).TrackViewState();
			}
			if ( !insideColumn )
			{
				// This uses the same packing as Add, with the clamped index as the position.
				Band.Columns.changes.Add( UltraWebGrid.CreateCollectionChangeTriplet( 
					UltraWebGrid.UltraGridTrackedOperations.ADD,
					(uint)index,
					(ushort)((
					( item is ColumnHeader  ) ? 2 : 
					( item is ColumnFooter ) ? 3 :
					255 ) +
					(( item.Column == null ) ? 
					5535 : 
					item.Column.Index ) * 10 ) 
					) );
			}
			item.SetDirty();
		}
		if (null==item.Band)
			item.Band=Band;
		if (index>=Count)
			base.Add(item);
		else
			base.Insert(index,item);
	}

	/// <summary>
	/// Removes the specified <see cref="HeaderBase"/> from this collection.
	/// </summary>
	/// <param name="item">The <see cref="HeaderBase"/> to remove.</param>
	public void Remove(HeaderBase item)
	{
		// IndexOf returns -1 for an item not in the list, and RemoveAt ignores -1, so removing a
		// missing item does nothing.
		this.RemoveAt(this.IndexOf(item));
	}

	/// <summary>
	/// Removes a <see cref="HeaderBase"/> object from a specific index.
	/// </summary>
	/// <param name="index">0 based index of the object to remove.</param>
	public override void RemoveAt(int index)
	{
		if (index<0||index>=this.Count)
			return;

		UltraGridBand currentBand = this.Band;
		if ( null != currentBand )
		{
			ColumnsCollection columns = this.Band.Columns;
			if ( !insideColumn && columns != null && ((IStateManager)columns).IsTrackingViewState )
			{
				// The removal entry carries only the header kind and no column part, unlike the
				// entries written by Add and Insert.
				columns.changes.Add( UltraWebGrid.CreateCollectionChangeTriplet( 
					UltraWebGrid.UltraGridTrackedOperations.REMOVE,
					(uint)index,
					(ushort)((
					( this[index] is ColumnHeader ) ? 2 : 
					( this[index] is ColumnFooter ) ? 3 :
					255) ) ) );
			}
		}

		base.RemoveAt(index);
	}

	/// <summary>
	/// Removes all elements of this collection.
	/// </summary>
	public void Clear()
	{
		if ( !insideColumn && Band != null && Band.Columns != null && ((IStateManager)Band.Columns).IsTrackingViewState )
		{
			// Every header is logged as a removal at position 0, which matches removing the list
			// from the front one item at a time.
			foreach( HeaderBase hb in this )
			{
				Band.Columns.changes.Add( UltraWebGrid.CreateCollectionChangeTriplet( 
					UltraWebGrid.UltraGridTrackedOperations.REMOVE,
					(uint)0,
					(ushort)((
					( hb is ColumnHeader ) ? 2 : 
					( hb is ColumnFooter ) ? 3 :
					255 ) ) ) );
			}
		}
		base.Clear();
	}
	/// <summary>
	/// Copies the entire <see cref="HeaderBase"/>'s collection to a one-dimensional compatible <see cref="HeaderBase"/> collection, starting at the specified index of the target collection.
	/// </summary>
	/// <param name="items">The one-dimensional <see cref="HeaderBase"/> array that is the destination of the elements copied from this collection. The array must have zero-based indexing.</param>
	/// <param name="index">The zero-based index in array at which copying begins.</param>
	public void CopyTo(HeaderBase[] items, int index)
	{
		base.CopyTo(items,index);
	}
	/// <summary>
	/// Determines whether this <see cref="HeaderBase"/> collection contains a specific <see cref="HeaderBase"/> object.
	/// </summary>
	/// <param name="item">The <see cref="HeaderBase"/> to locate in this <see cref="HeaderBase"/> collection.</param>
	/// <returns>True if the <see cref="HeaderBase"/> is found in this <see cref="HeaderBase"/> collection; false if not.</returns>
	public bool Contains(HeaderBase item)
	{
		return base.Contains(item);
	}

	/// <summary>
	/// Returns the index of a particular <see cref="HeaderBase"/> in this collection.
	/// </summary>
	/// <param name="item">The <see cref="HeaderBase"/> to locate in this <see cref="HeaderBase"/> collection.</param>
	/// <returns>The index of the <see cref="HeaderBase"/> if found in the list; otherwise, -1.</returns>
	public int IndexOf(HeaderBase item)
	{
		return base.IndexOf(item);
	}

	/// <summary>
	/// Gets the <see cref="HeaderBase"/> object from the specified index.
	/// </summary>
	public HeaderBase this[int index]
	{
		get
		{
			// An out-of-range index returns null instead of throwing.
			if (index>=Count||index<0)
				return null;
			else
				return (HeaderBase)base[index];
		}
	}

	/// <summary>
	/// Checks whether all the headers in this collection are standard (each corresponds to a main grid column ordered as its column).
	/// </summary>
	/// <returns>true if all headers are standard and false, otherwise.</returns>
	public bool IsDefault()
	{
		// "Default" means one header per band column, in column order, each at row 0 with a 1×1
		// span.
		if ( null == this.Band || this.Band.Columns.Count != this.Count)
			return false;

		for ( int i = 0; i < this.Count; i++ )
		{
			RowLayoutColumnInfo cInfo = this[i].RowLayoutColumnInfo;
			if ( cInfo.OriginX != i || 
				cInfo.OriginY != 0 || 
				cInfo.SpanX != 1 || 
				cInfo.SpanY != 1 || 
				this[i].Column != this.Band.Columns[i] )
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Removes all current headers from this collection and creates a standard set of the same type (only column or only footers)
	/// </summary>
	public void Reset()
	{
		if ( this.Count == 0 || this.Band == null )
			return;

		// The first header that has a column decides whether the rebuild uses column headers or
		// footers. If no header has a column, nothing is cleared or rebuilt.
		bool isHeaderCollection = true;
		int i = 0;
		for ( ; i < this.Count; i++ )
		{
			if ( this[i].Column != null )
			{
				if ( !(this[i] is ColumnHeader) )
				{
					isHeaderCollection = false;
				}
				break;
			}
		}
		if ( i == this.Count )
			return;
		else
			this.Clear();

		for ( i = 0; i < this.Band.Columns.Count; i++ )
		{
			if ( isHeaderCollection )
			{
				this.Add( this.Band.Columns[i].Header );
			}
			else
			{
				this.Add( this.Band.Columns[i].Footer );
			}
			// Each rebuilt header is placed in a single cell at column i of row 0.
			this[this.Count-1].RowLayoutColumnInfo.OriginX = i;
			this[this.Count-1].RowLayoutColumnInfo.OriginY = 0;
			this[this.Count-1].RowLayoutColumnInfo.SpanX = 1;
			this[this.Count-1].RowLayoutColumnInfo.SpanY = 1;
		}
	}

	internal int GetHeight()
	{
		// The height is at least 1, even for an empty collection. Otherwise it is the deepest
		// OriginY + SpanY, so a header at row 1 with span 2 gives 3.
		int height = 1;
		for ( int i = 0; i < this.Count; i++ )
		{
			if ( this[i].RowLayoutColumnInfo.OriginY + this[i].RowLayoutColumnInfo.SpanY > height )
				height = this[i].RowLayoutColumnInfo.OriginY + this[i].RowLayoutColumnInfo.SpanY;
		}
		return height;
	}

	internal int[][] CalculateRenderMatrix()
	{
		if ( null == this.Band )
			return null;

		// Server-only columns take no matrix column. The matrix width is the band column count
		// minus those columns.
		int colCount = this.Band.Columns.Count;
		int currCol;
		for ( currCol = 0; currCol < this.Band.Columns.Count; currCol++ )
		{
			if ( this.Band.Columns[currCol].ServerOnly )
			{
				colCount--;
			}
		}

		int[][] res = new int[ colCount ][];
		int height = this.GetHeight();

		for ( int i = 0; i < colCount; i++ )
		{
			res[ i ] = new int[ height ];
			// -1 marks a cell that no header covers.
			for ( int j = 0; j < height; j++ )
				res[ i ][ j ] = -1;
		}

		for ( int ind = 0; ind < this.Count; ind++ )
		{
			RowLayoutColumnInfo info = this[ ind ].RowLayoutColumnInfo;
			int spanX = info.SpanX;
			int spanY = info.SpanY;
			// Cells past the matrix width or height are clipped.
			for ( int i = info.OriginX; i < info.OriginX + spanX && i < colCount; i++ )
			{
				for ( int j = info.OriginY; j < info.OriginY + spanY && j < height; j++ )
				{
					if ( res[ i ][ j ] == -1 )
					{
						res[ i ][ j ] = ind;
					}
					else
					{
						// When a cell is already taken, both spans are set so that the loop bounds
						// fall at or below the current position, which ends the filling for this
						// header. The cells this header already filled above in the current column
						// are cleared back to -1.
						spanX = info.OriginX - i;
						spanY = info.OriginY - j;
						for ( int k = j - 1; k >= info.OriginY; k-- )
						{
							res[ i ][ k ] = -1;
						}
					}
				}
			}
		}
		return res;
	}

        internal void Render(GridRendererBase r)
		{
			r.newLine = "\r\n";
			StringBuilder res =((RenderDHTMLGrid)r).sbRender;
			// The shared builder on the DHTML renderer is emptied first, because this method
			// writes through it and then flushes the whole buffer.
			res.Remove(0,res.Length);
			StringBuilder indent=new StringBuilder();
			if ( Band != null && !Band.Layout.IsNetscape() && !Band.Layout.CompactRendering)
			{
				// make the identation corresponding to band level
				for (int i=0; i<r.level;i++)
					indent.Append(r.inchar);
			}

			this.Render( res, r, indent.ToString() );

			r.w(res.ToString());
		}


		internal void Render(StringBuilder res, GridRendererBase r, string indent  )
		{
			int[][] renderMatrix = CalculateRenderMatrix();
			// This assumes the matrix has at least one column. height is the layout depth from
			// GetHeight.
			int height = renderMatrix[0].Length;
			bool isFixedHeader = Band.Layout.UseFixedHeaders;
			int fixedColIndex = 0;
			if ( isFixedHeader )
			{
				int cols = Band.Columns.Count;
				for ( int i = 0; i < Band.Columns.Count; i ++ )
				{
					if ( Band.Columns[i].ServerOnly )
					{
						cols--;
					}
				}
				// fixedColIndex counts the leading columns whose headers are fixed, stopping at
				// the first server-only or unfixed column.
				for ( ; fixedColIndex < Band.Columns.Count; fixedColIndex++ )
				{
					if ( Band.Columns[fixedColIndex].ServerOnly || !Band.Columns[fixedColIndex].Header.Fixed )
					{
						break;
					}
				}
				if ( fixedColIndex < cols )
				{
					if ( fixedColIndex > 0 )
					{
						// If any header spans across the boundary between fixed and scrolling
						// columns, the split cannot be drawn, and fixed rendering is turned off.
						for ( int j = 0; j < height && isFixedHeader != false; j++ )
						{
							if ( renderMatrix[fixedColIndex-1][j] == renderMatrix[fixedColIndex][j] )
							{
								isFixedHeader = false;
							}
						}
					}
				}
				else
				{
					// If every visible column is fixed, there is no scrolling part, so fixed
					// rendering is off.
					isFixedHeader = false;
				}
			}
			RenderMatrix( res, r, renderMatrix, 0, 0, renderMatrix.Length, height, isFixedHeader, fixedColIndex, indent, true );			
		}

		
		private void RenderMatrix( StringBuilder res, GridRendererBase r, int[][] rm, int sx, int sy, int w, int h, bool isFixed, int fcCount, string indent, bool topLevel )
		{

			// identation
			bool doIdent = ( indent != null && indent.Length > 0 );

			// header height, falling back to the row height
			Unit headerHeight = Band.HeaderStyleMerged.Height.IsEmpty ? Band.RowHeightResolved : Band.HeaderStyleMerged.Height;

			for ( int j = sy; j < sy + h; j++ )
			{
				if ( j > 0 )
				{
					// In the top level of a fixed layout with no fixed columns, the whole header
					// sits inside one cell, so no extra row tags are written.
					if ( !isFixed || !topLevel || fcCount > 0 )
					{
						if ( doIdent )
							res.Append(indent);
						res.Append("<tr>");
						if ( doIdent )
						{
							indent+=r.inchar;
							res.Append(r.newLine);
						}
					}
				}

				for ( int i = sx; i < sx + w; i++ )
				{
					int spanX, spanY;
					
					if ( j == 0 )
					{
						if ( isFixed && i == fcCount )
						{
							if ( topLevel )
							{
								if ( doIdent )
									res.Append(indent);

								// The cell spans all h levels, so its height is multiplied by h.
								// For example, 20px with 3 levels gives 60px. Other unit types
								// keep the single-level height.
								if ( h > 1 )
								{
									switch ( headerHeight.Type )
									{
									case UnitType.Pixel:
										headerHeight = Unit.Pixel( (int)headerHeight.Value * h );
										break;
									case UnitType.Point:
										headerHeight = Unit.Point( (int)headerHeight.Value * h );
										break;
									case UnitType.Percentage:
										headerHeight = Unit.Percentage( headerHeight.Value * h );
										break;
									}
								}

								StringBuilder td = new StringBuilder( "<th" );
								// add colspan - number of columns without fixed ones
								if ( w - fcCount > 1 )
								{
									td.Append(" colspan='" + (w - fcCount).ToString() + "'");
								}
								// add row span only if we have at least two levels
								if ( h > 1 )
								{
									td.Append(" rowspan='" + h.ToString() + "'" );
								}

								td.Append(" style='");
								// The first band with fixed headers gets no 100% width.
								if ( Band.Index != 0 || !Band.Layout.UseFixedHeaders )
								{
									td.Append( "width:100%;" );
								}
								// height
								if ( !headerHeight.IsEmpty )
								{
									td.Append( "height:" ).Append( headerHeight.ToString() ).Append( ";" );
								}
								// fixed headers are absolutely positioned - need to
								// fix alignatal 
								td.Append( "vertical-align:top;text-align:left;" );

								// end style															 
								td.Append("'>");
								res.Append( td.ToString() );
								if ( doIdent )
								{
									res.Append( r.newLine );
									indent += r.inchar;
									res.Append( indent );
								}

								// add div that allows vertical scrollbar
								res.Append( r.concat( "<div id='",
									Band.Layout.Name,
									"_drs' style='",
									headerHeight.IsEmpty ? "overflow-x:hidden;" : "overflow:hidden;",
									"height:100%;" ) );

								res.Append( "'>" );
								if ( doIdent )
								{
									res.Append( r.newLine );
									indent += r.inchar;
									res.Append( indent );
								}
								
								res.Append( r.concat( "<table border='0' cellspacing='0' cellpadding='0'",
									" style='position:relative;table-layout:fixed;'",
									" height='100%'",
									( Band != null && Band.Layout.IsNetscapeUpLevelBrowser() ) ? " width='1'" : string.Empty,
									">" ) );

								if ( doIdent )
								{
									res.Append(r.newLine);
									indent += r.inchar;
									res.Append(indent);
								}

								// define colgroup - this way the width of a column will be interpreted also for first (fixed) row
								res.Append( "<colgroup>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent += r.inchar;
								}
								// first render visible columns widths
								for ( int col = fcCount; col < w; col ++ )
								{
									UltraGridColumn gridCol = Band.Columns[col];
									if ( gridCol.ServerOnly || gridCol.Hidden )
									{
										// skip hidden columns - we will render them separately
										continue;
									}
									if ( gridCol.IsGroupByColumn &&
										gridCol.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
									{
										// skip column denoting group column, if this is not allowed to be shown, since
										// another header is displayed in such a case
										continue;
									}
									if ( doIdent )
										res.Append(indent);

									res.Append( r.concat( "<col width='", gridCol.WidthResolved.ToString(), "'", ">" ) );

									if ( doIdent )
										res.Append(r.newLine);
								}
								for ( int col = fcCount; col < w; col ++ )
								{
									UltraGridColumn gridCol = Band.Columns[col];
									if ( !gridCol.ServerOnly && gridCol.Hidden )
									{
										if ( gridCol.IsGroupByColumn &&
											gridCol.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
										{
											// skip column denoting group column, if this is not allowed to be shown, since
											// another header is displayed in such a case
											continue;
										}
											
										if ( doIdent )
											res.Append(indent);
										// we need to render "hidden" columns too, otherwise values for column widths
										// are off for the rendered ones - the colgroup construct counts them too.
										res.Append( "<col width='1px' style='display:none;'>" );
										if ( doIdent )
											res.Append(r.newLine);
									}
								}
								if ( doIdent )
								{
									indent = indent.Substring( 0, indent.Length - 1 );
									res.Append(indent);
								}

								res.Append( "</colgroup>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									res.Append(indent);
								}
		
								// end rows coltroll and render column headers in the next "level" of wrapping
								// (this may look like extra tags, but this is needed to support grid width 
								// setting and do appropriate wrapping)
								res.Append( "<tr>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent += r.inchar;
								}
								
								// The nested call renders the scrolling columns from fcCount on,
								// in all h rows, with topLevel false, so this branch is not
								// entered again.
								RenderMatrix( res, r, rm, 
									i /* starting from 'sx' - that is fcCount */, 0 /* always on the first row */, 
									w - fcCount /* fixed not included in inner computations */, h /* rows written */, 
									isFixed, fcCount, indent, false );


								if ( doIdent )
								{
									indent = indent.Substring( 0, indent.Length - 1 );
									res.Append(indent);
								}

								res.Append( "</tr>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent=indent.Substring(0,indent.Length-1);
									res.Append(indent);
								}

								res.Append( "</table>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent = indent.Substring(0,indent.Length-1);
									res.Append(indent);
								}

								res.Append( "</div>" );
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent = indent.Substring(0,indent.Length-1);
									res.Append(indent);
								}

								res.Append( "</th>" );						
								if ( doIdent )
								{
									res.Append(r.newLine);
									indent = indent.Substring(0, indent.Length - 1);
								}
								// Every remaining column of row 0 was drawn by the nested call.
								break;
							}
						}
					}

					if ( j > 0 )
					{
						if ( isFixed && i == fcCount )
						{
							// In later rows of the top level, the columns from fcCount on are
							// already inside the nested table, so the row stops there.
							if ( topLevel )
								break;
						}
					}


					// A cell is emitted only where a header starts vertically. Lower cells of a
					// row-spanning header are skipped.
					if ( j == 0 || rm[i][j-1] != rm[i][j] )
					{
						int web_index = rm[i][j];
						spanX = 1; spanY = 1;
						// go down
						while( j + spanY < sy + h && rm[i][j+spanY] == web_index )
							spanY ++;
						// go right
						while( i + spanX < rm.Length && rm[i+spanX][j] == web_index )
							spanX ++;

						if ( spanX > 1 )
						{
							// Columns covered by a wider header are skipped.
							i = i + spanX - 1;
						}

						// Empty cells and server-only headers still get a placeholder th, so the
						// table grid stays aligned.
						if ( web_index == -1 || 
							( this[web_index].Column != null && this[web_index].Column.ServerOnly ) )	
						{
							// check if we need to do something special with the empty parts - may be part of
							// fixed headers area.
							bool isHidden = true;
							bool isServerOnly = true;
							for ( int k = j - 1; k >= 0; k-- )
							{
								// A -1 entry in rm is used here as a column index as well, through
								// the Columns indexer.
								UltraGridColumn gridCol = Band.Columns[ rm[i][k] ];
								if ( gridCol != null && !gridCol.Hidden )
								{
									isHidden = false;
									break;
								}
							}
							if ( isHidden )
							{
								// the part is hidden only if there is not a single visible column after the column
								// that's causing the problem - otherwise visible one are to big for the header
								for ( int k = j; k < rm[i].Length; k++ )
								{
									UltraGridColumn gridCol = Band.Columns[ rm[i][k] ];
									if ( gridCol != null && !gridCol.Hidden )
									{
										isServerOnly = false;
										isHidden = false;
										break;
									}
								}
							}
							
							if ( doIdent )
								res.Append(indent);

							res.Append("<th");

							if ( spanX > 1 )
							{
								res.Append(string.Format(" colspan='{0}'", spanX.ToString()));
							}
							if ( spanY > 1 )
							{
								res.Append(string.Format(" rowspan='{0}'", spanY.ToString()));
							}
							if ( isHidden )
							{
								res.Append(" style=\"display:none;\" ");
							}
							if ( isServerOnly )
							{
								res.Append(" style=\"visibility:hidden;\" ");
							}
							res.Append(">");
							res.Append("&nbsp;");
							res.Append("</th>");

							if ( doIdent )
								res.Append(r.newLine);
						}
						else
						{
							// Spans and the origin are stored on the header before its Render
							// call, which reads them.
							this[web_index].spanX = spanX;
							this[web_index].origX = i;
							this[web_index].spanY = spanY;
							this[web_index].Render( res, r, indent );
						}
					}
				}

				// The last row's closing tag is left to the caller.
				if ( j < sy + h - 1 )
				{
					if ( !isFixed || !topLevel || fcCount > 0 )
					{
						if ( doIdent )
						{
							indent=indent.Substring(0,indent.Length-1);
							res.Append(indent);
						}
						res.Append("</tr>");
						if ( doIdent )
							res.Append(r.newLine);
					}
				}
			}
		}

		/// <summary>
		/// Returns this collection unchanged; no properties are copied.
		/// </summary>
		/// <param name="source"><see cref="HeadersCollection"/> to copy from.</param>
		/// <returns><see cref="HeadersCollection"/> - same as the object modified.</returns>
		public HeadersCollection CopyFrom(HeadersCollection source)
		{
			// source is ignored, and this instance is returned as is.
			return this;
		}
		/// <summary>
		/// Gets the <see cref="UltraGridBand"/> this collection belongs to.
		/// </summary>
		[Browsable(false)]
		public UltraGridBand Band
		{
			get { return band; }
			set { band = value; }
		}
	}
}
