/*
 * Edits quotes held in a CRM web service, driven by XML configuration files stored beside the
 * executing assembly. Construction loads settings from CategoryList.xml, connects with either
 * configured NTLM credentials or the process's default credentials, and reads two optional custom
 * product attribute names. Root products are listed and added from CategoryList.xml. Each root
 * item can name a rule file, which in turn supplies child categories, auto-added items, linked
 * items and validation rules; child items can chain to further rule files. Products and units of
 * measure are cached in hashtables for the life of one Engine. SOAP faults are rethrown as
 * ApplicationException or ProductConfigException with the fault detail XML in the message.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;

using QuoteAdvantage.CrmSdk;

namespace QuoteAdvantage
{
	/// <summary>
	/// Summary description for Engine.
	/// </summary>
	public class Engine
	{
		/// <summary>
		/// CRM proxy created in Connect; every create, retrieve, update, delete and query in this
		/// class goes through it, so it must be set before any of them run.
		/// </summary>
		private CrmService			m_objService = null;
		/// <summary>
		/// Holds either the process's default credentials or an NTLM credential cache built in
		/// Connect, depending on whether MSCRM_UserID is configured.
		/// </summary>
		private ICredentials		m_objCredentials = null;
		/// <summary>
		/// Result of the WhoAmI request made while connecting; LoadOrganization reads the current
		/// user's BusinessUnitId from it.
		/// </summary>
		private WhoAmIResponse		m_objUserIdentity = null;
		/// <summary>
		/// Filled by Init from CategoryList.xml before Connect runs, because Connect reads Domain
		/// and WebService from it.
		/// </summary>
		private ConfiguratorSettings		m_objSettings = new ConfiguratorSettings();
		/// <summary>
		/// Maps a product Guid to the Product built by LoadProduct; hits return the cached instance
		/// itself, not a copy.
		/// </summary>
		Hashtable					m_objProductIdCache = new Hashtable(100);
		/// <summary>
		/// Maps an upper-cased product number to a Product; filled by both LoadProduct and
		/// LoadProductFromProductNumber, and the latter hands out clones of its entries.
		/// </summary>
		Hashtable					m_objProductNumberCache = new Hashtable(100);
		Hashtable					m_objQuoteDetailCache = new Hashtable(100);
		/// <summary>
		/// Maps a uom Guid to the CRM uom entity; LoadUnitOfMeasure clears and refills it from one
		/// query whenever a lookup misses.
		/// </summary>
		Hashtable					m_objUnitOfMeasureCache = new Hashtable(50);

		/// <summary>
		/// CRM attribute names taken from the ProductCustomData1 and ProductCustomData2 app
		/// settings; an empty string means the extra column is not requested.
		/// </summary>
		private String	m_strProductCustomField1	= "";
		private String	m_strProductCustomField2	= "";

		/// <summary>
		/// Read from the QuoteAdvantage.CrmSdk.CrmService app setting in Connect; it supplies the
		/// server for the NTLM credential and appears in connection error messages.
		/// </summary>
		string		m_strWebServiceUrl;
		/// <summary>
		/// Start time set at the beginning of Connect, from which DebugMessage measures elapsed
		/// seconds.
		/// </summary>
		DateTime	m_dtPerformanceTimer;
		/// <summary>
		/// Optional ASP.NET trace; DebugMessage writes only when it is set and enabled.
		/// </summary>
		TraceContext	m_objWebTrace = null;
		/// <summary>
		/// Directory holding the executing assembly; CategoryList.xml and every rule file name are
		/// resolved against it.
		/// </summary>
		string		m_strConfiguratorFolder;
		/// <summary>
		/// Source of the localized validation messages read by LoadString.
		/// </summary>
		ResourceManager	m_objResourceManager;

		/// <summary>
		/// 
		/// </summary>
		public string ProductCustomField1
		{
			// Returns the attribute name configured as ProductCustomData1, or an empty string when
			// that setting is absent.
			get
			{
				return m_strProductCustomField1;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string ProductCustomField2
		{
			// Returns the attribute name configured as ProductCustomData2, or an empty string when
			// that setting is absent.
			get
			{
				return m_strProductCustomField2;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public TraceContext WebTrace
		{
			get
			{
				return m_objWebTrace;
			}
			set
			{
				m_objWebTrace = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="objResourceManager"></param>
		public Engine(ResourceManager objResourceManager)
		{
			// The resource manager is stored before Init, and Init connects at once, so a CRM
			// connection failure surfaces from the constructor as a ProductConfigException.
			m_objResourceManager = objResourceManager;
			Init();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="trace"></param>
		/// <param name="objResourceManager"></param>
		public Engine(TraceContext trace, ResourceManager objResourceManager)
		{
			// The trace is assigned before Init so the debug messages written during Connect
			// already reach it.
			WebTrace = trace;
			m_objResourceManager = objResourceManager;
			Init();
		}

		/// <summary>
		/// Locates the configuration folder, loads settings, connects to CRM and then reads the
		/// custom field names; the order matters because Connect uses the loaded settings.
		/// </summary>
		private void Init()
		{
			Assembly 		assembly = Assembly.GetExecutingAssembly();
			String			assemblyPath = assembly.CodeBase.Replace("file:///", "");
			FileInfo		fileInfo = new FileInfo(assemblyPath);
	
			m_strConfiguratorFolder = fileInfo.DirectoryName;
			// Settings must load before Connect because the NTLM domain and the logged service
			// address come from them.
			m_objSettings.LoadSettings(m_strConfiguratorFolder + @"\CategoryList.xml");


			Connect();

			// A missing key leaves the field empty, which the product queries treat as "use the
			// placeholder name column instead".
			if (ConfigurationSettings.AppSettings["ProductCustomData1"] != null)
			{
				m_strProductCustomField1 = ConfigurationSettings.AppSettings["ProductCustomData1"];
			}

			if (ConfigurationSettings.AppSettings["ProductCustomData2"] != null)
			{
				m_strProductCustomField2 = ConfigurationSettings.AppSettings["ProductCustomData2"];
			}
		}

		/// <summary>
		/// Adds a new root level product to the quote
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objProduct"></param>
		/// <returns></returns>
		public QuoteDetail AddProduct(Quote objQuote, Product objProduct)
		{
			// Adds a root line item, creates it in CRM, appends it to the quote and then adds the
			// linked items that CategoryList.xml lists for it.
			QuoteDetail		objNewItem = new QuoteDetail();

			// The Guid is assigned here before Create; RemoveQuoteDetail later deletes the CRM
			// record by this same QuoteDetailId.
			objNewItem.QuoteDetailId = Guid.NewGuid();
			objNewItem.Init(objQuote, objProduct);
			// The number is the count before the append, so numbering starts at 0; a quote already
			// holding 3 items gives the new one number 3, and LoadLineItems sorts by this value.
			objNewItem.LineItemNumber = objQuote.LineItems.Count;

			DebugMessage("AddProduct(Quote, Product, CategoryId)\r\n");

			try 
			{
				quotedetail		objCrmLineItem;

				objCrmLineItem = objNewItem.CreateCrmObject();

				// Create runs before the local append, so a SOAP failure leaves the quote's
				// LineItems unchanged.
				m_objService.Create(objCrmLineItem);
				objQuote.LineItems.Add(objNewItem);

				// Linked items are added only after the parent is in LineItems; a failure here is
				// an ApplicationException, which the SoapException handler below does not catch,
				// so the parent record stays in CRM.
				AddParentProductLinkedItems(objQuote, objNewItem);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				// The message carries the SOAP fault detail XML together with the exception
				// source.
				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new ProductConfigException("Unable to Add Product. " + strMessage, ex);
							
			}
			
			return objNewItem;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objProduct"></param>
		/// <param name="strCategoryId"></param>
		/// <param name="unitOfMeasureId"></param>
		/// <returns></returns>
		public QuoteDetail AddChildProduct(Quote objQuote, QuoteDetail objParentItem, Product objProduct, string strCategoryId, Guid unitOfMeasureId)
		{
			// Creates a child line item under objParentItem with the given category id and unit of
			// measure, stores it in CRM and appends it to the quote.
			DebugMessage("AddChildProduct()\r\n");

			QuoteDetail		objNewItem = new QuoteDetail();

			objNewItem.QuoteDetailId = Guid.NewGuid();
			objNewItem.Init(objQuote, objParentItem, objProduct);
			objNewItem.CategoryId = strCategoryId;
			// A new child takes the parent's quantity; ChangeParentItemQty keeps the two aligned
			// afterwards.
			objNewItem.Quantity = objParentItem.Quantity;
			objNewItem.LineItemNumber = objQuote.LineItems.Count;
			// Set after Init, so whatever Init assigned to AllowDiscounting is overwritten with
			// true.
			objNewItem.AllowDiscounting = true;
			
			// Guid.Empty means "no override" and keeps whatever unit of measure Init assigned.
			if (unitOfMeasureId != Guid.Empty)
			{
				objNewItem.UnitOfMeasureId = unitOfMeasureId;
			}

			try
			{
				quotedetail		objCrmLineItem;

				objCrmLineItem = objNewItem.CreateCrmObject();

				// As in AddProduct, the CRM record is created before the local append, so a
				// failure leaves LineItems untouched.
				m_objService.Create(objCrmLineItem);
				objQuote.LineItems.Add(objNewItem);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				// This overload wraps the SOAP fault in an ApplicationException that carries only
				// the text, with no inner exception.
				throw new System.ApplicationException("Unable to Add Product. " + strMessage);
							
			}
			
			return objNewItem;
		}


		/// <summary>
		/// Creates a new product in CRM
		/// </summary>
		/// <param name="objProduct"></param>
		/// <returns></returns>
		public Product AddProductCatalogEntry(Product objProduct)
		{
			// Creates a new product record in CRM from objProduct and returns the same instance,
			// now holding the fresh id.
			DebugMessage("AddProductCatalogEntry()\r\n");

			try 
			{
				//	Establish a new GUID for this product
				objProduct.ProductId = Guid.NewGuid();

				product		objCrmProduct;

				objCrmProduct = objProduct.CreateCrmObject();

				m_objService.Create(objCrmProduct);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new System.ApplicationException("Unable to Add Product Catalog Entry. " + strMessage);
							
			}
			

			return objProduct;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		private void AddParentProductLinkedItems(Quote objQuote, QuoteDetail objParentItem)
		{
			// Adds linked items for a root item by finding its Category in CategoryList.xml, then
			// the Item whose productId equals the parent's product number, and passing each
			// LinkedItem child to AddParentProductLinkedItem.
			DebugMessage("AddParentProductLinkedItems() Parent Product = " + objParentItem.ProductNumber);

			try 
			{
				XmlNode			nodeCategoryList = LoadProductCategoryList();

				if (nodeCategoryList != null)
				{
					// An XPath starting with "//" searches the whole document regardless of the
					// node it is run from, and the categoryId compare is exact and case-sensitive.
					XmlNode			nodeCategory = nodeCategoryList.SelectSingleNode("//Category[@categoryId='" + objParentItem.CategoryId + "']");

					if (nodeCategory != null)
					{
						foreach(XmlNode objNode in nodeCategory.ChildNodes)
						{
							if (objNode.NodeType == XmlNodeType.Element && objNode.Name == "Item")
							{
								// Every element named Item must carry productId; this comparison
								// is case-sensitive, unlike the upper-cased compare in
								// GetProductNode.
								if (objNode.Attributes["productId"].Value == objParentItem.ProductNumber)
								{
									foreach(XmlNode objSubNode in objNode.ChildNodes)
									{
										if (objSubNode.Name == "LinkedItem")
										{
											AddParentProductLinkedItem(objSubNode, nodeCategory, objQuote, objParentItem);
										}
									}
								}
							}
						}
					}
				}
			} 
			catch(Exception ex)
			{
				// Any failure, including one from AddChildProduct, is wrapped with the parent's
				// product number and kept as the inner exception.
				throw new System.ApplicationException("Error while adding linked items for parent product " + objParentItem.ProductNumber + " from CategoryList.xml", ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objRule"></param>
		/// <param name="nodeCategory"></param>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		private void AddParentProductLinkedItem(XmlNode objRule, XmlNode nodeCategory, Quote objQuote, QuoteDetail objParentItem)
		{
			// The LinkedItem element's text is the product number of the item to add.
			string	strLinkedItem = objRule.InnerText;

			DebugMessage("AddParentProductLinkedItem() Parent Product = " + objParentItem.ProductNumber + ", LinkedItem = " + strLinkedItem);

			// Linked children get a synthetic category id, the parent's category followed by "
			// LinkedItem For " and the parent's ProductId; UpdateLineItems looks for that marker
			// and never removes such children.
			string			strConfigCategoryId = objParentItem.CategoryId + " LinkedItem For " + objParentItem.ProductId;
			// If a child with this number and marker category already exists, nothing is added, so
			// running the same rules twice does not duplicate linked items.
			QuoteDetail		objChildItem = objParentItem.FindChildItem(strLinkedItem, strConfigCategoryId);
			
			if (objChildItem == null)
			{
				Product			objProduct = LoadProductFromProductNumber(strLinkedItem, objParentItem.QuoteOwner.PriceLevelId);
				
				// A product number not found in CRM yields the CreateEmptyProduct placeholder,
				// which sets no ProductId; an empty id is treated here as a failed load.
				if (objProduct.ProductId == Guid.Empty)
				{
					throw new System.ApplicationException("Error while adding linked item for parent product " + objParentItem.ProductNumber + ".  Unable to load linked item with Product ID:  " + strLinkedItem);
				}
				
				// The uom attribute is required on LinkedItem; an empty value selects the
				// product's default unit, and any other value must parse as a Guid or the Guid
				// constructor throws a FormatException.
				string			strUnitOfMeasureId = objRule.Attributes["uom"].Value;
				Guid			unitOfMeasureId;

				if (strUnitOfMeasureId == "")
				{
					unitOfMeasureId = objProduct.DefaultUnitOfMeasureId;
				}
				else
				{
					unitOfMeasureId = new Guid(strUnitOfMeasureId);
				}

				AddChildProduct(objQuote, objParentItem, objProduct, strConfigCategoryId, unitOfMeasureId);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objProduct"></param>
		private void AddLinkedItems(Quote objQuote, QuoteDetail objParentItem, QuoteDetail objProduct)
		{
			// Adds linked items for a child item by reading its parent's rule file, finding the
			// top-level category element matching the child's CategoryId, then the Item matching
			// its product number.
			try 
			{
				XmlNode			nodeCategoryList = LoadCategoryList(objParentItem);

				if (nodeCategoryList != null)
				{
					foreach(XmlNode objNode in nodeCategoryList.ChildNodes)
					{
						// Only direct children of the rule file's root are scanned here, and each
						// element among them must have a categoryId attribute or the lookup
						// throws.
						if (objNode.NodeType == XmlNodeType.Element && objNode.Attributes["categoryId"].Value == objProduct.CategoryId)
						{
							foreach(XmlNode objSubNode in objNode.ChildNodes)
							{
								if (objSubNode.NodeType == XmlNodeType.Element && objSubNode.Name == "Item")
								{
									if (objSubNode.Attributes["productId"].Value == objProduct.ProductNumber)
									{
										foreach(XmlNode objRule in objSubNode.ChildNodes)
										{
											if (objRule.Name == "LinkedItem")
											{
												AddLinkedItem(objRule, objQuote, objParentItem, objProduct);
											}
										}
									}
								}
							}
						}
					}
				}
			} 
			catch(Exception ex)
			{
				// Wraps every failure with the parent's product number and rule file name, keeping
				// the original as the inner exception.
				throw new System.ApplicationException("Error while adding linked items for " + objParentItem.ProductNumber + " from " + objParentItem.ConfigRuleFileName, ex);
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="objRule"></param>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objProduct"></param>
		private void AddLinkedItem(XmlNode objRule, Quote objQuote, QuoteDetail objParentItem, QuoteDetail objProduct)
		{
			// Works like AddParentProductLinkedItem but for a child item; the existence check
			// searches objParentItem's children, while a new item is created with objProduct as
			// its parent.
			string	strLinkedItem = objRule.InnerText;

			DebugMessage("AddLinkedItem() Parent Product = " + objProduct.ProductNumber + ", LinkedItem = " + strLinkedItem);

			// Same marker format as for root items: the child's category, " LinkedItem For ", then
			// the child's ProductId.
			string			strConfigCategoryId = objProduct.CategoryId + " LinkedItem For " + objProduct.ProductId;
			QuoteDetail		objChildItem = objParentItem.FindChildItem(strLinkedItem, strConfigCategoryId);
			
			if (objChildItem == null)
			{
				// There is no empty-product check here, so an unknown product number adds the
				// placeholder product as a line item.
				Product			objLinkedProduct = LoadProductFromProductNumber(strLinkedItem, objParentItem.QuoteOwner.PriceLevelId);
				// The uom attribute follows the same rule as for root items: empty selects the
				// default unit, otherwise it must be a Guid.
				string			strUnitOfMeasureId = objRule.Attributes["uom"].Value;
				Guid			unitOfMeasureId;

				if (strUnitOfMeasureId == "")
				{
					unitOfMeasureId = objLinkedProduct.DefaultUnitOfMeasureId;
				}
				else
				{
					unitOfMeasureId = new Guid(strUnitOfMeasureId);
				}
				
				AddChildProduct(objQuote, objProduct, objLinkedProduct, strConfigCategoryId, unitOfMeasureId);
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objParentProduct"></param>
		/// <param name="objOrganization"></param>
		public void AutoAddChildProducts(Quote objQuote, QuoteDetail objParentProduct, Organization objOrganization)
		{
			// Reads the parent's rule file and, for each category element, adds the items marked
			// autoAdd="true". A MultiSelect category adds every such item; any other type stops
			// after the first one. For example, a category whose items are marked true, false and
			// true adds only the first when single-select, but the first and third when
			// MultiSelect. An added item with a non-empty ruleFileName has its own auto-add items
			// added recursively.
			try 
			{
				XmlNode			nodeCategoryList = LoadCategoryList(objParentProduct);

				if (nodeCategoryList != null)
				{
					foreach(XmlNode objCategory in nodeCategoryList.ChildNodes)
					{
						if (objCategory.NodeType == XmlNodeType.Element)
						{
							// Every category element must carry categoryId; a missing one throws
							// and is wrapped by the outer catch.
							string			strCategoryId = objCategory.Attributes["categoryId"].Value;
							bool			bMultiSelect = false;

							if (objCategory.Attributes["type"] != null)
							{
								string		strType;

								strType = objCategory.Attributes["type"].Value;

								if (strType == "MultiSelect")
								{
									bMultiSelect = true;
								}
							}

							// Reset for each category, so the single-select limit applies per
							// category and not across the whole file.
							bool	bItemAdded = false;

							foreach(XmlNode objNode in objCategory.ChildNodes)
							{
								if (bMultiSelect || !bItemAdded)
								{
									// Elements without an autoAdd attribute, such as EmptyItem,
									// are skipped entirely.
									if (objNode.NodeType == XmlNodeType.Element && objNode.Attributes["autoAdd"] != null)
									{
										bool	bAutoAdd = false;

										try
										{
											string		strAutoAdd;

											strAutoAdd = objNode.Attributes["autoAdd"].Value;
											// Convert.ToBoolean accepts "true" or "false" in any
											// letter case; other text such as "yes" throws and is
											// rethrown with the category id.
											bAutoAdd = Convert.ToBoolean(strAutoAdd);
										}
										catch(Exception ex)
										{
											throw new System.Exception("Invalid auto-add value in category: " + strCategoryId, ex);
										}

										if (bAutoAdd)
										{
											string			strProductId = objNode.Attributes["productId"].Value;
											// The new child is created through the product-number
											// overload, which also applies allowDiscounting and
											// the unit-of-measure override from the rule node.
											QuoteDetail		objChildItem = AddChildProduct(strProductId, strCategoryId, nodeCategoryList, objQuote, objParentProduct, objOrganization);

											bItemAdded = true;

											if (objNode.Attributes["ruleFileName"] != null)
											{
												string	strRuleFileName;

												strRuleFileName = objNode.Attributes["ruleFileName"].Value;
												if (strRuleFileName != "")
												{
													// The recursion passes the new child, whose rule
													// file GetRuleFileName then resolves through its
													// parent's rule file.
													AutoAddChildProducts(objQuote, objChildItem, objOrganization);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			} 
			catch(Exception ex)
			{
				// Nested calls each wrap their own failures, so an error deep in a rule chain
				// arrives as a chain of ApplicationExceptions.
				throw new System.ApplicationException("Error while auto-adding products from " + objParentProduct.ConfigRuleFileName, ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <param name="strCategoryId"></param>
		/// <param name="objNodeRoot"></param>
		/// <param name="objQuote"></param>
		/// <param name="objParentProduct"></param>
		/// <param name="objOrganization"></param>
		/// <returns></returns>
		public QuoteDetail AddChildProduct(string strProductNumber, string strCategoryId, XmlNode objNodeRoot, Quote objQuote, QuoteDetail objParentProduct, Organization objOrganization)
		{
			// Resolves a product number to a product priced at the quote's price level, applies
			// the rule file's allowDiscounting and unit-of-measure settings, and creates the child
			// line item.
			QuoteDetail objChildItem = null;

			Product objProduct = LoadProductFromProductNumber(strProductNumber, objQuote.PriceLevelId);

			// The category id is set before the node lookup and ApplyUnitOfMeasure, because both
			// of those locate the rule node by CategoryId.
			objProduct.CategoryId = strCategoryId;

			// The category and Item must exist in objNodeRoot; GetProductNode returns null
			// otherwise, and the attribute read below would then throw.
			XmlNode objProductNode = GetProductNode(objNodeRoot, strCategoryId, objProduct.ProductNumber);

			if (objProductNode.Attributes["allowDiscounting"] != null)
			{
				objProduct.AllowDiscounting = Convert.ToBoolean(objProductNode.Attributes["allowDiscounting"].Value);
			}

			ApplyUnitOfMeasure(objNodeRoot, objProduct, objOrganization);

			if (objProduct != null)
			{
				// ApplyUnitOfMeasure has just set UnitOfMeasureId to the configured override or
				// the product default; Guid.Empty would keep the unit Init assigned.
				objChildItem = AddChildProduct(objQuote, objParentProduct, objProduct, strCategoryId, objProduct.UnitOfMeasureId);
			}

			return objChildItem;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="strQuoteDetailId"></param>
		/// <param name="nNewQty"></param>
		public void ChangeParentItemQty(Quote objQuote, string strQuoteDetailId, int nNewQty)
		{
			// The id string must parse as a Guid, and the detail must exist on the quote for the
			// calls below to succeed.
			QuoteDetail		objQuoteDetail = objQuote.FindQuoteDetail(new Guid(strQuoteDetailId));
			// The child list is taken before the update, and each child is then set to the same
			// quantity through a recursive call, so grandchildren change too; setting a parent to
			// 5 makes it and every descendant 5, each with its own CRM update.
			ArrayList		childItemList = objQuoteDetail.GetChildItemList();

			objQuoteDetail.Quantity = (decimal)nNewQty;
			UpdateQuoteDetail(objQuoteDetail);

			foreach(QuoteDetail objChildItem in childItemList)
			{
				ChangeParentItemQty(objQuote, objChildItem.QuoteDetailId.ToString(), nNewQty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objParentItem"></param>
		/// <returns></returns>
		public string GetRuleFileName(QuoteDetail objParentItem)
		{
			// Returns the rule file name for an item, or "" if it has none. A root item uses its
			// cached ConfigRuleFileName or looks it up in CategoryList.xml and stores the result.
			// A child item reads ruleFileName from its Item node in its parent's rule file, and
			// that result is not cached.
			DebugMessage("GetRuleFileName() 1");

			string		strRuleFile = "";

			//	This is a parent item
			if (objParentItem.ConfigParentId == Guid.Empty)
			{
				strRuleFile = objParentItem.ConfigRuleFileName;

				// An empty cached name triggers a fresh CategoryList.xml read on every call for
				// root items that have no rule file.
				if (strRuleFile == "")
				{
					XmlNode			nodeRoot = LoadProductCategoryList();
					XmlNode			nodeCategory = nodeRoot.SelectSingleNode("//Category[@categoryId='" + objParentItem.CategoryId + "']");

					if (nodeCategory != null)
					{
						// The productId compare in this XPath is exact and case-sensitive.
						XmlNode		nodeItem = nodeCategory.SelectSingleNode("Item[@productId='" + objParentItem.ProductNumber + "']");
						if (nodeItem != null)
						{
							XmlAttribute	attrRuleFile = nodeItem.Attributes["ruleFileName"];

							if (attrRuleFile != null)
							{
								strRuleFile = attrRuleFile.Value;
								// Caching the name on the item means later calls for this root
								// item skip the file read.
								objParentItem.ConfigRuleFileName = strRuleFile;
							}
						}
					}
				}
			}

			//	This is a child item
			else
			{
				// LoadCategoryList calls back into GetRuleFileName for the parent, so the lookup
				// climbs to the root. For example, with root A using a.xml, child B's rule name
				// comes from a.xml and grandchild C's rule name comes from B's rule file.
				QuoteDetail		objParentParent = objParentItem.QuoteOwner.FindQuoteDetail(objParentItem.ConfigParentId);
				XmlNode			nodeRoot = LoadCategoryList(objParentParent);
				// The parent must have a rule file and list this item in it; otherwise nodeRoot or
				// nodeProduct is null and the following lines throw.
				XmlNode nodeProduct	= GetProductNode(nodeRoot, objParentItem.CategoryId, objParentItem.ProductNumber);

				if (nodeProduct.Attributes["ruleFileName"] != null)
				{
					strRuleFile = nodeProduct.Attributes["ruleFileName"].Value;
				}
			}

			DebugMessage("GetRuleFileName() 2");

			return strRuleFile;
		}

		/// <summary>
		/// Loads the current organization object from CRM
		/// </summary>
		/// <returns></returns>
		public Organization LoadOrganization()
		{
			// Needs a successful Connect, because it starts from the business unit reported by
			// WhoAmI. It makes two round trips: one for the business unit with all columns, then
			// one for its organization with only the currency and id columns.
			DebugMessage("LoadOrganization()");

			Organization		objOrganization = null;

			TargetRetrieveBusinessUnit businessUnitTarget 	= new TargetRetrieveBusinessUnit();
			
			businessUnitTarget.EntityId		= m_objUserIdentity.BusinessUnitId;
			
			RetrieveRequest buRequest 		= new RetrieveRequest();
			buRequest.Target					= businessUnitTarget;
			buRequest.ColumnSet				= new AllColumns();

			RetrieveResponse retBUResponse	= (RetrieveResponse) m_objService.Execute(buRequest);
			businessunit bu 				= (businessunit) retBUResponse.BusinessEntity;

			ColumnSet    columns = new ColumnSet();
			columns.Attributes = new string[] {"currencyformatcode", "currencysymbol", "organizationid"};
			organization objCrmOrganization = (organization) m_objService.Retrieve(EntityName.organization.ToString(), bu.organizationid.Value, columns);
			objOrganization = new Organization();
			objOrganization.LoadFromCrmOrganization(objCrmOrganization);
			
			return objOrganization;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="quoteId"></param>
		/// <returns></returns>
		public Quote LoadQuote(Guid quoteId)
		{
			// Loads the header first because the line-item query filters on the QuoteId that
			// LoadFromCrmQuote sets.
			Quote		objQuote = new Quote();

			try 
			{
				//	Load the quote itself
				DebugMessage("LoadQuote('" + quoteId.ToString() + "')");

				LoadQuoteHeader(quoteId, objQuote);
				LoadLineItems(objQuote);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new System.ApplicationException("Unable to load quote.  " + strMessage);
							
			}

			return objQuote;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public XmlNode LoadProductCategoryList()
		{
			// Reads CategoryList.xml from disk on every call and returns its CategoryList child
			// element, or null if the root has none.
			DebugMessage("Engine.LoadProductCategoryList() 1");

			XmlDocument		doc = new XmlDocument();
			string			strPath = m_strConfiguratorFolder + @"\CategoryList.xml";

			// A null resolver stops the document from fetching external DTDs or entities while
			// loading.
			doc.XmlResolver = null;
			doc.Load(strPath);

			XmlNode			nodeRoot = doc.DocumentElement;
			XmlNode			nodeCategoryList = null;

			// If the root holds several CategoryList elements, the last one is returned.
			foreach(XmlNode objChildNode in nodeRoot.ChildNodes)
			{
				if (objChildNode.Name == "CategoryList")
				{
					nodeCategoryList = objChildNode;
				}
			}

			DebugMessage("Engine.LoadProductCategoryList() 2");

			return nodeCategoryList;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objParentItem"></param>
		/// <returns></returns>
		public XmlNode LoadCategoryList(QuoteDetail objParentItem)
		{
			// Returns the root element of the item's rule file, loaded from the configuration
			// folder, or null when GetRuleFileName finds no rule file.
			DebugMessage("LoadCategoryList() 1");

			XmlNode		nodeRoot = null;
			string		strRuleFile = GetRuleFileName(objParentItem);

			if (strRuleFile != "")
			{
				XmlDocument		doc = new XmlDocument();
				string			strPath = m_strConfiguratorFolder + @"\" + strRuleFile;

				doc.XmlResolver = null;
				doc.Load(strPath);
				nodeRoot = doc.DocumentElement;
			}

			DebugMessage("LoadCategoryList() 2");

			return nodeRoot;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strCategoryId"></param>
		/// <param name="guidPriceLevelId"></param>
		/// <returns></returns>
		public ArrayList LoadCategoryItems(string strCategoryId, Guid guidPriceLevelId)
		{
			// Lists the products of one CategoryList.xml category at the given price level, in
			// document order.
			ArrayList		productList = new ArrayList();

			XmlDocument		doc = new XmlDocument();
			string			strPath = m_strConfiguratorFolder + @"\CategoryList.xml";

			doc.XmlResolver = null;
			doc.Load(strPath);

			XmlNode			objNodeRoot = doc.DocumentElement;
			// An XPath starting with "//" finds the first Category with this exact categoryId
			// anywhere in the file; if there is none, the empty list is returned.
			XmlNode			nodeCategory = doc.SelectSingleNode("//Category[@categoryId='" + strCategoryId + "']");

			if (nodeCategory != null)
			{
				foreach(XmlNode objChildNode in nodeCategory.ChildNodes)
				{
					if (objChildNode.Name == "Item")
					{
						if (objChildNode.Attributes["productId"] == null)
						{
							// Thrown before the try block, so this message is not wrapped by the
							// catch below.
							throw new System.ApplicationException("Error processing CategoryList.xml file. 'productId' attribute was not found.");
						}

						try 
						{
							string	strProductId = objChildNode.Attributes["productId"].Value;

							// Unknown product numbers come back as "Unable to load product"
							// placeholders and still appear in the list.
							Product	objProduct = LoadProductFromProductNumber(strProductId, guidPriceLevelId);

							if (objProduct != null)
							{
								objProduct.CategoryId = strCategoryId;
								// Discounting defaults to true and is turned off only by an
								// explicit allowDiscounting attribute, which Convert.ToBoolean
								// must be able to parse.
								objProduct.AllowDiscounting = true;

								if (objChildNode.Attributes["allowDiscounting"] != null)
								{
									objProduct.AllowDiscounting = Convert.ToBoolean(objChildNode.Attributes["allowDiscounting"].Value);
								}

								productList.Add(objProduct);
							}
						} 
						catch(Exception ex)
						{
							throw new System.ApplicationException("Error processing CategoryList.xml file.", ex);
						}
					}
				}
			}

			return productList;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="priceLevelId"></param>
		/// <returns></returns>
		public Product LoadProduct(Guid productId, Guid priceLevelId)
		{
			// A cache hit returns the shared cached instance, so changes a caller makes to it are
			// seen by every later caller; LoadProductFromProductNumber returns clones instead.
			Product			objProduct = (Product)m_objProductIdCache[productId];


			if (objProduct == null)
			{
				try 
				{
					DebugMessage("LoadProduct('" + productId.ToString() + "," + priceLevelId.ToString() + "')");

					ColumnSet				columns = new ColumnSet();
					// The twelve entries end with two "name" placeholders at indexes 10 and 11,
					// which are replaced by the configured custom attribute names; when neither is
					// configured, name is simply requested three times.
					columns.Attributes = new string[] 
						{"defaultuomid",
							"description",
							"iskit",
							"name",
							"price",
							"productid",
							"productnumber",
							"producttypecode",
							"producturl",
							"standardcost",
							"name",
							"name"};

					// Set the custom field names to returned columns.
					if (m_strProductCustomField1 != "")
					{
						columns.Attributes[10] = m_strProductCustomField1;
					}
				
					if (m_strProductCustomField2 != "")
					{
						columns.Attributes[11] = m_strProductCustomField2;
					}

					ConditionExpression		filterCriteria = new ConditionExpression();
					filterCriteria.AttributeName = "productid";
					filterCriteria.Operator = ConditionOperator.Equal;
					filterCriteria.Values = new object[1];
					filterCriteria.Values[0] = productId;

					FilterExpression		productCriteriaFilter = new FilterExpression();
					productCriteriaFilter.FilterOperator = LogicalOperator.And;
					productCriteriaFilter.Conditions = new ConditionExpression[] {filterCriteria};

					QueryExpression			objQuery = new QueryExpression();
					objQuery.EntityName = EntityName.product.ToString();
					objQuery.ColumnSet = columns;
					objQuery.Criteria = productCriteriaFilter;
					
					BusinessEntityCollection	productResults = m_objService.RetrieveMultiple(objQuery);

					// The query matches on productid, so at most the first result is used.
					if (productResults.BusinessEntities.Length > 0)
					{
						objProduct = new Product();
						objProduct.LoadFromCrmProduct((product)productResults.BusinessEntities[0], m_strProductCustomField1, m_strProductCustomField2);
						// When no price list row exists for this price level, the product's list
						// price is used instead.
						ProductPriceLevel	productPriceLevel = LoadProductPriceLevel(priceLevelId, objProduct.ProductId);

						if (productPriceLevel == null)
						{
							objProduct.Price = objProduct.ListPrice;
						}
						else
						{
							objProduct.Price = productPriceLevel.Amount;
						}
					}
					else
					{
						// An id missing from CRM gets a placeholder whose product number is the
						// Guid text, and that placeholder is cached like a real product, so CRM is
						// not asked again for the same id.
						objProduct = CreateEmptyProduct(productId.ToString());
					}

					// Hashtable.Add throws on a duplicate key, so the number cache is filled only
					// when that number is not already present.
					if (m_objProductNumberCache[objProduct.ProductNumber.ToUpper()] == null)
					{
						m_objProductNumberCache.Add(objProduct.ProductNumber.ToUpper(), objProduct);
					}
					m_objProductIdCache.Add(productId, objProduct);
				} 
				catch(SoapException ex)
				{
					string		strMessage;

					strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
					// The product Guid is included in the message to identify which lookup failed.
					throw new System.ApplicationException("Unable to load Product GUID: " + productId + "Error: " + strMessage);
				}
			}

			return objProduct;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <returns></returns>
		public Product CreateEmptyProduct(string strProductNumber)
		{
			Product		objProduct = new Product();

			objProduct.ProductNumber = strProductNumber;
			objProduct.Name = "Unable to load product " + strProductNumber;
			objProduct.Description = "Unable to load product " + strProductNumber;
			objProduct.ListPrice = (decimal)00.00;
			objProduct.Price = (decimal)00.00;
			objProduct.StandardCost = (decimal)00.00;

			return objProduct;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="priceLevelId"></param>
		/// <param name="productId"></param>
		/// <returns></returns>
		public ProductPriceLevel LoadProductPriceLevel(Guid priceLevelId, Guid productId)
		{
			// Returns the first productpricelevel row matching both the product and the price
			// level, or null if none match; callers fall back to ListPrice on null.
			DebugMessage("LoadProductPriceLevel('" + priceLevelId + ", " + productId + "')");

			ProductPriceLevel	objProductPriceLevel = null;

			ColumnSet				columns = new ColumnSet();
			columns.Attributes = new string[] {"amount", "pricelevelid", "productid"};

			ConditionExpression		filterByProductId = new ConditionExpression();
			filterByProductId.AttributeName = "productid";
			filterByProductId.Operator = ConditionOperator.Equal;
			filterByProductId.Values = new object[1];
			filterByProductId.Values[0] = productId;

			ConditionExpression		filterByPriceLevelId = new ConditionExpression();
			filterByPriceLevelId.AttributeName = "pricelevelid";
			filterByPriceLevelId.Operator = ConditionOperator.Equal;
			filterByPriceLevelId.Values = new object[1];
			filterByPriceLevelId.Values[0] = priceLevelId;

			FilterExpression		productPriceLevelFilter = new FilterExpression();
			productPriceLevelFilter.FilterOperator = LogicalOperator.And;
			productPriceLevelFilter.Conditions = new ConditionExpression[] {filterByProductId, filterByPriceLevelId};

			QueryExpression			objQuery = new QueryExpression();
			objQuery.EntityName = EntityName.productpricelevel.ToString();
			objQuery.ColumnSet = columns;
			objQuery.Criteria = productPriceLevelFilter;
					
			BusinessEntityCollection	productPriceLevelResults = m_objService.RetrieveMultiple(objQuery);

			if (productPriceLevelResults.BusinessEntities.Length > 0)
			{
				objProductPriceLevel = new ProductPriceLevel();
				objProductPriceLevel.LoadFromCrmPriceLevel((productpricelevel)productPriceLevelResults.BusinessEntities[0]);
			}
			return objProductPriceLevel;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <param name="guidPriceLevelId"></param>
		/// <returns></returns>
		public Product LoadProductFromProductNumber(string strProductNumber, Guid guidPriceLevelId)
		{
			// Looks up a product by number, cached under the upper-cased number, and always hands
			// the caller its own copy.
			Product		objProduct = null;

			DebugMessage("LoadProductProductNumber('" + strProductNumber + "', '" + guidPriceLevelId.ToString() + ")");

			objProduct = (Product)m_objProductNumberCache[strProductNumber.ToUpper()];

			if (objProduct == null)
			{
				ColumnSet				columns = new ColumnSet();
				// This list has eleven entries and omits producttypecode; indexes 9 and 10 hold
				// "name" placeholders that are replaced by the custom attribute names.
				columns.Attributes = new string[] 
									 {"defaultuomid",
										"description",
										"iskit",
										"name",
										"price",
										"productid",
										"producturl",
										"productnumber",
										"standardcost",
										"name",
										"name"};

				if (m_strProductCustomField1 != "")
				{
					columns.Attributes[9] = m_strProductCustomField1;
				}
				
				if (m_strProductCustomField2 != "")
				{
					columns.Attributes[10] = m_strProductCustomField2;
				}


				ConditionExpression		filterCriteria = new ConditionExpression();
				filterCriteria.AttributeName = "productnumber";
				filterCriteria.Operator = ConditionOperator.Equal;
				filterCriteria.Values = new object[1];
				// The query uses the number exactly as given, while the cache key is upper-cased,
				// so the cache lookup is case-insensitive even though the CRM query is not.
				filterCriteria.Values[0] = strProductNumber;

				FilterExpression		productCriteriaFilter = new FilterExpression();
				productCriteriaFilter.FilterOperator = LogicalOperator.And;
				productCriteriaFilter.Conditions = new ConditionExpression[] {filterCriteria};

				QueryExpression		objQuery = new QueryExpression();
				objQuery.EntityName = EntityName.product.ToString();
				objQuery.ColumnSet = columns;
				objQuery.Criteria = productCriteriaFilter;
					
				BusinessEntityCollection	productResults = m_objService.RetrieveMultiple(objQuery);

				if (productResults.BusinessEntities.Length > 0)
				{
					objProduct = new Product();
					objProduct.LoadFromCrmProduct((product)productResults.BusinessEntities[0], m_strProductCustomField1, m_strProductCustomField2);
					DebugMessage("Product loaded successfully");
				}

				if (objProduct == null)
				{
					// The placeholder is returned without being cached, so the next request for
					// the same number queries CRM again.
					objProduct = CreateEmptyProduct(strProductNumber);
				}
				else
				{
					// The cache key ignores the price level, so the price stored is the one
					// resolved for the first price level asked for; later calls with a different
					// price level reuse it.
					ProductPriceLevel	productPriceLevel = LoadProductPriceLevel(guidPriceLevelId, objProduct.ProductId);

					if (productPriceLevel == null)
					{
						objProduct.Price = objProduct.ListPrice;
						DebugMessage("Price list item not found. Using ListPrice = " + objProduct.ListPrice);
					}
					else
					{
						objProduct.Price = productPriceLevel.Amount;
						DebugMessage("Price list item loaded. Price = " + productPriceLevel.Amount);
					}

					m_objProductNumberCache.Add(objProduct.ProductNumber.ToUpper(), objProduct);
					// The clone is returned and the cached original stays untouched by caller
					// edits.
					objProduct = objProduct.Clone();
				}
			}
			else
			{
				//	Need to return a different product because otherwise the cached value can be updated multiple times once retrieved.
				objProduct = objProduct.Clone();
				DebugMessage("   Product ID " + strProductNumber + " retrieved from cache.");
			}

			return objProduct;
		}

		/// <summary>
		/// Removes all details from the specified quote
		/// </summary>
		/// <param name="objQuote"></param>
		public void RemoveAllQuoteDetails(Quote objQuote)
		{
			// Removes from the end and re-reads Count each pass, because RemoveQuoteDetail can
			// remove several items at once by deleting children.
			while(objQuote.LineItems.Count > 0)
			{
				RemoveQuoteDetail((QuoteDetail)objQuote.LineItems[objQuote.LineItems.Count-1]);
			}
		}

		/// <summary>
		/// Removes all child items and the parent item from the quote
		/// </summary>
		/// <param name="objParentItem"></param>
		public void RemoveParentItem(QuoteDetail objParentItem)
		{
			// A null argument does nothing. Children are deleted before the parent, and
			// RemoveQuoteDetail removes deeper descendants recursively.
			DebugMessage("RemoveParentItem()\r\n");

			if (objParentItem != null )
			{
				ArrayList		childItemList = objParentItem.GetChildItemList();

				foreach(QuoteDetail objChildItem in childItemList)
				{
					RemoveQuoteDetail(objChildItem);
				}
				RemoveQuoteDetail(objParentItem);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objItem"></param>
		public void RemoveQuoteDetail(QuoteDetail objItem)
		{
			// Deletes depth-first: every descendant is deleted in CRM before the item itself, and
			// the item leaves LineItems only after its own delete succeeds. If a delete fails,
			// descendants already deleted stay deleted.
			DebugMessage("RemoveQuoteDetail()\r\n");

			try 
			{
				ArrayList		childItemList = objItem.GetChildItemList();

				foreach(QuoteDetail objChildItem in childItemList)
				{
					RemoveQuoteDetail(objChildItem);
				}

				m_objService.Delete(EntityName.quotedetail.ToString(), objItem.QuoteDetailId);
				objItem.QuoteOwner.LineItems.Remove(objItem);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new System.ApplicationException("Unable to Remove Product. " + strMessage);		
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		public void ValidateQuote(Quote objQuote)
		{
			// Validation stops at the first failing line item, because each failure is thrown
			// rather than collected.
			foreach(QuoteDetail objItem in objQuote.LineItems)
			{
				ValidateQuoteDetail(objItem);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objItem"></param>
		public void ValidateQuoteDetail(QuoteDetail objItem)
		{
			// Only root items are checked; each element directly under the root of the item's rule
			// file is validated as a category. Child items with their own rule files are not
			// checked here.
			DebugMessage("ValidateQuoteDetail()\r\n");

			if (objItem.ConfigParentId == Guid.Empty)
			{
				string		strRuleFile = GetRuleFileName(objItem);

				if (strRuleFile != "")
				{
					XmlDocument		doc = new XmlDocument();
					string			strPath = m_strConfiguratorFolder + @"\" + strRuleFile;

					doc.XmlResolver = null;
					doc.Load(strPath);

					XmlNode			nodeRoot = doc.DocumentElement;

					foreach(XmlNode objNode in nodeRoot.ChildNodes)
					{
						if (objNode.NodeType == XmlNodeType.Element)
						{
							ValidateCategory(objNode, objItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objProductList"></param>
		/// <param name="strProductNumber"></param>
		/// <param name="strCategoryName"></param>
		/// <returns></returns>
		Product FindProduct(ArrayList objProductList, string strProductNumber, string strCategoryName)
		{
			// Returns the first product whose number and category both match, ignoring letter
			// case, or null if none match.
			Product		objProduct = null;

			foreach(Product objItem in objProductList)
			{
				if ((objItem.ProductNumber.ToUpper() == strProductNumber.ToUpper()) && (objItem.CategoryId.ToUpper() == strCategoryName.ToUpper()))
				{
					objProduct = objItem;
					break;
				}
			}

			return objProduct;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objSelectedItemList"></param>
		/// <param name="objOrganization"></param>
		public void UpdateLineItems(Quote objQuote, QuoteDetail objParentItem, ArrayList objSelectedItemList, Organization objOrganization)
		{
			// Reconciles a parent's children with a selection. Children not selected are removed
			// unless they are linked items, which are recognised by the " LinkedItem For " marker.
			// Selected products not yet present are added, followed by their linked and auto-added
			// items. The line items are then reloaded from CRM. For example, with children X and Y
			// and a selection of Y and Z, X is removed, Y stays, and Z is added along with its
			// rule-driven extras.
			DebugMessage("UpdateLineItems()");

			//	Find any child items that need to be removed
			ArrayList		childItemList = objParentItem.GetChildItemList();

			foreach(QuoteDetail objChildItem in childItemList)
			{
				Product		objItem = FindProduct(objSelectedItemList, objChildItem.ProductNumber, objChildItem.CategoryId);

				if (objItem == null)
				{
					if (objChildItem.CategoryId.IndexOf(" LinkedItem For ") == -1)
					{
						RemoveQuoteDetail(objChildItem);
					}
				}
			}

			//	Find any selected items that need to be added
			foreach(Product objItem in objSelectedItemList)
			{
				// Entries with an empty product number are skipped.
				if (objItem.ProductNumber != "")
				{
					QuoteDetail		objChildItem = objQuote.FindCategoryItem(objParentItem, objItem.CategoryId, objItem.ProductNumber);

					if (objChildItem == null)
					{
						// Uses the unit of measure carried on the selected Product; Guid.Empty
						// keeps the unit Init assigned.
						QuoteDetail		objCO = AddChildProduct(objQuote, objParentItem, objItem, objItem.CategoryId, objItem.UnitOfMeasureId);

						// Linked items are added before auto-add items, and both are driven by the
						// parent's rule file and the new child's rule file.
						AddLinkedItems(objQuote, objParentItem, objCO);
						AutoAddChildProducts(objQuote, objCO, objOrganization);
					}
				}
			}

			// Replaces the in-memory line items with CRM's current state, in lineitemnumber order.
			LoadLineItems(objQuote);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strMessage"></param>
		public void DebugMessage(string strMessage)
		{
			DateTime	timeNow = System.DateTime.Now;
			TimeSpan	ts = timeNow.Subtract(m_dtPerformanceTimer);
			string		strDebug = ts.TotalSeconds + " sec - " + strMessage + "\r\n";
		
			// Nothing is written when no trace is attached or tracing is disabled, so an Engine
			// built without a trace produces no output.
			if (m_objWebTrace != null)
			{
				if (m_objWebTrace.IsEnabled)
				{
					m_objWebTrace.Write("QuoteAdvantage.Engine", strMessage);
				}
			}
		}


		/// <summary>
		/// 
		/// </summary>
		private void Connect()
		{
			// Resets the timer that DebugMessage measures elapsed time from.
			m_dtPerformanceTimer = System.DateTime.Now;
			DebugMessage("Engine.Connect()");

			string	strUserName = "";
			string	strPassword = "";
			string	strServerName = "";

			try
			{
				string		strLoginName = WindowsIdentity.GetCurrent().Name;
				int			nDomainIndex = strLoginName.IndexOf(@"\");

				if (nDomainIndex != -1)
				{
					strLoginName = strLoginName.Substring(nDomainIndex + 1, strLoginName.Length - nDomainIndex - 1);
				}

				strUserName = ConfigurationSettings.AppSettings["MSCRM_UserID"];
				strPassword = ConfigurationSettings.AppSettings["MSCRM_Password"];

				m_strWebServiceUrl = ConfigurationSettings.AppSettings["QuoteAdvantage.CrmSdk.CrmService"];

				// Logs the WebService value from the settings file, not the app-setting URL read
				// just above.
				DebugMessage("Connecting to: " + m_objSettings.WebService);

				m_objService = new CrmService();

				// A missing or empty MSCRM_UserID selects the process's default credentials;
				// otherwise an NTLM credential is built with the configured password and the
				// settings-file domain.
				if (strUserName == "" || strUserName == null)
				{
					strUserName = strLoginName;
					m_objCredentials = CredentialCache.DefaultCredentials;
				}
				else
				{
					CredentialCache		cache = new CredentialCache();
					NetworkCredential	n = new NetworkCredential(strUserName, strPassword, m_objSettings.Domain);
					// The app-setting URL must be present and well formed here, or the Uri
					// constructor throws and the failure is reported as a connection error.
					Uri					serviceUri = new Uri(m_strWebServiceUrl);
					
					
					// GetLeftPart(Authority) keeps only the scheme, host and port, so the cached
					// credential applies to every path on that server.
					strServerName = serviceUri.GetLeftPart(UriPartial.Authority);
					cache.Add(new Uri(strServerName), "NTLM", n);
					m_objCredentials = cache;
				}

				DebugMessage("CRM Login Name = " + strUserName);

				m_objService.Credentials = m_objCredentials;

				//	Get the admin identity so we know who is loading product data or importing quotes
				WhoAmIRequest 		objRequest = new WhoAmIRequest();
				
				// WhoAmI is the first real call to CRM, so bad credentials or an unreachable
				// server fail here, inside the constructor.
				m_objUserIdentity = (WhoAmIResponse)m_objService.Execute(objRequest);

			}
			catch(Exception ex)
			{
				DebugMessage("Throwing engine exception...");
				// The message includes the URL, server and user name, but not the password.
				throw new ProductConfigException("Unable to connect to Microsoft CRM. Url: " + m_strWebServiceUrl + "   Server Name: " + strServerName + "   UserName: " + strUserName, ex);
			}

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strCategoryId"></param>
		/// <param name="nodeRoot"></param>
		/// <returns></returns>
		private string GetCategoryName(string strCategoryId, XmlNode nodeRoot)
		{
			// Returns the name of the direct child of nodeRoot whose categoryId matches, ignoring
			// case, or "" if none matches; with several matches the last one wins. Every child
			// node must carry a categoryId attribute.
			string	strFindCategoryId = strCategoryId.ToUpper();
			string	strCategory = "";
			
			foreach(XmlNode nodeChild in nodeRoot.ChildNodes)
			{
				if (nodeChild.Attributes["categoryId"].Value.ToUpper() == strFindCategoryId)
				{
					strCategory = nodeChild.Attributes["name"].Value;
				}
			}
			
			return strCategory;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strCategoryId"></param>
		/// <param name="nodeRoot"></param>
		/// <returns></returns>
		public XmlNode GetCategoryNode(string strCategoryId, XmlNode nodeRoot)
		{
			// Searches nested Category elements depth-first, ignoring letter case, and returns the
			// first match or null. After a match, the null check stops further comparisons, but a
			// subtree search that finds nothing lets the loop continue with the next sibling.
			string	strFindCategoryId = strCategoryId.ToUpper();
			XmlNode	nodeCategory = null;
			
			foreach(XmlNode nodeChild in nodeRoot.ChildNodes)
			{
				if (nodeCategory == null && nodeChild.Name == "Category")
				{
					if (nodeChild.Attributes["categoryId"].Value.ToUpper() == strFindCategoryId)
					{
						nodeCategory = nodeChild;
					}
					else
					{
						nodeCategory = GetCategoryNode(strCategoryId, nodeChild);
					}
				}
			}
			return nodeCategory;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strCategoryId"></param>
		/// <param name="nodeRoot"></param>
		/// <returns></returns>
		public string GetCategoryPath(string strCategoryId, XmlNode nodeRoot)
		{
			// Builds a slash-separated path from the outermost Category down to the match; for
			// example, Disks nested in Storage nested in Computers gives
			// "Computers/Storage/Disks". The loop ends at the document node, whose ParentNode is
			// null, and returns "" when the category is not found.
			XmlNode		nodeCategory = GetCategoryNode(strCategoryId, nodeRoot);
			string		strPath = "";

			while(nodeCategory != null)
			{
				if (nodeCategory.Name == "Category")
				{
					if (strPath == "")
					{
						strPath = nodeCategory.Attributes["name"].Value;
					}
					else
					{
						strPath = nodeCategory.Attributes["name"].Value + "/" + strPath;
					}
				}
				nodeCategory = nodeCategory.ParentNode;
			}
			
			return strPath;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeCategoryRoot"></param>
		/// <param name="strCategoryId"></param>
		/// <param name="strProductNumber"></param>
		/// <returns></returns>
		public XmlNode GetProductNode(XmlNode nodeCategoryRoot, string strCategoryId, string strProductNumber)

		{
			XmlNode			nodeProduct = null;
			// The category is matched exactly by XPath anywhere in the document, and the Item's
			// productId is then matched ignoring case, so "ab-100" matches product number
			// "AB-100". Returns null if either lookup fails.
			XmlNode			nodeCategory = nodeCategoryRoot.SelectSingleNode("//Category[@categoryId='" + strCategoryId + "']");
			string			strFindProduct = strProductNumber.ToUpper();
			
			if (nodeCategory != null)
			{
				foreach(XmlNode nodeChild in nodeCategory.ChildNodes)
				{
					if (nodeChild.NodeType == XmlNodeType.Element && nodeChild.Name == "Item" && nodeChild.Attributes["productId"].Value.ToUpper() == strFindProduct)
					{
						nodeProduct = nodeChild;
						break;
					}
				}
			}
			
			return nodeProduct;	
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeCategoryRoot"></param>
		/// <param name="objProduct"></param>
		/// <param name="objOrganization"></param>
		public void ApplyUnitOfMeasure(XmlNode nodeCategoryRoot, Product objProduct, Organization objOrganization)

		{
			// Starts from the product's default unit and switches to the rule file's uom override
			// only if that override names a unit of the organization.
			XmlNode			nodeProduct = GetProductNode(nodeCategoryRoot, objProduct.CategoryId, objProduct.ProductNumber);

			objProduct.UnitOfMeasureId = objProduct.DefaultUnitOfMeasureId;
			
			//	Check to see if there is override configurator setting
			if (nodeProduct != null && nodeProduct.Attributes["uom"] != null && nodeProduct.Attributes["uom"].Value != "")
			{
				// A non-empty uom value that is not a Guid throws a FormatException here.
				Guid	gidUnitOfMeasureId = new Guid(nodeProduct.Attributes["uom"].Value);

				// Verify the UOM is valid
				string	strUnitOfMeasure = LoadUnitOfMeasure(gidUnitOfMeasureId, objOrganization);

				// An override that names no known unit is ignored, and the default unit is kept.
				if (strUnitOfMeasure != "")
				{
					objProduct.UnitOfMeasureId = gidUnitOfMeasureId;
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="unitOfMeasureId"></param>
		/// <param name="objOrganization"></param>
		/// <returns></returns>
		public string LoadUnitOfMeasure(Guid unitOfMeasureId, Organization objOrganization)
		{
			// Returns the unit's name, or "" for Guid.Empty or an id that is not among the
			// organization's units. A cache miss reloads every unit of the organization in one
			// query, so each lookup of an unknown id costs a full reload.
			string			strUnitOfMeasure = "";

			if (unitOfMeasureId != Guid.Empty)
			{
				uom		objCrmUom;

				objCrmUom = (uom)m_objUnitOfMeasureCache[unitOfMeasureId];

				if (objCrmUom == null)
				{
					ColumnSet				columns = new ColumnSet();
					columns.Attributes = new string[] {"uomid", "uomscheduleid", "name", "quantity"};

					ConditionExpression		filterCriteria = new ConditionExpression();
					filterCriteria.AttributeName = "organizationid";
					filterCriteria.Operator = ConditionOperator.Equal;
					filterCriteria.Values = new object[1];
					filterCriteria.Values[0] = objOrganization.OrganizationId;

					FilterExpression		uomCriteriaFilter = new FilterExpression();
					uomCriteriaFilter.FilterOperator = LogicalOperator.And;
					uomCriteriaFilter.Conditions = new ConditionExpression[] {filterCriteria};

					QueryExpression			objQuery = new QueryExpression();
					objQuery.EntityName = EntityName.uom.ToString();
					objQuery.ColumnSet = columns;
					objQuery.Criteria = uomCriteriaFilter;
					
					BusinessEntityCollection	uomResults = m_objService.RetrieveMultiple(objQuery);

					// The cache is cleared before refilling so that Hashtable.Add does not throw
					// on keys loaded earlier.
					m_objUnitOfMeasureCache.Clear();

					if (uomResults.BusinessEntities.Length > 0)
					{
						foreach(BusinessEntity objEntity in uomResults.BusinessEntities)
						{
							objCrmUom = (uom)objEntity;
							m_objUnitOfMeasureCache.Add(objCrmUom.uomid.Value, objCrmUom);
						}
					}

					objCrmUom = (uom)m_objUnitOfMeasureCache[unitOfMeasureId];
				}

				if (objCrmUom != null)
				{
					strUnitOfMeasure = objCrmUom.name;
				}
			}

			return strUnitOfMeasure;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="quoteId"></param>
		/// <param name="objQuote"></param>
		private void LoadQuoteHeader(Guid quoteId, Quote objQuote)
		{
			ColumnSet    columns = new ColumnSet();
			columns.Attributes = new string[] {"quoteid", 
												"quotenumber",
												"name",
												"totalamount",
												"pricelevelid",
												"statecode",
												"totalamount"};

			// Retrieve raises a SoapException for an unknown quote id, which LoadQuote rewraps.
			quote objCrmQuote = (quote)m_objService.Retrieve(EntityName.quote.ToString(), quoteId, columns);
			
			objQuote.LoadFromCrmQuote(objCrmQuote);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		public void LoadLineItems(Quote objQuote)
		{
			try 
			{
				// Load Line Items
				DebugMessage("LoadLineItems()");

				// Reloads every detail of the quote with the standard and qadv_ attributes listed
				// here, sorted by lineitemnumber ascending, and hands the collection to
				// Quote.LoadQuoteDetails.
				ColumnSet				columns = new ColumnSet();
				columns.Attributes = new string[] {"qadv_config_parent_id",
													"qadv_config_category_id",
													"qadv_allow_discounting",
													"qadv_percentdiscount",
													"qadv_percentmarkup",
													"lineitemnumber",
													"productid", 
													"productdescription",
													"priceperunit",
													"extendedamount",
													"quantity",
													"quoteid",
													"quotedetailid",
													"manualdiscountamount",
													"tax",
													"baseamount",
													"uomid"};

				ConditionExpression		filterCriteria = new ConditionExpression();
				filterCriteria.AttributeName = "quoteid";
				filterCriteria.Operator = ConditionOperator.Equal;
				filterCriteria.Values = new object[1];
				filterCriteria.Values[0] = objQuote.QuoteId;

				FilterExpression		quoteCriteriaFilter = new FilterExpression();
				quoteCriteriaFilter.FilterOperator = LogicalOperator.And;
				quoteCriteriaFilter.Conditions = new ConditionExpression[] {filterCriteria};

				QueryExpression			objQuery = new QueryExpression();
				objQuery.EntityName = EntityName.quotedetail.ToString();
				objQuery.ColumnSet = columns;
				objQuery.Criteria = quoteCriteriaFilter;

				OrderExpression			lineItemOrder = new OrderExpression();
				lineItemOrder.AttributeName = "lineitemnumber";
				lineItemOrder.OrderType = OrderType.Ascending;
				
				objQuery.Orders = new OrderExpression[] {lineItemOrder};

				RetrieveMultipleRequest request = new RetrieveMultipleRequest();
				request.Query = objQuery;
				RetrieveMultipleResponse lineItemResults = (RetrieveMultipleResponse)m_objService.Execute(request);
				
				objQuote.LoadQuoteDetails(lineItemResults.BusinessEntityCollection);
				// Product names and numbers are filled in after the details load, because the
				// details carry only product ids.
				LoadQuoteProducts(objQuote);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;

				throw new System.ApplicationException("Unable to load quote line items.  " + strMessage);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		public void LoadQuoteProducts(Quote objQuote)
		{
			// Line items without a product take their name from the description; the others copy
			// number, name, type and custom fields from the cached product for that id.
			foreach(QuoteDetail objQd in objQuote.LineItems)
			{
				if (objQd.ProductId == Guid.Empty)
				{
					objQd.Name = objQd.ProductDescription;
				}
				else
				{
					Product		objProduct = LoadProduct(objQd.ProductId, objQuote.PriceLevelId);

					objQd.ProductNumber = objProduct.ProductNumber;
					objQd.Name = objProduct.Name;
					objQd.ProductTypeCode = objProduct.ProductTypeCode;
					objQd.ProductCustomField1 = objProduct.CustomField1;
					objQd.ProductCustomField2 = objProduct.CustomField2;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeCategory"></param>
		/// <param name="objItem"></param>
		public void ValidateCategory(XmlNode nodeCategory, QuoteDetail objItem)
		{
			// A category passes if any of its Items has a selected child whose nested rules all
			// succeed. A MultiSelect type or an EmptyItem element also lets it pass with nothing
			// selected. Rule failures throw at once. For example, a single-select Processor
			// category with no EmptyItem and no processor chosen throws msgMustSelectItem.
			bool		bValid = false;
			string		strProductId = "";
			string		strRuleProductId = "";
			string		strSelectionType = "SingleSelect";
			bool		bAllowEmptyItem = false;
			string		strCategoryId = nodeCategory.Attributes["categoryId"].Value;

			// Process the rules for this category
			// First find out if the category is SingleSelect or MultiSelect

			if (nodeCategory.Attributes["type"] != null)
			{
				strSelectionType = nodeCategory.Attributes["type"].Value;
			}

			if (strSelectionType == "MultiSelect")
			{
				bAllowEmptyItem = true;
			}

			foreach(XmlNode nodeChild in nodeCategory.ChildNodes)
			{
				if (nodeChild.NodeType == XmlNodeType.Element)
				{
					// Reset for each element, so the unknown-rule message names the current Item.
					strProductId = "";

					if (nodeChild.Name == "EmptyItem")
					{
						bAllowEmptyItem = true;
					}
					//	If it was not an empty node it must be an item node
					else if (nodeChild.Name == "Item")
					{
						
						strProductId = nodeChild.Attributes["productId"].Value;
					
					
						// Children are matched on both product number and this category's id, so
						// the same product selected in another category does not count.
						ArrayList		itemList = objItem.FindChildItemList(strProductId, strCategoryId);
					
					
						foreach(QuoteDetail objChildItem in itemList)
						{
							// ChildNodes also counts comments, so an Item holding only a comment
							// neither runs rules nor marks the category valid.
							if (nodeChild.ChildNodes.Count > 0)
							{
								foreach(XmlNode nodeSubRule in nodeChild.ChildNodes)
								{
									if (nodeSubRule.NodeType == XmlNodeType.Element)
									{
										///	FOUND A STATEMENT
										switch(nodeSubRule.Name)
										{
												//	Requires Category Rule
											case "RequiresCategory":
												ProcessRequiresCategoryRule(nodeSubRule, objItem, objChildItem);
												bValid = true;
												break;
											//	Requires Item Rule
											case "RequiresItem":
												strRuleProductId = nodeSubRule.InnerText;
												ProcessRequiresItemRule(strRuleProductId, objItem, objChildItem);
												bValid = true;
												break;
											//	NotCompatibleWith Rule
											case "NotCompatibleWith":
												strRuleProductId = nodeSubRule.InnerText;

												ProcessNotCompatibleWithRule(strRuleProductId, objItem, objChildItem);

												bValid = true;
												break;
											//	Item Linking
											case "LinkedItem":
												bValid = true;
												break;
											default:
												string		strError = "Unknown rule '" + nodeSubRule.Name + "' on item '" + strProductId + "'";
												// Any element under an Item other than the four
												// known rules is reported as a configuration error
												// naming the rule and the item.
												throw new System.Configuration.ConfigurationException(strError);
										}
									}
								}
								// Only the first matching child of each Item is checked against
								// the rules; the break leaves the loop over that Item's children.
								break;
							}
							else
							{
								bValid = true;
								break;
							}
						}
					}

				}
			}
			if (!bValid && !bAllowEmptyItem)
			{
				string		strCategory = nodeCategory.Attributes["name"].Value;
				// Uses the msgMustSelectItem resource with %1 replaced by the category's display
				// name.
				string		strMessage = LoadString("msgMustSelectItem", strCategory, "");
				ProductConfigException ex = new ProductConfigException(strMessage);
				ex.OwningProduct = objItem;
				ex.CategoryId = nodeCategory.Attributes["categoryId"].Value;
				throw ex;
			}
		}

		/// <summary>
		/// Load strings from resources
		/// </summary>
		/// <param name="strName"></param>
		/// <param name="strParam1"></param>
		/// <param name="strParam2"></param>
		/// <returns></returns>
		private string LoadString(string strName, string strParam1, string strParam2)
		{
			// The resource must exist, because GetString returns null for a missing key. Empty
			// arguments leave their placeholder in place; for example, "%1 requires %2" with
			// "Disk" and "Controllers" becomes "Disk requires Controllers".
			string		strMessageText = m_objResourceManager.GetString(strName);
			
			if (strParam1.Length > 0)
			{
				strMessageText = strMessageText.Replace("%1", strParam1);
			}
			if (strParam2.Length > 0)
			{
				strMessageText = strMessageText.Replace("%2", strParam2);
			}
			
			return strMessageText;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objChildItem"></param>
		private void ProcessNotCompatibleWithRule(string strProductNumber, QuoteDetail objParentItem, QuoteDetail objChildItem)
		{
			// Fails if the parent already has a child with the forbidden product number, loading
			// that product only to show its name in the message.
			if (objParentItem.FindChildItem(strProductNumber) != null)
			{
				Product		objProd = LoadProductFromProductNumber(strProductNumber, objParentItem.QuoteOwner.PriceLevelId);

				string		strProductName = objProd.Name;
				string		strMessage = LoadString("msgNotCompatible", strProductName, "");
				string		strValidate = LoadString("msgValidationFailed", objChildItem.Name, "");
				ProductConfigException ex = new ProductConfigException(strValidate + " " + strMessage);
				ex.OwningProduct = objParentItem;
				ex.MisconfiguredItem = objChildItem;
				ex.CategoryId = objChildItem.CategoryId;
				throw ex;
			}
		}

		/// <summary>
		/// Processes the Requires Category Rule
		/// </summary>
		/// <param name="nodeRule"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objChildItem"></param>
		private void ProcessRequiresCategoryRule(XmlNode nodeRule, QuoteDetail objParentItem, QuoteDetail objChildItem)
		{
			// The rule's text is a category id. The rule passes if the quote holds any item in
			// that category under the same parent; otherwise the category's display name is looked
			// up among the direct children of the rule file's root.
			string		strCategory = nodeRule.InnerText;
			XmlNode		nodeRoot = nodeRule.OwnerDocument.DocumentElement;
			
			if (objParentItem.QuoteOwner.FindCategoryItem(objParentItem, strCategory) == null)
			{
				string		strCategoryName = GetCategoryName(strCategory, nodeRoot);
				string		strValidate = LoadString("msgValidationFailed", objChildItem.Name, "");
				string		strMessage = LoadString("msgRequiresCategory", objChildItem.Name, strCategoryName);
				ProductConfigException ex = new ProductConfigException(strValidate + " " + strMessage);
				ex.OwningProduct = objParentItem;
				ex.MisconfiguredItem = objChildItem;
				ex.CategoryId = objChildItem.CategoryId;
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <param name="objParentItem"></param>
		/// <param name="objChildItem"></param>
		private void ProcessRequiresItemRule(string strProductNumber, QuoteDetail objParentItem, QuoteDetail objChildItem)
		{
			// Fails if the parent has no child with the required product number; the message uses
			// the name of the loaded product for that number.
			if (objParentItem.FindChildItem(strProductNumber) == null)
			{
				string		strError;
				Product		objProd = LoadProductFromProductNumber(strProductNumber, objParentItem.QuoteOwner.PriceLevelId);

				if (objProd == null)
				{
					strError = "Rule File Error: The RequiresItem rule in the " + objChildItem.CategoryId + " category could not be processed because an item with a product number = " + strProductNumber + " could not be loaded.";
					throw new System.ApplicationException(strError);
				}

				string		strName = objProd.Name;
				strError = LoadString("msgValidationFailed", objChildItem.Name, "");
				string		strMessage = LoadString("msgRequiresItem", strName, "");
				ProductConfigException ex = new ProductConfigException(strError + " " + strMessage);
				ex.OwningProduct = objParentItem;
				ex.MisconfiguredItem = objChildItem;
				ex.CategoryId = objChildItem.CategoryId;
				throw (ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuoteDetail"></param>
		public void UpdateQuoteDetail(QuoteDetail objQuoteDetail)
		{
			// Sends the whole line item, as built by CreateCrmObject, as an update; the local
			// object is not reloaded afterwards.
			try 
			{
				quotedetail		objCrmQuoteDetail;

				objCrmQuoteDetail = objQuoteDetail.CreateCrmObject();

				m_objService.Update(objCrmQuoteDetail);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new ProductConfigException("Unable to Update Quote Detail. " + strMessage, ex);
							
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objQuote"></param>
		public void UpdateQuote(Quote objQuote)
		{
			// Sends the quote header, as built by CreateCrmObject, as an update; line items are
			// not touched.
			try 
			{
				quote		objCrmQuote;

				objCrmQuote = objQuote.CreateCrmObject();

				m_objService.Update(objCrmQuote);
			} 
			catch(SoapException ex)
			{
				string		strMessage;

				strMessage = "ErrorMessage: " + ex.Message + " " + ex.Detail.OuterXml + " Source: " + ex.Source;
				
				throw new ProductConfigException("Unable to Update Quote. " + strMessage, ex);
							
			}
		}
	}
}
