/*
 * Defines the data types that XmlSerializer reads and writes for retrieve targets. Each concrete
 * type wraps the Guid of one record. TargetRetrieveDynamic also carries an entity name string. An
 * abstract base with no data lists the subtypes through XmlInclude attributes. A member declared
 * as the base can therefore hold any listed subtype, and the serializer marks it with an xsi:type
 * naming the concrete class. No member holds logic, so the class names, field names and field
 * order are the whole wire contract.
 */
namespace DeploymentExt.CrmSdk40 {
    // Each subtype that can travel through a TargetRetrieve-typed member must be listed with
    // XmlInclude. The serializer knows only the subtypes named on the base, and serializing an
    // unlisted one through such a member throws InvalidOperationException. On reading, the
    // incoming xsi:type is matched against these names to choose the class to build. Each subtype
    // repeats the same Namespace, so its qualified type name lines up with what is written and
    // read.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWFProcessInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSdkMessageProcessingStepImage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRelationshipRoleMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTransformationMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveEquipment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveLookUpMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResourceSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesOrderDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuoteClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerOpportunityRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuoteDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveReportCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDiscountType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBusinessUnitNewsArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWorkflowDependency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveReportVisibility))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveReportLink))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerRelationship))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTransactionCurrency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOrganizationUI))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveFixedMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBusinessUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveConstraintBasedGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUoMSchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTransformationParameterMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunityClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImportMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunityProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContractDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQueue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWizardAccessPrivilege))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImportFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTimeZoneRule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOwnerMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWebWizard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSavedQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUoM))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUserQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDuplicateRuleCondition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePrivilege))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticleTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWorkflow))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDuplicateRule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePickListMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveProductPriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImportJob))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePluginType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveActivityMimeAttachment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOrderClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWorkflowLog))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveServiceAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTerritory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSdkMessageProcessingStepSecureConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQueueItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkOperationLog))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResourceGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesLiteratureItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDiscount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContractTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResource))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWizardPage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSdkMessageFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveEntityMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDuplicateRecord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveMailMergeTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImportLog))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveIsvConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveActivityPointer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSemiAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAsyncOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAttributeMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContract))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveIncidentResolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSystemUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSdkMessageProcessingStep))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkDeleteFailure))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesLiterature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTimeZoneDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticleComment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTimeZoneLocalizedName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveColumnMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePluginAssembly))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveInvoiceDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveImportData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDisplayString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWFProcess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuarterlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkDeleteOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveReportEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBusinessTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSdkMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRelationshipRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSubject))]
    public abstract class TargetRetrieve {
        // The base is abstract and only has a protected constructor, so it never appears on the
        // wire by itself. An element typed as the base must carry a listed subtype's xsi:type
        // before XmlSerializer can create an object for it. The base declares no EntityId, so code
        // holding a TargetRetrieve has to cast to the concrete class to read the identifier.
        protected TargetRetrieve() {
        }
    }
    /// <summary>
    /// With no TypeName in this attribute, the XML type name is the class name. The xsi:type
    /// written for this object is therefore TargetRetrieveRelationshipRoleMap, and renaming the
    /// class changes what goes on the wire.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveRelationshipRoleMap : TargetRetrieve {
        /// <summary>
        /// XmlSerializer picks up a public field just as it does a property and writes it as an
        /// element named EntityId. Renaming the field renames the element unless an XmlElement
        /// attribute pins the old name. Guid is a value type, so the field is never null and is
        /// written whether or not a caller assigned it.
        /// </summary>
        public System.Guid EntityId;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when
        /// reading. It builds the instance here and then assigns EntityId from the element text, so
        /// this constructor must stay public and take no arguments.
        /// </summary>
        public TargetRetrieveRelationshipRoleMap() {
        }
    }
    /// <summary>
    /// The wire type name here is TargetRetrievePhoneCall, taken from the class name in the same
    /// way as the other subtypes. The class has to keep the matching XmlInclude entry on the base
    /// to be usable through a base-typed member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePhoneCall : TargetRetrieve {
        /// <summary>
        /// When reading, the element text is parsed as a Guid. Text that is not a valid Guid makes
        /// Deserialize throw an InvalidOperationException wrapping the parse error, rather than
        /// leaving the field at its default.
        /// </summary>
        public System.Guid EntityId;
        
        /// <summary>
        /// The empty body sets nothing, so the field starts at the Guid default until the reader or
        /// a caller assigns it. A field initializer added here would run first and then be
        /// overwritten by any EntityId element present in the input.
        /// </summary>
        public TargetRetrievePhoneCall() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveEmail : TargetRetrieve {
        /// <summary>
        /// On output the Guid is written in its 36-character hyphenated text form: 32 hex digits
        /// grouped 8-4-4-4-12. When reading, the same form is expected back.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveEmail() {
        }
    }
    /// <summary>
    /// The class is not sealed. A further subclass would also need its own XmlInclude, on the base
    /// or here, before the serializer would accept it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTransformationMapping : TargetRetrieve {
        /// <summary>
        /// If an incoming element lacks EntityId, XmlSerializer does not report an error. The field
        /// simply keeps the value it had after construction.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveTransformationMapping() {
        }
    }
    /// <summary>
    /// Equals and GetHashCode are not overridden. Two instances that carry the same EntityId are
    /// still unequal and hash differently in dictionaries or sets, because comparison is by
    /// reference.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveKbArticle : TargetRetrieve {
        /// <summary>
        /// Guid is copied by value, so assigning this field from another target's EntityId makes an
        /// independent copy. Later changes to either object do not affect the other.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveKbArticle() {
        }
    }
    /// <summary>
    /// Unexpected child elements inside this type's element are skipped when reading. The
    /// serializer raises its UnknownElement event for them instead of throwing, so extra data in a
    /// response is silently dropped unless that event is handled.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveEquipment : TargetRetrieve {
        /// <summary>
        /// Nothing in the class checks the value. Any Guid, including one that matches no record,
        /// is accepted and sent as it is.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveEquipment() {
        }
    }
    /// <summary>
    /// Every subtype repeats the same Namespace in its XmlType attribute. Leaving it out here would
    /// place this type's name in a different namespace, so an xsi:type sent under the shared
    /// namespace would no longer match this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveLookUpMapping : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveLookUpMapping() {
        }
    }
    /// <summary>
    /// The class holds only public state and no behaviour. Concurrent code that shares one instance
    /// and writes EntityId from several threads gets no synchronization from the class itself.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQuote : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveQuote() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSite : TargetRetrieve {
        /// <summary>
        /// The single field is written as the element's only child. Adding another public field or
        /// property would add another element after it in the output, because the serializer
        /// follows declaration order.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveSite() {
        }
    }
    /// <summary>
    /// Constructing an XmlSerializer for the base type prepares serialization code for every
    /// included subtype, including this one. Each additional XmlInclude entry adds to the cost of
    /// that first construction.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveResourceSpec : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveResourceSpec() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveInvoice : TargetRetrieve {
        /// <summary>
        /// Because this field is public and mutable, a target object can be reused for another
        /// record by assigning a new EntityId. The serialized output always reflects the value at
        /// the moment Serialize is called.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveInvoice() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSalesOrderDetail : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveSalesOrderDetail() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQuoteClose : TargetRetrieve {
        /// <summary>
        /// Serializer-visible members must be public. A private or internal field added here would
        /// be ignored on both read and write, and no error would be raised.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveQuoteClose() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCustomerOpportunityRole : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveCustomerOpportunityRole() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQuoteDetail : TargetRetrieve {
        /// <summary>
        /// A value placed in this field before sending is the only per-record data this type
        /// carries. The class name alone decides which kind of record the receiver looks up with
        /// it.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveQuoteDetail() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveReportCategory : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveReportCategory() {
        }
    }
    /// <summary>
    /// Unlike the other subtypes, this one is not tied to a single record kind by its class name.
    /// It carries the entity name as data next to the identifier, so one class can address a record
    /// whose kind is only known at run time.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDynamic : TargetRetrieve {
        /// <summary>
        /// A string can be null. In that case XmlSerializer writes no EntityName element at all,
        /// while the EntityId element is still written. Declared before EntityId, it is serialized
        /// first, so reordering the two fields swaps their order on the wire.
        /// </summary>
        public string EntityName;
        
        /// <summary>
        /// The name and the identifier are independent fields, and nothing here checks that they
        /// agree. A mismatched pair is serialized exactly as given.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveDynamic() {
        }
    }
    /// <summary>
    /// This class comes first in the XmlInclude list but is declared after TargetRetrieveDynamic.
    /// The order of XmlInclude entries and of class declarations has no effect on how types are
    /// matched.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWFProcessInstance : TargetRetrieve {
        /// <summary>
        /// When deserializing through the base, the reader creates this concrete type because of
        /// the xsi:type it finds. It then fills EntityId, so a cast from TargetRetrieve to this
        /// class succeeds for such input.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveWFProcessInstance() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDiscountType : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveDiscountType() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveList : TargetRetrieve {
        /// <summary>
        /// A Guid has no culture-dependent text form. Serialized values read back identically on
        /// any machine, regardless of regional settings.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveList() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBusinessUnitNewsArticle : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveBusinessUnitNewsArticle() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePriceLevel : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrievePriceLevel() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImport : TargetRetrieve {
        /// <summary>
        /// Serializer options such as XmlIgnore, XmlElement or DefaultValue are absent. This field
        /// is therefore always written, even when it still holds the value the constructor left.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveImport() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWorkflowDependency : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveWorkflowDependency() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveRole : TargetRetrieve {
        /// <summary>
        /// Renaming EntityId in one subtype would give that subtype a different element name from
        /// all the others. Code that builds or parses the XML by hand would then need a special
        /// case.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveRole() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveReportVisibility : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveReportVisibility() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBulkOperation : TargetRetrieve {
        /// <summary>
        /// Each subtype redeclares its own EntityId rather than inheriting one. A change to the
        /// identifier's type or XML name has to be repeated in every class to keep them uniform.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveBulkOperation() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveReportLink : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveReportLink() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAnnualFiscalCalendar : TargetRetrieve {
        /// <summary>
        /// A missing or unlisted xsi:type when reading an element declared as the base makes
        /// Deserialize fail, because the base itself cannot be instantiated. Sending a plain
        /// EntityId without the type attribute is not enough.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveAnnualFiscalCalendar() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCampaignActivity : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveCampaignActivity() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSalesOrder : TargetRetrieve {
        /// <summary>
        /// XmlSerializer serializes only public read-write members and public fields. This public
        /// field therefore both writes and reads without any extra attribute.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveSalesOrder() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCustomerRelationship : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveCustomerRelationship() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTransactionCurrency : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveTransactionCurrency() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOrganizationUI : TargetRetrieve {
        /// <summary>
        /// Removing this class while its XmlInclude entry on the base remains would stop the file
        /// from compiling. The attribute refers to the type with typeof.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveOrganizationUI() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveFixedMonthlyFiscalCalendar : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveFixedMonthlyFiscalCalendar() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBusinessUnit : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveBusinessUnit() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveConstraintBasedGroup : TargetRetrieve {
        /// <summary>
        /// The constructor is the only point where defaults could be set before deserialization.
        /// Any value placed here is replaced when the input carries an EntityId element, and kept
        /// when it does not.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveConstraintBasedGroup() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveUoMSchedule : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveUoMSchedule() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTransformationParameterMapping : TargetRetrieve {
        /// <summary>
        /// An instance holds exactly one identifier. Addressing several records needs one target
        /// object per record, since the type has no collection member.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveTransformationParameterMapping() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveLetter : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveLetter() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOpportunityClose : TargetRetrieve {
        /// <summary>
        /// Serialized through its own type rather than through the base, this object is written
        /// without an xsi:type attribute. The receiver then has to know the type from context
        /// instead of from the element.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveOpportunityClose() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImportMap : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveImportMap() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOpportunityProduct : TargetRetrieve {
        /// <summary>
        /// The field is a struct, so reading it through a TargetRetrieve reference first requires a
        /// cast to this class. A cast to a different subtype throws InvalidCastException even
        /// though that subtype has a field of the same name and type.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveOpportunityProduct() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveContractDetail : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveContractDetail() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAppointment : TargetRetrieve {
        /// <summary>
        /// Assigning this field has no side effects: no event, validation or lookup runs. Whatever
        /// value is set is what the serializer emits.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveAppointment() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQueue : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveQueue() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWizardAccessPrivilege : TargetRetrieve {
        /// <summary>
        /// Serializer-generated code matches the EntityId element by its local name within the
        /// type's namespace. An element with the right name but in another namespace is treated as
        /// unknown and skipped.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveWizardAccessPrivilege() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImportFile : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveImportFile() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTimeZoneRule : TargetRetrieve {
        /// <summary>
        /// Since the field is always present on the wire, a receiver cannot tell an assigned
        /// identifier from one left at its default. Callers decide that before serializing.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveTimeZoneRule() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOwnerMapping : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveOwnerMapping() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWebWizard : TargetRetrieve {
        /// <summary>
        /// Like every subtype here, this class adds no members beyond EntityId. Serializing it
        /// produces one element carrying the shared namespace and one EntityId child.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveWebWizard() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCustomerAddress : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveCustomerAddress() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSavedQuery : TargetRetrieve {
        /// <summary>
        /// Deserializing replaces the field's value outright, with no merge. A reused instance ends
        /// up holding only the identifier from the latest input that contained one.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveSavedQuery() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveUoM : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveUoM() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveUserQuery : TargetRetrieve {
        /// <summary>
        /// The XmlInclude entry for this class on the base and this declaration must stay in step.
        /// Renaming only one side breaks compilation, and removing the entry breaks base-typed
        /// serialization.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveUserQuery() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDuplicateRuleCondition : TargetRetrieve {
        public System.Guid EntityId;
        
        public TargetRetrieveDuplicateRuleCondition() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePrivilege : TargetRetrieve {
        /// <summary>
        /// A Guid compares by value, so two targets' identifiers can be checked with == on this
        /// field. Comparing the target objects themselves checks reference identity instead.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrievePrivilege() {
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveKbArticleTemplate : TargetRetrieve {
        /// <summary>
        /// This is the last identifier field in the group. Each subtype above follows the same
        /// pattern of one public Guid field and an empty public constructor, which XmlSerializer
        /// needs for both reading and writing.
        /// </summary>
        public System.Guid EntityId;
        
        public TargetRetrieveKbArticleTemplate() {
        }
    }
}
