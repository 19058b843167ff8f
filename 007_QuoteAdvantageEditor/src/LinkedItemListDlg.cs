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
	/// Edits the linked items of a parent product: the &lt;LinkedItem uom=""&gt;PRODUCTID&lt;/LinkedItem&gt;
	/// children of its Item. The list is edited here and written back to the Item on OK only.
	/// </summary>
	public class LinkedItemListDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private AuthoringEngine eng = null;
		protected XmlNode objInputItemNode = null;
		private Organization objOrganization = null;
		private System.Windows.Forms.Label lblProductNameLabel;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.ListView lvLinkedItems;
		private System.Windows.Forms.ColumnHeader colProductId;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colUom;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProductId;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ddlUnitOfMeasure;
		private System.Windows.Forms.Button btnAdd;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public LinkedItemListDlg()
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

		public XmlNode InputItemNode
		{
			get
			{
				return objInputItemNode;
			}
			set
			{
				objInputItemNode = value;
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
			this.lblProductNameLabel = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lvLinkedItems = new System.Windows.Forms.ListView();
			this.colProductId = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colUom = new System.Windows.Forms.ColumnHeader();
			this.btnRemove = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtProductId = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.ddlUnitOfMeasure = new System.Windows.Forms.ComboBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// lblProductNameLabel
			// 
			this.lblProductNameLabel.Location = new System.Drawing.Point(8, 12);
			this.lblProductNameLabel.Name = "lblProductNameLabel";
			this.lblProductNameLabel.Size = new System.Drawing.Size(88, 16);
			this.lblProductNameLabel.TabIndex = 0;
			this.lblProductNameLabel.Text = "Parent Product:";
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(96, 12);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(280, 16);
			this.lblProductName.TabIndex = 1;
			this.lblProductName.Text = "Product Name";
			// 
			// lvLinkedItems
			// 
			this.lvLinkedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colProductId,
																							this.colName,
																							this.colUom});
			this.lvLinkedItems.FullRowSelect = true;
			this.lvLinkedItems.HideSelection = false;
			this.lvLinkedItems.Location = new System.Drawing.Point(8, 36);
			this.lvLinkedItems.MultiSelect = false;
			this.lvLinkedItems.Name = "lvLinkedItems";
			this.lvLinkedItems.Size = new System.Drawing.Size(368, 160);
			this.lvLinkedItems.TabIndex = 2;
			this.lvLinkedItems.View = System.Windows.Forms.View.Details;
			// 
			// colProductId
			// 
			this.colProductId.Text = "Product ID";
			this.colProductId.Width = 100;
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 170;
			// 
			// colUom
			// 
			this.colUom.Text = "Unit";
			this.colUom.Width = 90;
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(296, 204);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtProductId);
			this.groupBox1.Controls.Add(this.btnSearch);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.ddlUnitOfMeasure);
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Location = new System.Drawing.Point(8, 232);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 92);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Add Linked Item";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Product ID:";
			// 
			// txtProductId
			// 
			this.txtProductId.Location = new System.Drawing.Point(104, 20);
			this.txtProductId.Name = "txtProductId";
			this.txtProductId.Size = new System.Drawing.Size(160, 21);
			this.txtProductId.TabIndex = 1;
			this.txtProductId.Text = "";
			this.txtProductId.TextChanged += new System.EventHandler(this.txtProductId_TextChanged);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(272, 19);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 23);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search...";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Unit of Measure:";
			// 
			// ddlUnitOfMeasure
			// 
			this.ddlUnitOfMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlUnitOfMeasure.Location = new System.Drawing.Point(104, 52);
			this.ddlUnitOfMeasure.Name = "ddlUnitOfMeasure";
			this.ddlUnitOfMeasure.Size = new System.Drawing.Size(160, 21);
			this.ddlUnitOfMeasure.TabIndex = 4;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(272, 51);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// LinkedItemListDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 370);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.lvLinkedItems);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.lblProductNameLabel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinkedItemListDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Linked Items";
			this.Load += new System.EventHandler(this.LinkedItemListDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void LinkedItemListDlg_Load(object sender, System.EventArgs e)
		{
			// Loaded once, before the rows are built: AddListItem needs it to name each unit.
			objOrganization = eng.LoadOrganization();

			// The Item must carry a productId attribute.
			string strProductId = objInputItemNode.Attributes["productId"].Value;
			Product product = eng.LoadProductFromProductNumber(strProductId);
			lblProductName.Text = ( product == null ) ? strProductId : product.ProductNumber + " - " + product.Name;

			foreach (XmlNode node in objInputItemNode.ChildNodes)
			{
				if ( node.Name == "LinkedItem" )
				{
					string strUom = "";
					if ( node.Attributes["uom"] != null )
					{
						strUom = node.Attributes["uom"].Value;
					}
					// The element text is the linked product ID. A missing uom attribute becomes
					// "", which shows as the default unit.
					AddListItem(node.InnerText, strUom);
				}
			}
			RefreshButtons();
		}

		/// <summary>
		/// One row per linked item: product ID, its catalog name and the unit's name ("[Default]"
		/// when no unit is set). The row's Tag keeps the uom id.
		/// </summary>
		private void AddListItem(string strProductId, string strUom)
		{
			ListViewItem item = new ListViewItem(strProductId);
			Product product = eng.LoadProductFromProductNumber(strProductId);
			item.SubItems.Add( ( product == null ) ? "Product Description Not Available" : product.Name );
			string strUomName = "[Default]";
			if ( strUom != "" )
			{
				// A non-empty uom must parse as a Guid; a malformed value makes the Guid
				// constructor throw.
				strUomName = eng.LoadUnitOfMeasure(new Guid(strUom), objOrganization);
			}
			item.SubItems.Add(strUomName);
			// The Tag holds the uom id exactly as OK will write it back, "" for the default unit.
			item.Tag = strUom;
			lvLinkedItems.Items.Add(item);
		}

		private void RefreshButtons()
		{
			btnRemove.Enabled = ( lvLinkedItems.Items.Count > 0 );
		}

		private void RefreshUnitOfMeasure()
		{
			ddlUnitOfMeasure.Items.Clear();
			// This runs on every keystroke, with one catalog lookup per change. When no product
			// matches, the unit list stays empty.
			Product product = eng.LoadProductFromProductNumber(txtProductId.Text);
			if ( product != null )
			{
				ddlUnitOfMeasure.Items.Add(new ListItem("[Default]", ""));
				ddlUnitOfMeasure.SelectedIndex = 0;
				foreach (CrmSdk.uom item in eng.LoadUnitOfMeasureList(product))
				{
					ddlUnitOfMeasure.Items.Add(new ListItem(item.name, item.uomid.Value.ToString()));
				}
			}
		}

		private void txtProductId_TextChanged(object sender, System.EventArgs e)
		{
			RefreshUnitOfMeasure();
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			LoadCrmProductDlg dlg = new LoadCrmProductDlg();
			dlg.Engine = this.Engine;
			if ( DialogResult.OK == dlg.ShowDialog( this ) )
			{
				// Setting Text raises TextChanged, which refills the unit list for the chosen
				// product.
				txtProductId.Text = dlg.SelectedProduct.ProductNumber;
			}
			dlg.Dispose();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The same product can be added more than once; each addition becomes its own row.
			if ( eng.LoadProductFromProductNumber(txtProductId.Text) == null )
			{
				MessageBox.Show(this, "Product ID " + txtProductId.Text + " not found.", "QuoteAdvantage Editor");
				return;
			}

			string strUom = "";
			// The index is -1 only when the unit list is empty; the uom is then left as default.
			if ( ddlUnitOfMeasure.SelectedIndex != -1 )
			{
				strUom = ((ListItem) ddlUnitOfMeasure.SelectedItem).Value;
			}
			AddListItem(txtProductId.Text, strUom);
			// Clearing the text also raises TextChanged and reloads the unit list.
			txtProductId.Text = "";
			RefreshButtons();
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if ( lvLinkedItems.SelectedItems.Count > 0 )
			{
				lvLinkedItems.Items.Remove(lvLinkedItems.SelectedItems[0]);
				RefreshButtons();
			}
		}

		/// <summary>
		/// The Item's LinkedItem children are replaced by the list, in its order; the uom
		/// attribute is always written.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			XmlDocument doc = objInputItemNode.OwnerDocument;
			// The nodes are collected first, because removing children while enumerating the live
			// ChildNodes list would skip siblings.
			ArrayList arrayOld = new ArrayList();
			foreach (XmlNode node in objInputItemNode.ChildNodes)
			{
				if ( node.Name == "LinkedItem" )
				{
					arrayOld.Add(node);
				}
			}
			foreach (XmlNode node in arrayOld)
			{
				objInputItemNode.RemoveChild(node);
			}

			// The new elements are appended after the Item's other children, in list order, even
			// if the old ones were interleaved.
			foreach (ListViewItem item in lvLinkedItems.Items)
			{
				XmlNode node = doc.CreateElement("", "LinkedItem", "");
				// The uom attribute is written even when its value is empty.
				XmlAttribute atr = doc.CreateAttribute("", "uom", "");
				atr.Value = (string) item.Tag;
				node.Attributes.Append(atr);
				node.InnerText = item.Text;
				objInputItemNode.AppendChild(node);
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
