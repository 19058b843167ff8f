/*
 * Returns a BusinessEntityCollection, serialized as a child element in a namespace other than the
 * class's own XmlType namespace.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class InstantiateTemplateResponse : Response {
        
        /// <summary>
        /// The Namespace applies to this element only; an element in the class's namespace is not
        /// matched and the field stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
}

#pragma warning restore 1591
