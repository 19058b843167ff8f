using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;
using static QuoteAdvantage.Tests.WebHost;

namespace QuoteAdvantage.Tests
{
	/// <summary>CustomizeQuote. Under the host it stops where the tree's constructor refuses without a
	/// licence. The other tests start behind that check: the page class (it needs no licence; its
	/// tree and grids stay absent), set up as Page_Load does, its handlers called with rows and cells
	/// of the grid's data model, Engine on the CRM stand-in.</summary>
	[Collection("web")]
	public class CustomizeQuoteTests
	{
		/// <summary>
		/// The page's fields and the grid types' constructors are non-public.
		/// </summary>
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		readonly WebHost web;
		readonly Engine eng;
		readonly Quote quote;
		/// <summary>
		/// Built directly, so no request pipeline, Page_Load or licensed controls ever run.
		/// </summary>
		readonly CustomizeQuote page = new CustomizeQuote();
		readonly TextBox txtProductId = new TextBox();

		public CustomizeQuoteTests(WebHost web)
		{
			this.web = web;
			eng = web.NewEngine();
			quote = web.NewQuote(eng);
			// The page's request, as ProcessRequest gives it (HttpContext.Current stays unset: with it
			// System.Web would read its configuration as a hosted application).
			HttpContext context = new HttpContext(new HttpRequest("CustomizeQuote.aspx",
				"http://127.0.0.1/QuoteAdvantageWeb/CustomizeQuote.aspx", "id=" + quote.QuoteId), new HttpResponse(new StringWriter()));
			// Page reads its context and response from these private fields. Response.Redirect
			// then writes RedirectLocation, which DiscountButton checks.
			typeof(System.Web.UI.Page).GetField("_context", All).SetValue(page, context);
			typeof(System.Web.UI.Page).GetField("_response", All).SetValue(page, context.Response);
			Organization org = eng.LoadOrganization();
			// The names must match the page's private fields. An unknown name gives a null
			// FieldInfo and a NullReferenceException.
			Set("m_strQuoteId", quote.QuoteId.ToString());
			Set("m_mgrResource", new ResourceManager("QuoteAdvantage.strings", typeof(Engine).Assembly));
			Set("eng", eng);
			Set("objQuote", quote);
			Set("objOrganization", org);
			Set("strCurrencySymbol", org.CurrencySymbol);
			Set("nCurrencyFormatCode", org.CurrencyFormatCode);
			Set("txtProductId", txtProductId);
			// Fills nodeCategoryList, which the tree test reads.
			page.LoadCategoryList();
		}

		void Set(string field, object value)
		{
			typeof(CustomizeQuote).GetField(field, All).SetValue(page, value);
		}

		/// <summary>Calls the page's method. One that refreshes the quote's grid ends there: the grid
		/// is absent (its constructor refuses without a licence); what Engine did before stands.</summary>
		void Call(string method, params object[] args)
		{
			// Only the null grid inside RefreshQuoteItems is swallowed. Any other failure comes
			// out as TargetInvocationException.
			try { typeof(CustomizeQuote).GetMethod(method, All).Invoke(page, args); }
			catch (TargetInvocationException ex) when (ex.InnerException is NullReferenceException
				&& ex.InnerException.StackTrace.Contains("RefreshQuoteItems")) { }
		}

		/// <summary>A bound row of a grid with the page's columns, as DataBind makes it.</summary>
		static UltraGridRow Row(int columns)
		{
			// One band with columns C0, C1 and so on. The row is added through the layout so that
			// its cells exist.
			UltraGridLayout lo = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			lo.Bands.Add(band);
			for (int i = 0; i < columns; i++)
				band.Columns.Add("C" + i, "C" + i);
			lo.Rows.Band = band;
			UltraGridRow row = new UltraGridRow(new object[columns]);
			lo.Rows.Add(row, true, false);
			return row;
		}

		static T Args<T>(params object[] args)
		{
			// The event-args constructors are not public, so Activator is given the non-public
			// binding flags.
			return (T)Activator.CreateInstance(typeof(T), All, null, args, null);
		}

		QuoteDetail Line(Quote q, string productNumber)
		{
			return q.LineItems.Cast<QuoteDetail>().First(i => i.ProductNumber == productNumber);
		}

		Quote Reloaded()
		{
			Quote q = eng.LoadQuote(quote.QuoteId);
			eng.LoadLineItems(q);
			return q;
		}

		[Fact]
		public void Host_StopsAtTheTreesLicenceCheckOnTheErrorPage()
		{
			Page p = Get(web.Url("CustomizeQuote.aspx?id={" + quote.QuoteId + "}"));
			// The page fails on the tree's licence, and the error page answers with this redirect.
			Assert.Equal(302, p.Status);
			Assert.Contains("QuoteAdvantageError.aspx?aspxerrorpath=/QuoteAdvantageWeb/CustomizeQuote.aspx", p.Location);
			Assert.Contains("An error occurred", Get(new Uri(new Uri(p.Url), p.Location).ToString()).Html);
			Assert.Throws<LicenseException>(() => new UltraWebTree());
			Assert.Throws<LicenseException>(() => new UltraWebGrid());
		}

