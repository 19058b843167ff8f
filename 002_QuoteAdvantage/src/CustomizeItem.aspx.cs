/*
 * Renders the configuration page for one quote line item, turning each element under a category
 * XML node into an absolutely positioned radio or checkbox list of products with name, price and
 * unit of measure. Existing child line items of objParentItem decide which options start selected.
 * UpdatePrice turns the posted selections into Product objects, lets eng rebuild the child line
 * items, keeps the parent's discount, saves it and shows the unit price. ValidateConfiguration
 * reports a configuration error next to its category. The close and customize handlers save unless
 * the quote is read-only, then redirect to the quote, the parent item or a chosen child item. Each
 * list carries its category id in DataSource, and list and error-label ids are built from that id
 * so later code can find them.
 */
namespace QuoteAdvantage
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;

	/// <summary>
	///		Summary description for CustomizeItem.
	/// </summary>
	public partial class CustomizeItem : System.Web.UI.Page
	{
		protected  Engine eng = null;
		protected Quote objQuote = null;
		protected QuoteDetail objParentItem = null;
		/// <summary>
		/// Value of options built from EmptyItem elements; UpdatePrice turns it into a Product with
		/// an empty ProductNumber for that category, and in checkbox lists it stays checked only
		/// while no real option is.
		/// </summary>
		protected const string m_strEmptySelection = "_EMPTY_SELECTION_";

		protected Guid guidQuoteDetailId = Guid.Empty;
		protected Guid guidQuoteId = Guid.Empty;
		protected System.Web.UI.WebControls.Panel pnlControlList;


		protected XmlNode nodeCategoryRoot = null;
		protected System.Web.UI.WebControls.Label lblConfigWarning;
		protected System.Web.UI.WebControls.LinkButton lnkClose;
		protected System.Web.UI.WebControls.Label lblProductName;
		/// <summary>
		/// Set to "true" only by lnkClose_Click when validation fails, alongside
		/// strValidationProblems.
		/// </summary>
		protected string m_bShowValidationWarning;

		protected System.Web.UI.WebControls.Label lblPrice;
		protected System.Web.UI.WebControls.Button btnCustomize;
		protected System.Web.UI.WebControls.TextBox txtCustomizeData;
		protected System.Web.UI.WebControls.LinkButton lnkUpdatePrice;

		protected string strDiscountPriceLabel;
		protected string strListPriceLabel;
		protected string strValidationProblems;
		protected string strRootCategoryId = "";

		protected string strCurrencySymbol;
		protected int nCurrencyFormatCode;
		protected Organization objOrganization = null;

		protected System.Resources.ResourceManager m_mgrResource = null;
		/// <summary>
		/// Becomes true only when SetRadioButtonValues selects an existing line item;
		/// SetControlValues then validates instead of showing the please-select message.
		/// </summary>
		protected bool m_bItemsSelected = false;

		protected string m_strCloseUrl = "";

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lnkUpdatePrice.Click += new System.EventHandler(this.lnkUpdatePrice_Click);
			this.lnkClose.Click += new System.EventHandler(this.lnkClose_Click);
			this.btnCustomize.Click += new System.EventHandler(this.btnCustomize_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void LoadResources()
		{
			lnkUpdatePrice.Text = m_mgrResource.GetString("cmdUpdatePrice");
			lnkClose.Text = m_mgrResource.GetString("cmdClose");
			lblConfigWarning.Text = m_mgrResource.GetString("lblConfigWarning");

			lblProductName.Text = m_mgrResource.GetString("lblProductName");

			strDiscountPriceLabel = m_mgrResource.GetString("lblDiscountPrice");
			strListPriceLabel = m_mgrResource.GetString("lblListPrice");

			objOrganization = eng.LoadOrganization();
			strCurrencySymbol = objOrganization.CurrencySymbol;
			nCurrencyFormatCode = objOrganization.CurrencyFormatCode;
		}

		private void BuildControlList(XmlNode nodeRoot)
		{
			// Layout runs top to bottom in pixels: a category label at yPos, its error label and
			// list 24 below, then 21 per option plus 45; starting at 28, a three-option category
			// puts its list at 52 and the next label at 160.
			int yPos = 28;

			foreach (XmlNode node in nodeRoot.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					//create the label
					Label lblCategoryName = new Label();
					string strCategoryId = node.Attributes["categoryId"].Value;

					// A category without a type attribute is single-select; any value other than
					// SingleSelect gives a checkbox list.
					string strType = "SingleSelect";
					if (node.Attributes["type"] != null)
					{
						strType = node.Attributes["type"].Value;
					}

					// An empty categoryId stops the build with the category's name in the message,
					// since every generated id depends on it.
					if (strCategoryId == "")
					{
						throw new ApplicationException("Invalid category ID value for the category named: " + node.Attributes["name"].Value);
					}

					lblCategoryName.Text = "&nbsp;" + node.Attributes["name"].Value;
					lblCategoryName.ID = "lbl" + node.Attributes["categoryId"].Value;

					lblCategoryName.CssClass="LabelCategory";
					lblCategoryName.Style.Add("position","absolute");
					lblCategoryName.Style.Add("left","20px");
					lblCategoryName.Style.Add("top","" + yPos.ToString() + "px");
					lblCategoryName.Style.Add("width","570px");
					lblCategoryName.Style.Add("height","20px");

					pnlControlList.Controls.Add(lblCategoryName);
					yPos = yPos + 24;

					//create an error label
					Label lbl2 = new Label();
					// The error label shares the list's top, and ValidateConfiguration finds both
					// controls by these id prefixes.
					lbl2.ID = "ConfigErrorMessage_" + strCategoryId;
					lbl2.Text = "";
					lbl2.CssClass="LabelError";
					lbl2.Style.Add("position","absolute");
					lbl2.Style.Add("left","20px");
					lbl2.Style.Add("top","" + yPos.ToString() + "px");
					lbl2.Style.Add("width","560px");
					lbl2.Visible=false;

					pnlControlList.Controls.Add(lbl2);

					if (strType == "SingleSelect")
					{
						RadioButtonList radioList = BuildRadioButtonList(strCategoryId, node, yPos);
						yPos = yPos + radioList.Items.Count*21;
						yPos = yPos + 45;
						pnlControlList.Controls.Add(radioList);
					}
					else
					{
						CheckBoxList checkList = BuildCheckBoxList(strCategoryId, node, yPos);
						yPos = yPos + checkList.Items.Count*21;
						yPos = yPos + 45;
						pnlControlList.Controls.Add(checkList);
					}
				}
			}

			yPos = yPos + 28;


			Label lbl = new Label();
			lbl.ID = "lblBlank";
			lbl.Text = "";
			lbl.Visible = true;
			lbl.CssClass="Label";
			lbl.Style.Add("position","absolute");
			lbl.Style.Add("left","20px");
			lbl.Style.Add("top","" + yPos.ToString() + "px");
			lbl.Style.Add("width","550px");
			pnlControlList.Controls.Add(lbl);
		}

		private RadioButtonList BuildRadioButtonList(string strCategoryId, XmlNode nodeCategory, 
			int nYPos)
		{
			RadioButtonList radioList = new RadioButtonList();
			radioList.ID="categoryList" + strCategoryId;
			// DataSource holds the category id as a plain string and is never bound; later code
			// reads it back with DataSource.ToString().
			radioList.DataSource = strCategoryId;

			radioList.CssClass="Label";
			radioList.Style.Add("position","absolute");
			radioList.Style.Add("left","40px");
			radioList.Style.Add("top","" + nYPos.ToString() + "px");


			foreach (XmlNode node in nodeCategory.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					string strValue = "";
					string strText = "";
					string strRuleFileName = "";

					if (node.Attributes["ruleFileName"] != null)
					{
						strRuleFileName = node.Attributes["ruleFileName"].Value;
					}

					// Child elements named neither EmptyItem nor Item are still added, with empty
					// text and value, which UpdatePrice skips.
					if (node.Name == "EmptyItem")
					{
						strValue = m_strEmptySelection; //"" won't work with radio buttons;
						strText = node.InnerText;
					}
					else if (node.Name == "Item")
					{
						try
						{
							// Product ids are upper-cased so they match the upper-cased
							// ProductNumber used when preselecting; a missing attribute becomes an
							// ApplicationException.
							strValue = node.Attributes["productId"].Value.ToUpper();
						}
						catch (Exception)
						{
							throw new System.ApplicationException("Error processing rules XML file. 'productId' attribute was not found.");
						}

						strText = GetPriceText(strValue, strCategoryId);

						// Only items with a ruleFileName get a Customize link; it passes the
						// category, product id and the option's index, which is Items.Count before
						// this option is added.
						if (strRuleFileName != "")
						{
							strText = strText + "&nbsp;&nbsp;<a href=\"#\" onclick=\"return onCustomizeItem('" + strCategoryId + "', '" + strValue + "', " + radioList.Items.Count + ")\">Customize</a>";
						}
					}
					radioList.Items.Add(new ListItem(strText, strValue));
				}
			}

			return radioList;
		}

		/// <summary>
		/// Builds the multi-select form of a category with the same option rules, values and link
		/// as BuildRadioButtonList.
		/// </summary>
		private CheckBoxList BuildCheckBoxList(string strCategoryId, XmlNode nodeCategory,
			int nYPos)
		{
			CheckBoxList checkList = new CheckBoxList();
			checkList.ID="categoryList" + strCategoryId;
			checkList.DataSource = strCategoryId;

			checkList.CssClass="Label";
			checkList.Style.Add("position","absolute");
			checkList.Style.Add("left","40px");
			checkList.Style.Add("top","" + nYPos.ToString() + "px");

			foreach (XmlNode node in nodeCategory.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					string strValue = "";
					string strText = "";
					string strRuleFileName = "";

					if (node.Attributes["ruleFileName"] != null)
					{
						strRuleFileName = node.Attributes["ruleFileName"].Value;
					}

					if (node.Name == "EmptyItem")
					{
						strValue = m_strEmptySelection; //"" won't work with radio buttons;
						strText = node.InnerText;
					}
					else if (node.Name == "Item")
					{
						try
						{
							strValue = node.Attributes["productId"].Value.ToUpper();
						}
						catch (Exception)
						{
							throw new System.ApplicationException("Error processing rules XML file. 'productId' attribute was not found.");
						}

						strText = GetPriceText(strValue, strCategoryId);

						if (strRuleFileName != "")
						{
							strText = strText + "&nbsp;&nbsp;<a href=\"#\" onclick=\"return onCustomizeItem('" + strCategoryId + "', '" + strValue + "', " + checkList.Items.Count + ")\">Customize</a>";
						}


					}
					checkList.Items.Add(new ListItem(strText, strValue));
				}
			}

			return checkList;
		}

		/// <summary>
		/// The shown price comes from the first source that applies: an existing matching line
		/// item's PricePerUnit, prefixed with the currency symbol but not formatted; otherwise
		/// product.Price when above 0.01; otherwise ListPrice, so a product with Price 0 shows its
		/// list price.
		/// </summary>
		private string GetPriceText(string strProductNumber, string strCategoryId)
		{
			string strText = "";
			string strPrice = "";
			Product product = eng.LoadProductFromProductNumber(strProductNumber, objQuote.PriceLevelId);
			product.CategoryId = strCategoryId;

			if (product != null)
			{
				//convert product to parent type
				eng.ApplyUnitOfMeasure(nodeCategoryRoot, product, objOrganization);

				string strUnitOfMeasure = eng.LoadUnitOfMeasure(product.UnitOfMeasureId, objOrganization);

				//see if it is in the QuoteDetails
				QuoteDetail objMatchingLineItem = objQuote.FindCategoryItem(objParentItem, strCategoryId, strProductNumber);

				strText = product.Name;
				if (objMatchingLineItem != null)  //it used to be in the list
				{
					strPrice = strCurrencySymbol+objMatchingLineItem.PricePerUnit;
				}
				else if (product.Price > Convert.ToDecimal(0.01))
				{
					strPrice = Product.FormatCurrency(product.Price, nCurrencyFormatCode, strCurrencySymbol);
				}
				else
				{
					strPrice = Product.FormatCurrency(product.ListPrice, nCurrencyFormatCode, strCurrencySymbol);
				}


				// The result reads name [price - unit], followed by a help link when ProductUrl is
				// not null.
				strText = strText + " [" + strPrice + " - " + strUnitOfMeasure + "]";

				if (product.ProductUrl != null)
				{
					strText = strText + "&nbsp;&nbsp;<a target=\"_blank\" href=\"" + product.ProductUrl + "\"><img border=\"0\" src=\"Help.gif\"/></a>";
				}
			}
			else
			{
				throw new ApplicationException("The item with Product ID  = " + strProductNumber + " could not be loaded.");
			}
			return strText;
		}

		private void SetControlValues()
		{
			foreach (Control control in pnlControlList.Controls)
			{
				if (control is RadioButtonList)
				{
					SetRadioButtonValues((RadioButtonList)control);
				}
				else if (control is CheckBoxList)
				{
					SetCheckBoxValues((CheckBoxList)control);
				}
			}

			// Only radio lists set m_bItemsSelected, so a page whose categories are all checkbox
			// lists shows the please-select message.
			if (m_bItemsSelected)
			{
				ValidateConfiguration();
			}
			else
			{
				lblConfigWarning.Visible = true;
				lblConfigWarning.Text = m_mgrResource.GetString("msgPleaseSelect");
			}
		}

		private void SetRadioButtonValues(RadioButtonList radioList)
		{
			//find the checked item
			string strCategoryId = radioList.DataSource.ToString();
			// Without a category item the sentinel is selected; assigning a SelectedValue that is
			// not in the list throws, which is why both assignments sit in try blocks.
			QuoteDetail matchingItem = objQuote.FindCategoryItem(objParentItem, strCategoryId);
	
			if (matchingItem == null)
			{
				try 
				{
					radioList.SelectedValue = m_strEmptySelection; 
				}
				catch (Exception)
				{
					//dont' worry it is caught by the validation routine
				}
			}
			else
			{
				try 
				{
					radioList.SelectedValue = matchingItem.ProductNumber.ToUpper();
					m_bItemsSelected = true;
				}
				catch (Exception)
				{
					//dont' worry it is caught by the validation routine
				}
			}
		}

		private void SetCheckBoxValues(CheckBoxList checkList)
		{
			// Each option is checked exactly when a line item for this category and product number
			// exists; the sentinel never matches one and is set afterwards by
			// RefreshEmptyItemCheckboxes.
			foreach (ListItem item in checkList.Items)
			{
				string strCategoryId = checkList.DataSource.ToString();
				string strProductNumber = item.Value;

				//find the checked item
				QuoteDetail matchingItem = objQuote.FindCategoryItem(objParentItem, strCategoryId, strProductNumber);
	
				if (matchingItem == null)
				{
					item.Selected = false; //the empty item should be selected automatically
				}
				else
				{
					item.Selected = true;
				}
			}

			RefreshEmptyItemCheckboxes(checkList);
		}

		/// <summary>
		/// Keeps the sentinel option checked only when no real option is: with options A, B and the
		/// sentinel, checking B clears the sentinel, and clearing both checks it.
		/// </summary>
		private void RefreshEmptyItemCheckboxes(CheckBoxList checkList)
		{
			bool bMakeEmptySelected = false;

			//see if any items are selected
			foreach (ListItem item in checkList.Items)
			{
				if (item.Selected)
				{
					if (item.Value != m_strEmptySelection)
					{
						bMakeEmptySelected = true;
						break;
					}
				}
			}

			foreach (ListItem item in checkList.Items)
			{
				if (item.Value == m_strEmptySelection)
				{
					item.Selected = !bMakeEmptySelected;
				}
			}
		}

		private bool ValidateConfiguration()
		{
			bool bSuccess = true;
			//reset the error labels to hidden and move the control list back to the original position
			foreach (Control control in pnlControlList.Controls)
			{
				// Lists start at the same top as their error label, so copying the label's top
				// undoes the 34-pixel shift that an earlier failure added.
				if (control.ID != null && control.ID.IndexOf("ConfigErrorMessage_") != -1)
				{
					Label lbl = (Label)control;
					control.Visible = false;

					string strCategoryId = control.ID.Replace("ConfigErrorMessage_", "");

					//find the control and change its position
					WebControl ctl = (WebControl)this.pnlControlList.FindControl("categoryList" + strCategoryId);
					ctl.Style["top"] = lbl.Style["top"];
				}
			}
				
			// Only one ProductConfigException is caught per call, so at most one category shows an
			// error; its list moves down 34 pixels, from 52px to 86px for example, and the method
			// returns false.
			try
			{
				eng.ValidateQuoteDetail(objParentItem);
			}
			catch (ProductConfigException excp)
			{
				lblConfigWarning.Visible = true;
				lblConfigWarning.Text = m_mgrResource.GetString("lblConfigWarning");

				Label lbl = (Label)this.pnlControlList.FindControl("ConfigErrorMessage_" + excp.CategoryId);
				lbl.Visible = true;
				lbl.Text = excp.Message;

				WebControl ctl = (WebControl)this.pnlControlList.FindControl("categoryList" + excp.CategoryId);

				// The top style is text such as 52px, so the unit is stripped before parsing.
				string strNewPos = ctl.Style["top"].ToString();
				strNewPos = strNewPos.Replace("px", "");
				int nNewPos =  Convert.ToInt32(strNewPos.Replace("px", ""));
				ctl.Style["top"] = System.Web.UI.WebControls.Unit.Pixel(nNewPos + 34).ToString();
				bSuccess = false;
			}
			return bSuccess;
		}

		private void lnkUpdatePrice_Click(object sender, System.EventArgs e)
		{
			// A read-only quote is not saved; redirecting to this item reloads the page with the
			// stored configuration.
			if (objQuote.IsReadOnly)
			{
				string strLoc = "CustomizeItem.aspx?QuoteId=" + objQuote.QuoteId + "&QuoteDetailId=" + objParentItem.QuoteDetailId;
				Response.Redirect(strLoc);

				return;
			}

			UpdatePrice();
			ValidateConfiguration();
		}

		private void UpdatePrice()
		{
			// Selections become Product objects, one per chosen option; the initial capacity of 10
			// is not a limit.
			ArrayList arrayList = new ArrayList(10);

			foreach (Control control in pnlControlList.Controls)
			{
				if (control is RadioButtonList)
				{
					RadioButtonList radioList = (RadioButtonList)control;
					string strCategoryId = radioList.DataSource.ToString();
					string strProductNumber = radioList.SelectedValue;
					// The sentinel becomes a placeholder Product with an empty ProductNumber but
					// the category id; an empty SelectedValue, meaning nothing is selected, adds
					// nothing.
					if (strProductNumber == m_strEmptySelection)
					{
						Product product = new Product();
						product.ProductNumber = "";
						product.CategoryId = strCategoryId;

						arrayList.Add(product);
					}
					else if (strProductNumber != "")
					{
						Product product = LoadProduct(strProductNumber,strCategoryId);
						arrayList.Add(product);
					}
				}
				else if (control is CheckBoxList)
				{
					CheckBoxList checkList = (CheckBoxList)control;
					string strCategoryId = checkList.DataSource.ToString();

					foreach (ListItem item in checkList.Items)
					{
						if (item.Selected)
						{
							string strProductNumber = item.Value;
							if (strProductNumber == m_strEmptySelection)
							{
								Product product = new Product();
								product.ProductNumber = "";
								product.CategoryId = strCategoryId;

								arrayList.Add(product);
							}
							else if (strProductNumber != "")
							{
								Product product = LoadProduct(strProductNumber, strCategoryId);
								arrayList.Add(product);
							}
						}
					}

					// Runs after the checked options are read, so the collected products reflect
					// the posted checks before the sentinel is adjusted for display.
					RefreshEmptyItemCheckboxes(checkList);
				}
			}

			// The value from ConvertFixedDiscountToPercentage is taken before UpdateLineItems
			// changes the children and applied again afterwards, so this order must be kept.
			decimal nDiscountPercent = objParentItem.ConvertFixedDiscountToPercentage();
			eng.UpdateLineItems(objQuote, objParentItem, arrayList, objOrganization);
			objParentItem.ApplyPercentageMultiplier(nDiscountPercent);
			eng.UpdateQuoteDetail(objParentItem);
			decimal nItemPrice = objParentItem.CalculatePrice();
			// The label shows a unit price: a total of 300 for quantity 3 displays 100; quantities
			// of 1 or less show the total.
			if (objParentItem.Quantity > 1)
			{
				nItemPrice = nItemPrice/objParentItem.Quantity;
			}
			lblPrice.Text = Product.FormatCurrency(nItemPrice,nCurrencyFormatCode,strCurrencySymbol);
		}

		/// <summary>
		/// Used for selected options; unlike GetPriceText it also copies an allowDiscounting
		/// attribute from the product's node in the category XML, parsed with Convert.ToBoolean so
		/// only true or false text is accepted.
		/// </summary>
		private Product LoadProduct(string strProductNumber, string strCategoryId)
		{
			Product product = eng.LoadProductFromProductNumber(strProductNumber, objQuote.PriceLevelId);
			product.CategoryId = strCategoryId;

			//look in the configuration for custom product configuration
			XmlNode product_node = eng.GetProductNode(nodeCategoryRoot, strCategoryId, product.ProductNumber);
			if (product_node.Attributes["allowDiscounting"] != null)
			{
				product.AllowDiscounting = System.Convert.ToBoolean(product_node.Attributes["allowDiscounting"].Value);
			}

			eng.ApplyUnitOfMeasure(nodeCategoryRoot, product, objOrganization);

			return product;
		}

		/// <summary>
		/// Shows the same unit price as UpdatePrice without rebuilding or saving line items.
		/// </summary>
		private void UpdateReadOnlyPrice()
		{
			decimal nDiscountPercent = objParentItem.ConvertFixedDiscountToPercentage();
			decimal nItemPrice = objParentItem.CalculatePrice();
			if (objParentItem.Quantity > 1)
			{
				nItemPrice = nItemPrice/objParentItem.Quantity;
			}
			lblPrice.Text = Product.FormatCurrency(nItemPrice,nCurrencyFormatCode,strCurrencySymbol);
		}

		private void lnkClose_Click(object sender, System.EventArgs e)
		{
			bool bSuccess = true; //assume success for read only quotes
			if (!objQuote.IsReadOnly)
			{
				UpdatePrice();
				bSuccess = ValidateConfiguration();
			}

			// A top-level item, with no ConfigParentId, returns to the quote page; a nested item
			// returns to its parent item's page.
			if (objParentItem.ConfigParentId == Guid.Empty)
			{
				m_strCloseUrl = "CustomizeQuote.aspx?id={" + guidQuoteId.ToString() + "}&oType=1084&security=852407&tabSet=ConfiguratorArea&CategoryId=" + strRootCategoryId;
			}
			else
			{
				m_strCloseUrl = "CustomizeItem.aspx?QuoteId=" + objQuote.QuoteId + "&QuoteDetailId=" + objParentItem.ConfigParentId + "&CategoryId=" + strRootCategoryId;
			}

			// On failure the page stays, with the warning strings set.
			if (bSuccess)
			{
				Response.Redirect(m_strCloseUrl);
			}
			else
			{
				strValidationProblems = m_mgrResource.GetString("msgValidationProblems");
				m_bShowValidationWarning = "true";
			}
		}

		private void btnCustomize_Click(object sender, System.EventArgs e)
		{
			// txtCustomizeData holds categoryId,productNumber; fewer than two comma-separated
			// parts throw IndexOutOfRangeException.
			string[] strCustomizeData = txtCustomizeData.Text.Split(",".ToCharArray());
			string strCategoryId = strCustomizeData[0];
			string strProductNumber = strCustomizeData[1];

			// Unless the quote is read-only, selections are saved first so the chosen item exists
			// as a line item before it is looked up; the redirect happens only if it is found.
			if (!objQuote.IsReadOnly)
			{
				UpdatePrice();
				ValidateConfiguration();
			}

			//get the custom item
			QuoteDetail objItem = objQuote.FindCategoryItem(objParentItem, strCategoryId, strProductNumber);
			// With no matching child item there is no redirect and the page simply renders again.
			if (objItem != null)
			{
				//redirect to the QuoteDetail, so they can customize it
				Response.Redirect("CustomizeItem.aspx?QuoteId=" + objQuote.QuoteId + "&QuoteDetailId=" + objItem.QuoteDetailId + "&CategoryId=" + strRootCategoryId);
			}
		}
	}
}
