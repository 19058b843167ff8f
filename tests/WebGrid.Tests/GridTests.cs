using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Xunit;

namespace WebGrid.Tests
{
	public class GridTests
	{
		// A layout with two bands: "Items" (Name, Price) and its child band "Parts" (Part).
		private static UltraGridLayout Layout()
		{
			UltraGridLayout lo = new UltraGridLayout();
			UltraGridBand items = new UltraGridBand();
			lo.Bands.Add(items);
			items.Columns.Add("Name", "Name");
			items.Columns.Add("Price", "Price");
			UltraGridBand parts = new UltraGridBand();
			lo.Bands.Add(parts);
			parts.Columns.Add("Part", "Part");
			lo.Rows.Band = items;
			return lo;
		}

		private static UltraGridRow Row(RowsCollection rows, params object[] values)
		{
			UltraGridRow r = new UltraGridRow(values);
			rows.Add(r, true, false);
			return r;
		}

		// A grid made without its constructor (and so without the licence check), for searches and state.
		private static UltraWebGrid BareGrid()
		{
			return (UltraWebGrid)FormatterServices.GetUninitializedObject(typeof(UltraWebGrid));
		}

		// Runs a search with a time limit, so a search that never ends fails the test.
		private static string Text(Func<UltraGridCell> search)
		{
			Task<UltraGridCell> t = Task.Run(search);
			Assert.True(t.Wait(5000), "search did not end");
			return t.Result == null ? null : t.Result.Text;
		}

		[Fact]
		public void GridConstructorRefusesWithoutLicence()
		{
			Assert.Throws<LicenseException>(() => new UltraWebGrid());
		}

		[Fact]
		public void CellsKnowTheirColumnAndShowTheirValueUntilTextIsSet()
		{
			UltraGridLayout lo = Layout();
			UltraGridRow r = Row(lo.Rows, "Bike", 120m);
			UltraGridCell price = r.Cells[1];
			Assert.Same(lo.Bands[0].Columns["Price"], price.Column);
			Assert.Equal("120", price.Text);
			price.Text = "$120.00";
			Assert.Equal("$120.00", price.Text);
			price.Value = 99m;
			Assert.Equal("99", price.Text);
			Assert.Null(r.Cells[5]);
			Assert.Equal(DataChanged.Unchanged, r.DataChanged);
		}

		[Fact]
		public void RowsAddedWhileTrackingKeepStateAndAreRecorded()
		{
			RowsCollection rows = new RowsCollection(true);
			UltraGridRow bound = new UltraGridRow();
			rows.Add(bound, true, false);
			UltraGridRow shown = new UltraGridRow();
			rows.Add(shown, false, false);
			rows.Add(new UltraGridRow());
			Assert.True(bound.IsTrackingViewState);
			Assert.False(shown.IsTrackingViewState);
			Assert.Equal(1, rows.changes.Count);
			Assert.Equal(UltraWebGrid.UltraGridTrackedOperations.ADD, UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet((ulong)rows.changes[0]));
			Assert.Equal(2u, UltraWebGrid.GetIndexFromCollectionChangeTriplet((ulong)rows.changes[0]));
		}

		[Fact]
		public void ChildRowsBelongToTheNextBandAndAreFoundByPath()
		{
			UltraGridLayout lo = Layout();
			Row(lo.Rows, "Bike", 1m);
			UltraGridRow car = Row(lo.Rows, "Car", 2m);
			UltraGridRow wheel = Row(car.Rows, "Wheel");
			Assert.Same(lo.Bands[1], car.Rows.Band);
			Assert.Same(car, wheel.ParentRow);
			Assert.True(car.HasChildRows);
			Assert.Equal("1_0", wheel.GetRowLevel());
			Assert.Equal("_1_0", wheel.GetRowLevel(true));
			Assert.Same(wheel, lo.Rows.GetRowFromPath("1_0"));
			Assert.Null(lo.Rows.GetRowFromPath("1_3"));
			Assert.Same(lo.Rows[0], car.PrevRow);
			Assert.Null(car.NextRow);
		}

