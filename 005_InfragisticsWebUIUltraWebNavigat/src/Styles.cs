namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Web.UI;

	/// <summary>
	/// The named styles of a tree or menu. Each is written as a CSS rule under its CssClass,
	/// which is also the name levels and nodes refer to it by.
	/// </summary>
	[Serializable, PersistenceMode(PersistenceMode.InnerProperty)]
	public class Styles : CollectionBase
	{
		public Style this[int index]
		{
			get { return (Style)List[index]; }
		}

		public Style Add(Style style)
		{
			List.Add(style);
			return style;
		}

		/// <summary>
		/// The style whose CssClass is the name given, ignoring case; null when there is none.
		/// </summary>
		public Style Lookup(string name)
		{
			if (name == null)
				return null;
			foreach (Style s in List)
				if (string.Compare(s.CssClass, name, StringComparison.OrdinalIgnoreCase) == 0)
					return s;
			return null;
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Style))
				throw new ArgumentException("value");
		}
	}
}
