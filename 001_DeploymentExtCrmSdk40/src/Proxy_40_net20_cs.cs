/*
 * Defines data classes that XmlSerializer turns into web-service messages. There are many
 * retrieve-target classes that each hold one Guid, a queued-target class hierarchy, step and image
 * registration records, typed optional parameters and several request types. Every class has an
 * XmlType attribute with the same service namespace, so its elements and its xsi:type name are
 * written in that namespace. The abstract bases TargetQueued and OptionalParameter list their
 * subclasses with XmlInclude, so a field declared as the base type can carry any listed subclass,
 * and the serializer names that subclass through xsi:type. None of the types has behaviour. All
 * state is in public fields, and the class names and field names together make up the wire format,
 * so renaming either one changes the messages.
 */
namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    /// <summary>
    /// Each TargetRetrieve subclass from here down to TargetRetrieveAccount has the same shape: the
    /// shared XmlType namespace and one Guid named EntityId. The fields are identical, so only the
    /// class name tells the kinds apart. XmlSerializer writes that name as xsi:type when the object
    /// is held in a field declared as TargetRetrieve, so renaming one of these classes changes the
    /// message it produces.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWorkflow : TargetRetrieve {
        
        /// <summary>
        /// Guid is a value type, so XmlSerializer always writes this element even if the caller
        /// never assigned it; there is no null state that would leave the id out. The field name
        /// becomes the element name, so renaming EntityId renames the element on the wire.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCompetitor : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDuplicateRule : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePickListMapping : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveProductPriceLevel : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImportJob : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePluginType : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveActivityMimeAttachment : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSdkMessageProcessingStepImage : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWorkflowLog : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveMonthlyFiscalCalendar : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveContact : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveServiceAppointment : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTerritory : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveContract : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSdkMessageProcessingStepSecureConfig : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQueueItem : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBulkOperationLog : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveResourceGroup : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCampaignResponse : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSalesLiteratureItem : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDiscount : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveContractTemplate : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTeam : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveResource : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveFax : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveLead : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveService : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWizardPage : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSdkMessageFilter : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveEntityMap : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOrganization : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDuplicateRecord : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveReport : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveMailMergeTemplate : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImportLog : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveIsvConfig : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOpportunity : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveActivityPointer : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSemiAnnualFiscalCalendar : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAsyncOperation : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAttributeMap : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveOrderClose : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAnnotation : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveIncidentResolution : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSystemUser : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// This class identifies a step only by its EntityId. By contrast,
    /// SdkMessageProcessingStepRegistration further down carries the full set of step settings and
    /// has no id field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSdkMessageProcessingStep : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTask : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveIncident : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCalendar : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBulkDeleteFailure : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSalesLiterature : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTimeZoneDefinition : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveKbArticleComment : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTimeZoneLocalizedName : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveColumnMapping : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrievePluginAssembly : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveInvoiceDetail : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveImportData : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveDisplayString : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveWFProcess : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveQuarterlyFiscalCalendar : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBulkDeleteOperation : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveReportEntity : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveBusinessTask : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSdkMessage : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveTemplate : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveCampaign : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveRelationshipRole : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveProduct : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveSubject : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// To add another retrieve target, copy this shape: derive from TargetRetrieve, keep the same
    /// XmlType namespace and declare a single Guid EntityId. Leaving out the XmlType namespace
    /// would change the namespace its fields are written in. As with TargetQueued below, the
    /// serializer must also be told about the new subclass before an instance can travel through a
    /// base-typed field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRetrieveAccount : TargetRetrieve {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// TargetQueued is abstract and has no fields, so a field of this type can only carry one of
    /// the eleven subclasses listed in these XmlInclude attributes. The serializer records which
    /// one through xsi:type. A new subclass has to be added to this list; otherwise, serializing it
    /// through a TargetQueued-typed field throws InvalidOperationException because the serializer
    /// does not know the type. On reading, an element whose xsi:type does not name a listed
    /// subclass cannot be materialised, because the abstract base cannot be instantiated.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedPhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedServiceAppointment))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQueuedEmail))]
    public abstract class TargetQueued {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedCampaignActivity : TargetQueued {
        
        /// <summary>
        /// Like the retrieve targets, each fixed-kind queued target identifies its record by
        /// EntityId alone. The kind comes from the subclass name written as xsi:type, not from any
        /// field.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedPhoneCall : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedCampaignResponse : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedServiceAppointment : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedLetter : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// Unlike the other ten queued targets, this class does not fix the record kind through its
    /// class name. It therefore sends the kind as the EntityName string beside the id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedDynamic : TargetQueued {
        
        /// <summary>
        /// XmlSerializer leaves a null EntityName out of the XML and still writes EntityId. The
        /// class itself does not require that a name is set.
        /// </summary>
        public string EntityName;
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedAppointment : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedFax : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedIncident : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedTask : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQueuedEmail : TargetQueued {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// Describes one image entry. In this file it is used only as the element type of
    /// SdkMessageProcessingStepRegistration.Images, so each instance is written nested inside that
    /// array rather than as a message on its own.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SdkMessageProcessingStepImageRegistration {
        
        public string MessagePropertyName;
        
        /// <summary>
        /// Null and empty arrays are written differently. A null array leaves the Attributes
        /// element out, while an empty array writes an empty Attributes element. Each item becomes
        /// a child element named string because no XmlArrayItem name is given.
        /// </summary>
        public string[] Attributes;
        
        public string EntityAlias;
        
        /// <summary>
        /// ImageType is a plain int with no enum or range check, so any value is written as it
        /// stands, and 0 is sent if it is left unset.
        /// </summary>
        public int ImageType;
    }
    
    /// <summary>
    /// A flat record with the settings for one step registration. Stage, Mode, SupportedDeployment
    /// and InvocationSource are plain ints, so this class does not limit their values. String
    /// fields left null are dropped from the XML, while the int and Guid fields are always written,
    /// with their default values if unset.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SdkMessageProcessingStepRegistration {
        
        public string MessageName;
        
        public string PrimaryEntityName;
        
        public string SecondaryEntityName;
        
        public string Description;
        
        public int Stage;
        
        public int Mode;
        
        /// <summary>
        /// ImpersonatingUserId is a Guid and therefore a value type, so it is always emitted. The
        /// caller cannot leave this element out by not assigning it.
        /// </summary>
        public System.Guid ImpersonatingUserId;
        
        public int SupportedDeployment;
        
        /// <summary>
        /// FilteringAttributes is a single string, not an array like Attributes on the image type,
        /// so whatever it holds travels as the text of one element.
        /// </summary>
        public string FilteringAttributes;
        
        public string PluginTypeFriendlyName;
        
        public string PluginTypeName;
        
        /// <summary>
        /// The value is written as escaped element text. If it contains markup, XmlSerializer
        /// escapes the angle brackets rather than nesting the markup as child elements, and it
        /// restores the original string on reading.
        /// </summary>
        public string CustomConfiguration;
        
        public int InvocationSource;
        
        /// <summary>
        /// Each entry is written as a nested SdkMessageProcessingStepImageRegistration element
        /// inside Images. A null array leaves the block out, and an empty array writes an empty
        /// Images element. The image entries carry no id or reference back to this step; they are
        /// tied to it only by being nested here.
        /// </summary>
        public SdkMessageProcessingStepImageRegistration[] Images;
    }
    
    /// <summary>
    /// Uses the same polymorphic pattern as TargetQueued: seven listed subclasses, each identified
    /// on the wire by xsi:type. Six of them hold one typed Value, and OfflineDataOptionalParameter
    /// holds a Name and Value pair. A subclass not listed here fails when it is serialized through
    /// an OptionalParameter-typed field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OfflineDataOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegardingObjectIdOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CallPriorityOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateDuplicatesOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RequestIdOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PersistInSyncOptionalParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportIdsOptionalParameter))]
    public abstract class OptionalParameter {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RegardingObjectIdOptionalParameter : OptionalParameter {
        
        /// <summary>
        /// The Guid, int and bool values in these parameters are value types and are always
        /// written. A parameter instance therefore always sends a concrete value, and the only way
        /// to send nothing is to leave the instance out entirely.
        /// </summary>
        public System.Guid Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CallPriorityOptionalParameter : OptionalParameter {
        
        public int Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CreateDuplicatesOptionalParameter : OptionalParameter {
        
        /// <summary>
        /// The bool is written as the XML boolean text true or false, so an instance created but
        /// never set sends false rather than nothing.
        /// </summary>
        public bool Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RequestIdOptionalParameter : OptionalParameter {
        
        public System.Guid Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class PersistInSyncOptionalParameter : OptionalParameter {
        
        public bool Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class OfflineDataOptionalParameter : OptionalParameter {
        
        /// <summary>
        /// This is the only parameter with two fields. A null Name or Value string is left out of
        /// the XML rather than written as an empty element.
        /// </summary>
        public string Name;
        
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportIdsOptionalParameter : OptionalParameter {
        
        public bool Value;
    }
    
    /// <summary>
    /// The fields become child elements of the request, except ReturnDynamicEntities, which the
    /// XmlAttribute below places on the request element itself.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GenerateInvoiceFromOpportunityRequest : Request {
        
        public System.Guid OpportunityId;
        
        /// <summary>
        /// The field is declared as ColumnSetBase. If a derived column-set type is assigned, it is
        /// written with xsi:type, provided the serializer knows that type. A null column set leaves
        /// the element out.
        /// </summary>
        public ColumnSetBase ColumnSet;
        
        /// <summary>
        /// As an attribute, the bool is written as true or false on the request element. Being a
        /// value type, it is always emitted, so leaving it unset sends false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveProductFromKitRequest : Request {
        
        /// <summary>
        /// The request carries only two Guids, told apart solely by their element names. Swapping
        /// the two assignments would still serialize without any error.
        /// </summary>
        public System.Guid KitId;
        
        public System.Guid ProductId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportCompressedXmlWithProgressRequest : Request {
        
        /// <summary>
        /// ParameterXml is a string, so any XML it contains is escaped as text inside this element
        /// rather than embedded as child elements.
        /// </summary>
        public string ParameterXml;
        
        /// <summary>
        /// Setting DataType to base64Binary makes the byte array travel as base64 text. A null
        /// array leaves the element out entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CompressedCustomizationXml;
        
        public System.Guid ImportJobId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DeleteRequest : Request {
        
        /// <summary>
        /// The field is declared as TargetDelete. When the object assigned is of a derived type,
        /// the serializer names that type on the wire through xsi:type, as with the retrieve
        /// targets above.
        /// </summary>
        public TargetDelete Target;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetLocLabelsRequest : Request {
        
        /// <summary>
        /// EntityMoniker and Labels are reference-typed, so null values are left out. Labels is
        /// written as an array element with one child per LocLabel, in array order.
        /// </summary>
        public Moniker EntityMoniker;
        
        public string AttributeName;
        
        public LocLabel[] Labels;
    }
    
    /// <summary>
    /// This request has the same shape as GenerateInvoiceFromOpportunityRequest: one Guid, a
    /// ColumnSetBase and the ReturnDynamicEntities attribute. Here the column set goes out under
    /// the element name MemberColumnSet.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveMembersTeamRequest : Request {
        
        public System.Guid EntityId;
        
        public ColumnSetBase MemberColumnSet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
}
