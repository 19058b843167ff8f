#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Infragistics.WebUI.CalcEngine;

#endregion //Using directives

namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	#region RowsCollectionReference Class

	/// <summary>
	/// Calc reference for one rows collection. Resolves names against its band and walks up to
	/// parent rows for nested and summary references.
	/// </summary>
	internal class RowsCollectionReference : UltraWebGridRefBase
	{

		#region Private Members

		private RowsCollection rows			= null;

		private int				parserInstanceVersion = 0;			// used by CalcManager

		internal int			resyncEventCounter = 0;

		#endregion //Private Members

		#region Constructor

		internal RowsCollectionReference( RowsCollection rows )
			:
		base( ( rows.Band.Layout), rows)
		{
			this.rows = rows;
		}

		#endregion //Constructor

		#region Band

		internal UltraGridBand Band
		{
			get { return this.rows.Band; }
		}

		#endregion //Band
		#region BandContext

		internal override UltraGridBand BandContext
		{
			get
			{
				return this.rows.Band;
			}
		}

		#endregion //BandContext

		#region BaseParent

		/// <summary>
		/// A rows collection owned by a row hangs under that row's reference; a top level
		/// collection hangs under the layout's reference.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				UltraGridRow rowOwner = this.Rows.Owner as UltraGridRow;
				if ( null == rowOwner )
				{
					return this.Band.Layout.CalcReference;
				}
				else
				{
					return rowOwner.CalcReference;
				}
			}
		}

		#endregion //BaseParent

		#region ElementName

		public override string ElementName
		{
			get
			{
				return this.Band.CalcReferenceName;
			}
		}

		#endregion //ElementName

		#region GroupByColumnReferenceName
		/// <summary>
		/// Null unless these rows belong to a GroupByRow, so the name compares below fail for
		/// ordinary rows.
		/// </summary>
		private string GroupByColumnReferenceName
		{
			get
			{
				GroupByRow groupByRow = this.Rows.Owner as GroupByRow;
				if ( null == groupByRow )
					return null;
				return groupByRow.Column.FormulaHolder.NormalizedCalcReferenceName;
			}
		}
		#endregion //GroupByColumnReferenceName

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get
			{
				return this.rows == null ||
					!(this.rows.Band != null && this.rows.Band.Layout != null && this.rows.Band.Layout.Grid != null);
			}
		}

		#endregion //IsDisposedReference

		#region ParserInstanceVersion

		/// <summary>
		/// Sums this collection's counter with the counters of every ancestor collection. Bumping
		/// any ancestor therefore changes the version seen by all nested collections. With counters
		/// 2 here, 1 in the parent and 3 at the top, the result is 6.
		/// </summary>
		internal override int ParserInstanceVersion
		{
			get
			{
				int iRetVal = this.parserInstanceVersion;
				RowsCollection rows = this.Rows;

				UltraGridRow curRow = rows.Owner as UltraGridRow;

				// Loop until we get to row object and add on the version counter from each
				// collection.
				//
				while ( curRow != null )
				{
					rows = curRow.ParentCollection;
					iRetVal += rows.CalcReference.parserInstanceVersion;
					curRow = rows.Owner as UltraGridRow;
				}

				return iRetVal;
			}
		}

		#endregion

		#region Rows

		internal RowsCollection Rows
		{
			get { return this.rows; }
		}

		#endregion //Rows

		#region Methods

		#region BumpParserInstanceVersion

		internal void BumpParserInstanceVersion()
		{
			this.parserInstanceVersion++;
		}
		#endregion

		#region Equals
		/// <summary>
		/// An unanchored wrapper decides equality itself, so the comparison is handed to it.
		/// Otherwise two references are equal only when they share the same rows collection, which
		/// matches GetHashCode.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if ( obj is RefUnAnchored )
				return obj.Equals( this );

			RowsCollectionReference reference = obj as RowsCollectionReference;
			return null != reference && this.rows == reference.rows;
		}
		#endregion //Equals

		#region FindAll
		public override IUltraCalcReference FindAll(string name)
		{
			// Do the same thing as FindItem
			return this.FindItem(name);
		}

		#endregion //FindAll

		#region FindItem

		/// <summary>
		/// Child band names are checked before column names, so a band and a column with the same
		/// name resolve to the band. An unknown name yields a missing-column reference, never null.
		/// </summary>
		public override IUltraCalcReference FindItem(string name)
		{
			// check if a child band with the given name exists
			UltraGridBand foundBand = null;

			BandsCollection bands = this.Band.PrimaryCollection as BandsCollection;

			if ( null != bands )
			{
				for( int i = 0, count = bands.Count; i < count; i++ )
				{					
					UltraGridBand band = bands[i];
					if ( null != band && band.ParentBand == this.Band && band.NormalizedCalcReferenceName == name )
					{
						foundBand = band;
						break;						
					}
				}
			}
			if ( null != foundBand )
			{
				return RefUtils.GetNestedBandReference( this.Rows, foundBand ); 
			}

			UltraGridColumn c = RefUtils.GetColumn( this.Band, name, false );
			if ( null != c )
				return RefUtils.GetNestedColumnReference( this.Rows, c );

			return RefUtils.CreateMissingColumnReference( this.Band, name );
		}

		/// <summary>
		/// The name is compared case-insensitively with the group-by column. On a match the index
		/// is a group-by value; otherwise the index is ignored.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			// we might be a groupby row 
			if ( this.Rows.Owner is GroupByRow && string.Compare( this.GroupByColumnReferenceName, name, true ) == 0 )
			{
				return RefUtils.GetRowReference( RefUtils.FindGroupByRow( this.Rows, index ) );
			}
			else
				return this.FindItem( name );
		}

		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			// we might be a groupby row 
			if ( this.Rows.Owner is GroupByRow && string.Compare( this.GroupByColumnReferenceName, name, true ) == 0 )
			{
				// A relative index is rejected on a group-by column because group-by rows are
				// addressed only by absolute position.
				if ( isRelative )
					return new UltraCalcReferenceError( name != null ? name : "(null)", SR.GetString( "LE_Calc_RelativeIndexInvalid" ) );
				return RefUtils.GetRowReference( this.Rows, index, name );
			}
			else
				return this.FindItem( name );
		}

		/// <summary>
		/// Lookup is by column key, not the normalized calc name. Null is returned when the column
		/// is missing or has no footer.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			UltraGridColumn	column	= this.Band.Columns.FromKey( name );

			if( ( null != column ) && column.HasFooter )
				return RefUtils.GetFooterValueReference( this.Rows, column.Footer );
			else
				return null;
		}

		#endregion //FindItem

		#region GetHashCode

		public override int GetHashCode()
		{
			return this.rows.GetHashCode( );
		}
		#endregion //GetHashCode

		#region ResolveReference
		/// <summary>
		/// Resolves one tuple of a column or footer reference against the given rows and row
		/// context. A reference other than a column reference is cast as a footer reference, so any
		/// other type throws here.
		/// </summary>
		private IUltraCalcReference ResolveReferenceHelperHelper( RefTuple referenceTuple, UltraWebGridRefBase reference, ResolveReferenceType resolveReferenceType, RowsCollection rows, UltraGridRow rowContext )
		{
			bool bSomethingMarked   = referenceTuple.Marked;
			if ( !bSomethingMarked )
			{
				IEnumerator enumerator = reference.ParsedReference.GetEnumerator();
				while ( enumerator.MoveNext() && !bSomethingMarked )
					bSomethingMarked |= ((RefTuple)enumerator.Current).Marked;
			}

			// A subscriber inside a marked range is given back the reference unchanged, not a
			// single cell.
			if ( bSomethingMarked && !referenceTuple.Marked && resolveReferenceType == ResolveReferenceType.ForSubscriber )
				// since it's within the range but neither itself not its parent is marked we treat it as marked
                //  because we only notify subscribers if a cell is within the range and not in an excluded rows
                //  (i.e. marked row)
				return reference;

			IUltraCalcReference		outReference	= null;
			ColumnReference			colRef			= reference as ColumnReference;
			if ( null != colRef )
			{
				UltraGridColumn         tupleColumn     = colRef.Column;
				// When something is marked, a subscriber resolves against the whole column in
				// these rows, whatever scope the tuple has.
				RefTuple.RefScope       tupleScope      = ( ResolveReferenceType.ForSubscriber == resolveReferenceType && bSomethingMarked ) ? RefTuple.RefScope.CellInRows : referenceTuple.Scope;
				switch ( tupleScope )
				{
					case RefTuple.RefScope.CellInRow:
					{
						if ( null != rowContext && rowContext.Band == tupleColumn.Band )
							outReference	= RefUtils.GetCellReference( rowContext, tupleColumn );
						else
							outReference	= RefUtils.GetNestedColumnReference( rows, tupleColumn, referenceTuple );
						break;
					}
					case RefTuple.RefScope.CellInRows:
					{
						outReference	= RefUtils.GetNestedColumnReference( rows, tupleColumn );
						break;
					}
					case RefTuple.RefScope.CellRelative:
					{
						IUltraCalcReference rowOrError = ( null != rowContext && rowContext.Band == tupleColumn.Band )
							?	// we have a row context so relative row
								RefUtils.GetRowRelativeReference( rowContext, referenceTuple.ScopeIndex, null )
							:	// if we don't have a row context we should always produce references relative to the col's row
								RefUtils.GetNestedColumnReference( rows, tupleColumn, referenceTuple );
						if ( !( rowOrError is RowReferenceBase ) )
							return rowOrError;

						outReference    = RefUtils.GetCellReference( ( ( RowReferenceBase ) rowOrError ).Row, tupleColumn );
						break;
					}
					case RefTuple.RefScope.CellAbsolute:
					{
						IUltraCalcReference rowOrError = RefUtils.GetRowReference( rows, referenceTuple.ScopeIndex, (string) null );
						if ( !( rowOrError is RowReferenceBase ) )
							return rowOrError;

						outReference    = RefUtils.GetCellReference( ( ( RowReferenceBase ) rowOrError ).Row, tupleColumn );
						break;
					}
					case RefTuple.RefScope.CellOtherRow:
					{
						// rowContext is dereferenced here, so the CellOtherRow scope needs a row
						// context.
						IUltraCalcReference rowOrError = RefUtils.FindRowReference( rows, rowContext.Band, referenceTuple.ScopeID, null );
						if ( !( rowOrError is RowReferenceBase ) )
							return rowOrError;

						outReference	= RefUtils.GetCellReference( ( ( RowReferenceBase ) rowOrError ).Row, tupleColumn );
						break;
					}
				}
			}
			else
			{
				FooterReference footerReference = (FooterReference) reference;
				if ( ResolveReferenceType.ForSubscriber == resolveReferenceType  )
				{
					// Climbs to the outermost non-group-by collection. A collection owned by a
					// GroupByRow or by no row stops the climb. rows[0] assumes each collection
					// passed through holds at least one row.
					for ( ; rows.Owner as UltraGridRow != null && !( rows.Owner is GroupByRow ); rows = rows[0].ParentRow.ParentCollection );
					outReference = RefUtils.GetNestedFooterReference( rows, footerReference );
				}
				else
				{
					// Make sure that the current context band is the same as the band for the Footer summary definition.
					// If not (in the case of a child band  reference, for instance), we do not want to try to return a cell reference. 
					if( footerReference.Footer.Band == rows.Band )
						outReference	= RefUtils.GetFooterValueReference( rows, footerReference.Footer );
					else
					{
						outReference = RefUtils.GetNestedFooterReference(rows, footerReference);
					}
				}
			}
			return outReference;
		}

		/// <summary>
		/// Returns null when the reference is not a column or footer reference with a last tuple;
		/// the caller then uses the base resolution. Any exception becomes an invalid-reference
		/// error.
		/// </summary>
		internal IUltraCalcReference ResolveReferenceHelper( IUltraCalcReference inReference, ResolveReferenceType referenceType, UltraGridRow rowContext ) 
		{
			RefUnAnchored wrapper	= inReference as RefUnAnchored;
			UltraWebGridRefBase reference = wrapper != null
				? wrapper.WrappedReference as UltraWebGridRefBase
				: inReference as UltraWebGridRefBase;
			if ( reference is RangeReference)
			{
				RangeReference target = (RangeReference) reference;
				return target.GetResolvedRangeReference(this.Rows, rowContext);
			}
			else if (wrapper != null)
			{
				RefParser wrapperParser = wrapper.ParsedReference;
			}
			else if (reference != null)
			{
				RefParser parser = reference.ParsedReference;
			}
			// An unanchored wrapper supplies its relative form; a plain reference supplies its own
			// parsed form.
			RefParser		relativeRef		= wrapper != null
				? wrapper.RelativeReference
				: reference != null
					? reference.ParsedReference
					: null;
            bool			rowContextIsNull= null == rowContext;
			RefTuple		lastTuple		= relativeRef != null
				? relativeRef.LastTuple
				: null;
			IUltraCalcReference outReference = null;
			try
			{
				if ( lastTuple != null && ( reference is ColumnReference || reference is FooterReference ) )
				{
					// if we have a column or footer reference on the last tuple we should resolve those first to a new column or footer
					UltraGridBand refBand	=  reference is ColumnReference
						? ( ( ColumnReference ) reference ).Column.Band
						: ( ( FooterReference ) reference ).Footer.Band;

					if ( refBand != this.Band )
					{
						RowsCollection rows = this.Rows;

						int thisBandInd = this.Band.Index;
						int refBandInd = refBand.Index;
						// The target band sits above this one, so parent rows are searched for the
						// row in that band. When none is found parentRow is null, the next line
						// throws, and the catch turns it into an error.
						if( thisBandInd > refBandInd)
						{
							UltraGridRow parentRow = rows.Owner as UltraGridRow;
							for( ; parentRow != null && refBand != parentRow.Band; parentRow = parentRow.ParentRow );

							IUltraCalcReference	parentOutReference	= this.ResolveReferenceHelperHelper( lastTuple, reference, referenceType, parentRow.ParentCollection, parentRow );
							if ( parentOutReference is UltraCalcReferenceError )
							{
								outReference = new UltraCalcReferenceError( relativeRef.ToString(), ((UltraCalcReferenceError)parentOutReference).Message );								
								return outReference;
							}
							else
							{
								outReference = parentOutReference;
								return outReference;
							}
						}
						else
						{
							RowsCollection workIn = null;

							if ( rowContext != null ) 
							{
								workIn = rowContext.Rows;
							}		
							else			  
							{	
								workIn = this.Rows;
							}		

							// For a child band reference the row context's child rows are used
							// when present, so the reference resolves below that row.
							IUltraCalcReference childOutReference = this.ResolveReferenceHelperHelper( lastTuple, reference, referenceType, workIn, null );
							if ( childOutReference is UltraCalcReferenceError )
							{
								outReference = new UltraCalcReferenceError( relativeRef.ToString(), ((UltraCalcReferenceError)childOutReference).Message );															
							}
							else
							{
								outReference = childOutReference;															
							}
							return outReference;
						}
					}
					else
					{
						RowsCollection workIn		= this.Rows;

						// Whole-column references, in-row references without a row, and footers
						// are scoped by climbing to the collection the qualification names.
						if ( ( reference is ColumnReference && ( RefTuple.RefScope.CellInRows == lastTuple.Scope || rowContextIsNull && RefTuple.RefScope.CellInRow == lastTuple.Scope ) )
							|| reference is FooterReference )
						{
							if ( null != relativeRef && relativeRef.IsRelative )
							{
								bool	firstAbsoluteTuple	= false;
									
								// The first absolute tuple qualifies the row itself. Each later
								// absolute tuple moves one parent level up.
								foreach ( RefTuple pt in relativeRef )
								{
									if ( pt.Type != RefTuple.RefType.Absolute )
										break; // not a absolute tuple meaning we found the full qualification of the relative reference
									else
									{
										// handle the absolute case
										if ( !firstAbsoluteTuple )
										{
											// the first tuple is always the quialification over and above the row so skip it
											firstAbsoluteTuple = true;
											continue;
										}
										else
                                            if ( null == workIn[0].ParentRow )
                                            {
                                                outReference	= new UltraCalcReferenceError( inReference.AbsoluteName, SR.GetString( "LE_Calc_InvalidReference", inReference.AbsoluteName ) );
                                                return outReference;
                                            }
                                            else
                                            workIn			= workIn[0].ParentRow.ParentCollection;
									}
								}

								// validate the rest of the band in the qualification
								if ( workIn.Band != this.Band )
								{
									outReference	= new UltraCalcReferenceError( relativeRef.ToString(), SR.GetString( "LE_Calc_InvalidReference", relativeRef.ToString() ) );
									return outReference;
								}
							}
							else if ( reference is GroupLevelFooterReference )
							{
								GroupLevelFooterReference	glfReference	= (GroupLevelFooterReference)reference;
								RowsCollection				glfRowsCollection = workIn;

								// In the case of groupby rows, we want to find a parentRow that is a GroupByRow
								// whose groupby column matches the groupby column for the reference
								// Otherwise, we could pick up the next GroupByRow which may be a different
								// level
								while (glfRowsCollection[0].ParentRow is GroupByRow && 
											glfReference.ParentReference.GroupByColumn != ((GroupByRow)glfRowsCollection.Owner).Column)
									glfRowsCollection		= glfRowsCollection[0].ParentRow.ParentCollection;

                                if ( glfRowsCollection[0].ParentRow != null && glfRowsCollection[0].ParentRow is GroupByRow )
									workIn					= glfRowsCollection;
                                else
                                {
                                    outReference			= RefUtils.GetNestedFooterReference( workIn, glfReference );
									return outReference;
                                }
							}
							else
							{
								while ( workIn.Owner as UltraGridRow != null && !(workIn.Owner is GroupByRow) )
									workIn = workIn[0].ParentRow.ParentCollection;
							}
						}

						IUltraCalcReference blankLevelOutReference	= this.ResolveReferenceHelperHelper( lastTuple, reference, referenceType, workIn, rowContext );
						if ( blankLevelOutReference is UltraCalcReferenceError )
						{
							outReference	= new UltraCalcReferenceError( relativeRef.ToString(), ((UltraCalcReferenceError)blankLevelOutReference).Message );
							return outReference;
						}
						else
						{
							outReference    = blankLevelOutReference;
							return outReference;
						}
					}
				}
			}
			catch ( Exception )
			{
				outReference	= new UltraCalcReferenceError( relativeRef.ToString(), SR.GetString( "LE_Calc_InvalidReference", relativeRef.ToString() ) );
				return outReference;
			}

			// we could not get an error from the above code so just return null which means we 
			// should delegate to the base class
			return null;
		}

		/// <summary>
		/// A null result from the helper means no special handling applies, so the base resolution
		/// is used.
		/// </summary>
		public override IUltraCalcReference ResolveReference( IUltraCalcReference reference, ResolveReferenceType referenceType ) 
		{
			IUltraCalcReference outReference   = this.ResolveReferenceHelper( reference, referenceType, null );
			return outReference != null ? outReference : base.ResolveReference( reference, referenceType );
		}
		#endregion //ResolveReference

		#endregion //Methods

	}

	#endregion //RowsCollectionReference Class
}
