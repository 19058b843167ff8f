using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Asks what to add to a rule file: a category, a child product or a rule. ItemType is
	/// "Category", "ChildProduct" or "Rule".
	/// </summary>
	public class AddChildItemDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton btnCategory;
		private System.Windows.Forms.RadioButton btnChildProduct;
		private System.Windows.Forms.RadioButton btnRule;
		/// <summary>
		/// Stays empty until OK is clicked, so a cancelled dialog leaves ItemType empty.
		/// </summary>
		protected string strItemType = "";

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public AddChildItemDlg()
		{
			InitializeComponent();
		}

		public string ItemType
		{
			get
			{
				return strItemType;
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnCategory = new System.Windows.Forms.RadioButton();
			this.btnChildProduct = new System.Windows.Forms.RadioButton();
			this.btnRule = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(48, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(136, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnCategory);
			this.groupBox1.Controls.Add(this.btnChildProduct);
			this.groupBox1.Controls.Add(this.btnRule);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 108);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Add";
			// 
			// btnCategory
			// 
			this.btnCategory.Checked = true;
			this.btnCategory.Location = new System.Drawing.Point(16, 24);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(176, 20);
			this.btnCategory.TabIndex = 0;
			this.btnCategory.TabStop = true;
			this.btnCategory.Text = "Category";
			// 
			// btnChildProduct
			// 
			this.btnChildProduct.Location = new System.Drawing.Point(16, 50);
			this.btnChildProduct.Name = "btnChildProduct";
			this.btnChildProduct.Size = new System.Drawing.Size(176, 20);
			this.btnChildProduct.TabIndex = 1;
			this.btnChildProduct.Text = "Child Product";
			// 
			// btnRule
			// 
			this.btnRule.Location = new System.Drawing.Point(16, 76);
			this.btnRule.Name = "btnRule";
			this.btnRule.Size = new System.Drawing.Size(176, 20);
			this.btnRule.TabIndex = 2;
			this.btnRule.Text = "Rule";
			// 
			// AddChildItemDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(226, 162);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddChildItemDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Item";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The three radio buttons share one group box, so one is checked; any state other than
			// the first two maps to Rule.
			if ( btnCategory.Checked == true )
				strItemType = "Category";
			else if ( btnChildProduct.Checked == true )
				strItemType = "ChildProduct";
			else
				strItemType = "Rule";

			// btnOK has no DialogResult of its own, so the handler sets OK here before closing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
