namespace DeploymentExt.CrmSdk40 {
    /// <summary>
    /// Indicates a list of orders for a contact account.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetRollupSalesOrderByContact : TargetRollup {
        
        /// <summary>
        /// Gets and sets the ID of an entity.
        /// </summary>
        public System.Guid ContactId;
        
        /// <summary>
        /// Gets or sets query.
        /// </summary>
        public QueryBase Query;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSendFromTemplateEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSendFromTemplateDynamic))]
    public abstract partial class TargetSendFromTemplate : object {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetSendFromTemplateEmail : TargetSendFromTemplate {
        /// <summary>
        /// Gets and sets the e-mail entity.
        /// </summary>
        public email Email;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetSendFromTemplateDynamic : TargetSendFromTemplate {
        /// <summary>
        /// Gets and sets the target dynamic entity.
        /// </summary>
        public DynamicEntity Entity;
    }

    /// <summary>
    /// Indicates a delete operation, where the target is the entity to delete.
    ///             The user must have the permissions to delete the target entity.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAsyncOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCampaign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWorkflowDependency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteReportEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteEquipment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTransformationParameterMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteRelationshipRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteUoM))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeletePhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteImportData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCustomerOpportunityRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteLookUpMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeletePluginType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSalesLiteratureItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteContractDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteColumnMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSavedQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteOpportunityClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSalesOrderDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWebWizard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteQuoteDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteContract))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteUoMSchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteUserQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteDuplicateRuleCondition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSdkMessageProcessingStepSecureConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWizardPage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSubject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSemiAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteImportFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWorkflow))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWizardAccessPrivilege))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteOwnerMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteQuarterlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteProductPriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeletePluginAssembly))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteReportCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCustomerAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCustomerRelationship))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteBusinessUnitNewsArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSdkMessageProcessingStepImage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteOrderClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteOpportunityProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTransactionCurrency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteKbArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteInvoiceDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteActivityMimeAttachment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteImportJob))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTerritory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteContractTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSdkMessageProcessingStep))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteDiscount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteKbArticleTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteResourceSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSalesLiterature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteMailMergeTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteReportVisibility))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteIsvConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteImport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeletePickListMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteBusinessTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteQuoteClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWFProcessInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTransformationMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteDiscountType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteRelationshipRoleMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteQuote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteFixedMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteKbArticleComment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteBulkOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteQueue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteIncidentResolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteServiceAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteBulkDeleteOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeletePriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteImportMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteDuplicateRule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteWorkflowLog))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteConstraintBasedGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetDeleteAttributeMap))]
    public abstract partial class TargetDelete : object {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteCampaign : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteWorkflowDependency : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteReportEntity : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteEquipment : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteTransformationParameterMapping : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteRelationshipRole : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteUoM : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeletePhoneCall : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteImportData : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteCalendar : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteCustomerOpportunityRole : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteLookUpMapping : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeletePluginType : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteProduct : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSalesLiteratureItem : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteContractDetail : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteAnnualFiscalCalendar : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteColumnMapping : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSavedQuery : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteOpportunityClose : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSalesOrderDetail : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteWebWizard : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteQuoteDetail : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteAppointment : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteContract : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteLead : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteUoMSchedule : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteUserQuery : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteDuplicateRuleCondition : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSalesOrder : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteList : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSdkMessageProcessingStepSecureConfig : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteWizardPage : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSubject : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteDynamic : TargetDelete {
        /// <summary>
        /// Target mapped dynamic entity name.
        /// </summary>
        public string EntityName;
        
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSemiAnnualFiscalCalendar : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteImportFile : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteWorkflow : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteOpportunity : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteWizardAccessPrivilege : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteOwnerMapping : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteQuarterlyFiscalCalendar : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteMonthlyFiscalCalendar : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteAnnotation : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteReport : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteProductPriceLevel : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteAsyncOperation : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteReportCategory : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteQuoteClose : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteCustomerRelationship : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteLetter : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteCompetitor : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteContact : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteBusinessUnitNewsArticle : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteSdkMessageProcessingStepImage : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteOrderClose : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteOpportunityProduct : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteTransactionCurrency : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteKbArticle : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteInvoiceDetail : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteActivityMimeAttachment : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteImportJob : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteRole : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class TargetDeleteTerritory : TargetDelete {
        /// <summary>
        /// Gets and sets the ID of the entity.
        /// </summary>
        public System.Guid EntityId;
    }
}
