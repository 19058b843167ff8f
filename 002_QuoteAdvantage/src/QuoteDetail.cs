using System;
using System.Collections;
using QuoteAdvantage.CrmSdk;

namespace QuoteAdvantage
{
	#region QuoteDetail Class
	/// <summary>
	/// One line item of a quote, kept as the CRM quotedetail with its qadv_* fields. A configured
	/// product is a root line (ConfigParentId is Guid.Empty); the options chosen for it are lines
	/// whose ConfigParentId is the QuoteDetailId of the line they belong to.
	/// </summary>
	public class QuoteDetail
	{
		private Guid		m_guidQuoteDetailId;
		private Guid		m_guidProductId;
		private Guid		m_guidUnitOfMeasureId;
		private Guid		m_guidConfigParentId;
		private int			m_nLineItemNumber;
		private int			m_nProductTypeCode = -1;
		private string		m_strCategoryId = "";
		private string		m_strProductNumber = "";
		private string		m_strConfigRuleFileName = "";
		private string		m_strName = "";
		private string		m_strProductDescription = "";
		private string		m_strProductCustomField1 = "";
		private string		m_strProductCustomField2 = "";
		private decimal		m_nQuantity = 1;
		private decimal		m_nPricePerUnit;
		private decimal		m_nManualDiscountAmount;
		private decimal		m_nPercentDiscount;
		private decimal		m_nPercentMarkup;
		private bool		m_bAllowDiscounting = true;
		private Quote		m_objQuoteOwner;


		#region Constructor and Destructor
		public QuoteDetail()
		{
		}
		#endregion


		#region Properties Section
		public Guid QuoteDetailId
		{
			get{return m_guidQuoteDetailId;}
			set{m_guidQuoteDetailId = value;}
		}
		public Guid ProductId
		{
			get{return m_guidProductId;}
			set{m_guidProductId = value;}
		}
		public Guid UnitOfMeasureId
		{
			get{return m_guidUnitOfMeasureId;}
			set{m_guidUnitOfMeasureId = value;}
		}
		public Guid ConfigParentId
		{
			get{return m_guidConfigParentId;}
			set{m_guidConfigParentId = value;}
		}
		public int LineItemNumber
		{
			get{return m_nLineItemNumber;}
			set{m_nLineItemNumber = value;}
		}
		public int ProductTypeCode
		{
			get{return m_nProductTypeCode;}
			set{m_nProductTypeCode = value;}
		}
		public string CategoryId
		{
			get{return m_strCategoryId;}
			set{m_strCategoryId = value;}
		}
		public string ProductNumber
		{
			get{return m_strProductNumber;}
			set{m_strProductNumber = value;}
		}
		public string ConfigRuleFileName
		{
			get{return m_strConfigRuleFileName;}
			set{m_strConfigRuleFileName = value;}
		}
		public string Name
		{
			get{return m_strName;}
			set{m_strName = value;}
		}
		public string ProductDescription
		{
			get{return m_strProductDescription;}
			set{m_strProductDescription = value;}
		}
		public string ProductCustomField1
		{
			get{return m_strProductCustomField1;}
			set{m_strProductCustomField1 = value;}
		}
		public string ProductCustomField2
		{
			get{return m_strProductCustomField2;}
			set{m_strProductCustomField2 = value;}
		}
		public decimal Quantity
		{
			get{return m_nQuantity;}
			set{m_nQuantity = value;}
		}
		public decimal PricePerUnit
		{
			get{return m_nPricePerUnit;}
			set{m_nPricePerUnit = value;}
		}
		/// <summary>
		/// A flat amount taken off the whole line (not per unit). A negative amount is a markup.
		/// </summary>
		public decimal ManualDiscountAmount
		{
			get{return m_nManualDiscountAmount;}
			set{m_nManualDiscountAmount = value;}
		}
		public decimal PercentDiscount
		{
			get{return m_nPercentDiscount;}
			set{m_nPercentDiscount = value;}
		}
		public decimal PercentMarkup
		{
			get{return m_nPercentMarkup;}
			set{m_nPercentMarkup = value;}
		}
		public bool AllowDiscounting
		{
			get{return m_bAllowDiscounting;}
			set{m_bAllowDiscounting = value;}
		}
		public Quote QuoteOwner
		{
			get{return m_objQuoteOwner;}
			set{m_objQuoteOwner = value;}
		}
		#endregion


