/*
 * Carries one Guid for the copied campaign, filled by XmlSerializer from the element named after
 * the field.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class CopyCampaignResponse : Response {
        
        /// <summary>
        /// Left as Guid.Empty if the reply has no such element.
        /// </summary>
        public System.Guid CampaignCopyId;
    }
}

#pragma warning restore 1591
