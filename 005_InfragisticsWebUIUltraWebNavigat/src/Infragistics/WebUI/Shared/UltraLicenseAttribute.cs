namespace Infragistics.WebUI.Shared {
    using System;
    using Infragistics.WebUI.Shared;

    /// <summary>
    /// Applied to the licensed classes (and assemblies). It links the licensed component name to the product records
    /// listed below.
    /// </summary>
    [System.AttributeUsageAttribute(AttributeTargets.Assembly | AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase {
        private static UltraProductInfoBase[] products;

        internal UltraLicenseAttribute(string componentName) : base(componentName) {}

		public override UltraProductInfoBase[] LicensedWithProducts {
			get {return products;}
		}

		//Initialize the products array in the static constructor
		static UltraLicenseAttribute() {
			products = new UltraProductInfoBase[] {
				new UltraProductInfo("NetAdvantage 2006 Vol. 1", "Infragistics.NET.Advantage", "8415", new System.Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, ProductType.NetAdvantage, 6, 1)};	
		}
    }
}
