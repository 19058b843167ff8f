/*
 * Returns one tracking token string, filled by XmlSerializer from the element named after the
 * field.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class GetTrackingTokenEmailResponse : Response {
        
        /// <summary>
        /// Null when the reply has no TrackingToken element.
        /// </summary>
        public string TrackingToken;
    }
}

#pragma warning restore 1591
