/*
 * Edits an XML rule file as a three-level tree: categories of child products, the Item and
 * EmptyItem entries under each category, and the rule elements under each Item. On load the engine
 * returns the root element, and RefreshTree rebuilds every tree node from it, storing each XmlNode
 * in the tree node's DataKey. The add, modify, remove and move handlers therefore change the XML
 * first and then rebuild or reorder the tree. Every change sets bNeedSave, and OK offers to write
 * the owning XmlDocument back to the same path. Nested Items opens another instance of this dialog
 * on the rule file named by the selected Item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Summary description for ProductCustomizeDlg.
	/// </summary>
	public class ProductCustomizeDlg : System.Windows.Forms.Form
	{
        #region Member Variables
        /// <summary>
        /// Full path of the rule file. OK saves back to it, and its folder anchors the relative
        /// ruleFileName of nested items.
        /// </summary>
        private string m_strRuleFileNameFullPath = "";
        /// <summary>
        /// File name part only, shown in the header label and in the save prompt.
        /// </summary>
        private string m_strRuleFileName = "";
        /// <summary>
        /// Only its Name is read, for the header label during Load.
        /// </summary>
        private Product objProduct = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Supplies the rule file root and resolves productId values to Product objects. It must be
        /// set before the form loads.
        /// </summary>
        private AuthoringEngine eng = null;
		private System.Windows.Forms.ImageList imageListTree;
		private System.Windows.Forms.Label lblRuleFileName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblProductName;
        /// <summary>
        /// Root element of the loaded rule file. Its OwnerDocument is edited in memory and saved on
        /// OK, and its element children are treated as categories.
        /// </summary>
        private XmlNode nodeRuleFileRoot = null;
        /// <summary>
        /// Set by every edit, including moves, and checked only by OK. Cancel or closing the window
        /// closes without a prompt and without writing the file.
        /// </summary>
        private bool bNeedSave = false;
        #endregion
        #region Properties
        private Infragistics.Win.UltraWinTree.UltraTree ctlTree;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.ContextMenu mnuTreeList;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuModify;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.MenuItem mnuAdd;
		private System.Windows.Forms.MenuItem mnuRemove;
		private System.Windows.Forms.MenuItem mnuMoveUp;
		private System.Windows.Forms.MenuItem mnuMoveDown;
		private System.Windows.Forms.MenuItem mnuNestedItems;
        private System.ComponentModel.IContainer components;
        public Product ParentProduct
        {
            get { return objProduct; }
            set { objProduct = value; }
        }
        /// <summary>
        /// Setting the path also derives the display name through FileInfo.Name, so
        /// "Rules\Main.xml" yields "Main.xml". FileInfo rejects an empty string, so assign a real
        /// path.
        /// </summary>
        public string RuleFileName
        {
            get { return m_strRuleFileNameFullPath; }
            set 
            {
                m_strRuleFileNameFullPath = value;
                FileInfo file = new FileInfo(m_strRuleFileNameFullPath);
                m_strRuleFileName = file.Name;
            }
        }
		/// <summary>
		/// Passed on to every child dialog this form opens, so they resolve products through the
		/// same engine.
		/// </summary>
		public AuthoringEngine Engine { get { return eng; } set { eng = value; } }
        #endregion
        #region Constructor
        public ProductCustomizeDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// components owns the tree's image list. It is disposed only on an explicit Dispose,
			// not when the finalizer runs with disposing false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductCustomizeDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lblRuleFileName = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.ctlTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.mnuTreeList = new System.Windows.Forms.ContextMenu();
			this.mnuModify = new System.Windows.Forms.MenuItem();
			this.mnuNestedItems = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuAdd = new System.Windows.Forms.MenuItem();
			this.mnuRemove = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuMoveUp = new System.Windows.Forms.MenuItem();
			this.mnuMoveDown = new System.Windows.Forms.MenuItem();
			this.imageListTree = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ctlTree)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(384, 488);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(472, 488);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Rule File Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRuleFileName
			// 
			this.lblRuleFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRuleFileName.Location = new System.Drawing.Point(96, 32);
			this.lblRuleFileName.Name = "lblRuleFileName";
			this.lblRuleFileName.Size = new System.Drawing.Size(432, 16);
			this.lblRuleFileName.TabIndex = 3;
			this.lblRuleFileName.Text = "MyRuleFile.xml";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(8, 488);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// ctlTree
			// 
			this.ctlTree.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
			this.ctlTree.ContextMenu = this.mnuTreeList;
			this.ctlTree.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctlTree.HideSelection = false;
			this.ctlTree.ImageList = this.imageListTree;
			this.ctlTree.Location = new System.Drawing.Point(8, 56);
			this.ctlTree.Name = "ctlTree";
			_override1.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
			_override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.ctlTree.Override = _override1;
			this.ctlTree.Size = new System.Drawing.Size(544, 424);
			this.ctlTree.TabIndex = 4;
			this.ctlTree.Click += new System.EventHandler(this.ctlTree_Click);
			this.ctlTree.DoubleClick += new System.EventHandler(this.ctlTree_DoubleClick);
			// 
			// mnuTreeList
			// 
			this.mnuTreeList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuModify,
																						this.mnuNestedItems,
																						this.menuItem15,
																						this.mnuAdd,
																						this.mnuRemove,
																						this.menuItem11,
																						this.mnuMoveUp,
																						this.mnuMoveDown});
			this.mnuTreeList.Popup += new System.EventHandler(this.mnuTreeList_Popup);
			// 
			// mnuModify
			// 
			this.mnuModify.Index = 0;
			this.mnuModify.Text = "Modify...";
			this.mnuModify.Click += new System.EventHandler(this.mnuModify_Click);
			// 
			// mnuNestedItems
			// 
			this.mnuNestedItems.Index = 1;
			this.mnuNestedItems.Text = "Nested Items...";
			this.mnuNestedItems.Click += new System.EventHandler(this.mnuNestedItems_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.Text = "-";
			// 
			// mnuAdd
			// 
			this.mnuAdd.Index = 3;
			this.mnuAdd.Text = "Add";
			this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
			// 
			// mnuRemove
			// 
			this.mnuRemove.Index = 4;
			this.mnuRemove.Text = "Remove";
			this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "-";
			// 
			// mnuMoveUp
			// 
			this.mnuMoveUp.Index = 6;
			this.mnuMoveUp.Text = "Move Up";
			this.mnuMoveUp.Click += new System.EventHandler(this.mnuMoveUp_Click);
			// 
			// mnuMoveDown
			// 
			this.mnuMoveDown.Index = 7;
			this.mnuMoveDown.Text = "Move Down";
			this.mnuMoveDown.Click += new System.EventHandler(this.mnuMoveDown_Click);
			// 
			// imageListTree
			// 
			this.imageListTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
			this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Parent Product:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(96, 8);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(424, 16);
			this.lblProductName.TabIndex = 1;
			this.lblProductName.Text = "This is my product";
			// 
			// btnModify
			// 
			this.btnModify.Location = new System.Drawing.Point(104, 488);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(90, 23);
			this.btnModify.TabIndex = 6;
			this.btnModify.Text = "Modify";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(200, 488);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(90, 23);
			this.btnRemove.TabIndex = 7;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// ProductCustomizeDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(562, 520);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ctlTree);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lblRuleFileName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductCustomizeDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Child Product List";
			this.Load += new System.EventHandler(this.ProductCustomizeDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.ctlTree)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        #region Event Handlers
        /// <summary>
        /// Reads ParentProduct, Engine and RuleFileName, so the caller must set all three before
        /// ShowDialog.
        /// </summary>
        private void ProductCustomizeDlg_Load(object sender, System.EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            lblRuleFileName.Text = m_strRuleFileName;
            lblProductName.Text = objProduct.Name;
            // The engine turns the full path into the root element that every later edit works on.
            nodeRuleFileRoot = eng.LoadChildProductCategoryList(m_strRuleFileNameFullPath);
            RefreshTree();

            // Selecting the first category gives Modify and Remove a target at once.
            // EnableControls then matches the menus and buttons to that selection.
            if (ctlTree.Nodes.Count > 0)
            {
                ctlTree.Nodes[0].Selected = true;
            }

            EnableControls();
            Cursor.Current = current;
        }
        /// <summary>
        /// Closes at once when nothing changed. After edits, Yes saves unless the file is
        /// read-only, No closes without saving, and Cancel leaves the dialog open with the edits
        /// intact.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (bNeedSave)
            {
                DialogResult result = MessageBox.Show(this, "Save Changes to " + m_strRuleFileName + "?", "QuoteAdvantage Editor", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    // User wants to save rule file.
                    Cursor current = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    FileInfo fi = new FileInfo(m_strRuleFileNameFullPath);
                    // When the file is read-only the dialog stays open and the edits remain in
                    // memory. The user can clear the attribute and press OK again, or answer No.
                    if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MessageBox.Show(this, "Unable to save. The rule file is read-only.", "QuoteAdvantage Editor");
                    }
                    else
                    {

                        // save xml back to disk
                        nodeRuleFileRoot.OwnerDocument.Save(m_strRuleFileNameFullPath);

                        // return back to caller
                        this.DialogResult = DialogResult.OK;
                        // Setting DialogResult before Close lets the caller see OK from
                        // ShowDialog.
                        this.Close();
                    }

                    Cursor.Current = current;
                }
                else if (result == DialogResult.No)
                {
                    // Return back to caller without saving
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                // else user cancelled don't do anything
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
		/// <summary>
		/// No DialogResult is set, so a modal form closed this way reports Cancel to its caller.
		/// The document is not written even when bNeedSave is true.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}
        #endregion
        #region UI Helper Functions
        /// <summary>
        /// Rebuilds the whole tree from nodeRuleFileRoot and restores the selection by key. Keys
        /// come from one counter over all levels in document order: a category "0", its EmptyItem
        /// "1", an Item "2" with two rules "3" and "4", then the next category "5". Because keys
        /// are positions, a saved key restored after an insert or removal selects whichever node
        /// now holds that number.
        /// </summary>
        private void RefreshTree()
        {
            // setup a tree node for each child product
            int iNodeNumber = 0;

            // save off the select key
            string strSelectionKey = "";
            // The key must be read before Clear, which drops the selected node.
            if (ctlTree.SelectedNodes.Count > 0)
            {
                strSelectionKey = ctlTree.SelectedNodes[0].Key;
            }

            ctlTree.Nodes.Clear();

            
            // Loop through the categories
            foreach (XmlNode node in nodeRuleFileRoot.ChildNodes)
            {
                // Comments, whitespace and other non-element children are skipped and take no
                // number.
                if (node.NodeType == XmlNodeType.Element)
                {
                    string strNodeNumber = iNodeNumber.ToString();
                    string strText = node.Attributes["name"].Value;
                    iNodeNumber += 1;

                    // Add the category
                    Infragistics.Win.UltraWinTree.UltraTreeNode category = new Infragistics.Win.UltraWinTree.UltraTreeNode(strNodeNumber, strText);
                    // DataKey links the tree node to its XmlNode. Every handler casts it back to
                    // find what to edit.
                    category.DataKey = node;
                    // Image index 0 marks categories, 1 marks items and empty items, and 2 marks
                    // rules.
                    category.LeftImages.Add(0);
                    ctlTree.Nodes.Add(category);
                    

                    // Loop through the child items
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // Only EmptyItem and Item children produce nodes. Other element names
                        // inside a category are skipped and take no number.
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            // Check for empty node type
                            if (childNode.Name == "EmptyItem")
                            {
                                // Add the empty item to the category
                                strNodeNumber = iNodeNumber.ToString();
                                // An EmptyItem shows its text content as its label.
                                strText = childNode.InnerText;
                                Infragistics.Win.UltraWinTree.UltraTreeNode emptyItemNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(strNodeNumber, strText);
                                emptyItemNode.DataKey = childNode;
                                emptyItemNode.LeftImages.Add(1);
                                category.Nodes.Add(emptyItemNode);
                                iNodeNumber += 1;
                            }
                            else if (childNode.Name == "Item")
                            {
                                // Find child product
                                string strProductNumber = "";

                                // The attribute indexer returns null when productId is missing, so
                                // reading Value throws. That failure is rethrown as an
                                // ApplicationException with a readable message.
                                try
                                {
                                    strProductNumber = childNode.Attributes["productId"].Value;
                                }
                                catch (Exception)
                                {
                                    throw new ApplicationException("Error processing rules XML file. 'productId' attribute was not found.");
                                }

                                // Load product

								Product objChildProduct = eng.LoadProductFromProductNumber(strProductNumber);
                                // Both throws leave the tree partly built and pass the exception
                                // to whatever called RefreshTree.
                                if (objChildProduct == null)
								{
									throw new ApplicationException("Error processing rules XML file. Unable to load product with part number: " + strProductNumber);
								}
								
                                // add child node
                                strNodeNumber = iNodeNumber.ToString();
                                // Items are labelled "number - name" from the loaded product, not
                                // from the XML.
                                strText = objChildProduct.ProductNumber + " - " + objChildProduct.Name;
                                Infragistics.Win.UltraWinTree.UltraTreeNode childItem = new Infragistics.Win.UltraWinTree.UltraTreeNode(strNodeNumber, strText);
                                childItem.Text = strText;
                                childItem.DataKey = childNode;
                                childItem.LeftImages.Add(1);
                                category.Nodes.Add(childItem);
                                iNodeNumber += 1;

                                // Loop through child rules
                                foreach (XmlNode rule in childNode.ChildNodes)
                                {
                                    // Each element child of an Item is a rule.
                                    // <RequiresItem>X</RequiresItem> shows as "Requires Item: X",
                                    // and any name outside the four cases gets the "Unknown"
                                    // prefix.
                                    if (rule.NodeType == XmlNodeType.Element)
                                    {
                                        // Add the rule
                                        strNodeNumber = iNodeNumber.ToString();
                                        string strRuleText = "Unknown";
                                        switch (rule.Name)
                                        {
                                            case ("RequiresCategory"):
                                            {
                                                strRuleText = "Requires Category: ";
                                                break;
                                            }
                                            case ("RequiresItem"):
                                            {
                                                strRuleText = "Requires Item: ";
                                                break;
                                            }
                                            case ("NotCompatibleWith"):
                                            {
                                                strRuleText = "Not Compatible With: ";
                                                break;
                                            }
                                            case ("LinkedItem"):
                                            {
                                                strRuleText = "Linked Item: ";
                                                break;
                                            }
                                        }

                                        strText = strRuleText + rule.InnerText;
                                        Infragistics.Win.UltraWinTree.UltraTreeNode ruleItem = new Infragistics.Win.UltraWinTree.UltraTreeNode(strNodeNumber, strText);
                                        ruleItem.DataKey = rule;
                                        ruleItem.LeftImages.Add(2);
                                        childItem.Nodes.Add(ruleItem);
                                        iNodeNumber += 1;

                                    }
                                }

                            }
                        }
                    }
                }
            }

            // try to select what the selected product was
            if (strSelectionKey != "")
            {
                // The lookup can miss when the tree now has fewer nodes than the saved number, and
                // then nothing is selected.
                Infragistics.Win.UltraWinTree.UltraTreeNode node = ctlTree.GetNodeByKey(strSelectionKey);
                if (node != null)
                {
                    node.BringIntoView();
                    ctlTree.ActiveNode = node;
                    node.Selected = true;
                }
            }
            
            // The selection may have changed or vanished, so the enabled state is recomputed.
            EnableControls();
        }
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            AddItem();
        }
		private void btnModify_Click(object sender, System.EventArgs e)
		{
            ModifyItem();
		}
		#endregion

		/// <summary>
		/// The context menu can open over any part of the tree. The cursor's screen position is
		/// converted to tree coordinates to find the node under it, so the menu acts on that node
		/// rather than the earlier selection. Over empty space the selection is unchanged.
		/// </summary>
		private void mnuTreeList_Popup(object sender, System.EventArgs e)
		{
			// If item is right clicked, make it the active item
			Point point = Cursor.Position;
			point = ctlTree.PointToClient(point);
			Infragistics.Win.UltraWinTree.UltraTreeNode node = ctlTree.GetNodeFromPoint(new Point(point.X, point.Y));
			if (node != null)
			{
				ctlTree.ActiveNode = node;
				node.Selected = true;
			}
			EnableControls();
		}
		private void mnuModify_Click(object sender, System.EventArgs e)
		{
			ModifyItem();
		}

		private void mnuAdd_Click(object sender, System.EventArgs e)
		{
			AddItem();
		}
        
        /// <summary>
        /// Branches on the ItemType strings "Category", "ChildProduct" and "Rule". Cancel or any
        /// other value does nothing.
        /// </summary>
        private void AddItem()
        {
            AddChildItemDlg dlg = new AddChildItemDlg();
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                switch (dlg.ItemType)
                {
                    case ("Category"):
                    {
                        AddCategory();
                        break;
                    }
                    case ("ChildProduct"):
                    {
                        AddChildProduct();
                        break;
                    }
                    case ("Rule"):
                    {
                        AddRule();
                        break;
                    }
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            dlg.Dispose();
        }
        private void AddCategory()
        {
            // The category is built detached, with name "Untitled", categoryId UNTITLED_CATEGORY,
            // an empty defaultSelection and type SingleSelect. It is appended only on OK, so
            // cancelling leaves the document unchanged.
            XmlNode node = nodeRuleFileRoot.OwnerDocument.CreateNode(XmlNodeType.Element, "Category", "");
            XmlAttribute attribute = nodeRuleFileRoot.OwnerDocument.CreateAttribute("", "name", "");
            attribute.Value = "Untitled";
            node.Attributes.Append(attribute);
            attribute = nodeRuleFileRoot.OwnerDocument.CreateAttribute("", "categoryId", "");
            attribute.Value = "UNTITLED_CATEGORY";
            node.Attributes.Append(attribute);
            attribute = nodeRuleFileRoot.OwnerDocument.CreateAttribute("", "defaultSelection", "");
            attribute.Value = "";
            node.Attributes.Append(attribute);
            attribute = nodeRuleFileRoot.OwnerDocument.CreateAttribute("", "type", "");
            attribute.Value = "SingleSelect";
            node.Attributes.Append(attribute);

            ChildCategoryDlg dlg = new ChildCategoryDlg();
            dlg.CategoryNode = node;
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                nodeRuleFileRoot.AppendChild(node);
                RefreshTree();
                // The new element was appended as the root's last child, so after the rebuild it
                // is the last top-level tree node.
                Infragistics.Win.UltraWinTree.UltraTreeNode newNode = ctlTree.Nodes[ctlTree.Nodes.Count - 1];
                newNode.BringIntoView();
                ctlTree.ActiveNode = newNode;
                newNode.Selected = true;
                bNeedSave = true;
                EnableControls();
            }
            dlg.Dispose();
        }
        /// <summary>
        /// Adds an Item to the category that owns the selection: the category itself, the parent of
        /// an item or an empty item, or a rule's grandparent. The element is appended with default
        /// attributes before the dialog opens. On OK the dialog's OutputNode replaces it; on cancel
        /// it is removed again, leaving the document unchanged.
        /// </summary>
        private void AddChildProduct()
        {
            // With no top-level node there is no category that could hold the new Item.
            if (ctlTree.Nodes.Count == 0)
            {
                MessageBox.Show(this, "Please add a category before adding products.");
                return;
            }

            // With categories present but nothing selected, the method does nothing.
            if (ctlTree.SelectedNodes.Count > 0)
            {
                ChildProductDlg dlg = new ChildProductDlg();

                XmlNode node = null;
                XmlNode productNode = null;                            
                string strNode = "";

                XmlNode selectedNode = (XmlNode)ctlTree.SelectedNodes[0].DataKey;
                // A selected category is the target itself, an item or empty item gives its
                // parent, and anything else is a rule, whose grandparent is the category. strNode
                // keeps that category's tree key for reselecting after the rebuild.
                if (selectedNode.Name.ToLower() == "category")
                {
                    node = selectedNode;
                    strNode = ctlTree.SelectedNodes[0].Key;
                }
                else if (selectedNode.Name.ToLower() == "item" || selectedNode.Name.ToLower() == "emptyitem")
                {
                    node = selectedNode.ParentNode;
                    strNode = ctlTree.SelectedNodes[0].Parent.Key;
                }
                else
                {
                    node = selectedNode.ParentNode.ParentNode;
                    strNode = ctlTree.SelectedNodes[0].Parent.Parent.Key;
                }

                XmlDocument doc = node.OwnerDocument;
                productNode = doc.CreateElement("", "Item", "");

                // loop through attributes
                node.AppendChild(productNode);
                // Defaults are an empty productId, autoAdd false, allowDiscounting true and an
                // empty ruleFileName. The empty ruleFileName keeps Nested Items disabled for the
                // new Item.
                XmlAttribute attribute = doc.CreateAttribute("", "productId", "");
                attribute.Value = "";
                productNode.Attributes.Append(attribute);
                attribute = doc.CreateAttribute("", "autoAdd", "");
                attribute.Value = "false";
                productNode.Attributes.Append(attribute);
                attribute = doc.CreateAttribute("", "allowDiscounting", "");
                attribute.Value = "true";
                productNode.Attributes.Append(attribute);
                attribute = doc.CreateAttribute("", "ruleFileName", "");
                attribute.Value = "";
                productNode.Attributes.Append(attribute);

                dlg.InputNode = productNode;
                dlg.Engine = eng;
                dlg.ShowDialog(this);

                if (dlg.DialogResult == DialogResult.OK)
                {
                    bNeedSave = true;

                    // update the node
                    productNode.ParentNode.ReplaceChild(dlg.OutputNode, productNode);
                    RefreshTree();
                    // The category is numbered before its own children, so adding an item inside
                    // it leaves its key unchanged.
                    Infragistics.Win.UltraWinTree.UltraTreeNode newNode = ctlTree.GetNodeByKey(strNode);
                    if (newNode != null)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode selectNode = null;
                        // The last child tree node is the new Item. If the category shows no
                        // children, the category itself is selected.
                        if (newNode.Nodes.Count == 0)
                        {
                            selectNode = newNode;
                        }
                        else
                        {
                            selectNode = newNode.Nodes[newNode.Nodes.Count - 1];
                        }
                        selectNode.BringIntoView();
                        ctlTree.ActiveNode = selectNode;
                        selectNode.Selected = true;
                    }

                }
                else
                {
                    // Cancelling removes the placeholder, so the document is as before.
                    node.RemoveChild(productNode);
                }
                dlg.Dispose();
            }

        }
        /// <summary>
        /// Adds a rule under an Item: the selected item, a rule's parent item, or a category's
        /// first item. A RequiresCategory placeholder is appended for the dialog and then replaced
        /// by OutputRuleNode, or removed on cancel.
        /// </summary>
        private void AddRule()
        {
            XmlNode node = null;			
            string strNode = "";
            XmlNode rule = null;

            if (ctlTree.SelectedNodes.Count > 0)
            {
                XmlNode selectedNode = (XmlNode)ctlTree.SelectedNodes[0].DataKey;
                if (selectedNode.Name.ToLower() == "category")
                {
                    // A category without items leaves node null, which leads to the prompt
                    // below.
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode childTreeNode in ctlTree.SelectedNodes[0].Nodes)
                    {
                        // The first Item under the category in tree order receives the rule.
                        // EmptyItem entries are passed over.
                        if (((XmlNode)childTreeNode.DataKey).Name == "Item")
                        {
                            node = (XmlNode)childTreeNode.DataKey;
                            strNode = childTreeNode.Key;
                            break;
                        }
                    }
                }
                else if (selectedNode.Name.ToLower() == "item")
                {
                    node = selectedNode;
                    strNode = ctlTree.SelectedNodes[0].Key;
                }
                else if (selectedNode.Name.ToLower() != "emptyitem")
                {
                    node = selectedNode.ParentNode;
                    strNode = ctlTree.SelectedNodes[0].Parent.Key;
                }

                if (node == null)
                {
                    MessageBox.Show(this, "Please add a child product before adding rules.");
                    return;
                } 

                XmlDocument doc = node.OwnerDocument;
                // A RequiresCategory placeholder is attached so the dialog works on an element
                // already in place under the Item.
                rule = doc.CreateElement("", "RequiresCategory", "");

                node.AppendChild(rule);
                RuleDlg dlg = new RuleDlg();
                dlg.InputRuleNode = rule;
                dlg.Engine = eng;
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    bNeedSave = true;

                    // update the node
                    node.ReplaceChild(dlg.OutputRuleNode, rule);
                    RefreshTree();
                    // An Item is numbered before its rules, so adding a rule does not change the
                    // Item's key.
                    Infragistics.Win.UltraWinTree.UltraTreeNode newNode = ctlTree.GetNodeByKey(strNode);
                    if (newNode != null)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode selectNode = null;
                        // The new rule is the Item's last child tree node.
                        selectNode = newNode.Nodes[newNode.Nodes.Count - 1];
                        selectNode.BringIntoView();
                        ctlTree.ActiveNode = selectNode;
                        selectNode.Selected = true;
                    }
                }
                else
                {
                    node.RemoveChild(rule);
                }
                dlg.Dispose();

            }
        }
        /// <summary>
        /// Dispatches on the lower-cased element name. Anything other than category, item or
        /// emptyitem is treated as a rule, and with no selection nothing happens.
        /// </summary>
        private void ModifyItem()
        {
            if (ctlTree.SelectedNodes.Count > 0)
            {
                XmlNode node = (XmlNode)ctlTree.SelectedNodes[0].DataKey;
                if (node.Name.ToLower() == "category")
                {
                    ModifyCategory(node);
                }
                else if (node.Name.ToLower() == "item" || node.Name.ToLower() == "emptyitem")
                {
                    ModifyChildProduct(node);   
                }
                else
                {
                    ModifyRule(node);
                }
            }
        }
        /// <summary>
        /// Uses the same dispatch as ModifyItem. Only categories ask for confirmation before
        /// removal.
        /// </summary>
        private void RemoveItem()
        {
            if (ctlTree.SelectedNodes.Count > 0)
            {
                XmlNode node = (XmlNode)ctlTree.SelectedNodes[0].DataKey;
                if (node.Name.ToLower() == "category")
                {
                    RemoveCategory(node);
                }
                else if (node.Name.ToLower() == "item" || node.Name.ToLower() == "emptyitem")
                {
                    RemoveChildProduct(node);   
                }
                else
                {
                    RemoveRule(node);
                }
            }
        }
        /// <summary>
        /// Moves the selection before a removal so RefreshTree restores a key numbered ahead of the
        /// removed node, which the removal does not shift. It tries the previous sibling, then the
        /// parent, then the first root node. Removing the first category, which has neither,
        /// selects the category itself, so key "0" then lands on the category that follows it. It
        /// reads SelectedNodes[0], so a selection must exist.
        /// </summary>
        private void SelectPreviousTreeNode()
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = ctlTree.SelectedNodes[0];
            ctlTree.SelectedNodes.Clear();

            if (node.HasSibling(Infragistics.Win.UltraWinTree.NodePosition.Previous))
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode sibling;
                sibling = node.GetSibling(Infragistics.Win.UltraWinTree.NodePosition.Previous);
                sibling.Selected = true;
            }
            else if (node.Parent != null)
            {
                node.Parent.Selected = true;
            }
            else
            {
                if (ctlTree.Nodes.Count > 0)
                {
                    ctlTree.Nodes[0].Selected = true;
                }
            }
        }
        /// <summary>
        /// Moves the selected element before its previous element sibling in both the XML and the
        /// tree. Move Up is enabled only when the tree node's Index is above zero.
        /// </summary>
        private void MoveItemUp()
        {
            if (ctlTree.SelectedNodes.Count > 0)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = ctlTree.SelectedNodes[0];
                XmlNode xmlnode = (XmlNode)node.DataKey;
                XmlNode previousNode = xmlnode.PreviousSibling;
                XmlNode previousComment = null;
                Infragistics.Win.UltraWinTree.TreeNodesCollection siblingTreeNodes;
                XmlNode parentXmlNode = null;
                if (node.Parent == null)
                {
                    // parent is root, can't use owner document because of comment at top of XML file
                    parentXmlNode = xmlnode.OwnerDocument.DocumentElement;
                    siblingTreeNodes = ctlTree.Nodes;
                }
                else
                {
                    parentXmlNode = xmlnode.ParentNode;
                    siblingTreeNodes = node.ParentNodesCollection;
                }

                // One comment directly above the element is treated as belonging to it and moves
                // with it. Only a single comment is skipped.
                if (previousNode.NodeType == XmlNodeType.Comment)
                {
                    previousComment = previousNode;
                    previousNode = previousNode.PreviousSibling;
                }
				
                if (previousNode != null)
                {
                    // update the XML
                    XmlNode movedXmlNode = parentXmlNode.RemoveChild(xmlnode);
                    // With P, C, X in that order, removing X and C, inserting X before P and C
                    // before X gives C, X, P.
                    if (previousComment != null)
                    {
                        XmlNode movedComment = parentXmlNode.RemoveChild(previousComment);
                        parentXmlNode.InsertBefore(movedXmlNode, previousNode);
                        if (previousComment != null)
                        {
                            parentXmlNode.InsertBefore(movedComment, movedXmlNode);
                        }
                    }
                    else
                    {
                        parentXmlNode.InsertBefore(movedXmlNode, previousNode);
                    }

                    // update the tree
                    int nIndex = node.Index;
                    siblingTreeNodes.RemoveAt(nIndex);
                    siblingTreeNodes.Insert(nIndex-1, node);
                    ctlTree.ActiveNode = node;
                }
                // The flag is set even when no previous element was found and nothing moved.
                bNeedSave = true;
            }

        }
        /// <summary>
        /// Mirror of MoveItemUp: the element goes after its next element sibling. Move Down is
        /// enabled only when the node is not last among its siblings.
        /// </summary>
        private void MoveItemDown()
        {
            if (ctlTree.SelectedNodes.Count > 0)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = ctlTree.SelectedNodes[0];
                XmlNode xmlnode = (XmlNode)node.DataKey;
                XmlNode nextNode = xmlnode.NextSibling;
                XmlNode nextComment = null;
                Infragistics.Win.UltraWinTree.TreeNodesCollection siblingTreeNodes;
                XmlNode parentXmlNode = null;
                if (node.Parent == null)
                {
                    // parent is root, can't use owner document because of comment at top of XML file
                    parentXmlNode = xmlnode.OwnerDocument.DocumentElement;
                    siblingTreeNodes = ctlTree.Nodes;
                }
                else
                {
                    parentXmlNode = xmlnode.ParentNode;
                    siblingTreeNodes = node.ParentNodesCollection;
                }

                // A comment directly after the element is stepped over so the element lands after
                // the next element.
                if (nextNode.NodeType == XmlNodeType.Comment)
                {
                    nextComment = nextNode;
                    nextNode = nextNode.NextSibling;
                }				

                if (nextNode != null)
                {
                    // update the XML
                    XmlNode movedXmlNode = parentXmlNode.RemoveChild(xmlnode);
                    // With X, C, N in that order, removing X and C, inserting X after N and C
                    // after X gives N, X, C.
                    if (nextComment != null)
                    {
                        XmlNode movedComment = parentXmlNode.RemoveChild(nextComment);
                        parentXmlNode.InsertAfter(movedXmlNode, nextNode);
                        if (nextComment != null)
                        {
                            parentXmlNode.InsertAfter(movedComment, movedXmlNode);
                        }
                    }
                    else
                    {
                        parentXmlNode.InsertAfter(movedXmlNode, nextNode);
                    }

                    // update the tree
                    int nIndex = node.Index;
                    siblingTreeNodes.RemoveAt(nIndex);
                    siblingTreeNodes.Insert(nIndex+1, node);
                    ctlTree.ActiveNode = node;
                }
                bNeedSave = true;
            }
        }

        /// <summary>
        /// Removing a category also removes all its items and their rules with it.
        /// </summary>
        private void RemoveCategory(XmlNode node)
        {
            if (DialogResult.Yes == MessageBox.Show(this, "Are you sure that you want to remove this category?", "QuoteAdvantage Editor", MessageBoxButtons.YesNo))
            {
                // The selection is moved while the doomed node is still in the tree, so its
                // siblings and parent can be found.
                SelectPreviousTreeNode();
                node.ParentNode.RemoveChild(node);
                RefreshTree();
                bNeedSave = true;
            }
        }

        /// <summary>
        /// Items and empty items are removed without confirmation.
        /// </summary>
        private void RemoveChildProduct(XmlNode node)
        {
            SelectPreviousTreeNode();
            node.ParentNode.RemoveChild(node);
            RefreshTree();
            bNeedSave = true;
        }

        private void RemoveRule(XmlNode node)
        {
            SelectPreviousTreeNode();
            node.ParentNode.RemoveChild(node);
            RefreshTree();
            bNeedSave = true;
        }
        /// <summary>
        /// The dialog receives the node itself and no replacement is taken back. The tree is
        /// rebuilt only on OK.
        /// </summary>
        private void ModifyCategory(XmlNode node)
        {
            ChildCategoryDlg dlg = new ChildCategoryDlg();
            dlg.CategoryNode = node;
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                RefreshTree();
                bNeedSave = true;
            }
            dlg.Dispose();
        }
        /// <summary>
        /// EmptyItem elements are routed here as well. On OK, OutputNode takes the old element's
        /// place, so sibling order is kept.
        /// </summary>
        private void ModifyChildProduct(XmlNode node)
        {
            
            Cursor.Current = Cursors.WaitCursor;
            ChildProductDlg dlg = new ChildProductDlg();
            dlg.Engine = eng;			
            dlg.InputNode = node;
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                node.ParentNode.ReplaceChild(dlg.OutputNode, node);
                RefreshTree();
                bNeedSave = true;
            }
            dlg.Dispose();
        }
        /// <summary>
        /// On OK, OutputRuleNode takes the old rule's place, so the order of rules under the Item
        /// is kept.
        /// </summary>
        private void ModifyRule(XmlNode node)
        {
            RuleDlg dlg = new RuleDlg();

            dlg.Engine = eng;			
            dlg.InputRuleNode = node;
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                node.ParentNode.ReplaceChild(dlg.OutputRuleNode, node);
                RefreshTree();
                bNeedSave = true;
            }
            dlg.Dispose();
        }
        /// <summary>
        /// With three siblings, index 0 enables only Down, index 2 only Up, and a lone child
        /// enables neither. The Add button is never changed here, so it stays enabled.
        /// </summary>
        private void EnableControls()
        {
            bool bEnableUp = false;
            bool bEnableDown = false;
            bool bEnableOnSelection = false;
            bool bEnableChildProductList = false;
            Infragistics.Win.UltraWinTree.UltraTreeNode node = null;

            if (ctlTree.SelectedNodes.Count > 0)
            {
                bEnableOnSelection = true;

                node = ctlTree.SelectedNodes[0];
                Infragistics.Win.UltraWinTree.TreeNodesCollection tree = ctlTree.Nodes;
                if(node.Parent != null)
                {
                    tree = node.Parent.Nodes;
                }

                if (node.Index > 0)
                {
                    bEnableUp = true;
                }
                if (node.Index < tree.Count - 1)
                {
                    bEnableDown = true;
                }

                // figure out if we should enabled the child product list
                XmlNode selectedNode = (XmlNode)ctlTree.SelectedNodes[0].DataKey;
                // Nested Items needs a non-empty ruleFileName attribute on the selected element.
                // Categories from AddCategory carry none, and new Items start with an empty one.
                if ((selectedNode.Attributes["ruleFileName"] != null) && (selectedNode.Attributes["ruleFileName"].Value != ""))
                {
                    bEnableChildProductList = true;
                }
            }

            mnuModify.Enabled = bEnableOnSelection;
            mnuNestedItems.Enabled = bEnableChildProductList;
            mnuRemove.Enabled = bEnableOnSelection;
            mnuMoveUp.Enabled = bEnableUp;
            mnuMoveDown.Enabled = bEnableDown;
            btnRemove.Enabled = bEnableOnSelection;
            btnModify.Enabled = bEnableOnSelection;
        }

        private void mnuRemove_Click(object sender, System.EventArgs e)
        {
            RemoveItem();
        }
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            RemoveItem();
        }

        private void mnuMoveUp_Click(object sender, System.EventArgs e)
        {
            MoveItemUp();
        }
        private void mnuMoveDown_Click(object sender, System.EventArgs e)
        {
            MoveItemDown();
        }

        /// <summary>
        /// A click can change the selection, so the enabled state is recomputed.
        /// </summary>
        private void ctlTree_Click(object sender, System.EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// A leaf or an expanded parent opens Modify, and a collapsed parent is only expanded.
        /// After Modify the tree has been rebuilt, so the active node is expanded again to keep its
        /// children visible.
        /// </summary>
        private void ctlTree_DoubleClick(object sender, System.EventArgs e)
        {
            // called when the tree is double clicked
            Infragistics.Win.UltraWinTree.UltraTreeNode selectionNode = ctlTree.ActiveNode;
            if (selectionNode != null)
            {

                if(selectionNode.Nodes.Count > 0 && selectionNode.Expanded)
                {
                    ModifyItem();
                    ctlTree.ActiveNode.Expanded = true;
                }
                else if(selectionNode.Nodes.Count == 0)
                {
                    ModifyItem();
                    ctlTree.ActiveNode.Expanded = true;
                }
                else
                {
                    selectionNode.Expanded = true;

                }
            }
        }

        private void mnuNestedItems_Click(object sender, System.EventArgs e)
        {
            ModifyChildProducts();
        }

        /// <summary>
        /// Reads SelectedNodes[0] without a check. It is reached only through Nested Items, which
        /// is enabled only with a selection that has a non-empty ruleFileName.
        /// </summary>
        private void ModifyChildProducts()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // get the selected item
            XmlNode node = (XmlNode)ctlTree.SelectedNodes[0].DataKey;

            // get the product
            string strProductId = node.Attributes["productId"].Value;

            // load the product from the catalog
            Product childProduct = eng.LoadProductFromProductNumber(strProductId);
            // The product must resolve first, because it becomes the child dialog's ParentProduct.
            if (childProduct == null)
            {
                MessageBox.Show(this, "This product could not be loaded from the Microsoft CRM Product Catalog.", "QuoteAdvantage Editor");
                return;
            }

            // return if file not specified
            string strRelativeFileName = "";
            if (node.Attributes["ruleFileName"] != null) 
            {
                strRelativeFileName = node.Attributes["ruleFileName"].Value;
            }
            if (strRelativeFileName == "")
            {
                MessageBox.Show(this, "This product does not have a rule file name \r\nspecified for managing child products.", "Unable to Load Child Products");
                return;
            }

            // figure out full path to file
            FileInfo fi = new FileInfo(m_strRuleFileNameFullPath);
            // The relative name is joined to the current file's folder: for "Rules\Main.xml" and
            // ruleFileName "Sub.xml", the path is "Rules\Sub.xml".
            string strRuleFileNameFullPath = fi.DirectoryName + "\\" + strRelativeFileName;
            
            // A missing file is given a blank skeleton. The second check reports when creation did
            // not produce it.
            if (!File.Exists(strRuleFileNameFullPath))
            {
                // create a new, blank rules file
                CreateNewRuleFile(strRuleFileNameFullPath);
            }

            // check if the file exists
            if (!File.Exists(strRuleFileNameFullPath))
            {
                MessageBox.Show(this, strRuleFileNameFullPath + " could not be found.", "QuoteAdvantage Editor");
                return;
            }

            // The child dialog keeps its own document and saves its own file on its OK. This
            // dialog's document and bNeedSave are not touched.
            ProductCustomizeDlg dlg = new ProductCustomizeDlg();
            dlg.RuleFileName = strRuleFileNameFullPath;
            dlg.ParentProduct = childProduct;
            dlg.Engine = eng;
            // The cursor is restored before the modal dialog takes over.
            Cursor.Current = current;
            // Any exception escaping the child dialog's ShowDialog is shown as a message box
            // instead of ending this dialog.
            try
            {
                dlg.ShowDialog(this);
            }
            catch(Exception e)
            {
                MessageBox.Show(this, e.Message, "QuoteAdvantage Editor");
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Writes the minimal layout: declaration, ConfigurationData root, one Category.
        /// Only called when the file does not exist yet.
        /// </summary>
        private void CreateNewRuleFile(string strRuleFileNameFullPath)
        {
            // StreamWriter creates or overwrites the file and writes UTF-8 by default, matching
            // the declaration. The single Category carries only name and categoryId, unlike the
            // four attributes AddCategory sets.
            TextWriter writer = new StreamWriter(strRuleFileNameFullPath);
            writer.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            writer.WriteLine("<ConfigurationData>");
            writer.WriteLine("   <Category name=\"Untitled Category\" categoryId=\"UNTITLED_CATEGORY\">");
            writer.WriteLine("   </Category>");
            writer.WriteLine("</ConfigurationData>");
            // Close flushes the text and releases the file before the child dialog's engine loads
            // it.
            writer.Close();
        }
        
    }
}
