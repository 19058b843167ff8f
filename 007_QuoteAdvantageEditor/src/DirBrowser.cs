using System;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Summary description for DirBrowser.
	/// </summary>
	public class DirBrowser : System.Windows.Forms.Design.FolderNameEditor
	{
		// define property variables
		private string _description = "Choose Directory";
		public string Description
		{
			get{ return _description; }
			set{ _description = value; }
		}

		private string _returnPath = string.Empty;

		// Property - Returns the chosen directory
		public string ReturnPath
		{
			get { return _returnPath; }
		}

		public DirBrowser()
		{
		}

		/// <summary>
		/// ReturnPath is reset to empty on any result other than OK, so a path from an earlier call
		/// never remains.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog()
		{
			// define folderBrowser object, a new one for each call, disposed once its result is read.
			// Mono leaves FolderNameEditor.FolderBrowser unwritten; the WinForms folder dialog does its job.
			System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
			fb.Description = _description;
			// Browsing always starts at My Computer, whatever was chosen before.
			fb.RootFolder = Environment.SpecialFolder.MyComputer;

			System.Windows.Forms.DialogResult showDialogResult = fb.ShowDialog();
			if (showDialogResult == System.Windows.Forms.DialogResult.OK)
			{
				_returnPath = fb.SelectedPath;
			}

			else
			{
				_returnPath = String.Empty;
			}
			fb.Dispose();

			return showDialogResult;
		}
	}
}
