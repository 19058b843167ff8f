/*
 * Carries data from grid events to their handlers: each class derives from UltraGridEventArgs,
 * receives its values through internal constructors, and hands them back through properties. Most
 * classes only hold the references they were given. Some properties have setters, so a handler can
 * replace the stored value on the same args object. XmlHTTPRequestEventArgs and
 * DataSourceEventArgs do more: the first passes its Cancel flag on to the grid's client response,
 * and the second reads and writes settings on the grid itself instead of keeping its own copies.
 */
using System;
using System.Windows.Forms;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Defines the event arguments that carry the selected cells.
	/// </summary>
	public class SelectedCellsEventArgs : UltraGridEventArgs
	{
		/// <summary>
		/// Holds the reference passed to the constructor, so the handler sees the same collection
		/// object the caller built, not a snapshot.
		/// </summary>
		private Infragistics.WebUI.UltraWebGrid.SelectedCellsCollection selCells = null;
        internal SelectedCellsEventArgs(Infragistics.WebUI.UltraWebGrid.SelectedCellsCollection cells)
		{
			this.selCells = cells;
		}

		/// <summary>
		/// The cells selected by the user
		/// </summary>
		public Infragistics.WebUI.UltraWebGrid.SelectedCellsCollection SelectedCells
		{
			get
			{ 
				return this.selCells;
			}
		}
	}

	/// <summary>
	/// Defines the event arguments for row events.
	/// </summary>
	public class RowEventArgs : UltraGridEventArgs
	{
		private UltraGridRow row = null;
		/// <summary>
		/// Stays null when the one-argument constructor is used; only the two-argument form fills
		/// it.
		/// </summary>
		private object data = null;
        internal RowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}
        internal RowEventArgs(UltraGridRow row, object data)
		{
			this.row = row;
			this.data = data;
		}

		public UltraGridRow Row
		{
			get
			{ 
				return this.row;
			}
		}

		public object Data
		{
			get
			{ 
				return this.data;
			}
		}
	}

	/// <summary>
	/// Defines the event arguments for column events.
	/// </summary>
	public class ColumnEventArgs : UltraGridEventArgs
	{
		private UltraGridColumn column = null;
		private object data = null;
        internal ColumnEventArgs(UltraGridColumn column)
		{
			this.column = column;
		}
        internal ColumnEventArgs(UltraGridColumn column, object data)
		{
			this.column = column;
			this.data = data;
		}

		public UltraGridColumn Column
		{
			get
			{ 
				return this.column;
			}
		}

		public object Data
		{
			get
			{ 
				return this.data;
			}
		}
	}

	/// <summary>
	/// Defines the event arguments for cell events.
	/// </summary>
	public class CellEventArgs : UltraGridEventArgs
	{
		private UltraGridCell cell = null;
		/// <summary>
		/// Like the row and column args, Data is optional and stays null unless the two-argument
		/// constructor is used.
		/// </summary>
		private object data = null;
        internal CellEventArgs(UltraGridCell cell)
		{
			this.cell = cell;
		}
        internal CellEventArgs(UltraGridCell cell, object data)
		{
			this.cell = cell;
			this.data = data;
		}

		public UltraGridCell Cell
		{
			get
			{ 
				return this.cell;
			}
		}

		public object Data
		{
			get
			{ 
				return this.data;
			}
		}
	}

	/// <summary>
	/// Defines the event arguments for page index changes.
	/// </summary>
	public class PageEventArgs : UltraGridEventArgs
	{
		private int newPageIndex = 0;
		private int oldPageIndex = 0;
        /// <summary>
        /// The new index comes first and the old one second; a caller that swaps the arguments
        /// reports the page change in reverse.
        /// </summary>
        internal PageEventArgs(int newPageIndex, int oldPageIndex)
        {
			this.newPageIndex = newPageIndex;
			this.oldPageIndex = oldPageIndex;
		}

		/// <summary>
		/// The new page index
		/// </summary>
		public int NewPageIndex
		{
			get 
			{
				return this.newPageIndex;
			}
			// Writable, so a handler can change the new page index on this args object after it is
			// raised.
			set 
			{
				this.newPageIndex = value;
			}
		}

		/// <summary>
		/// The old page index
		/// </summary>
		public int OldPageIndex
		{
			get 
			{
				return this.oldPageIndex;
			}
			set 
			{
				this.oldPageIndex = value;
			}
		}
	}

	/// <summary>
	/// Defines the event arguments for column sorting.
	/// </summary>
	public class SortColumnEventArgs : UltraGridEventArgs
	{
		/// <summary>
		/// Both constructors overwrite bandNo and columnNo, so the -1 initial values never reach a
		/// handler.
		/// </summary>
		private int bandNo = -1;
		private int columnNo = -1;
		private bool shiftKey = false;
        /// <summary>
        /// The two-argument form leaves ShiftKey false.
        /// </summary>
        internal SortColumnEventArgs(int bandNo, int columnNo)
        {
			this.bandNo = bandNo;
			this.columnNo = columnNo;
		}

        internal SortColumnEventArgs(int bandNo, int columnNo, bool shiftKey)
        {
			this.bandNo = bandNo;
			this.columnNo = columnNo;
			this.shiftKey = shiftKey;
		}

		/// <summary>
		/// The band index where the column being sorted is located.
		/// </summary>
		public int BandNo
		{
			get 
			{
				return this.bandNo;
			}
			set 
			{
				this.bandNo = value;
			}
		}

		/// <summary>
		/// The column being sorted.
		/// </summary>
		public int ColumnNo
		{
			get 
			{
				return this.columnNo;
			}
			set 
			{
				this.columnNo = value;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating the ShiftKey state.
		/// </summary>
		public bool ShiftKey
		{
			get
			{
				return this.shiftKey;
			}
			set
			{
				this.shiftKey = value;
			}
		}
	}

	public class LayoutEventArgs : UltraGridEventArgs
	{
		private UltraGridLayout layout = null;

        internal LayoutEventArgs(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
			set
			{
				this.layout = value;
			}
		}
	}

	public class BandEventArgs : UltraGridEventArgs
	{
		private UltraGridBand band = null;
        internal BandEventArgs(UltraGridBand band)
		{
			this.band = band;
		}

		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
			set
			{
				this.band = value;
			}
		}
	}

	#region Public Events and Their EventArgs

    public class FooterEventArgs : UltraGridEventArgs
    {
        private Infragistics.WebUI.UltraWebGrid.RowsCollection rows = null;

        internal FooterEventArgs(Infragistics.WebUI.UltraWebGrid.RowsCollection rows)
		{
			this.rows = rows;
		}

		public Infragistics.WebUI.UltraWebGrid.RowsCollection Rows
		{
			get
			{
				return this.rows;
			}
			set
			{
				this.rows = value;
			}
		}
    }

    public class UpdateEventArgs : UltraGridEventArgs
    {
        private Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = null;

        internal UpdateEventArgs(Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid)
		{
			this.grid = grid;
		}

		public Infragistics.WebUI.UltraWebGrid.UltraWebGrid Grid
		{
			get
			{
				return this.grid;
			}
			set
			{
				this.grid = value;
			}
		}

    }

    public class ClickEventArgs : UltraGridEventArgs
    {
        private UltraGridRow row = null;
        private Infragistics.WebUI.UltraWebGrid.UltraGridColumn column = null;
        /// <summary>
        /// The constructor stores all three as given and checks nothing, so any of them may be
        /// null. It also does not check that the cell lies in the given row or column.
        /// </summary>
        private UltraGridCell cell = null;

        internal ClickEventArgs(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
			this.row = row;
			this.column = column;
			this.cell = cell;
		}

		/// <summary>
		/// Returns the clicked row or null(Nothing).
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Returns the clicked column or null(Nothing).
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		/// <summary>
		/// Returns the clicked cell or null(Nothing).
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				return this.cell;
			}
		}
    }

    public class XmlHTTPRequestEventArgs : UltraGridEventArgs
    {
        private XmlHTTPRequestType type = XmlHTTPRequestType.None;
        private UltraGridBand band = null;
        private UltraGridColumn column = null;
        /// <summary>
        /// Both constructors assign rowNo, so the -1 initial value is always overwritten.
        /// </summary>
        private int rowNo = -1;
        private string rowDataKey = null;
        private object data = null;
        /// <summary>
        /// Holds every part of the row key, while rowDataKey holds only the first part as text.
        /// </summary>
        private object[] rowDataKeyArray = null;

        internal XmlHTTPRequestEventArgs(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, string rowDataKey, object data)
        {
            this.type = type;
            this.band = band;
            this.column = column;
            this.rowNo = rowNo;
            this.rowDataKey = rowDataKey;
            this.data = data;
            // Wraps the single string key in a one-element array, so this overload always gives a
            // non-null DataKeyArray. A key of "5" gives { "5" }, and a null key gives { null }.
            this.rowDataKeyArray = new object[]{rowDataKey};
        }

        internal XmlHTTPRequestEventArgs(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, object[] rowDataKey, object data)
        {
            this.type = type;
            this.band = band;
            this.column = column;
            this.rowNo = rowNo;
            // Keeps the first key part as text for RowDataKey. For example, { 12, "A" } gives
            // "12". A null or empty array gives "".
            this.rowDataKey = (rowDataKey != null && rowDataKey.Length > 0 )? rowDataKey[0].ToString():"";
            this.data = data;
            // The array is stored as given, so with this overload DataKeyArray can be null or
            // empty, unlike the string overload.
            this.rowDataKeyArray = rowDataKey;
        }

        public XmlHTTPRequestType Type
        {
            get
            {
                return this.type;
            }
        }

        public UltraGridBand Band
        {
            get
            {
                return this.band;
            }
        }

        public UltraGridColumn Column
        {
            get
            {
                return this.column;
            }
        }

        public int RowNo
        {
            get
            {
                return this.rowNo;
            }
        }

        public string RowDataKey
        {
            get
            {
                return this.rowDataKey;
            }
        }

        public object Data
        {
            get
            {
                return this.data;
            }
        }

        public object [] DataKeyArray
        {
            get
            {
                return this.rowDataKeyArray;
            }
        }

        public override bool Cancel
        { 
            get
            {
                return base.Cancel;
            }
            set
            {
                // The base flag is set first in every case. Then, only when band, its Layout and
                // that layout's Grid are all non-null, the same value is copied to the grid's
                // ClientResponse.Cancel. The getter reads only the base flag, so it does not show
                // later changes made directly on ClientResponse.
                base.Cancel = value;
                if (this.band != null && this.band.Layout != null && this.band.Layout.Grid != null)
                {
                    this.band.Layout.Grid.ClientResponse.Cancel = value;
                }
            }
        }
    }

    public class UltraWebGridCommandEventArgs : UltraGridEventArgs
    {
        private object commandSource = null;
        /// <summary>
        /// Keeps the CommandEventArgs received from the inner control, so the command name and
        /// argument are read from InnerCommandEventArgs.
        /// </summary>
        private System.Web.UI.WebControls.CommandEventArgs originalArgs = null;
        /// <summary>
        /// The control that passed the command up to the grid, as given by the caller.
        /// </summary>
        private System.Web.UI.Control parentControl = null;

        internal UltraWebGridCommandEventArgs(object commandSource, System.Web.UI.WebControls.CommandEventArgs originalArgs, System.Web.UI.Control parentControl)
        {
            this.commandSource = commandSource;
            this.originalArgs = originalArgs;
            this.parentControl = parentControl;
        }

        public System.Web.UI.WebControls.CommandEventArgs InnerCommandEventArgs
        {
            get
            {
                return this.originalArgs;
            }
        }

        public object CommandSource
        {
            get
            {
                return this.commandSource;
            }
        }

        public System.Web.UI.Control ParentControl
        {
            get
            {
                return this.parentControl;
            }
        }
    }

    /// <summary>
	/// Defines the EventArgs used for data source events.
	/// </summary>
	public class DataSourceEventArgs : UltraGridEventArgs
	{
		/// <summary>
		/// Reference to grid
		/// </summary>
		Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = null;

		/// <summary>
		/// The properties below use the grid without a null check, so the caller must supply a
		/// non-null grid.
		/// </summary>
		internal DataSourceEventArgs(Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid)
		{
			this.grid = grid;
		}


		/// <summary>
		/// Gets a reference to the grid
		/// </summary>
		public UltraWebGrid Grid
		{
			get { return grid; }
		}

		
		/// <summary>
		/// Gets or sets the EnablePartialDataBinding of the grid
		/// </summary>
		public bool EnablePartialDataBinding
		{
			get 
			{
				// There is no copy in the args: reading and setting this property go straight to
				// the grid's CustomBind flag, so a change made here stays on the grid after the
				// handler returns.
				return this.Grid.CustomBind;
			}
			set 
			{
				this.Grid.CustomBind = value;
			}
		}

		/// <summary>
		/// Gets the current number of rows bound to the grid
		/// </summary>
		public int CurrentRowCount
		{
			get
			{
                // Read-only: it reports DisplayLayout.RowsCountBound, the number of rows bound so
                // far.
                return this.Grid.DisplayLayout.RowsCountBound;
			}
		}

		/// <summary>
		/// Gets or sets the complete number of rows to be bound to the grid
		/// </summary>
		public int CompleteRowCount
		{
			get
			{
                return this.Grid.DisplayLayout.RowsCountToBind; 
			}
			set
			{
                // Writes to DisplayLayout.RowsCountToBind. For example, a handler that sets 1000
                // leaves the grid's layout holding 1000, and later reads through this property
                // return 1000.
                this.Grid.DisplayLayout.RowsCountToBind = value; 
			}
		}

		/// <summary>
		/// Gets the data portion size of the grid
		/// </summary>
		public int DataPortionSize
		{
			get
			{
                // Read-only view of DisplayLayout.RowsRange under a different name.
                return this.Grid.DisplayLayout.RowsRange;
			}
		}
	}

	#endregion
}