		#region Initialization
		/// <summary>
		/// Makes this a root line of objQuote for objProduct: one unit at the product's price
		/// (the price-list price the engine loaded), in the product's unit of measure, or its
		/// default unit when none was chosen.
		/// </summary>
		public void Init(Quote objQuote, Product objProduct)
		{
			QuoteOwner = objQuote;
			ProductId = objProduct.ProductId;
			ProductNumber = objProduct.ProductNumber;
			Name = objProduct.Name;
			ProductDescription = objProduct.Description;
			ProductTypeCode = objProduct.ProductTypeCode;
			ProductCustomField1 = objProduct.CustomField1;
			ProductCustomField2 = objProduct.CustomField2;
			CategoryId = objProduct.CategoryId;
			AllowDiscounting = objProduct.AllowDiscounting;
			UnitOfMeasureId = objProduct.UnitOfMeasureId;
			if (UnitOfMeasureId == Guid.Empty)
				UnitOfMeasureId = objProduct.DefaultUnitOfMeasureId;
			PricePerUnit = objProduct.Price;
		}
		/// <summary>
		/// Same as above for an option of objParentItem.
		/// </summary>
		public void Init(Quote objQuote, QuoteDetail objParentItem, Product objProduct)
		{
			Init(objQuote, objProduct);
			ConfigParentId = objParentItem.QuoteDetailId;
		}
		#endregion


		#region Child items
		/// <summary>
		/// The lines whose parent is this line (one level only), in quote order.
		/// </summary>
		public ArrayList GetChildItemList()
		{
			ArrayList listChildItems = new ArrayList();

			foreach(QuoteDetail objItem in QuoteOwner.LineItems)
			{
				if (objItem.ConfigParentId == QuoteDetailId)
					listChildItems.Add(objItem);
			}

			return (listChildItems);
		}
		/// <summary>
		/// The children with this product number in this category, both compared without regard
		/// to case.
		/// </summary>
		public ArrayList FindChildItemList(string strProductNumber, string strCategoryId)
		{
			ArrayList listItems = new ArrayList();

			foreach(QuoteDetail objItem in GetChildItemList())
			{
				if ((String.Compare(objItem.ProductNumber, strProductNumber, true) == 0) &&
					(String.Compare(objItem.CategoryId, strCategoryId, true) == 0))
					listItems.Add(objItem);
			}

			return (listItems);
		}
		/// <summary>
		/// The first child with this product number and category, or null.
		/// </summary>
		public QuoteDetail FindChildItem(string strProductNumber, string strCategoryId)
		{
			return (QuoteOwner.FindCategoryItem(this, strCategoryId, strProductNumber));
		}
		/// <summary>
		/// The first child with this product number in any category, or null.
		/// </summary>
		public QuoteDetail FindChildItem(string strProductNumber)
		{
			foreach(QuoteDetail objItem in GetChildItemList())
			{
				if (String.Compare(objItem.ProductNumber, strProductNumber, true) == 0)
					return (objItem);
			}

			return (null);
		}
		#endregion


		#region Pricing
		/// <summary>
		/// Gross price of this line and all of its descendants: PricePerUnit times Quantity.
		/// </summary>
		private decimal CalculateNonDiscountPrice()
		{
			decimal nPrice = PricePerUnit * Quantity;

			foreach(QuoteDetail objChildItem in GetChildItemList())
				nPrice += objChildItem.CalculateNonDiscountPrice();

			return (nPrice);
		}
		/// <summary>
		/// Net price of the configured item: this line and all of its descendants, each
		/// PricePerUnit times Quantity less its ManualDiscountAmount.
		/// </summary>
		public decimal CalculatePrice()
		{
			decimal nPrice = (PricePerUnit * Quantity) - ManualDiscountAmount;

			foreach(QuoteDetail objChildItem in GetChildItemList())
				nPrice += objChildItem.CalculatePrice();

			return (nPrice);
		}
		/// <summary>
		/// This line's fixed discount as a multiplier of the item's gross price (this line and its
		/// descendants): 1 is no discount, 0.9 is 10% off, 1.1 a 10% markup. A zero gross price
		/// gives 1.
		/// </summary>
		public decimal ConvertFixedDiscountToPercentage()
		{
			decimal nGrossPrice = CalculateNonDiscountPrice();

			if (nGrossPrice == 0)
				return (1);
			return (Math.Round((nGrossPrice - ManualDiscountAmount) / nGrossPrice, 4));
		}
		/// <summary>
		/// Sets this line's fixed discount so that the item's gross price (this line and its
		/// descendants) is multiplied by nMultiplier, and shows the same as PercentDiscount or
		/// PercentMarkup. The whole discount sits on this line, which is the one the callers save.
		/// </summary>
		public void ApplyPercentageMultiplier(decimal nMultiplier)
		{
			SetMultiplier(nMultiplier);
			PercentDiscount = 0;
			PercentMarkup = 0;
			if (nMultiplier < 1)
				PercentDiscount = (1 - nMultiplier) * 100;
			else
				PercentMarkup = (nMultiplier - 1) * 100;
		}
		/// <summary>
		/// Recomputes the fixed discount from PercentDiscount and PercentMarkup: the markup is
		/// applied to the gross price and the discount taken off that.
		/// </summary>
		public void RefreshMultiplier()
		{
			SetMultiplier((1 - PercentDiscount / 100) * (1 + PercentMarkup / 100));
		}
		private void SetMultiplier(decimal nMultiplier)
		{
			ManualDiscountAmount = CalculateNonDiscountPrice() * (1 - nMultiplier);
		}
		#endregion


