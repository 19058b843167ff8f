using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.UltraWebGrid;

namespace QuoteAdvantage
{
	/// <summary>
	/// Main user interface for modifying a quote.
	/// </summary>
    public class CustomizeQuote : System.Web.UI.Page
    {
        /// <summary>
        /// Fields below are rebuilt on every request in Page_Load; only the controls keep state
        /// across postbacks.
        /// </summary>
        protected System.Resources.ResourceManager m_mgrResource;
        protected Quote objQuote = null;
        protected string m_strQuoteId = "";
        protected string strCategoryId="";
        protected Engine eng = null;
        protected Organization objOrganization = null;
        protected string strParentProductCustomHeader1="";
        protected string strParentProductCustomHeader2="";
        protected System.Drawing.Color objCustomizeLinkColor = System.Drawing.Color.Blue;
        protected System.Xml.XmlNode nodeCategoryList = null; //The XML node that represent the CategoryList.xml file
        protected int nCurrencyFormatCode;
        protected string strCurrencySymbol;

        protected Infragistics.WebUI.UltraWebNavigator.UltraWebTree ctlTree;
        protected System.Web.UI.WebControls.Label lblProductCategories;
        protected System.Web.UI.WebControls.Label lblAvailableItemsInCategory;
        protected System.Web.UI.WebControls.Label lblCustomizableProducts;
        protected Infragistics.WebUI.UltraWebGrid.UltraWebGrid gridAvailableProducts2;
        protected System.Web.UI.WebControls.Button btnAddItem;
        protected System.Web.UI.WebControls.TextBox txtProductId;
        protected System.Web.UI.WebControls.Button btnRemoveItem;
        protected System.Web.UI.WebControls.ImageButton btnPrint;
        protected System.Web.UI.WebControls.ImageButton btnDiscount;
        protected Infragistics.WebUI.UltraWebGrid.UltraWebGrid gridQuoteItems2;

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
            this.ctlTree.NodeClicked += new Infragistics.WebUI.UltraWebNavigator.NodeClickedEventHandler(this.ctlTree_NodeClicked);
            this.btnDiscount.Click += new System.Web.UI.ImageClickEventHandler(this.btnDiscount_Click);
            this.gridAvailableProducts2.InitializeRow += new Infragistics.WebUI.UltraWebGrid.InitializeRowEventHandler(this.gridAvailableProducts2_InitializeRow);
            this.gridQuoteItems2.InitializeRow += new Infragistics.WebUI.UltraWebGrid.InitializeRowEventHandler(this.gridQuoteItems2_InitializeRow);
            this.gridQuoteItems2.UpdateCell += new Infragistics.WebUI.UltraWebGrid.UpdateCellEventHandler(this.gridQuoteItems2_UpdateCell);
            this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Event handler for the Page_load event.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Trace.IsEnabled)
            {
                Trace.Write("Starting Page Load event.");
            }


            // The quote id is taken from "id", then "oId" (the name NoCustomization redirects back
            // with), then the TestQuoteId app setting. If all three are missing it stays null and
            // the Guid constructor below throws.
            m_strQuoteId = Request.QueryString["id"];
            if (m_strQuoteId==null)
            {
                m_strQuoteId = Request.QueryString["oId"];
            }
            if(m_strQuoteId==null)
            {
                //For testing only
                m_strQuoteId = System.Configuration.ConfigurationSettings.AppSettings["TestQuoteId"];            
            }

            if (Trace.IsEnabled)
            {
                Trace.Write("QuoteId=" + m_strQuoteId);
            }
            // Without CategoryId the value stays empty and SelectCategory leaves the first root
            // node selected.
            if (Request.QueryString["CategoryId"]!=null)
            {
                strCategoryId=Request.QueryString["CategoryId"];
            }

            // sets the page locale settings
            Global.SetCulture(Request);

            // sets the locale-specific resources
            m_mgrResource = new ResourceManager("QuoteAdvantage.strings", typeof(CustomizeQuote).Assembly);


            if (Trace.IsEnabled)
            {
                Trace.Write("Initializing Engine");
            }

            // Global.SetCulture above runs first, so every GetString call on this page resolves
            // against the browser's first language.
            eng = new Engine(Trace, m_mgrResource);
            // m_strQuoteId must be a GUID string; anything else throws here before any control is
            // filled.
            objQuote = eng.LoadQuote(new Guid(m_strQuoteId));

