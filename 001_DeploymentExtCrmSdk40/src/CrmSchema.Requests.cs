/*
 * Defines the request payloads and SOAP header types that an XML-serialized web service client
 * sends. Each class is a plain data holder: its public fields become child elements in declaration
 * order, and fields marked as attributes become XML attributes of the enclosing element. The
 * request classes all derive from Request and carry their XML type in the WebServices namespace.
 * The CallerOrigin hierarchy is carried inside a SoapHeader subclass and is typed in the CoreTypes
 * namespace, as is CorrelationToken.
 */
using System.Xml.Serialization;
namespace DeploymentExt.CrmSdk40
{
    /// <summary>
    /// Fields serialize in the order declared, so BulkOperationId is written first and
    /// AdditionalInfo last; moving a field changes the element order on the wire. Message and
    /// AdditionalInfo are left out of the XML when they are null, while the Guid and int fields,
    /// being value types, are always written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LogFailureBulkOperationRequest : Request
    {
        public System.Guid BulkOperationId;
        public System.Guid RegardingObjectId;
        public int RegardingObjectTypeCode;
        public int ErrorCode;
        public string Message;
        public string AdditionalInfo;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LockInvoicePricingRequest : Request
    {
        public System.Guid InvoiceId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveByGroupResourceRequest : Request
    {
        public System.Guid ResourceGroupId;
        public QueryBase Query;
        /// <summary>
        /// Written as an XML attribute of the request element rather than as a child element. As a
        /// plain bool with no companion Specified field, it is always emitted as "true" or "false",
        /// so leaving it unset still sends false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportCompressedXmlRequest : Request
    {
        public string ParameterXml;
        public string EmbeddedFileName;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnregisterSolutionRequest : Request
    {
        public System.Guid PluginAssemblyId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CompoundUpdateRequest : Request
    {
        public TargetCompound Target;
    }
    /// <summary>
    /// With no fields of its own, this request serializes to an element with no children beyond any
    /// that Request contributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportAllXmlRequest : Request
    {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveMultipleRequest : Request
    {
        /// <summary>
        /// QueryBase is the declared type, so the serializer writes whatever concrete query object
        /// is assigned here under the Query element name.
        /// </summary>
        public QueryBase Query;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddProductToKitRequest : Request
    {
        public System.Guid KitId;
        public System.Guid ProductId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class WinQuoteRequest : Request
    {
        /// <summary>
        /// Status is a raw integer rather than an enum, so no range is enforced here; any value is
        /// written as its decimal text.
        /// </summary>
        public BusinessEntity QuoteClose;
        public int Status;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class HandleRequest : Request
    {
        public TargetQueued Target;
        public System.Guid SourceQueueId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveDuplicatesRequest : Request
    {
        public BusinessEntity BusinessEntity;
        public string MatchingEntityName;
        public PagingInfo PagingInfo;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportCompressedTranslationsXmlWithProgressRequest : Request
    {
        /// <summary>
        /// The DataType marks the array as base64Binary, so the bytes are written as base64 text
        /// inside the element: 3 bytes become 4 characters and 4 bytes become 8. A null array omits
        /// the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CompressedTranslationsXml;
        public System.Guid ImportJobId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateSdkMessageProcessingStepRequest : Request
    {
        public System.Guid EntityId;
        /// <summary>
        /// An enum field is written by default as its member name rather than its number, so
        /// renaming a member changes the value sent. The integer status on the next line is written
        /// as a number and is not checked against the state.
        /// </summary>
        public SdkMessageProcessingStepState SdkMessageProcessingStepState;
        public int SdkMessageProcessingStepStatus;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveSubstituteProductRequest : Request
    {
        public System.Guid ProductId;
        public System.Guid SubstituteId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnlockSalesOrderPricingRequest : Request
    {
        public System.Guid SalesOrderId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ValidateSavedQueryRequest : Request
    {
        public string FetchXml;
        public int QueryType;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RollupRequest : Request
    {
        public TargetRollup Target;
        /// <summary>
        /// Like the state enums, RollupType is written as text, and it comes after Target because
        /// of declaration order.
        /// </summary>
        public RollupType RollupType;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddMembersTeamRequest : Request
    {
        public System.Guid TeamId;
        /// <summary>
        /// The array is written as a MemberIds wrapper element holding one child item per Guid, in
        /// array order. A null array omits the wrapper, and an empty array writes the wrapper with
        /// no children. Duplicates are sent as they are, since nothing here filters them.
        /// </summary>
        public System.Guid[] MemberIds;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateAccountRequest : Request
    {
        public System.Guid EntityId;
        public AccountState AccountState;
        public int AccountStatus;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CleanUpBulkOperationRequest : Request
    {
        public System.Guid BulkOperationId;
        public BulkOperationSource BulkOperationSource;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class InstantiateTemplateRequest : Request
    {
        public System.Guid TemplateId;
        /// <summary>
        /// ObjectType is free text and ObjectId is a Guid, so nothing here ties the two together;
        /// whatever is assigned is written verbatim.
        /// </summary>
        public string ObjectType;
        public System.Guid ObjectId;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetParentBusinessUnitRequest : Request
    {
        public System.Guid BusinessUnitId;
        public System.Guid ParentId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UtcTimeFromLocalTimeRequest : Request
    {
        public int TimeZoneCode;
        /// <summary>
        /// CrmDateTime is a separate type, so the local time is serialized in that type's own
        /// format, while TimeZoneCode goes out as a plain integer.
        /// </summary>
        public CrmDateTime LocalTime;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetBusinessEquipmentRequest : Request
    {
        public System.Guid EquipmentId;
        public System.Guid BusinessUnitId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MergeRequest : Request
    {
        public TargetMerge Target;
        public System.Guid SubordinateId;
        /// <summary>
        /// UpdateContent is typed as the base BusinessEntity, so the concrete entity assigned here
        /// decides which XML type is written.
        /// </summary>
        public BusinessEntity UpdateContent;
        /// <summary>
        /// Unlike ReturnDynamicEntities on other requests, this bool carries no attribute marker.
        /// It is therefore written as a child element, after UpdateContent, and always as "true" or
        /// "false".
        /// </summary>
        public bool PerformParentingChecks;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class WinOpportunityRequest : Request
    {
        public BusinessEntity OpportunityClose;
        public int Status;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CompoundUpdateDuplicateDetectionRuleRequest : Request
    {
        public TargetCompound Target;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class PublishXmlRequest : Request
    {
        public string ParameterXml;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ConvertQuoteToSalesOrderRequest : Request
    {
        public System.Guid QuoteId;
        public ColumnSetBase ColumnSet;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateTaskRequest : Request
    {
        public System.Guid EntityId;
        public TaskState TaskState;
        public int TaskStatus;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveParentGroupsResourceGroupRequest : Request
    {
        public System.Guid ResourceGroupId;
        public QueryBase Query;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveByTopIncidentSubjectKbArticleRequest : Request
    {
        public System.Guid SubjectId;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnDynamicEntities;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AssignUserRolesRoleRequest : Request
    {
        public System.Guid UserId;
        /// <summary>
        /// Serialized like MemberIds on AddMembersTeamRequest: a RoleIds wrapper with one item per
        /// Guid. A null array sends no RoleIds element, and an empty array sends an empty one.
        /// </summary>
        public System.Guid[] RoleIds;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CloseQuoteRequest : Request
    {
        public BusinessEntity QuoteClose;
        public int Status;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportTranslationsXmlWithProgressRequest : Request
    {
        public string ImportXml;
        public System.Guid ImportJobId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnlockInvoicePricingRequest : Request
    {
        public System.Guid InvoiceId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DetachFromQueueEmailRequest : Request
    {
        public System.Guid EmailId;
        public System.Guid QueueId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RouteRequest : Request
    {
        public TargetQueued Target;
        public System.Guid SourceQueueId;
        /// <summary>
        /// RouteType decides how the item is routed and is written as an enum name. EndpointId is
        /// still serialized whatever route type is chosen, because value-type fields are always
        /// emitted.
        /// </summary>
        public RouteType RouteType;
        public System.Guid EndpointId;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportTranslationsXmlRequest : Request
    {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RegisterSolutionRequest : Request
    {
        public BusinessEntity PluginAssembly;
        /// <summary>
        /// Each registration is written as a child item under a Steps element, in array order. A
        /// null array drops the element, and an empty array writes it with no children.
        /// </summary>
        public SdkMessageProcessingStepRegistration[] Steps;
    }
    /// <summary>
    /// These XmlInclude markers tell the serializer which concrete subclasses may stand in for this
    /// abstract type. It can then write and read the subclass's xsi:type on the CallerOrigin field.
    /// Assigning a subclass that is not listed makes serialization throw, so any new origin class
    /// needs its own marker here; the order of the markers does not matter.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OfflineOrigin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebServiceApiOrigin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AsyncServiceOrigin))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationOrigin))]
    public abstract class CallerOrigin
    {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class ApplicationOrigin : CallerOrigin
    {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class OfflineOrigin : CallerOrigin
    {
        /// <summary>
        /// The only origin subclass with data: when an OfflineOrigin is sent, its element carries
        /// this timestamp, while the other three origins serialize as empty typed elements.
        /// </summary>
        public CrmDateTime OfflineTimestamp;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class WebServiceApiOrigin : CallerOrigin
    {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class AsyncServiceOrigin : CallerOrigin
    {
    }
    /// <summary>
    /// Deriving from SoapHeader lets a SOAP client proxy place this object in the envelope header.
    /// The root element goes in the WebServices namespace, while the type itself is in CoreTypes.
    /// IsNullable lets a null header be written as an element marked nil instead of being dropped.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class CallerOriginToken : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Declared as the abstract base, so the XmlInclude list on CallerOrigin decides which
        /// concrete origins this header can carry.
        /// </summary>
        public CallerOrigin CallerOrigin;
    }
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class CorrelationToken : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Like CallerOriginToken, this header uses the WebServices namespace for its root element
        /// and CoreTypes for its type. Its three fields are written in the order declared: the
        /// Guid, then the CrmDateTime, then the integer Depth.
        /// </summary>
        public System.Guid CorrelationId;
        public CrmDateTime CorrelationUpdatedTime;
        /// <summary>
        /// Depth is a plain int with no bounds check here, so whatever value is set is sent
        /// unchanged.
        /// </summary>
        public int Depth;
    }
}
