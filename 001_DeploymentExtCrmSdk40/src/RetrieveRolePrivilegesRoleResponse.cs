/*
 * Returns the role's privileges as an array of RolePrivilege and defines that type in a core-types
 * namespace. Each entry pairs a privilege Guid with a PrivilegeDepth.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class RetrieveRolePrivilegesRoleResponse : Response {
        
        public RolePrivilege[] RolePrivileges;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public partial class RolePrivilege {
        
        public PrivilegeDepth Depth;
        
        /// <summary>
        /// Left as Guid.Empty if the element is absent.
        /// </summary>
        public System.Guid PrivilegeId;
    }
}

#pragma warning restore 1591
