namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Licence provider of the web controls. This project holds no licence key and makes none,
	/// so the provider finds no licence for any component and refuses: with exceptions allowed
	/// (LicenseManager.Validate) it throws LicenseException, otherwise it returns null.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, SR.GetString("LE_NoLicense", Describe(type)));
			return null;
		}

		/// <summary>
		/// The component name and products from the type's UltraLicenseAttribute, or the type
		/// name when it carries none.
		/// </summary>
		private static string Describe(Type type)
		{
			if (type == null)
				return string.Empty;
			UltraLicenseAttributeBase a = Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttributeBase)) as UltraLicenseAttributeBase;
			if (a == null)
				return type.FullName;
			string s = a.ComponentName;
			UltraProductInfoBase[] products = a.LicensedWithProducts;
			if (products != null)
				foreach (UltraProductInfoBase p in products)
					s += " (" + p.ProductName + " " + p.MajorVersion + "." + p.MinorVersion + ")";
			return s;
		}
	}
}