		#region Convert to CRM entity
		/// <summary>
		/// The whole line as a CRM quotedetail, for Create and Update. The price per unit is the
		/// configurator's, so it is marked as overridden. A line with no catalog product
		/// (write-in) carries its name as the product description.
		/// </summary>
		public quotedetail CreateCrmObject()
		{
			quotedetail objCrmItem = new quotedetail();

			objCrmItem.quotedetailid = new Key();
			objCrmItem.quotedetailid.Value = QuoteDetailId;
			objCrmItem.quoteid = new Lookup();
			objCrmItem.quoteid.type = EntityName.quote.ToString();
			objCrmItem.quoteid.Value = QuoteOwner.QuoteId;
			if (ProductId != Guid.Empty)
			{
				objCrmItem.productid = new Lookup();
				objCrmItem.productid.type = EntityName.product.ToString();
				objCrmItem.productid.Value = ProductId;
				objCrmItem.isproductoverridden = new CrmBoolean();
				objCrmItem.isproductoverridden.Value = false;
			}
			else
			{
				objCrmItem.productdescription = Name;
				objCrmItem.isproductoverridden = new CrmBoolean();
				objCrmItem.isproductoverridden.Value = true;
			}
			if (UnitOfMeasureId != Guid.Empty)
			{
				objCrmItem.uomid = new Lookup();
				objCrmItem.uomid.type = EntityName.uom.ToString();
				objCrmItem.uomid.Value = UnitOfMeasureId;
			}
			objCrmItem.lineitemnumber = new CrmNumber();
			objCrmItem.lineitemnumber.Value = LineItemNumber;
			objCrmItem.quantity = new CrmDecimal();
			objCrmItem.quantity.Value = Quantity;
			objCrmItem.ispriceoverridden = new CrmBoolean();
			objCrmItem.ispriceoverridden.Value = true;
			objCrmItem.priceperunit = new CrmMoney();
			objCrmItem.priceperunit.Value = PricePerUnit;
			objCrmItem.manualdiscountamount = new CrmMoney();
			objCrmItem.manualdiscountamount.Value = ManualDiscountAmount;
			objCrmItem.qadv_config_parent_id = (ConfigParentId == Guid.Empty) ? "" : ConfigParentId.ToString();
			objCrmItem.qadv_config_category_id = CategoryId;
			objCrmItem.qadv_allow_discounting = new CrmBoolean();
			objCrmItem.qadv_allow_discounting.Value = AllowDiscounting;
			objCrmItem.qadv_percentdiscount = new CrmFloat();
			objCrmItem.qadv_percentdiscount.Value = (double)PercentDiscount;
			objCrmItem.qadv_percentmarkup = new CrmFloat();
			objCrmItem.qadv_percentmarkup.Value = (double)PercentMarkup;

			return (objCrmItem);
		}
		/// <summary>
		/// Fills the line from CRM; objQuote becomes its owner. Absent fields give their empty
		/// value: no parent, no category, quantity 0, price 0, discounting allowed. The product
		/// number and name come later from the product (Engine.LoadQuoteProducts).
		/// </summary>
		public void LoadFromCrmQuoteDetail(quotedetail objCrmItem, Quote objQuote)
		{
			QuoteOwner = objQuote;
			QuoteDetailId = objCrmItem.quotedetailid.Value;
			ProductId = (objCrmItem.productid == null || objCrmItem.productid.IsNull) ? Guid.Empty : objCrmItem.productid.Value;
			UnitOfMeasureId = (objCrmItem.uomid == null || objCrmItem.uomid.IsNull) ? Guid.Empty : objCrmItem.uomid.Value;
			ProductDescription = (objCrmItem.productdescription == null) ? "" : objCrmItem.productdescription;
			LineItemNumber = (objCrmItem.lineitemnumber == null) ? 0 : objCrmItem.lineitemnumber.Value;
			Quantity = (objCrmItem.quantity == null) ? 0 : objCrmItem.quantity.Value;
			PricePerUnit = (objCrmItem.priceperunit == null) ? 0 : objCrmItem.priceperunit.Value;
			ManualDiscountAmount = (objCrmItem.manualdiscountamount == null) ? 0 : objCrmItem.manualdiscountamount.Value;
			ConfigParentId = String.IsNullOrEmpty(objCrmItem.qadv_config_parent_id) ? Guid.Empty : new Guid(objCrmItem.qadv_config_parent_id);
			CategoryId = (objCrmItem.qadv_config_category_id == null) ? "" : objCrmItem.qadv_config_category_id;
			AllowDiscounting = (objCrmItem.qadv_allow_discounting == null) ? true : objCrmItem.qadv_allow_discounting.Value;
			PercentDiscount = (objCrmItem.qadv_percentdiscount == null) ? 0 : (decimal)objCrmItem.qadv_percentdiscount.Value;
			PercentMarkup = (objCrmItem.qadv_percentmarkup == null) ? 0 : (decimal)objCrmItem.qadv_percentmarkup.Value;
		}
		#endregion
	}
	#endregion
}
