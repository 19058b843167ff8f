namespace QuoteAdvantage.CrmSdk {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    [System.FlagsAttribute()]
    public enum AccessRights {
        
        ///<remarks/>
        ReadAccess = 1,
        
        ///<remarks/>
        WriteAccess = 2,
        
        ///<remarks/>
        AppendAccess = 4,
        
        ///<remarks/>
        AppendToAccess = 8,
        
        ///<remarks/>
        CreateAccess = 16,
        
        ///<remarks/>
        DeleteAccess = 32,
        
        ///<remarks/>
        ShareAccess = 64,
        
        ///<remarks/>
        AssignAccess = 128,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AccountState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ActivityPointerState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Scheduled,
    }

    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum AppointmentState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Scheduled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BulkOperationState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Closed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum BusinessUnitState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignActivityState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Closed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignResponseState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Closed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum CampaignState {
        
        ///<remarks/>
        Active,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum ConditionOperator {
        
        ///<remarks/>
        Equal,
        
        ///<remarks/>
        NotEqual,
        
        ///<remarks/>
        GreaterThan,
        
        ///<remarks/>
        LessThan,
        
        ///<remarks/>
        GreaterEqual,
        
        ///<remarks/>
        LessEqual,
        
        ///<remarks/>
        Like,
        
        ///<remarks/>
        NotLike,
        
        ///<remarks/>
        In,
        
        ///<remarks/>
        NotIn,
        
        ///<remarks/>
        Between,
        
        ///<remarks/>
        NotBetween,
        
        ///<remarks/>
        Null,
        
        ///<remarks/>
        NotNull,
        
        ///<remarks/>
        Yesterday,
        
        ///<remarks/>
        Today,
        
        ///<remarks/>
        Tomorrow,
        
        ///<remarks/>
        Last7Days,
        
        ///<remarks/>
        Next7Days,
        
        ///<remarks/>
        LastWeek,
        
        ///<remarks/>
        ThisWeek,
        
        ///<remarks/>
        NextWeek,
        
        ///<remarks/>
        LastMonth,
        
        ///<remarks/>
        ThisMonth,
        
        ///<remarks/>
        NextMonth,
        
        ///<remarks/>
        On,
        
        ///<remarks/>
        OnOrBefore,
        
        ///<remarks/>
        OnOrAfter,
        
        ///<remarks/>
        LastYear,
        
        ///<remarks/>
        ThisYear,
        
        ///<remarks/>
        NextYear,
        
        ///<remarks/>
        LastXHours,
        
        ///<remarks/>
        NextXHours,
        
        ///<remarks/>
        LastXDays,
        
        ///<remarks/>
        NextXDays,
        
        ///<remarks/>
        LastXWeeks,
        
        ///<remarks/>
        NextXWeeks,
        
        ///<remarks/>
        LastXMonths,
        
        ///<remarks/>
        NextXMonths,
        
        ///<remarks/>
        LastXYears,
        
        ///<remarks/>
        NextXYears,
        
        ///<remarks/>
        EqualUserId,
        
        ///<remarks/>
        NotEqualUserId,
        
        ///<remarks/>
        EqualBusinessId,
        
        ///<remarks/>
        NotEqualBusinessId,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContactState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractDetailState {
        
        ///<remarks/>
        Existing,
        
        ///<remarks/>
        Renewed,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Expired,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ContractState {
        
        ///<remarks/>
        Draft,
        
        ///<remarks/>
        Invoiced,
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("On Hold")]
        OnHold,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Expired,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum DiscountTypeState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum EmailState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum EntityName {

        /// <remarks/>
        none,

        /// <remarks/>
        account,

        /// <remarks/>
        activitymimeattachment,

        /// <remarks/>
        activityparty,

        /// <remarks/>
        activitypointer,

        /// <remarks/>
        annotation,

        /// <remarks/>
        annualfiscalcalendar,

        /// <remarks/>
        appointment,

        /// <remarks/>
        bulkoperation,

        /// <remarks/>
        bulkoperationlog,

        /// <remarks/>
        businessunit,

        /// <remarks/>
        businessunitnewsarticle,

        /// <remarks/>
        calendar,

        /// <remarks/>
        calendarrule,

        /// <remarks/>
        campaign,

        /// <remarks/>
        campaignactivity,

        /// <remarks/>
        campaignactivityitem,

        /// <remarks/>
        campaignitem,

        /// <remarks/>
        campaignresponse,

        /// <remarks/>
        competitor,

        /// <remarks/>
        constraintbasedgroup,

        /// <remarks/>
        contact,

        /// <remarks/>
        contract,

        /// <remarks/>
        contractdetail,

        /// <remarks/>
        contracttemplate,

        /// <remarks/>
        customeraddress,

        /// <remarks/>
        customeropportunityrole,

        /// <remarks/>
        customerrelationship,

        /// <remarks/>
        discount,

        /// <remarks/>
        discounttype,

        /// <remarks/>
        displaystring,

        /// <remarks/>
        email,

        /// <remarks/>
        equipment,

        /// <remarks/>
        fax,

        /// <remarks/>
        fixedmonthlyfiscalcalendar,

        /// <remarks/>
        incident,

        /// <remarks/>
        incidentresolution,

        /// <remarks/>
        invoice,

        /// <remarks/>
        invoicedetail,

        /// <remarks/>
        kbarticle,

        /// <remarks/>
        kbarticlecomment,

        /// <remarks/>
        kbarticletemplate,

        /// <remarks/>
        lead,

        /// <remarks/>
        letter,

        /// <remarks/>
        license,

        /// <remarks/>
        list,

        /// <remarks/>
        listmember,

        /// <remarks/>
        monthlyfiscalcalendar,

        /// <remarks/>
        opportunity,

        /// <remarks/>
        opportunityclose,

        /// <remarks/>
        opportunityproduct,

        /// <remarks/>
        orderclose,

        /// <remarks/>
        organization,

        /// <remarks/>
        phonecall,

        /// <remarks/>
        plugintype,

        /// <remarks/>
        pricelevel,

        /// <remarks/>
        privilege,

        /// <remarks/>
        product,

        /// <remarks/>
        productpricelevel,

        /// <remarks/>
        quarterlyfiscalcalendar,

        /// <remarks/>
        queue,

        /// <remarks/>
        queueitem,

        /// <remarks/>
        quote,

        /// <remarks/>
        quoteclose,

        /// <remarks/>
        quotedetail,

        /// <remarks/>
        relationshiprole,

        /// <remarks/>
        relationshiprolemap,

        /// <remarks/>
        resource,

        /// <remarks/>
        resourcegroup,

        /// <remarks/>
        resourcespec,

        /// <remarks/>
        role,

        /// <remarks/>
        salesliterature,

        /// <remarks/>
        salesliteratureitem,

        /// <remarks/>
        salesorder,

        /// <remarks/>
        salesorderdetail,

        /// <remarks/>
        savedquery,

        /// <remarks/>
        semiannualfiscalcalendar,

        /// <remarks/>
        service,

        /// <remarks/>
        serviceappointment,

        /// <remarks/>
        site,

        /// <remarks/>
        subject,

        /// <remarks/>
        systemuser,

        /// <remarks/>
        task,

        /// <remarks/>
        team,

        /// <remarks/>
        template,

        /// <remarks/>
        territory,

        /// <remarks/>
        uom,

        /// <remarks/>
        uomschedule,

        /// <remarks/>
        userquery,

        /// <remarks/>
        usersettings,

        /// <remarks/>
        wfprocess,

        /// <remarks/>
        wfprocessinstance,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum FaxState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum IncidentResolutionState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum IncidentState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Resolved,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum InvoiceState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Closed,
        
        ///<remarks/>
        Paid,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum JoinOperator {
        
        ///<remarks/>
        Inner,
        
        ///<remarks/>
        LeftOuter,
        
        ///<remarks/>
        Natural,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum KbArticleState {
        
        ///<remarks/>
        Draft,
        
        ///<remarks/>
        Unapproved,
        
        ///<remarks/>
        Published,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum LeadState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Qualified,
        
        ///<remarks/>
        Disqualified,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum LetterState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ListState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum LogicalOperator {
        
        ///<remarks/>
        And,
        
        ///<remarks/>
        Or,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OpportunityCloseState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OpportunityState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Won,
        
        ///<remarks/>
        Lost,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum OrderCloseState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum OrderType {
        
        ///<remarks/>
        Ascending,
        
        ///<remarks/>
        Descending,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum PhoneCallState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum PriceLevelState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PrivilegeDepth {
        
        ///<remarks/>
        Basic,
        
        ///<remarks/>
        Local,
        
        ///<remarks/>
        Deep,
        
        ///<remarks/>
        Global,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ProductState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PropagationOwnershipOptions {
        
        ///<remarks/>
        Caller,
        
        ///<remarks/>
        ListMemberOwner,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum QuoteCloseState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum QuoteState {
        
        ///<remarks/>
        Draft,
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Won,
        
        ///<remarks/>
        Closed,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum RelationshipRoleState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RollupType {
        
        ///<remarks/>
        None,
        
        ///<remarks/>
        Related,
        
        ///<remarks/>
        Extended,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RouteType {
        
        ///<remarks/>
        Auto,
        
        ///<remarks/>
        User,
        
        ///<remarks/>
        Queue,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum SalesOrderState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Submitted,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Fulfilled,
        
        ///<remarks/>
        Invoiced,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SearchDirection {
        
        ///<remarks/>
        Forward,
        
        ///<remarks/>
        Backward,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum SecurityPrincipalType {
        
        ///<remarks/>
        User,
        
        ///<remarks/>
        Team,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum ServiceAppointmentState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Closed,
        
        ///<remarks/>
        Canceled,
        
        ///<remarks/>
        Scheduled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SubCode {
        
        ///<remarks/>
        Unspecified,
        
        ///<remarks/>
        Schedulable,
        
        ///<remarks/>
        Committed,
        
        ///<remarks/>
        Uncommitted,
        
        ///<remarks/>
        Break,
        
        ///<remarks/>
        Holiday,
        
        ///<remarks/>
        Vacation,
        
        ///<remarks/>
        Appointment,
        
        ///<remarks/>
        ResourceStartTime,
        
        ///<remarks/>
        ResourceServiceRestriction,
        
        ///<remarks/>
        ResourceCapacity,
        
        ///<remarks/>
        ServiceRestriction,
        
        ///<remarks/>
        ServiceCost,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum SystemUserState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum TargetFieldType {
        
        ///<remarks/>
        All,
        
        ///<remarks/>
        ValidForCreate,
        
        ///<remarks/>
        ValidForUpdate,
        
        ///<remarks/>
        ValidForRead,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum TaskState {
        
        ///<remarks/>
        Open,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Canceled,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum TimeCode {
        
        ///<remarks/>
        Available,
        
        ///<remarks/>
        Busy,
        
        ///<remarks/>
        Unavailable,
        
        ///<remarks/>
        Filter,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum UserQueryState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum WFProcessInstanceState {
        
        ///<remarks/>
        Initial,
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Waiting,
        
        ///<remarks/>
        Paused,
        
        ///<remarks/>
        Completed,
        
        ///<remarks/>
        Aborted,
        
        ///<remarks/>
        Failure,
    }
    
    ///<summary>
    ///<para>Represents Microsoft CRM system generated enumeration.</para>
    ///</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public enum WFProcessState {
        
        ///<remarks/>
        Active,
        
        ///<remarks/>
        Inactive,
        
        ///<remarks/>
        Disabled,
    }
}
