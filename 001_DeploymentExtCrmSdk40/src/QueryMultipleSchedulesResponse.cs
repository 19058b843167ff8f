/*
 * Returns schedule data as a jagged array of TimeInfo and defines TimeInfo in a scheduling
 * namespace. Each TimeInfo pairs a CrmDateTime span with codes, source and calendar Guids, an
 * effort value and display text.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class QueryMultipleSchedulesResponse : Response {
        
        /// <summary>
        /// NestingLevel=1 applies this item setting to the TimeInfo elements inside each inner
        /// array, not to the outer array's items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public TimeInfo[][] TimeInfos;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public partial class TimeInfo {
        
        /// <summary>
        /// Start and End use CrmDateTime rather than System.DateTime.
        /// </summary>
        public CrmDateTime Start;
        
        public CrmDateTime End;
        
        public TimeCode TimeCode;
        
        public SubCode SubCode;
        
        public System.Guid SourceId;
        
        public System.Guid CalendarId;
        
        public int SourceTypeCode;
        
        public bool IsActivity;
        
        public int ActivityStatusCode;
        
        /// <summary>
        /// This is the only floating-point field in TimeInfo.
        /// </summary>
        public double Effort;
        
        public string DisplayText;
    }
}

#pragma warning restore 1591
