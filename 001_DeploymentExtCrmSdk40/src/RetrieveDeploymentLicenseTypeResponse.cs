/*
 * Returns the license type as a string, read from an element whose name is the lowercase field
 * name.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class RetrieveDeploymentLicenseTypeResponse : Response {
        
        /// <summary>
        /// Null when absent, and renaming the field changes the expected element name.
        /// </summary>
        public string licenseType;
    }
}

#pragma warning restore 1591
