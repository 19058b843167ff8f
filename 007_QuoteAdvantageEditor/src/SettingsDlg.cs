using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Edits the editor's settings: the Microsoft CRM server address, the user name and password
	/// to connect with (blank for the current logon), and the folder of the category list. OK
	/// saves the server address and the folder to QuoteAdvantageEditorSettings.xml; the user name
	/// and password are used for this session only. The caller then connects again.
	/// </summary>
	public class SettingsDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		protected Settings objSettings = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtWebServerUrl;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtFolderName;
		private System.Windows.Forms.Button btnBrowse;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public SettingsDlg()
		{
			InitializeComponent();
		}

		public Settings SettingsData
		{
			get
			{
				return objSettings;
			}
			set
			{
				objSettings = value;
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
			this.txtWebServerUrl = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFolderName = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Microsoft CRM Server:";
			// 
			// txtWebServerUrl
			// 
			this.txtWebServerUrl.Location = new System.Drawing.Point(136, 12);
			this.txtWebServerUrl.Name = "txtWebServerUrl";
			this.txtWebServerUrl.Size = new System.Drawing.Size(240, 21);
			this.txtWebServerUrl.TabIndex = 1;
			this.txtWebServerUrl.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "User Name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(136, 40);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(240, 21);
			this.txtUserName.TabIndex = 3;
			this.txtUserName.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(136, 68);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(240, 21);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "CategoryList.xml Folder:";
			// 
			// txtFolderName
			// 
			this.txtFolderName.Location = new System.Drawing.Point(8, 124);
			this.txtFolderName.Name = "txtFolderName";
			this.txtFolderName.Size = new System.Drawing.Size(280, 21);
			this.txtFolderName.TabIndex = 7;
			this.txtFolderName.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(296, 123);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 23);
			this.btnBrowse.TabIndex = 8;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// SettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 202);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFolderName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtWebServerUrl);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.SettingsDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SettingsDlg_Load(object sender, System.EventArgs e)
		{
			// SettingsData must be set before the dialog is shown, or these reads throw.
			txtWebServerUrl.Text = objSettings.strWebServerUrl;
			txtUserName.Text = objSettings.strCrmUserName;
			txtPassword.Text = objSettings.strCrmPassword;
			txtFolderName.Text = objSettings.strMRU_CategoryList;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			DirBrowser dirBrowser = new DirBrowser();
			dirBrowser.Description = "Please select the folder of the CategoryList.xml file:";
			if ( dirBrowser.ShowDialog() == DialogResult.OK )
			{
				txtFolderName.Text = dirBrowser.ReturnPath;
			}
		}

		/// <summary>
		/// The server address is written without a trailing slash, since the service address is
		/// built by appending "/MSCRMServices/2006/CrmService.asmx" to it.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// TrimEnd removes every trailing slash, so an address ending in "//" loses both. An
			// address made only of slashes becomes "" and is refused below.
			string strServer = txtWebServerUrl.Text.Trim().TrimEnd('/');
			if ( strServer == "" )
			{
				MessageBox.Show(this, "Please enter the address of the Microsoft CRM server, for example http://crmserver.", "QuoteAdvantage Editor");
				return;
			}

			objSettings.strWebServerUrl = strServer;
			// The user name is trimmed, but the password is kept as typed, since spaces may belong
			// to it.
			objSettings.strCrmUserName = txtUserName.Text.Trim();
			objSettings.strCrmPassword = txtPassword.Text;
			// Unlike QuickStartDlg, the folder is not checked for existence here.
			objSettings.strMRU_CategoryList = txtFolderName.Text.Trim();
			objSettings.SaveSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
