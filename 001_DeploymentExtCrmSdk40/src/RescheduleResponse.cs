/*
 * Returns a ValidationResult and defines that type, which BookResponse also uses. The type sits in
 * a scheduling namespace and holds a success flag, trace details and an activity Guid.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class RescheduleResponse : Response {
        
        public ValidationResult ValidationResult;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public partial class ValidationResult {
        
        /// <summary>
        /// Defaults to false when the element is absent.
        /// </summary>
        public bool ValidationSuccess;
        
        public TraceInfo TraceInfo;
        
        public System.Guid ActivityId;
    }
}

#pragma warning restore 1591
