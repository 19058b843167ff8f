/*
 * Defines the XML-serializable request targets that name which record a web service operation acts
 * on. Each class is a bag of public fields that XmlSerializer writes as elements in declaration
 * order, with its type name placed in the given XML namespace. Many small subclasses of
 * TargetDelete each carry only a Guid. The three abstract bases (TargetRemoveParent,
 * TargetCompound, TargetQuantify) use XmlInclude to list their concrete subclasses. That list lets
 * an instance travel through a member typed as the base and be read back as the right subclass via
 * xsi:type. There is no logic here; behaviour comes only from field types and attributes.
 */
namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;

    /// <summary>
    /// Every TargetDelete subclass in this run has the same shape, a single EntityId, and differs
    /// only by class name. The serializer tells them apart by the xsi:type it writes, so renaming a
    /// class changes the XML it produces. A base-typed member can carry one of these only if the
    /// serializer knows the class as a derived type of TargetDelete, the way the abstract bases
    /// further down list theirs.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteContractTemplate : TargetDelete {
        
        /// <summary>
        /// Guid is a value type, so this field is never null and is always written. An instance
        /// whose EntityId was never assigned still serializes a Guid element rather than omitting
        /// it.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteSdkMessageProcessingStep : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteDiscount : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteKbArticleTemplate : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteResourceSpec : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteSalesLiterature : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteMailMergeTemplate : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteReportVisibility : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteIsvConfig : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// As with the other delete targets, the record is identified by the class chosen plus EntityId
    /// alone. No entity name string is sent, unlike the Dynamic variants below.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteAccount : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteImport : TargetDelete {
        
        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeletePickListMapping : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteBusinessTask : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeletePluginAssembly : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteWFProcessInstance : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteFax : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteTransformationMapping : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteIncident : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteDiscountType : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteTeam : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteSite : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteRelationshipRoleMap : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// The fields are public and the class has no constructor, so XmlSerializer builds it through
    /// the implicit parameterless constructor and sets EntityId from the element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteTask : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteService : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteQuote : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteFixedMonthlyFiscalCalendar : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteTemplate : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteKbArticleComment : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteInvoice : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteBulkOperation : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteQueue : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteIncidentResolution : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteCampaignResponse : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteServiceAppointment : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteEmail : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteBulkDeleteOperation : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeletePriceLevel : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteImportMap : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteDuplicateRule : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteWorkflowLog : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteConstraintBasedGroup : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteCampaignActivity : TargetDelete {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteAttributeMap : TargetDelete {
        
        public System.Guid EntityId;
    }

    /// <summary>
    /// This is the last of the single-Guid delete targets. Two instances of different classes
    /// holding the same Guid produce identical element content and differ only in their xsi:type,
    /// so the class choice is the only thing that selects the entity kind.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetDeleteCustomerAddress : TargetDelete {
        
        public System.Guid EntityId;
    }

    /// <summary>
    /// The abstract base for remove-parent targets, and it cannot be instantiated, so a caller must
    /// pick one of the two listed subclasses. The XmlInclude entries let a member typed as
    /// TargetRemoveParent hold either subclass. Without them, serializing such an instance through
    /// that member makes XmlSerializer fail because the derived type was not expected. A new
    /// subclass needs its own XmlInclude line here.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRemoveParentDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRemoveParentSystemUser))]
    public abstract class TargetRemoveParent {
    }
    
    /// <summary>
    /// This is the generic form. The entity kind travels as data in EntityName instead of being
    /// fixed by the class, so one class covers any entity.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRemoveParentDynamic : TargetRemoveParent {
        
        /// <summary>
        /// EntityName is declared before EntityId, so it is written first. Reordering these fields
        /// changes the element order in the XML that is produced.
        /// </summary>
        public string EntityName;
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// This fixed-kind counterpart of the dynamic target carries only the Guid, with the entity
    /// kind implied by the class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRemoveParentSystemUser : TargetRemoveParent {
        
        public System.Guid EntityId;
    }

    /// <summary>
    /// The abstract base for compound targets, each pairing one parent record with an array of
    /// child records, so both are sent as a single target. XmlInclude registers all five concrete
    /// subclasses for polymorphic serialization through a TargetCompound-typed member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetCompoundDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetCompoundSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetCompoundInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetCompoundDuplicateRule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetCompoundQuote))]
    public abstract class TargetCompound {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetCompoundSalesOrder : TargetCompound {
        
        /// <summary>
        /// The parent record comes first and is written as an element named SalesOrder, ahead of
        /// the detail array.
        /// </summary>
        public salesorder SalesOrder;
        
        /// <summary>
        /// With IsNullable=false on the array items, XmlSerializer skips null entries instead of
        /// writing nil elements. For example, an array of three details with one null serializes as
        /// two item elements. Readers will see fewer items than the array length.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public salesorderdetail[] SalesOrderDetails;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetCompoundInvoice : TargetCompound {
        
        /// <summary>
        /// This is the invoice counterpart of the sales order pairing, with an Invoice parent
        /// followed by its InvoiceDetails array.
        /// </summary>
        public invoice Invoice;
        
        /// <summary>
        /// Null entries in InvoiceDetails are dropped on serialization, as in the sales order form.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public invoicedetail[] InvoiceDetails;
    }

    /// <summary>
    /// This is the untyped form of the compound target. Both parent and children are DynamicEntity,
    /// so nothing in this class ties the children's kind to the parent's.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetCompoundDynamic : TargetCompound {
        
        public DynamicEntity Entity;
        
        /// <summary>
        /// Null child entities are omitted from the written array because IsNullable is false on
        /// its items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DynamicEntity[] ChildEntities;
    }
    
    /// <summary>
    /// Here the child array holds the rule's conditions rather than line details. The same non-null
    /// item rule applies.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetCompoundDuplicateRule : TargetCompound {
        
        public duplicaterule DuplicateRule;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public duplicaterulecondition[] DuplicateRuleConditions;
    }
    
    /// <summary>
    /// This quote pairing follows the same parent-then-details order as the sales order and invoice
    /// forms.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetCompoundQuote : TargetCompound {
        
        public quote Quote;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public quotedetail[] QuoteDetails;
    }

    /// <summary>
    /// The abstract base for quantify targets, which identify a record by Guid, and by name in the
    /// dynamic case. XmlInclude registers the five subclasses, including TargetQuantifyOpportunity,
    /// which has no TargetCompound counterpart in this file.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQuantifyOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQuantifySalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQuantifyDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQuantifyInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetQuantifyQuote))]
    public abstract class TargetQuantify {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQuantifySalesOrder : TargetQuantify {
        
        public System.Guid EntityId;
    }

    /// <summary>
    /// This dynamic variant sends EntityName followed by EntityId, in the same order as
    /// TargetRemoveParentDynamic.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQuantifyDynamic : TargetQuantify {
        
        public string EntityName;
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQuantifyInvoice : TargetQuantify {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// Like the other fixed-kind quantify targets, it identifies the record only by EntityId, and
    /// the class supplies the entity kind.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQuantifyOpportunity : TargetQuantify {
        
        public System.Guid EntityId;
    }
    
    /// <summary>
    /// This is the quote form of the quantify target. Its single Guid field is always serialized,
    /// as with every value-typed EntityId here.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetQuantifyQuote : TargetQuantify {
        
        public System.Guid EntityId;
    }
}
