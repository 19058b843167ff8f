/*
 * Edits a category list held as an XmlDocument: nested Category elements are shown in the tree,
 * and the Item elements of the selected category are shown in the product list. Each tree node's
 * DataKey and each list item's Tag hold the XmlNode it shows, so dialogs and move or remove
 * commands change the document directly, then the views are rebuilt or adjusted to match. Startup
 * loads settings, connects through the AuthoringEngine, then lets a quick-start dialog open or
 * create the file. bNeedSave records unsaved edits; SaveChanges writes the whole owner document
 * back to strCategoryListFileName, and the user is asked before data is replaced or the window
 * closes. EnableControls recomputes which commands are usable from the connection, the file name
 * and the current selections, and it runs before each menu opens.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using DeploymentExt;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Main window; every edit acts on the document reached through nodeCategoryListRoot, and the
	/// two views are always rebuilt from that document rather than kept as a separate copy.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem mnuFileNew;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MainMenu mnuMainMenu;
		private System.Windows.Forms.Button btnAddCategory;
		private System.Windows.Forms.Button btnAddProduct;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colProductId;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imgTreeList;
		private System.Windows.Forms.Label lblAvailableItemsInCategory;
		private System.Windows.Forms.MenuItem mnuFileSettings;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.ContextMenu mnuTreeList;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.ContextMenu mnuProductList;
		/// <summary>
		/// Set after any accepted change and by CreateCategoryList; cleared by a successful
		/// SaveChanges, by the quick-start path in MainWindow_Load and after a failed reconnect.
		/// Closing, Open, New and Settings ask to save only while it is true.
		/// </summary>
		protected bool bNeedSave = false;
		/// <summary>
		/// Re-entry guard for the product list's double-click, so a second double-click during the
		/// child products dialog does not open another one.
		/// </summary>
		protected bool bWorking = false;
		/// <summary>
		/// Shared with every dialog through its Engine property; it holds the connection and loads
		/// the category list and products.
		/// </summary>
		private QuoteAdvantageEditor.AuthoringEngine eng = new AuthoringEngine();
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem mnuContextAddProduct;
		/// <summary>
		/// Root returned by the engine for the open file; its OwnerDocument is what SaveChanges
		/// writes. It is null before any load, after a failed load and after a failed reconnect,
		/// and RefreshCategoryList throws while it is null.
		/// </summary>
		private System.Xml.XmlNode nodeCategoryListRoot = null;
		private Infragistics.Win.UltraWinTree.UltraTree ctlCategoryList;
		private System.Windows.Forms.ListView ctlProductList;
		private System.Windows.Forms.MenuItem mnuContextModifyProduct;
		private System.Windows.Forms.MenuItem mnuContextChildProducts;
		private System.Windows.Forms.MenuItem mnuModifyCategory;
		private System.Windows.Forms.MenuItem mnuAddCategory;
		/// <summary>
		/// Settings passed to the engine on connect and to the settings and quick-start dialogs;
		/// Open also records the last folder in it.
		/// </summary>
		private QuoteAdvantageEditor.Settings objSettings = new Settings();
		/// <summary>
		/// Full path of the open CategoryList.xml; empty means no file, which disables Save and Add
		/// Category. Rule file names on items are resolved against this file's folder.
		/// </summary>
		private string strCategoryListFileName = "";
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuMoveUp;
		private System.Windows.Forms.MenuItem mnuMoveDown;
		private System.Windows.Forms.MenuItem mnuMoveLeft;
		private System.Windows.Forms.MenuItem mnuMoveRight;
		private System.Windows.Forms.MenuItem mnuEditCategoryAdd;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuMoveDown2;
		private System.Windows.Forms.MenuItem mnuMoveUp2;
		private System.Windows.Forms.MenuItem mnuMoveLeft2;
		private System.Windows.Forms.MenuItem mnuMoveRight2;
		private System.Windows.Forms.MenuItem mnuEditCategoryModify;
		private System.Windows.Forms.MenuItem mnuRemoveCategory;
		private System.Windows.Forms.MenuItem mnuEditCategoryRemove;
		private System.Windows.Forms.MenuItem mnuEditCategory;
		private System.Windows.Forms.MenuItem mnuEditParentProduct;
		private System.Windows.Forms.MenuItem mnuEditParentProductAdd;
		private System.Windows.Forms.MenuItem mnuEditParentProductModify;
		private System.Windows.Forms.MenuItem mnuEditParentProductRemove;
		private System.Windows.Forms.MenuItem mnuEditParentProductChildProducts;
		private System.Windows.Forms.MenuItem mnuContextRemoveProduct;
		private System.Windows.Forms.MenuItem mnuHelpTopics;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditParentProductLinkedItems;
		private System.Windows.Forms.MenuItem mnuContextLinkedItems;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuMoveProductUp;
		private System.Windows.Forms.MenuItem mnuMoveProductDown;
		/// <summary>
		/// Builds the controls only; loading settings, connecting and choosing a file all happen
		/// later in MainWindow_Load.
		/// </summary>
		public MainWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			this.mnuMainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileNew = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSettings = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditCategory = new System.Windows.Forms.MenuItem();
			this.mnuEditCategoryAdd = new System.Windows.Forms.MenuItem();
			this.mnuEditCategoryModify = new System.Windows.Forms.MenuItem();
			this.mnuEditCategoryRemove = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mnuMoveUp2 = new System.Windows.Forms.MenuItem();
			this.mnuMoveDown2 = new System.Windows.Forms.MenuItem();
			this.mnuMoveLeft2 = new System.Windows.Forms.MenuItem();
			this.mnuMoveRight2 = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProduct = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProductAdd = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProductModify = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProductRemove = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProductLinkedItems = new System.Windows.Forms.MenuItem();
			this.mnuEditParentProductChildProducts = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuHelpTopics = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.ctlProductList = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colProductId = new System.Windows.Forms.ColumnHeader();
			this.mnuProductList = new System.Windows.Forms.ContextMenu();
			this.mnuContextChildProducts = new System.Windows.Forms.MenuItem();
			this.mnuContextLinkedItems = new System.Windows.Forms.MenuItem();
			this.mnuContextModifyProduct = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuContextAddProduct = new System.Windows.Forms.MenuItem();
			this.mnuContextRemoveProduct = new System.Windows.Forms.MenuItem();
			this.imgTreeList = new System.Windows.Forms.ImageList(this.components);
			this.btnAddCategory = new System.Windows.Forms.Button();
			this.btnAddProduct = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblAvailableItemsInCategory = new System.Windows.Forms.Label();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.ctlCategoryList = new Infragistics.Win.UltraWinTree.UltraTree();
			this.mnuTreeList = new System.Windows.Forms.ContextMenu();
			this.mnuModifyCategory = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuAddCategory = new System.Windows.Forms.MenuItem();
			this.mnuRemoveCategory = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuMoveUp = new System.Windows.Forms.MenuItem();
			this.mnuMoveDown = new System.Windows.Forms.MenuItem();
			this.mnuMoveLeft = new System.Windows.Forms.MenuItem();
			this.mnuMoveRight = new System.Windows.Forms.MenuItem();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuMoveProductUp = new System.Windows.Forms.MenuItem();
			this.mnuMoveProductDown = new System.Windows.Forms.MenuItem();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlCategoryList)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMainMenu
			// 
			this.mnuMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuFile,
																						this.mnuEdit,
																						this.menuItem2});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileNew,
																					this.mnuFileOpen,
																					this.mnuFileSave,
																					this.mnuFileSettings,
																					this.menuItem7,
																					this.mnuFileExit});
			this.mnuFile.Text = "&File";
			// 
			// mnuFileNew
			// 
			this.mnuFileNew.Index = 0;
			this.mnuFileNew.Text = "New...";
			this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Index = 1;
			this.mnuFileOpen.Text = "Open...";
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Index = 2;
			this.mnuFileSave.Text = "Save";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// mnuFileSettings
			// 
			this.mnuFileSettings.Index = 3;
			this.mnuFileSettings.Text = "Settings...";
			this.mnuFileSettings.Click += new System.EventHandler(this.mnuFileSettings_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Index = 5;
			this.mnuFileExit.Text = "Exit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditCategory,
																					this.mnuEditParentProduct});
			this.mnuEdit.Text = "&Edit";
			// 
			// mnuEditCategory
			// 
			this.mnuEditCategory.Index = 0;
			this.mnuEditCategory.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuEditCategoryAdd,
																							this.mnuEditCategoryModify,
																							this.mnuEditCategoryRemove,
																							this.menuItem18,
																							this.mnuMoveUp2,
																							this.mnuMoveDown2,
																							this.mnuMoveLeft2,
																							this.mnuMoveRight2});
			this.mnuEditCategory.Text = "Category";
			this.mnuEditCategory.Popup += new System.EventHandler(this.mnuEditCategory_Popup);
			// 
			// mnuEditCategoryAdd
			// 
			this.mnuEditCategoryAdd.Index = 0;
			this.mnuEditCategoryAdd.Text = "Add";
			this.mnuEditCategoryAdd.Click += new System.EventHandler(this.mnuEditCategoryAdd_Click);
			// 
			// mnuEditCategoryModify
			// 
			this.mnuEditCategoryModify.Index = 1;
			this.mnuEditCategoryModify.Text = "Modify...";
			this.mnuEditCategoryModify.Click += new System.EventHandler(this.mnuEditCategoryModify_Click);
			// 
			// mnuEditCategoryRemove
			// 
			this.mnuEditCategoryRemove.Index = 2;
			this.mnuEditCategoryRemove.Text = "Remove";
			this.mnuEditCategoryRemove.Click += new System.EventHandler(this.mnuEditCategoryRemove_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 3;
			this.menuItem18.Text = "-";
			// 
			// mnuMoveUp2
			// 
			this.mnuMoveUp2.Index = 4;
			this.mnuMoveUp2.Text = "Move Up";
			this.mnuMoveUp2.Click += new System.EventHandler(this.mnuMoveUp_Click);
			// 
			// mnuMoveDown2
			// 
			this.mnuMoveDown2.Index = 5;
			this.mnuMoveDown2.Text = "Move Down";
			this.mnuMoveDown2.Click += new System.EventHandler(this.mnuMoveDown_Click);
			// 
			// mnuMoveLeft2
			// 
			this.mnuMoveLeft2.Index = 6;
			this.mnuMoveLeft2.Text = "Move Left";
			this.mnuMoveLeft2.Click += new System.EventHandler(this.mnuMoveLeft_Click);
			// 
			// mnuMoveRight2
			// 
			this.mnuMoveRight2.Index = 7;
			this.mnuMoveRight2.Text = "Move Right";
			this.mnuMoveRight2.Click += new System.EventHandler(this.mnuMoveRight_Click);
			// 
			// mnuEditParentProduct
			// 
			this.mnuEditParentProduct.Index = 1;
			this.mnuEditParentProduct.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.mnuEditParentProductAdd,
																								  this.mnuEditParentProductModify,
																								  this.mnuEditParentProductRemove,
																								  this.menuItem6,
																								  this.mnuEditParentProductLinkedItems,
																								  this.mnuEditParentProductChildProducts});
			this.mnuEditParentProduct.Text = "Parent Product";
			this.mnuEditParentProduct.Popup += new System.EventHandler(this.mnuEditParentProduct_Popup);
			// 
			// mnuEditParentProductAdd
			// 
			this.mnuEditParentProductAdd.Index = 0;
			this.mnuEditParentProductAdd.Text = "Add";
			this.mnuEditParentProductAdd.Click += new System.EventHandler(this.mnuEditParentProductAdd_Click);
			// 
			// mnuEditParentProductModify
			// 
			this.mnuEditParentProductModify.Index = 1;
			this.mnuEditParentProductModify.Text = "Modify...";
			this.mnuEditParentProductModify.Click += new System.EventHandler(this.mnuEditParentProductModify_Click);
			// 
			// mnuEditParentProductRemove
			// 
			this.mnuEditParentProductRemove.Index = 2;
			this.mnuEditParentProductRemove.Text = "Remove";
			this.mnuEditParentProductRemove.Click += new System.EventHandler(this.mnuEditParentProductRemove_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 3;
			this.menuItem6.Text = "-";
			// 
			// mnuEditParentProductLinkedItems
			// 
			this.mnuEditParentProductLinkedItems.Index = 4;
			this.mnuEditParentProductLinkedItems.Text = "Linked Items...";
			this.mnuEditParentProductLinkedItems.Click += new System.EventHandler(this.mnuEditParentProductLinkedItems_Click);
			// 
			// mnuEditParentProductChildProducts
			// 
			this.mnuEditParentProductChildProducts.Index = 5;
			this.mnuEditParentProductChildProducts.Text = "Child Products...";
			this.mnuEditParentProductChildProducts.Click += new System.EventHandler(this.mnuEditParentProductChildProducts_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuHelpTopics,
																					  this.menuItem5,
																					  this.mnuHelpAbout});
			this.menuItem2.Text = "&Help";
			// 
			// mnuHelpTopics
			// 
			this.mnuHelpTopics.Index = 0;
			this.mnuHelpTopics.Text = "Help Topics";
			this.mnuHelpTopics.Click += new System.EventHandler(this.mnuHelpTopics_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 2;
			this.mnuHelpAbout.Text = "About QuoteAdvantage Editor...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// ctlProductList
			// 
			this.ctlProductList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ctlProductList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colName,
																							  this.colProductId});
			this.ctlProductList.ContextMenu = this.mnuProductList;
			this.ctlProductList.FullRowSelect = true;
			this.ctlProductList.Location = new System.Drawing.Point(8, 24);
			this.ctlProductList.MultiSelect = false;
			this.ctlProductList.Name = "ctlProductList";
			this.ctlProductList.Size = new System.Drawing.Size(400, 418);
			this.ctlProductList.SmallImageList = this.imgTreeList;
			this.ctlProductList.TabIndex = 1;
			this.ctlProductList.View = System.Windows.Forms.View.Details;
			this.ctlProductList.DoubleClick += new System.EventHandler(this.ctlProductList_DoubleClick);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 253;
			// 
			// colProductId
			// 
			this.colProductId.Text = "Product ID";
			this.colProductId.Width = 108;
			// 
			// mnuProductList
			// 
			this.mnuProductList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuContextChildProducts,
																						   this.mnuContextLinkedItems,
																						   this.mnuContextModifyProduct,
																						   this.menuItem16,
																						   this.mnuContextAddProduct,
																						   this.mnuContextRemoveProduct,
																						   this.menuItem1,
																						   this.mnuMoveProductUp,
																						   this.mnuMoveProductDown});
			this.mnuProductList.Popup += new System.EventHandler(this.mnuProductList_Popup);
			// 
			// mnuContextChildProducts
			// 
			this.mnuContextChildProducts.Index = 0;
			this.mnuContextChildProducts.Text = "Child Products...";
			this.mnuContextChildProducts.Click += new System.EventHandler(this.mnuContextChildProducts_Click);
			// 
			// mnuContextLinkedItems
			// 
			this.mnuContextLinkedItems.Index = 1;
			this.mnuContextLinkedItems.Text = "Linked Items...";
			this.mnuContextLinkedItems.Click += new System.EventHandler(this.mnuLinkedItems_Click);
			// 
			// mnuContextModifyProduct
			// 
			this.mnuContextModifyProduct.Index = 2;
			this.mnuContextModifyProduct.Text = "Modify...";
			this.mnuContextModifyProduct.Click += new System.EventHandler(this.mnuContextModifyProduct_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 3;
			this.menuItem16.Text = "-";
			// 
			// mnuContextAddProduct
			// 
			this.mnuContextAddProduct.Index = 4;
			this.mnuContextAddProduct.Text = "Add";
			this.mnuContextAddProduct.Click += new System.EventHandler(this.mnuContextAddProduct_Click);
			// 
			// mnuContextRemoveProduct
			// 
			this.mnuContextRemoveProduct.Index = 5;
			this.mnuContextRemoveProduct.Text = "Remove";
			this.mnuContextRemoveProduct.Click += new System.EventHandler(this.mnuContextRemoveProduct_Click);
			// 
			// imgTreeList
			// 
			this.imgTreeList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgTreeList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTreeList.ImageStream")));
			this.imgTreeList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnAddCategory
			// 
			this.btnAddCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddCategory.Location = new System.Drawing.Point(8, 449);
			this.btnAddCategory.Name = "btnAddCategory";
			this.btnAddCategory.Size = new System.Drawing.Size(136, 24);
			this.btnAddCategory.TabIndex = 2;
			this.btnAddCategory.Text = "Add Category";
			this.btnAddCategory.Click += new System.EventHandler(this.btnAddCategory_Click);
			// 
			// btnAddProduct
			// 
			this.btnAddProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddProduct.Location = new System.Drawing.Point(8, 449);
			this.btnAddProduct.Name = "btnAddProduct";
			this.btnAddProduct.Size = new System.Drawing.Size(136, 24);
			this.btnAddProduct.TabIndex = 3;
			this.btnAddProduct.Text = "Add Parent Product";
			this.btnAddProduct.Click += new System.EventHandler(this.btnAddProduct_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Category List";
			// 
			// lblAvailableItemsInCategory
			// 
			this.lblAvailableItemsInCategory.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvailableItemsInCategory.Location = new System.Drawing.Point(8, 8);
			this.lblAvailableItemsInCategory.Name = "lblAvailableItemsInCategory";
			this.lblAvailableItemsInCategory.Size = new System.Drawing.Size(384, 16);
			this.lblAvailableItemsInCategory.TabIndex = 5;
			this.lblAvailableItemsInCategory.Text = "Available Items in Category:";
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.ctlCategoryList,
																				  this.btnAddCategory,
																				  this.label1});
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(264, 481);
			this.pnlLeft.TabIndex = 6;
			// 
			// ctlCategoryList
			// 
			this.ctlCategoryList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ctlCategoryList.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
			this.ctlCategoryList.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
			this.ctlCategoryList.ContextMenu = this.mnuTreeList;
			this.ctlCategoryList.HideSelection = false;
			this.ctlCategoryList.ImageList = this.imgTreeList;
			this.ctlCategoryList.Location = new System.Drawing.Point(8, 24);
			this.ctlCategoryList.Name = "ctlCategoryList";
			this.ctlCategoryList.Size = new System.Drawing.Size(256, 416);
			this.ctlCategoryList.TabIndex = 5;
			this.ctlCategoryList.Click += new System.EventHandler(this.ctlCategoryList_Click);
			this.ctlCategoryList.DoubleClick += new System.EventHandler(this.ctlCategoryList_DoubleClick);
			// 
			// mnuTreeList
			// 
			this.mnuTreeList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuModifyCategory,
																						this.menuItem15,
																						this.mnuAddCategory,
																						this.mnuRemoveCategory,
																						this.menuItem11,
																						this.mnuMoveUp,
																						this.mnuMoveDown,
																						this.mnuMoveLeft,
																						this.mnuMoveRight});
			this.mnuTreeList.Popup += new System.EventHandler(this.mnuTreeList_Popup);
			// 
			// mnuModifyCategory
			// 
			this.mnuModifyCategory.Index = 0;
			this.mnuModifyCategory.Text = "Modify";
			this.mnuModifyCategory.Click += new System.EventHandler(this.mnuModifyCategory_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.Text = "-";
			// 
			// mnuAddCategory
			// 
			this.mnuAddCategory.Index = 2;
			this.mnuAddCategory.Text = "Add";
			this.mnuAddCategory.Click += new System.EventHandler(this.mnuAddCategory_Click);
			// 
			// mnuRemoveCategory
			// 
			this.mnuRemoveCategory.Index = 3;
			this.mnuRemoveCategory.Text = "Remove";
			this.mnuRemoveCategory.Click += new System.EventHandler(this.mnuRemoveCategory_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 4;
			this.menuItem11.Text = "-";
			// 
			// mnuMoveUp
			// 
			this.mnuMoveUp.Index = 5;
			this.mnuMoveUp.Text = "Move Up";
			this.mnuMoveUp.Click += new System.EventHandler(this.mnuMoveUp_Click);
			// 
			// mnuMoveDown
			// 
			this.mnuMoveDown.Index = 6;
			this.mnuMoveDown.Text = "Move Down";
			this.mnuMoveDown.Click += new System.EventHandler(this.mnuMoveDown_Click);
			// 
			// mnuMoveLeft
			// 
			this.mnuMoveLeft.Index = 7;
			this.mnuMoveLeft.Text = "Move Left";
			this.mnuMoveLeft.Click += new System.EventHandler(this.mnuMoveLeft_Click);
			// 
			// mnuMoveRight
			// 
			this.mnuMoveRight.Index = 8;
			this.mnuMoveRight.Text = "Move Right";
			this.mnuMoveRight.Click += new System.EventHandler(this.mnuMoveRight_Click);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lblAvailableItemsInCategory,
																				   this.btnAddProduct,
																				   this.ctlProductList});
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(264, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(416, 481);
			this.pnlRight.TabIndex = 7;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(264, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 481);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 6;
			this.menuItem1.Text = "-";
			// 
			// mnuMoveProductUp
			// 
			this.mnuMoveProductUp.Index = 7;
			this.mnuMoveProductUp.Text = "Move Up";
			this.mnuMoveProductUp.Click += new System.EventHandler(this.mnuMoveProductUp_Click);
			// 
			// mnuMoveProductDown
			// 
			this.mnuMoveProductDown.Index = 8;
			this.mnuMoveProductDown.Text = "Move Down";
			this.mnuMoveProductDown.Click += new System.EventHandler(this.mnuMoveProductDown_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(680, 481);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mnuMainMenu;
			this.Name = "MainWindow";
			this.Text = "QuoteAdvantage Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.pnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctlCategoryList)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with this window as the main form; closing it ends the
			// application.
			Application.Run(new MainWindow());
		}

		/// <summary>
		/// Connects the engine with the current settings while a small message window is shown. Any
		/// connection failure propagates to the caller, and MainWindow_Load and UpdateSettings both
		/// catch it and report it.
		/// </summary>
		private void ConnectToCrm()
		{
			// Display an information message window.
			MessageWindow m = new MessageWindow();

			try
			{
				Cursor c = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				m.Location = new Point(this.Location.X + 200, this.Location.Y +200);
				m.Show();
				// The message window is painted now, because Connect blocks the UI thread and no
				// paint message would be handled until it returns.
				m.Update();

				// The blocking call; everything the editor does later through eng depends on it
				// succeeding.
				eng.Connect(this.objSettings);
				m.Close();

				System.Windows.Forms.Cursor.Current = c;
			}
			catch (System.Exception e)
			{
				throw e;
			}
			finally
			{
				// Runs on both paths, so the message window is closed even when Connect throws.
				m.Close();
			}
		}

		/// <summary>
		/// Startup sequence: show the form, load settings and connect, then either open the
		/// settings dialog on failure or offer the quick-start dialog on success. EnableControls
		/// runs at the end on every path.
		/// </summary>
		private void MainWindow_Load(object sender, System.EventArgs e)
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			string strError = "";

			// Showing and painting the form first keeps the window visible during the blocking
			// settings load and connect; the wait cursor is set again after Show.
			this.Show();
			this.Update();
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			try
			{
				objSettings.LoadSettings();
				ConnectToCrm();
			}
			catch (System.Exception ex)
			{
				// A failure in either LoadSettings or ConnectToCrm lands here, and the message
				// gets the exception text appended.
				strError = "Unable to connect to Microsoft CRM\r\n\r\n" + ex.Message;
			}

			System.Windows.Forms.Cursor.Current = cursorOld;

			if (strError != "" )
			{
				MessageBox.Show(this,strError,"QuoteAdvantage Editor");
				// Opening settings lets the user correct the connection; that path reconnects and
				// picks a file by itself.
				this.UpdateSettings();
			}
			else
			{
				// Show the QuickStart window.
				QuickStartDlg dlg = new QuickStartDlg();
				dlg.SettingsData = objSettings;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					this.Update();

					// The quick-start dialog returns only a folder; the file name is always
					// CategoryList.xml inside it.
					strCategoryListFileName = dlg.FolderName + "\\CategoryList.xml";
					bNeedSave = false;

					// FileOpenResult true means an existing file was chosen; otherwise a skeleton
					// file is written first and then loaded.
					if ( dlg.FileOpenResult == true )
						LoadCategoryList();
					else
					{
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
						// CreateCategoryList sets bNeedSave again, so a newly created list counts
						// as unsaved even after the reset above.
						CreateCategoryList( strCategoryListFileName);
						LoadCategoryList();
						System.Windows.Forms.Cursor.Current = cursorOld;
					}
				}
				dlg.Dispose();
			}
			this.EnableControls();
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Lets the user pick an existing file, asks about pending changes, then loads the new
		/// file; only a successful load is remembered in the settings.
		/// </summary>
		private void mnuFileOpen_Click(object sender, System.EventArgs e)
		{
			// Show open file dialog
			OpenFileDialog dlg = new OpenFileDialog();
			
			dlg.Title = "Open CategoryList.xml File";
			dlg.InitialDirectory = @"c:\" ;
			dlg.Filter = "CategoryList.xml (*.xml)|*.*" ;
			dlg.FilterIndex = 2 ;
			dlg.RestoreDirectory = true ;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Cursor ccur = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// Runs before the file name changes, because SaveChanges writes to whatever
				// strCategoryListFileName holds at that moment.
				OfferToSaveChanges();
				strCategoryListFileName = dlg.FileName;
				// The folder (not the file) becomes the recent-location setting, and settings are
				// persisted right away.
				if ( LoadCategoryList() == true )
				{
					this.objSettings.strMRU_CategoryList = System.IO.Path.GetDirectoryName(dlg.FileName);
					this.objSettings.SaveSettings();
				}
				else
				{
					// After a failed load the root is null; clearing the name makes EnableControls
					// disable Save and Add Category.
					strCategoryListFileName = "";
				}
				System.Windows.Forms.Cursor.Current = ccur;
			}
			dlg.Dispose();
			this.EnableControls();
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			// Display the About Form
			AboutDlg dlg = new AboutDlg ();
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void btnAddCategory_Click(object sender, System.EventArgs e)
		{
			// Add a category.
			AddCategory();
		}

		/// <summary>
		/// Creates a placeholder Category named "Untitled" with id "UNTITLED_CATEGORY" and links it
		/// into the document before the dialog opens, so the dialog edits the live node. If the
		/// user cancels, the node is removed again.
		/// </summary>
		private void AddCategory()
		{
			CategoryModifyDlg cat_dlg = new CategoryModifyDlg();

			System.Xml.XmlNode ParentCategories;
			System.Xml.XmlDocument doc;
			System.Xml.XmlNode nodeAfterMe = null;

			// With a selection, the new category becomes the next sibling of the selected one
			// under the same parent; with no selection, it is appended as the last top-level
			// category.
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				nodeAfterMe = (XmlNode) this.ctlCategoryList.SelectedNodes[0].DataKey;
				ParentCategories = nodeAfterMe.ParentNode;
			}
			else
			{
				ParentCategories = this.nodeCategoryListRoot;
				nodeAfterMe = null;
			}
			
			// The element must be created by the document that owns the tree; an element from
			// another document could not be inserted.
			doc = this.nodeCategoryListRoot.OwnerDocument;

			// Create the node and add the attributes
			System.Xml.XmlNode node;
			node = doc.CreateElement("","Category","");
			System.Xml.XmlAttribute attr;
			attr = doc.CreateAttribute("","name","");
			attr.Value = "Untitled";
			node.Attributes.Append(attr);
			attr = doc.CreateAttribute("","categoryId","");
			attr.Value = "UNTITLED_CATEGORY";
			node.Attributes.Append(attr);

			// Create the nodes
			if (nodeAfterMe == null)
				ParentCategories.AppendChild(node);
			else
				ParentCategories.InsertAfter(node,nodeAfterMe);

			// The dialog receives the node that is already in the tree, and its edits to that node
			// take effect at once.
			cat_dlg.Engine = eng;
			cat_dlg.CategoryNode = node;
			cat_dlg.ShowDialog(this);

			if ( cat_dlg.DialogResult == DialogResult.OK )
			{
				this.bNeedSave = true;

				// Redraw the existing tree structure....
				RefreshCategoryList();
				// RefreshCategoryList restores the old selection by key, so when the node was
				// inserted after the selected category, the new node is the active node's next
				// sibling. Example: selecting B in A, B, C gives A, B, new, C, and Next from B
				// selects the new node. An appended node is the last top-level node.
				if ( nodeAfterMe == null)
				{
					this.ctlCategoryList.ActiveNode = this.ctlCategoryList.Nodes[this.ctlCategoryList.Nodes.Count - 1];
					this.ctlCategoryList.ActiveNode.Selected = true;
				}
				else
				{
					this.ctlCategoryList.ActiveNode = this.ctlCategoryList.ActiveNode.GetSibling( Infragistics.Win.UltraWinTree.NodePosition.Next);
					this.ctlCategoryList.ActiveNode.Selected = true;
				}
				RefreshProductList();
			}
			else
			{
				// Cancel leaves no trace because the placeholder is detached here.
				ParentCategories.RemoveChild(node);
			}			
			cat_dlg.Dispose();
		}

		private void btnAddProduct_Click(object sender, System.EventArgs e)
		{
			AddProduct();
		}

		/// <summary>
		/// Needs a selected category, because SelectedNodes[0] is read unguarded; the Add command
		/// is enabled only when a category is selected. The new Item has an empty productId, an
		/// empty ruleFileName and allowDiscounting "true", and it is removed again if the dialog is
		/// cancelled.
		/// </summary>
		private void AddProduct()
		{
			// Get the xml element for the category that is currently selected.
			ParentProductDlg dlg = new ParentProductDlg();
			XmlNode catNode = ( XmlNode ) this.ctlCategoryList.SelectedNodes[0].DataKey;
			XmlAttribute attr;

			XmlNode itemNode;
			itemNode = catNode.OwnerDocument.CreateElement("","Item","");
			attr = catNode.OwnerDocument.CreateAttribute("","productId","");
			itemNode.Attributes.Append(attr);
			// Appending a node that is already a child moves it to the end, so the repeated
			// AppendChild calls below still leave a single Item as the last child.
			catNode.AppendChild(itemNode);
			
			attr = catNode.OwnerDocument.CreateAttribute("","ruleFileName","");
			itemNode.Attributes.Append(attr);
			catNode.AppendChild(itemNode);
			
			attr = catNode.OwnerDocument.CreateAttribute("","allowDiscounting","");
			attr.Value = "true";
			itemNode.Attributes.Append(attr);
			catNode.AppendChild(itemNode);
			
			// As with categories, the dialog edits the Item that is already in the document.
			dlg.Engine = eng;
			dlg.ProductNode = itemNode;
			dlg.ShowDialog(this);
			if ( dlg.DialogResult == DialogResult.OK )
			{
				bNeedSave = true;
				RefreshProductList();
			}
			else
			{
				// On cancel, the placeholder Item is detached so no empty productId reaches the
				// file.
				catNode.RemoveChild(itemNode);
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Opens the product dialog on the selected Item node in place; only OK marks the document
		/// changed and reloads the list.
		/// </summary>
		private void ModifyProduct()
		{
			// Get the xml element for the product that is currently selected.
			ParentProductDlg dlg = new ParentProductDlg();
			XmlNode itemNode = ( XmlNode ) ctlProductList.SelectedItems[0].Tag;
			dlg.Engine = eng;
			dlg.ProductNode = itemNode;
			dlg.ShowDialog(this);
			if (dlg.DialogResult == DialogResult.OK)
			{
				bNeedSave = true;
				RefreshProductList();
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Swaps the selected Item with its previous XML sibling, rebuilds the list and reselects
		/// one row higher. For example, row 2 becomes row 1. Nothing changes when there is no
		/// previous sibling.
		/// </summary>
		private void MoveProductUp()
		{
			int nIndex = this.ctlProductList.SelectedItems[0].Index;

			XmlNode itemNode = ( XmlNode ) ctlProductList.SelectedItems[0].Tag;
			System.Xml.XmlNode parentNode = itemNode.ParentNode;
			System.Xml.XmlNode prevSibling = itemNode.PreviousSibling;

			// A first child has no previous sibling; EnableControls also disables Move Up for row
			// 0.
			if ( prevSibling != null )
			{
				parentNode.RemoveChild(itemNode);
				parentNode.InsertBefore(itemNode, prevSibling );
				
				RefreshProductList();
				// The list is rebuilt from the XML order, so the selection has to be set again by
				// index after the refresh.
				this.ctlProductList.Items[nIndex-1].Selected = true;
			}
		}

		/// <summary>
		/// Mirror of MoveProductUp: the Item is placed after its next XML sibling, then the row one
		/// lower is reselected. For example, row 1 becomes row 2.
		/// </summary>
		private void MoveProductDown()
		{
			int nIndex = this.ctlProductList.SelectedItems[0].Index;
			XmlNode itemNode = (XmlNode) ctlProductList.SelectedItems[0].Tag;
			System.Xml.XmlNode parentNode = itemNode.ParentNode;
			System.Xml.XmlNode nextSibling = itemNode.NextSibling;

			if ( nextSibling != null )
			{
				parentNode.RemoveChild(itemNode);
				parentNode.InsertAfter(itemNode, nextSibling);
				
				RefreshProductList();
				// EnableControls enables Move Down only when the row is above the last one, so
				// nIndex+1 stays inside the rebuilt list.
				this.ctlProductList.Items[nIndex+1].Selected = true;
			}
		}

		/// <summary>
		/// Edits the selected category's node in place. On OK the tree is rebuilt, so a changed
		/// name or categoryId (the node's text and key) appears, and the change is flagged as
		/// unsaved.
		/// </summary>
		private void ModifyCategory()
		{
			// User is attempting to change the properties of a category.
			CategoryModifyDlg CatMod = new CategoryModifyDlg();
			XmlNode  catNode = (XmlNode) this.ctlCategoryList.SelectedNodes[0].DataKey;

			CatMod.Engine = eng;
			CatMod.CategoryNode = catNode;
			
			CatMod.ShowDialog(this);

			if ( CatMod.DialogResult == DialogResult.OK )
			{
				// The user modified the category and accepted his modification

				// Redraw the existing tree structure.
				bNeedSave = true;
				RefreshCategoryList();
			}
			CatMod.Dispose();
		}

		/// <summary>
		/// Replaces the whole editing state from strCategoryListFileName. It returns false after
		/// showing a message when the engine cannot load the file or the tree cannot be built.
		/// </summary>
		private bool LoadCategoryList()
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			bool bResult = true;
			try
			{
				// State is cleared before loading, so a failed load leaves empty views and a null
				// root rather than a mix of old and new data.
				nodeCategoryListRoot = null;
				this.ctlCategoryList.Nodes.Clear();
				this.ctlProductList.Items.Clear();

				nodeCategoryListRoot = eng.LoadProductCategoryList(strCategoryListFileName);
				RefreshCategoryList();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, "Error loading CategoryList file: " + ex.Message, "QuoteAdvantage Editor");
				bResult = false;
			}
			System.Windows.Forms.Cursor.Current = cursorOld;
			// The wait cursor is restored on both paths, because the catch block swallows the
			// exception.
			return bResult;
		}

		/// <summary>
		/// Rebuilds the tree from nodeCategoryListRoot, selects the first top-level category and
		/// loads its products, then reselects the previously selected category if a node with the
		/// same key still exists.
		/// </summary>
		private void RefreshCategoryList()
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			// Get the current active node.
			string strActiveNodeKey = "";
			// The key is the categoryId, saved before the tree is cleared so the selection can be
			// found again after the rebuild.
			if (ctlCategoryList.SelectedNodes.Count > 0)
			{
				strActiveNodeKey = this.ctlCategoryList.SelectedNodes[0].Key;
			}

			this.ctlCategoryList.Nodes.Clear();
			this.ctlProductList.Items.Clear();

			if ( this.nodeCategoryListRoot == null)
			{
				throw new System.ApplicationException("The <CategoryList> node was not found in the CategoryList.xml file.");
			}

			// The hierarchy is built under a detached node first and then moved to the control. If
			// LoadChildItems throws partway, the control stays cleared rather than partly filled.
			Infragistics.Win.UltraWinTree.UltraTreeNode newnode = new Infragistics.Win.UltraWinTree.UltraTreeNode();

			// Recursively load the category list.
			this.LoadChildItems( newnode, this.nodeCategoryListRoot );
			this.ctlCategoryList.Nodes.Clear();

			// Only the detached node's children are transferred; the temporary node itself never
			// appears in the tree.
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in newnode.Nodes)
			{
				this.ctlCategoryList.Nodes.Add(node);
			}

			// Load the Product List for the first element
			if (this.ctlCategoryList.Nodes.Count > 0)
			{
				this.ctlCategoryList.Nodes[0].Selected = true;
				this.ctlCategoryList.ActiveNode = this.ctlCategoryList.Nodes[0];
				// The product list follows the first node here; when the old selection is restored
				// below, its products are not reloaded by this method.
				RefreshProductList();
			}
			
			// An empty key means nothing was selected or the category had no categoryId; either
			// way the first node stays selected.
			if (strActiveNodeKey != "")
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode oldActiveNode = ctlCategoryList.GetNodeByKey(strActiveNodeKey);
				if (oldActiveNode != null)
				{
					oldActiveNode.BringIntoView();
					this.ctlCategoryList.ActiveNode = oldActiveNode;
					oldActiveNode.Selected = true;
				}
			}

			this.EnableControls();

			System.Windows.Forms.Cursor.Current = cursorOld;
		}

		/// <summary>
		/// Walks the XML depth-first and mirrors each Category element as a tree node with key
		/// categoryId, text name, DataKey set to the XmlNode and image 0. Other children such as
		/// Item elements and comments are skipped. For example, the skeleton from
		/// CreateCategoryList gives two top-level nodes, with "Untitled Category 3" under "Untitled
		/// Category 1".
		/// </summary>
		private void LoadChildItems(Infragistics.Win.UltraWinTree.UltraTreeNode treeParentNode,XmlNode xmlParentNode)
		{
			string strName = "";
			string strCategoryId = "";

			try
			{
				// Each child's subtree is built before the child is attached to treeParentNode, so
				// nodes are attached only once they are complete.
				foreach  (XmlNode node in xmlParentNode.ChildNodes)
				{
					if (node.Name == "Category")
					{
						strName = node.Attributes["name"].Value;
						
						// categoryId is optional and falls back to an empty key; name is required,
						// and a Category without it throws when its Value is read.
						XmlAttribute catIdAttr = node.Attributes["categoryId"];
						if ( catIdAttr == null )
							strCategoryId = "";
						else
							strCategoryId = catIdAttr.Value;
						
						Infragistics.Win.UltraWinTree.UltraTreeNode childNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(strCategoryId, strName);
						childNode.DataKey = node;
						childNode.LeftImages.Add(0);
						
						this.LoadChildItems(childNode, node);
						
						treeParentNode.Nodes.Add(childNode);
					}
				}
			}
			catch (System.Exception ex)
			{
				// strName holds the last name read, so the message points at the failing category
				// or at the one just before it. The original exception is kept as InnerException.
				string strMessage = "There was an error processing the category tree item named: " + strName;
				throw new System.ApplicationException(strMessage, ex);
			}
		}

		private void ctlCategoryList_Click(object sender, System.EventArgs e)
		{
			RefreshProductList();
		}

		/// <summary>
		/// Fills the list with one row per direct Item child of the selected category, in document
		/// order, and updates the caption. Nested categories' items are not included.
		/// </summary>
		private void RefreshProductList()
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// prevent flicker
			this.ctlProductList.BeginUpdate();

			string strCategoryName = "";

			this.ctlProductList.Items.Clear();
			// With nothing selected, the list stays empty and the caption ends with an empty
			// category name.
			if ( this.ctlCategoryList.SelectedNodes.Count > 0 )
			{

				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode xmlCategoryNode = (XmlNode) node.DataKey;
				strCategoryName = node.Text;

				foreach ( XmlNode child in xmlCategoryNode.ChildNodes)
				{
					if ( child.Name == "Item" )
					{
						// This is an item. Add it to the product list view.
						string strProductId = child.Attributes["productId"].Value;
						
						// Each row costs a product lookup through the engine by productId; a null
						// result still gets a row, so the Item can be edited or removed.
						Product product = this.eng.LoadProductFromProductNumber(strProductId);
						System.Windows.Forms.ListViewItem item = null;
						
						// The fallback row shows placeholder text plus the raw productId; the
						// found row shows the product's name and its ProductNumber from the
						// engine.
						if ( product == null )
						{
							item = new System.Windows.Forms.ListViewItem("Product Description Not Available",1);

							item.Tag = child;
							item.SubItems.Add(strProductId);
						}
						else
						{
							item = new System.Windows.Forms.ListViewItem(product.Name,1);
								
							item.Tag = child;
							item.SubItems.Add(product.ProductNumber);
						}

						this.ctlProductList.Items.Add(item);
					}
				}
			}

			// The caption runs on both paths, so it always names the category whose items are
			// shown.
			this.lblAvailableItemsInCategory.Text = "Available Items in Category: " + strCategoryName;

			this.ctlProductList.EndUpdate();
			System.Windows.Forms.Cursor.Current = cursorOld;
		}

		/// <summary>
		/// bWorking is set around the modal child products dialog, so a second double-click during
		/// it does not start another one.
		/// </summary>
		private void ctlProductList_DoubleClick(object sender, System.EventArgs e)
		{
			if (bWorking == false)
			{
				bWorking = true;
				this.ModifyChildProducts();
				bWorking = false;
			}
		}

		private void mnuFileSettings_Click(object sender, System.EventArgs e)
		{
			UpdateSettings();
		}

		/// <summary>
		/// Shows the settings dialog and, on OK, reconnects and reloads. With no file open, the
		/// quick-start dialog picks or creates one first. A connection error is reported, and all
		/// editing state is discarded.
		/// </summary>
		private void UpdateSettings()
		{
			SettingsDlg dlg = new SettingsDlg();
			dlg.SettingsData = objSettings;

			dlg.ShowDialog(this);

			if ( dlg.DialogResult == DialogResult.OK )
			{
				try
				{
					// Connecting first means that a failure skips the file choice and the reload,
					// and goes straight to the catch below.
					ConnectToCrm();

					// Inform the user that they have been successfully connected.
					MessageBox.Show(this, "Successfully connected to Microsoft CRM", "QuoteAdvantage Editor");

					// The same folder-plus-CategoryList.xml rule as at startup applies;
					// FileOpenResult false means a skeleton has to be written before loading.
					if (this.strCategoryListFileName == "")
					{
						// Show the QuickStart window.
						QuickStartDlg dlgquick = new QuickStartDlg();
						dlgquick.SettingsData = objSettings;
						dlgquick.ShowDialog(this);

						if (dlgquick.DialogResult == DialogResult.OK)
						{
							strCategoryListFileName = dlgquick.FolderName + "\\CategoryList.xml";
							if ( dlgquick.FileOpenResult == false )
								CreateCategoryList( strCategoryListFileName);
						}
						dlgquick.Dispose();
					}
					// The list is read again from its file.
					else
						OfferToSaveChanges();
					this.Update();
					// The list is read from disk whichever branch ran, so the tree matches the
					// file after the new connection.
					LoadCategoryList();
				}
				catch (System.Exception ex)
				{
					// Inform the user that the connection failed.
					MessageBox.Show(this, "Error connecting to Microsoft CRM\r\n\r\n" + ex.Message, "QuoteAdvantage Editor");
					// After a failed connect, the tree, the product list and the document root are
					// cleared and nothing is left to save, so no edit or save acts on the old document.
					this.ctlCategoryList.Nodes.Clear();
					this.nodeCategoryListRoot =null;
					this.bNeedSave = false;
					this.ctlProductList.Items.Clear();
				}
			}
			dlg.Dispose();

			EnableControls();
		}

		/// <summary>
		/// Opens the child products dialog for the selected Item. The item's product has to load,
		/// its ruleFileName must be non-empty, and the rule file must exist or be creatable. Each
		/// failed check shows a message and returns.
		/// </summary>
		private void ModifyChildProducts()
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			
			XmlNode itemNode = ( XmlNode ) ctlProductList.SelectedItems[0].Tag;
			
			// The Item must carry a productId attribute; the Value is read without a null check.
			string strProductId = itemNode.Attributes["productId"].Value;
			Product parentProduct = eng.LoadProductFromProductNumber(strProductId);
			
			if (parentProduct == null)
			{
				MessageBox.Show(this, "This parent product could not be loaded from the Microsoft CRM Product Catalog.","QuoteAdvantage Editor");
				return;
			}
			
			string strRuleFileName = "";
			// A missing ruleFileName attribute and an empty one are both treated as "no rule
			// file".
			if (itemNode.Attributes["ruleFileName"] != null)
				strRuleFileName = itemNode.Attributes["ruleFileName"].Value;
			
			if ( strRuleFileName == "" )
			{
				MessageBox.Show(this, "This parent product does not have a rule file name \r\nspecified for managing child products.","Unable to Load Child Products");
				return;
			}
			
			// A rule file name is relative to the list's folder. For example, a list at
			// C:\Data\CategoryList.xml with ruleFileName "Rules.xml" gives C:\Data\Rules.xml.
			System.IO.FileInfo fi = new System.IO.FileInfo(strCategoryListFileName);
			string strRuleFileNameFullPath = fi.DirectoryName + "\\" + strRuleFileName;
			
			if ( System.IO.File.Exists(strRuleFileNameFullPath) == false )
			{
				// A missing rule file is created from a skeleton instead of being reported, so a
				// first visit starts with an empty rule file.
				CreateNewRuleFile(strRuleFileNameFullPath);
			}
			
			// Checked again because creating the file could still leave nothing at that path.
			if ( System.IO.File.Exists(strRuleFileNameFullPath) == false)
			{
				MessageBox.Show(this,strRuleFileNameFullPath + " could not be found.","QuoteAdvantage Editor");
				return;
			}
			
			ProductCustomizeDlg dlg = new ProductCustomizeDlg();
			dlg.RuleFileName = strRuleFileNameFullPath;
			dlg.ParentProduct = parentProduct;
			dlg.Engine = eng;
			System.Windows.Forms.Cursor.Current = cursorOld;
			
			// Errors raised while the dialog runs are shown as a message instead of ending the
			// application.
			try
			{
				dlg.ShowDialog(this);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this,ex.Message,"QuoteAdvantage Editor");
			}
			dlg.Dispose();
		}

		private void mnuProductList_Popup(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void mnuContextModifyProduct_Click(object sender, System.EventArgs e)
		{
			ModifyProduct();
		}

		private void mnuContextChildProducts_Click(object sender, System.EventArgs e)
		{
			ModifyChildProducts();
		}

		private void mnuTreeList_Popup(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void mnuContextAddProduct_Click(object sender, System.EventArgs e)
		{
			AddProduct();
		}
		
		/// <summary>
		/// Prompts only when bNeedSave is set. Yes saves and keeps the window open if saving fails,
		/// Cancel keeps it open, and No closes it without saving.
		/// </summary>
		private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only ask the user if (s)he wants to save when there are pending changes...
			if ( bNeedSave == true )
			{
				DialogResult dlgresult = MessageBox.Show(this, "Would you like to save your changes?","QuoteAdvantage Editor",MessageBoxButtons.YesNoCancel );
				switch (dlgresult)
				{
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
					case DialogResult.Yes:
						Cursor c = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

						// SaveChanges returns false for a read-only file, and cancelling the close
						// keeps the unsaved document open.
						if (SaveChanges() == false)
						{
							e.Cancel = true;
						}
						System.Windows.Forms.Cursor.Current = c;
						break;
					// No discards the edits; the window closes with the document unsaved.
					case DialogResult.No:
						break;
				}
			}
		}

		private void mnuAddCategory_Click(object sender, System.EventArgs e)
		{
			AddCategory();
		}

		private void mnuModifyCategory_Click(object sender, System.EventArgs e)
		{
			ModifyCategory();
		}

		/// <summary>
		/// Asks for a folder, refuses one that already contains CategoryList.xml, offers to save
		/// pending changes, then writes a skeleton file there and loads it.
		/// </summary>
		private void mnuFileNew_Click(object sender, System.EventArgs e)
		{
			string strNewDirectoryName;
			
			DirBrowser dirAuthoring = new DirBrowser();
			dirAuthoring.Description = "Please select a location for the new CategoryList.xml file:";
			dirAuthoring.ShowDialog();
			strNewDirectoryName = dirAuthoring.ReturnPath;
			// An empty path means the folder browser returned no folder, and nothing else happens.
			if (strNewDirectoryName != String.Empty)
			{
				// Verify that a CategoryList.xml file does not exist
				// in this location.
				if (System.IO.File.Exists(strNewDirectoryName + @"\CategoryList.xml") == true)
				{
					MessageBox.Show(this, "A CategoryList.xml file already exists in that folder. Please select a different location.");
					return;
				}
				
				// Runs after the existing-file check and before the file name changes, so a
				// refusal leaves the current list untouched.
				OfferToSaveChanges();

				Cursor cursorOld = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// Now create the CategoryList.xml file.
				this.CreateCategoryList(strNewDirectoryName + @"\CategoryList.xml");
				
				// Open it.
				strCategoryListFileName = strNewDirectoryName + @"\CategoryList.xml";
				LoadCategoryList();

				System.Windows.Forms.Cursor.Current = cursorOld;
			}
		}

		/// <summary>
		/// Writes a fixed skeleton with a single CategoryList element holding three placeholder
		/// categories, one of them nested. Any file already at the path is overwritten. The list is
		/// flagged as unsaved although the file has just been written.
		/// </summary>
		private void CreateCategoryList(string strFilePath)
		{
			// Create a basic CategoryList.xml file.
			System.IO.TextWriter tw = new System.IO.StreamWriter(strFilePath);
			tw.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
			tw.WriteLine(@"<ConfigurationData>");
			tw.WriteLine(@"    <CategoryList name=""Products"">");
			tw.WriteLine(@"       <Category name=""Untitled Category 1"" categoryId=""UNTITLED_1"">");
			tw.WriteLine(@"          <Category name=""Untitled Category 3"" categoryId=""UNTITLED_3"">");
			tw.WriteLine(@"          </Category>");
			tw.WriteLine(@"       </Category>");
			tw.WriteLine(@"       <Category name=""Untitled Category 2"" categoryId=""UNTITLED_2"">");
			tw.WriteLine(@"       </Category>");
			tw.WriteLine(@"   </CategoryList>");
			tw.WriteLine(@"</ConfigurationData>");
			tw.Close();
			
			bNeedSave = true;
		}

		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			SaveChanges();

			System.Windows.Forms.Cursor.Current = cursorOld;
		}

		/// <summary>
		/// Writes the whole owner document (the outer ConfigurationData as well) to
		/// strCategoryListFileName. It returns true and clears bNeedSave only after a save; a
		/// read-only file gets a message and false.
		/// </summary>
		private bool SaveChanges()
		{
			bool bResult = false;
			// The read-only bit is tested on the file's attributes, so the message replaces an
			// exception from Save.
			System.IO.FileInfo fi = new System.IO.FileInfo(strCategoryListFileName);

			// Check to see if file is read-only.
			if (((System.IO.FileAttributes.ReadOnly & fi.Attributes) == System.IO.FileAttributes.ReadOnly))
			{
				MessageBox.Show(this, "Unable to save. CategoryList.xml file is read-only.","QuoteAdvantage Editor");
			}
			else
			{
				// The document is always saved as a whole, so changes made anywhere in it are
				// written together.
				nodeCategoryListRoot.OwnerDocument.Save(strCategoryListFileName);
				bResult = true;
				bNeedSave = false;
			}

			return bResult;
		}

		/// <summary>
		/// Before the open list is replaced or read again, pending changes are saved if the user wants them.
		/// </summary>
		private void OfferToSaveChanges()
		{
			if (bNeedSave && MessageBox.Show(this, "Would you like to save your changes?", "QuoteAdvantage Editor", MessageBoxButtons.YesNo) == DialogResult.Yes)
				SaveChanges();
		}

		/// <summary>
		/// Writes a rule-file skeleton with one placeholder Category directly under
		/// ConfigurationData, overwriting any file at the path. It does not touch bNeedSave.
		/// </summary>
		private void CreateNewRuleFile(string strRuleFileNameFullPath)
		{
			// Create a basic Rule file.
			System.IO.TextWriter tw = new System.IO.StreamWriter(strRuleFileNameFullPath);
			tw.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
			tw.WriteLine(@"<ConfigurationData>");
			tw.WriteLine(@"   <Category name=""Untitled Category"" categoryId=""UNTITLED_CATEGORY"">");
			tw.WriteLine(@"   </Category>");
			tw.WriteLine(@"</ConfigurationData>");
			tw.Close();
		}

		private void mnuEditCategoryAdd_Click(object sender, System.EventArgs e)
		{
			AddCategory();
		}

		/// <summary>
		/// Toolbar-less app: the Edit &gt; Category menu and the tree's context menu share these
		/// four handlers, so both run the same move code.
		/// </summary>
		private void mnuMoveUp_Click(object sender, System.EventArgs e)
		{
			MoveCategoryUp();
		}
		
		private void mnuMoveDown_Click(object sender, System.EventArgs e)
		{
			MoveCategoryDown();
		}

		private void mnuMoveLeft_Click(object sender, System.EventArgs e)
		{
			MoveCategoryLeft();
		}

		private void mnuMoveRight_Click(object sender, System.EventArgs e)
		{
			MoveCategoryRight();
		}

		/// <summary>
		/// Moves the selected category above its previous XML sibling, taking along a comment that
		/// sits directly above it, then moves the tree node one index earlier in its collection.
		/// For example, index 2 becomes 1. The document is then flagged as unsaved.
		/// </summary>
		private void MoveCategoryUp()
		{
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				//Get the Category node selected.
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode catNode = (XmlNode)node.DataKey;
			
				// Check to see if there is a previous sibling.
				XmlNode prevSibling = catNode.PreviousSibling;
				XmlNode comment = null;
				Infragistics.Win.UltraWinTree.TreeNodesCollection oldCollection;
				XmlNode parent = null;

				// A top-level category's XML parent is found with the XPath //CategoryList (the
				// first such element in the document), and its tree siblings are the control's own
				// Nodes.
				if (node.Parent == null)
				{
					parent = catNode.OwnerDocument.SelectSingleNode("//CategoryList");
					oldCollection = ctlCategoryList.Nodes;
				}
				else
				{
					parent = catNode.ParentNode;
					oldCollection = node.ParentNodesCollection;
				}

				// If sibling is a comment then get it too.
				if (prevSibling.NodeType == System.Xml.XmlNodeType.Comment)
				{
					comment = prevSibling;
					prevSibling = prevSibling.PreviousSibling;
				}
								
				// prevSibling can become null only when a comment was the first child; then
				// nothing moves.
				if (prevSibling != null)
				{
					XmlNode catNodeReturned = parent.RemoveChild(catNode);
					XmlNode commentReturned;
					if (comment != null)
					{
						commentReturned = parent.RemoveChild(comment);
						// Order matters: the category goes before prevSibling first, then the
						// comment before the category. For example, A, comment, B becomes comment,
						// B, A, so the comment stays directly above its category.
						parent.InsertBefore(catNodeReturned, prevSibling);

						if (comment != null)
						{
							parent.InsertBefore(commentReturned, catNodeReturned);
						}
					}
					else 
						parent.InsertBefore(catNodeReturned, prevSibling);

					// Node.Index is read while the node is still in the collection; after removal
					// it would no longer give the old position.
					int nIndex = node.Index;
					oldCollection.RemoveAt(nIndex);
					oldCollection.Insert(nIndex - 1, node);

					this.ctlCategoryList.ActiveNode = node;
					this.bNeedSave = true;
				}
			}
		}

		/// <summary>
		/// Mirror of MoveCategoryUp: the category moves below its next XML sibling, a comment
		/// directly below it moves too, and the tree node moves one index later. Move Down is
		/// enabled only when the tree node has a next sibling.
		/// </summary>
		private void MoveCategoryDown()
		{
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				//Get the Category node selected.
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode catNode = (XmlNode)node.DataKey;
			
				// Check to see if there is a next sibling.
				XmlNode nextSibling = catNode.NextSibling;
				XmlNode comment = null;
				Infragistics.Win.UltraWinTree.TreeNodesCollection oldCollection;
				XmlNode parent = null;

				if (node.Parent == null)
				{
					parent = catNode.OwnerDocument.SelectSingleNode("//CategoryList");
					oldCollection = ctlCategoryList.Nodes;
				}
				else
				{
					parent = catNode.ParentNode;
					oldCollection = node.ParentNodesCollection;
				}

				// If next sibling is a comment then get it too.
				if (nextSibling.NodeType == System.Xml.XmlNodeType.Comment)
				{
					comment = nextSibling;
					nextSibling = nextSibling.NextSibling;
				}
								
				// nextSibling is null only when a trailing comment was the last child; then
				// nothing moves.
				if (nextSibling != null)
				{
					XmlNode catNodeReturned = parent.RemoveChild(catNode);
					XmlNode commentReturned;
					if (comment != null)
					{
						commentReturned = parent.RemoveChild(comment);
						// Category first, then its comment after it. For example, A, comment, B
						// moving A gives B, A, comment, keeping the comment directly below A.
						parent.InsertAfter(catNodeReturned, nextSibling);

						if (comment != null)
						{
							parent.InsertAfter(commentReturned, catNodeReturned);
						}
					}
					else 
						parent.InsertAfter(catNodeReturned, nextSibling);

					// The tree node is removed and reinserted one index later, so the view changes
					// without a full rebuild, and expansion is kept.
					int nIndex = node.Index;
					oldCollection.RemoveAt(nIndex);
					oldCollection.Insert(nIndex + 1, node);

					this.ctlCategoryList.ActiveNode = node;
					this.bNeedSave = true;
				}
			}
		}

		/// <summary>
		/// Moves the selected category out of its parent category to the position right after that
		/// parent, one level up, with a comment that directly follows it. For example, P holding X
		/// and Y, moving X gives P holding Y, followed by X. Top-level categories stay put.
		/// </summary>
		private void MoveCategoryLeft()
		{
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				//Get the Category node selected.
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode catNode = (XmlNode)node.DataKey;
				XmlNode nextSibling = catNode.NextSibling;
				XmlNode comment = null;

				// Get the parent, if not null, then move out.
				XmlNode parent = null;

				// The tree parent, not the XML parent, decides: a top-level node has no tree
				// parent, so parent stays null and nothing moves.
				if (node.Parent != null)
				{
					parent = catNode.ParentNode;
				}

				// If next sibling is a comment then get it too.
				if (nextSibling != null && nextSibling.NodeType == System.Xml.XmlNodeType.Comment)
				{
					comment = nextSibling;
					nextSibling = nextSibling.NextSibling;
				}

				// From here the XML grandparent is parent.ParentNode, which receives the category
				// right after the old parent.
				if (parent != null)
				{
					XmlNode catNodeReturned = parent.RemoveChild(catNode);
					XmlNode commentReturned;

					if (comment != null)
					{
						commentReturned = parent.RemoveChild(comment);
						// The comment is placed after the category, in the same order it had
						// before the move.
						parent.ParentNode.InsertAfter(catNodeReturned, parent);

						if (comment != null)
						{
							parent.ParentNode.InsertAfter(commentReturned, catNodeReturned);
						}
					}
					else 
					{
						parent.ParentNode.InsertAfter(catNodeReturned, parent);
					}

					// Reposition with Next relative to the old tree parent places the node right
					// after it among that parent's siblings, matching the XML move.
					node.Reposition(node.Parent,Infragistics.Win.UltraWinTree.NodePosition.Next);

					this.ctlCategoryList.ActiveNode = node;
					node.Selected = true;
					node.BringIntoView();
					this.bNeedSave = true;
				}
			}
		}

		/// <summary>
		/// Moves the selected category into its previous sibling category as its first child. A
		/// comment above it is skipped when finding that sibling and moves along after the
		/// category. For example, A, comment, B moving B gives A holding B, then the comment, then
		/// A's old children.
		/// </summary>
		private void MoveCategoryRight()
		{
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				//Get the Category node selected.
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode catNode = (XmlNode)node.DataKey;
				XmlNode prevSibling = catNode.PreviousSibling;
				XmlNode comment = null;
				XmlNode parent = null;

				// if no previous sibling, do not move.
				if (prevSibling != null)
				{

					// As in the other moves, a top-level category's XML parent is found with the
					// XPath //CategoryList.
					if (node.Parent == null)
					{
						parent = catNode.OwnerDocument.SelectSingleNode("//CategoryList");
					}
					else
					{
						parent = catNode.ParentNode;
					}
				
					// If previous sibling is a comment then get it too.
					if (prevSibling.NodeType == System.Xml.XmlNodeType.Comment)
					{
						comment = prevSibling;
						prevSibling = prevSibling.PreviousSibling;
					}

					// When only a comment precedes the category there is no sibling to move into,
					// and nothing changes.
					if (prevSibling != null)
					{
						XmlNode catNodeReturned = parent.RemoveChild(catNode);
						XmlNode commentReturned;
						if (comment != null)
						{
							commentReturned = parent.RemoveChild(comment);
							// InsertBefore with a null FirstChild appends, so an empty previous
							// sibling also receives the category as its only child.
							prevSibling.InsertBefore(catNodeReturned, prevSibling.FirstChild);
							

							if (comment != null)
							{
								prevSibling.InsertAfter(commentReturned, catNodeReturned);
							}
						}
						else 
							prevSibling.InsertBefore(catNodeReturned, prevSibling.FirstChild);

						// The previous tree sibling is read before the node leaves its collection,
						// while it still has siblings; index 0 in that sibling's Nodes matches the
						// XML first-child position.
						Infragistics.Win.UltraWinTree.UltraTreeNode sibling = node.GetSibling(Infragistics.Win.UltraWinTree.NodePosition.Previous);
						node.ParentNodesCollection.Remove(node);
						sibling.Nodes.Insert(0,node);

						this.ctlCategoryList.ActiveNode = node;
						node.Selected = true;
						node.BringIntoView();
						this.bNeedSave = true;
					}
				}
			}
		}

		/// <summary>
		/// Recomputes the Enabled state of menus and buttons from scratch each time; it runs after
		/// loads, refreshes and settings changes, and before each menu opens.
		/// </summary>
		private void EnableControls()
		{
			bool bMoveDownEnabled = false;
			bool bMoveUpEnabled = false;
			bool bMoveRightEnabled = false;
			bool bMoveLeftEnabled = false;
			bool bModifyCategoryEnabled = false;
			bool bRemoveCategoryEnabled =false;
			bool bParentProductEnabled = false;
			bool bModifyParentProductEnabled = false;
			bool bNewFileEnabled = false;
			bool bSaveEnabled = false;
			bool bMoveProductUpEnabled = false ;
			bool bMoveProductDownEnabled = false;

			// New and Open need only a connection; Save and both Add Category commands also need
			// an open file name.
			if (this.eng.IsConnected() == true)
			{
				if (strCategoryListFileName != "")
				{
					bSaveEnabled = true;
				}

				bNewFileEnabled = true;
			}

			// Disable and enable menus based upon the items selected in the control.
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				bRemoveCategoryEnabled = true;
				bModifyCategoryEnabled = true;
				bParentProductEnabled = true;

				if ( node.GetSibling(Infragistics.Win.UltraWinTree.NodePosition.Next) != null )
				{
					bMoveDownEnabled=true;
				}

				// Move Right has the same condition as Move Up, because a category can only move
				// into the sibling before it.
				if ( node.GetSibling(Infragistics.Win.UltraWinTree.NodePosition.Previous) != null )
				{
					bMoveUpEnabled = true;
					bMoveRightEnabled = true;
				}

				if ( node.Parent != null )
				{
					bMoveLeftEnabled = true;
				}
			}

			if (this.ctlProductList.SelectedItems.Count > 0)
			{
				bModifyParentProductEnabled = true;
			}

			// Product moves need at least two rows and a selection. For example, with 3 rows and
			// row 0 selected, Up is off and Down is on because 0 < 2.
			if ( (this.ctlProductList.Items.Count > 1) && (this.ctlProductList.SelectedItems.Count > 0) )
			{
				if ( this.ctlProductList.SelectedItems[0].Index > 0 )
				{
					bMoveProductUpEnabled = true;
				}
				
				if ( this.ctlProductList.SelectedItems[0].Index < (this.ctlProductList.Items.Count-1) )
				{
					bMoveProductDownEnabled = true;
				}
			}

			// Enable or disable control based upon action flags.
			this.mnuFileNew.Enabled = bNewFileEnabled;
			this.mnuFileOpen.Enabled = bNewFileEnabled;

			this.mnuFileSave.Enabled = bSaveEnabled;

			this.mnuMoveUp.Enabled = bMoveUpEnabled;
			this.mnuMoveUp2.Enabled = bMoveUpEnabled;
			this.mnuMoveDown.Enabled = bMoveDownEnabled;
			this.mnuMoveDown2.Enabled = bMoveDownEnabled;
			this.mnuMoveRight.Enabled = bMoveRightEnabled;
			this.mnuMoveRight2.Enabled = bMoveRightEnabled;
			this.mnuMoveLeft.Enabled = bMoveLeftEnabled;
			this.mnuMoveLeft2.Enabled = bMoveLeftEnabled;

			// Add Category uses the save condition, because AddCategory needs a loaded document
			// even when no category is selected.
			this.mnuEditCategoryAdd.Enabled = bSaveEnabled;
			this.mnuRemoveCategory.Enabled = bRemoveCategoryEnabled;
			this.mnuEditCategoryRemove.Enabled = bRemoveCategoryEnabled;
			this.mnuEditCategoryModify.Enabled = bModifyCategoryEnabled;
			this.mnuModifyCategory.Enabled = bModifyCategoryEnabled;

			this.mnuContextRemoveProduct.Enabled = bModifyParentProductEnabled;
			this.mnuContextModifyProduct.Enabled = bModifyParentProductEnabled;
			this.mnuContextChildProducts.Enabled = bModifyParentProductEnabled;
			this.mnuContextLinkedItems.Enabled = bModifyParentProductEnabled;
			this.mnuEditParentProductRemove.Enabled = bModifyParentProductEnabled;
			this.mnuEditParentProductModify.Enabled = bModifyParentProductEnabled;
			this.mnuEditParentProductChildProducts.Enabled = bModifyParentProductEnabled;
			this.mnuEditParentProductLinkedItems.Enabled = bModifyParentProductEnabled;

			this.mnuEditParentProductAdd.Enabled = bParentProductEnabled;
			this.mnuContextAddProduct.Enabled = bParentProductEnabled;

			this.btnAddCategory.Enabled = bSaveEnabled;
			this.btnAddProduct.Enabled = bParentProductEnabled;

			this.mnuMoveProductUp.Enabled = bMoveProductUpEnabled;
			this.mnuMoveProductDown.Enabled = bMoveProductDownEnabled;
		}

		private void mnuEditCategoryModify_Click(object sender, System.EventArgs e)
		{
			ModifyCategory();
		}

		/// <summary>
		/// Detaches the selected category, with every nested category and Item under it, rebuilds
		/// the tree and flags the change as unsaved.
		/// </summary>
		private void RemoveCategory()
		{
			if (this.ctlCategoryList.SelectedNodes.Count > 0)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ctlCategoryList.SelectedNodes[0];
				XmlNode catNode = (XmlNode) node.DataKey;
			
				//Now remove the category.
				catNode.ParentNode.RemoveChild(catNode);

				// Selecting the parent first makes RefreshCategoryList remember the parent's key,
				// so the parent is reselected after the rebuild. With no parent, the rebuild falls
				// back to the first top-level node unless the removed category's key still matches
				// a node.
				if (node.Parent != null)
				{
					Infragistics.Win.UltraWinTree.UltraTreeNode parent = this.ctlCategoryList.SelectedNodes[0].Parent;
					parent.Selected = true;
					this.ctlCategoryList.ActiveNode = parent;
				}

				// Redraw the existing tree structure.
				RefreshCategoryList();
				
				this.bNeedSave = true;
			}
		}

		private void mnuEditCategoryRemove_Click(object sender, System.EventArgs e)
		{
			RemoveCategory();
		}

		private void mnuRemoveCategory_Click(object sender, System.EventArgs e)
		{
			RemoveCategory();
		}

		private void mnuEditCategory_Popup(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void mnuEditParentProduct_Popup(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void mnuEditParentProductRemove_Click(object sender, System.EventArgs e)
		{
			RemoveProduct();
		}

		private void mnuContextRemoveProduct_Click(object sender, System.EventArgs e)
		{
			RemoveProduct();
		}

		/// <summary>
		/// Removes the selected Item from its category without asking for confirmation; the
		/// commands that call it are enabled only when a row is selected.
		/// </summary>
		private void RemoveProduct()
		{
			Cursor cursorOld = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			// The row's Tag is the live Item node, so its ParentNode is the category element shown
			// in the tree.
			XmlNode itemNode = ( XmlNode ) ctlProductList.SelectedItems[0].Tag;
			itemNode.ParentNode.RemoveChild(itemNode);
			bNeedSave = true;
			RefreshProductList();
			
			System.Windows.Forms.Cursor.Current = cursorOld;
		}

		private void mnuHelpTopics_Click(object sender, System.EventArgs e)
		{
			// The relative path is resolved against the current working directory and opened with
			// its associated program. Mono on Unix opens no document through the shell; the
			// desktop's opener xdg-open does.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "\"User Guide.pdf\"");
			else
				System.Diagnostics.Process.Start("User Guide.pdf");
		}

		/// <summary>
		/// Double-clicking a category with no children, or an expanded one, opens Modify; a
		/// collapsed category with children gets no dialog here.
		/// </summary>
		private void ctlCategoryList_DoubleClick(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode ParentNode = this.ctlCategoryList.ActiveNode;
			if ( ParentNode == null )
				return;

			// Both conditions lead to ModifyCategory; only the collapsed-with-children case is
			// left out.
			if ( ParentNode.Nodes.Count > 0 && ParentNode.Expanded == true)
			{
				ModifyCategory();
			}
			else if ( ParentNode.Nodes.Count == 0)
			{
				ModifyCategory();
			}
		}

		private void mnuLinkedItems_Click(object sender, System.EventArgs e)
		{
			ModifyLinkedItems();
		}

		/// <summary>
		/// Opens the linked items dialog on the selected Item node; OK marks the document as
		/// changed, and the product list is not reloaded.
		/// </summary>
		private void ModifyLinkedItems()
		{
			XmlNode itemNode = ( XmlNode ) ctlProductList.SelectedItems[0].Tag;
			LinkedItemListDlg dlg = new LinkedItemListDlg();
			dlg.InputItemNode = itemNode;
			dlg.Engine=this.eng;
			// The dialog is shown without an owner window, unlike the other editing dialogs, which
			// get this form.
			if (dlg.ShowDialog() == DialogResult.OK)
				bNeedSave = true;
			dlg.Dispose();
		}

		private void mnuEditParentProductLinkedItems_Click(object sender, System.EventArgs e)
		{
			ModifyLinkedItems();
		}

		private void mnuEditParentProductChildProducts_Click(object sender, System.EventArgs e)
		{
			ModifyChildProducts();
		}

		private void mnuEditParentProductModify_Click(object sender, System.EventArgs e)
		{
			ModifyProduct();
		}

		private void mnuEditParentProductAdd_Click(object sender, System.EventArgs e)
		{
			AddProduct();
		}

		private void mnuMoveProductUp_Click(object sender, System.EventArgs e)
		{
			MoveProductUp();
		}

		private void mnuMoveProductDown_Click(object sender, System.EventArgs e)
		{
			MoveProductDown();
		}
	}
}
