using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Which band labels the group-by box shows.</summary>
	public enum ShowBandLabels { NotSet, All, AllWithGroupByColumnsOnly, IntermediateBandsOnly, None, Default = NotSet }

	/// <summary>What a value list shows in its cells: the display text, the data value, or the default (the text).</summary>
	public enum ValueListDisplayStyle { Default, DisplayText, DataValue }

	/// <summary>Type codes of column values, as sent to the client.</summary>
	public enum GridValueType { Object, Boolean, SByte, Byte, Int16, UInt16, Int32, UInt32, Int64, UInt64, Single, Double, Decimal, DateTime, String }

	/// <summary>
	/// Style of a grid element (row, cell, header, box...). Over the shared style it knows the grid
	/// it belongs to and whether a header style is written without bold.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridItemStyle : Infragistics.WebUI.Shared.Style
	{
		private UltraWebGrid grid;
		internal bool renderNoBold;

		public GridItemStyle() { }

		public GridItemStyle(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		public GridItemStyle(UltraWebGrid grid)
		{
			this.grid = grid;
		}

		public GridItemStyle(bool trackViewState, UltraWebGrid grid) : this(trackViewState)
		{
			this.grid = grid;
		}

		internal UltraWebGrid Grid { get { return this.grid; } set { this.grid = value; } }

		/// <summary>Whether text wraps in the element (true unless set).</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Wrap
		{
			get { object o = this.ViewState["Wrap"]; return o == null || (bool)o; }
			set { this.ViewState["Wrap"] = value; }
		}

		[DefaultValue(HorizontalAlign.NotSet), NotifyParentProperty(true)]
		public HorizontalAlign HorizontalAlign
		{
			get { object o = this.ViewState["HorizontalAlign"]; return o == null ? HorizontalAlign.NotSet : (HorizontalAlign)o; }
			set { this.ViewState["HorizontalAlign"] = value; }
		}

		[DefaultValue(VerticalAlign.NotSet), NotifyParentProperty(true)]
		public VerticalAlign VerticalAlign
		{
			get { object o = this.ViewState["VerticalAlign"]; return o == null ? VerticalAlign.NotSet : (VerticalAlign)o; }
			set { this.ViewState["VerticalAlign"] = value; }
		}

		/// <summary>True when no font setting is made.</summary>
		public bool IsFontEmpty()
		{
			FontInfo f = this.Font;
			return f.Names.Length == 0 && f.Size.IsEmpty && !f.Bold && !f.Italic && !f.Underline && !f.Strikeout && !f.Overline;
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			GridItemStyle g = s as GridItemStyle;
			if (g != null)
				this.CopyOwn(g, true);
		}

		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			GridItemStyle g = s as GridItemStyle;
			if (g != null)
				this.CopyOwn(g, false);
		}

		/// <summary>Copies wrap and alignment; when merging only those not set here.</summary>
		private void CopyOwn(GridItemStyle g, bool overwrite)
		{
			foreach (string key in new string[] { "Wrap", "HorizontalAlign", "VerticalAlign" })
				if (g.ViewState[key] != null && (overwrite || this.ViewState[key] == null))
					this.ViewState[key] = g.ViewState[key];
		}

		public override void Reset()
		{
			base.Reset();
			this.ViewState.Remove("Wrap");
			this.ViewState.Remove("HorizontalAlign");
			this.ViewState.Remove("VerticalAlign");
		}

		#region Backup

		private string backup;

		/// <summary>Text that differs whenever a setting of the style differs.</summary>
		private string Fingerprint()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.CssClass);
			sb.Append('|').Append(this.GetStyleAttributes(null).Value);
			sb.Append('|').Append(this.Cursor).Append('|').Append(this.CustomRules).Append('|').Append(this.BackgroundImage);
			sb.Append('|').Append(this.Wrap).Append(this.HorizontalAlign).Append(this.VerticalAlign);
			if (this.HasPadding) sb.Append('|').Append(this.Padding.ToString());
			if (this.HasMargin) sb.Append('|').Append(this.Margin.ToString());
			if (this.HasBorderDetails) sb.Append('|').Append(this.BorderDetails.ToString());
			return sb.ToString();
		}

		public void CreateBackup()
		{
			((ISupportRollback)this).CreateBackup();
			this.backup = this.Fingerprint();
		}

		public void Commit()
		{
			((ISupportRollback)this).Commit();
			this.backup = null;
		}

		public void Rollback()
		{
			((ISupportRollback)this).Rollback();
			this.backup = null;
		}

		/// <summary>True while a backup is held and a setting differs from it.</summary>
		public bool HasChanges { get { return this.backup != null && this.backup != this.Fingerprint(); } }

		#endregion
	}

	/// <summary>Resolves the style a cell or column is shown with, as the page renderer does.</summary>
	public class StyleResolver : IResolveStyles
	{
		private UltraGridLayout lo;
		private StyleContext context = StyleContext.Default;

		public StyleResolver(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		public GridItemStyle Resolve(UltraGridCell cell)
		{
			return new RenderDHTMLGrid(this.lo).ResolveStyle(cell);
		}

		public GridItemStyle Resolve(UltraGridColumn column)
		{
			return new RenderDHTMLGrid(this.lo).ResolveStyle(column);
		}

		public StyleContext Context { get { return this.context; } set { this.context = value; } }
	}

	/// <summary>A column whose header, cells and footer are drawn from templates.</summary>
	public class TemplatedColumn : UltraGridColumn
	{
		private ITemplate headerTemplate;
		private ITemplate cellTemplate;
		private ITemplate footerTemplate;
		private CellItemsCollection cellItems = new CellItemsCollection();
		internal HeaderItem HeaderItem;
		internal FooterItem FooterItem;

		public TemplatedColumn() { }

		public TemplatedColumn(bool trackViewState) : base(trackViewState) { }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(HeaderItem))]
		public ITemplate HeaderTemplate { get { return this.headerTemplate; } set { this.headerTemplate = value; } }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CellItem))]
		public ITemplate CellTemplate { get { return this.cellTemplate; } set { this.cellTemplate = value; } }

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(FooterItem))]
		public ITemplate FooterTemplate { get { return this.footerTemplate; } set { this.footerTemplate = value; } }

		/// <summary>The instantiated cell templates, one slot per cell (by the cell's item index).</summary>
		[Browsable(false)]
		public CellItemsCollection CellItems { get { return this.cellItems; } }
	}

	/// <summary>Slots of instantiated cell templates; empty slots hold null.</summary>
	public class CellItemsCollection : CollectionBase
	{
		public CellItem this[int index] { get { return (CellItem)this.List[index]; } set { this.List[index] = value; } }

		public int Add(CellItem item) { return this.List.Add(item); }
	}

	/// <summary>Container a cell template is instantiated in.</summary>
	[ToolboxItem(false)]
	public class CellItem : Control, INamingContainer
	{
		public CellItem(UltraGridCell cell) { }
	}

	/// <summary>Container a header template is instantiated in.</summary>
	[ToolboxItem(false)]
	public class HeaderItem : Control, INamingContainer
	{
		public HeaderItem(TemplatedColumn column) { }
	}

	/// <summary>Container a footer template is instantiated in; FooterSummary is the computed summary text.</summary>
	[ToolboxItem(false)]
	public class FooterItem : Control, INamingContainer
	{
		private string footerSummary;

		public FooterItem(TemplatedColumn column) { }

		public string FooterSummary { get { return this.footerSummary; } set { this.footerSummary = value; } }
	}

	/// <summary>An entry of a value list: the stored value and the text shown for it.</summary>
	public class ValueListItem
	{
		internal ValueListItemsCollection PrimaryCollection;
		private object dataValue;
		private string displayText;

		public ValueListItem() { }

		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		public object DataValue { get { return this.dataValue; } set { this.dataValue = value; } }
		public string DisplayText { get { return this.displayText; } set { this.displayText = value; } }
	}

	public class ValueListItemsCollection : CollectionBase
	{
		internal ValueList ValueList;

		public ValueListItem this[int index] { get { return (ValueListItem)this.List[index]; } }

		public int Add(ValueListItem item) { return this.List.Add(item); }
	}

	/// <summary>
	/// The choices of a drop-down column: its items (or a drop-down control as editor), the prompt
	/// shown first, the list's style and what the cells show.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ValueList : IStateManager
	{
		private StateBag viewState = new StateBag();
		private ValueListItemsCollection items = new ValueListItemsCollection();
		private GridItemStyle style;
		private bool tracking;
		internal UltraGridColumn Column;
		private WebControl webCombo;

		public ValueList() { }

		public ValueList(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		public ValueListItemsCollection ValueListItems { get { return this.items; } }

		public string Prompt
		{
			get { return (string)this.viewState["Prompt"]; }
			set { this.viewState["Prompt"] = value; }
		}

		public ValueListDisplayStyle DisplayStyle
		{
			get { object o = this.viewState["DisplayStyle"]; return o == null ? ValueListDisplayStyle.Default : (ValueListDisplayStyle)o; }
			set { this.viewState["DisplayStyle"] = value; }
		}

		/// <summary>A drop-down control used to pick the value instead of the items.</summary>
		[Browsable(false)]
		public WebControl WebCombo { get { return this.webCombo; } set { this.webCombo = value; } }

		public GridItemStyle Style
		{
			get
			{
				if (this.style == null)
					this.style = new GridItemStyle(this.tracking);
				return this.style;
			}
		}

		public bool HasStyle { get { return this.style != null && !this.style.IsEmpty(); } }

		internal void CopyFrom(ValueList source)
		{
			if (source == null)
				return;
			this.items.Clear();
			foreach (ValueListItem i in source.items)
				this.items.Add(new ValueListItem(i.DataValue, i.DisplayText));
			this.Prompt = source.Prompt;
			this.DisplayStyle = source.DisplayStyle;
			this.webCombo = source.webCombo;
			if (source.HasStyle)
				this.Style.CopyFrom(source.style);
		}

		/// <summary>Marks the whole list as changed, so it is all saved with the page.</summary>
		internal void SetDirty() { this.viewState.SetDirty(true); }

		bool IStateManager.IsTrackingViewState { get { return this.tracking; } }

		void IStateManager.TrackViewState()
		{
			this.tracking = true;
			((IStateManager)this.viewState).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] items = new object[this.items.Count * 2];
			for (int i = 0; i < this.items.Count; i++)
			{
				items[2 * i] = this.items[i].DataValue;
				items[2 * i + 1] = this.items[i].DisplayText;
			}
			return new Triplet(((IStateManager)this.viewState).SaveViewState(), items,
				this.style == null ? null : ((IStateManager)this.style).SaveViewState());
		}

		void IStateManager.LoadViewState(object state)
		{
			Triplet t = state as Triplet;
			if (t == null)
				return;
			((IStateManager)this.viewState).LoadViewState(t.First);
			object[] items = (object[])t.Second;
			this.items.Clear();
			for (int i = 0; i + 1 < items.Length; i += 2)
				this.items.Add(new ValueListItem(items[i], (string)items[i + 1]));
			if (t.Third != null)
				((IStateManager)this.Style).LoadViewState(t.Third);
		}
	}

	/// <summary>A validator of a column's cells: Value is the validator control's ID.</summary>
	public class ValidatorItem
	{
		private string value;

		public ValidatorItem() { }
		public ValidatorItem(string value) { this.value = value; }

		public string Value { get { return this.value; } set { this.value = value; } }
	}

	/// <summary>The ids of the validators that check a column's cells.</summary>
	public class ValidatorItemsCollection : ArrayList, IStateManager
	{
		internal UltraGridColumn column;
		private bool tracking;
		private bool dirty;

		public ValidatorItemsCollection() { }
		public ValidatorItemsCollection(bool trackViewState) { this.tracking = trackViewState; }

		internal void SetDirty() { this.dirty = true; }

		bool IStateManager.IsTrackingViewState { get { return this.tracking; } }
		void IStateManager.TrackViewState() { this.tracking = true; }

		object IStateManager.SaveViewState()
		{
			if (!this.dirty && this.Count == 0)
				return null;
			string[] ids = new string[this.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = ((ValidatorItem)this[i]).Value;
			return ids;
		}

		void IStateManager.LoadViewState(object state)
		{
			string[] ids = state as string[];
			if (ids == null)
				return;
			this.Clear();
			foreach (string id in ids)
				base.Add(new ValidatorItem(id));
		}
	}

	/// <summary>
	/// The box where the user drops column headers to group rows (OutlookGroupBy view): its prompt,
	/// place, band labels and the style of those labels.
	/// </summary>
	public class GroupByBox : SpecialBoxBase
	{
		internal const string promptDefault = "Drag a column header here to group by that column";
		private GridItemStyle bandLabelStyle;
		private GridItemStyle bandLabelStyleMerged;

		public GroupByBox() { }

		public string Prompt
		{
			get { object o = this.ViewState["Prompt"]; return o == null ? promptDefault : (string)o; }
			set { this.ViewState["Prompt"] = value; }
		}

		public BoxLocation Location
		{
			get { object o = this.ViewState["Location"]; return o == null ? BoxLocation.Top : (BoxLocation)o; }
			set { this.ViewState["Location"] = value; }
		}

		public bool Hidden
		{
			get { object o = this.ViewState["Hidden"]; return o != null && (bool)o; }
			set { this.ViewState["Hidden"] = value; }
		}

		public ShowBandLabels ShowBandLabels
		{
			get { object o = this.ViewState["ShowBandLabels"]; return o == null ? ShowBandLabels.NotSet : (ShowBandLabels)o; }
			set { this.ViewState["ShowBandLabels"] = value; }
		}

		public GridItemStyle BandLabelStyle
		{
			get
			{
				if (this.bandLabelStyle == null)
					this.bandLabelStyle = new GridItemStyle(this.IsTrackingViewState);
				return this.bandLabelStyle;
			}
		}

		/// <summary>The band label style over the layout's header style; kept until set to null.</summary>
		internal GridItemStyle BandLabelStyleMerged
		{
			get
			{
				if (this.bandLabelStyleMerged == null)
				{
					GridItemStyle s = new GridItemStyle();
					if (this.bandLabelStyle != null)
						s.CopyFrom(this.bandLabelStyle);
					if (this.lo != null)
						s.MergeWith(this.lo.HeaderStyleMerged);
					this.bandLabelStyleMerged = s;
				}
				return this.bandLabelStyleMerged;
			}
			set { this.bandLabelStyleMerged = value; }
		}

		public override void Reset()
		{
			base.Reset();
			this.bandLabelStyle = null;
		}

		public override SpecialBoxBase CopyFrom(SpecialBoxBase passin)
		{
			base.CopyFrom(passin);
			GroupByBox g = passin as GroupByBox;
			if (g != null)
			{
				this.Prompt = g.Prompt;
				this.Location = g.Location;
				this.Hidden = g.Hidden;
				this.ShowBandLabels = g.ShowBandLabels;
				if (g.bandLabelStyle != null)
					this.BandLabelStyle.CopyFrom(g.bandLabelStyle);
			}
			return this;
		}

		public override object SaveViewState()
		{
			object b = base.SaveViewState();
			object s = this.bandLabelStyle == null ? null : ((IStateManager)this.bandLabelStyle).SaveViewState();
			return b == null && s == null ? null : new Pair(b, s);
		}

		public override void LoadViewState(object savedState)
		{
			Pair p = savedState as Pair;
			if (p == null)
				return;
			base.LoadViewState(p.First);
			if (p.Second != null)
				((IStateManager)this.BandLabelStyle).LoadViewState(p.Second);
		}
	}

	/// <summary>Texts the grid shows on the client; kept with the layout's view state.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Strings : IStateManager
	{
		private StateBag viewState = new StateBag();
		internal UltraGridLayout lo;

		public Strings() { }

		public void Reset() { this.viewState.Clear(); }

		public void CopyFrom(Strings source)
		{
			if (source == null)
				return;
			foreach (string key in source.viewState.Keys)
				this.viewState[key] = source.viewState[key];
		}

		bool IStateManager.IsTrackingViewState { get { return ((IStateManager)this.viewState).IsTrackingViewState; } }
		void IStateManager.TrackViewState() { ((IStateManager)this.viewState).TrackViewState(); }
		object IStateManager.SaveViewState() { return ((IStateManager)this.viewState).SaveViewState(); }
		void IStateManager.LoadViewState(object state) { ((IStateManager)this.viewState).LoadViewState(state); }
	}
}
