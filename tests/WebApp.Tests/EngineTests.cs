using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using QuoteAdvantage.CrmSdk;
using Xunit;

namespace QuoteAdvantage.Tests
{
	/// <summary>The configuration rules of Engine and QuoteDetail (BicycleRules.xml) against the
	/// CRM stand-in, each on a new quote holding a configured Road Bike and a Helmet.</summary>
	[Collection("web")]
	public class EngineTests
	{
		readonly WebHost web;
		readonly Engine eng;
		readonly Quote quote;
		/// <summary>
		/// Not readonly: it is re-read whenever the quote's lines are updated.
		/// </summary>
		QuoteDetail bike;

		public EngineTests(WebHost web)
		{
			this.web = web;
			eng = web.NewEngine();
			quote = web.NewQuote(eng);
			bike = Item("BK-ROAD");
		}

		QuoteDetail Item(string productNumber)
		{
			return quote.LineItems.Cast<QuoteDetail>().First(i => i.ProductNumber == productNumber);
		}

		/// <summary>Chooses the bike's options as CustomizeItem does (category, product number pairs).</summary>
		void Select(params string[] choices)
		{
			ArrayList list = new ArrayList();
			// Choices come in pairs, so an odd count throws IndexOutOfRangeException.
			for (int i = 0; i < choices.Length; i += 2)
			{
				Product p = eng.LoadProductFromProductNumber(choices[i + 1], quote.PriceLevelId);
				p.CategoryId = choices[i];
				list.Add(p);
			}
			eng.UpdateLineItems(quote, bike, list, eng.LoadOrganization());
			// Re-read from the quote, whose lines UpdateLineItems may have replaced.
			bike = Item("BK-ROAD");
		}

		ProductConfigException Refusal()
		{
			return Assert.Throws<ProductConfigException>(() => eng.ValidateQuoteDetail(bike));
		}

		[Fact]
		public void AddProduct_AddsLinkedAndAutoAddedLinesPricedFromThePriceList()
		{
			// Linked parts plus the auto-added services. There are 6 lines in all: the bike, its 4
			// children and the helmet.
			Assert.Equal(new[] { "FR-AL-54", "WH-700C", "SV-FIT", "SV-ASM" }.OrderBy(n => n),
				bike.GetChildItemList().Cast<QuoteDetail>().Select(i => i.ProductNumber).OrderBy(n => n));
			Assert.Equal(500m, bike.PricePerUnit);
			// The category of a linked line names the parent category and the id of the item that
			// linked it.
			Assert.Equal("ROAD LinkedItem For 44444444-0000-0000-0000-000000000001", Item("SV-ASM").CategoryId);
			Assert.Equal(new Guid("22222222-0000-0000-0000-000000000003"), Item("WH-700C").UnitOfMeasureId);
			Assert.Equal(6, web.Lines(quote.QuoteId).Length);
			// 500 for the bike plus 770 for its children gives 1270.
			Assert.Equal(1270m, bike.CalculatePrice());
			eng.ValidateQuoteDetail(bike);
		}

		[Fact]
		public void LoadProduct_TakesThePriceListAmountElseTheListPrice()
		{
			Product carbon = eng.LoadProductFromProductNumber("FR-CB-54", quote.PriceLevelId);
			Assert.Equal(1100m, carbon.Price);
			Assert.Equal(1200m, carbon.ListPrice);
			carbon.AllowDiscounting = !carbon.AllowDiscounting;
			// Each load returns a new object, so a change to one never reaches the next.
			Assert.NotEqual(carbon.AllowDiscounting, eng.LoadProductFromProductNumber("FR-CB-54", quote.PriceLevelId).AllowDiscounting);
			Assert.Equal(650m, eng.LoadProductFromProductNumber("BK-MTB", quote.PriceLevelId).Price);
			// An unknown product throws nothing. The result has an empty id, and its name carries
			// the error.
			Product unknown = eng.LoadProductFromProductNumber("NO-SUCH", quote.PriceLevelId);
			Assert.Equal(Guid.Empty, unknown.ProductId);
			Assert.Equal("Unable to load product NO-SUCH", unknown.Name);
			Guid gone = Guid.NewGuid();
			Assert.Equal("Unable to load product " + gone, eng.LoadProduct(gone, quote.PriceLevelId).Name);
			Assert.Equal(Guid.Empty, eng.LoadProduct(Guid.NewGuid(), quote.PriceLevelId).ProductId);
		}

		[Fact]
		public void Validate_RefusesAnEmptyRequiredCategory()
		{
			eng.RemoveQuoteDetail(Item("FR-AL-54"));
			ProductConfigException ex = Refusal();
			Assert.Equal("FRAME", ex.CategoryId);
			Assert.Equal("An item must be selected in the Frame category.", ex.Message);
		}

		[Fact]
		public void Validate_RefusesAMissingRequiredItem()
		{
			Select("FRAME", "FR-CB-54", "WHEELS", "WH-700C", "SERVICE", "SV-FIT");
			ProductConfigException ex = Refusal();
			Assert.Equal("Validation failed for Carbon Frame 54cm. It requires Carbon Wheelset.", ex.Message);
			Assert.Equal("FR-CB-54", ex.MisconfiguredItem.ProductNumber);
			// Choosing the carbon frame replaced the aluminium one in FRAME.
			Assert.Null(quote.LineItems.Cast<QuoteDetail>().FirstOrDefault(i => i.ProductNumber == "FR-AL-54"));
		}

