using System;
using System.Linq;
using QuoteAdvantage.CrmSdk;
using Xunit;
using static QuoteAdvantage.Tests.WebHost;

namespace QuoteAdvantage.Tests
{
	/// <summary>Each page job over HTTP through nginx + fastcgi-mono-server4, on a quote of its own.</summary>
	[Collection("web")]
	public class PageTests
	{
		/// <summary>
		/// Each test has its own quote, so tests can run in any order.
		/// </summary>
		readonly WebHost web;
		readonly Quote quote;
		readonly QuoteDetail bike, helmet;

		public PageTests(WebHost web)
		{
			this.web = web;
			quote = web.NewQuote(web.NewEngine());
			bike = quote.LineItems.Cast<QuoteDetail>().First(i => i.ProductNumber == "BK-ROAD");
			helmet = quote.LineItems.Cast<QuoteDetail>().First(i => i.ProductNumber == "AC-HELMET");
		}

		static Page Follow(Page page)
		{
			return Get(new Uri(new Uri(page.Url), page.Location).ToString());
		}

		string CustomizeItemUrl(QuoteDetail item)
		{
			return web.Url("CustomizeItem.aspx?QuoteId=" + quote.QuoteId + "&QuoteDetailId=" + item.QuoteDetailId);
		}

		quotedetail Line(string productNumber)
		{
			Guid id = web.NewEngine().LoadProductFromProductNumber(productNumber, quote.PriceLevelId).ProductId;
			// Gives null when no line holds the product. Lines without a product are skipped.
			return web.Lines(quote.QuoteId).Cast<quotedetail>().FirstOrDefault(l => l.productid != null && l.productid.Value == id);
		}

		[Fact]
		public void CustomizeItem_UpdatePriceRepricesAndShowsWhatARuleRefuses()
		{
			Page page = Get(CustomizeItemUrl(bike));
			Assert.Contains("Carbon Frame 54cm [$1100.00 - Each]", page.Html);
			Assert.Contains("$1270.00", page.Html);

			page = PostBack(page, "lnkUpdatePrice", "categoryListFRAME", "FR-CB-54");

			// 1270 − 450 + 1100 = 1920. The change is saved even though the rule refuses it.
			Assert.Contains("$1920.00", page.Html);
			Assert.Contains("Validation failed for Carbon Frame 54cm. It requires Carbon Wheelset.", page.Html);
			Assert.NotNull(Line("FR-CB-54"));
			Assert.Null(Line("FR-AL-54"));
		}

		[Fact]
		public void CustomizeItem_CloseSavesAndReturnsToTheQuote()
		{
			// A null value clears the first LIGHTS box.
			Page page = PostBack(Get(CustomizeItemUrl(bike)), "lnkClose", "categoryListFRAME", "FR-AL-56",
				"categoryListLIGHTS$0", null, "categoryListLIGHTS$2", "LT-REAR");

			Assert.Equal(302, page.Status);
			Assert.Contains("CustomizeQuote.aspx?id={" + quote.QuoteId + "}", page.Location);
			Assert.NotNull(Line("FR-AL-56"));
			Assert.NotNull(Line("LT-REAR"));
		}

		[Fact]
		public void CustomizeItem_ChildWithItsOwnRuleFileOpensIt()
		{
			Page page = Get(CustomizeItemUrl(bike));
			Assert.Contains("onCustomizeItem('LIGHTS', 'LT-FRONT', 1)", page.Html);

			page = PostBack(page, "", "categoryListLIGHTS$0", null, "categoryListLIGHTS$1", "LT-FRONT",
				"txtCustomizeData", "LIGHTS,LT-FRONT", "btnCustomize", "Customize");

			Assert.Equal(302, page.Status);
			Assert.Contains("QuoteDetailId=" + Line("LT-FRONT").quotedetailid.Value, page.Location);
			page = Follow(page);
			Assert.Contains("Customize Front Light", page.Html);
			Assert.Contains("Lock [$40.00 - Each]", page.Html);
		}

		[Fact]
		public void CustomDiscount_SpreadsAPercentageWithLabourCappedAndSaves()
		{
			Page page = Get(web.Url("CustomDiscount.aspx?QuoteId=" + quote.QuoteId));
			// 1270 for the bike plus 70 for the helmet.
			Assert.Equal("1340.00", page.Fields["txtTargetPrice"]);

			// 30% of 1340 is 402.
			page = PostBack(page, "lnkSave", "txtPercentageDiscount", "30");

			Assert.Equal(302, page.Status);
			Assert.Contains("CustomizeQuote.aspx?id={" + quote.QuoteId + "}", page.Location);
			// Labour takes 20% of 200; the other 362 of the 402 is 31.754% of the 1140 regular.
			Assert.Equal(24m, Line("SV-FIT").manualdiscountamount.Value);
			Assert.Equal(16m, Line("SV-ASM").manualdiscountamount.Value);
			Assert.Equal(158.77m, Line("BK-ROAD").manualdiscountamount.Value);
			Assert.Equal(402m, Math.Round(web.Lines(quote.QuoteId).Cast<quotedetail>().Sum(l => l.manualdiscountamount.Value), 0));
		}

