using System;
using System.Xml;

namespace QuoteAdvantage
{
	#region ConfiguratorSettings Class
	/// <summary>
	/// Connection settings kept in CategoryList.xml beside the category list:
	/// &lt;ConfigurationData&gt;&lt;WebService&gt;url&lt;/WebService&gt;&lt;Domain&gt;name&lt;/Domain&gt;...
	/// An element that is absent leaves its setting empty.
	/// </summary>
	public class ConfiguratorSettings
	{
		private string m_strWebService = "";
		private string m_strDomain = "";


		#region Properties Section
		public string WebService
		{
			get{return m_strWebService;}
		}
		public string Domain
		{
			get{return m_strDomain;}
		}
		#endregion


		public void LoadSettings(string strPath)
		{
			XmlDocument doc = new XmlDocument();

			doc.XmlResolver = null;
			doc.Load(strPath);

			XmlNode nodeWebService = doc.DocumentElement.SelectSingleNode("WebService");
			XmlNode nodeDomain = doc.DocumentElement.SelectSingleNode("Domain");

			m_strWebService = (nodeWebService == null) ? "" : nodeWebService.InnerText;
			m_strDomain = (nodeDomain == null) ? "" : nodeDomain.InnerText;
		}
	}
	#endregion


	#region CurrencyFormatCodes Enum
	/// <summary>
	/// The organization's currencyformatcode picklist: where the currency symbol stands.
	/// </summary>
	public enum CurrencyFormatCodes
	{
		SymbolNoSpaceBefore = 0,	// $123
		SymbolNoSpaceAfter = 1,		// 123$
		SymbolWithSpaceBefore = 2,	// $ 123
		SymbolWithSpaceAfter = 3	// 123 $
	}
	#endregion
}