		[Fact]
		public void CategoryTree_IsBuiltFromCategoryList()
		{
			Node root = new Node();
			Call("LoadChildItems", root, typeof(CustomizeQuote).GetField("nodeCategoryList", All).GetValue(page));

			Assert.Equal(new[] { "Bicycles", "Accessories" }, root.Nodes.Cast<Node>().Select(n => n.Text));
			Assert.Equal(new object[] { "BIKES", "ACC" }, root.Nodes.Cast<Node>().Select(n => n.Tag));
			Assert.Equal(new object[] { "ROAD", "MTB" }, root.Nodes[0].Nodes.Cast<Node>().Select(n => n.Tag));
			Assert.Equal("Road Bikes", root.Nodes[0].Nodes[0].Text);
		}

		[Fact]
		public void CategoryProducts_ListedWithAddLinkAndPrices()
		{
			// RefreshAvailableProducts binds what LoadCategoryItems gives; the grid raises InitializeRow per item.
			Product[] products = eng.LoadCategoryItems("ACC", quote.PriceLevelId).Cast<Product>().ToArray();
			Assert.Equal(new[] { "AC-HELMET", "AC-LOCK" }, products.Select(p => p.ProductNumber));

			UltraGridRow row = Row(6);
			Call("gridAvailableProducts2_InitializeRow", null, Args<RowEventArgs>(row, products[0]));

			Assert.Equal("Add", row.Cells[0].Text);
			Assert.Equal("javascript:addItem(\"" + products[0].ProductId + "\");", row.Cells[0].TargetURL);
			// Prices are formatted with the currency symbol and format code set in the
			// constructor.
			Assert.Equal("$40.00", row.Cells[3].Text);
			Assert.Equal("$70.00", row.Cells[5].Text);
		}

		[Fact]
		public void QuoteLines_ShowCustomizeLinkPriceAndRemoveLink()
		{
			QuoteDetail bike = Line(quote, "BK-ROAD");
			UltraGridRow row = Row(10), helmet = Row(10);
			Call("gridQuoteItems2_InitializeRow", null, Args<RowEventArgs>(row, bike));
			Call("gridQuoteItems2_InitializeRow", null, Args<RowEventArgs>(helmet, Line(quote, "AC-HELMET")));

			// The Tag holds the QuoteDetailId, which UpdateCell reads to find the line.
			Assert.Equal(bike.QuoteDetailId.ToString(), row.Tag);
			Assert.Equal("Road Bike", row.Cells[0].Text);
			Assert.Contains("customizeItem(\"CustomizeItem.aspx?QuoteId=" + quote.QuoteId + "&QuoteDetailId=" + bike.QuoteDetailId, row.Cells[0].TargetURL);
			Assert.Equal("$500.00", row.Cells[2].Text);
			Assert.Equal("1", row.Cells[4].Text);
			// The line's own price is 500. The total with its children is 1270.
			Assert.Equal("$1270.00", row.Cells[8].Text);
			Assert.Equal("javascript:removeItem(\"" + bike.QuoteDetailId + "\");", row.Cells[9].TargetURL);
			// The helmet has no rule file, so it gets no customize link.
			Assert.Null(helmet.Cells[0].TargetURL);
		}

		[Fact]
		public void AddItem_AddsTheProductWithItsChildren()
		{
			// btnAddItem_Click reads the category from the tree's selected node, then calls AddItem.
			Product mtb = eng.LoadProductFromProductNumber("BK-MTB", quote.PriceLevelId);
			Call("AddItem", mtb.ProductId.ToString(), "MTB");

			QuoteDetail added = Line(Reloaded(), "BK-MTB");
			Assert.Equal("MTB", added.CategoryId);
			Assert.NotEmpty(added.GetChildItemList());
			// The quote starts with 6 lines. Add the bike itself and each of its children.
			Assert.Equal(6 + 1 + added.GetChildItemList().Count, web.Lines(quote.QuoteId).Length);
		}

		[Fact]
		public void RemoveItem_RemovesTheLineWithItsChildren()
		{
			// Despite its name, the field carries a QuoteDetailId.
			txtProductId.Text = Line(quote, "BK-ROAD").QuoteDetailId.ToString();
			Call("btnRemoveItem_Click", null, EventArgs.Empty);

			Assert.Equal(new[] { "AC-HELMET" }, Reloaded().LineItems.Cast<QuoteDetail>().Select(i => i.ProductNumber));
		}

		[Fact]
		public void UpdateCell_QuantityAndDiscountEditsRepriceTheQuote()
		{
			UltraGridRow row = Row(10);
			row.Tag = Line(quote, "BK-ROAD").QuoteDetailId.ToString();
			row.Cells[3].Text = "2";
			row.Cells[4].Text = "1";
			Call("gridQuoteItems2_UpdateCell", null, Args<CellEventArgs>(row.Cells[3], 1m));
			// After the edit the line doubles: 2 × 1270 = 2540.
			Assert.Equal(2540m, Line(Reloaded(), "BK-ROAD").CalculatePrice());

			row.Cells[5].Text = "10";
			Call("gridQuoteItems2_UpdateCell", null, Args<CellEventArgs>(row.Cells[5], 0m));
			QuoteDetail bike = Line(Reloaded(), "BK-ROAD");
			Assert.Equal(10m, bike.PercentDiscount);
			// 10% off: 2540 × 0.9 = 2286.
			Assert.Equal(2286m, bike.CalculatePrice());
		}

		[Fact]
		public void DiscountButton_RedirectsToTheCustomDiscountPage()
		{
			// The setting is changed in the running process, so the test sets its own value first.
			SetAppSetting("CustomDiscountUrl", "CustomDiscount.aspx");
			Call("btnDiscount_Click", null, null);
			Assert.EndsWith("CustomDiscount.aspx?QuoteId=" + quote.QuoteId, page.Response.RedirectLocation);
		}
	}
}
