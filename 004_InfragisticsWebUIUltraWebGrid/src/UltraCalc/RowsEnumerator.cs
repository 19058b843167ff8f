#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

#endregion //Using directives

namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	#region RowsEnumerator Class

	/// <summary>
	/// Walks rows depth first, visiting child rows after their parent. Group-by rows can be
	/// skipped.
	/// </summary>
	internal class RowsEnumerator : IEnumerator
	{
		#region Private Members

		private RowsCollection rows			= null;
		private IEnumerator    rowsEnumerator	= null;
		private UltraGridBand  lowestLevelBand	= null;
		private RowsEnumerator child			= null;
		private UltraGridRow   currentRow		= null;

		private bool           skipGroupByRows   = false;

		#endregion Private Members
	
		#region Constructor
		internal RowsEnumerator( RowsCollection rows, UltraGridBand lowestLevelBand, bool skipGroupByRows )
		{
			this.rows = rows;
			this.skipGroupByRows = skipGroupByRows;
			this.lowestLevelBand = lowestLevelBand;
			this.Reset();
		}		
		#endregion //Constructor

		#region Interface Impl Methods

		public void Reset()
		{
			this.rowsEnumerator = this.rows.GetEnumerator();
			this.child			= null;
			this.currentRow		= null;
		}

		public bool MoveNext()
		{
			do
			{
				// if we currently have children 
				if ( this.child != null && this.child.MoveNext() )
				{
					this.currentRow = this.child.Current;
					return true;
				}
				else if ( this.currentRow != null && this.currentRow.HasChildRows )
				{
					// this.child can be null here when the current row was just taken from
					// rowsEnumerator, which would throw. Descent also requires the child rows to
					// be in lowestLevelBand.
					UltraGridBand    nextBand = this.GetNextChildBand( this.child.rows.Band );
					if ( nextBand != null && this.lowestLevelBand == this.currentRow.Rows.Band )
					{
						this.child			= new RowsEnumerator( this.currentRow.Rows, this.lowestLevelBand, this.skipGroupByRows );
						continue;
					}
				}
			
				// advance the rows enumerator
				if ( this.rowsEnumerator.MoveNext() )
				{
					this.currentRow	= (UltraGridRow)this.rowsEnumerator.Current;
					this.child			= null;
				}
				else
				{
					this.currentRow = null;
					break;
				}  
			}
			// if we are skipping groupbyrows ensure we move to the next row
			while ( this.currentRow == null || ( this.skipGroupByRows && this.currentRow is GroupByRow ) );

			return this.currentRow != null;
		}
		public UltraGridRow Current
		{
			get
			{
				return this.currentRow;
			}
		}
		object IEnumerator.Current
		{
			get
			{
				return this.currentRow;
			}
		}
		#endregion //Interface Impl Methods

		#region Private Methods

		/// <summary>
		/// Returns the band at the next index in the same bands collection, or null when this band
		/// is the last one.
		/// </summary>
		private UltraGridBand GetNextChildBand( UltraGridBand band )
		{
			// if we don't have any chiold bands, we can't go deeper down the heirarchy
			if ( band.PrimaryCollection.Count <= band.Index + 1	)
			{
				return null;
			}

			return band.PrimaryCollection.GetItem( band.Index + 1 ) as UltraGridBand;
		}
		#endregion //Private Methods
	}
	#endregion //RowsEnumerator Class
}
