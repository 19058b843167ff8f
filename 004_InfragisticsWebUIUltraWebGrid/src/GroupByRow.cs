namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Represents a row which displays group by information about rows in a child band.
	/// </summary>
	public class GroupByRow : UltraGridRow, IStateManager
	{
		internal UltraGridColumn column = null;
		private Infragistics.WebUI.WebControls.Image groupByRowImage;
		/// <summary>
		/// Constructs a new instance of an GroupByRow object
		/// </summary>
		public GroupByRow() : base ()
		{
			this.groupByRowImage = new Infragistics.WebUI.WebControls.Image( this );
		}
        /// <summary>
        /// Constructs a new instance of an GroupByRow object
        /// </summary>
		public GroupByRow(bool bTrack) : base(bTrack)
		{
			this.groupByRowImage = new Infragistics.WebUI.WebControls.Image( this );
		}
		/// <summary>
		/// Gets/sets the column to which this object refers. Corresponds to the child band column label.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
			set
			{	
				this.column = value;
				if ( this.column != null )
				{
					// The column Key is saved when it has one, otherwise its Id.
					// RestoreGroupColumn tries the saved string as a key before reading it as an
					// Id.
					if ( this.column.Key == null || this.column.Key.Length == 0 )
					{
						this.ViewState[ "GroupColumn" ] = this.column.Id;
					}
					else
					{
						this.ViewState[ "GroupColumn" ] = this.column.Key;
					}
				}
			}
		}
		/// <summary>
		/// Gets/sets the value for this row. Corresponds to the string representing the grouping.
		/// </summary>
		public object Value
		{
			get
			{
				return this.ViewState[ "Value" ];
			}
			set
			{
				this.ViewState[ "Value" ] = value;
			}
		}
		/// <summary>
		/// Gets/sets the text displayed for this row. If not set, the column Format, NullText, and CountBehavior properties are used to determine it.
		/// </summary>
		public string Text
		{
			get
			{
				// Stored text wins. Without it, the text is built from the header text, the
				// formatted value or the band's null text, and the child row count.
				if ( null == this.ViewState[ "Text" ] && null != Column )
				{
					string val = string.Empty;
					if ( null == this.Value )
						val = this.Band.NullTextResolved;
					else
					{
						val = this.Column.GetFormattedText( this.Value );
					}
					RowsCollection rows = this.Rows;
					return this.Band.GroupByFormat( this.Column.HeaderText, val, rows.Count, rows );
				}
				// Without stored text and without a column, the result is an empty string, never
				// null.
				if( null == this.ViewState[ "Text" ] ) return "";
				return (string)this.ViewState[ "Text" ];
			}
			set
			{
				this.ViewState[ "Text" ] = value;
			}
		}
		/// <summary>
		/// Gets the image which will be displayed preceeding the text.
		/// </summary>
		public Infragistics.WebUI.WebControls.Image Image
		{
			get
			{
				return groupByRowImage;
			}
		}

		#region IStateManager Members

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		void IStateManager.LoadViewState( object savedState )
		{
			Pair ps = savedState as Pair;
			if ( null != ps )
			{
				this.LoadViewState( ps.First );

				// The group column is resolved only after the base state is loaded, because the
				// "GroupColumn" entry comes from that state.
				RestoreGroupColumn();

				object[] states = ps.Second as object[];
				// The image state is applied only when the saved array has exactly the single slot
				// written by SaveViewState.
				if ( null != states && 1 == states.Length && null != states[ 0 ] )
				{
					((IStateManager)this.Image).LoadViewState(  states[ 0 ] );
				}
			}
		}
		
		internal void RestoreGroupColumn()
		{
			UltraGridBand b = this.Band;
			string key = (string)this.ViewState["GroupColumn"];

			if ( null != key && null != b )
			{
				this.column = b.Columns.FromKey( key ); 
				if ( null == this.column && null != this.Band )
				{
					// Column lookup by key comes first. If no column has that key, the saved value
					// is read as a column Id split on underscores. Only a four-part value is
					// accepted, and its last part is taken as the column index. A part that does
					// not parse leaves the index at -1, so the column stays null.
					string[] s = key.Split('_');
					int colIndex = -1;
					if ( s.Length == 4 )
					{
						try
						{
							colIndex = Int32.Parse( s[s.Length - 1] );
						}
						catch( System.Exception )
						{
						}
					}
					
					if( colIndex != -1 )
					{
						// The index is used as is against the band's columns, so it must still
						// point at the same column as when the state was saved.
						this.column = this.Band.Columns[colIndex];
					}
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			object baseState = null;
			baseState = base.SaveViewState();
			object[] states = new object[1];
			// The slot is null when the image has nothing to serialize, and loading then skips it.
			states[ 0 ] = ( ( SimpleImage )this.groupByRowImage ).ShouldSerialize() ?
				( ( IStateManager )this.groupByRowImage ).SaveViewState() : null;
				
			// The Pair layout (base state, image slot array) must match what
			// IStateManager.LoadViewState unpacks.
			baseState = new Pair( baseState, states );			
			return baseState;
		}

		#endregion
	}
}
