using System;
using System.Web.Services.Protocols;
using QuoteAdvantage.CrmSdk;
using Xunit;

namespace QuoteAdvantage.Tests
{
	/// <summary>The one 2006 proxy against the CRM stand-in.</summary>
	public class CrmServiceTests : IDisposable
	{
		/// <summary>
		/// xunit builds a new instance for each test, so each test gets its own freshly seeded
		/// server and created or deleted records do not carry over.
		/// </summary>
		readonly CrmStandIn crm = CrmStandIn.Start();
		readonly CrmService service;

		public CrmServiceTests()
		{
			service = new CrmService();
			service.Url = crm.Url2006;
		}

		public void Dispose()
		{
			crm.Dispose();
		}

		[Fact]
		public void ConnectsThroughWhoAmIToTheOrganization()
		{
			WhoAmIResponse me = (WhoAmIResponse)service.Execute(new WhoAmIRequest());
			TargetRetrieveBusinessUnit target = new TargetRetrieveBusinessUnit();
			target.EntityId = me.BusinessUnitId;
			RetrieveRequest request = new RetrieveRequest();
			request.Target = target;
			request.ColumnSet = new AllColumns();
			businessunit bu = (businessunit)((RetrieveResponse)service.Execute(request)).BusinessEntity;

			ColumnSet columns = new ColumnSet();
			columns.Attributes = new string[] { "currencyformatcode", "currencysymbol", "organizationid" };
			// The column set leaves out name, so the check below proves that only the asked-for
			// columns come back.
			organization org = (organization)service.Retrieve(EntityName.organization.ToString(), bu.organizationid.Value, columns);

			Assert.Equal(me.OrganizationId, org.organizationid.Value);
			Assert.Equal("$", org.currencysymbol);
			Assert.Null(org.name);
		}

		BusinessEntityCollection Products(ConditionOperator op, string productNumber)
		{
			ConditionExpression condition = new ConditionExpression();
			condition.AttributeName = "productnumber";
			condition.Operator = op;
			condition.Values = new object[] { productNumber };
			FilterExpression filter = new FilterExpression();
			filter.FilterOperator = LogicalOperator.And;
			filter.Conditions = new ConditionExpression[] { condition };
			OrderExpression order = new OrderExpression();
			order.AttributeName = "productnumber";
			order.OrderType = OrderType.Ascending;
			QueryExpression query = new QueryExpression();
			query.EntityName = EntityName.product.ToString();
			ColumnSet columns = new ColumnSet();
			columns.Attributes = new string[] { "productnumber", "price", "defaultuomid" };
			query.ColumnSet = columns;
			query.Criteria = filter;
			query.Orders = new OrderExpression[] { order };
			return service.RetrieveMultiple(query);
		}

		[Fact]
		public void FindsProductsByNumberEqualAndLike()
		{
			// Lower case on purpose: the Equal match ignores case.
			BusinessEntityCollection exact = Products(ConditionOperator.Equal, "fr-al-54");
			Assert.Single(exact.BusinessEntities);
			product frame = (product)exact.BusinessEntities[0];
			Assert.Equal(450m, frame.price.Value);
			Assert.Equal("uom", frame.defaultuomid.type);
			Assert.Null(frame.name);

			// % matches any run of characters, so this returns every product number that contains
			// a hyphen.
			BusinessEntityCollection like = Products(ConditionOperator.Like, "%-%");
			Assert.True(like.BusinessEntities.Length >= 3);
			string previous = null;
			foreach (product p in like.BusinessEntities)
			{
				Assert.Contains("-", p.productnumber);
				// The order is checked ignoring case, because text sort keys are compared in upper
				// case.
				Assert.True(previous == null || string.Compare(previous, p.productnumber, StringComparison.OrdinalIgnoreCase) <= 0);
				previous = p.productnumber;
			}
		}

		[Fact]
		public void CreatesReadsUpdatesAndDeletesAQuoteDetail()
		{
			quotedetail line = new quotedetail();
			line.quoteid = new Lookup();
			line.quoteid.type = "quote";
			line.quoteid.Value = new Guid("66666666-0000-0000-0000-000000000001");
			line.quantity = new CrmDecimal();
			line.quantity.Value = 2;
			line.qadv_config_category_id = "Wheels";
			Guid id = service.Create(line);

			ColumnSet columns = new ColumnSet();
			columns.Attributes = new string[] { "quantity", "qadv_config_category_id", "quotedetailid" };
			quotedetail read = (quotedetail)service.Retrieve("quotedetail", id, columns);
			Assert.Equal(2m, read.quantity.Value);
			Assert.Equal("Wheels", read.qadv_config_category_id);

			read.quantity.Value = 3;
			// Update sends only the columns that were read, so the other stored fields must
			// survive it.
			service.Update(read);
			Assert.Equal(3m, ((quotedetail)service.Retrieve("quotedetail", id, new AllColumns())).quantity.Value);
			Assert.Equal("Wheels", ((quotedetail)service.Retrieve("quotedetail", id, new AllColumns())).qadv_config_category_id);

			service.Delete("quotedetail", id);
			// A deleted record can no longer be retrieved and comes back as a SOAP fault.
			Assert.Throws<SoapException>(() => service.Retrieve("quotedetail", id, new AllColumns()));
		}

		[Fact]
		public void AnUnknownIdIsASoapFaultWithDetail()
		{
			SoapException fault = Assert.Throws<SoapException>(() => service.Delete("product", Guid.NewGuid()));
			// The server's message travels in the fault's detail, not in its Message.
			Assert.Contains("Does Not Exist", fault.Detail.InnerText);
		}
	}
}
