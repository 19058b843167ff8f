using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Web.UI.WebControls;
using CrmSdk = QuoteAdvantage.CrmSdk;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Edits a parent product (an Item of the category list) in place: productId, uom,
	/// allowDiscounting and ruleFileName. The product must be in the CRM catalog.
	/// </summary>
	public class ParentProductDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private AuthoringEngine eng = null;
		protected XmlNode objProductNode = null;
		private Organization objOrganization = null;
		private System.Windows.Forms.Label lblCategoryNameLabel;
		private System.Windows.Forms.Label lblCategoryName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProductId;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblDefaultUom;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ddlUnitOfMeasure;
		private System.Windows.Forms.CheckBox chkAllowDiscounting;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox ddlRuleFileName;
		private System.Windows.Forms.Button btnNew;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public ParentProductDlg()
		{
			InitializeComponent();
		}

		public AuthoringEngine Engine
		{
			get
			{
				return eng;
			}
			set
			{
				eng = value;
			}
		}

		public XmlNode ProductNode
		{
			get
			{
				return objProductNode;
			}
			set
			{
				objProductNode = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblCategoryNameLabel = new System.Windows.Forms.Label();
			this.lblCategoryName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtProductId = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblDefaultUom = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ddlUnitOfMeasure = new System.Windows.Forms.ComboBox();
			this.chkAllowDiscounting = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ddlRuleFileName = new System.Windows.Forms.ComboBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 288);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 23);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 288);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "Cancel";
			// 
			// lblCategoryNameLabel
			// 
			this.lblCategoryNameLabel.Location = new System.Drawing.Point(8, 16);
			this.lblCategoryNameLabel.Name = "lblCategoryNameLabel";
			this.lblCategoryNameLabel.Size = new System.Drawing.Size(88, 16);
			this.lblCategoryNameLabel.TabIndex = 0;
			this.lblCategoryNameLabel.Text = "Category Name:";
			// 
			// lblCategoryName
			// 
			this.lblCategoryName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCategoryName.Location = new System.Drawing.Point(96, 16);
			this.lblCategoryName.Name = "lblCategoryName";
			this.lblCategoryName.Size = new System.Drawing.Size(240, 16);
			this.lblCategoryName.TabIndex = 1;
			this.lblCategoryName.Text = "Name of Category";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Product ID:";
			// 
			// txtProductId
			// 
			this.txtProductId.Location = new System.Drawing.Point(8, 60);
			this.txtProductId.Name = "txtProductId";
			this.txtProductId.Size = new System.Drawing.Size(232, 21);
			this.txtProductId.TabIndex = 3;
			this.txtProductId.Text = "";
			this.txtProductId.Leave += new System.EventHandler(this.txtProductId_Leave);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(256, 59);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 23);
			this.btnSearch.TabIndex = 4;
			this.btnSearch.Text = "Search...";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 92);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(92, 16);
			this.label5.TabIndex = 5;
			this.label5.Text = "Product Name:";
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(104, 92);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(232, 16);
			this.lblProductName.TabIndex = 6;
			this.lblProductName.Text = "---";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 116);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(92, 16);
			this.label6.TabIndex = 7;
			this.label6.Text = "List Price:";
			// 
			// lblPrice
			// 
			this.lblPrice.Location = new System.Drawing.Point(104, 116);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(232, 16);
			this.lblPrice.TabIndex = 8;
			this.lblPrice.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(92, 16);
			this.label7.TabIndex = 9;
			this.label7.Text = "Default Unit:";
			// 
			// lblDefaultUom
			// 
			this.lblDefaultUom.Location = new System.Drawing.Point(104, 140);
			this.lblDefaultUom.Name = "lblDefaultUom";
			this.lblDefaultUom.Size = new System.Drawing.Size(232, 16);
			this.lblDefaultUom.TabIndex = 10;
			this.lblDefaultUom.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Unit of Measure:";
			// 
			// ddlUnitOfMeasure
			// 
			this.ddlUnitOfMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlUnitOfMeasure.Location = new System.Drawing.Point(104, 164);
			this.ddlUnitOfMeasure.Name = "ddlUnitOfMeasure";
			this.ddlUnitOfMeasure.Size = new System.Drawing.Size(160, 21);
			this.ddlUnitOfMeasure.TabIndex = 12;
			// 
			// chkAllowDiscounting
			// 
			this.chkAllowDiscounting.Location = new System.Drawing.Point(8, 196);
			this.chkAllowDiscounting.Name = "chkAllowDiscounting";
			this.chkAllowDiscounting.Size = new System.Drawing.Size(176, 20);
			this.chkAllowDiscounting.TabIndex = 13;
			this.chkAllowDiscounting.Text = "Allow Discounting";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 228);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(232, 16);
			this.label4.TabIndex = 14;
			this.label4.Text = "Rule File Name for Child Products:";
			// 
			// ddlRuleFileName
			// 
			this.ddlRuleFileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlRuleFileName.Location = new System.Drawing.Point(8, 248);
			this.ddlRuleFileName.Name = "ddlRuleFileName";
			this.ddlRuleFileName.Size = new System.Drawing.Size(232, 21);
			this.ddlRuleFileName.Sorted = true;
			this.ddlRuleFileName.TabIndex = 15;
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(256, 247);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 23);
			this.btnNew.TabIndex = 16;
			this.btnNew.Text = "New...";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// ParentProductDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(346, 322);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.ddlRuleFileName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.chkAllowDiscounting);
			this.Controls.Add(this.ddlUnitOfMeasure);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblDefaultUom);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtProductId);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblCategoryName);
			this.Controls.Add(this.lblCategoryNameLabel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParentProductDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parent Product";
			this.Load += new System.EventHandler(this.ParentProductDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The Item's parent is the Category, whose name is shown.
		/// </summary>
		private void ParentProductDlg_Load(object sender, System.EventArgs e)
		{
			// Engine and ProductNode must be set before the dialog is shown. The Item's parent
			// must carry a name attribute, or reading Value here throws.
			lblCategoryName.Text = objProductNode.ParentNode.Attributes["name"].Value;

			// The organization gives the currency of the price and the names of the units.
			objOrganization = eng.LoadOrganization();

			// GetAttribute gives "" when the attribute is absent, so a new Item starts with an
			// empty ID and RefreshProduct skips the catalog lookup.
			txtProductId.Text = ((XmlElement) objProductNode).GetAttribute("productId");

			// Discounting is allowed when the attribute is absent.
			chkAllowDiscounting.Checked = true;
			if ( objProductNode.Attributes["allowDiscounting"] != null && objProductNode.Attributes["allowDiscounting"].Value != "" )
			{
				// Convert.ToBoolean accepts "true" or "false" in any case; any other text throws
				// FormatException. OK writes the lowercase form.
				chkAllowDiscounting.Checked = Convert.ToBoolean(objProductNode.Attributes["allowDiscounting"].Value);
			}

			// RefreshProduct needs objOrganization for the currency and unit names, so the
			// organization is loaded first.
			RefreshProduct();

			RefreshRuleFileName();
		}

		/// <summary>
		/// Shows the product's name, price and default unit and lists its units of measure; the
		/// stored uom stays selected when the product offers it. Returns the product, or null
		/// when the catalog doesn't hold the product ID.
		/// </summary>
		private Product RefreshProduct()
		{
			Product product = null;
			if ( txtProductId.Text != "" )
			{
				product = eng.LoadProductFromProductNumber(txtProductId.Text);
			}

			// The fields are reset before filling, so a failed lookup never leaves the previous
			// product's details on screen.
			lblProductName.Text = "---";
			lblPrice.Text = "";
			lblDefaultUom.Text = "";
			ddlUnitOfMeasure.Items.Clear();

			if ( product != null )
			{
				lblProductName.Text = product.Name;
				lblPrice.Text = QuoteAdvantage.Product.FormatCurrency(product.Price, objOrganization.CurrencyFormatCode, objOrganization.CurrencySymbol);
				lblDefaultUom.Text = eng.LoadUnitOfMeasure(product.DefaultUnitOfMeasureId, objOrganization);

				string strCurrentUom = ((XmlElement) objProductNode).GetAttribute("uom");
				// The empty value stands for the product's default unit. It stays selected unless
				// a listed unit's ID text exactly matches the stored uom.
				ddlUnitOfMeasure.Items.Add(new ListItem("[Default]", ""));
				ddlUnitOfMeasure.SelectedIndex = 0;
				foreach (CrmSdk.uom item in eng.LoadUnitOfMeasureList(product))
				{
					string strUomValue = item.uomid.Value.ToString();
					ddlUnitOfMeasure.Items.Add(new ListItem(item.name, strUomValue));
					if ( strUomValue == strCurrentUom )
					{
						ddlUnitOfMeasure.SelectedIndex = ddlUnitOfMeasure.Items.Count - 1;
					}
				}
			}
			return product;
		}

		/// <summary>
		/// Offers every rule file name already used in the category list, each once.
		/// </summary>
		private void RefreshRuleFileName()
		{
			ddlRuleFileName.Items.Clear();
			ddlRuleFileName.Items.Add("[None]");

			// "//Item" searches the whole document, so names come from every category.
			// FindStringExact ignores case, so names differing only in case appear once.
			foreach (XmlNode node in objProductNode.OwnerDocument.SelectNodes("//Item"))
			{
				XmlAttribute atr = node.Attributes["ruleFileName"];
				if ( atr != null && atr.Value != "" && ddlRuleFileName.FindStringExact(atr.Value) == -1 )
				{
					ddlRuleFileName.Items.Add(atr.Value);
				}
			}

			int iSelectedIndex = ddlRuleFileName.FindStringExact(((XmlElement) objProductNode).GetAttribute("ruleFileName"));
			if ( iSelectedIndex == -1 )
			{
				// The list is Sorted, so "[None]" is not always at index 0 and is found by its
				// text.
				iSelectedIndex = ddlRuleFileName.FindStringExact("[None]");
			}
			ddlRuleFileName.SelectedIndex = iSelectedIndex;
		}

		private void txtProductId_Leave(object sender, System.EventArgs e)
		{
			RefreshProduct();
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			LoadCrmProductDlg dlg = new LoadCrmProductDlg();
			dlg.Engine = this.Engine;
			if ( DialogResult.OK == dlg.ShowDialog( this ) )
			{
				// The product ID field holds the CRM product number.
				txtProductId.Text = dlg.SelectedProduct.ProductNumber;
				RefreshProduct();
			}
			dlg.Dispose();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			FileNameDlg dlg = new FileNameDlg();
			dlg.ShowDialog( this );
			if ( dlg.DialogResult == DialogResult.OK )
			{
				int iIndex = ddlRuleFileName.FindStringExact( dlg.FileName );
				if ( iIndex == -1 )
				{
					// With Sorted set, Add returns the item's position after sorting, so that
					// index can be selected directly. A name matching an entry except for case
					// selects that entry.
					iIndex = ddlRuleFileName.Items.Add( dlg.FileName );
				}
				ddlRuleFileName.SelectedIndex = iIndex;
			}
			dlg.Dispose();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Validate ProductID
			if ( eng.LoadProductFromProductNumber(txtProductId.Text) == null )
			{
				RefreshProduct();
				MessageBox.Show(this, "Product ID " + txtProductId.Text + " not found.", "QuoteAdvantage Editor");
				return;
			}

			XmlElement item = (XmlElement) objProductNode;
			// Nothing is written until the ID is found, so a rejected ID leaves the node
			// unchanged.
			item.SetAttribute("productId", txtProductId.Text);

			// An empty uom means the product's default unit; it is written only when the Item
			// had one or another unit is chosen.
			string strUomValue = "";
			if ( ddlUnitOfMeasure.SelectedIndex != -1 )
			{
				strUomValue = ((ListItem) ddlUnitOfMeasure.SelectedItem).Value;
			}
			if ( strUomValue != "" || objProductNode.Attributes["uom"] != null )
			{
				item.SetAttribute("uom", strUomValue);
			}

			// Always written, even for the default, as "true" or "false".
			item.SetAttribute("allowDiscounting", chkAllowDiscounting.Checked.ToString().ToLower());

			string strRuleFileName = ddlRuleFileName.Text;
			// "[None]" is stored as an empty ruleFileName. The attribute is written even then.
			if ( strRuleFileName == "[None]" )
			{
				strRuleFileName = "";
			}
			item.SetAttribute("ruleFileName", strRuleFileName);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
