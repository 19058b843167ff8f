using System;
using System.Collections;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Ordered collection of keyed objects (bands, columns, footers). Items learn of their primary
	/// collection through IKeyedObject; lookups by key are case-sensitive unless CaseSensitive is
	/// turned off.
	/// </summary>
	public abstract class KeyedObjectCollectionBase : ICollection
	{
		/// <summary>
		/// Subclasses reach the list directly; edits made that way skip OnAddedToCollection and
		/// OnRemovedFromCollection.
		/// </summary>
		internal ArrayList list = new ArrayList();

		public abstract bool IsReadOnly { get; }

		private bool caseSensitive = true;

		/// <summary>Whether keys must match in case (true by default).</summary>
		public bool CaseSensitive { get { return this.caseSensitive; } set { this.caseSensitive = value; } }

		public int Count { get { return this.list.Count; } }

		public object GetItem(int index)
		{
			// An out-of-range index gives null instead of throwing; XmlRead relies on this to
			// detect a band that does not exist yet.
			return index >= 0 && index < this.list.Count ? this.list[index] : null;
		}

		public int IndexOf(IKeyedObject item)
		{
			return this.list.IndexOf(item);
		}

		/// <summary>Index of the first item whose key equals <paramref name="key"/>, or -1.</summary>
		public int IndexOf(string key)
		{
			// A null key never matches, and items with a null key are passed over, so they can
			// only be found by index.
			if (key == null)
				return -1;
			for (int i = 0; i < this.list.Count; i++)
			{
				string k = ((IKeyedObject)this.list[i]).Key;
				// The first match wins. With duplicate keys, or keys that differ only in case
				// while CaseSensitive is off, later items cannot be reached by key. The invariant
				// culture keeps results independent of the server's locale.
				if (k != null && string.Compare(k, key, !this.caseSensitive, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return i;
			}
			return -1;
		}

		protected int InternalAdd(IKeyedObject item)
		{
			return this.InternalInsert(this.list.Count, item);
		}

		protected int InternalInsert(int index, IKeyedObject item)
		{
			// Null is rejected before the list changes; an index below 0 or above Count makes
			// ArrayList throw, also before anything changes.
			if (item == null)
				throw new ArgumentNullException("item");
			this.list.Insert(index, item);
			// The item is notified after insertion, so the list already holds it when the callback
			// runs.
			item.OnAddedToCollection(this);
			return index;
		}

		protected void InternalRemove(IKeyedObject item)
		{
			// An item that is not in the collection is ignored.
			int i = this.list.IndexOf(item);
			if (i >= 0)
				this.InternalRemoveAt(i);
		}

		protected void InternalRemoveAt(int index)
		{
			IKeyedObject item = (IKeyedObject)this.list[index];
			this.list.RemoveAt(index);
			// The item is notified after removal, so the list no longer holds it during the
			// callback.
			item.OnRemovedFromCollection(this);
		}

		protected void InternalClear()
		{
			// Removing from the end avoids shifting the remaining items, and each item still gets
			// OnRemovedFromCollection.
			while (this.list.Count > 0)
				this.InternalRemoveAt(this.list.Count - 1);
		}

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>
	/// Keyed collection that keeps its items' view state and the add/remove/move operations made
	/// while tracking, so the same items are rebuilt on the next post-back.
	/// </summary>
	public abstract class StatefulKeyedCollection : KeyedObjectCollectionBase, IStateManager
	{
		/// <summary>
		/// Entries must be boxed ulong values, because SaveViewState's ToArray(typeof(ulong))
		/// throws on anything else.
		/// </summary>
		internal ArrayList changes = new ArrayList();
		private bool tracking;

		public override bool IsReadOnly { get { return false; } }
		public bool IsTrackingViewState { get { return this.tracking; } }

		/// <summary>Creates an empty item for view state that holds more items than the collection.</summary>
		protected abstract IKeyedObject CreateItem();

		/// <summary>Appends an item made for view state.</summary>
		protected virtual void AddLoaded(IKeyedObject item) { this.InternalAdd(item); }

		void IStateManager.TrackViewState()
		{
			this.tracking = true;
			// Only items present now start tracking; the add paths switch it on for items added
			// later.
			foreach (object o in this.list)
				if (o is IStateManager)
					((IStateManager)o).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[this.list.Count];
			// State is saved when a change was recorded or any item has state of its own.
			// Otherwise the result is null, so an untouched collection adds nothing to view state.
			bool any = this.changes.Count > 0;
			for (int i = 0; i < states.Length; i++)
			{
				IStateManager sm = this.list[i] as IStateManager;
				states[i] = sm == null ? null : sm.SaveViewState();
				any |= states[i] != null;
			}
			// First holds the recorded changes and Second holds one state per item, matched by
			// position: state i goes back to the item at index i.
			return any ? new Pair(this.changes.ToArray(typeof(ulong)), states) : null;
		}

		void IStateManager.LoadViewState(object state)
		{
			Pair p = state as Pair;
			if (p == null)
				return;
			object[] states = (object[])p.Second;
			// The list only grows. With 2 items and 4 states, 2 items are created, and items
			// beyond the saved states keep their current values.
			while (this.list.Count < states.Length)
			{
				IKeyedObject item = this.CreateItem();
				this.AddLoaded(item);
				// Created items start tracking at once, so changes made to them later in the
				// request are saved.
				if (this.tracking && item is IStateManager)
					((IStateManager)item).TrackViewState();
			}
			for (int i = 0; i < states.Length; i++)
				if (states[i] != null && this.list[i] is IStateManager)
					((IStateManager)this.list[i]).LoadViewState(states[i]);
		}
	}

	/// <summary>The columns of a band.</summary>
	public class ColumnsCollection : StatefulKeyedCollection, ISupportRollback
	{
		private UltraGridBand band;
		private bool initialized;
		private ArrayList backup;

		public ColumnsCollection() { }

		public UltraGridBand Band { get { return this.band; } }
		internal void setBand(UltraGridBand band) { this.band = band; }

		/// <summary>True once OnInit has run (the columns joined the grid's calc network).</summary>
		internal bool IsInitialized { get { return this.initialized; } }

		internal void OnInit()
		{
			this.initialized = true;
			foreach (UltraGridColumn c in this.list)
				c.OnInit();
		}

		public UltraGridColumn this[int index] { get { return (UltraGridColumn)this.GetItem(index); } }

		public UltraGridColumn this[string key] { get { return this.FromKey(key); } }

		public UltraGridColumn FromKey(string key)
		{
			int i = this.IndexOf(key);
			return i < 0 ? null : (UltraGridColumn)this.list[i];
		}

		public int IndexOf(UltraGridColumn column) { return this.list.IndexOf(column); }

		public int Add(UltraGridColumn column)
		{
			return this.Insert(this.list.Count, column, true);
		}

		public UltraGridColumn Add(string key)
		{
			// The new column gets the collection's tracking flag.
			UltraGridColumn c = new UltraGridColumn(this.IsTrackingViewState);
			c.Key = key;
			this.Add(c);
			return c;
		}

		public UltraGridColumn Add(string key, string caption)
		{
			UltraGridColumn c = this.Add(key);
			c.Header.Caption = caption;
			return c;
		}

		/// <summary>Inserts a column; <paramref name="record"/> records the operation for view state.</summary>
		internal int Insert(int index, UltraGridColumn column, bool record)
		{
			column.setPrimaryCollection(this);
			this.InternalInsert(index, column);
			// AddLoaded passes false, so columns rebuilt from view state are not recorded as ADD
			// operations a second time.
			if (record && this.IsTrackingViewState)
			{
				((IStateManager)column).TrackViewState();
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.ADD, (uint)index, 0));
			}
			return index;
		}

		public void Remove(UltraGridColumn column)
		{
			int i = this.list.IndexOf(column);
			if (i >= 0)
				this.RemoveAt(i, true);
		}

		internal void RemoveAt(int index, bool record)
		{
			this.InternalRemoveAt(index);
			if (record && this.IsTrackingViewState)
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.REMOVE, (uint)index, 0));
		}

		public void Clear()
		{
			this.InternalClear();
			// Clear is recorded as a single CLEAR entry with index 0, not as one REMOVE per
			// column.
			if (this.IsTrackingViewState)
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(UltraWebGrid.UltraGridTrackedOperations.CLEAR, 0, 0));
		}

		/// <summary>Height of the tallest header caption, in pixels (the header style's height, else one text line).</summary>
		internal System.Web.UI.WebControls.Unit MaxHeaderHeightPixels()
		{
			// Only heights set in pixels count, and with none the result is 0 px. The value is
			// truncated, so 20.7 px gives 20 px.
			double max = 0;
			foreach (UltraGridColumn c in this.list)
			{
				System.Web.UI.WebControls.Unit h = c.Header.Style.Height;
				if (!h.IsEmpty && h.Type == System.Web.UI.WebControls.UnitType.Pixel && h.Value > max)
					max = h.Value;
			}
			return System.Web.UI.WebControls.Unit.Pixel((int)max);
		}

		protected override IKeyedObject CreateItem() { return new UltraGridColumn(); }

		protected override void AddLoaded(IKeyedObject item) { this.Insert(this.Count, (UltraGridColumn)item, false); }

		void ISupportRollback.CreateBackup()
		{
			// Copies only the order and membership; each column keeps its own backup of its
			// settings.
			this.backup = new ArrayList(this.list);
			foreach (UltraGridColumn c in this.list)
				((ISupportRollback)c).CreateBackup();
		}

		void ISupportRollback.Commit()
		{
			foreach (UltraGridColumn c in this.list)
				((ISupportRollback)c).Commit();
			this.backup = null;
		}

		void ISupportRollback.Rollback()
		{
			// Rollback without a prior CreateBackup does nothing.
			if (this.backup == null)
				return;
			// Columns added since the backup are dropped, and removed ones come back in their old
			// order. None of this is recorded in changes, and each column is notified of its
			// removal and re-add.
			this.InternalClear();
			foreach (UltraGridColumn c in this.backup)
			{
				this.InternalAdd(c);
				((ISupportRollback)c).Rollback();
			}
			this.backup = null;
		}

	}

	/// <summary>The bands of a layout; adding a band ties it to the layout.</summary>
	public class BandsCollection : StatefulKeyedCollection
	{
		internal UltraGridLayout Lo;

		public BandsCollection() { }

		public UltraGridBand this[int index] { get { return (UltraGridBand)this.GetItem(index); } }

		public int IndexOf(UltraGridBand band) { return this.list.IndexOf(band); }

		public int Add(UltraGridBand band)
		{
			// A band joins the layout before it enters the list; with no layout set, the band
			// keeps its own.
			if (this.Lo != null)
				band.Layout = this.Lo;
			int i = this.InternalAdd(band);
			// Bands start tracking when added, but unlike columns no entry goes into changes.
			if (this.IsTrackingViewState)
				((IStateManager)band).TrackViewState();
			return i;
		}

		public void Remove(UltraGridBand band) { this.InternalRemove(band); }

		public void RemoveAt(int index) { this.InternalRemoveAt(index); }

		protected override IKeyedObject CreateItem()
		{
			UltraGridBand b = new UltraGridBand();
			if (this.Lo != null)
				b.Layout = this.Lo;
			return b;
		}
	}

	/// <summary>
	/// Base of the collections that point at items owned elsewhere (sorted columns, selections).
	/// Their view state is the list of the items' ids, turned back into items by RestoreFromStrings
	/// once the rows and columns exist again.
	/// </summary>
	public abstract class ReferenceCollection : IStateManager, ICollection
	{
		internal ArrayList list = new ArrayList();
		private string[] pending;
		private bool tracking;

		public int Count { get { return this.list.Count; } }
		public bool Contains(object item) { return item != null && this.list.Contains(item); }
		public int IndexOf(object item) { return this.list.IndexOf(item); }
		public virtual void Clear() { this.list.Clear(); }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }

		internal void AddItem(object item)
		{
			// Nulls and duplicates are ignored, so ids that no longer resolve drop out on restore.
			if (item != null && !this.list.Contains(item))
				this.list.Add(item);
		}

		/// <summary>Id an item is saved under.</summary>
		protected abstract string GetId(object item);

		/// <summary>Item an id stands for, or null when it no longer exists.</summary>
		protected abstract object Resolve(string id);

		internal void RestoreFromStrings()
		{
			if (this.pending == null)
				return;
			string[] ids = this.pending;
			// pending is cleared first, so a second call keeps the current list.
			this.pending = null;
			this.list.Clear();
			foreach (string id in ids)
				this.AddItem(this.Resolve(id));
		}

		bool IStateManager.IsTrackingViewState { get { return this.tracking; } }
		void IStateManager.TrackViewState() { this.tracking = true; }

		object IStateManager.SaveViewState()
		{
			// An empty collection saves null. Loading null leaves nothing pending, so the list is
			// not replaced.
			if (this.list.Count == 0)
				return null;
			string[] ids = new string[this.list.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = this.GetId(this.list[i]);
			return ids;
		}

		void IStateManager.LoadViewState(object state)
		{
			// State that is not a string array counts as none. Ids are resolved later in
			// RestoreFromStrings, once rows and columns exist again.
			this.pending = state as string[];
		}

		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>The columns a band is sorted (or grouped) by, in sort order.</summary>
	public class SortedColsCollection : ReferenceCollection
	{
		private UltraGridBand band;

		public SortedColsCollection() { }

		internal void setBand(UltraGridBand band) { this.band = band; }

		public UltraGridColumn this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridColumn)this.list[index] : null; }
		}

		public void Add(UltraGridColumn column) { this.AddItem(column); }

		public void Insert(int index, UltraGridColumn column)
		{
			// The index is clamped: -3 inserts at 0, and 10 with 4 items appends at 4. A column
			// already present is not moved.
			if (column != null && !this.list.Contains(column))
				this.list.Insert(Math.Min(Math.Max(index, 0), this.list.Count), column);
		}

		public void Remove(UltraGridColumn column) { this.list.Remove(column); }

		/// <summary>
		/// Removes the sort columns (with <paramref name="includeGroupBy"/> also the group-by
		/// columns); <paramref name="resetIndicators"/> clears the removed columns' sort indicators.
		/// </summary>
		internal void Clear(bool includeGroupBy, bool resetIndicators)
		{
			// Runs backwards so RemoveAt does not shift the items still to be visited.
			for (int i = this.list.Count - 1; i >= 0; i--)
			{
				UltraGridColumn c = (UltraGridColumn)this.list[i];
				if (!includeGroupBy && c.IsGroupByColumn)
					continue;
				this.list.RemoveAt(i);
				if (resetIndicators)
					c.SortIndicator = SortIndicator.None;
			}
		}

		/// <summary>
		/// The id is the column's position in the band, so a column moved between save and load
		/// restores as whichever column now holds that position.
		/// </summary>
		protected override string GetId(object item) { return ((UltraGridColumn)item).Index.ToString(); }

		protected override object Resolve(string id)
		{
			// An out-of-range position gives null and drops out; a non-numeric id makes int.Parse
			// throw.
			return this.band == null ? null : this.band.Columns[int.Parse(id)];
		}
	}

	/// <summary>The selected rows of a layout.</summary>
	public class SelectedRowsCollection : ReferenceCollection
	{
		internal UltraGridLayout lo;

		public SelectedRowsCollection() { }
		public SelectedRowsCollection(UltraGridLayout lo) { this.lo = lo; }

		public UltraGridRow this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridRow)this.list[index] : null; }
		}

		public void Add(UltraGridRow row) { this.AddItem(row); }
		public void Remove(UltraGridRow row) { this.list.Remove(row); }

		protected override string GetId(object item) { return ((UltraGridRow)item).GetRowLevel(); }

		protected override object Resolve(string id)
		{
			return this.lo == null || this.lo.Grid == null ? null : this.lo.Grid.ResolveRowLevel(id);
		}
	}

	/// <summary>The selected columns of a layout.</summary>
	public class SelectedColsCollection : ReferenceCollection
	{
		internal UltraGridLayout lo;

		public SelectedColsCollection() { }
		public SelectedColsCollection(UltraGridLayout lo) { this.lo = lo; }

		public UltraGridColumn this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridColumn)this.list[index] : null; }
		}

		public void Add(UltraGridColumn column) { this.AddItem(column); }
		public void Remove(UltraGridColumn column) { this.list.Remove(column); }

		protected override string GetId(object item)
		{
			UltraGridColumn c = (UltraGridColumn)item;
			// The band index and column index are joined by '_': band 1, column 3 gives "1_3".
			return c.Band.Index + "_" + c.Index;
		}

		protected override object Resolve(string id)
		{
			string[] s = id.Split('_');
			UltraGridBand b = this.lo == null ? null : this.lo.Bands[int.Parse(s[0])];
			return b == null ? null : b.Columns[int.Parse(s[1])];
		}
	}

	/// <summary>The selected cells of a layout.</summary>
	public class SelectedCellsCollection : ReferenceCollection
	{
		internal UltraGridLayout lo;

		public SelectedCellsCollection() { }
		public SelectedCellsCollection(UltraGridLayout lo) { this.lo = lo; }

		public UltraGridCell this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridCell)this.list[index] : null; }
		}

		public void Add(UltraGridCell cell) { this.AddItem(cell); }
		public void Remove(UltraGridCell cell) { this.list.Remove(cell); }

		/// <summary>Position of the selected cell within its row's cells.</summary>
		internal int index(UltraGridCell cell) { return cell.Row.Cells.IndexOf(cell); }

		protected override string GetId(object item)
		{
			UltraGridCell c = (UltraGridCell)item;
			return c.Row.GetRowLevel() + "_" + c.Row.Cells.IndexOf(c);
		}

		protected override object Resolve(string id)
		{
			// Splits at the last '_', so a row level containing '_' stays whole: "0_2_5" gives row
			// level "0_2" and cell 5.
			int p = id.LastIndexOf('_');
			UltraGridRow row = this.lo == null || this.lo.Grid == null ? null : this.lo.Grid.ResolveRowLevel(id.Substring(0, p));
			return row == null ? null : row.Cells[int.Parse(id.Substring(p + 1))];
		}
	}
}
