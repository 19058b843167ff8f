/*
 * Returns three Guids naming the caller's user, business unit and organization.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class WhoAmIResponse : Response {
        
        /// <summary>
        /// Each of these Guids stays Guid.Empty if its element is absent from the reply.
        /// </summary>
        public System.Guid UserId;
        
        public System.Guid BusinessUnitId;
        
        public System.Guid OrganizationId;
    }
}

#pragma warning restore 1591
