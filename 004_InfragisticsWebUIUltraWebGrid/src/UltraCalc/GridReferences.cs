using System;
using System.Collections;
using System.Globalization;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	/// <summary>
	/// Base of the grid's calc references: each knows the layout (and so the grid) it belongs to
	/// and the object it stands for.
	/// </summary>
	internal abstract class UltraWebGridRefBase : RefBase
	{
		private UltraGridLayout layout;
		private object context;

		protected UltraWebGridRefBase(UltraGridLayout layout, object context)
		{
			this.layout = layout;
			this.context = context;
		}

		internal virtual UltraGridLayout Layout { get { return this.layout; } }

		internal UltraWebGrid Grid { get { return this.Layout == null ? null : this.Layout.Grid; } }

		/// <summary>The band whose columns names are looked up in.</summary>
		internal virtual UltraGridBand BandContext { get { return null; } }

		/// <summary>Changes whenever rows under the reference are added, removed or moved.</summary>
		internal virtual int ParserInstanceVersion { get { return 0; } }

		public override bool Equals(object obj)
		{
			if (obj is RefUnAnchored)
				return obj.Equals(this);
			UltraWebGridRefBase r = obj as UltraWebGridRefBase;
			return r != null && r.GetType() == this.GetType() && object.Equals(r.context, this.context);
		}

		public override int GetHashCode() { return this.context == null ? 0 : this.context.GetHashCode(); }
	}

	/// <summary>The grid as a whole: the root its bands are found under.</summary>
	internal class GridReference : UltraWebGridRefBase
	{
		internal GridReference(UltraGridLayout layout) : base(layout, layout) { }

		public override RefBase BaseParent { get { return null; } }

		public override string ElementName
		{
			get { return this.Grid == null ? "grid" : RefParser.EscapeString(this.Grid.ID == null ? "grid" : this.Grid.ID, false); }
		}

		public override IUltraCalcReference FindItem(string name)
		{
			foreach (UltraGridBand b in this.Layout.Bands)
				if (b.NormalizedCalcReferenceName == name.ToLower(RefUtils.UltraCalcCulture))
					return b.CalcReference;
			return null;
		}

		public override IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
		{
			return this.Layout.Rows.CalcReference.ResolveReference(reference, referenceType);
		}
	}

	/// <summary>A band: its columns and footers are found under it.</summary>
	internal class BandReference : UltraWebGridRefBase
	{
		private UltraGridBand band;

		internal BandReference(UltraGridBand band) : base(band.Layout, band) { this.band = band; }

		internal override UltraGridLayout Layout { get { return this.band.Layout; } }

		/// <summary>Bands hang under their parent band, the first band under the grid.</summary>
		public override RefBase BaseParent
		{
			get
			{
				UltraGridLayout lo = this.band.Layout;
				int i = this.band.Index;
				if (lo == null)
					return null;
				return i > 0 ? (RefBase)lo.Bands[i - 1].CalcReference : lo.CalcReference;
			}
		}

		public override string ElementName { get { return this.band.CalcReferenceName; } }

		public override IUltraCalcReference FindItem(string name)
		{
			UltraGridColumn c = RefUtils.GetColumn(this.band, name, false);
			if (c != null)
				return c.CalcReference;
			UltraGridLayout lo = this.band.Layout;
			UltraGridBand child = lo == null ? null : lo.Bands[this.band.Index + 1];
			if (child != null && child.NormalizedCalcReferenceName == name.ToLower(RefUtils.UltraCalcCulture))
				return child.CalcReference;
			return RefUtils.CreateMissingColumnReference(this.band, name);
		}

		/// <summary>
		/// Footer formulas of a band grouped by columns count per group: once grouped, each
		/// footer's rows are the group's rows, so their values are marked for recalculation.
		/// </summary>
		internal void VerifyGroupLevelFooterFormulas()
		{
			UltraWebGrid grid = this.Grid;
			IUltraCalcManager manager = this.Layout == null ? null : this.Layout.CalcManager;
			if (grid == null || manager == null)
				return;
			foreach (UltraGridColumn c in this.band.Columns)
				if (c.HasFooter && c.Footer.HasCalcReference && c.Footer.FormulaHolder.HasActiveFormula)
					grid.OnCalcReferenceDirtied(this, new UltraCalcReferenceEventArgs(c.Footer.CalcReference));
		}
	}

	/// <summary>A reference with a formula; its values are cached until valueDirtyCounter moves.</summary>
	internal abstract class FormulaRefBase : UltraWebGridRefBase
	{
		internal int valueDirtyCounter;

		protected FormulaRefBase(UltraGridLayout layout, object context) : base(layout, context) { }

		/// <summary>The formula changed: its values are computed again.</summary>
		internal void RegisterFormula(string formula)
		{
			this.valueDirtyCounter++;
		}
	}

	/// <summary>A value a formula computes (a cell, a summary value): it is current while its counter matches the formula's.</summary>
	internal abstract class FormulaTargetRefBase : UltraWebGridRefBase
	{
		internal int verifiedValueDirtyCounter;

		protected FormulaTargetRefBase(UltraGridLayout layout, object context) : base(layout, context) { }

		/// <summary>The reference whose formula computes this value.</summary>
		internal abstract FormulaRefBase ContainingFormulaRef { get; }
	}

	/// <summary>A column: the cells of all its rows.</summary>
	internal class ColumnReference : FormulaRefBase
	{
		private UltraGridColumn column;

		internal ColumnReference(UltraGridColumn column) : base(column.Band == null ? null : column.Band.Layout, column) { this.column = column; }

		internal UltraGridColumn Column { get { return this.column; } }
		internal override UltraGridLayout Layout { get { return this.column.Band == null ? null : this.column.Band.Layout; } }
		public override RefBase BaseParent { get { return this.column.Band == null ? null : this.column.Band.CalcReference; } }
		public override string ElementName { get { return RefParser.EscapeString(this.column.Key == null ? this.column.Index.ToString() : this.column.Key, false); } }
	}

	/// <summary>A column footer: its summary over the rows of a band.</summary>
	internal class FooterReference : FormulaRefBase
	{
		private ColumnFooter footer;

		internal FooterReference(ColumnFooter footer) : base(null, footer) { this.footer = footer; }

		internal ColumnFooter Footer { get { return this.footer; } }
		internal override UltraGridLayout Layout { get { return this.footer.Band == null ? null : this.footer.Band.Layout; } }
		public override RefBase BaseParent { get { return this.footer.Band == null ? null : this.footer.Band.CalcReference; } }
		public override string ElementName { get { return "summary(" + (this.footer.Column == null ? "" : this.footer.Column.Key) + ")"; } }
	}

	/// <summary>The footer of one group of rows (rows grouped by GroupByColumn).</summary>
	internal class GroupLevelFooterReference : FooterReference
	{
		private GroupLevelReference parent;

		internal GroupLevelFooterReference(ColumnFooter footer, GroupLevelReference parent) : base(footer) { this.parent = parent; }

		internal GroupLevelReference ParentReference { get { return this.parent; } }
	}

	/// <summary>The grouping level of a band by one column.</summary>
	internal class GroupLevelReference : UltraWebGridRefBase
	{
		private UltraGridColumn groupByColumn;

		internal GroupLevelReference(UltraGridColumn groupByColumn) : base(groupByColumn.Band == null ? null : groupByColumn.Band.Layout, groupByColumn) { this.groupByColumn = groupByColumn; }

		internal UltraGridColumn GroupByColumn { get { return this.groupByColumn; } }
		public override RefBase BaseParent { get { return this.groupByColumn.Band == null ? null : this.groupByColumn.Band.CalcReference; } }
		public override string ElementName { get { return this.groupByColumn.Key; } }
	}

	/// <summary>Base of the references to one row.</summary>
	internal abstract class RowReferenceBase : UltraWebGridRefBase
	{
		private UltraGridRow row;

		protected RowReferenceBase(UltraGridRow row) : base(null, row) { this.row = row; }

		internal UltraGridRow Row { get { return this.row; } }
		internal override UltraGridLayout Layout { get { return this.row.Band == null ? null : this.row.Band.Layout; } }

		/// <summary>Rows hang under the rows collection they sit in.</summary>
		public override RefBase BaseParent { get { return this.row.ParentCollection == null ? null : this.row.ParentCollection.CalcReference; } }
		public override string ElementName { get { return this.row.Band == null ? "" : this.row.Band.CalcReferenceName + "(" + this.row.Index + ")"; } }

		public override IUltraCalcReference FindItem(string name)
		{
			UltraGridColumn c = this.row.Band == null ? null : RefUtils.GetColumn(this.row.Band, name, false);
			if (c != null)
				return RefUtils.GetCellReference(this.row, c);
			if (this.row.HasChildRows)
				return this.row.Rows.CalcReference.FindItem(name);
			return this.row.Band == null ? null : RefUtils.CreateMissingColumnReference(this.row.Band, name);
		}
	}

	internal class RowReference : RowReferenceBase
	{
		internal RowReference(UltraGridRow row) : base(row) { }
	}

	/// <summary>One cell: the value its column's formula computes for its row.</summary>
	internal class CellReference : FormulaTargetRefBase
	{
		private UltraGridCell cell;
		private string error;

		internal CellReference(UltraGridCell cell) : base(null, cell) { this.cell = cell; }

		internal override UltraGridLayout Layout { get { return this.cell.Band == null ? null : this.cell.Band.Layout; } }
		public override RefBase BaseParent { get { return this.cell.Row == null ? null : this.cell.Row.CalcReference; } }
		public override string ElementName { get { return this.cell.Column == null ? "" : this.cell.Column.CalcReference.ElementName; } }

		internal override FormulaRefBase ContainingFormulaRef { get { return this.cell.Column == null ? null : this.cell.Column.CalcReference; } }

		/// <summary>The error the formula gave for this cell, or null.</summary>
		internal string Error { get { return this.error; } set { this.error = value; } }
		internal bool HasError { get { return this.error != null; } }
	}

	/// <summary>The value of a column's summary over one rows collection.</summary>
	internal class FooterValueReference : FormulaTargetRefBase
	{
		private RowsCollection rows;
		private ColumnFooter footer;

		internal FooterValueReference(RowsCollection rows, ColumnFooter footer) : base(null, new Pair(rows, footer))
		{
			this.rows = rows;
			this.footer = footer;
		}

		internal override UltraGridLayout Layout { get { return this.footer.Band == null ? null : this.footer.Band.Layout; } }
		public override RefBase BaseParent { get { return this.rows.CalcReference; } }
		public override string ElementName { get { return this.footer.CalcReference.ElementName; } }
		internal override FormulaRefBase ContainingFormulaRef { get { return this.footer.CalcReference; } }

		private class Pair
		{
			private object a, b;
			internal Pair(object a, object b) { this.a = a; this.b = b; }
			public override bool Equals(object o) { Pair p = o as Pair; return p != null && p.a == this.a && p.b == this.b; }
			public override int GetHashCode() { return (this.a == null ? 0 : this.a.GetHashCode()) ^ (this.b == null ? 0 : this.b.GetHashCode()); }
		}
	}

	/// <summary>A column (or footer) seen from a rows collection: the cells of those rows only.</summary>
	internal class NestedReference : UltraWebGridRefBase
	{
		private RowsCollection rows;
		private UltraWebGridRefBase target;

		internal NestedReference(RowsCollection rows, UltraWebGridRefBase target) : base(null, target)
		{
			this.rows = rows;
			this.target = target;
		}

		internal override UltraGridLayout Layout { get { return this.target.Layout; } }
		public override RefBase BaseParent { get { return this.rows.CalcReference; } }
		public override string ElementName { get { return this.target.ElementName; } }

		public override bool Equals(object obj)
		{
			NestedReference n = obj as NestedReference;
			return n != null && n.rows == this.rows && n.target.Equals(this.target);
		}

		public override int GetHashCode() { return this.rows.GetHashCode() ^ this.target.GetHashCode(); }
	}

	/// <summary>A range of rows of a column, such as price(0)..price(3), resolved against a rows collection.</summary>
	internal class RangeReference : UltraWebGridRefBase
	{
		private ColumnReference column;
		private int from, to;

		internal RangeReference(ColumnReference column, int from, int to) : base(column.Layout, column)
		{
			this.column = column;
			this.from = from;
			this.to = to;
		}

		public override RefBase BaseParent { get { return this.column.BaseParent; } }
		public override string ElementName { get { return this.column.ElementName + "(" + this.from + ").." + this.column.ElementName + "(" + this.to + ")"; } }

		/// <summary>The cells of the range in <paramref name="rows"/> (the row context is not needed for absolute ranges).</summary>
		internal IUltraCalcReference GetResolvedRangeReference(RowsCollection rows, UltraGridRow rowContext)
		{
			if (rows[this.from] == null || rows[this.to] == null)
				return new UltraCalcReferenceError(this.ElementName, SR.GetString("LE_Calc_InvalidReference", this.ElementName));
			return new NestedReference(rows, this);
		}
	}

	/// <summary>Builds the references formulas name: rows, cells, nested columns and footers.</summary>
	internal static class RefUtils
	{
		/// <summary>Culture reference names are compared in.</summary>
		internal static readonly CultureInfo UltraCalcCulture = CultureInfo.InvariantCulture;

		/// <summary>The band's column whose key (or, with <paramref name="byIndexToo"/>, index) is <paramref name="name"/>.</summary>
		internal static UltraGridColumn GetColumn(UltraGridBand band, string name, bool byIndexToo)
		{
			if (band == null || name == null)
				return null;
			string n = name.ToLower(UltraCalcCulture);
			foreach (UltraGridColumn c in band.Columns)
				if (c.Key != null && RefParser.EscapeString(c.Key, false).ToLower(UltraCalcCulture) == n)
					return c;
			int i;
			return byIndexToo && int.TryParse(name, out i) ? band.Columns[i] : null;
		}

		internal static IUltraCalcReference CreateMissingColumnReference(UltraGridBand band, string name)
		{
			return new UltraCalcReferenceError(name, SR.GetString("LE_Calc_InvalidReference", name));
		}

		internal static IUltraCalcReference GetNestedBandReference(RowsCollection rows, UltraGridBand band)
		{
			return new NestedReference(rows, band.CalcReference);
		}

		internal static IUltraCalcReference GetNestedColumnReference(RowsCollection rows, UltraGridColumn column)
		{
			return new NestedReference(rows, column.CalcReference);
		}

		internal static IUltraCalcReference GetNestedColumnReference(RowsCollection rows, UltraGridColumn column, RefTuple tuple)
		{
			return GetNestedColumnReference(rows, column);
		}

		internal static IUltraCalcReference GetNestedFooterReference(RowsCollection rows, FooterReference footer)
		{
			return new NestedReference(rows, footer);
		}

		internal static IUltraCalcReference GetFooterValueReference(RowsCollection rows, ColumnFooter footer)
		{
			return new FooterValueReference(rows, footer);
		}

		internal static IUltraCalcReference GetCellReference(UltraGridRow row, UltraGridColumn column)
		{
			UltraGridCell c = row.Cells[column.Index];
			return c == null ? (IUltraCalcReference)new UltraCalcReferenceError(column.Key, SR.GetString("LE_Calc_InvalidReference", column.Key)) : c.CalcReference;
		}

		internal static IUltraCalcReference GetRowReference(UltraGridRow row)
		{
			return row == null ? (IUltraCalcReference)new UltraCalcReferenceError("(null)", SR.GetString("LE_Calc_InvalidReference", "(null)")) : row.CalcReference;
		}

		/// <summary>The row at <paramref name="index"/> of the collection, or an error naming <paramref name="name"/>.</summary>
		internal static IUltraCalcReference GetRowReference(RowsCollection rows, int index, string name)
		{
			UltraGridRow r = rows[index];
			if (r == null)
			{
				string n = (name == null ? "" : name) + "(" + index + ")";
				return new UltraCalcReferenceError(n, SR.GetString("LE_Calc_InvalidReference", n));
			}
			return r.CalcReference;
		}

		/// <summary>The row <paramref name="offset"/> rows away from <paramref name="row"/>.</summary>
		internal static IUltraCalcReference GetRowRelativeReference(UltraGridRow row, int offset, string name)
		{
			return GetRowReference(row.ParentCollection, row.Index + offset, name);
		}

		/// <summary>The row of <paramref name="band"/> whose data key reads as <paramref name="id"/>.</summary>
		internal static IUltraCalcReference FindRowReference(RowsCollection rows, UltraGridBand band, string id, string name)
		{
			UltraGridRow r = rows.FromDataKey(new string[] { id });
			return r == null ? new UltraCalcReferenceError(id, SR.GetString("LE_Calc_InvalidReference", id)) : (IUltraCalcReference)r.CalcReference;
		}

		/// <summary>The group-by row among <paramref name="rows"/> whose value reads as <paramref name="value"/>.</summary>
		internal static UltraGridRow FindGroupByRow(RowsCollection rows, string value)
		{
			foreach (UltraGridRow r in rows)
			{
				GroupByRow g = r as GroupByRow;
				if (g != null && (g.Value == null ? value == null || value.Length == 0 : string.Compare(g.Value.ToString(), value, true, UltraCalcCulture) == 0))
					return g;
			}
			return null;
		}
	}

	/// <summary>
	/// The formula of a column or footer. Setting it hands it to the owner's calc reference; the
	/// formula is active while the owner's layout has a calc manager.
	/// </summary>
	internal class FormulaHolder
	{
		private IFormulaProvider owner;
		private string formula;

		internal FormulaHolder(IFormulaProvider owner) { this.owner = owner; }

		internal string Formula
		{
			get { return this.formula; }
			set { this.formula = value; }
		}

		internal bool HasActiveFormula
		{
			get { return this.formula != null && this.formula.Length > 0 && this.owner.CalcManager != null; }
		}

		/// <summary>The owner's name as formulas write it: escaped and lower case.</summary>
		internal string NormalizedCalcReferenceName
		{
			get
			{
				IUltraCalcReference r = this.owner.Reference;
				return r == null ? null : r.ElementName.ToLower(RefUtils.UltraCalcCulture);
			}
		}

		/// <summary>Moves the owner's reference from the previous calc manager to the current one.</summary>
		internal void ReAddReferenceToCalcNetwork(IUltraCalcManager oldCalcManager)
		{
			IUltraCalcReference r = this.owner.Reference;
			if (r == null)
				return;
			if (oldCalcManager != null)
				oldCalcManager.RemoveReference(r);
			if (this.HasActiveFormula)
			{
				FormulaRefBase f = r as FormulaRefBase;
				if (f != null)
					f.RegisterFormula(this.formula);
				this.owner.CalcManager.AddReference(r);
			}
		}
	}
}
