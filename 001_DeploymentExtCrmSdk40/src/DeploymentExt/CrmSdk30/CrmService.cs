/*
 * Declares enumerations that XmlSerializer reads and writes under CRM schema namespaces. They
 * cover one set of combinable access-right bits, a state enum for each of several entities, and
 * the operators for query conditions. Each enum's XmlType attribute sets the namespace its values
 * are written in. On the wire a value appears as its member's name, not its number, so a member's
 * name is part of the XML contract.
 */
namespace DeploymentExt.CrmSdk30 {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <summary>
    /// Each member is a distinct power of two, so rights combine with bitwise OR. For example,
    /// ReadAccess | WriteAccess = 3, and all eight together give 255. Because of the Flags
    /// attribute, XmlSerializer writes a combined value as the member names separated by spaces.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    [System.FlagsAttribute()]
    public enum AccessRights : int {
        
        ReadAccess = 1,
        
        WriteAccess = 2,
        
        AppendAccess = 4,
        
        AppendToAccess = 8,
        
        CreateAccess = 16,
        
        DeleteAccess = 32,
        
        ShareAccess = 64,
        
        /// <summary>
        /// This is the highest bit, 128, so the full set of rights fits in the low byte of the int.
        /// </summary>
        AssignAccess = 128,
    }
    
    /// <summary>
    /// The state enums set no explicit values, so their numbers run from 0 in declaration order.
    /// Reordering members changes the integers but not the serialized names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AccountState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ActivityPointerState {
        
        Open,
        
        Completed,
        
        Canceled,
        
        Scheduled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AppointmentState {
        
        Open,
        
        Completed,
        
        Canceled,
        
        Scheduled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BulkOperationState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BusinessUnitState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignActivityState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignResponseState {
        
        Open,
        
        Closed,
        
        Canceled,
    }
    
    /// <summary>
    /// This enum has only one member, so Active (0) is the only value XmlSerializer will accept
    /// when reading it back.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignState {
        
        Active,
    }
    
    /// <summary>
    /// Unlike the state enums, this one is bound to the Query schema namespace. A condition's
    /// operator is written by member name, so renaming a member changes the text sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum ConditionOperator {
        
        Equal,
        
        NotEqual,
        
        GreaterThan,
        
        LessThan,
        
        GreaterEqual,
        
        LessEqual,
        
        Like,
        
        NotLike,
        
        In,
        
        NotIn,
        
        Between,
        
        NotBetween,
        
        Null,
        
        NotNull,
        
        Yesterday,
        
        Today,
        
        Tomorrow,
        
        Last7Days,
        
        Next7Days,
        
        LastWeek,
        
        ThisWeek,
        
        NextWeek,
        
        LastMonth,
        
        ThisMonth,
        
        NextMonth,
        
        On,
        
        OnOrBefore,
        
        OnOrAfter,
        
        LastYear,
        
        ThisYear,
        
        NextYear,
        
        LastXHours,
        
        NextXHours,
        
        LastXDays,
        
        NextXDays,
        
        LastXWeeks,
        
        NextXWeeks,
        
        LastXMonths,
        
        NextXMonths,
        
        LastXYears,
        
        NextXYears,
        
        EqualUserId,
        
        NotEqualUserId,
        
        EqualBusinessId,
        
        NotEqualBusinessId,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContactState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractDetailState {
        
        Existing,
        
        Renewed,
        
        Canceled,
        
        Expired,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractState {
        
        Draft,
        
        Invoiced,
        
        Active,
        
        /// <summary>
        /// The XmlEnum attribute makes this member serialize as "On Hold", with a space. Without
        /// the attribute it would be written as "OnHold", which would no longer match that
        /// serialized value.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("On Hold")]
        OnHold,
        
        Canceled,
        
        Expired,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum DiscountTypeState {
        
        Active,
        
        Inactive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum EmailState {
        
        Open,
        
        Completed,
        
        Canceled,
    }
}
