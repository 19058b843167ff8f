using System;
using System.Collections;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraGridRow { public UltraGridRow() {} public UltraGridRow(bool track) {} }
	public class UltraGridCell { public UltraGridCell() {} public UltraGridCell(object value) {} }
	public class RowsCollection { public RowsCollection() {} public RowsCollection(bool track) {} }
	public class CellsCollection { }
	public class ColumnsCollection { }
	public class BandsCollection { }
	public class SortedColsCollection { }
	public class SelectedRowsCollection { public SelectedRowsCollection() {} public SelectedRowsCollection(UltraGridLayout lo) {} }
	public class SelectedCellsCollection { public SelectedCellsCollection() {} public SelectedCellsCollection(UltraGridLayout lo) {} }
	public class SelectedColsCollection { public SelectedColsCollection() {} public SelectedColsCollection(UltraGridLayout lo) {} }
	public abstract class KeyedObjectCollectionBase { public abstract bool IsReadOnly { get; } }
	public class UltraGridRowsEnumerator { public UltraGridRowsEnumerator(UltraGridBand b) {} public UltraGridRowsEnumerator(UltraGridBand b, RowsEnumMode m) {} }
	public enum RowsEnumMode { AllRows, ChangedRows }
	public class GridItemStyle { public GridItemStyle() {} public GridItemStyle(bool t) {} public GridItemStyle(UltraWebGrid g) {} public GridItemStyle(bool t, UltraWebGrid g) {} }
	public class StateChange { }
	public class StateChanges { }
	public class ChangedCellPair { public ChangedCellPair(UltraGridCell c, object v) {} }
	public class XmlHTTPResponse { }
	public class StyleResolver { public StyleResolver(UltraGridLayout lo) {} }
	public class TemplatedColumn : UltraGridColumn { }
	public class ValueList { public ValueList(bool t) {} }
	public class ValidatorItemsCollection { public ValidatorItemsCollection(bool t) {} }
	public class GroupByBox { }
	public class Strings { }
}
namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraGridRow : System.Web.UI.IStateManager { public bool IsTrackingViewState { get { return false; } } void IStateManager.TrackViewState() {} object IStateManager.SaveViewState() { return null; } void IStateManager.LoadViewState(object s) {} }
	public class InvalidCellsEnumerator { public InvalidCellsEnumerator(UltraWebGrid g) {} }
	internal class RenderDnLvlHTML : GridRendererBase { public RenderDnLvlHTML(UltraGridLayout lo) : base(lo) {} public override void VisitObjects(System.Web.UI.HtmlTextWriter output) {} }
}
namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	using Infragistics.WebUI.CalcEngine;
	internal abstract class UltraWebGridRefBase : RefBase { protected UltraWebGridRefBase(UltraGridLayout lo, object context) {} internal virtual UltraGridBand BandContext { get { return null; } } internal virtual int ParserInstanceVersion { get { return 0; } } }
	internal class GridReference : UltraWebGridRefBase { public GridReference(UltraGridLayout lo) : base(lo, lo) {} public override RefBase BaseParent { get { return null; } } }
	internal class BandReference : UltraWebGridRefBase { public BandReference(UltraGridBand b) : base(b.Layout, b) {} public override RefBase BaseParent { get { return null; } } }
	internal class ColumnReference : UltraWebGridRefBase { public ColumnReference(UltraGridColumn c) : base(null, c) {} public override RefBase BaseParent { get { return null; } } }
	internal class FooterReference : UltraWebGridRefBase { public FooterReference(ColumnFooter c) : base(null, c) {} public override RefBase BaseParent { get { return null; } } }
	internal class FormulaHolder { public FormulaHolder(object owner) {} }
}