            objOrganization = eng.LoadOrganization();

            // Every FormatCurrency call in both grids uses these two organization settings.
            strCurrencySymbol = objOrganization.CurrencySymbol;
            nCurrencyFormatCode = objOrganization.CurrencyFormatCode;


            //The standard pages use blue hyperlinks to identify items that can be customized.
            //The QATestbed sample "binaries" install orange links.
            //You may customize this value with any color you want.
            //
            //<add key="CustomizeLinkColor" value="Orange" />

            if (System.Configuration.ConfigurationSettings.AppSettings["CustomizeLinkColor"] != null
                && System.Configuration.ConfigurationSettings.AppSettings["CustomizeLinkColor"] != "" )
            {
                // The setting must be a known color name such as Orange, as in the sample key
                // above.
                objCustomizeLinkColor = System.Drawing.Color.FromName(System.Configuration.ConfigurationSettings.AppSettings["CustomizeLinkColor"]);
            }

            // Runs on postbacks too, because AddItem looks products up in nodeCategoryList even
            // though the tree is only filled on the first request.
            LoadCategoryList();         


            // Postbacks skip this block; each event handler refreshes the grid it changes.
            if (!IsPostBack)
            {
                if (Trace.IsEnabled)
                {
                    Trace.Write("Initializing Page...");
                }

                LoadResources();
                LoadProductCategoryList(ctlTree);
                // Order matters: SelectCategory needs the tree filled, and
                // RefreshAvailableProducts reads ctlTree.SelectedNode.
                SelectCategory(strCategoryId);
                RefreshAvailableProducts();
                RefreshQuoteItems();

                // Returning the client function's result lets it cancel the image button's
                // postback by returning false.
                btnPrint.Attributes.Add("onclick", "return onPrintClicked()");

                if (Trace.IsEnabled)
                {
                    Trace.Write("Page Complete.");
                }
            }
        }

        /// <summary>
        /// Sets the grid controls to the appropriate locale-specific string values.
        /// </summary>
        private void LoadResources()
        {
            lblProductCategories.Text = m_mgrResource.GetString("lblProductCategories");
            lblAvailableItemsInCategory.Text = m_mgrResource.GetString("lblAvailableItemsInCategory");
            lblCustomizableProducts.Text = m_mgrResource.GetString("lblCustomizableProducts");

            // Available grid layout: 0 Add link, 1 name, 2 product id, 3 standard cost, 4 list
            // price, 5 price. gridAvailableProducts2_InitializeRow writes to the same indexes.
            gridAvailableProducts2.Columns[1].Header.Caption = m_mgrResource.GetString("hdrName");
            gridAvailableProducts2.Columns[2].Header.Caption = m_mgrResource.GetString("hdrProductId");
            gridAvailableProducts2.Columns[3].Header.Caption = m_mgrResource.GetString("hdrStandardCost");
            gridAvailableProducts2.Columns[4].Header.Caption = m_mgrResource.GetString("hdrListPrice");
            gridAvailableProducts2.Columns[5].Header.Caption = m_mgrResource.GetString("hdrPrice");

            // Quote grid layout: 0 name, 1 and 7 custom headers, 2 base price, 3 quantity, 4
            // multiplier, 5 percent discount, 6 percent markup, 8 customized price, 9 remove link.
            // gridQuoteItems2_InitializeRow and gridQuoteItems2_UpdateCell depend on these
            // indexes.
            gridQuoteItems2.Columns[0].Header.Caption = m_mgrResource.GetString("hdrName");
            gridQuoteItems2.Columns[2].Header.Caption = m_mgrResource.GetString("hdrBasePrice");
            gridQuoteItems2.Columns[3].Header.Caption = m_mgrResource.GetString("hdrQty");
            gridQuoteItems2.Columns[4].Header.Caption = m_mgrResource.GetString("hdrMultiplier");
			gridQuoteItems2.Columns[8].Header.Caption = m_mgrResource.GetString("hdrCustomizedPrice");

            //
            // Default hide value
            //
            gridAvailableProducts2.Columns[3].Hidden = true;
            // Standard cost and list price stay hidden unless a setting below turns them on.
            gridAvailableProducts2.Columns[4].Hidden = true;


            //
            // If in the future there are more parentproducts headers, change this code accordingly.
            //

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowStandardCostColumn"] != null)
            {
                // Convert.ToBoolean accepts only "true" or "false" in any letter case; other text
                // throws FormatException and stops the page.
                bool showStandardCostColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowStandardCostColumn"]);
                 gridAvailableProducts2.Columns[3].Hidden = !showStandardCostColumn;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowListPriceColumn"] != null)
            {
                bool showListPriceColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowListPriceColumn"]);
                 gridAvailableProducts2.Columns[4].Hidden = !showListPriceColumn;
            }

            //
            //Check if there are any custom headers or if the column must be hidden
            //
            if (System.Configuration.ConfigurationSettings.AppSettings["ParentProductCustomHeader1"] != null)
            {
                // Presence of the key is enough to show the column, even with an empty caption.
                gridQuoteItems2.Columns[1].Header.Caption = System.Configuration.ConfigurationSettings.AppSettings["ParentProductCustomHeader1"];
                gridQuoteItems2.Columns[1].Hidden = false;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ParentProductCustomHeader2"] != null)
            {
                gridQuoteItems2.Columns[7].Header.Caption = System.Configuration.ConfigurationSettings.AppSettings["ParentProductCustomHeader2"];
                gridQuoteItems2.Columns[7].Hidden = false;
            }


            if (System.Configuration.ConfigurationSettings.AppSettings["ShowMultiplierColumn"] != null)
            {
                bool showStandardCostColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowMultiplierColumn"]);
                gridQuoteItems2.Columns[4].Hidden = !showStandardCostColumn;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowQtyColumn"] != null)
            {
                bool showQtyColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowQtyColumn"]);
                gridQuoteItems2.Columns[3].Hidden = !showQtyColumn;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowPercentDiscountColumn"] != null)
            {
                bool showColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowPercentDiscountColumn"]);
                gridQuoteItems2.Columns[5].Hidden = !showColumn;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowPercentMarkupColumn"] != null)
            {
                bool showColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowPercentMarkupColumn"]);
                gridQuoteItems2.Columns[6].Hidden = !showColumn;
            }

            if (System.Configuration.ConfigurationSettings.AppSettings["ShowCustomizedPriceColumn"] != null)
            {
                bool showCustomizedPriceColumn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["ShowCustomizedPriceColumn"]);
                gridQuoteItems2.Columns[8].Hidden = !showCustomizedPriceColumn;
            }


            // The button shows only when CustomDiscountUrl is non-empty, which btnDiscount_Click
            // relies on to build its redirect.
            btnDiscount.Visible=false;
            if( System.Configuration.ConfigurationSettings.AppSettings["CustomDiscountUrl"]!=null
                && System.Configuration.ConfigurationSettings.AppSettings["CustomDiscountUrl"]!="" ) 
            {
                btnDiscount.Visible=true;                            
            }


            // Locks exactly the columns gridQuoteItems2_UpdateCell handles, so a read-only quote
            // cannot be edited in the grid.
            if (objQuote.IsReadOnly)
            {
                this.gridQuoteItems2.Columns[3].AllowUpdate = AllowUpdate.No;
                this.gridQuoteItems2.Columns[4].AllowUpdate = AllowUpdate.No;
                this.gridQuoteItems2.Columns[5].AllowUpdate = AllowUpdate.No;
                this.gridQuoteItems2.Columns[6].AllowUpdate = AllowUpdate.No;
            }
        }

        #region Page Logic Methods (Engine interaction methods)

        /// <summary>
        /// Adds a new item.
        /// </summary>
        private void AddItem(string strProductID, string strCategoryId)
        {
            // strProductID is the text posted in txtProductId and must parse as a GUID. The
            // product is priced at the quote's price level.
            Product objProduct = eng.LoadProduct(new Guid(strProductID), objQuote.PriceLevelId);
            
            XmlNode node = this.eng.GetProductNode(this.nodeCategoryList, strCategoryId, objProduct.ProductNumber);
            // The allowDiscounting attribute is optional; without it the product keeps the value
            // LoadProduct gave it.
            if (node.Attributes["allowDiscounting"] != null)
            {                    
                objProduct.AllowDiscounting = System.Convert.ToBoolean(node.Attributes["allowDiscounting"].Value);
            }

            // Set before AddProduct so the category travels with the new line.
            objProduct.CategoryId = strCategoryId;

            QuoteDetail objQuoteDetail = eng.AddProduct(objQuote, objProduct);

            //
            // It is important to load pricing info after adding the main product.
            // If we call LoadLineItems() first the score saved allow discounting etc. will
            // be overwritten by previously saved values.
            //             
            eng.AutoAddChildProducts(objQuote, objQuoteDetail, objOrganization);

            // Reloads the lines after the children are added so the refreshed grid shows them.
            eng.LoadLineItems(objQuote);
            RefreshQuoteItems();
        }

        /// <summary>
        /// Invokes an item customization wizard.
        /// </summary>
        private void ConfigureItem(string strProductID)
        {
            Response.Redirect("CustomizeItem.aspx?QuoteId=" + m_strQuoteId + "&QuoteDetailId=" + strProductID);
        }

        /// <summary>
        /// Removes an item.
        /// </summary>
        private void RemoveItem(string strQuoteDetailID)
        {
            if (Trace.IsEnabled)
            {
                Trace.Write("RemoveItem", "QuoteDetailId=" + strQuoteDetailID);
            }

            // The argument is a QuoteDetailId, not a product id.
            QuoteDetail objQuoteDetail = objQuote.FindQuoteDetail(new Guid(strQuoteDetailID));

            eng.RemoveParentItem(objQuoteDetail);

            RefreshQuoteItems();

            if (Trace.IsEnabled)
            {
                Trace.Write("RemoveItem", "Complete.");
            }
        }
        #endregion


        #region Methods for Loading and Refreshing the Product and Category lists

        /// <summary>
        /// This method loads the local category list XML variable. It tries to 
        /// download this info from the cache first.
        /// </summary>
        public void LoadCategoryList()
        {
            //
            // Let the engine find out if this file should be fweched from cache or not
            //
            this.nodeCategoryList = eng.LoadProductCategoryList();

            // Later code uses nodeCategoryList without null checks, so a missing node stops the
            // page here.
            if (this.nodeCategoryList == null)
            {
                throw new System.ApplicationException("The <CategoryList> node was not found in the CategoryList.xml file.");
            }
        }
    
        /// <summary>
        /// Loads the product categories into an UltraWebTreeControl.
        /// This is an example of how it is possible to use any other tree control.
        /// (The UltraWebTreeControl is nice but has limited support in Netscape.)
        /// </summary>
        public void LoadProductCategoryList(UltraWebTree treeControl)
        {
            this.eng.DebugMessage("CustomizeQuote.LoadProductCategoryList() 1");

            //
            //Create a dummy Node to hold the complete tree
            //
            Node dummyNode = new Node();
            
            //
            // The dummy node is the parent of the tree.
            //
            LoadChildItems(dummyNode, this.nodeCategoryList);
           
            // Clearing first keeps a second call from duplicating the categories.
            treeControl.Nodes.Clear();
            
            //
            //Loop through the dummy node to add new nodes
            //
            foreach (Node currentNode in dummyNode.Nodes)
            {
                treeControl.Nodes.Add(currentNode);
            }
        
            this.eng.DebugMessage("CustomizeQuote.LoadProductCategoryList() 2");
        }

        /// <summary>
        /// This method will iterate recursively throug the xml on "nodeTree" and 
        /// adds each node into the treeParentNode parameter. This method will
        /// be called at the end of the LoadProductCategoryList() method which has
        /// the control of the final tree node list.
        /// 
        /// Just remmember the treeParentNode argument always refer to the tree
        /// node that the current xml element will reference.
        /// 
        /// The "Tag" object contains the categoryId value from the xml. This way we can
        /// reference the xml node from the tree node.
        /// 
        /// </summary>

        private void LoadChildItems(Node treeParentNode, XmlNode xmlParentNode)
        {
            // Declared outside the try so the error message can name the last category read; it is
            // empty if the failure comes before any name is read.
            string strCategoryName="";

            try
            {
                //
                // Look at all the child nodes.
                //
                foreach (XmlNode xmlChild in xmlParentNode.ChildNodes)
                {
                    // Only Category elements become tree nodes; other child nodes are skipped.
                    if (xmlChild.Name == "Category")
                    {
                        // A Category without a name attribute throws here and is reported through
                        // the catch below.
                        strCategoryName = xmlChild.Attributes["name"].Value;

                        //
                        // Create a test node.
                        //                        
                        Node testNode = new Node(strCategoryName, null);

                        XmlAttribute attributeCategoryId = xmlChild.Attributes["categoryId"];
                        if (attributeCategoryId == null)
                        {
                            // An empty Tag makes RefreshAvailableProducts throw when this node is
                            // selected, so every selectable category needs a categoryId.
                            testNode.Tag = "";
                        }
                        else
                        {
                            testNode.Tag = attributeCategoryId.Value;
                        }

                        //
                        // Check for sub-categories
                        //                        
                        LoadChildItems(testNode, xmlChild);

                        //
                        // Add to parent node.
                        //
                        treeParentNode.Nodes.Add(testNode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursion level wraps the inner error again, so a nested failure produces a
                // chain of messages, one per category level.
                string strMessage = "There was an error processing the category tree item named: " + strCategoryName;
                throw new System.ApplicationException(strMessage, ex);
            }
        }

        /// <summary>
        /// This method will search the ctlTree to find the matching category Id.
        /// This is done to open the tree node on the column GenericProductDetails.cs .
        /// </summary>
        /// <param name="strTargetCategoryId"></param>
        private void SelectCategory(string strTargetCategoryId)
        {

            //
            // By default, Select the root node.
            //
            if (ctlTree.Nodes.Count > 0)
            {
                // If the target is empty or not found, the first root node stays selected. With an
                // empty tree nothing is selected.
                ctlTree.SelectedNode = ctlTree.Nodes[0];
                
                //
                // Check if a category is in the query string...
                //
                if (strTargetCategoryId != "")
                {
                    Node foundNode = ctlTree.Find(strTargetCategoryId);
                    if (foundNode != null)
                    {
                        ctlTree.SelectedNode = foundNode;
                    }
                }
            }
        }
        private void ctlTree_NodeClicked(object sender, Infragistics.WebUI.UltraWebNavigator.WebTreeNodeEventArgs e)
        {
            if (Trace.IsEnabled)
            {
                // Tag is always a string, set in LoadChildItems.
                Trace.Write("Tree node clicked. Item = " + e.Node.Tag.ToString());
            }
            RefreshAvailableProducts();
        }

        /// <summary>
        /// Refreshes the items of the left hand side grid.
        /// </summary>
        private void RefreshAvailableProducts()
        {
            string strCategoryID = ctlTree.SelectedNode.Tag.ToString();

            // Resetting from the resource each time keeps category names from piling up on the
            // label across clicks.
            lblAvailableItemsInCategory.Text = m_mgrResource.GetString("lblAvailableItemsInCategory");
            lblAvailableItemsInCategory.Text = lblAvailableItemsInCategory.Text + " " + ctlTree.SelectedNode.Text;

                       
            // An empty id means the CategoryList.xml entry had no categoryId attribute.
            if (strCategoryID == "")
            {
                 throw new System.Configuration.ConfigurationException(
                    "There is an error in the CategoryList.xml file. A categoryId value was not found for this category:"
                    + ctlTree.SelectedNode.Text);
            }
            else
            {

                //
                // This only returns products in a certain category. OK
                //
                ArrayList arrProducts = eng.LoadCategoryItems(strCategoryID, objQuote.PriceLevelId);

                // Each row's data is a Product, which gridAvailableProducts2_InitializeRow casts
                // back.
                gridAvailableProducts2.DataSource = arrProducts;
                gridAvailableProducts2.DataBind();
            }

        }

        /// <summary>
        /// Refreshes the items of the right hand side grid.
        /// </summary>
        private void RefreshQuoteItems()
        {
            // Each row's data is a QuoteDetail, which gridQuoteItems2_InitializeRow casts back.
            gridQuoteItems2.DataSource =  objQuote.GetConfigurableItems();

            gridQuoteItems2.DataBind();

        }


        #endregion


        #region DataGrid Logic Handlers

        /// <summary>
        /// This method calculates the line items values, like quantity or discounts.
        /// </summary>
        protected string CalculateItemPrice(object val)
        {
            // val must be a QuoteDetail; any other type throws InvalidCastException.
            QuoteDetail d = (QuoteDetail) val;

            decimal newPrice = d.CalculatePrice();

			string strPrice = Product.FormatCurrency(newPrice, this.nCurrencyFormatCode, this.strCurrencySymbol);

            return strPrice;
        }

        /// <summary>
        /// This method applies the desired bevel style to the grid header.
        /// </summary>
        private void gridAvailableProducts_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            ApplyGridHeaderStyle(e);
        }

        private void ApplyGridHeaderStyle(System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            // Only the header row gets the bevel: light left and top edges, darker bottom edge.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Header)
            {

                foreach (System.Web.UI.WebControls.TableCell currentCell in e.Item.Cells)
                {
                    currentCell.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(1);
                    currentCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
                    currentCell.BorderColor = Color.Gray;
                    currentCell.Style.Add("border-left-color", "White");
                    currentCell.Style.Add("border-left-width", "2px");
                    currentCell.Style.Add("border-left-style", "Outset");
                    currentCell.Style.Add("border-top-color", "LightGrey");
                    currentCell.Style.Add("border-bottom-color", "DarkGray");
                    currentCell.Style.Add("border-bottom-width", "2px");
                    currentCell.Style.Add("border-top-style", "Outset");
                    currentCell.Style.Add("border-bottom-style", "Solid");
                    currentCell.Style.Add("padding-left", "3px");
                }

            }

        }

        
        private void gridQuoteItems2_InitializeRow(object sender, Infragistics.WebUI.UltraWebGrid.RowEventArgs e)
        {
            QuoteDetail currentItem  = (QuoteDetail) e.Data;

            // An empty rule file name means the line cannot be customized, so its name is shown
            // without a link.
            string strRuleFileName = eng.GetRuleFileName(currentItem);            
            string strItemLinkHref = "javascript:customizeItem(\"CustomizeItem.aspx?QuoteId=" + m_strQuoteId + "&QuoteDetailId=" + currentItem.QuoteDetailId + "\")";
            string strRemoveLinkHref = "javascript:removeItem(\"" + currentItem.QuoteDetailId + "\");";
            string strRemoveLinkText = m_mgrResource.GetString("cmdRemove");

            if (objQuote.IsReadOnly)
            {
                // The server handlers check IsReadOnly as well; this only changes what the link
                // does in the browser.
                strRemoveLinkHref = "javascript:alert('This quote is read-only.')";
            }

            // gridQuoteItems2_UpdateCell reads this Tag to find the line being edited.
            e.Row.Tag = currentItem.QuoteDetailId.ToString();

            //
            // set name and display its customization link only if a filename exists.
            //
            e.Row.Cells[0].Text = currentItem.Name;
            e.Row.Cells[0].Title = currentItem.Name;

            if (strRuleFileName != "")
            {
                e.Row.Cells[0].TargetURL = strItemLinkHref;
                e.Row.Cells[0].Style.ForeColor = objCustomizeLinkColor;
            }

            e.Row.Cells[2].Text = Product.FormatCurrency(currentItem.PricePerUnit, nCurrencyFormatCode, strCurrencySymbol);

            //
            // Show fixed discounts as a percentage
            //
            decimal fldValue = currentItem.ConvertFixedDiscountToPercentage();
            // gridQuoteItems2_UpdateCell reads this text back as the multiplier after a quantity
            // change.
            e.Row.Cells[4].Text = fldValue.ToString();

            e.Row.Cells[8].Text = this.CalculateItemPrice(currentItem);

            e.Row.Cells[9].Text = strRemoveLinkText;
            e.Row.Cells[9].TargetURL = strRemoveLinkHref;

        }

        private void gridQuoteItems2_UpdateCell(object sender, Infragistics.WebUI.UltraWebGrid.CellEventArgs e)
        {
            string strQuoteDetailId = e.Cell.Row.Tag.ToString();

            // The lines are reloaded before the change so the edit applies to the stored values
            // rather than to earlier page state.
            eng.LoadLineItems(objQuote);

            QuoteDetail quoteDetail = objQuote.FindQuoteDetail(new Guid(strQuoteDetailId));

            // Non-numeric input makes the Convert calls throw; the catch only traces it, so the
            // edit is not saved and the grid is not refreshed.
            try
            {
                switch (e.Cell.Column.Index)
                {
                    //
                    // Quantity Column
                    //
                    case 3:
                        int newQty = System.Convert.ToInt32(e.Cell.Text);
                        eng.ChangeParentItemQty(objQuote, strQuoteDetailId, newQty);

                        // Note: If a percentage discount was entered, it had no effect on the overall
                        //rice so the Multiplier value (refreshed from the DB) has to be reapplied

                        decimal fldMultiplier = System.Convert.ToDecimal(e.Cell.Row.Cells[4].Text);
                        // Reapplies the multiplier shown in the same row's column 4 after the
                        // quantity change.
                        quoteDetail.ApplyPercentageMultiplier(fldMultiplier);

                        RefreshQuoteItems();
                        break;


                    //
                    // Multiplier Column
                    //
                    case 4:

                        decimal newMultiplierValue = System.Convert.ToDecimal(e.Cell.Text);
                        quoteDetail.ApplyPercentageMultiplier(newMultiplierValue);
                        eng.UpdateQuoteDetail(quoteDetail);
                        RefreshQuoteItems();
                        break;

                    //
                    // Percent Discount
                    //
                    case 5:
                        decimal percentDiscount = System.Convert.ToDecimal(e.Cell.Text);
                        // Discount and markup both feed the multiplier, so it is recomputed before
                        // the line and the quote are saved.
                        quoteDetail.PercentDiscount = percentDiscount;
                        quoteDetail.RefreshMultiplier();
                        eng.UpdateQuoteDetail(quoteDetail);
                        eng.UpdateQuote(this.objQuote);
                        RefreshQuoteItems();
                        break;

                    //
                    // Percent Markup
                    //
                    case 6:
                        decimal percentMarkup = System.Convert.ToDecimal(e.Cell.Text);
                        quoteDetail.PercentMarkup = percentMarkup;
                        quoteDetail.RefreshMultiplier();

                        eng.UpdateQuoteDetail(quoteDetail);
                        eng.UpdateQuote(this.objQuote);

                        RefreshQuoteItems();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.Write("gridQuoteItems2_UpdateCell", "Error" + ex.Message);
            }


        }



       
        /// <summary>
        /// Called when a row is initialized in the available products' grid.
        /// The BeforeExit javascript event is added for the link to "Add" that triggers it.
        /// </summary>        
        private void gridAvailableProducts2_InitializeRow(object sender, Infragistics.WebUI.UltraWebGrid.RowEventArgs e)
        {
            Product currentItem  = (Product) e.Data;
            // btnAddItem_Click reads this product id back from txtProductId.
            string strTargetLinkHref = "javascript:addItem(\""+ currentItem.ProductId + "\");";
            string strTargetLinkText = m_mgrResource.GetString("cmdAdd");

            if (objQuote.IsReadOnly)
            {
                strTargetLinkHref = "javascript:alert('This quote is read-only.')";
            }

            e.Row.Cells[0].Text = strTargetLinkText;            
            e.Row.Cells[0].TargetURL = strTargetLinkHref;

            //Standard Cost
            e.Row.Cells[3].Text = Product.FormatCurrency(currentItem.StandardCost, this.nCurrencyFormatCode, this.strCurrencySymbol);
            //List Price
            e.Row.Cells[4].Text = Product.FormatCurrency(currentItem.ListPrice, this.nCurrencyFormatCode, this.strCurrencySymbol);
            //Price (after price level discount)
            e.Row.Cells[5].Text = Product.FormatCurrency(currentItem.Price, this.nCurrencyFormatCode, this.strCurrencySymbol);
            
        }


        #endregion

        private void btnAddItem_Click(object sender, System.EventArgs e)
        {
            // Server-side guard; for read-only quotes the browser links only show an alert.
            if (objQuote.IsReadOnly)
            {
                return;
            }
            // The category is the tree node selected now, so the product must come from the
            // category on display.
            string strProductId = txtProductId.Text;

            //
            // Get the categoryId. It is stored in the Tag property.
            //
            string strCategoryId = ctlTree.SelectedNode.Tag.ToString();

            //
            // This call will add to the quote or refresh the existing table
            //
            AddItem(strProductId, strCategoryId);
        }

        private void btnRemoveItem_Click(object sender, System.EventArgs e)
        {
            if (objQuote.IsReadOnly)
            {
                return;
            }
            // For removal the text box holds the line's QuoteDetailId, which RemoveItem looks up.
            string strProductId = txtProductId.Text;
            RemoveItem(strProductId);
        }

        /// <summary>
        /// Event triggered after clicking the Discount Button.
        /// This action will redirect the browser to a user-defined discount page.
        /// The developer may configure the button in the web.config file, like this:
        /// <add key="CustomDiscountUrl" value="CustomDiscountPage.aspx" />
        /// </summary>
        private void btnDiscount_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string strCustomDiscountUrl = System.Configuration.ConfigurationSettings.AppSettings["CustomDiscountUrl"];
            // QuoteId is appended with "?", so the configured URL must not carry its own query
            // string.
            Response.Redirect(strCustomDiscountUrl + "?QuoteId=" + this.m_strQuoteId);
        }




}
}
