/*
 * Returns one BusinessEntity in an element named Entity, in a namespace other than the class's
 * own.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class InitializeFromResponse : Response {
        
        /// <summary>
        /// The Namespace applies to this element only; a mismatch leaves the field null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity Entity;
    }
}

#pragma warning restore 1591
