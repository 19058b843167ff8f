using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>How a row's data differs from the data source since it was bound.</summary>
	public enum DataChanged { Unchanged, Added, Modified, Deleted }

	/// <summary>
	/// A row of the grid: its cells, its child rows and its own display settings. The row's place
	/// (band, index, parent row) comes from the rows collection it sits in.
	/// </summary>
	public partial class UltraGridRow : IStateManager
	{
		private RowsCollection parentCollection;
		internal RowsCollection rows;
		private CellsCollection cells;
		private StateBag viewState;
		private bool tracking;
		private GridItemStyle style;
		private GridItemStyle rowSelectorStyle;
		private object dataKey;
		private object tag;
		private int dataSourceIndex = -1;
		private bool selected;
		private bool isAddNewRow;
		private RowReference calcReference;
		internal bool InInitializeRowEvent;

		public UltraGridRow() { }

		public UltraGridRow(bool trackViewState)
		{
			if (trackViewState)
				this.TrackViewState();
		}

		public UltraGridRow(object[] values) : this()
		{
			for (int i = 0; i < values.Length; i++)
				this.Cells.Add(new UltraGridCell(values[i]));
		}

		#region Place in the grid

		public RowsCollection ParentCollection { get { return this.parentCollection; } }

		internal void setParentCollection(RowsCollection rows) { this.parentCollection = rows; }

		public UltraGridBand Band { get { return this.parentCollection == null ? null : this.parentCollection.Band; } }

		/// <summary>Position in the parent collection, or -1 when the row is in none.</summary>
		public int Index { get { return this.parentCollection == null ? -1 : this.parentCollection.IndexOf(this); } }

		public UltraGridRow ParentRow { get { return this.parentCollection == null ? null : this.parentCollection.Owner as UltraGridRow; } }

		public UltraGridRow NextRow { get { return this.Sibling(1); } }

		public UltraGridRow PrevRow { get { return this.Sibling(-1); } }

		private UltraGridRow Sibling(int offset)
		{
			int i = this.Index;
			return i < 0 ? null : this.parentCollection[i + offset];
		}

		/// <summary>The child rows; created empty on first use.</summary>
		public RowsCollection Rows
		{
			get
			{
				if (this.rows == null)
				{
					this.rows = new RowsCollection(this.tracking);
					this.rows.setOwner(this);
				}
				return this.rows;
			}
		}

		internal void setRows(RowsCollection rows)
		{
			this.rows = rows;
			if (rows != null)
				rows.setOwner(this);
		}

		public bool HasChildRows { get { return this.rows != null && this.rows.Count > 0; } }

		public CellsCollection Cells
		{
			get
			{
				if (this.cells == null)
					this.cells = new CellsCollection(this);
				return this.cells;
			}
		}

		/// <summary>
		/// The row's path: the indexes of the row and its ancestors joined by '_', for example "2_0".
		/// With <paramref name="leadingSeparator"/> every index is preceded by '_' ("_2_0").
		/// </summary>
		public string GetRowLevel(bool leadingSeparator)
		{
			StringBuilder sb = new StringBuilder();
			for (UltraGridRow r = this; r != null; r = r.ParentRow)
				sb.Insert(0, "_" + r.Index.ToString());
			return leadingSeparator || sb.Length == 0 ? sb.ToString() : sb.ToString(1, sb.Length - 1);
		}

		public string GetRowLevel() { return this.GetRowLevel(false); }

		/// <summary>
		/// The row's path with the top-level index counted from the start of the current page when
		/// the grid pages its rows itself.
		/// </summary>
		internal string GetPageRowLevel(UltraGridLayout lo)
		{
			string level = this.GetRowLevel(true);
			UltraGridRow top = this;
			while (top.ParentRow != null)
				top = top.ParentRow;
			if (lo == null || !lo.Pager.AllowPaging || !lo.EnableInternalRowsManagement || lo.Pager.AllowCustomPaging || lo.Pager.CurrentPageIndex <= 1)
				return level;
			int topIndex = top.Index;
			int pageIndex = topIndex - (lo.Pager.CurrentPageIndex - 1) * lo.Pager.PageSize;
			string rest = level.Substring(topIndex.ToString().Length + 1);
			return "_" + pageIndex.ToString() + rest;
		}

		/// <summary>Client id of the row's element.</summary>
		public string GetRowId()
		{
			UltraGridLayout lo = this.Band == null ? null : this.Band.Layout;
			string name = lo == null ? "" : lo.Name;
			return this is GroupByRow ? name + "_gr" + this.GetRowLevel(true) : name + "_r" + this.GetRowLevel();
		}

		/// <summary>
		/// Number shown in the row selector: counts the rows rendered so far in the same data island,
		/// or -1 when the band does not number its rows.
		/// </summary>
		public long GetRowNumber()
		{
			UltraGridBand band = this.Band;
			if (band == null || band.AllowRowNumberingResolved != RowNumbering.ByDataIsland)
				return -1;
			return ++this.parentCollection.CurrentRowNumber;
		}

		public bool IsAlternate() { return this.Index % 2 == 1; }

		/// <summary>Position of the row in its collection, where its templated cells' items start.</summary>
		internal int CollectionIndex { get { return this.Index; } }

		/// <summary>Copies the cells' values and texts and the row's settings from another row.</summary>
		internal void CopyFrom(UltraGridRow source)
		{
			this.dataKey = source.dataKey;
			this.tag = source.tag;
			this.dataSourceIndex = source.dataSourceIndex;
			if (source.viewState != null)
				foreach (string key in source.viewState.Keys)
					this.ViewState[key] = source.viewState[key];
			if (source.HasStyle)
				this.Style.CopyFrom(source.style);
			for (int i = 0; i < source.Cells.Count; i++)
			{
				UltraGridCell c = this.Cells[i] ?? this.Cells.Add();
				c.Value = source.Cells[i].Value;
				if (source.Cells[i].HasText)
					c.Text = source.Cells[i].Text;
			}
		}

		public bool IsAddNewRow { get { return this.isAddNewRow; } set { this.isAddNewRow = value; } }

		#endregion

		#region Data

		public object DataKey { get { return this.dataKey; } set { this.dataKey = value; } }

		public int DataSourceIndex { get { return this.dataSourceIndex; } set { this.dataSourceIndex = value; } }

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public DataChanged DataChanged
		{
			get { object o = this.ViewState["DataChanged"]; return o == null ? DataChanged.Unchanged : (DataChanged)o; }
			set { this.ViewState["DataChanged"] = value; }
		}

		/// <summary>
		/// True when the row's data key matches the current values of the data key fields of
		/// <paramref name="dataItem"/>.
		/// </summary>
		internal bool IsDataKeyEqual(object dataItem, string[] dataKeyFields)
		{
			object[] keys = this.dataKey as object[];
			for (int i = 0; i < dataKeyFields.Length; i++)
			{
				object v = System.Web.UI.DataBinder.GetPropertyValue(dataItem, dataKeyFields[i]);
				object k = keys != null ? (i < keys.Length ? keys[i] : null) : (i == 0 ? this.dataKey : null);
				if (!object.Equals(v, k) && !(v != null && k != null && v.ToString() == k.ToString()))
					return false;
			}
			return true;
		}

		public object GetCellValue(UltraGridColumn column)
		{
			UltraGridCell c = this.Cells[column.Index];
			return c == null ? null : c.Value;
		}

		public string GetCellText(UltraGridColumn column)
		{
			UltraGridCell c = this.Cells[column.Index];
			return c == null ? null : c.Text;
		}

		#endregion

		#region Display

		public bool Expanded
		{
			get { object o = this.ViewState["Expanded"]; return o != null && (bool)o; }
			set { this.ViewState["Expanded"] = value; }
		}

		public bool Hidden
		{
			get { object o = this.ViewState["Hidden"]; return o != null && (bool)o; }
			set { this.ViewState["Hidden"] = value; }
		}

		/// <summary>Whether the expansion indicator shows even before child rows are loaded.</summary>
		public bool ShowExpand
		{
			get { object o = this.ViewState["ShowExpand"]; return o != null && (bool)o; }
			set { this.ViewState["ShowExpand"] = value; }
		}

		public AllowSizing Sizing
		{
			get { object o = this.ViewState["Sizing"]; return o == null ? AllowSizing.NotSet : (AllowSizing)o; }
			set { this.ViewState["Sizing"] = value; }
		}

		public Unit Height
		{
			get { object o = this.ViewState["Height"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.ViewState["Height"] = value; }
		}

		/// <summary>The row's own height, else its band's default row height.</summary>
		internal Unit HeightResolved
		{
			get
			{
				if (!this.Height.IsEmpty || this.Band == null)
					return this.Height;
				return this.Band.DefaultRowHeight;
			}
		}

		/// <summary>Selecting a row also adds it to the layout's selected rows.</summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				this.selected = value;
				UltraGridLayout lo = this.Band == null ? null : this.Band.Layout;
				if (lo == null)
					return;
				if (value)
					lo.SelectedRows.Add(this);
				else
					lo.SelectedRows.Remove(this);
			}
		}

		/// <summary>Makes the row the layout's active row.</summary>
		public void Activate()
		{
			if (this.Band != null && this.Band.Layout != null)
				this.Band.Layout.ActiveRow = this;
		}

		public GridItemStyle Style
		{
			get
			{
				if (this.style == null)
				{
					this.style = new GridItemStyle(this.tracking);
				}
				return this.style;
			}
		}

		public bool HasStyle { get { return this.style != null && !this.style.IsEmpty(); } }

		public GridItemStyle RowSelectorStyle
		{
			get
			{
				if (this.rowSelectorStyle == null)
					this.rowSelectorStyle = new GridItemStyle(this.tracking);
				return this.rowSelectorStyle;
			}
		}

		internal bool HasRowSelectorStyle { get { return this.rowSelectorStyle != null && !this.rowSelectorStyle.IsEmpty(); } }

		/// <summary>The row's selector style over its band's.</summary>
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				GridItemStyle s = new GridItemStyle();
				if (this.HasRowSelectorStyle)
					s.CopyFrom(this.rowSelectorStyle);
				if (this.Band != null)
					s.MergeWith(this.Band.RowSelectorStyleMerged);
				return s;
			}
		}

		#endregion

		#region Search

		/// <summary>
		/// Looks through the row's cells for the grid's search text (see UltraGridBand.Find) and
		/// records the first match in the grid's last searched cell.
		/// </summary>
		public UltraGridCell Find()
		{
			return this.FindFrom(-1);
		}

		/// <summary>Continues the search after the last match when it lies in this row.</summary>
		public UltraGridCell FindNext()
		{
			UltraWebGrid grid = this.Grid;
			if (grid == null)
				return null;
			UltraGridCell last = grid.lastSearchedCell;
			return this.FindFrom(last != null && last.Row == this ? this.Cells.IndexOf(last) : -1);
		}

		private UltraGridCell FindFrom(int after)
		{
			UltraWebGrid grid = this.Grid;
			if (grid == null || grid.lookingString == null)
				return null;
			int n = this.Cells.Count;
			bool back = grid.backwardSearch;
			if (back && after < 0)
				after = n;
			for (int i = back ? after - 1 : after + 1; back ? i >= 0 : i < n; i += back ? -1 : 1)
			{
				UltraGridCell c = this.Cells[i];
				if (c.Column != null && c.Column.Hidden)
					continue;
				string text = c.Text;
				if (text == null)
					continue;
				text = text.ToLower(System.Globalization.CultureInfo.CurrentCulture);
				if (grid.findExact ? text == grid.lookingString : text.IndexOf(grid.lookingString) >= 0)
				{
					grid.lastSearchedCell = c;
					return c;
				}
			}
			return null;
		}

		private UltraWebGrid Grid { get { return this.Band == null || this.Band.Layout == null ? null : this.Band.Layout.Grid; } }

		#endregion

		internal RowReference CalcReference
		{
			get
			{
				if (this.calcReference == null)
					this.calcReference = new RowReference(this);
				return this.calcReference;
			}
		}

		#region View state

		protected internal StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag();
					if (this.tracking)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		public bool IsTrackingViewState { get { return this.tracking; } }

		/// <summary>Marks everything in the row as changed, so it is all saved with the page.</summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
			for (int i = 0; i < this.Cells.Count; i++)
				this.Cells[i].SetDirty();
		}

		protected internal virtual void TrackViewState()
		{
			this.tracking = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
			if (this.style != null)
				((IStateManager)this.style).TrackViewState();
			if (this.cells != null)
				((IStateManager)this.cells).TrackViewState();
			if (this.rows != null)
				((IStateManager)this.rows).TrackViewState();
		}

		/// <summary>Saves the row's settings, its cells and its child rows.</summary>
		protected internal virtual object SaveViewState()
		{
			object vs = this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
			object st = this.style == null ? null : ((IStateManager)this.style).SaveViewState();
			object cs = this.cells == null ? null : ((IStateManager)this.cells).SaveViewState();
			object rs = this.rows == null ? null : ((IStateManager)this.rows).SaveViewState();
			if (vs == null && st == null && cs == null && rs == null && this.dataKey == null)
				return null;
			return new object[] { vs, st, cs, rs, this.dataKey };
		}

		protected internal virtual void LoadViewState(object savedState)
		{
			object[] s = savedState as object[];
			if (s == null)
				return;
			if (s[0] != null)
				((IStateManager)this.ViewState).LoadViewState(s[0]);
			if (s[1] != null)
				((IStateManager)this.Style).LoadViewState(s[1]);
			if (s[2] != null)
				((IStateManager)this.Cells).LoadViewState(s[2]);
			if (s[3] != null)
				((IStateManager)this.Rows).LoadViewState(s[3]);
			this.dataKey = s[4];
		}

		void IStateManager.TrackViewState() { this.TrackViewState(); }
		object IStateManager.SaveViewState() { return this.SaveViewState(); }
		void IStateManager.LoadViewState(object state) { this.LoadViewState(state); }

		#endregion
	}

	/// <summary>Values a rows collection shows in its footer cells (set by footer formulas).</summary>
	internal class RowsFooter
	{
		private Hashtable texts = new Hashtable();
		private Hashtable errors = new Hashtable();

		internal string GetFooterText(int columnIndex) { return (string)this.texts[columnIndex]; }

		internal bool IsError(int columnIndex) { return this.errors.ContainsKey(columnIndex); }

		internal void SetFooterText(int columnIndex, string text, bool isError)
		{
			this.texts[columnIndex] = text;
			if (isError)
				this.errors[columnIndex] = true;
			else
				this.errors.Remove(columnIndex);
		}
	}

	/// <summary>
	/// The rows of one level: the top rows of the grid, or the child rows of a row. The indexer
	/// returns null past either end.
	/// </summary>
	public class RowsCollection : IStateManager, ICollection
	{
		private ArrayList list = new ArrayList();
		private object owner;
		private UltraGridBand band;
		private bool tracking;
		internal ArrayList changes = new ArrayList();
		internal long CurrentRowNumber;
		private RowsFooter footer;
		private RowsCollectionReference calcReference;
		private int cellItemCounter;

		public RowsCollection() { }

		public RowsCollection(bool trackViewState)
		{
			this.tracking = trackViewState;
		}

		/// <summary>The row that owns these rows, or null for the grid's top rows.</summary>
		public object Owner { get { return this.owner; } }

		internal void setOwner(object owner) { this.owner = owner; }
		internal void SetOwner(object owner) { this.owner = owner; }

		/// <summary>
		/// The band of these rows. Unless set, rows under a group-by row share its band and other
		/// child rows belong to the next band.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				if (this.band != null)
					return this.band;
				UltraGridRow r = this.owner as UltraGridRow;
				if (r == null || r.Band == null)
					return null;
				if (r is GroupByRow)
					return r.Band;
				UltraGridLayout lo = r.Band.Layout;
				return lo == null ? null : lo.Bands[r.Band.Index + 1];
			}
			set { this.band = value; }
		}

		public int Count { get { return this.list.Count; } }

		public UltraGridRow this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridRow)this.list[index] : null; }
		}

		public int IndexOf(UltraGridRow row) { return this.list.IndexOf(row); }

		public bool IsTrackingViewState { get { return this.tracking; } }

		#region Add, insert, remove

		public int Add(UltraGridRow row) { return this.Add(row, true, true); }

		/// <summary>
		/// Appends a row. <paramref name="trackViewState"/> lets the row keep its state with the
		/// page (rows added only to be rendered once don't); <paramref name="record"/> keeps the
		/// addition among the collection's recorded changes.
		/// </summary>
		public int Add(UltraGridRow row, bool trackViewState, bool record)
		{
			int i = this.list.Count;
			this.InternalInsert(i, row);
			if (trackViewState && this.tracking && !row.IsTrackingViewState)
				((IStateManager)row).TrackViewState();
			if (record && this.tracking)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.ADD, (uint)i, 0));
			return i;
		}

		public void Insert(int index, UltraGridRow row) { this.Insert(index, row, true); }

		/// <summary>Inserts a row; with <paramref name="record"/> the row keeps its state and the insertion is recorded.</summary>
		public void Insert(int index, UltraGridRow row, bool record)
		{
			this.InternalInsert(index, row);
			if (record && this.tracking)
			{
				if (!row.IsTrackingViewState)
					((IStateManager)row).TrackViewState();
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.ADD, (uint)index, 0));
			}
		}

		internal void InternalAdd(UltraGridRow row) { this.InternalInsert(this.list.Count, row); }

		internal void InternalInsert(int index, UltraGridRow row)
		{
			if (row == null)
				throw new ArgumentNullException("row");
			this.list.Insert(Math.Min(Math.Max(index, 0), this.list.Count), row);
			row.setParentCollection(this);
		}

		internal void InternalRemove(UltraGridRow row)
		{
			this.list.Remove(row);
			if (row.ParentCollection == this)
				row.setParentCollection(null);
		}

		public void Remove(UltraGridRow row) { this.Remove(row, true); }

		public void Remove(UltraGridRow row, bool record)
		{
			int i = this.list.IndexOf(row);
			if (i >= 0)
				this.RemoveAt(i, record);
		}

		public void RemoveAt(int index) { this.RemoveAt(index, true); }

		internal void RemoveAt(int index, bool record)
		{
			UltraGridRow row = this[index];
			if (row == null)
				return;
			this.InternalRemove(row);
			if (record && this.tracking)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.REMOVE, (uint)index, 0));
		}

		public void Clear() { this.Clear(true); }

		public void Clear(bool record)
		{
			foreach (UltraGridRow r in this.list)
				if (r.ParentCollection == this)
					r.setParentCollection(null);
			this.list.Clear();
			if (record && this.tracking)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.CLEAR, 0, 0));
		}

		internal void RecordChange(ulong triplet) { this.changes.Add(triplet); }

		internal void CopyChanges(ArrayList changes) { this.changes.AddRange(changes); }

		#endregion

		#region Lookup

		/// <summary>The row whose data key values (in order) read as <paramref name="dataKeys"/>.</summary>
		public UltraGridRow FromDataKey(string[] dataKeys)
		{
			foreach (UltraGridRow r in this.list)
			{
				object[] keys = r.DataKey as object[];
				if (keys == null)
				{
					if (r.DataKey != null && dataKeys.Length == 1 && r.DataKey.ToString() == dataKeys[0])
						return r;
					continue;
				}
				if (keys.Length != dataKeys.Length)
					continue;
				int i = 0;
				while (i < keys.Length && keys[i] != null && keys[i].ToString() == dataKeys[i])
					i++;
				if (i == keys.Length)
					return r;
			}
			return null;
		}

		/// <summary>The row at a path of indexes below this collection, such as "2_0".</summary>
		internal UltraGridRow GetRowFromPath(string path)
		{
			RowsCollection rows = this;
			UltraGridRow row = null;
			foreach (string s in path.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (rows == null)
					return null;
				row = rows[int.Parse(s)];
				if (row == null)
					return null;
				rows = row.rows;
			}
			return row;
		}

		/// <summary>Rows that already exist (from view state) and are filled again when data is bound.</summary>
		internal int CountPlanes { get { return this.list.Count; } }

		internal UltraGridRow GetRowPlane(int index) { return this[index]; }

		/// <summary>Id for a templated cell's container, unique within the grid's rows.</summary>
		internal string GenerateCellItemID(Control cellItem)
		{
			return "ci_" + (this.Band == null ? 0 : this.Band.Index) + "_" + (this.owner is UltraGridRow ? ((UltraGridRow)this.owner).GetRowLevel() + "_" : "") + (this.cellItemCounter++).ToString();
		}

		#endregion

		#region Footer and calculations

		internal RowsFooter Footer
		{
			get
			{
				if (this.footer == null)
					this.footer = new RowsFooter();
				return this.footer;
			}
		}

		/// <summary>Footer text of a column: its formula result, else its summary, else its footer text.</summary>
		internal string GetFooterText(int columnIndex)
		{
			UltraGridColumn column = this.Band == null ? null : this.Band.Columns[columnIndex];
			if (column == null)
				return null;
			if (column.FooterTotal != SummaryInfo.NotSet)
				return RenderDHTMLGrid.ColumnFooterSummary(this, column, column.FooterTotal);
			return column.FooterText;
		}

		internal RowsCollectionReference CalcReference
		{
			get
			{
				if (this.calcReference == null)
					this.calcReference = new RowsCollectionReference(this);
				return this.calcReference;
			}
		}

		#endregion

		/// <summary>
		/// Sorts the rows by the band's sorted columns (each ascending or descending as its sort
		/// indicator says); <paramref name="recursive"/> sorts the child rows too.
		/// </summary>
		public void Sort(bool recursive)
		{
			UltraGridBand b = this.Band;
			if (b != null && b.SortedColumns.Count > 0)
			{
				Hashtable positions = new Hashtable();
				for (int i = 0; i < this.list.Count; i++)
					positions[this.list[i]] = i;
				this.list.Sort(new RowComparer(b.SortedColumns, positions));
			}
			if (recursive)
				foreach (UltraGridRow r in this.list)
					if (r.rows != null)
						r.rows.Sort(true);
		}

		private class RowComparer : IComparer
		{
			private SortedColsCollection cols;
			private Hashtable positions;

			internal RowComparer(SortedColsCollection cols, Hashtable positions)
			{
				this.cols = cols;
				this.positions = positions;
			}

			public int Compare(object x, object y)
			{
				UltraGridRow a = (UltraGridRow)x, b = (UltraGridRow)y;
				for (int i = 0; i < this.cols.Count; i++)
				{
					UltraGridColumn c = this.cols[i];
					int r = CompareValues(a.GetCellValue(c), b.GetCellValue(c));
					if (r != 0)
						return c.SortIndicator == SortIndicator.Descending ? -r : r;
				}
				// Equal rows keep their order.
				return ((int)this.positions[a]).CompareTo((int)this.positions[b]);
			}
		}

		/// <summary>Nulls first; comparable values by their own order, others by their text.</summary>
		internal static int CompareValues(object a, object b)
		{
			if (a == null || a is DBNull)
				return b == null || b is DBNull ? 0 : -1;
			if (b == null || b is DBNull)
				return 1;
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}

		/// <summary>
		/// Hands the rows to an exporter in display order, depth first, honouring the skip and stop
		/// flags it sets; false when the exporter stopped the export.
		/// </summary>
		internal bool InternalTraverseRowsHelper(IUltraGridExporter exporter)
		{
			ProcessRowParams p = new ProcessRowParams();
			foreach (UltraGridRow r in this.list)
			{
				p.Reset();
				exporter.ProcessRow(r, p);
				if (p.TerminateExport)
					return false;
				if (!p.SkipDescendants && r.rows != null && !r.rows.InternalTraverseRowsHelper(exporter))
					return false;
				if (p.SkipSiblings)
					break;
			}
			return true;
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		#region View state

		void IStateManager.TrackViewState()
		{
			this.tracking = true;
			foreach (UltraGridRow r in this.list)
				((IStateManager)r).TrackViewState();
		}

		/// <summary>Saves the number of rows, each row's state (as group-by row or row) and the recorded changes.</summary>
		object IStateManager.SaveViewState()
		{
			if (this.list.Count == 0 && this.changes.Count == 0)
				return null;
			object[] states = new object[this.list.Count];
			bool[] groupBy = new bool[this.list.Count];
			for (int i = 0; i < states.Length; i++)
			{
				states[i] = ((IStateManager)this.list[i]).SaveViewState();
				groupBy[i] = this.list[i] is GroupByRow;
			}
			return new Triplet(this.changes.ToArray(typeof(ulong)), groupBy, states);
		}

		/// <summary>Rebuilds the saved rows (keeping rows already present) and loads their state.</summary>
		void IStateManager.LoadViewState(object savedState)
		{
			Triplet t = savedState as Triplet;
			if (t == null)
				return;
			bool[] groupBy = (bool[])t.Second;
			object[] states = (object[])t.Third;
			for (int i = this.list.Count; i < states.Length; i++)
			{
				UltraGridRow r = groupBy[i] ? new GroupByRow(this.tracking) : new UltraGridRow(this.tracking);
				this.InternalAdd(r);
			}
			for (int i = 0; i < states.Length; i++)
				if (states[i] != null)
					((IStateManager)this.list[i]).LoadViewState(states[i]);
		}

		#endregion
	}

	public enum RowsEnumMode { AllRows, ChangedRows }

	/// <summary>
	/// Walks a band's rows, depth first through the whole grid; in ChangedRows mode only rows whose
	/// data changed. Current is null before the first and after the last row.
	/// </summary>
	public class UltraGridRowsEnumerator : IEnumerator
	{
		private UltraGridBand band;
		private RowsEnumMode mode;
		private ArrayList rows;
		private int position = -1;

		public UltraGridRowsEnumerator(UltraGridBand band) : this(band, RowsEnumMode.AllRows) { }

		public UltraGridRowsEnumerator(UltraGridBand band, RowsEnumMode mode)
		{
			this.band = band;
			this.mode = mode;
		}

		private void Collect(RowsCollection rows)
		{
			if (rows == null)
				return;
			foreach (UltraGridRow r in rows)
			{
				if (r.Band == this.band && !(r is GroupByRow) && (this.mode == RowsEnumMode.AllRows || r.DataChanged != DataChanged.Unchanged))
					this.rows.Add(r);
				this.Collect(r.rows);
			}
		}

		public UltraGridRow Current
		{
			get { return this.rows != null && this.position >= 0 && this.position < this.rows.Count ? (UltraGridRow)this.rows[this.position] : null; }
		}

		object IEnumerator.Current { get { return this.Current; } }

		public bool MoveNext()
		{
			if (this.rows == null)
			{
				this.rows = new ArrayList();
				if (this.band != null && this.band.Layout != null)
					this.Collect(this.band.Layout.Rows);
			}
			if (this.position < this.rows.Count)
				this.position++;
			return this.position < this.rows.Count;
		}

		public void Reset() { this.position = -1; }
	}
}
