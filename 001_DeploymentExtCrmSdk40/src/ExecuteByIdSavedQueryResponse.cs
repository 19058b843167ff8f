/*
 * Returns the saved query's result as plain text in a single string element.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class ExecuteByIdSavedQueryResponse : Response {
        
        /// <summary>
        /// The element is named String after this field; it stays null when absent.
        /// </summary>
        public string String;
    }
}

#pragma warning restore 1591
