/*
 * Returns exported XML as compressed bytes, carried in the message as base64 text.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class ExportCompressedAllXmlResponse : Response {
        
        /// <summary>
        /// The base64Binary data type makes XmlSerializer encode the bytes as base64 text on write
        /// and decode them back on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportCompressedXml;
    }
}

#pragma warning restore 1591
