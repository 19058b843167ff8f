using System;
using System.Collections;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Whether one cell may be edited, over its column's setting.</summary>
	public enum AllowEditing { NotSet, Yes, No }

	/// <summary>
	/// A cell: its value and the text, link, tooltip and style it is shown with. Its column is the
	/// band's column at the cell's position in its row.
	/// </summary>
	public class UltraGridCell : IStateManager
	{
		internal CellsCollection PrimaryCollection;
		private object value;
		private StateBag viewState;
		private bool tracking;
		private GridItemStyle style;
		private CellReference calcReference;
		internal int CellItemIndex = -1;
		internal StateChange CurrentCellChange;

		public UltraGridCell() { }

		public UltraGridCell(object value)
		{
			this.value = value;
		}

		public UltraGridCell(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		internal void setCells(CellsCollection cells) { this.PrimaryCollection = cells; }

		public UltraGridRow Row { get { return this.PrimaryCollection == null ? null : this.PrimaryCollection.Row; } }

		public UltraGridBand Band { get { return this.Row == null ? null : this.Row.Band; } }

		public UltraGridColumn Column
		{
			get
			{
				UltraGridBand b = this.Band;
				return b == null ? null : b.Columns[this.PrimaryCollection.IndexOf(this)];
			}
		}

		/// <summary>The key of the cell's column.</summary>
		public string Key { get { return this.Column == null ? null : this.Column.Key; } }

		/// <summary>Setting the value drops any text set before, so the text shows the new value.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				if (this.viewState != null)
					this.viewState.Remove("Text");
			}
		}

		/// <summary>The text set for the cell, else its value formatted by its column.</summary>
		public string Text
		{
			get
			{
				string t = this.viewState == null ? null : (string)this.viewState["Text"];
				if (t != null)
					return t;
				if (this.value == null || this.value is DBNull)
					return string.Empty;
				UltraGridColumn c = this.Column;
				return c != null ? c.GetFormattedText(this.value) : this.value.ToString();
			}
			set { this.ViewState["Text"] = value; }
		}

		/// <summary>Whether a text was set for the cell (rather than shown from its value).</summary>
		internal bool HasText { get { return this.viewState != null && this.viewState["Text"] != null; } }

		/// <summary>The text the renderers write: the cell's text.</summary>
		internal string GetText() { return this.Text; }

		public string Title
		{
			get { return (string)this.ViewState["Title"]; }
			set { this.ViewState["Title"] = value; }
		}

		public string TargetURL
		{
			get { return (string)this.ViewState["TargetURL"]; }
			set { this.ViewState["TargetURL"] = value; }
		}

		public AllowEditing AllowEditing
		{
			get { object o = this.ViewState["AllowEditing"]; return o == null ? AllowEditing.NotSet : (AllowEditing)o; }
			set { this.ViewState["AllowEditing"] = value; }
		}

		/// <summary>Whether the user may edit the cell: its own setting, else its column's.</summary>
		public bool IsEditable()
		{
			if (this.AllowEditing != AllowEditing.NotSet)
				return this.AllowEditing == AllowEditing.Yes;
			UltraGridColumn c = this.Column;
			return c != null && c.AllowUpdateResolved == AllowUpdate.Yes;
		}

		public int ColSpan
		{
			get { object o = this.ViewState["ColSpan"]; return o == null ? 1 : (int)o; }
			set { this.ViewState["ColSpan"] = value; }
		}

		public int RowSpan
		{
			get { object o = this.ViewState["RowSpan"]; return o == null ? 1 : (int)o; }
			set { this.ViewState["RowSpan"] = value; }
		}

		/// <summary>Selecting a cell also adds it to the layout's selected cells.</summary>
		public bool Selected
		{
			get
			{
				UltraGridLayout lo = this.Band == null ? null : this.Band.Layout;
				return lo != null && lo.SelectedCells.Contains(this);
			}
			set
			{
				UltraGridLayout lo = this.Band == null ? null : this.Band.Layout;
				if (lo == null)
					return;
				if (value)
					lo.SelectedCells.Add(this);
				else
					lo.SelectedCells.Remove(this);
			}
		}

		/// <summary>Whether the value was changed on the client since the data was bound.</summary>
		public bool DataChanged
		{
			get { object o = this.ViewState["DataChanged"]; return o != null && (bool)o; }
			set { this.ViewState["DataChanged"] = value; }
		}

		/// <summary>Client id of the cell's element.</summary>
		internal string GetId()
		{
			UltraGridLayout lo = this.Band == null ? null : this.Band.Layout;
			return (lo == null ? "" : lo.Name) + "_rc" + this.Row.GetRowLevel() + "_" + this.PrimaryCollection.IndexOf(this);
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

		/// <summary>The cell's style over its row's, over its column's cell style.</summary>
		internal GridItemStyle StyleMerged
		{
			get
			{
				GridItemStyle s = new GridItemStyle();
				if (this.HasStyle)
					s.CopyFrom(this.style);
				if (this.Row != null && this.Row.HasStyle)
					s.MergeWith(this.Row.Style);
				if (this.Column != null)
					s.MergeWith(this.Column.CellStyleMerged);
				return s;
			}
		}

		internal bool HasCalcReference { get { return this.calcReference != null; } }

		internal CellReference CalcReference
		{
			get
			{
				if (this.calcReference == null)
					this.calcReference = new CellReference(this);
				return this.calcReference;
			}
		}

		#region View state

		private StateBag ViewState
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

		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
		}

		bool IStateManager.IsTrackingViewState { get { return this.tracking; } }

		void IStateManager.TrackViewState()
		{
			this.tracking = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
			if (this.style != null)
				((IStateManager)this.style).TrackViewState();
		}

		/// <summary>Saves the cell's settings, style and value (so rows come back without rebinding).</summary>
		object IStateManager.SaveViewState()
		{
			object vs = this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
			object st = this.style == null ? null : ((IStateManager)this.style).SaveViewState();
			return vs == null && st == null && this.value == null ? null : new Triplet(vs, st, this.value);
		}

		void IStateManager.LoadViewState(object state)
		{
			Triplet t = state as Triplet;
			if (t == null)
				return;
			if (t.First != null)
				((IStateManager)this.ViewState).LoadViewState(t.First);
			if (t.Second != null)
				((IStateManager)this.Style).LoadViewState(t.Second);
			this.value = t.Third;
		}

		#endregion
	}

	/// <summary>The cells of a row, one per column in column order. The indexer returns null past the end.</summary>
	public class CellsCollection : IStateManager, ICollection
	{
		private ArrayList list = new ArrayList();
		private UltraGridRow row;
		private bool tracking;
		internal ArrayList changes = new ArrayList();

		public CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridRow Row { get { return this.row; } set { this.row = value; } }

		public int Count { get { return this.list.Count; } }

		public UltraGridCell this[int index]
		{
			get { return index >= 0 && index < this.list.Count ? (UltraGridCell)this.list[index] : null; }
		}

		public UltraGridCell FromKey(string key)
		{
			UltraGridBand b = this.row.Band;
			return b == null ? null : this[b.Columns.IndexOf(key)];
		}

		public int IndexOf(UltraGridCell cell) { return this.list.IndexOf(cell); }

		public int Add(UltraGridCell cell)
		{
			cell.setCells(this);
			if (this.tracking)
				((IStateManager)cell).TrackViewState();
			return this.list.Add(cell);
		}

		/// <summary>Appends an empty cell.</summary>
		public UltraGridCell Add()
		{
			UltraGridCell c = new UltraGridCell();
			this.Add(c);
			return c;
		}

		public void Insert(int index, UltraGridCell cell)
		{
			cell.setCells(this);
			this.list.Insert(index, cell);
		}

		public void RemoveAt(int index) { this.list.RemoveAt(index); }

		public void Clear() { this.list.Clear(); }

		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		bool IStateManager.IsTrackingViewState { get { return this.tracking; } }

		void IStateManager.TrackViewState()
		{
			this.tracking = true;
			foreach (UltraGridCell c in this.list)
				((IStateManager)c).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[this.list.Count];
			bool any = false;
			for (int i = 0; i < states.Length; i++)
				any |= (states[i] = ((IStateManager)this.list[i]).SaveViewState()) != null;
			return any || this.list.Count > 0 ? states : null;
		}

		/// <summary>Adds the saved cells missing from the row and loads each cell's state.</summary>
		void IStateManager.LoadViewState(object state)
		{
			object[] states = state as object[];
			if (states == null)
				return;
			while (this.list.Count < states.Length)
				this.Add(new UltraGridCell(this.tracking));
			for (int i = 0; i < states.Length; i++)
				if (states[i] != null)
					((IStateManager)this.list[i]).LoadViewState(states[i]);
		}
	}
}