		[Fact]
		public void ColumnsAreFoundByKeyAndLoseTheirIndexWhenRemoved()
		{
			UltraGridLayout lo = Layout();
			ColumnsCollection cols = lo.Bands[0].Columns;
			Assert.Null(cols.FromKey("PRICE"));
			cols.CaseSensitive = false;
			UltraGridColumn price = cols.FromKey("PRICE");
			Assert.Equal(1, price.Index);
			Assert.Same(lo.Bands[0], price.Band);
			cols.Remove(cols[0]);
			Assert.Equal(0, price.Index);
			Assert.Null(cols.FromKey("Name"));
			Assert.Same(lo, lo.Bands[1].Layout);

			((IStateManager)cols).TrackViewState();
			cols.Add("Qty", "Qty");
			ColumnsCollection back = new ColumnsCollection();
			((IStateManager)back).LoadViewState(((IStateManager)cols).SaveViewState());
			Assert.Equal(2, back.Count);
			Assert.Equal(1, back[1].Index);
		}

		[Fact]
		public void ColumnDecodesOnlyEncodedContentAndSavesItsFormulaErrorStyle()
		{
			UltraGridColumn col = new UltraGridColumn();
			Assert.Equal("a&amp;b", col.ConvertFromBrowserFriendly("a&amp;b"));
			col.HTMLEncodeContent = true;
			Assert.Equal("<b>a&b</b>", col.ConvertFromBrowserFriendly(col.ConvertToBrowserFriendly("<b>a&b</b>")));

			((IStateManager)col).TrackViewState();
			col.FormulaErrorStyle.CssClass = "err";
			UltraGridColumn back = new UltraGridColumn();
			((IStateManager)back).LoadViewState(((IStateManager)col).SaveViewState());
			Assert.Equal("err", back.FormulaErrorStyle.CssClass);
		}

		[Fact]
		public void ResetFormulaClearsTheStoredAndThePendingFormula()
		{
			ColumnFooter footer = new ColumnFooter();
			footer.Formula = "sum([Price])";
			footer.OnInit();
			Assert.Equal("sum([Price])", footer.Formula);
			footer.ResetFormula();
			Assert.Null(footer.Formula);
			footer.OnInit();
			Assert.Null(footer.Formula);
		}

		[Fact]
		public void RowsSortBySortedColumnsAndIndicator()
		{
			UltraGridLayout lo = Layout();
			Row(lo.Rows, "B", 2m);
			Row(lo.Rows, "C", null);
			Row(lo.Rows, "A", 3m);
			UltraGridColumn price = lo.Bands[0].Columns["Price"];
			lo.Bands[0].SortedColumns.Add(price);
			lo.Rows.Sort(false);
			Assert.Equal("C B A", lo.Rows[0].Cells[0].Text + " " + lo.Rows[1].Cells[0].Text + " " + lo.Rows[2].Cells[0].Text);
			price.SortIndicator = SortIndicator.Descending;
			lo.Rows.Sort(false);
			Assert.Equal("A B C", lo.Rows[0].Cells[0].Text + " " + lo.Rows[1].Cells[0].Text + " " + lo.Rows[2].Cells[0].Text);
		}

		[Fact]
		public void RowsComeBackFromViewState()
		{
			RowsCollection rows = new RowsCollection(true);
			UltraGridRow r = new UltraGridRow(new object[] { "Bike", 5 });
			rows.Add(r, true, true);
			r.Expanded = true;
			r.Cells[0].Text = "Bicycle";
			r.DataKey = 42;
			object state = ((IStateManager)rows).SaveViewState();

			RowsCollection back = new RowsCollection(true);
			((IStateManager)back).LoadViewState(state);
			Assert.Equal(1, back.Count);
			Assert.True(back[0].Expanded);
			Assert.Equal("Bicycle", back[0].Cells[0].Text);
			Assert.Equal(5, back[0].Cells[1].Value);
			Assert.Equal(42, back[0].DataKey);
		}

