using System;
using System.Collections;
using System.Xml;
using System.Net;
using System.Security.Principal;
using QuoteAdvantage;
using QuoteAdvantage.CrmSdk;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// The AuthoringEngine object is the object that contains all the business logic for Quote Advantage
	/// Product Configuration Editor.
	/// </summary>
	public class AuthoringEngine
	{
		#region Declarations

		private string m_strWebServiceUrl;
		private CrmService m_objService = null;
		private ICredentials m_objCredentials = null;
		private WhoAmIResponse m_objUserIdentity = null;

		private Hashtable m_objProductCache = new Hashtable(100);
		private Hashtable m_objUnitOfMeasureCache = new Hashtable(50);

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public AuthoringEngine()
		{
		}

		/// <summary>
		/// Connect to the CRM web service.
		/// </summary>
		/// <param name="objSettings"></param>
		public void Connect(Settings objSettings)
		{
			// Username starts empty so the failure message below can include whatever name had
			// been chosen before an exception.
			DebugMessage("Engine.Connect()");

			string strUserName = "";
			string strPassword = "";
			string strDomainName = "";

			try
			{
				// Set default credentials to the current user's windows account.
				string strNetLogonName = WindowsIdentity.GetCurrent().Name;
				int intBackSlashOffset = strNetLogonName.IndexOf("\\");
				if (intBackSlashOffset != -1)
				{
					// Strip off the domain login name.
					strNetLogonName = strNetLogonName.Substring(intBackSlashOffset + 1, strNetLogonName.Length - intBackSlashOffset - 1);
				}

				// Only a null URL is rejected here; an empty or malformed URL fails later when the
				// Uri is built or the service is called.
				if (objSettings.strCrmSdkUrl == null)
					throw new ApplicationException("Microsoft CRM Server name not specified.");

				// Get the username and password.
				strUserName = objSettings.strCrmUserName;
				strPassword = objSettings.strCrmPassword;

				// Start by building the URL to the service from the serverName argument
				m_strWebServiceUrl = objSettings.strCrmSdkUrl;
				DebugMessage("Connecting to: " + m_strWebServiceUrl);

				// Instantiate the CrmService object, setting the URL to the 
				// web service collected above.
				m_objService = new CrmService();
				m_objService.Url = m_strWebServiceUrl;

				// An empty or null user name means the current Windows logon is used through the
				// process's default credentials, and the stripped logon name is only used for the
				// debug and error messages.
				if (strUserName == "" || strUserName == null)
				{
					// In this case it appears the user has specified nothing in the user
					// name field.  Just use default credentials.
					strUserName = strNetLogonName;
					m_objCredentials = CredentialCache.DefaultCredentials;
				}
				else
				{
					strDomainName = "";

					// Create a CredentialCache object and fill it out with 
					// the correct values.
					CredentialCache credCache = new CredentialCache();
					NetworkCredential netCred = new NetworkCredential(
						strUserName, strPassword, strDomainName);
					
					Uri urlHost = new Uri(m_strWebServiceUrl);
					strDomainName = urlHost.GetLeftPart(UriPartial.Authority);
					credCache.Add(new Uri(strDomainName), "NTLM", netCred);

					m_objCredentials = credCache;
				}
				DebugMessage("CRM Login Name = " + strUserName);

				// Make sure the service knows to use these credentials.
				m_objService.Credentials = m_objCredentials;

				// Test the waters.
				WhoAmIRequest objIdentityRequest = new WhoAmIRequest();
				// WhoAmI is the first real round trip; a wrong URL or bad credentials fail here,
				// and IsConnected stays false because the identity is set only on success.
				m_objUserIdentity = (WhoAmIResponse)m_objService.Execute(objIdentityRequest);
			}
			catch (Exception objError)
			{
				DebugMessage("Throwing engine exception...");
				// Every failure during connect, including the missing URL check, is rewrapped with
				// the URL and user name appended so the user can see what was tried; the original
				// is kept as the inner exception.
				throw new ProductConfigException(		objError.Message
					+ "\r\n\r\nUrl: "
					+ m_strWebServiceUrl
					+ "\r\nUserName: "
					+ strUserName
					, objError);
			}
		}

		/// <summary>
		/// Determine if the connection to the CRM server has been made.
		/// </summary>
		/// <returns></returns>
		public bool IsConnected()
		{
			bool bReturn = false;

			// Connected means only that WhoAmI once succeeded; later loss of the server is not
			// detected.
			if (m_objUserIdentity != null)
				bReturn = true;

			return bReturn;
		}

		/// <summary>
		/// Load the product category list from an existing product category list file.
		/// </summary>
		/// <returns></returns>
		public XmlNode LoadChildProductCategoryList(string strRuleFileName)
		{
			DebugMessage("LoadChildProductCategoryList() 1");
			XmlNode nodeCategoryList = null;
			XmlDocument docXml = new XmlDocument();
			// Setting the resolver to null stops the file from pulling in external DTDs or
			// entities while it is loaded.
			docXml.XmlResolver = null;

			// First we load the file.
			//
			docXml.Load(strRuleFileName);

			// The whole document element is returned unchanged, unlike LoadProductCategoryList,
			// which returns only its CategoryList child.
			nodeCategoryList = docXml.DocumentElement;
			DebugMessage("LoadChildProductCategoryList() 2");

			return nodeCategoryList;
		}

		/// <summary>
		/// Call this method to load the organization information.
		/// </summary>
		public Organization LoadOrganization()
		{
			DebugMessage("LoadOrganization()");
			Organization objOrgInfo = null;

			// First get the user's Organization.
			TargetRetrieveBusinessUnit objTargetBU = new TargetRetrieveBusinessUnit();
			// This needs Connect to have succeeded first; otherwise the identity is null and this
			// throws.
			objTargetBU.EntityId = m_objUserIdentity.BusinessUnitId;

			RetrieveRequest objRetreiveBU = new RetrieveRequest();
			objRetreiveBU.Target = objTargetBU;
			objRetreiveBU.ColumnSet = new AllColumns();

			RetrieveResponse objRetreiveBUResponse = (RetrieveResponse)m_objService.Execute(objRetreiveBU);

			businessunit objCrmBU = (businessunit)objRetreiveBUResponse.BusinessEntity;

			// Please note that getting the organization via retrieve multiple DOES NOT SEEM
			// to return back the currencyformatcode and other attributes if just
			// retrieving all columns.  So I have to explicitly name the columns I 
			// want retreived.
			ColumnSet objOrgTableCols = new ColumnSet();
			// Columns are named explicitly because retrieving all columns was seen not to return
			// the currency fields.
			objOrgTableCols.Attributes = new string[] { "currencyformatcode", "currencysymbol", "organizationid" };
			organization objCrmOrg = (organization) m_objService.Retrieve(EntityName.organization.ToString(), objCrmBU.organizationid.Value, objOrgTableCols);

			objOrgInfo = new Organization();
			objOrgInfo.LoadFromCrmOrganization(objCrmOrg);

			return objOrgInfo;
		}

		/// <summary>
		/// Load the product category list XML file.
		/// </summary>
		/// <param name="strFileName"></param>
		/// <returns></returns>
		public XmlNode LoadProductCategoryList(string strFileName)
		{
			DebugMessage("LoadProductCategoryList()");
			XmlDocument docXml = new XmlDocument();
			docXml.XmlResolver = null;
			
			// First we load the file.
			docXml.Load(strFileName);

			XmlNode nodeDocRoot = docXml.DocumentElement;

			XmlNode nodeCategoryList = null;
			// When several CategoryList children exist, the last one wins; null is returned when
			// there is none.
			foreach (XmlNode childNode in nodeDocRoot.ChildNodes)
			{
				if (childNode.Name == "CategoryList")
				{
					nodeCategoryList = childNode;
				}
			}

			return nodeCategoryList;
		}
		
		/// <summary>
		/// Load all the product items in a category.
		/// </summary>
		/// <param name="strCategoryName"></param>
		/// <param name="nodeCategoryListRoot"></param>
		public ArrayList LoadCategoryItems(string strCategoryName, XmlNode nodeCategoryListRoot)
		{
			ArrayList arrayProductItems = new ArrayList();
			
			// Now get the root node.
			XmlDocument docXml = nodeCategoryListRoot.OwnerDocument;
			// The category id is inserted into the XPath as text, so an id containing a single
			// quote breaks the expression. The search covers the whole owning document, not just
			// the node passed in.
			XmlNode nodeCategory = docXml.SelectSingleNode("//Category[@categoryId='" + strCategoryName + "']");
			if (nodeCategory != null)
			{
				foreach (XmlNode childNode in nodeCategory.ChildNodes)
				{
					if (childNode.Name == "Item")
					{
						try
						{
							// An Item without productId throws here, and the catch turns that and
							// any lookup failure into the same message about the missing
							// attribute.
							string strProductId = childNode.Attributes["productId"].Value;
							
							Product objProduct = LoadProductFromProductNumber(strProductId);
							// Product numbers not found on the server are skipped silently, so the
							// list can be shorter than the Item count.
							if (objProduct != null)
							{
								arrayProductItems.Add(objProduct);
							}
						}
						catch (Exception)
						{
							throw new ApplicationException("Error processing CategoryList.xml file. 'productId' attribute was not found.");
						}
					}
				} // foreach (XmlNode childNode in nodeCategory.ChildNodes)
			} // if (nodeCategory != null)

			return arrayProductItems;
		} // method LoadCategoryItems

		/// <summary>
		/// Load a product by searching for the product by product number.
		/// </summary>
		/// <param name="strProductNumber"></param>
		public Product LoadProductFromProductNumber(string strProductNumber)
		{
			DebugMessage("LoadProductProductNumber('" + strProductNumber + "')");
			Product objProduct = null;
			// The cache key is upper case, so lookups ignore case; a null product number throws
			// here.
			objProduct = (Product)m_objProductCache[strProductNumber.ToUpper()];
			if (objProduct == null)
			{
				// First load up the product.
				ColumnSet objProductTableCols = new ColumnSet();
				objProductTableCols.Attributes = new string[] { 
																  "defaultuomid", 
																  "description", 
																  "iskit", 
																  "name", 
																  "price",
																  "productid",
																  "productnumber",
																  "standardcost",
																  "defaultuomscheduleid"};

				// Filter on the product number.
				ConditionExpression objCondition = new ConditionExpression();
				objCondition.AttributeName = "productnumber";
				objCondition.Operator = ConditionOperator.Equal;
				objCondition.Values = new Object[] { strProductNumber };

				FilterExpression objFilter = new FilterExpression();
				objFilter.FilterOperator = LogicalOperator.And;
				objFilter.Conditions = new ConditionExpression[] { objCondition };
				
				QueryExpression objProductQuery = new QueryExpression();
				objProductQuery.EntityName = EntityName.product.ToString();
				objProductQuery.ColumnSet = objProductTableCols;
				objProductQuery.Criteria = objFilter;

				BusinessEntityCollection produtCollection = m_objService.RetrieveMultiple(objProductQuery);

				// When several products share the number, only the first one returned is used.
				if (produtCollection.BusinessEntities.Length > 0)
				{
					objProduct = new Product();
					objProduct.LoadFromCrmProduct((product)produtCollection.BusinessEntities[0]);
				}

				// Misses are not cached, so an unknown number is queried again on every call. The
				// key comes from the returned product number, which should normally match the
				// request apart from case.
				if (objProduct != null)
				{
					// Using the upper case version of the product number so that
					// cache lookups are not case sensitive.
					m_objProductCache.Add(objProduct.ProductNumber.ToUpper(), objProduct);
					objProduct = objProduct.Clone();
				}
			}
			else
			{
				// Callers receive a copy so that edits to the returned product do not change the
				// cached entry.
				objProduct = objProduct.Clone();
				DebugMessage("   Product ID " + strProductNumber + " retrieved from cache.");
			}

			return objProduct;
		}

		/// <summary>
		/// Load all the product names that are LIKE the given name.
		/// </summary>
		/// <returns></returns>
		public ArrayList LoadProductNameLike(string strProductName)
		{
			DebugMessage("LoadProductNameLike('" + strProductName + "')");
			Product objProduct = null;

			ColumnSet objProductTableCols = new ColumnSet();
			objProductTableCols.Attributes = new string[] { 
															  "defaultuomid", 
															  "description", 
															  "iskit", 
															  "name", 
															  "price",
															  "productid",
															  "productnumber",
															  "standardcost",
															  "defaultuomscheduleid"};

			// Filter on specific names.
			ConditionExpression objCondition = new ConditionExpression();
			objCondition.AttributeName = "name";
			objCondition.Operator = ConditionOperator.Like;
			// Wrapping in % matches the text anywhere in the name; an empty string matches every
			// product. These results are neither cached nor read from the cache.
			objCondition.Values = new Object[] { "%" + strProductName + "%" };

			FilterExpression objFilter = new FilterExpression();
			objFilter.FilterOperator = LogicalOperator.And;
			objFilter.Conditions = new ConditionExpression[] { objCondition };
				
			QueryExpression objProductQuery = new QueryExpression();
			objProductQuery.EntityName = EntityName.product.ToString();
			objProductQuery.ColumnSet = objProductTableCols;
			objProductQuery.Criteria = objFilter;
				
			BusinessEntityCollection produtCollection = m_objService.RetrieveMultiple(objProductQuery);

			ArrayList arrayReturnList = new ArrayList(produtCollection.BusinessEntities.Length);

			for (int i = 0; i < produtCollection.BusinessEntities.Length; i++)
			{
				objProduct = new Product();
				objProduct.LoadFromCrmProduct((product)produtCollection.BusinessEntities[i]);
				arrayReturnList.Add(objProduct);
			}

			return arrayReturnList;
		}

		/// <summary>
		/// Load a list of product numbers that are LIKE the given product number.
		/// </summary>
		/// <param name="strProductNumber"></param>
		/// <returns></returns>
		public ArrayList LoadProductNumberLike(string strProductNumber)
		{
			DebugMessage("LoadProductNumberLike('" + strProductNumber + "')");
			Product objProduct = null;

			ColumnSet objProductTableCols = new ColumnSet();
			objProductTableCols.Attributes = new string[] { 
															  "defaultuomid", 
															  "description", 
															  "iskit", 
															  "name", 
															  "price",
															  "productid",
															  "productnumber",
															  "standardcost",
															  "defaultuomscheduleid"};

			// Filter on product numbers.
			ConditionExpression objCondition = new ConditionExpression();
			objCondition.AttributeName = "productnumber";
			objCondition.Operator = ConditionOperator.Like;
			// Same contains-match as the name search, applied to product numbers.
			objCondition.Values = new Object[] { "%" + strProductNumber + "%" };

			FilterExpression objFilter = new FilterExpression();
			objFilter.FilterOperator = LogicalOperator.And;
			objFilter.Conditions = new ConditionExpression[] { objCondition };
				
			QueryExpression objProductQuery = new QueryExpression();
			objProductQuery.EntityName = EntityName.product.ToString();
			objProductQuery.ColumnSet = objProductTableCols;
			objProductQuery.Criteria = objFilter;
				
			BusinessEntityCollection produtCollection = m_objService.RetrieveMultiple(objProductQuery);

			ArrayList arrayReturnList = new ArrayList(produtCollection.BusinessEntities.Length);

			for (int i = 0; i < produtCollection.BusinessEntities.Length; i++)
			{
				objProduct = new Product();
				objProduct.LoadFromCrmProduct((product)produtCollection.BusinessEntities[i]);
				arrayReturnList.Add(objProduct);
			}

			return arrayReturnList;
		}

		/// <summary>
		/// Get a rule file name.
		/// </summary>
		public string GetRuleFileName(string strCategoryId, string strProductNumber, XmlNode nodeCategoryListRoot)
		{
			DebugMessage("GetRuleFileName() 1");
			string strConfigRuleFileName = "";
			// An empty string means no category, no item or no ruleFileName attribute. Ids with
			// single quotes break the XPath in the same way as in LoadCategoryItems.
			XmlNode nodeCategory = nodeCategoryListRoot.SelectSingleNode("//Category[@categoryId='" + strCategoryId + "']");
			if (nodeCategory != null)
			{
				XmlNode nodeProduct = nodeCategory.SelectSingleNode(".//Item[@productId='" + strProductNumber + "']");
				if (nodeProduct != null)
				{
					XmlAttribute objConfigRulFileNameAttr = nodeProduct.Attributes["ruleFileName"];
					if (objConfigRulFileNameAttr != null)
					{
						strConfigRuleFileName = objConfigRulFileNameAttr.Value;
					}
				} // if (nodeProduct != null)
			} // if (nodeCategory != null)
			DebugMessage("GetRuleFileName() 2");
			return strConfigRuleFileName;
		}

		/// <summary>
		/// Load a unit of measure.
		/// </summary>
		/// <param name="unitOfMeasureId"></param>
		/// <returns></returns>
		public string LoadUnitOfMeasure(Guid unitOfMeasureId, Organization objOrganization)
		{
			string strReturn = "";
			// An empty id returns an empty string without a server call.
			if (unitOfMeasureId != Guid.Empty)
			{
				// First check the cache.
				uom objCrmUom = (uom)m_objUnitOfMeasureCache[unitOfMeasureId];
				// On a cache miss, all units of the organization are reloaded and replace the
				// cache, so an id that still isn't found costs a full query on every call.
				if (objCrmUom == null)
				{
					// Load up all the units of measure.
					ColumnSet objProductTableCols = new ColumnSet();
					objProductTableCols.Attributes = new string[] { "uomid", "uomscheduleid", "name", "quantity" };

					// Filter on the organization.
					ConditionExpression objCondition = new ConditionExpression();
					objCondition.AttributeName = "organizationid";
					objCondition.Operator = ConditionOperator.Equal;
					objCondition.Values = new Object[] { objOrganization.OrganizationId };

					FilterExpression objFilter = new FilterExpression();
					objFilter.FilterOperator = LogicalOperator.And;
					objFilter.Conditions = new ConditionExpression[] { objCondition };
				
					QueryExpression objQuery = new QueryExpression();
					objQuery.EntityName = EntityName.uom.ToString();
					objQuery.ColumnSet = objProductTableCols;
					objQuery.Criteria = objFilter;

					BusinessEntityCollection eachUnitOfMeasure = m_objService.RetrieveMultiple(objQuery);
					// The cache is cleared only after the query returns, so if the query throws
					// the old entries are kept.
					m_objUnitOfMeasureCache.Clear();
					if (eachUnitOfMeasure.BusinessEntities.Length > 0)
					{
						foreach (BusinessEntity objUOM in eachUnitOfMeasure.BusinessEntities)
						{
							uom objTempUOM = (uom)objUOM;
							m_objUnitOfMeasureCache.Add(objTempUOM.uomid.Value, objTempUOM);
						}
					}
					objCrmUom = (uom)m_objUnitOfMeasureCache[unitOfMeasureId];
				} // if (objCrmUom == null)

				if (objCrmUom != null)
				{
					strReturn = objCrmUom.name;
				}
			} // if (unitOfMeasureId != Guid.Empty)
			return strReturn;
		}

		/// <summary>
		/// Load the unit of measure list from a product object.
		/// </summary>
		/// <param name="objProduct"></param>
		/// <returns></returns>
		public ArrayList LoadUnitOfMeasureList(Product objProduct)
		{
			DebugMessage("LoadUnitOfMeasureList('" + objProduct.ProductNumber + "')");

			// Load up the units of measure.
			ColumnSet objProductTableCols = new ColumnSet();
			objProductTableCols.Attributes = new string[] { 
															  "uomid", 
															  "uomscheduleid", 
															  "name", 
															  "quantity" };

			// Filter on the product's unit of measure schedule.
			ConditionExpression objCondition = new ConditionExpression();
			objCondition.AttributeName = "uomscheduleid";
			objCondition.Operator = ConditionOperator.Equal;
			// An Empty schedule id from a product without one is still sent as the filter and
			// would most likely match nothing.
			objCondition.Values = new Object[] { objProduct.DefaultUomScheduleId };

			FilterExpression objFilter = new FilterExpression();
			objFilter.FilterOperator = LogicalOperator.And;
			objFilter.Conditions = new ConditionExpression[] { objCondition };
				
			QueryExpression objProductQuery = new QueryExpression();
			objProductQuery.EntityName = EntityName.uom.ToString();
			objProductQuery.ColumnSet = objProductTableCols;
			objProductQuery.Criteria = objFilter;

			BusinessEntityCollection eachUnitOfMeasure = m_objService.RetrieveMultiple(objProductQuery);

			ArrayList arrayReturnList = new ArrayList(eachUnitOfMeasure.BusinessEntities.Length);
			
			foreach (BusinessEntity objUOM in eachUnitOfMeasure.BusinessEntities)
			{
				uom objTempUOM = (uom)objUOM;
				arrayReturnList.Add(objTempUOM);
			}

			return arrayReturnList;
		}

		#endregion  // Methods

		#region Private Methods

		/// <summary>
		/// This function builds a message with timestamp.
		/// </summary>
		private void DebugMessage(string strMessage)
		{
			// The message is built but never written anywhere, so these calls have no visible
			// effect.
			DateTime now = DateTime.Now;

			string strTraceMessage = now.ToShortTimeString() + " "
				+ now.Second + ":"
				+ now.Millisecond + " sec - "
				+ strMessage + "\r\n";
		}

		private string GetCategoryName(string strCategoryId, XmlNode nodeRoot)
		{
			string strReturn = "";
			foreach (XmlNode childNode in nodeRoot.ChildNodes)
			{
				// Every child must have categoryId and name attributes, or this throws. If ids
				// repeat, the last match wins, and an empty string is returned when there is none.
				if (childNode.Attributes["categoryId"].Value == strCategoryId)
				{
					strReturn = childNode.Attributes["name"].Value;
				}
			}
			return strReturn;
		}

		#endregion // private methods
	} // AuthoringEngine
} // namespace QuoteAdvantageEditor
