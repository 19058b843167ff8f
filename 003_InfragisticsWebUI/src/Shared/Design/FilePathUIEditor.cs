namespace Infragistics.WebUI.Design
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;

	/// <summary>
	/// Design-time editor of an image or file path: picks a file and gives its path; a cancelled
	/// dialog keeps the old value.
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.FileName = value as string ?? string.Empty;
				if (dlg.ShowDialog() == DialogResult.OK)
					return dlg.FileName;
			}
			return value;
		}
	}
}