		[Fact]
		public void FindNextStartsAgainWhenTheRowOfTheLastHitIsGone()
		{
			UltraGridLayout lo = Layout();
			lo.Grid = BareGrid();
			UltraGridBand parts = lo.Bands[1];
			UltraGridColumn part = parts.Columns["Part"];
			UltraGridRow[] owners = new UltraGridRow[5];
			for (int i = 0; i < owners.Length; i++)
			{
				owners[i] = Row(lo.Rows, "Item" + i, 1m);
				owners[i].Rows.Band = parts;
				Row(owners[i].Rows, "Wheel " + i);
			}

			Assert.Equal("Wheel 0", parts.Find("wheel", false, false).Text);
			lo.Rows.Remove(owners[0]);
			Assert.Equal("Wheel 1", Text(() => parts.FindNext()));
			lo.Rows.Remove(owners[1]);
			Assert.Equal("Wheel 2", Text(() => part.FindNext()));

			Assert.Equal("Wheel 4", parts.Find("wheel", true, false).Text);
			lo.Rows.Remove(owners[4]);
			Assert.Equal("Wheel 3", Text(() => parts.FindNext()));
			lo.Rows.Remove(owners[3]);
			Assert.Equal("Wheel 2", Text(() => part.FindNext()));
		}

		[Fact]
		public void LayoutStateKeepsTheActiveRowWhenItsStateBagWasNeverUsed()
		{
			UltraGridLayout lo = Layout();
			lo.Grid = BareGrid();
			((IStateManager)lo).TrackViewState();
			Row(lo.Rows, "Bike", 1m);
			lo.ActiveRow = Row(lo.Rows, "Car", 2m);
			object state = ((IStateManager)lo).SaveViewState();

			UltraGridLayout back = new UltraGridLayout();
			((IStateManager)back).LoadViewState(state);
			back.RestoreActiveRow();
			Assert.Equal("Car", back.ActiveRow.Cells[0].Text);
		}

		[Fact]
		public void RowsAreFoundByDataKey()
		{
			UltraGridLayout lo = Layout();
			Row(lo.Rows, "Bike", 1m).DataKey = new object[] { 7, "x" };
			UltraGridRow car = Row(lo.Rows, "Car", 2m);
			car.DataKey = new object[] { 8, "y" };
			Assert.Same(car, lo.Rows.FromDataKey(new string[] { "8", "y" }));
			Assert.Null(lo.Rows.FromDataKey(new string[] { "8" }));
		}

		[Fact]
		public void PostedClientStateBecomesStateChangesForTheCells()
		{
			string posted = "<igtbl:UltraWebGrid><igtbl:StateChange Type=\"ChangedCells\" Level=\"1_0\" Value=\"12\" />"
				+ "<igtbl:StateChange Type=\"ExpandedRows\" Level=\"1\" Value=\"true\" FireEvent=\"false\" />"
				+ "<ChangedCells><c level=\"1_1\" value=\"12\" /></ChangedCells></igtbl:UltraWebGrid>";
			StateChanges changes = new StateChanges();
			System.Xml.XmlDocument doc = UltraWebGrid.LoadClientState(posted, changes);
			Assert.Equal(2, changes.Count);
			Assert.Equal("ChangedCells", changes[0].Type);
			Assert.Equal("12", changes[0].Value);
			Assert.False(changes[1].FireEvent);
			Assert.Equal("ChangedCells", doc.ChildNodes[0].ChildNodes[2].Name);

			UltraGridLayout lo = Layout();
			Row(lo.Rows, "Bike", 1m);
			Row(lo.Rows, "Car", 2m);
			string[] level = changes[0].Level.Split('_');
			UltraGridCell cell = lo.Rows.GetRowFromPath(level[0]).Cells[int.Parse(level[1])];
			ChangedCellPair pair = new ChangedCellPair(cell, changes[0].Value);
			Assert.Equal("Car", pair.Cell.Row.Cells[0].Text);
			Assert.Same(lo.Bands[0].Columns["Name"], pair.Cell.Column);
		}

