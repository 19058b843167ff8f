using System;
using System.Text;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the grid's renderers: holds the layout and the output writer, the writer helpers the
	/// renderers, headers and the pager call, and the rendering steps the concrete renderers override.
	/// </summary>
	internal abstract class GridRendererBase
	{
		internal UltraGridLayout lo;
		internal HtmlTextWriter o;

		protected GridRendererBase(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		/// <summary>Writes the grid to the output: the steps run in VisitObjects.</summary>
		internal void Render(HtmlTextWriter output)
		{
			this.o = output;
			this.PreBuildAll();
			this.VisitObjects(output);
		}

		protected virtual void PreBuildAll() { }

		internal virtual GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column) { return null; }
		internal virtual GridItemStyle ResolveRowLabelStyle(UltraGridRow row) { return null; }
		internal virtual GridItemStyle ResolveStyle(object obj) { return null; }
		internal virtual string RenderBandsArray() { return null; }
		internal virtual string RenderCellButton(UltraGridCell cell) { return null; }
		internal virtual string RenderCellCheckbox(UltraGridCell cell, bool cellValue) { return null; }
		internal virtual string RenderClientSideEventsArray() { return null; }
		internal virtual string RenderColumnArray(int bandNo) { return null; }
		internal virtual string RenderColumnsArrays() { return null; }
		internal virtual string RenderGridAddnlPropertiesArray() { return null; }
		internal virtual string RenderGridPropertiesArray() { return null; }
		internal virtual string ResolveColumnFooterStyleString(UltraGridColumn column) { return null; }
		internal virtual string ResolveRowLabelStyleString(UltraGridRow row) { return null; }
		internal virtual string ResolveStyleString(object obj) { return null; }
		internal virtual void RenderAddNewBox() { }
		internal virtual void RenderAddNewBoxItemBand(UltraGridBand band, string stStr) { }
		internal virtual void RenderAddNewBoxItemBandStyleClass() { }
		internal virtual void RenderAddNewRowStationary(AddNewRowView view) { }
		internal virtual void RenderCSSClass(GridItemStyle style, String name) { }
		internal virtual void RenderCSSClasses() { }
		internal virtual void RenderCell(UltraGridRow row, UltraGridColumn column) { }
		internal virtual void RenderCellPreArea(UltraGridRow row, UltraGridColumn column) { }
		internal virtual void RenderCellText(UltraGridCell cell) { }
		internal virtual void RenderColumnFooter(RowsCollection rows, UltraGridColumn column) { }
		internal virtual void RenderColumnFooter(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterPreArea(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnFooterStyleClass(UltraGridColumn column) { }
		internal virtual void RenderColumnHeader(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeader(UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderBeforeText(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderBeforeText(UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderPreArea(StringBuilder res, UltraGridColumn column) { }
		internal virtual void RenderColumnHeaderPreArea(UltraGridColumn column) { }
		internal virtual void RenderColumnNonSelFooterBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderColumnNonSelFooterStyleClass() { }
		internal virtual void RenderColumnNonSelFooterStyleClass(StringBuilder res) { }
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderColumnNonSelHeaderStyleClass() { }
		internal virtual void RenderColumnNonSelHeaderStyleClass(StringBuilder res) { }
		internal virtual void RenderColumnsFooters(RowsCollection rows) { }
		internal virtual void RenderColumnsFooters(StringBuilder res, UltraGridBand band, string indent) { }
		internal virtual void RenderColumnsHeaders(RowsCollection rows) { }
		internal virtual void RenderColumnsHeaders(StringBuilder res, UltraGridBand band, string indent) { }
		internal virtual void RenderFooterStationary() { }
		internal virtual void RenderGroupByBox() { }
		internal virtual void RenderGroupByBoxBandLabelStyleClass() { }
		internal virtual void RenderGroupByBoxItemBand(UltraGridBand band) { }
		internal virtual void RenderGroupByBoxItemColumn(UltraGridBand band, UltraGridColumn column) { }
		internal virtual void RenderGroupByBoxItemColumnStyleClass() { }
		internal virtual void RenderGroupByRowStyleClass(UltraGridRow row) { }
		internal virtual void RenderHeaderStationary() { }
		internal virtual void RenderHeadingArea() { }
		internal virtual void RenderHiddenRow(UltraGridRow row) { }
		internal virtual void RenderPostJavaScript() { }
		internal virtual void RenderRowData(UltraGridRow row) { }
		internal virtual void RenderRowEditTemplates() { }
		internal virtual void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band) { }
		internal virtual void RenderRowExpAreaBandStyleClass(UltraGridBand band) { }
		internal virtual void RenderRowExpAreaStyleClass() { }
		internal virtual void RenderRowExpAreaStyleClass(StringBuilder res) { }
		internal virtual void RenderRowGroupBy(GroupByRow row, int width) { }
		internal virtual void RenderRowLabel(UltraGridRow row) { }
		internal virtual void RenderRowLabelStyleClass(UltraGridRow row) { }
		internal virtual void RenderRowPreArea(UltraGridRow row) { }
		internal virtual void RenderStatusLineArea() { }
		internal virtual void RenderTable(RowsCollection rows) { }
		internal virtual void RenderTableData(RowsCollection rows) { }
		internal virtual void RenderTableDiv() { }
		internal virtual void RenderTableEvent() { }
		internal virtual void RenderTableFrame() { }
		internal virtual void RenderTableFrameStyle() { }
		public virtual string RenderGeneralJavaScript(Page page) { return null; }
		public virtual void RenderSpecificJavaScript() { }
		public abstract void VisitObjects(HtmlTextWriter output);
	}
}
