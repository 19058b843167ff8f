/*
 * Holds one CRM product's values as plain fields. LoadFromCrmProduct fills them from a CRM product
 * entity. Clone returns a new Product with the same values, so an instance can be handed out as a
 * copy while the original stays unchanged.
 */
using System;
using CrmSdk = QuoteAdvantage.CrmSdk;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// A product loaded from the CRM server.
	/// </summary>
	public class Product
	{
		#region Declarations

		/// <summary>
		/// LoadFromCrmProduct never sets this field, so it stays null unless a caller assigns
		/// CategoryId, and a reload keeps whatever value was there.
		/// </summary>
		private string m_strCategoryId;
		private Guid m_guidDefaultUnitOfMeasureId;
		private string m_strDescription;
		private bool m_bIsKit;
		private string m_strName;
		private Guid m_guidProductId;
		private string m_strProductNumber;
		private decimal m_nPrice;
		private Guid m_guidDefaultUomScheduleId;

		#endregion

		#region methods

		/// <summary>
		/// Constructor
		/// </summary>
		public Product()
		{
		}

		#endregion

		#region Properties

		public string CategoryId
		{
			get { return m_strCategoryId; }
			set { m_strCategoryId = value; }
		}
		public Guid DefaultUnitOfMeasureId
		{
			get { return m_guidDefaultUnitOfMeasureId; }
			set { m_guidDefaultUnitOfMeasureId = value; }
		}
		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}
		public bool IsKit
		{
			get { return m_bIsKit; }
			set { m_bIsKit = value; }
		}
		public decimal Price
		{
			get { return m_nPrice; }
			set { m_nPrice = value; }
		}
		public Guid ProductId
		{
			get { return m_guidProductId; }
			set { m_guidProductId = value; }
		}
		public string ProductNumber
		{
			get { return m_strProductNumber; }
			set { m_strProductNumber = value; }
		}
		public Guid DefaultUomScheduleId
		{
			get { return m_guidDefaultUomScheduleId; }
			set { m_guidDefaultUomScheduleId = value; }
		}

		#endregion

		/// <summary>
		/// Make a deep copy of this product class.
		/// </summary>
		/// <returns></returns>
		public Product Clone()
		{
			Product objClone = new Product();

			// Every field is a string, Guid, bool or decimal, so copying each one gives a product
			// whose later edits cannot reach this instance.
			objClone.CategoryId = this.m_strCategoryId;
			objClone.DefaultUnitOfMeasureId = this.m_guidDefaultUnitOfMeasureId;
			objClone.DefaultUomScheduleId = this.m_guidDefaultUomScheduleId;
			objClone.Description = this.m_strDescription;
			objClone.IsKit = this.m_bIsKit;
			objClone.Name = this.m_strName;
			objClone.ProductId = this.m_guidProductId;
			objClone.ProductNumber = this.m_strProductNumber;
			objClone.Price = this.m_nPrice;

			return objClone;
		}

		/// <summary>
		/// Load this product class from a CRM product business entity.
		/// </summary>
		/// <param name="objCrmProduct"></param>
		public void LoadFromCrmProduct(CrmSdk.product objCrmProduct)
		{
			DefaultUnitOfMeasureId = objCrmProduct.defaultuomid.Value;
			Description = objCrmProduct.description;
			IsKit = objCrmProduct.iskit.Value;
			Name = objCrmProduct.name;
			// A missing price becomes 0, so Price always holds a number after loading.
			if (objCrmProduct.price == null)
				Price = 0;
			else
				Price = objCrmProduct.price.Value;
			ProductId = objCrmProduct.productid.Value;
			ProductNumber = objCrmProduct.productnumber;
			// A missing schedule is stored as Guid.Empty, which also clears any schedule left from
			// an earlier load into this same instance.
			if (objCrmProduct.defaultuomscheduleid == null)
				DefaultUomScheduleId = Guid.Empty;
			else
				DefaultUomScheduleId = objCrmProduct.defaultuomscheduleid.Value;
		}
	} // class
} // namespace
