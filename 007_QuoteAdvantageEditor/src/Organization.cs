using System;
using System.Xml;
using CrmSdk = QuoteAdvantage.CrmSdk;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Currency settings of the CRM organization.
	/// </summary>
	public class Organization
	{
		private Guid m_guidOrganizationId;
		private string m_strCurrencySymbol;
		private int m_nCurrencyFormatCode;

		public Organization()
		{
		}

		public Guid OrganizationId
		{
			get { return m_guidOrganizationId; }
			set { m_guidOrganizationId = value; }
		}

		public string CurrencySymbol
		{
			get { return m_strCurrencySymbol; }
			set { m_strCurrencySymbol = value; }
		}

		public int CurrencyFormatCode
		{
			get { return m_nCurrencyFormatCode; }
			set { m_nCurrencyFormatCode = value; }
		}

		/// <summary>
		/// Load the Organization entity values from an XML string.
		/// </summary>
		/// <param name="xmlData"></param>
		public void LoadFromXml(string xmlData)
		{
			XmlDocument docXml = new XmlDocument();
			docXml.XmlResolver = null;
			// The resolver is cleared before loading so the string cannot reference external
			// entities.
			docXml.LoadXml(xmlData);
			XmlNode nodeDocRoot = docXml.DocumentElement;

			LoadFromXmlNode(nodeDocRoot);
		}

		/// <summary>
		/// Load the organization entity values form an XmlNode.  A result set
		/// has 1 or more XmlNodes that are each wrapped in an element called RecordContainer.
		/// So this method skips to the underlying XmlNode.
		/// </summary>
		/// <param name="xmlData"></param>
		public void LoadFromResultSetXml(string xmlData)
		{
			XmlDocument docXml = new XmlDocument();
			docXml.XmlResolver = null;
			docXml.LoadXml(xmlData);

			XmlNode nodeDocRoot = docXml.DocumentElement;
			// Only the first record of a result set is read; an empty set makes this throw.
			XmlNode nodeCurrXmlNode = nodeDocRoot.ChildNodes[0];
			
			LoadFromXmlNode(nodeCurrXmlNode);
		}

		/// <summary>
		/// Loads an Organization object from an XmlNode.
		/// </summary>
		/// <param name="nodeRoot"></param>
		public void LoadFromXmlNode(XmlNode nodeRoot)
		{
			// Unknown elements are ignored, and fields that are absent keep their previous values.
			foreach (XmlNode childNode in nodeRoot.ChildNodes)
			{
				switch(childNode.Name)
				{
					case "currencyformatcode":
						// A non-numeric format code throws FormatException; an empty element gives
						// 0.
						CurrencyFormatCode = Convert.ToInt32(childNode.InnerText);
						break;
					case "currencysymbol":
						CurrencySymbol = childNode.InnerText;
						break;
					case "organizationid":
						OrganizationId = new Guid(childNode.InnerText);
						break;
				}
			}
		}

		/// <summary>
		/// Load an organization using a CRM business entity.
		/// </summary>
		/// <param name="objCrmOrg"></param>
		public void LoadFromCrmOrganization(CrmSdk.organization objCrmOrg)
		{
			// These are exactly the columns requested in LoadOrganization; a null format code or
			// id here throws.
			CurrencyFormatCode = objCrmOrg.currencyformatcode.Value;
			CurrencySymbol = objCrmOrg.currencysymbol;
			OrganizationId = objCrmOrg.organizationid.Value;
		}
	} // class
} // namespace
