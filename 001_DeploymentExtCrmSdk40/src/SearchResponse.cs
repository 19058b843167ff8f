/*
 * Returns one SearchResults object, filled by XmlSerializer from the element named after the
 * field.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class SearchResponse : Response {
        
        /// <summary>
        /// Null when the reply has no SearchResults element.
        /// </summary>
        public SearchResults SearchResults;
    }
}

#pragma warning restore 1591
