using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Edits a category of the category list in place: its name and categoryId. The products the
	/// category holds are listed from the CRM catalog with their rule file names.
	/// </summary>
	public class CategoryModifyDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Engine and CategoryNode must both be set before the dialog is shown, because Load uses
		/// both without a null check.
		/// </summary>
		private AuthoringEngine eng = null;
		protected XmlNode objCategoryNode = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCategoryId;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListView lvItems;
		private System.Windows.Forms.ColumnHeader colProductId;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colRuleFileName;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public CategoryModifyDlg()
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

		public XmlNode CategoryNode
		{
			get
			{
				return objCategoryNode;
			}
			set
			{
				objCategoryNode = value;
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCategoryId = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lvItems = new System.Windows.Forms.ListView();
			this.colProductId = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colRuleFileName = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 240);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Category Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(264, 21);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Category ID:";
			// 
			// txtCategoryId
			// 
			this.txtCategoryId.Location = new System.Drawing.Point(112, 40);
			this.txtCategoryId.Name = "txtCategoryId";
			this.txtCategoryId.Size = new System.Drawing.Size(264, 21);
			this.txtCategoryId.TabIndex = 3;
			this.txtCategoryId.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Products in this Category:";
			// 
			// lvItems
			// 
			this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colProductId,
																					  this.colName,
																					  this.colRuleFileName});
			this.lvItems.FullRowSelect = true;
			this.lvItems.Location = new System.Drawing.Point(8, 92);
			this.lvItems.MultiSelect = false;
			this.lvItems.Name = "lvItems";
			this.lvItems.Size = new System.Drawing.Size(368, 136);
			this.lvItems.TabIndex = 5;
			this.lvItems.View = System.Windows.Forms.View.Details;
			// 
			// colProductId
			// 
			this.colProductId.Text = "Product ID";
			this.colProductId.Width = 90;
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 160;
			// 
			// colRuleFileName
			// 
			this.colRuleFileName.Text = "Rule File";
			this.colRuleFileName.Width = 110;
			// 
			// CategoryModifyDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 274);
			this.Controls.Add(this.lvItems);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtCategoryId);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CategoryModifyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Category";
			this.Load += new System.EventHandler(this.CategoryModifyDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void CategoryModifyDlg_Load(object sender, System.EventArgs e)
		{
			// The category must already have a name attribute; GetAttribute on the next line
			// instead returns an empty string when categoryId is missing.
			txtName.Text = objCategoryNode.Attributes["name"].Value;
			string strCategoryId = ((XmlElement) objCategoryNode).GetAttribute("categoryId");
			txtCategoryId.Text = strCategoryId;

			// The products come from the catalog; numbers it doesn't know are left out.
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// If loading fails, the message is shown and the list keeps whatever rows were
				// added before the failure. The dialog stays open.
				ArrayList arrayItems = eng.LoadCategoryItems(strCategoryId, objCategoryNode);
				foreach (Product product in arrayItems)
				{
					ListViewItem item = new ListViewItem(product.ProductNumber);
					item.SubItems.Add(product.Name);
					item.SubItems.Add(eng.GetRuleFileName(strCategoryId, product.ProductNumber, objCategoryNode));
					lvItems.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "QuoteAdvantage Editor");
			}
			// The cursor is restored after the catch, so it comes back whether or not loading
			// threw.
			Cursor.Current = cursorOld;
		}

		/// <summary>
		/// The categoryId is the category's key in the list, so no other category may use it.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strName = txtName.Text.Trim();
			string strCategoryId = txtCategoryId.Text.Trim();
			if ( strName == "" || strCategoryId == "" )
			{
				MessageBox.Show(this, "Please enter a category name and a category ID.", "QuoteAdvantage Editor");
				return;
			}

			// "//Category" matches Category elements at any depth in the owner document. The
			// edited node is skipped by reference, so keeping its own categoryId is allowed. The
			// comparison is exact and case-sensitive, on the trimmed text.
			foreach (XmlNode node in objCategoryNode.OwnerDocument.SelectNodes("//Category"))
			{
				if ( node != objCategoryNode && node.Attributes["categoryId"] != null && node.Attributes["categoryId"].Value == strCategoryId )
				{
					MessageBox.Show(this, "The category ID " + strCategoryId + " is already used by another category.", "QuoteAdvantage Editor");
					return;
				}
			}

			// Nothing is written until both checks pass, so a rejected edit leaves the node
			// unchanged.
			objCategoryNode.Attributes["name"].Value = strName;
			((XmlElement) objCategoryNode).SetAttribute("categoryId", strCategoryId);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
