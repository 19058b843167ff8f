using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Web.UI.WebControls;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Edits a rule file's Category element in place: name, categoryId, type (SingleSelect or
	/// MultiSelect) and defaultSelection (the productId of one of its items, or empty).
	/// </summary>
	public class ChildCategoryDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The node must be an XmlElement; both Load and OK cast it.
		/// </summary>
		protected XmlNode objCategoryNode = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCategoryId;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ddlType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox ddlDefaultSelection;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public ChildCategoryDlg()
		{
			InitializeComponent();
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
			this.ddlType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ddlDefaultSelection = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 9;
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
			this.txtName.Size = new System.Drawing.Size(184, 21);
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
			this.txtCategoryId.Size = new System.Drawing.Size(184, 21);
			this.txtCategoryId.TabIndex = 3;
			this.txtCategoryId.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Selection Type:";
			// 
			// ddlType
			// 
			this.ddlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlType.Items.AddRange(new object[] {
														 "SingleSelect",
														 "MultiSelect"});
			this.ddlType.Location = new System.Drawing.Point(112, 68);
			this.ddlType.Name = "ddlType";
			this.ddlType.Size = new System.Drawing.Size(184, 21);
			this.ddlType.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Default Selection:";
			// 
			// ddlDefaultSelection
			// 
			this.ddlDefaultSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlDefaultSelection.Location = new System.Drawing.Point(112, 96);
			this.ddlDefaultSelection.Name = "ddlDefaultSelection";
			this.ddlDefaultSelection.Size = new System.Drawing.Size(184, 21);
			this.ddlDefaultSelection.TabIndex = 7;
			// 
			// ChildCategoryDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(306, 170);
			this.Controls.Add(this.ddlDefaultSelection);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ddlType);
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
			this.Name = "ChildCategoryDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Category";
			this.Load += new System.EventHandler(this.ChildCategoryDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ChildCategoryDlg_Load(object sender, System.EventArgs e)
		{
			XmlElement category = (XmlElement) objCategoryNode;
			txtName.Text = category.GetAttribute("name");
			txtCategoryId.Text = category.GetAttribute("categoryId");

			// An unknown or missing type shows as SingleSelect.
			ddlType.SelectedIndex = ( category.GetAttribute("type") == "MultiSelect" ) ? 1 : 0;

			// The default selection is one of this category's items, or none.
			string strDefault = category.GetAttribute("defaultSelection");
			ddlDefaultSelection.Items.Clear();
			// The combo shows ListItem.Text and writes ListItem.Value. The empty value stands for
			// no default.
			ddlDefaultSelection.Items.Add(new ListItem("[None]", ""));
			ddlDefaultSelection.SelectedIndex = 0;
			// Only direct Item children that carry a productId are offered.
			foreach (XmlNode node in objCategoryNode.ChildNodes)
			{
				if ( node.Name == "Item" && node.Attributes["productId"] != null )
				{
					string strProductId = node.Attributes["productId"].Value;
					ddlDefaultSelection.Items.Add(new ListItem(strProductId, strProductId));
					if ( strProductId == strDefault )
					{
						// If several items share the stored productId, the last one is selected. A
						// stored default that matches no item shows as [None], and OK then writes
						// an empty value.
						ddlDefaultSelection.SelectedIndex = ddlDefaultSelection.Items.Count - 1;
					}
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only emptiness is checked here. The categoryId is not compared with other
			// categories.
			if ( txtName.Text.Trim() == "" || txtCategoryId.Text.Trim() == "" )
			{
				MessageBox.Show(this, "Please enter a category name and a category ID.", "QuoteAdvantage Editor");
				return;
			}

			XmlElement category = (XmlElement) objCategoryNode;
			category.SetAttribute("name", txtName.Text.Trim());
			category.SetAttribute("categoryId", txtCategoryId.Text.Trim());
			// With DropDownList and an index always set in Load, the type is always written as
			// SingleSelect or MultiSelect, even if it was unknown before.
			category.SetAttribute("type", ddlType.Text);
			// SelectedItem is never null, because Load always selects at least [None].
			category.SetAttribute("defaultSelection", ((ListItem) ddlDefaultSelection.SelectedItem).Value);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