		[Fact]
		public void StyleResolutionPrefersCellThenBandAlternateThenLayout()
		{
			UltraGridLayout lo = Layout();
			Row(lo.Rows, "A", 1m);
			UltraGridRow second = Row(lo.Rows, "B", 2m);
			StyleResolver resolver = new StyleResolver(lo);
			lo.RowStyleDefault.CssClass = "layoutRow";
			lo.Bands[0].RowAlternateStyle.CssClass = "alt";
			Assert.Equal("layoutRow", resolver.Resolve(lo.Rows[0].Cells[0]).CssClass);
			Assert.Equal("alt", resolver.Resolve(second.Cells[0]).CssClass);
			second.Cells[0].Style.CssClass = "own";
			Assert.Equal("own", resolver.Resolve(second.Cells[0]).CssClass);
		}

		[Fact]
		public void GridItemStyleReportsChangesSinceBackupAndMergesWrap()
		{
			GridItemStyle s = new GridItemStyle();
			s.CreateBackup();
			Assert.False(s.HasChanges);
			s.Wrap = false;
			Assert.True(s.HasChanges);
			s.Rollback();
			Assert.True(s.Wrap);

			GridItemStyle merged = new GridItemStyle();
			GridItemStyle source = new GridItemStyle();
			source.Wrap = false;
			source.CssClass = "x";
			merged.MergeWith(source);
			Assert.False(merged.Wrap);
			Assert.Equal("x", merged.CssClass);
		}

		[Fact]
		public void DownLevelRendererWritesVisibleColumnsTextsAndLinks()
		{
			UltraGridLayout lo = Layout();
			lo.Bands[0].Columns["Price"].Hidden = true;
			UltraGridRow r = Row(lo.Rows, "<Bike>", 1m);
			r.Cells[0].TargetURL = "item.aspx?id=1";
			System.IO.StringWriter sw = new System.IO.StringWriter();
			new RenderDnLvlHTML(lo).Render(new HtmlTextWriter(sw));
			string html = sw.ToString();
			Assert.Contains("<th>Name</th>", html);
			Assert.DoesNotContain("Price", html);
			Assert.Contains("<a href=\"item.aspx?id=1\">&lt;Bike&gt;</a>", html);
		}

		[Fact]
		public void LayoutXmlRoundTripsColumnsAndRows()
		{
			UltraGridLayout lo = Layout();
			lo.Bands[0].Columns[1].Hidden = true;
			UltraGridRow car = Row(lo.Rows, "Car", 2m);
			Row(car.Rows, "Wheel");
			string xml = lo.SaveLayout(false, false, true, true);

			UltraGridLayout back = new UltraGridLayout();
			back.LoadLayout(xml, false, false, true, true);
			Assert.Equal(2, back.Bands.Count);
			Assert.True(back.Bands[0].Columns["Price"].Hidden);
			Assert.Equal("Car", back.Rows[0].Cells[0].Text);
			Assert.Equal("Wheel", back.Rows[0].Rows[0].Cells[0].Text);
		}

		// What the renderer writes while render runs.
		private static string Render(GridRendererBase r, Action render)
		{
			System.IO.StringWriter sw = new System.IO.StringWriter();
			r.o = new HtmlTextWriter(sw);
			render();
			return sw.ToString();
		}

