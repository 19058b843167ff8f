/*
 * Returns who shares a record and with what rights. Each PrincipalAccess pairs a
 * SecurityPrincipal, holding an id and a SecurityPrincipalType, with an AccessRights mask. Both
 * helper types are defined here in a core-types namespace.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class RetrieveSharedPrincipalsAndAccessResponse : Response {
        
        public PrincipalAccess[] PrincipalAccesses;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public partial class PrincipalAccess {
        
        /// <summary>
        /// Null when the element is absent.
        /// </summary>
        public SecurityPrincipal Principal;
        
        /// <summary>
        /// Filled by XmlSerializer from the AccessMask element's text.
        /// </summary>
        public AccessRights AccessMask;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public partial class SecurityPrincipal {
        
        /// <summary>
        /// Left as Guid.Empty if the element is absent.
        /// </summary>
        public System.Guid PrincipalId;
        
        public SecurityPrincipalType Type;
    }
}

#pragma warning restore 1591
