/*
 * Holds client-side copies of CRM organization, product, product price level and quote records. It
 * fills them from CRM SDK entity objects or from XML text whose child element names match CRM
 * attribute names, and turns products and quotes back into SDK objects or XML. Quote keeps its
 * line items as an untyped ArrayList of QuoteDetail objects and walks it for totals and lookups.
 * It uses ConfigParentId to tell top-level items from items configured under a parent. Product
 * copies two caller-chosen attributes into CustomField1 and CustomField2, either by field name
 * through reflection or by element name in XML.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Reflection;
using QuoteAdvantage.CrmSdk;

namespace QuoteAdvantage
{
	#region Organization Class
	/// <summary>
	/// Keeps the organization id, plus the currency symbol and format code in the form that
	/// Product.FormatCurrency takes as arguments.
	/// </summary>
	public class Organization
	{
		private Guid			m_guidOrganizationId;
		private string			m_strCurrencySymbol;
		private int				m_nCurrencyFormatCode;


		#region Constructor and Destructor
		public Organization()
		{
			
		}
		#endregion


		#region Properties Section
		public Guid OrganizationId
		{
			get{return m_guidOrganizationId;}
			set{m_guidOrganizationId = value;}
		}
		public string CurrencySymbol
		{
			get{return m_strCurrencySymbol;}
			set{m_strCurrencySymbol = value;}
		}
		public int CurrencyFormatCode
		{
			get{return m_nCurrencyFormatCode;}
			set{m_nCurrencyFormatCode = value;}
		}
		#endregion


		#region Load from CRM methods
		/// <summary>
		/// Expects the organization record itself as the document element; malformed XML makes
		/// LoadXml throw an XmlException before any property is set.
		/// </summary>
		public void LoadFromXml(string xmlData)
		{
			XmlDocument				objXmlDoc = new XmlDocument();

			objXmlDoc.LoadXml(xmlData);
			XmlNode objRoot = objXmlDoc.DocumentElement;
			LoadFromXmlNode(objRoot);
		}
		/// <summary>
		/// Used when the XML is a result-set wrapper: only the root's first child is read, so only
		/// the first returned record is loaded.
		/// </summary>
		public void LoadFromResultSetXml(string xmlData)
		{
			XmlDocument				objXmlDoc = new XmlDocument();

			objXmlDoc.LoadXml(xmlData);
			XmlNode objRoot = objXmlDoc.DocumentElement;
			XmlNode objOrgNode = objRoot.ChildNodes[0];
			LoadFromXmlNode(objOrgNode);
		}
		/// <summary>
		/// Matches child element names exactly and case-sensitively, skipping unknown ones and
		/// leaving missing ones at their previous value. Text that is not an integer or a GUID
		/// throws, possibly after earlier elements were already applied.
		/// </summary>
		public void LoadFromXmlNode(XmlNode nodeRoot)
		{
			foreach (System.Xml.XmlNode node in nodeRoot.ChildNodes)
			{
				switch(node.Name)
				{
					case "currencyformatcode":
						CurrencyFormatCode = Convert.ToInt32(node.InnerText);
						break;
					case "currencysymbol":
						CurrencySymbol = node.InnerText;
						break;
					case "organizationid":
						OrganizationId = new Guid(node.InnerText);
						break;
				}
			}
		}
		/// <summary>
		/// Reads .Value from currencyformatcode and organizationid without a null check, so both
		/// must be present on the SDK object.
		/// </summary>
		public void LoadFromCrmOrganization(organization objCrmOrg)
		{
			CurrencyFormatCode = objCrmOrg.currencyformatcode.Value;
			CurrencySymbol = objCrmOrg.currencysymbol;
			OrganizationId = objCrmOrg.organizationid.Value;
		}
		#endregion
	}
	#endregion


	#region Product Class
	/// <summary>
	/// Both loaders fill ListPrice from the CRM price, while ToXmlString and CreateCrmObject write
	/// Price, so Price must be set separately for it to reach those outputs.
	/// </summary>
	public class Product
	{
		private Guid m_guidDefaultUnitOfMeasureId;
		private string m_strDescription;
		private bool m_bIsKit;
		private string m_strName;
		private Guid m_guidProductId;
		private string m_strProductNumber;
		private int nProductTypeCode;
		private string m_strProductUrl;
		private decimal m_nListPrice;
		private decimal m_nPrice;
		private decimal m_nStandardCost;
		private Guid m_guidOrganizationId;
		private Guid m_guidDefaultUomScheduleId;
		private string m_strCustomField1;
		private string m_strCustomField2;
		private string m_strCategoryId;
		private Guid m_guidUnitOfMeasureId;
		private bool m_bAllowDiscounting;


		#region Constructor and Destructor
		public Product()
		{
		}
		#endregion


		#region Properties Section
		public bool AllowDiscounting
		{
			get{return m_bAllowDiscounting;}
			set{m_bAllowDiscounting = value;}
		}
		public string CategoryId
		{
			get{return m_strCategoryId;}
			set{m_strCategoryId = value;}
		}
		public string CustomField1
		{
			get{return m_strCustomField1;}
			set{m_strCustomField1 = value;}
		}
		public string CustomField2
		{
			get{return m_strCustomField2;}
			set{m_strCustomField2 = value;}
		}
		public Guid DefaultUnitOfMeasureId
		{
			get{return m_guidDefaultUnitOfMeasureId;}
			set{m_guidDefaultUnitOfMeasureId = value;}
		}
		public Guid OrganizationId
		{
			get{return m_guidOrganizationId;}
			set{m_guidOrganizationId = value;}
		}
		public Guid DefaultUomScheduleId
		{
			get{return m_guidDefaultUomScheduleId;}
			set{m_guidDefaultUomScheduleId = value;}
		}
		public string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}
		public string Name
		{
			get{return m_strName;}
			set{m_strName = value;}
		}
		public bool IsKit
		{
			get{return m_bIsKit;}
			set{m_bIsKit = value;}
		}
		public decimal Price
		{
			get{return m_nPrice;}
			set{m_nPrice = value;}
		}
		public decimal ListPrice
		{
			get{return m_nListPrice;}
			set{m_nListPrice = value;}
		}
		public decimal StandardCost
		{
			get{return m_nStandardCost;}
			set{m_nStandardCost = value;}
		}
		public Guid ProductId
		{
			get{return m_guidProductId;}
			set{m_guidProductId = value;}
		}
		public string ProductNumber
		{
			get{return m_strProductNumber;}
			set{m_strProductNumber = value;}
		}
		public int ProductTypeCode
		{
			get{return nProductTypeCode;}
			set{nProductTypeCode = value;}
		}
		public string ProductUrl
		{
			get{return m_strProductUrl;}
			set{m_strProductUrl = value;}
		}
		public Guid UnitOfMeasureId
		{
			get{return m_guidUnitOfMeasureId;}
			set{m_guidUnitOfMeasureId = value;}
		}
		#endregion


		#region public methods Section
		/// <summary>
		/// Member-by-member copy of all eighteen fields; strings are immutable and the rest are
		/// value types, so the copy shares no mutable state with the original.
		/// </summary>
		public Product Clone()
		{
			Product objProduct = new Product();

			objProduct.CategoryId = m_strCategoryId;
			objProduct.DefaultUnitOfMeasureId = m_guidDefaultUnitOfMeasureId;
			objProduct.Description = m_strDescription;
			objProduct.IsKit = m_bIsKit;
			objProduct.Name = m_strName;
			objProduct.ProductId = m_guidProductId;
			objProduct.ProductNumber = m_strProductNumber;
			objProduct.Price = m_nPrice;
			objProduct.StandardCost = m_nStandardCost;
			objProduct.ListPrice = m_nListPrice;
			objProduct.ProductTypeCode = nProductTypeCode;
			objProduct.ProductUrl = m_strProductUrl;
			objProduct.UnitOfMeasureId = m_guidUnitOfMeasureId;
			objProduct.OrganizationId = m_guidOrganizationId;
			objProduct.DefaultUomScheduleId = m_guidDefaultUomScheduleId;
			objProduct.AllowDiscounting = m_bAllowDiscounting;
			objProduct.CustomField1 = m_strCustomField1;
			objProduct.CustomField2 = m_strCustomField2;

			return (objProduct);
		}


		#region Static methods
		/// <summary>
		/// Places the symbol by format code and always prints two decimals with the current
		/// culture's separator and no grouping. Example: 1234.5, "$", SymbolWithSpaceBefore gives
		/// "$ 1234.50"; with no digit before the point in the pattern, 0.5 gives ".50". A code
		/// matching none of the four cases returns an empty string.
		/// </summary>
		public static string FormatCurrency(decimal nPrice, int nCurrencyFormatCode, 
											string strCurrencySymbol)
		{
			string strPrice = "";

			switch (nCurrencyFormatCode)
			{
				case (int)CurrencyFormatCodes.SymbolNoSpaceBefore:
					strPrice = strCurrencySymbol + nPrice.ToString(".00");
					break;
				case (int)CurrencyFormatCodes.SymbolWithSpaceBefore:
					strPrice = strCurrencySymbol + " " + nPrice.ToString(".00");
					break;
				case (int)CurrencyFormatCodes.SymbolNoSpaceAfter:
					strPrice = nPrice.ToString(".00") + strCurrencySymbol;
					break;
				case (int)CurrencyFormatCodes.SymbolWithSpaceAfter:
					strPrice = nPrice.ToString(".00") + " " + strCurrencySymbol;
					break;
			}
			return (strPrice);
		}
		#endregion
		#endregion


		#region Convert to CRM entity
		/// <summary>
		/// defaultuomid, iskit and productid are read without null checks and must be set. A
		/// missing price or standardcost becomes 0, and a missing or null producttypecode becomes
		/// -1. AllowDiscounting is always set true here.
		/// </summary>
		public void LoadFromCrmProduct(product objCrmProduct, string strCustomField1, 
											string strCustomField2)
		{
			AllowDiscounting = true;
			DefaultUnitOfMeasureId = objCrmProduct.defaultuomid.Value;
			Description = objCrmProduct.description;
			IsKit = objCrmProduct.iskit.Value;
			Name = objCrmProduct.name;
			if (objCrmProduct.price == null)
				ListPrice = 0;
			else
				ListPrice = objCrmProduct.price.Value;
			ProductId = objCrmProduct.productid.Value;
			ProductNumber = objCrmProduct.productnumber;
			ProductTypeCode = -1;
			if ((objCrmProduct.producttypecode != null) && (objCrmProduct.producttypecode.IsNull == false))
				ProductTypeCode = objCrmProduct.producttypecode.Value;
			ProductUrl = objCrmProduct.producturl;
			if (objCrmProduct.standardcost == null)
				StandardCost = 0;
			else
				StandardCost = objCrmProduct.standardcost.Value;
			// The custom field is found by exact, case-sensitive public field name on the
			// product's runtime type. An unknown name or a null value leaves CustomField1
			// unchanged, and a non-string value is stored through ToString.
			if (strCustomField1 != "")
			{
				Type objType = objCrmProduct.GetType();
				FieldInfo objField = objType.GetField(strCustomField1);
				if (objField != null)
				{
					object objValue = objField.GetValue(objCrmProduct);
					if (objValue != null)
						CustomField1 = objValue.ToString();
				}
			}
			// Same lookup for the second custom field, independent of the first.
			if (strCustomField2 != "")
			{
				Type objType = objCrmProduct.GetType();
				FieldInfo objField = objType.GetField(strCustomField2);
				if (objField != null)
				{
					object objValue = objField.GetValue(objCrmProduct);
					if (objValue != null)
						CustomField2 = objValue.ToString();
				}
			}
		}
		#endregion


		#region Load from CRM methods
		/// <summary>
		/// Expects the product record as the document element; parse errors surface as
		/// XmlException.
		/// </summary>
		public void LoadFromXml(string xmlData, string strCustomField1, string strCustomField2)
		{
			XmlDocument				objXmlDoc = new XmlDocument();

			objXmlDoc.LoadXml(xmlData);
			XmlNode objRoot = objXmlDoc.DocumentElement;
			LoadFromXmlNode(objRoot, strCustomField1, strCustomField2);
		}
		/// <summary>
		/// Reads only the root's first child, i.e. the first product record in the result set.
		/// </summary>
		public void LoadFromResultSetXml(string xmlData, string strCustomField1, string strCustomField2)
		{
			XmlDocument				objXmlDoc = new XmlDocument();

			objXmlDoc.LoadXml(xmlData);
			XmlNode objRoot = objXmlDoc.DocumentElement;
			XmlNode objProdNode = objRoot.ChildNodes[0];
			LoadFromXmlNode(objProdNode, strCustomField1, strCustomField2);
		}
		/// <summary>
		/// Each element is tested against the custom field names before the standard attributes. A
		/// custom field named like a standard one, e.g. "name", therefore fills CustomField1 and
		/// leaves Name untouched. Matching is case-sensitive.
		/// </summary>
		public void LoadFromXmlNode(XmlNode nodeRoot, string strCustomField1, string strCustomField2)
		{
			foreach (System.Xml.XmlNode node in nodeRoot.ChildNodes)
			{
				if (node.Name == strCustomField1)
				{
					CustomField1 = node.InnerText;
					continue;
				}
				if (node.Name == strCustomField2)
				{
					CustomField2 = node.InnerText;
					continue;
				}
				switch(node.Name)
				{
					case "defaultuomid":
						DefaultUnitOfMeasureId = new Guid(node.InnerText);
						break;
					case "description":
						Description = node.InnerText;
						break;
					case "iskit":
						// iskit arrives as an integer flag: "1" becomes true, "0" false, and
						// non-numeric text such as "true" throws FormatException.
						int nKitFlag = Convert.ToInt32(node.InnerText);
						IsKit = Convert.ToBoolean(nKitFlag);
						break;
					case "name":
						Name = node.InnerText;
						break;
					case "price":
						// Fills ListPrice, not Price. This and the standardcost conversion use the
						// current culture, so the text must use that culture's decimal separator.
						ListPrice = Convert.ToDecimal(node.InnerText);
						break;
					case "productid":
						ProductId = new Guid(node.InnerText);
						break;
					case "productnumber":
						ProductNumber = node.InnerText;
						break;
					case "producturl":
						ProductUrl = node.InnerText;
						break;
					case "standardcost":
						StandardCost = Convert.ToDecimal(node.InnerText);
						break;
				}
			}
		}
		/// <summary>
		/// Builds product XML by concatenation. Text fields go through SecurityElement.Escape so
		/// ampersands, angle brackets and quotes cannot break the markup. GUIDs are written in
		/// hyphenated form inside braces. iskit, statecode and statuscode are fixed at 0, 0 and 1
		/// whatever the object holds.
		/// </summary>
		public string ToXmlString()
		{
			StringBuilder		sbXmlData = new StringBuilder(700);

			sbXmlData.Append("<product>\r\n");
			sbXmlData.Append("   <description>" + System.Security.SecurityElement.Escape(m_strDescription) + "</description>\r\n");
			sbXmlData.Append("   <iskit>0</iskit>\r\n");
			sbXmlData.Append("   <name>" + System.Security.SecurityElement.Escape(m_strName) + "</name>\r\n");
			// Written with the invariant culture, so 12.5 becomes "12.5" on any locale.
			sbXmlData.Append("   <price>" + m_nPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</price>\r\n");
			// productid is omitted when the id is Guid.Empty, so a new product carries no id
			// element.
			if (m_guidProductId != Guid.Empty)
				sbXmlData.Append("   <productid>{" + m_guidProductId.ToString() + "}</productid>\r\n");
			sbXmlData.Append("   <productnumber>" + System.Security.SecurityElement.Escape(m_strProductNumber) + "</productnumber>\r\n");
			sbXmlData.Append("   <organizationid>{" + m_guidOrganizationId + "}</organizationid>\r\n");
			sbXmlData.Append("   <statecode>0</statecode>\r\n");
			sbXmlData.Append("   <statuscode>1</statuscode>\r\n");
			sbXmlData.Append("   <defaultuomscheduleid>{" + m_guidDefaultUomScheduleId + "}</defaultuomscheduleid>\r\n");
			sbXmlData.Append("   <defaultuomid>{" + m_guidDefaultUnitOfMeasureId + "}</defaultuomid>\r\n");
			sbXmlData.Append("</product>\r\n");

			return (sbXmlData.ToString());
		}
		/// <summary>
		/// Sets the same fixed active state and status 1 as ToXmlString, but always sets productid,
		/// even when ProductId is Guid.Empty.
		/// </summary>
		public product CreateCrmObject()
		{
			product objCrmProduct = new product();

			objCrmProduct.description = Description;
			objCrmProduct.iskit = new CrmBoolean();
			objCrmProduct.iskit.Value = IsKit;
			objCrmProduct.name = Name;
			objCrmProduct.price = new CrmMoney();
			objCrmProduct.price.Value = Price;
			objCrmProduct.productid = new Key();
			objCrmProduct.productid.Value = ProductId;
			objCrmProduct.productnumber = ProductNumber;
			objCrmProduct.organizationid = new Lookup();
			objCrmProduct.organizationid.Value = m_guidOrganizationId;
			objCrmProduct.statecode = new ProductStateInfo();
			objCrmProduct.statecode.Value = ProductState.Active;
			objCrmProduct.statuscode = new QuoteAdvantage.CrmSdk.Status();
			objCrmProduct.statuscode.Value = 1;
			objCrmProduct.defaultuomscheduleid = new Lookup();
			objCrmProduct.defaultuomscheduleid.Value = m_guidDefaultUomScheduleId;
			objCrmProduct.defaultuomid = new Lookup();
			objCrmProduct.defaultuomid.Value = m_guidDefaultUnitOfMeasureId;

			return (objCrmProduct);
		}
		#endregion
	}
	#endregion


	#region ProductConfigException Class
	/// <summary>
	/// Properties default to null, null and empty and are filled after construction, not through
	/// the constructors.
	/// </summary>
	public class ProductConfigException : System.ApplicationException
	{
		//The member variables cache a copy of the line items in the
		//exception until we get to a catch block where the whole UI
		//context is available.
		private QuoteDetail objOwningProduct = null;
		private QuoteDetail objMisconfiguredItem = null;
		private string strCategoryId = "";


		public string CategoryId
		{
			get{return strCategoryId;}
			set{strCategoryId = value;}
		}
		public QuoteDetail OwningProduct
		{
			get{return (objOwningProduct);}
			set{objOwningProduct = value;}
		}
		public QuoteDetail MisconfiguredItem
		{
			get{return (objMisconfiguredItem);}
			set{objMisconfiguredItem = value;}
		}


		#region Constructors Section
		public ProductConfigException(string strMessage) : base(strMessage)
		{
		}
		public ProductConfigException(string strMessage, Exception innerException)		
			: base(strMessage, innerException)
		{
		}
		#endregion
	}
	#endregion


	#region ProductPriceLevel Class
	/// <summary>
	/// Amount of one product within one price level, identified by the pair of ids.
	/// </summary>
	public class ProductPriceLevel
	{
		private Guid m_guidPriceLevelId;
		private Guid m_guidProductId;
		private decimal m_nAmount;


		#region Constructor and Destructor
		public ProductPriceLevel()
		{
		}
		#endregion


		#region Properties Section
		public decimal Amount
		{
			get{return m_nAmount;}
			set{m_nAmount = value;}
		}
		public Guid ProductId
		{
			get{return m_guidProductId;}
			set{m_guidProductId = value;}
		}
		public Guid PriceLevelId
		{
			get{return m_guidPriceLevelId;}
			set{m_guidPriceLevelId = value;}
		}
		#endregion


		#region public methods Section
		public ProductPriceLevel Clone()
		{
			ProductPriceLevel objProduct = new ProductPriceLevel();

			objProduct.Amount = m_nAmount;
			objProduct.ProductId = m_guidProductId;
			objProduct.PriceLevelId = m_guidPriceLevelId;

			return (objProduct);
		}
		#endregion


		#region Convert to CRM entity
		/// <summary>
		/// A missing amount becomes 0; pricelevelid and productid are read without null checks and
		/// must be present.
		/// </summary>
		public void LoadFromCrmPriceLevel(productpricelevel objCrmPriceLevel)
		{
			if (objCrmPriceLevel.amount == null)
				Amount = 0;
			else
				Amount = objCrmPriceLevel.amount.Value;
			PriceLevelId = objCrmPriceLevel.pricelevelid.Value;
			ProductId = objCrmPriceLevel.productid.Value;
		}
		#endregion
	}
	#endregion


	#region Quote Class
	public class Quote
	{
		private Guid	m_QuoteId;
		private string	m_strQuoteNumber;
		private string	m_strName;
		private Guid	m_PriceLevelId;
		private int		m_nStateCode;
		private decimal nTotalAmount;

		/// <summary>
		/// Created once and handed out by reference, so callers add and remove items directly.
		/// Every loop in this class casts each entry to QuoteDetail, so any other type in the list
		/// throws InvalidCastException.
		/// </summary>
		private ArrayList m_LineItems = new ArrayList();


		#region Constructors and destructor section
		public Quote()
		{
		}
		#endregion


		#region Properties Section
		public ArrayList LineItems
		{
			get{return m_LineItems;}
		}
		public string Name
		{
			get{return m_strName;}
			set{m_strName = value;}
		}
		public Guid PriceLevelId
		{
			get{return m_PriceLevelId;}
			set{m_PriceLevelId = value;}
		}
		public Guid QuoteId
		{
			get{return m_QuoteId;}
			set{m_QuoteId = value;}
		}
		public string QuoteNumber
		{
			get{return m_strQuoteNumber;}
			set{m_strQuoteNumber = value;}
		}
		public int StateCode
		{
			get{return m_nStateCode;}
			set{m_nStateCode = value;}
		}
		public decimal TotalAmount
		{
			get{return (nTotalAmount);}
			set{nTotalAmount = value;}
		}
		#endregion


		#region Methods Section
		/// <summary>
		/// Sum of PricePerUnit times Quantity over all items, ignoring manual discounts; an empty
		/// quote gives 0. Example: items 10 x 3 and 4 x 2 give 38.
		/// </summary>
		public decimal CalculateNonDiscountPrice()
		{
			decimal				nPrice = 0;

			foreach(QuoteDetail objItem in LineItems)
			{
				nPrice += (objItem.PricePerUnit * objItem.Quantity);
			}

			return (nPrice);
		}
		/// <summary>
		/// Same sum minus each line's ManualDiscountAmount, which is taken once per line rather
		/// than per unit. Example: 10 x 3 with a discount of 5, plus 4 x 2, gives 25 + 8 = 33.
		/// </summary>
		public decimal CalculatePrice()
		{
			decimal nPrice = 0;
			decimal nLineItemPrice;

			//loop through all of the items.
			foreach(QuoteDetail objItem in LineItems)
			{
				nLineItemPrice = (objItem.PricePerUnit * objItem.Quantity);
				nLineItemPrice -= objItem.ManualDiscountAmount;
				nPrice += nLineItemPrice;
			}

			return (nPrice);
		}
		/// <summary>
		/// Top-level items have an empty ConfigParentId, and items configured under a parent are
		/// skipped. The list is new but holds the same QuoteDetail objects.
		/// </summary>
		public ArrayList GetConfigurableItems()
		{
			ArrayList listConfigurableItems = new ArrayList(10);

			//Loop through the line items and fill in the configurable
			//line items collection.
			foreach(QuoteDetail objItem in LineItems)
			{
				if (objItem.ConfigParentId == Guid.Empty)
					listConfigurableItems.Add(objItem);
			}

			return (listConfigurableItems);
		}
		/// <summary>
		/// Returns the first item with that id, or null when none matches.
		/// </summary>
		public QuoteDetail FindQuoteDetail(Guid guidQuoteDetailId)
		{
			QuoteDetail objQuoteDetail = null;

			foreach(QuoteDetail objItem in LineItems)
			{
				if (objItem.QuoteDetailId == guidQuoteDetailId)
				{
					objQuoteDetail = objItem;
					break;
				}
			}

			return (objQuoteDetail);
		}
		/// <summary>
		/// Product number compares case-insensitively via ToUpper, but category id exactly. The
		/// argument and every scanned item's ProductNumber must be non-null. Searches all items
		/// regardless of parent.
		/// </summary>
		public QuoteDetail FindQuoteDetail(string strProductNumber, string strCategoryId)
		{
			QuoteDetail objQuoteDetail = null;
			string strProductNbrU = strProductNumber.ToUpper();

			foreach(QuoteDetail objItem in LineItems)
			{
				if ((objItem.ProductNumber.ToUpper() == strProductNbrU) &&
					(objItem.CategoryId == strCategoryId))
				{
					objQuoteDetail = objItem;
					break;
				}
			}

			return (objQuoteDetail);
		}
		/// <summary>
		/// Finds the first child of objParentItem, meaning its ConfigParentId equals the parent's
		/// QuoteDetailId, whose category matches case-insensitively; returns null if none does.
		/// </summary>
		public QuoteDetail FindCategoryItem(QuoteDetail objParentItem, string strCategoryId)
		{
			QuoteDetail objQuoteDetail = null;
			string strCategoryIdU = strCategoryId.ToUpper();

			foreach(QuoteDetail objItem in LineItems)
			{
				if ((objItem.ConfigParentId == objParentItem.QuoteDetailId) && 
					(objItem.CategoryId.ToUpper() == strCategoryIdU))
				{
					objQuoteDetail = objItem;
					break;
				}
			}

			return (objQuoteDetail);
		}
		/// <summary>
		/// Narrows the previous search by product number as well, also compared case-insensitively.
		/// </summary>
		public QuoteDetail FindCategoryItem(QuoteDetail objParentItem, string strCategoryId, string strProductNumber)
		{
			QuoteDetail objQuoteDetail = null;
			string strCategoryIdU = strCategoryId.ToUpper();
			string strProductNbrU = strProductNumber.ToUpper();

			foreach(QuoteDetail objItem in LineItems)
			{
				if ((objItem.ConfigParentId == objParentItem.QuoteDetailId) && 
					(objItem.CategoryId.ToUpper() == strCategoryIdU) &&
					(objItem.ProductNumber.ToUpper() == strProductNbrU))
				{
					objQuoteDetail = objItem;
					break;
				}
			}

			return (objQuoteDetail);
		}
		#endregion


		#region Helper Methods Section
		/// <summary>
		/// quoteid, pricelevelid, statecode and totalamount are read without null checks, so each
		/// must be present; the state is stored as an integer for IsReadOnly.
		/// </summary>
		public void LoadFromCrmQuote(quote objCrmQuote)
		{
			Name = objCrmQuote.name;
			QuoteId = objCrmQuote.quoteid.Value;
			QuoteNumber = objCrmQuote.quotenumber;
			PriceLevelId = objCrmQuote.pricelevelid.Value;
			StateCode = (int)objCrmQuote.statecode.Value;
			TotalAmount = objCrmQuote.totalamount.Value;
		}
		/// <summary>
		/// Carries only the id and totallineitemamount, which is CalculatePrice's total after
		/// manual discounts; no other quote attribute is set.
		/// </summary>
		public quote CreateCrmObject()
		{
			quote objCrmQuote = new quote();

			objCrmQuote.quoteid = new Key();
			objCrmQuote.quoteid.Value = QuoteId;
			objCrmQuote.totallineitemamount = new CrmMoney();
			objCrmQuote.totallineitemamount.Value = CalculatePrice();

			return (objCrmQuote);
		}
		/// <summary>
		/// Any state other than Draft counts as read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				if (m_nStateCode != (int)QuoteState.Draft)
					return true;
				else
					return false;
			}
		}
		#endregion


		#region Load from CRM methods
		/// <summary>
		/// Clears first so reloading does not duplicate items, then keeps the collection's order.
		/// Each entity is cast to quotedetail, so another entity type throws InvalidCastException,
		/// and this quote is passed to each detail's loader.
		/// </summary>
		public void LoadQuoteDetails(BusinessEntityCollection objItemList)
		{
			LineItems.Clear();
			foreach(BusinessEntity objBase in objItemList.BusinessEntities)
			{
				quotedetail objItem = (quotedetail) objBase;
				QuoteDetail objQuoteDetail = new QuoteDetail();
				objQuoteDetail.LoadFromCrmQuoteDetail(objItem, this);
				LineItems.Add(objQuoteDetail);
			}
		}
		#endregion
	}
	#endregion
}
