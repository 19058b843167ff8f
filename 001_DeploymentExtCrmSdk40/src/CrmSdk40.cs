/*
 * Defines plain data classes that XmlSerializer turns into SOAP message bodies and reads back from
 * them. The Response subclasses hold in public fields the values one operation returns. Two
 * abstract target hierarchies have subclasses that name the records an operation acts on. No type
 * has methods or constructors, so all state is in public fields that the serializer reads and
 * writes by reflection. Field names, class names and namespace attributes therefore fix the
 * element and type names on the wire. Each abstract base lists its subclasses with XmlInclude, so
 * a field typed as the base can carry any of them, told apart by xsi:type.
 */
namespace DeploymentExt.CrmSdk40 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No XmlType attribute here sets TypeName, so the serializer uses the class name as the XML
    /// type name. Renaming a class changes what goes on the wire. A class with no fields, like this
    /// one, serializes with no child elements; only its type name says which result it is.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnpublishDuplicateRuleResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExecuteFetchResponse : Response {
        
        /// <summary>
        /// Sent as one string element. Any XML inside it is escaped as text rather than nested as
        /// child elements, so a caller has to parse this string itself to get at its structure.
        /// </summary>
        public string FetchXmlResult;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class PropagateByExpressionResponse : Response {
        
        /// <summary>
        /// Guid is a value type and cannot be null, so the serializer always writes this element,
        /// even if the field was never assigned. If the element is missing on read, the field keeps
        /// its default value.
        /// </summary>
        public System.Guid BulkOperationId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DeliverPromoteEmailResponse : Response {
        
        /// <summary>
        /// Carried in the standard hyphenated Guid text form, like every Guid field in this file.
        /// </summary>
        public System.Guid EmailId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ProcessOneMemberBulkOperationResponse : Response {
        
        /// <summary>
        /// Sent as an integer element. If the element is missing on read, the field keeps its
        /// default of zero, so a missing value looks the same as a real zero.
        /// </summary>
        public int ProcessResult;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SearchByTitleKbArticleResponse : Response {
        
        /// <summary>
        /// This attribute puts the element in a namespace other than the one its declaring type
        /// uses. The name must match what the other side sends. Otherwise the serializer treats the
        /// element as unknown, skips it and leaves the field null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public DeploymentExt.CrmSdk40.BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportRecordsImportResponse : Response {
        
        /// <summary>
        /// Like the other Guid results, this id is filled by deserialization only. Nothing here
        /// checks that it names a real record.
        /// </summary>
        public System.Guid AsyncOperationId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetDistinctValuesImportFileResponse : Response {
        
        /// <summary>
        /// XmlSerializer wraps an array field in one element named after the field, with one child
        /// per item. A null array leaves out the wrapper, and an empty array writes it with no
        /// children, so a reader can tell the two apart.
        /// </summary>
        public string[] Values;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SendTemplateResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddItemCampaignActivityResponse : Response {
        
        /// <summary>
        /// Like the other single-Guid results, this id is filled only by deserialization.
        /// </summary>
        public System.Guid CampaignActivityItemId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportCompressedXmlResponse : Response {
        
        /// <summary>
        /// DataType base64Binary makes the bytes travel as Base64 text inside one element, which
        /// roughly adds a third to their size. A null array leaves out the element, so a caller
        /// must handle null before reading Length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportCompressedXml;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CompoundCreateResponse : Response {
        
        /// <summary>
        /// Same wire form as the other Guid results. A missing element leaves this at its default
        /// value.
        /// </summary>
        public System.Guid Id;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetReportRelatedResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateLeadResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CalculateActualValueOpportunityResponse : Response {
        
        /// <summary>
        /// Serialized as xs:decimal, so the value keeps its decimal digits in transit with no
        /// binary floating-point rounding.
        /// </summary>
        public decimal Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateFaxResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class StatusUpdateBulkOperationResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetInvoiceProductsFromOpportunityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ConvertProductToKitResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateOrderCloseResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CloneContractResponse : Response {
        
        /// <summary>
        /// Same namespace override as the collection fields above. A mismatch leaves this reference
        /// null instead of throwing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public DeploymentExt.CrmSdk40.BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CalculateTotalTimeIncidentResponse : Response {
        
        /// <summary>
        /// A 64-bit integer, so it holds totals beyond the int range used by ProcessResult. A
        /// missing element reads as zero.
        /// </summary>
        public long TotalTime;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ReviseQuoteResponse : Response {
        
        /// <summary>
        /// Same namespace override as in the clone result. This override must stay in step with
        /// what the other side sends.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public DeploymentExt.CrmSdk40.BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AssignUserRolesRoleResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UtcTimeFromLocalTimeResponse : Response {
        
        /// <summary>
        /// No namespace override here, so this element takes the namespace of the enclosing type,
        /// unlike the entity fields above that set their own.
        /// </summary>
        public DeploymentExt.CrmSdk40.CrmDateTime UtcTime;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class BulkDeleteResponse : Response {
        
        /// <summary>
        /// Only the job id comes back in this type. This type carries no field that reports the
        /// job's status.
        /// </summary>
        public System.Guid JobId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveParentGroupsResourceGroupResponse : Response {
        
        /// <summary>
        /// Uses the same namespace override as the search result. If one of the two is edited
        /// alone, they stop matching.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public DeploymentExt.CrmSdk40.BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LoseOpportunityResponse : Response {
    }
    
    /// <summary>
    /// XmlSerializer only accepts derived types of a field typed as this base if they are listed
    /// here. Every subclass needs an XmlInclude line. Serializing an unlisted subclass throws
    /// InvalidOperationException, and an unlisted xsi:type on read fails as well.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedOpportunityToCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedSalesLiteratureToCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedProductToCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedProductToLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedInvoiceToContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedLeadToContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedLeadToAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedOpportunityToContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedOpportunityToAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedSalesOrderToContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedQuoteToContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedSalesLiteratureToProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRelatedDynamic))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public abstract class TargetRelated {
    }
    
    /// <summary>
    /// Each fixed-pair subclass holds the ids of the two records to relate. The serializer writes
    /// them as sibling elements in declaration order. The class name alone says which kinds of
    /// record they are.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedOpportunityToCompetitor : TargetRelated {
        
        /// <summary>
        /// Both ids are value-type Guids, so both are always sent. Leaving one unset does not leave
        /// out its element.
        /// </summary>
        public System.Guid OpportunityId;
        
        public System.Guid CompetitorId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedSalesLiteratureToCompetitor : TargetRelated {
        
        /// <summary>
        /// Same two-id shape as the other fixed pairs. Only the subclass tells the receiver which
        /// record kinds these ids name.
        /// </summary>
        public System.Guid SalesLiteratureId;
        
        public System.Guid CompetitorId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedProductToCompetitor : TargetRelated {
        
        public System.Guid ProductId;
        
        public System.Guid CompetitorId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedProductToLead : TargetRelated {
        
        /// <summary>
        /// The ids are typed only as Guid, so nothing stops an id of the wrong record kind from
        /// being placed in either field.
        /// </summary>
        public System.Guid ProductId;
        
        public System.Guid LeadId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedInvoiceToContact : TargetRelated {
        
        /// <summary>
        /// Same fixed-pair layout. Swapping the two values compiles and serializes without error,
        /// so callers must set each field by its name.
        /// </summary>
        public System.Guid InvoiceId;
        
        public System.Guid ContactId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedLeadToContact : TargetRelated {
        
        public System.Guid LeadId;
        
        public System.Guid ContactId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedLeadToAccount : TargetRelated {
        
        /// <summary>
        /// Same fixed-pair layout as the other TargetRelated subclasses.
        /// </summary>
        public System.Guid LeadId;
        
        public System.Guid AccountId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedOpportunityToContact : TargetRelated {
        
        public System.Guid OpportunityId;
        
        public System.Guid ContactId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedOpportunityToAccount : TargetRelated {
        
        public System.Guid OpportunityId;
        
        public System.Guid AccountId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedSalesOrderToContact : TargetRelated {
        
        /// <summary>
        /// Same fixed-pair layout. Neither id is validated on the client side.
        /// </summary>
        public System.Guid SalesOrderId;
        
        public System.Guid ContactId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedQuoteToContact : TargetRelated {
        
        public System.Guid QuoteId;
        
        public System.Guid ContactId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedSalesLiteratureToProduct : TargetRelated {
        
        /// <summary>
        /// This is the last fixed pair listed among the TargetRelated subclasses. Each pair holds
        /// nothing but its two ids.
        /// </summary>
        public System.Guid SalesLiteratureId;
        
        public System.Guid ProductId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetRelatedDynamic : TargetRelated {
        
        /// <summary>
        /// Unlike the fixed-pair subclasses, both ends are named here by string, so this one type
        /// can stand for any pair. A null name is left out of the XML rather than sent as an empty
        /// element.
        /// </summary>
        public string Entity1Name;
        
        /// <summary>
        /// Each id goes with the entity name declared just before it. The two fields must be set
        /// together for one end of the pair to make sense.
        /// </summary>
        public System.Guid Entity1Id;
        
        /// <summary>
        /// The second end follows the same rule as the first: its name string and id are read as
        /// one unit.
        /// </summary>
        public string Entity2Name;
        
        public System.Guid Entity2Id;
    }
    
    // Serves the same purpose as the list on TargetRelated. A field typed as TargetOwned can carry
    // only the subclasses listed here, so a new owned target needs both its class and a matching
    // XmlInclude line.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOrderClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedPhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCustomerOpportunityRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedAsyncOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedImport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedOpportunityClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedQuoteClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedBulkOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedServiceAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedWorkflow))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedBulkDeleteOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedMailMergeTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedQuote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCustomerRelationship))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedContract))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedImportFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedUserQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedImportMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedDuplicateRule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedIncidentResolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetOwnedSalesOrder))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public abstract class TargetOwned {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedSalesOrder : TargetOwned {
        
        /// <summary>
        /// Each fixed-kind owned target carries just this one id. The subclass alone says what kind
        /// of record it is. Putting an id under the wrong subclass sends the right value with the
        /// wrong type name.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedFax : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. Because the value is a Guid, it is always written, even if the
        /// field was never assigned.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedOrderClose : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedAnnotation : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedPhoneCall : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedTemplate : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedOpportunity : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedCampaignActivity : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. The subclass, not this field, chooses the record kind.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedCustomerOpportunityRole : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedInvoice : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedEmail : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedAccount : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedAppointment : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedAsyncOperation : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. The serializer only writes and reads the id; it does not check
        /// that the record exists.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedImport : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedOpportunityClose : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedCampaign : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedQuoteClose : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedBulkOperation : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedReport : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedDynamic : TargetOwned {
        
        /// <summary>
        /// Of the TargetOwned subclasses, only this dynamic one names its record kind by string
        /// rather than by class. A null name leaves the element out, so the receiver gets an id
        /// with no kind.
        /// </summary>
        public string EntityName;
        
        /// <summary>
        /// Read together with the name above. The id alone does not say which kind of record it
        /// belongs to.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedTask : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedIncident : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedServiceAppointment : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedWorkflow : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedBulkDeleteOperation : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedMailMergeTemplate : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. The type name sent with it comes from this class name.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedLead : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedQuote : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedCustomerRelationship : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedContract : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedContact : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedImportFile : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. A missing element on read leaves this at its default value.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedUserQuery : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedImportMap : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedDuplicateRule : TargetOwned {
        
        /// <summary>
        /// Same single-id shape as the other fixed-kind owned targets.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedCampaignResponse : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedList : TargetOwned {
        
        /// <summary>
        /// Same single-id shape. The class name is what the serializer writes as the type name.
        /// </summary>
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedIncidentResolution : TargetOwned {
        
        public System.Guid EntityId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TargetOwnedLetter : TargetOwned {
        
        /// <summary>
        /// This is the last fixed-kind owned target declared. Like the rest, it holds only the id,
        /// and its class name stands for the record kind.
        /// </summary>
        public System.Guid EntityId;
    }
}
