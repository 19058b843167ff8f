namespace Infragistics.WebUI.Shared
{
	using System;

	/// <summary>
	/// A product record: its name, key name, code, id, whether it is a suite, its family and
	/// version.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string productName;
		private string keyName;
		private string productCode;
		private Guid productId;
		private bool isSuite;
		private ProductType productType;
		private int majorVersion;
		private int minorVersion;

		public UltraProductInfo(string productName, string keyName, string productCode, Guid productId, bool isSuite, ProductType productType, int majorVersion, int minorVersion)
		{
			this.productName = productName;
			this.keyName = keyName;
			this.productCode = productCode;
			this.productId = productId;
			this.isSuite = isSuite;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		public override string ProductName { get { return productName; } }
		public override int MajorVersion { get { return majorVersion; } }
		public override int MinorVersion { get { return minorVersion; } }
	}
}
