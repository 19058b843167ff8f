/*
 * Returns one BusinessEntity, serialized as a child element in a namespace other than the class's
 * own XmlType namespace.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class GenerateQuoteFromOpportunityResponse : Response {
        
        /// <summary>
        /// The Namespace here applies to this element only; an element sent in the class's
        /// namespace is not matched and the field stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
}

#pragma warning restore 1591
