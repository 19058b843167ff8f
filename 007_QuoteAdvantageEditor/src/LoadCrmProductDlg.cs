using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Searches the CRM product catalog by product name or product ID (the text may match any part)
	/// and returns the chosen product in SelectedProduct.
	/// </summary>
	public class LoadCrmProductDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private AuthoringEngine eng = null;
		protected Product objSelectedProduct = null;
		private System.Windows.Forms.RadioButton btnByName;
		private System.Windows.Forms.RadioButton btnByNumber;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.ListView lvProducts;
		private System.Windows.Forms.ColumnHeader colProductId;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colPrice;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public LoadCrmProductDlg()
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

		public Product SelectedProduct
		{
			get
			{
				return objSelectedProduct;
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
			this.btnByName = new System.Windows.Forms.RadioButton();
			this.btnByNumber = new System.Windows.Forms.RadioButton();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.lvProducts = new System.Windows.Forms.ListView();
			this.colProductId = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colPrice = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// btnByName
			// 
			this.btnByName.Checked = true;
			this.btnByName.Location = new System.Drawing.Point(8, 8);
			this.btnByName.Name = "btnByName";
			this.btnByName.Size = new System.Drawing.Size(120, 20);
			this.btnByName.TabIndex = 0;
			this.btnByName.TabStop = true;
			this.btnByName.Text = "Product Name";
			// 
			// btnByNumber
			// 
			this.btnByNumber.Location = new System.Drawing.Point(136, 8);
			this.btnByNumber.Name = "btnByNumber";
			this.btnByNumber.Size = new System.Drawing.Size(120, 20);
			this.btnByNumber.TabIndex = 1;
			this.btnByNumber.Text = "Product ID";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(8, 36);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(280, 21);
			this.txtSearch.TabIndex = 2;
			this.txtSearch.Text = "";
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(296, 35);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 23);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lvProducts
			// 
			this.lvProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colProductId,
																						 this.colName,
																						 this.colPrice});
			this.lvProducts.FullRowSelect = true;
			this.lvProducts.HideSelection = false;
			this.lvProducts.Location = new System.Drawing.Point(8, 68);
			this.lvProducts.MultiSelect = false;
			this.lvProducts.Name = "lvProducts";
			this.lvProducts.Size = new System.Drawing.Size(368, 192);
			this.lvProducts.TabIndex = 4;
			this.lvProducts.View = System.Windows.Forms.View.Details;
			this.lvProducts.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// colProductId
			// 
			this.colProductId.Text = "Product ID";
			this.colProductId.Width = 100;
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 180;
			// 
			// colPrice
			// 
			this.colPrice.Text = "Price";
			this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colPrice.Width = 80;
			// 
			// LoadCrmProductDlg
			// 
			this.AcceptButton = this.btnSearch;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 306);
			this.Controls.Add(this.lvProducts);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.btnByNumber);
			this.Controls.Add(this.btnByName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadCrmProductDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search Microsoft CRM Products";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			ArrayList arrayProducts;
			// Searching by name is the default selection.
			if ( btnByName.Checked == true )
				arrayProducts = eng.LoadProductNameLike(txtSearch.Text);
			else
				arrayProducts = eng.LoadProductNumberLike(txtSearch.Text);

			lvProducts.BeginUpdate();
			// Earlier results are cleared before each search, so an empty result leaves an empty
			// list.
			lvProducts.Items.Clear();
			foreach (Product product in arrayProducts)
			{
				ListViewItem item = new ListViewItem(product.ProductNumber);
				item.SubItems.Add(product.Name);
				// "N2" gives two decimals with group separators in the current culture; for
				// example, 1234.5 becomes "1,234.50" under en-US.
				item.SubItems.Add(product.Price.ToString("N2"));
				// The Product is kept on the row, so OK returns it without another catalog lookup.
				item.Tag = product;
				lvProducts.Items.Add(item);
			}
			lvProducts.EndUpdate();

			Cursor.Current = cursorOld;

			if ( lvProducts.Items.Count == 0 )
			{
				MessageBox.Show(this, "No products found.", "QuoteAdvantage Editor");
			}
			else
			{
				// The first row is preselected, so OK or a double-click can take it at once. Enter
				// still triggers Search, because it is the AcceptButton.
				lvProducts.Items[0].Selected = true;
				lvProducts.Focus();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if ( lvProducts.SelectedItems.Count == 0 )
			{
				MessageBox.Show(this, "Please search for a product and select it.", "QuoteAdvantage Editor");
				return;
			}

			// Double-clicking the list also routes here. SelectedProduct stays null unless OK
			// succeeds with a selection.
			objSelectedProduct = (Product) lvProducts.SelectedItems[0].Tag;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
