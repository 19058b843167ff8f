namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Design-time drop-down of the class names a property may take: the CssClass of each style
	/// in the tree's or menu's Styles collection.
	/// </summary>
	public class ClassUIEditor : UITypeEditorListBase
	{
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			Styles styles = null;
			if (context.Instance is UltraWebTree)
				styles = ((UltraWebTree)context.Instance).Styles;
			else if (context.Instance is UltraWebMenu)
				styles = ((UltraWebMenu)context.Instance).Styles;
			ArrayList names = new ArrayList();
			if (styles != null)
				foreach (Style s in styles)
					if (s.CssClass != null && s.CssClass.Length > 0)
						names.Add(s.CssClass);
			currentEntry = value;
			return names.ToArray();
		}

		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			return selectedEntry as string;
		}
	}
}
