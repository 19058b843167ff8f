using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Shown at the start: open the CategoryList.xml of a folder, or create a new one there.
	/// FolderName is the folder; FileOpenResult is true to open, false to create. The folder is
	/// remembered in the settings.
	/// </summary>
	public class QuickStartDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		protected Settings objSettings = null;
		protected string strFolderName = "";
		protected bool bFileOpenResult = true;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton btnOpen;
		private System.Windows.Forms.RadioButton btnCreate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFolderName;
		private System.Windows.Forms.Button btnBrowse;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public QuickStartDlg()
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

		public string FolderName
		{
			get
			{
				return strFolderName;
			}
		}

		public bool FileOpenResult
		{
			get
			{
				return bFileOpenResult;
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
			this.btnOpen = new System.Windows.Forms.RadioButton();
			this.btnCreate = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFolderName = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnOpen);
			this.groupBox1.Controls.Add(this.btnCreate);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "What would you like to do?";
			// 
			// btnOpen
			// 
			this.btnOpen.Checked = true;
			this.btnOpen.Location = new System.Drawing.Point(16, 24);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(336, 20);
			this.btnOpen.TabIndex = 0;
			this.btnOpen.TabStop = true;
			this.btnOpen.Text = "Open the CategoryList.xml file in this folder";
			// 
			// btnCreate
			// 
			this.btnCreate.Location = new System.Drawing.Point(16, 48);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(336, 20);
			this.btnCreate.TabIndex = 1;
			this.btnCreate.Text = "Create a new CategoryList.xml file in this folder";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 100);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Folder:";
			// 
			// txtFolderName
			// 
			this.txtFolderName.Location = new System.Drawing.Point(8, 120);
			this.txtFolderName.Name = "txtFolderName";
			this.txtFolderName.Size = new System.Drawing.Size(280, 21);
			this.txtFolderName.TabIndex = 2;
			this.txtFolderName.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(296, 119);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 23);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// QuickStartDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 194);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFolderName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickStartDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "QuoteAdvantage Editor - Quick Start";
			this.Load += new System.EventHandler(this.QuickStartDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts in the most recent folder, opening its list when there is one.
		/// </summary>
		private void QuickStartDlg_Load(object sender, System.EventArgs e)
		{
			// SettingsData must be set before the dialog is shown. On a first run the stored
			// folder may be empty.
			txtFolderName.Text = objSettings.strMRU_CategoryList;
			// Open is preselected only when the file is already there; otherwise the dialog starts
			// on Create.
			btnOpen.Checked = File.Exists(txtFolderName.Text + "\\CategoryList.xml");
			btnCreate.Checked = !btnOpen.Checked;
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
		/// Opening needs a CategoryList.xml in the folder; creating needs an existing folder
		/// without one, so no list is overwritten.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Trimmed here, so the checks, FolderName and the saved setting all use the trimmed
			// folder.
			string strFolder = txtFolderName.Text.Trim();
			string strFile = strFolder + "\\CategoryList.xml";

			if ( btnOpen.Checked == true && File.Exists(strFile) == false )
			{
				MessageBox.Show(this, "No CategoryList.xml file was found in that folder.", "QuoteAdvantage Editor");
				return;
			}
			// Requiring that the file is absent keeps Create from overwriting an existing list.
			if ( btnCreate.Checked == true )
			{
				if ( strFolder == "" || Directory.Exists(strFolder) == false )
				{
					MessageBox.Show(this, "Please select an existing folder.", "QuoteAdvantage Editor");
					return;
				}
				if ( File.Exists(strFile) == true )
				{
					MessageBox.Show(this, "A CategoryList.xml file already exists in that folder. Please select a different location.", "QuoteAdvantage Editor");
					return;
				}
			}

			// These are set only after the checks pass. After Cancel, FolderName stays "" and
			// FileOpenResult stays true.
			strFolderName = strFolder;
			bFileOpenResult = btnOpen.Checked;

			// The folder is remembered for the next start whether opening or creating.
			objSettings.strMRU_CategoryList = strFolder;
			objSettings.SaveSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
