/*
 * Holds a delivery flag and an integer reason code, each filled by XmlSerializer from the child
 * element of the same name.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class CheckIncomingEmailResponse : Response {
        
        public bool ShouldDeliver;
        
        /// <summary>
        /// Stays 0 when the element is absent, so 0 cannot be told apart from no reason sent.
        /// </summary>
        public int ReasonCode;
    }
}

#pragma warning restore 1591
