#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
	[System.FlagsAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum AccessRights {
        
        /// <remarks/>
        ReadAccess = 1,
        
        /// <remarks/>
        WriteAccess = 2,
        
        /// <remarks/>
        AppendAccess = 4,
        
        /// <remarks/>
        AppendToAccess = 8,
        
        /// <remarks/>
        CreateAccess = 16,
        
        /// <remarks/>
        DeleteAccess = 32,
        
        /// <remarks/>
        ShareAccess = 64,
        
        /// <remarks/>
        AssignAccess = 128,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum AccountState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ActivityPointerState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Scheduled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum AppointmentState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Scheduled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum AsyncOperationState {
        
        /// <remarks/>
        Ready,
        
        /// <remarks/>
        Suspended,
        
        /// <remarks/>
        Locked,
        
        /// <remarks/>
        Completed,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum BulkDeleteOperationState {
        
        /// <remarks/>
        Ready,
        
        /// <remarks/>
        Suspended,
        
        /// <remarks/>
        Locked,
        
        /// <remarks/>
        Completed,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public enum BulkOperationSource {
        
        /// <remarks/>
        QuickCampaign,
        
        /// <remarks/>
        CampaignActivity,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum BulkOperationState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum BusinessTaskState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum BusinessUnitState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum CampaignActivityState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum CampaignResponseState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum CampaignState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ColumnMappingState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum ConditionOperator {
        
        /// <remarks/>
        Equal,
        
        /// <remarks/>
        NotEqual,
        
        /// <remarks/>
        GreaterThan,
        
        /// <remarks/>
        LessThan,
        
        /// <remarks/>
        GreaterEqual,
        
        /// <remarks/>
        LessEqual,
        
        /// <remarks/>
        Like,
        
        /// <remarks/>
        NotLike,
        
        /// <remarks/>
        In,
        
        /// <remarks/>
        NotIn,
        
        /// <remarks/>
        Between,
        
        /// <remarks/>
        NotBetween,
        
        /// <remarks/>
        Null,
        
        /// <remarks/>
        NotNull,
        
        /// <remarks/>
        Yesterday,
        
        /// <remarks/>
        Today,
        
        /// <remarks/>
        Tomorrow,
        
        /// <remarks/>
        Last7Days,
        
        /// <remarks/>
        Next7Days,
        
        /// <remarks/>
        LastWeek,
        
        /// <remarks/>
        ThisWeek,
        
        /// <remarks/>
        NextWeek,
        
        /// <remarks/>
        LastMonth,
        
        /// <remarks/>
        ThisMonth,
        
        /// <remarks/>
        NextMonth,
        
        /// <remarks/>
        On,
        
        /// <remarks/>
        OnOrBefore,
        
        /// <remarks/>
        OnOrAfter,
        
        /// <remarks/>
        LastYear,
        
        /// <remarks/>
        ThisYear,
        
        /// <remarks/>
        NextYear,
        
        /// <remarks/>
        LastXHours,
        
        /// <remarks/>
        NextXHours,
        
        /// <remarks/>
        LastXDays,
        
        /// <remarks/>
        NextXDays,
        
        /// <remarks/>
        LastXWeeks,
        
        /// <remarks/>
        NextXWeeks,
        
        /// <remarks/>
        LastXMonths,
        
        /// <remarks/>
        NextXMonths,
        
        /// <remarks/>
        LastXYears,
        
        /// <remarks/>
        NextXYears,
        
        /// <remarks/>
        EqualUserId,
        
        /// <remarks/>
        NotEqualUserId,
        
        /// <remarks/>
        EqualBusinessId,
        
        /// <remarks/>
        NotEqualBusinessId,
        
        /// <remarks/>
        EqualUserLanguage,
        
        /// <remarks/>
        NotOn,
        
        /// <remarks/>
        OlderThanXMonths,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ContactState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ContractDetailState {
        
        /// <remarks/>
        Existing,
        
        /// <remarks/>
        Renewed,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Expired,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ContractState {
        
        /// <remarks/>
        Draft,
        
        /// <remarks/>
        Invoiced,
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("On Hold")]
        OnHold,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Expired,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum DiscountTypeState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum DuplicateRuleState {
        
        /// <remarks/>
        Inactive,
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum EmailState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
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
        asyncoperation,
        
        /// <remarks/>
        attributemap,
        
        /// <remarks/>
        bulkdeletefailure,
        
        /// <remarks/>
        bulkdeleteoperation,
        
        /// <remarks/>
        bulkoperation,
        
        /// <remarks/>
        bulkoperationlog,
        
        /// <remarks/>
        businesstask,
        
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
        columnmapping,
        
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
        duplicaterecord,
        
        /// <remarks/>
        duplicaterule,
        
        /// <remarks/>
        duplicaterulecondition,
        
        /// <remarks/>
        email,
        
        /// <remarks/>
        entitymap,
        
        /// <remarks/>
        equipment,
        
        /// <remarks/>
        fax,
        
        /// <remarks/>
        fixedmonthlyfiscalcalendar,
        
        /// <remarks/>
        import,
        
        /// <remarks/>
        importdata,
        
        /// <remarks/>
        importfile,
        
        /// <remarks/>
        importjob,
        
        /// <remarks/>
        importlog,
        
        /// <remarks/>
        importmap,
        
        /// <remarks/>
        incident,
        
        /// <remarks/>
        incidentresolution,
        
        /// <remarks/>
        invoice,
        
        /// <remarks/>
        invoicedetail,
        
        /// <remarks/>
        isvconfig,
        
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
        lookupmapping,
        
        /// <remarks/>
        mailmergetemplate,
        
        /// <remarks/>
        monthlyfiscalcalendar,
        
        /// <remarks/>
        notification,
        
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
        organizationui,
        
        /// <remarks/>
        ownermapping,
        
        /// <remarks/>
        phonecall,
        
        /// <remarks/>
        picklistmapping,
        
        /// <remarks/>
        pluginassembly,
        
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
        report,
        
        /// <remarks/>
        reportcategory,
        
        /// <remarks/>
        reportentity,
        
        /// <remarks/>
        reportlink,
        
        /// <remarks/>
        reportvisibility,
        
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
        sdkmessage,
        
        /// <remarks/>
        sdkmessagefilter,
        
        /// <remarks/>
        sdkmessageprocessingstep,
        
        /// <remarks/>
        sdkmessageprocessingstepimage,
        
        /// <remarks/>
        sdkmessageprocessingstepsecureconfig,
        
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
        subscription,
        
        /// <remarks/>
        subscriptionclients,
        
        /// <remarks/>
        subscriptionsyncinfo,
        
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
        timezonedefinition,
        
        /// <remarks/>
        timezonelocalizedname,
        
        /// <remarks/>
        timezonerule,
        
        /// <remarks/>
        transactioncurrency,
        
        /// <remarks/>
        transformationmapping,
        
        /// <remarks/>
        transformationparametermapping,
        
        /// <remarks/>
        uom,
        
        /// <remarks/>
        uomschedule,
        
        /// <remarks/>
        userquery,
        
        /// <remarks/>
        usersettings,
        
        /// <remarks/>
        webwizard,
        
        /// <remarks/>
        wfprocess,
        
        /// <remarks/>
        wfprocessinstance,
        
        /// <remarks/>
        wizardaccessprivilege,
        
        /// <remarks/>
        wizardpage,
        
        /// <remarks/>
        workflow,
        
        /// <remarks/>
        workflowdependency,
        
        /// <remarks/>
        workflowlog,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public enum EntitySource {
        
        /// <remarks/>
        Account,
        
        /// <remarks/>
        Contact,
        
        /// <remarks/>
        Lead,
        
        /// <remarks/>
        All,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum FaxState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ImportDataState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ImportFileState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ImportLogState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ImportMapState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ImportState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum IncidentResolutionState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum IncidentState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Resolved,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum InvoiceState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Paid,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum JoinOperator {
        
        /// <remarks/>
        Inner,
        
        /// <remarks/>
        LeftOuter,
        
        /// <remarks/>
        Natural,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum KbArticleState {
        
        /// <remarks/>
        Draft,
        
        /// <remarks/>
        Unapproved,
        
        /// <remarks/>
        Published,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum LeadState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Qualified,
        
        /// <remarks/>
        Disqualified,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum LetterState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ListState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum LogicalOperator {
        
        /// <remarks/>
        And,
        
        /// <remarks/>
        Or,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum LookUpMappingState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum MailMergeTemplateState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum OpportunityCloseState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum OpportunityState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Won,
        
        /// <remarks/>
        Lost,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum OrderCloseState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public enum OrderType {
        
        /// <remarks/>
        Ascending,
        
        /// <remarks/>
        Descending,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum OwnerMappingState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum PhoneCallState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum PickListMappingState {
        
        /// <remarks/>
        Active,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum PriceLevelState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PrivilegeDepth {
        
        /// <remarks/>
        Basic,
        
        /// <remarks/>
        Local,
        
        /// <remarks/>
        Deep,
        
        /// <remarks/>
        Global,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ProductState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum PropagationOwnershipOptions {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Caller,
        
        /// <remarks/>
        ListMemberOwner,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum QuoteCloseState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Canceled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum QuoteState {
        
        /// <remarks/>
        Draft,
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Won,
        
        /// <remarks/>
        Closed,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum RelationshipRoleState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RollupType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Related,
        
        /// <remarks/>
        Extended,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum RouteType {
        
        /// <remarks/>
        Auto,
        
        /// <remarks/>
        User,
        
        /// <remarks/>
        Queue,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum SalesOrderState {
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Submitted,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Fulfilled,
        
        /// <remarks/>
        Invoiced,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum SdkMessageProcessingStepState {
        
        /// <remarks/>
        Enabled,
        
        /// <remarks/>
        Disabled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SearchDirection {
        
        /// <remarks/>
        Forward,
        
        /// <remarks/>
        Backward,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public enum SecurityPrincipalType {
        
        /// <remarks/>
        User,
        
        /// <remarks/>
        Team,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum ServiceAppointmentState {
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Canceled,
        
        /// <remarks/>
        Scheduled,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum SubCode {
        
        /// <remarks/>
        Unspecified,
        
        /// <remarks/>
        Schedulable,
        
        /// <remarks/>
        Committed,
        
        /// <remarks/>
        Uncommitted,
        
        /// <remarks/>
        Break,
        
        /// <remarks/>
        Holiday,
        
        /// <remarks/>
        Vacation,
        
        /// <remarks/>
        Appointment,
        
        /// <remarks/>
        ResourceStartTime,
        
        /// <remarks/>
        ResourceServiceRestriction,
        
        /// <remarks/>
        ResourceCapacity,
        
        /// <remarks/>
        ServiceRestriction,
        
        /// <remarks/>
        ServiceCost,
    }
}