		[Fact]
		public void DhtmlRendererClosesItsCellsAndRowsAndFormatsTheHeaderTooltipOnce()
		{
			UltraGridLayout lo = Layout();
			Row(lo.Rows, "Bike", 1m);
			UltraWebGrid grid = BareGrid();
			grid.mRendererConsumer = new RendererConsumerBase();
			grid.DisplayLayout = lo;
			lo.Pager.AllowPaging = true;
			RenderDHTMLGrid r = new RenderDHTMLGrid(lo);
			string html = Render(r, () => { typeof(RenderDHTMLGrid).GetMethod("PreBuildAll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(r, null); r.RenderTableFrame(); });
			Assert.Contains("Bike</td>", html);
			Assert.Matches("<td id='_l0'[^>]*><img [^>]*/>\\s*</td>", html);
			Assert.Matches("</div>\\s*</td></tr>\\s*<tr", html);
			Assert.Matches("_pager\"[^<]*</td></tr>", html);

			lo.Section508Compliant = true;
			UltraGridColumn name = lo.Bands[0].Columns["Name"];
			name.Header.Caption = "Size {cm}";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			r.RenderColumnHeaderPreArea(sb, name);
			Assert.Contains("title=\"Column 1: Size {cm}\"", sb.ToString());
		}

		[Fact]
		public void XmlRendererClosesHeaderTextAndWritesGroupByHeightAndColumnIds()
		{
			UltraGridLayout lo = Layout();
			lo.Grid = BareGrid();
			lo.Name = "G";
			RenderXmlGrid r = new RenderXmlGrid(lo);
			BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
			string header = Render(r, () => typeof(RenderXmlGrid).GetMethod("WriteColumnHeaderContent", any).Invoke(r, new object[] { r.o, lo.Bands[0].Columns[0] }));
			Assert.Contains("Name]]></Ct>", header);

			lo.GroupByBox.Style.Height = System.Web.UI.WebControls.Unit.Pixel(30);
			string box = Render(r, () => typeof(RenderXmlGrid).GetMethod("WriteGroupByBox", any).Invoke(r, new object[] { r.o, lo }));
			Assert.StartsWith("<GroupByBox height='30px'", box);

			GroupByRow group = new GroupByRow();
			group.Column = lo.Bands[0].Columns[1];
			lo.Rows.Add(group, true, false);
			string row = Render(r, () => typeof(RenderXmlGrid).GetMethod("WriteGroupByRow", any).Invoke(r, new object[] { r.o, group, 0 }));
			Assert.Contains("ref=\"G_c_0_1\"", row);
		}

		[Fact]
		public void FooterMinAndAverageSkipCellsWithoutANumber()
		{
			UltraGridLayout lo = Layout();
			UltraGridColumn qty = lo.Bands[0].Columns["Price"];
			qty.DataType = "System.Int32";
			Row(lo.Rows, "A", 4);
			Row(lo.Rows, "B", null);
			Row(lo.Rows, "C", "many");
			Row(lo.Rows, "D", 8);
			Assert.Equal("4", RenderDHTMLGrid.ColumnFooterSummary(lo.Rows, qty, SummaryInfo.Min));
			Assert.Equal("6", RenderDHTMLGrid.ColumnFooterSummary(lo.Rows, qty, SummaryInfo.Avg));
		}

		[Fact]
		public void PagerCopiesLeftAlignmentAndRendersARepeatedPageLink()
		{
			Pager left = new Pager();
			left.Alignment = PagerAlignment.Left;
			Assert.Equal(PagerAlignment.Left, new Pager().CopyFromSerializable(left).Alignment);

			UltraGridLayout lo = Layout();
			Pager pager = lo.Pager;
			pager.PageCount = 3;
			pager.Pattern = "[page:2:Two] | [page:2:Two]";
			string labels = pager.RenderPagerLabels(new RenderDHTMLGrid(lo));
			Assert.Equal(2, labels.Split(new string[] { ">Two</a>" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void FormulaBandNamesResolveOnlyToChildBands()
		{
			UltraGridLayout lo = Layout();
			lo.Bands[0].Key = "Items";
			lo.Bands[1].Key = "Parts";
			RowsCollectionReference rows = new RowsCollectionReference(lo.Rows);
			Assert.IsType<NestedReference>(rows.FindItem("parts"));
			Assert.IsNotType<NestedReference>(rows.FindItem("items"));
		}
	}
}
