/*
 * Returns parsed import data as a jagged array of strings, one inner array for each outer entry.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class RetrieveParsedDataImportFileResponse : Response {
        
        /// <summary>
        /// NestingLevel=1 applies this item setting to the strings inside each inner array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] Values;
    }
}

#pragma warning restore 1591
