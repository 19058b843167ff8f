/*
 * Windows Forms dialog that edits one rule element of an XML document. The caller sets
 * InputRuleNode, and Engine if item lookups are needed, before showing it; on Load the node's
 * element name picks the rule type, its inner text fills that type's ID box, and a directly
 * following XML comment fills the comment box. On OK, a new element for the checked type is built
 * into OutputRuleNode. The comment text is written into the input node's document at once, in a
 * comment sibling. For Linked Item, the unit-of-measure list is rebuilt through the engine
 * whenever the item ID changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Web.UI.WebControls; // needed for ListItem

namespace QuoteAdvantageEditor
{
	public class RuleDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton btnNotCompatibleWith;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton btnRequiresItem;
		private System.Windows.Forms.RadioButton btnRequiresCategory;
		private System.Windows.Forms.TextBox txtNotCompatibleWithItemId;
		private System.Windows.Forms.TextBox txtRequiresItemId;
		private System.Windows.Forms.TextBox txtRequiresCategoryId;
		private System.Windows.Forms.Label lblNotCompatibleWithItemId;
		private System.Windows.Forms.Label lblRequiresItemId;
		private System.Windows.Forms.Label lblRequiresCategoryId;
		private System.Windows.Forms.TextBox txtComments;
		private System.Windows.Forms.Button btnSearch1;
		private System.Windows.Forms.Button btnSearch2;
		/// <summary>
		/// Used by RefreshLinkItemUom for product and unit lookups, and passed on to each product
		/// search dialog.
		/// </summary>
		private AuthoringEngine eng = null;
		private System.Windows.Forms.TextBox txtLinkedItemId;
		private System.Windows.Forms.RadioButton btnLinkedItem;
		private System.Windows.Forms.Button btnSearch3;
		private System.Windows.Forms.ComboBox ddlLinkedUnitOfMeasure;
		private System.Windows.Forms.Label lblLinkedItemId;
		private System.Windows.Forms.Label lblLinkedUom;

		public AuthoringEngine Engine
		{
			set {eng = value;}
			get {return eng;}
		}

		/// <summary>
		/// Must be set before the dialog loads; both Load and OK dereference it, and OK also needs
		/// its OwnerDocument and ParentNode.
		/// </summary>
		protected XmlNode objInputRuleNode = null;
		public XmlNode InputRuleNode
		{
			set {objInputRuleNode = value;}
			get {return objInputRuleNode;}
		}



		/// <summary>
		/// Stays as set (null by default) until OK, and stays so on OK if no rule type is checked;
		/// the element built here is not attached to the document.
		/// </summary>
		protected XmlNode objOutputRuleNode = null;
		public XmlNode OutputRuleNode
		{
			set {objOutputRuleNode = value;}
			get {return objOutputRuleNode;}
		}

		private System.ComponentModel.Container components = null;

		public RuleDlg()
		{
			InitializeComponent();
		}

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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNotCompatibleWith = new System.Windows.Forms.RadioButton();
			this.btnRequiresItem = new System.Windows.Forms.RadioButton();
			this.btnRequiresCategory = new System.Windows.Forms.RadioButton();
			this.lblNotCompatibleWithItemId = new System.Windows.Forms.Label();
			this.txtNotCompatibleWithItemId = new System.Windows.Forms.TextBox();
			this.lblRequiresItemId = new System.Windows.Forms.Label();
			this.lblRequiresCategoryId = new System.Windows.Forms.Label();
			this.txtRequiresItemId = new System.Windows.Forms.TextBox();
			this.txtRequiresCategoryId = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtComments = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ddlLinkedUnitOfMeasure = new System.Windows.Forms.ComboBox();
			this.lblLinkedUom = new System.Windows.Forms.Label();
			this.btnSearch3 = new System.Windows.Forms.Button();
			this.lblLinkedItemId = new System.Windows.Forms.Label();
			this.txtLinkedItemId = new System.Windows.Forms.TextBox();
			this.btnLinkedItem = new System.Windows.Forms.RadioButton();
			this.btnSearch2 = new System.Windows.Forms.Button();
			this.btnSearch1 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(252, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(332, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnNotCompatibleWith
			// 
			this.btnNotCompatibleWith.Location = new System.Drawing.Point(20, 24);
			this.btnNotCompatibleWith.Name = "btnNotCompatibleWith";
			this.btnNotCompatibleWith.Size = new System.Drawing.Size(128, 16);
			this.btnNotCompatibleWith.TabIndex = 1;
			this.btnNotCompatibleWith.Text = "Not Compatible With";
			this.btnNotCompatibleWith.CheckedChanged += new System.EventHandler(this.btnNotCompatibleWith_CheckedChanged);
			// 
			// btnRequiresItem
			// 
			this.btnRequiresItem.Location = new System.Drawing.Point(20, 60);
			this.btnRequiresItem.Name = "btnRequiresItem";
			this.btnRequiresItem.Size = new System.Drawing.Size(96, 16);
			this.btnRequiresItem.TabIndex = 4;
			this.btnRequiresItem.Text = "Requires Item";
			this.btnRequiresItem.CheckedChanged += new System.EventHandler(this.btnRequiresItem_CheckedChanged);
			// 
			// btnRequiresCategory
			// 
			this.btnRequiresCategory.Location = new System.Drawing.Point(20, 96);
			this.btnRequiresCategory.Name = "btnRequiresCategory";
			this.btnRequiresCategory.Size = new System.Drawing.Size(120, 16);
			this.btnRequiresCategory.TabIndex = 7;
			this.btnRequiresCategory.Text = "Requires Category";
			this.btnRequiresCategory.CheckedChanged += new System.EventHandler(this.btnRequiresCategory_CheckedChanged);
			// 
			// lblNotCompatibleWithItemId
			// 
			this.lblNotCompatibleWithItemId.Location = new System.Drawing.Point(160, 24);
			this.lblNotCompatibleWithItemId.Name = "lblNotCompatibleWithItemId";
			this.lblNotCompatibleWithItemId.Size = new System.Drawing.Size(48, 16);
			this.lblNotCompatibleWithItemId.TabIndex = 2;
			this.lblNotCompatibleWithItemId.Text = "Item ID:";
			this.lblNotCompatibleWithItemId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNotCompatibleWithItemId
			// 
			this.txtNotCompatibleWithItemId.Location = new System.Drawing.Point(212, 20);
			this.txtNotCompatibleWithItemId.Name = "txtNotCompatibleWithItemId";
			this.txtNotCompatibleWithItemId.Size = new System.Drawing.Size(148, 21);
			this.txtNotCompatibleWithItemId.TabIndex = 3;
			this.txtNotCompatibleWithItemId.Text = "";
			// 
			// lblRequiresItemId
			// 
			this.lblRequiresItemId.Location = new System.Drawing.Point(160, 60);
			this.lblRequiresItemId.Name = "lblRequiresItemId";
			this.lblRequiresItemId.Size = new System.Drawing.Size(48, 16);
			this.lblRequiresItemId.TabIndex = 5;
			this.lblRequiresItemId.Text = "Item ID:";
			this.lblRequiresItemId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRequiresCategoryId
			// 
			this.lblRequiresCategoryId.Location = new System.Drawing.Point(136, 96);
			this.lblRequiresCategoryId.Name = "lblRequiresCategoryId";
			this.lblRequiresCategoryId.Size = new System.Drawing.Size(72, 16);
			this.lblRequiresCategoryId.TabIndex = 8;
			this.lblRequiresCategoryId.Text = "Category ID:";
			this.lblRequiresCategoryId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRequiresItemId
			// 
			this.txtRequiresItemId.Location = new System.Drawing.Point(212, 56);
			this.txtRequiresItemId.Name = "txtRequiresItemId";
			this.txtRequiresItemId.Size = new System.Drawing.Size(148, 21);
			this.txtRequiresItemId.TabIndex = 6;
			this.txtRequiresItemId.Text = "";
			// 
			// txtRequiresCategoryId
			// 
			this.txtRequiresCategoryId.Location = new System.Drawing.Point(212, 92);
			this.txtRequiresCategoryId.Name = "txtRequiresCategoryId";
			this.txtRequiresCategoryId.Size = new System.Drawing.Size(148, 21);
			this.txtRequiresCategoryId.TabIndex = 9;
			this.txtRequiresCategoryId.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "Comments:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtComments
			// 
			this.txtComments.Location = new System.Drawing.Point(80, 220);
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(324, 21);
			this.txtComments.TabIndex = 17;
			this.txtComments.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ddlLinkedUnitOfMeasure);
			this.groupBox1.Controls.Add(this.lblLinkedUom);
			this.groupBox1.Controls.Add(this.btnSearch3);
			this.groupBox1.Controls.Add(this.lblLinkedItemId);
			this.groupBox1.Controls.Add(this.txtLinkedItemId);
			this.groupBox1.Controls.Add(this.btnLinkedItem);
			this.groupBox1.Controls.Add(this.btnSearch2);
			this.groupBox1.Controls.Add(this.btnSearch1);
			this.groupBox1.Controls.Add(this.btnNotCompatibleWith);
			this.groupBox1.Controls.Add(this.btnRequiresItem);
			this.groupBox1.Controls.Add(this.btnRequiresCategory);
			this.groupBox1.Controls.Add(this.lblNotCompatibleWithItemId);
			this.groupBox1.Controls.Add(this.lblRequiresItemId);
			this.groupBox1.Controls.Add(this.txtNotCompatibleWithItemId);
			this.groupBox1.Controls.Add(this.txtRequiresItemId);
			this.groupBox1.Controls.Add(this.lblRequiresCategoryId);
			this.groupBox1.Controls.Add(this.txtRequiresCategoryId);
			this.groupBox1.Location = new System.Drawing.Point(8, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 192);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Rule Type";
			// 
			// ddlLinkedUnitOfMeasure
			// 
			this.ddlLinkedUnitOfMeasure.DisplayMember = "Text";
			this.ddlLinkedUnitOfMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlLinkedUnitOfMeasure.Location = new System.Drawing.Point(232, 156);
			this.ddlLinkedUnitOfMeasure.Name = "ddlLinkedUnitOfMeasure";
			this.ddlLinkedUnitOfMeasure.Size = new System.Drawing.Size(156, 21);
			this.ddlLinkedUnitOfMeasure.TabIndex = 15;
			this.ddlLinkedUnitOfMeasure.ValueMember = "Value";
			// 
			// lblLinkedUom
			// 
			this.lblLinkedUom.Location = new System.Drawing.Point(140, 160);
			this.lblLinkedUom.Name = "lblLinkedUom";
			this.lblLinkedUom.Size = new System.Drawing.Size(92, 16);
			this.lblLinkedUom.TabIndex = 14;
			this.lblLinkedUom.Text = "Unit of Measure:";
			this.lblLinkedUom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSearch3
			// 
			this.btnSearch3.Location = new System.Drawing.Point(364, 128);
			this.btnSearch3.Name = "btnSearch3";
			this.btnSearch3.Size = new System.Drawing.Size(24, 24);
			this.btnSearch3.TabIndex = 13;
			this.btnSearch3.Text = "...";
			this.btnSearch3.Click += new System.EventHandler(this.btnSearch3_Click);
			// 
			// lblLinkedItemId
			// 
			this.lblLinkedItemId.Location = new System.Drawing.Point(136, 132);
			this.lblLinkedItemId.Name = "lblLinkedItemId";
			this.lblLinkedItemId.Size = new System.Drawing.Size(72, 16);
			this.lblLinkedItemId.TabIndex = 11;
			this.lblLinkedItemId.Text = "Item ID:";
			this.lblLinkedItemId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLinkedItemId
			// 
			this.txtLinkedItemId.Location = new System.Drawing.Point(212, 128);
			this.txtLinkedItemId.Name = "txtLinkedItemId";
			this.txtLinkedItemId.Size = new System.Drawing.Size(148, 21);
			this.txtLinkedItemId.TabIndex = 12;
			this.txtLinkedItemId.Text = "";
			this.txtLinkedItemId.TextChanged += new System.EventHandler(this.txtLinkedItemId_TextChanged);
			// 
			// btnLinkedItem
			// 
			this.btnLinkedItem.Location = new System.Drawing.Point(20, 132);
			this.btnLinkedItem.Name = "btnLinkedItem";
			this.btnLinkedItem.Size = new System.Drawing.Size(92, 16);
			this.btnLinkedItem.TabIndex = 10;
			this.btnLinkedItem.Text = "Linked Item";
			this.btnLinkedItem.CheckedChanged += new System.EventHandler(this.btnLinkedItem_CheckedChanged);
			// 
			// btnSearch2
			// 
			this.btnSearch2.Location = new System.Drawing.Point(364, 56);
			this.btnSearch2.Name = "btnSearch2";
			this.btnSearch2.Size = new System.Drawing.Size(24, 24);
			this.btnSearch2.TabIndex = 11;
			this.btnSearch2.Text = "...";
			this.btnSearch2.Click += new System.EventHandler(this.btnSearch2_Click);
			// 
			// btnSearch1
			// 
			this.btnSearch1.Location = new System.Drawing.Point(364, 20);
			this.btnSearch1.Name = "btnSearch1";
			this.btnSearch1.Size = new System.Drawing.Size(24, 24);
			this.btnSearch1.TabIndex = 10;
			this.btnSearch1.Text = "...";
			this.btnSearch1.Click += new System.EventHandler(this.btnSearch1_Click);
			// 
			// RuleDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(418, 292);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtComments);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RuleDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rule";
			this.Load += new System.EventHandler(this.RuleDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The explicit RefreshView covers an input name that checks no radio button; then no
		/// CheckedChanged fires and every field is hidden.
		/// </summary>
		private void RuleDlg_Load(object sender, System.EventArgs e)
		{
			SetControlValues();
			RefreshView();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			GetControlValues();
			// Setting DialogResult makes ShowDialog return OK; Cancel returns Cancel through the
			// button's own DialogResult.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnNotCompatibleWith_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshView();
		}

		private void btnRequiresItem_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshView();		
		}

		private void btnRequiresCategory_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshView();		
		}

		/// <summary>
		/// Hides every type-specific control, then shows only the group for the first checked
		/// button; with none checked, all stay hidden.
		/// </summary>
		private void RefreshView()
		{
			this.txtNotCompatibleWithItemId.Visible = false;
			this.btnSearch1.Visible = false;
			this.txtRequiresItemId.Visible = false;
			this.txtRequiresCategoryId.Visible = false;
			this.lblNotCompatibleWithItemId.Visible = false;
			this.lblRequiresItemId.Visible = false;
			this.lblRequiresCategoryId.Visible = false;
			this.btnSearch2.Visible = false;

			this.lblLinkedItemId.Visible = false;
			this.txtLinkedItemId.Visible = false;
			this.btnSearch3.Visible = false;
			this.lblLinkedUom.Visible = false;
			this.ddlLinkedUnitOfMeasure.Visible = false;

			if (btnNotCompatibleWith.Checked)
			{				
				this.txtNotCompatibleWithItemId.Visible = true;
				this.btnSearch1.Visible = true;
				this.lblNotCompatibleWithItemId.Visible = true;
			}
			else if (btnRequiresItem.Checked)
			{
				this.txtRequiresItemId.Visible = true;
				this.lblRequiresItemId.Visible = true;
				this.btnSearch2.Visible = true;
			}
			else if (btnRequiresCategory.Checked)
			{
				this.txtRequiresCategoryId.Visible = true;
				this.lblRequiresCategoryId.Visible = true;
			} 
			else if (btnLinkedItem.Checked)
			{
				this.lblLinkedItemId.Visible = true;
				this.txtLinkedItemId.Visible = true;
				this.btnSearch3.Visible = true;
				this.lblLinkedUom.Visible = true;
				this.ddlLinkedUnitOfMeasure.Visible = true;
			}
		}

		private void SetControlValues()
		{
			// Element names other than these four check no button and leave every field empty.
			switch (objInputRuleNode.Name)
			{
				case "RequiresCategory":
					btnRequiresCategory.Checked = true;
					txtRequiresCategoryId.Text = objInputRuleNode.InnerText;
					break;
				case "RequiresItem":
					btnRequiresItem.Checked = true;
					txtRequiresItemId.Text = objInputRuleNode.InnerText;
					break;
				case "NotCompatibleWith":
					btnNotCompatibleWith.Checked = true;
					txtNotCompatibleWithItemId.Text = objInputRuleNode.InnerText;
					break;
				case "LinkedItem":
					btnLinkedItem.Checked = true;
					txtLinkedItemId.Text = objInputRuleNode.InnerText;
					// Setting the text above can already raise TextChanged, which calls this too;
					// the list is simply rebuilt again.
					RefreshLinkItemUom ();					
					break;
			}

			// Only a comment that is the very next sibling counts as this rule's comment.
			if (objInputRuleNode.NextSibling != null 
				&& objInputRuleNode.NextSibling.NodeType == XmlNodeType.Comment)
			{
				txtComments.Text = objInputRuleNode.NextSibling.InnerText;
			}

		}

		/// <summary>
		/// Builds a fresh element from the input node's owner document instead of editing the input
		/// node; the type is taken from the checked button.
		/// </summary>
		private void GetControlValues()
		{
			if (btnNotCompatibleWith.Checked)
			{
				objOutputRuleNode = objInputRuleNode.OwnerDocument.CreateElement("", "NotCompatibleWith", "");
				objOutputRuleNode.InnerText = this.txtNotCompatibleWithItemId.Text;
			} 
			else if (btnRequiresItem.Checked)
			{
				objOutputRuleNode = objInputRuleNode.OwnerDocument.CreateElement("", "RequiresItem", "");
				objOutputRuleNode.InnerText = this.txtRequiresItemId.Text;
			}
			else if (btnRequiresCategory.Checked)
			{
				objOutputRuleNode = objInputRuleNode.OwnerDocument.CreateElement("", "RequiresCategory", "");
				objOutputRuleNode.InnerText = this.txtRequiresCategoryId.Text;
			}
			else if (btnLinkedItem.Checked)
			{
				objOutputRuleNode = objInputRuleNode.OwnerDocument.CreateElement("", "LinkedItem", "");
				objOutputRuleNode.InnerText = this.txtLinkedItemId.Text;
				// LinkedItem output always carries a uom attribute; it is empty when nothing is
				// selected or when "[Default]" is chosen, since that entry's value is empty.
				XmlAttribute xmlattr = objInputRuleNode.OwnerDocument.CreateAttribute("","uom","");
				xmlattr.Value = "";
				objOutputRuleNode.Attributes.Append (xmlattr);
				string strUOM = "";
				if (this.ddlLinkedUnitOfMeasure.SelectedIndex != -1)
				{
					// The cast holds because RefreshLinkItemUom adds only ListItem entries to this
					// combo.
					ListItem li = (ListItem)ddlLinkedUnitOfMeasure.SelectedItem;										 
					strUOM = li.Value;
				}
				objOutputRuleNode.Attributes["uom"].Value = strUOM;
			}

			// See if comments exist, if not create them
			XmlComment objCommentNode = null;
			// Reuses the comment right after the input node, or inserts a new one there, so the
			// source document changes even though the rule element itself is only returned.
			if (objInputRuleNode.NextSibling != null && 
				objInputRuleNode.NextSibling.NodeType == XmlNodeType.Comment)
			{
				objCommentNode = (XmlComment) objInputRuleNode.NextSibling;
			}

			// Make sure comment is there so we can set it
			if (objCommentNode == null)
			{
				objCommentNode = objInputRuleNode.OwnerDocument.CreateComment("");
				objInputRuleNode.ParentNode.InsertAfter(objCommentNode, objInputRuleNode);
			}

			// Set values
			objCommentNode.Value = this.txtComments.Text;


		}

		/// <summary>
		/// Rebuilds the unit list for the product number in the text box. The preselected unit
		/// comes from the input node's uom attribute, not the current combo choice. If no product
		/// is found, the list is left empty, so OK writes an empty uom.
		/// </summary>
		private void RefreshLinkItemUom ()
		{
			// get the selected uom (it would be the default if we reset to default)
			string selectedUOM = "";
			if (objInputRuleNode.Attributes["uom"] != null)
			{
				selectedUOM = objInputRuleNode.Attributes["uom"].Value;
			}

			Product product = eng.LoadProductFromProductNumber (txtLinkedItemId.Text);

			ddlLinkedUnitOfMeasure.Items.Clear ();

			if (product != null)
			{
				ArrayList uoms = eng.LoadUnitOfMeasureList (product);

				ddlLinkedUnitOfMeasure.Items.Clear ();	
				// "[Default]" with an empty value comes first and stays selected unless a unit's
				// id matches the saved value.
				ddlLinkedUnitOfMeasure.Items.Add (new ListItem("[Default]", ""));
				ddlLinkedUnitOfMeasure.SelectedIndex = 0;

				string value;
				foreach (QuoteAdvantage.CrmSdk.uom uom in uoms)
				{	
					// Matched to the saved attribute by exact string equality; for example, a
					// saved value equal to the second unit's id string selects index 2, because
					// "[Default]" sits at 0.
					value = uom.uomid.Value.ToString();
					ddlLinkedUnitOfMeasure.Items.Add (new ListItem(uom.name, value));	
					if (value == selectedUOM)
					{
						ddlLinkedUnitOfMeasure.SelectedIndex = ddlLinkedUnitOfMeasure.Items.Count - 1;
					}
				}
			}
		}

		/// <summary>
		/// The ID box changes only if the search dialog returns OK; the dialog is disposed either
		/// way.
		/// </summary>
		private void btnSearch1_Click(object sender, System.EventArgs e)
		{
			LoadCrmProductDlg dlg = new LoadCrmProductDlg();
			dlg.Engine = this.Engine;
			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				txtNotCompatibleWithItemId.Text = dlg.SelectedProduct.ProductNumber;
			}
			dlg.Dispose();
		}

		private void btnSearch2_Click(object sender, System.EventArgs e)
		{
			LoadCrmProductDlg dlg = new LoadCrmProductDlg();
			dlg.Engine = this.Engine;
			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				txtRequiresItemId.Text = dlg.SelectedProduct.ProductNumber;
			}
			dlg.Dispose();
		}

		private void btnLinkedItem_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshView ();
		}

		private void btnSearch3_Click(object sender, System.EventArgs e)
		{
			LoadCrmProductDlg dlg = new LoadCrmProductDlg();
			dlg.Engine = this.Engine;
			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				txtLinkedItemId.Text = dlg.SelectedProduct.ProductNumber;
				// Changing the text normally raises TextChanged, so this rebuild may repeat one
				// that has already run.
				RefreshLinkItemUom ();
			}		
			dlg.Dispose();
		}

		private void txtLinkedItemId_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every edit, so each keystroke triggers a product lookup and a rebuilt list
			// through the engine.
			RefreshLinkItemUom ();
		}

	}
}