		[Fact]
		public void CustomDiscount_TargetPriceGivesThePercentageAndCancelSavesNothing()
		{
			Page page = Get(web.Url("CustomDiscount.aspx?QuoteId=" + quote.QuoteId));

			page = PostBack(page, "", "txtTargetPrice", "1072", "btnUpdateValues", "Update Values");
			// 1072 is 1340 × 0.8, which gives 20%. 10% gives back 1340 × 0.9 = 1206.
			Assert.Equal("20.000", page.Fields["txtPercentageDiscount"]);
			page = PostBack(page, "", "txtPercentageDiscount", "10", "btnUpdateValues", "Update Values");
			Assert.Equal("1206.00", page.Fields["txtTargetPrice"]);

			page = PostBack(page, "lnkCancel");
			Assert.Equal(302, page.Status);
			Assert.Contains("CustomizeQuote.aspx", page.Location);
			// Cancel leaves the discounts unsaved even after Update Values.
			Assert.Equal(0m, Line("BK-ROAD").manualdiscountamount.Value);
		}

		[Fact]
		public void PrintQuote_ShowsTheProposalWithAndWithoutItemPrices()
		{
			Page page = Get(web.Url("PrintQuote.aspx?QuoteId=" + quote.QuoteId));
			Assert.Contains("Bicycles/Road Bikes", page.Html);
			Assert.Contains("Aluminium Frame 54cm", page.Html);
			Assert.Contains("$1340.00", page.Html);
			Assert.DoesNotContain("$450.00", page.Html);

			page = PostBack(page, "chkShowPrices", "chkShowPrices", "on");
			Assert.Contains("$450.00", page.Html);
			Assert.Contains("$1340.00", page.Html);

			Assert.Contains("$1340.00", Get(web.Url("PrintQuote.aspx?QuoteId=" + quote.QuoteId), null).Html);
		}

		[Fact]
		public void GenerateSampleData_CreatesItsProductsInCrm()
		{
			Page page = Get(web.Url("GenerateSampleData.aspx"));
			page = PostBack(page, "", "txtOrganizationId", "11111111-0000-0000-0000-000000000001",
				"txtDefaultUomScheduleId", "22222222-0000-0000-0000-000000000001",
				"txtDefaultUomId", "22222222-0000-0000-0000-000000000002", "btnGenerate", "Generate");

			Assert.Equal(200, page.Status);
			Product p = web.NewEngine().LoadProductFromProductNumber("HD-3", quote.PriceLevelId);
			Assert.Equal("500 GB Hard Drive", p.Name);
			Assert.Equal(164.99m, p.ListPrice);
		}

		[Fact]
		public void Support_ShowsTheAssemblyVersions()
		{
			Page page = Get(web.Url("Support.aspx"));
			Assert.Contains("<span id=\"lblQuoteAdvantageVersion\">" + typeof(Engine).Assembly.GetName().Version + "</span>", page.Html);
		}

		[Fact]
		public void NoCustomization_ShownForALineWithoutRuleFileAndReturns()
		{
			Page page = Get(CustomizeItemUrl(helmet));
			// A line without a rule file is redirected to the page saying there is nothing to
			// customize.
			Assert.Equal(302, page.Status);
			page = Follow(page);
			Assert.Contains("no options to customize", page.Html);

			page = PostBack(page, "lnkReturn");
			Assert.Contains("CustomizeQuote.aspx?oId=" + quote.QuoteId, page.Location);
		}

		[Fact]
		public void QuoteAdvantageError_ShownForAnUnhandledError()
		{
			// A QuoteId that is not a Guid fails the page, which redirects to the error page.
			Page page = Get(web.Url("CustomizeItem.aspx?QuoteId=nonsense"));
			Assert.Contains("QuoteAdvantageError.aspx", page.Location);
			page = Follow(page);
			Assert.Contains("An error occurred", page.Html);

			page = PostBack(page, "lnkReturn");
			Assert.Contains("CustomizeQuote.aspx?oId=", page.Location);
		}
	}
}
