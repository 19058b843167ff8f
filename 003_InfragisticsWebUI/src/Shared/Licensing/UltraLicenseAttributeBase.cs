namespace Infragistics.WebUI.Shared
{
	using System;

	/// <summary>
	/// Names the licensed component a class belongs to and the product records it is sold in.
	/// </summary>
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return componentName; }
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}
}
