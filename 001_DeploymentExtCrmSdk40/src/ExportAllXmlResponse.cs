/*
 * Returns exported XML as one plain string element rather than as a parsed document.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class ExportAllXmlResponse : Response {
        
        /// <summary>
        /// Null when the reply has no ExportXml element.
        /// </summary>
        public string ExportXml;
    }
}

#pragma warning restore 1591