		[Fact]
		public void Validate_RefusesItemsThatAreNotCompatible()
		{
			Select("FRAME", "FR-AL-54", "WHEELS", "WH-CARBON", "BRAKES", "BR-RIM", "SERVICE", "SV-FIT");
			ProductConfigException ex = Refusal();
			Assert.Equal("Validation failed for Carbon Wheelset. It is not compatible with Rim Brakes.", ex.Message);
			Assert.Equal("WHEELS", ex.CategoryId);
		}

		[Fact]
		public void Validate_RefusesAMissingRequiredCategory_AndTheRuleFileLinksItsItem()
		{
			Select("FRAME", "FR-AL-54", "WHEELS", "", "BRAKES", "BR-DISC", "SERVICE", "SV-FIT");
			// The rule file links SV-BLEED to disc brakes on its own.
			Assert.Equal("SV-BLEED", ((QuoteDetail)Item("BR-DISC").GetChildItemList()[0]).ProductNumber);
			ProductConfigException ex = Refusal();
			Assert.Equal("Validation failed for Disc Brakes. Disc Brakes requires an item from the Wheels category.", ex.Message);

			Select("FRAME", "FR-AL-54", "WHEELS", "WH-CARBON", "BRAKES", "BR-DISC", "SERVICE", "SV-FIT");
			eng.ValidateQuoteDetail(bike);
		}

		[Fact]
		public void ChangeParentItemQty_CascadesToEveryLineOfTheItem()
		{
			eng.ChangeParentItemQty(quote, bike.QuoteDetailId.ToString(), 3);

			Assert.All(bike.GetChildItemList().Cast<QuoteDetail>(), i => Assert.Equal(3m, i.Quantity));
			// 3 × 1270 = 3810.
			Assert.Equal(3 * 1270m, bike.CalculatePrice());
			eng.LoadLineItems(quote);
			Assert.Equal(3m, Item("SV-ASM").Quantity);
		}

		[Fact]
		public void Multiplier_PutsTheItemsDiscountOrMarkupOnItsLine()
		{
			bike.ApplyPercentageMultiplier(0.9m);
			// 1270 × 0.9 = 1143, a discount of 127, which is 10%.
			Assert.Equal(1143m, bike.CalculatePrice());
			Assert.Equal(127m, bike.ManualDiscountAmount);
			Assert.Equal(10m, bike.PercentDiscount);
			Assert.Equal(0.9m, bike.ConvertFixedDiscountToPercentage());

			bike.PercentDiscount = 10;
			bike.PercentMarkup = 20;
			bike.RefreshMultiplier();
			// 1270 × 0.9 × 1.2 = 1371.6. The multiplier of 1.08 has to survive a save and a
			// reload.
			Assert.Equal(1371.6m, bike.CalculatePrice());
			eng.UpdateQuoteDetail(bike);
			eng.LoadLineItems(quote);
			Assert.Equal(1.08m, Item("BK-ROAD").ConvertFixedDiscountToPercentage());
		}

		[Fact]
		public void Engine_ReportsAServerItCannotReach()
		{
			string url = ConfigurationManager.AppSettings["QuoteAdvantage.CrmSdk.CrmService"];
			WebHost.SetAppSetting("QuoteAdvantage.CrmSdk.CrmService", "http://127.0.0.1:9/MSCRMServices/2006/CrmService.asmx");
			try
			{
				ProductConfigException ex = Assert.Throws<ProductConfigException>(() => web.NewEngine());
				Assert.StartsWith("Unable to connect to Microsoft CRM. Url: http://127.0.0.1:9/", ex.Message);
			}
			finally
			{
				// The setting is shared by every test in the collection, so it is always restored.
				WebHost.SetAppSetting("QuoteAdvantage.CrmSdk.CrmService", url);
			}
		}

		[Fact]
		public void Validate_TakesAnItemWhoseOnlyRuleLinksAnotherAsTheSelection()
		{
			QuoteDetail helmet = Item("AC-HELMET");
			helmet.ConfigRuleFileName = "TestRules.xml";
			Product p = eng.LoadProductFromProductNumber("AC-LOCK", quote.PriceLevelId);
			p.CategoryId = "LOCK";
			eng.UpdateLineItems(quote, helmet, new ArrayList { p }, eng.LoadOrganization());

			Assert.Equal("SV-FIT", ((QuoteDetail)Item("AC-LOCK").GetChildItemList()[0]).ProductNumber);
			eng.ValidateQuoteDetail(helmet);
		}

		[Fact]
		public void RuleFileFaults_StopAutoAddAndValidation()
		{
			QuoteDetail helmet = Item("AC-HELMET");
			helmet.ConfigRuleFileName = "BadRules.xml";

			Exception ex = Assert.Throws<ApplicationException>(() => eng.AutoAddChildProducts(quote, helmet, eng.LoadOrganization()));
			// The fault in the rule file comes out wrapped as InnerException.
			Assert.Equal("Invalid auto-add value in category: EXTRAS", ex.InnerException.Message);

			Product p = eng.LoadProductFromProductNumber("AC-HELMET", quote.PriceLevelId);
			// Auto-add failed, so an EXTRAS child is added by hand so that validation reaches the
			// unknown rule.
			eng.AddChildProduct(quote, helmet, p, "EXTRAS", Guid.Empty);
			ex = Assert.Throws<ConfigurationException>(() => eng.ValidateQuoteDetail(helmet));
			Assert.Equal("Unknown rule 'Discontinued' on item 'AC-HELMET'", ex.Message);
		}
	}
}
