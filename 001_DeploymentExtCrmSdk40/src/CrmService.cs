/*
 * Holds the reply classes that XmlSerializer fills from a CRM web service's responses, one class
 * per request kind, each deriving from Response. The classes have no methods or logic. All
 * behavior comes from how the serializer matches XML names and namespaces to them. Each class gets
 * its XML type namespace from XmlTypeAttribute and its type name from the class name. Each public
 * field becomes a child element named after the field. Fields that carry entity data override the
 * element namespace with XmlElementAttribute, so the entity elements are qualified differently
 * from the class's own elements.
 */
namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// The attribute sets only Namespace, so the XML type name is the class name itself. Renaming
    /// this class changes the qualified type name it maps to. It declares no fields, so it carries
    /// only what Response provides.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateSdkMessageProcessingStepResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetParentSystemUserResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CompoundUpdateDuplicateDetectionRuleResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RollupResponse : Response {
        
        /// <summary>
        /// XmlElementAttribute changes only the namespace here. The element keeps the field name
        /// BusinessEntityCollection but must be qualified by the namespace given on this attribute,
        /// not the class's. An element with the same local name in the class namespace will not
        /// bind to this field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateSystemUserResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class QueryScheduleResponse : Response {
        
        /// <summary>
        /// An array field is written as a wrapper element named TimeInfos, with one child per item.
        /// If the wrapper is missing, the field is left null rather than set to an empty array.
        /// Callers should expect both null and a zero-length array.
        /// </summary>
        public TimeInfo[] TimeInfos;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateUserQueryResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SearchByBodyKbArticleResponse : Response {
        
        /// <summary>
        /// Same pattern as the other collection fields: the element namespace comes from this
        /// attribute, not from the enclosing type. Dropping the attribute would move the expected
        /// element into the class namespace and leave the field null after reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UpdateUserSettingsSystemUserResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GenerateInvoiceFromOpportunityResponse : Response {
        
        /// <summary>
        /// A single BusinessEntity element rather than a collection, qualified by the attribute's
        /// namespace. When it is absent the field stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MakeAvailableToOrganizationReportResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LocalTimeFromUtcTimeResponse : Response {
        
        /// <summary>
        /// No member attribute, so the element is named LocalTime and lives in the namespace
        /// declared on this class.
        /// </summary>
        public CrmDateTime LocalTime;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveUserPrivilegesResponse : Response {
        
        /// <summary>
        /// Read from a wrapper element named RolePrivileges holding one child per item. A missing
        /// wrapper leaves null.
        /// </summary>
        public RolePrivilege[] RolePrivileges;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStatePriceLevelResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ConvertQuoteToSalesOrderResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class IsValidStateTransitionResponse : Response {
        
        /// <summary>
        /// Because bool is a value type, a reply that omits this element leaves IsValid at false.
        /// That looks the same as an explicit false answer.
        /// </summary>
        public bool IsValid;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class QualifyMemberListResponse : Response {
    }
    
    /// <summary>
    /// A reply to this message binds with no child elements read. Any extra elements it holds are
    /// skipped, because XmlSerializer ignores unknown elements by default rather than failing.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class PublishAllXmlResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CancelSalesOrderResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CleanUpBulkOperationResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportCompressedTranslationsXmlWithProgressResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateEmailResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveSubGroupsResourceGroupResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CopyMembersListResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateSalesOrderResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveUserSettingsSystemUserResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateCampaignResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveRelatedResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveFormXmlResponse : Response {
        
        /// <summary>
        /// The form markup arrives as element text, not as nested XML. It is escaped on the wire,
        /// so "&lt;form&gt;" travels as "&amp;lt;form&amp;gt;" and is restored on reading. The
        /// caller needs a separate parse to work with it.
        /// </summary>
        public string FormXml;
        
        /// <summary>
        /// A missing element leaves this at 0, because an int field starts at its default and is
        /// only assigned when its element is found.
        /// </summary>
        public int CustomizationLevel;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveParentResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveInstalledLanguagePacksResponse : Response {
        
        /// <summary>
        /// An int array is written as a wrapper named after the field, with each number in its own
        /// child element named for the primitive type. The field name itself fixes the wrapper
        /// element's name.
        /// </summary>
        public int[] RetrieveInstalledLanguagePacks;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateOpportunityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveMemberListResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetReportHistoryLimitResponse : Response {
        
        /// <summary>
        /// Plain int element. It defaults to 0 when absent, so 0 cannot be told apart from a
        /// missing value.
        /// </summary>
        public int HistoryLimit;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemovePrivilegeRoleResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveLocLabelsResponse : Response {
        
        public CrmLabel Label;
    }
    
    /// <summary>
    /// Not a Response subclass. It is a nested value type reached through
    /// RetrieveLocLabelsResponse.Label, and the serializer uses the same class-name-plus-namespace
    /// rule to map it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmLabel {
        
        /// <summary>
        /// The full set of labels, one child element per LocLabel. Null when the wrapper element is
        /// absent.
        /// </summary>
        public LocLabel[] LocLabels;
        
        /// <summary>
        /// A single label held apart from the array. Nothing in this class ties it to an entry of
        /// LocLabels, so it is read as an independent element.
        /// </summary>
        public LocLabel UserLocLabel;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LocLabel {
        
        public string Label;
        
        /// <summary>
        /// Each label pairs its text with a language code element of type CrmNumber. Both are
        /// optional on reading and stay null if missing.
        /// </summary>
        public CrmNumber LanguageCode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveItemCampaignActivityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateCampaignActivityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AutoMapEntityResponse : Response {
    }
    
    /// <summary>
    /// Carries only an identifier for the started job, not the duplicates found.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class BulkDetectDuplicatesResponse : Response {
        
        /// <summary>
        /// Guid fields are written and read as the standard 36-character hyphenated text form. A
        /// missing element leaves the Guid default.
        /// </summary>
        public System.Guid JobId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ResetDataFiltersResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateQuoteResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CompoundUpdateResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveDeprovisionedLanguagesResponse : Response {
        
        public int[] RetrieveDeprovisionedLanguages;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LockSalesOrderPricingResponse : Response {
    }
    
    /// <summary>
    /// The version comes back as free text. No parsing or format check happens in this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveVersionResponse : Response {
        
        public string Version;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DownloadReportDefinitionResponse : Response {
        
        public string BodyText;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class BackgroundSendEmailResponse : Response {
        
        /// <summary>
        /// The entities travel in this collection element, qualified by the attribute's namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
        
        /// <summary>
        /// The flags travel in a separate wrapper of bool children. The two arrays are read
        /// independently, and no count match between them is enforced here.
        /// </summary>
        public bool[] HasAttachments;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddProductToKitResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportCompressedTranslationsXmlResponse : Response {
        
        /// <summary>
        /// DataType base64Binary makes the serializer encode the bytes as base64 text. Three bytes
        /// become four characters, and ten bytes become sixteen because the last partial group is
        /// padded. The field is null when the element is missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportCompressedXml;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class WinQuoteResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SendEmailResponse : Response {
        
        public string Subject;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RemoveProductFromKitResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateRelationshipRoleResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetQuantityDecimalResponse : Response {
        
        /// <summary>
        /// A missing element reads as 0.
        /// </summary>
        public int Quantity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnlockSalesOrderPricingResponse : Response {
    }
    
    /// <summary>
    /// Empty reply: success is signalled by receiving this type without a fault, since the class
    /// declares no data.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AssociateEntitiesResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExecuteByIdUserQueryResponse : Response {
        
        /// <summary>
        /// The field is literally named String, so the element it reads is named String as well.
        /// Renaming the field would change the element it matches.
        /// </summary>
        public string String;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class FulfillSalesOrderResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UnregisterSolutionResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExpandCalendarResponse : Response {
        
        /// <summary>
        /// Element matching is case-sensitive, so this lowercase field binds only to an element
        /// spelled result. Capitalising the field name would stop it reading the payload and leave
        /// it null.
        /// </summary>
        public TimeInfo[] result;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SendFaxResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CreateActivitiesListResponse : Response {
        
        /// <summary>
        /// Returns only the Guid of the bulk operation created, written as hyphenated text.
        /// </summary>
        public System.Guid BulkOperationId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveBusinessHierarchyBusinessUnitResponse : Response {
        
        /// <summary>
        /// Qualified by the attribute's namespace like every other BusinessEntityCollection field
        /// in this file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AssignResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ConvertKitToProductResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetLocLabelsResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MakeUnavailableToOrganizationTemplateResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetBusinessEquipmentResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetSalesOrderProductsFromOpportunityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateAccountResponse : Response {
    }
    
    /// <summary>
    /// No fields. Receiving this type without a fault is the whole result of a delete.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DeleteResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ValidateResponse : Response {
        
        /// <summary>
        /// Wrapper element named Result with one ValidationResult child per item. An absent wrapper
        /// leaves null, not an empty array.
        /// </summary>
        public ValidationResult[] Result;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrievePrincipalAccessResponse : Response {
        
        /// <summary>
        /// No member attribute, so the element is named AccessRights in the class namespace.
        /// </summary>
        public AccessRights AccessRights;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveLicenseInfoResponse : Response {
        
        /// <summary>
        /// The two counts are separate int elements. Each defaults to 0 when absent, and this class
        /// enforces no relation between them.
        /// </summary>
        public int AvailableCount;
        
        public int GrantedLicenseCount;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrievePrivilegeSetResponse : Response {
        
        /// <summary>
        /// Element qualified by the attribute's namespace; null when missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CreateWorkflowFromTemplateResponse : Response {
        
        /// <summary>
        /// Guid read from its hyphenated text form.
        /// </summary>
        public System.Guid Id;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveAvailableLanguagesResponse : Response {
        
        /// <summary>
        /// Wrapper LocaleIds holding one int child per locale id; null when the wrapper is absent.
        /// </summary>
        public int[] LocaleIds;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExecuteWorkflowResponse : Response {
        
        public System.Guid Id;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveDuplicatesResponse : Response {
        
        /// <summary>
        /// Same namespace override as the other collections, but the element is named
        /// DuplicateCollection after the field, not BusinessEntityCollection. Renaming the field to
        /// match the others would break binding.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection DuplicateCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateLetterResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveSubsidiaryUsersBusinessUnitResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    /// <summary>
    /// No fields. Only the response type is carried.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class UpdateResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportAllXmlResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GrantAccessResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveByResourceResourceGroupResponse : Response {
        
        /// <summary>
        /// Element qualified by the attribute's namespace, named after the field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateServiceAppointmentResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateMailMergeTemplateResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SendEmailFromTemplateResponse : Response {
        
        /// <summary>
        /// Guid read from its hyphenated text form.
        /// </summary>
        public System.Guid Id;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateInvoiceResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateImportMapResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetDecryptionKeyResponse : Response {
        
        /// <summary>
        /// Carried as plain element text with no decoding in this class.
        /// </summary>
        public string Key;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetAllTimeZonesWithDisplayNameResponse : Response {
        
        /// <summary>
        /// Same attribute-driven namespace as the other collection fields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ReassignObjectsSystemUserResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateTransactionCurrencyResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateContactResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveExchangeRateResponse : Response {
        
        /// <summary>
        /// decimal keeps base-10 digits exactly, so a rate written as 1.2345 reads back as exactly
        /// 1.2345, with no binary rounding as a double would have. Absent means 0m.
        /// </summary>
        public decimal ExchangeRate;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveAllChildUsersSystemUserResponse : Response {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddItemCampaignResponse : Response {
        
        /// <summary>
        /// Guid read from its hyphenated text form; left at its default if the element is missing.
        /// </summary>
        public System.Guid CampaignItemId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AddMemberListResponse : Response {
        
        public System.Guid Id;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TransformImportResponse : Response {
        
        /// <summary>
        /// Guid read from its hyphenated text form.
        /// </summary>
        public System.Guid AsyncOperationId;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RenewContractResponse : Response {
        
        /// <summary>
        /// A single entity element qualified by the attribute's namespace; null when absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntity BusinessEntity;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetBusinessSystemUserResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SetStateDynamicEntityResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LogSuccessBulkOperationResponse : Response {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class QueryExpressionToFetchXmlResponse : Response {
        
        /// <summary>
        /// The query markup comes back as escaped element text. It must be parsed separately to be
        /// used as XML.
        /// </summary>
        public string FetchXml;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class GetHeaderColumnsImportFileResponse : Response {
        
        /// <summary>
        /// Wrapper Columns with one string child per header column. Column order follows document
        /// order of the children, and an absent wrapper leaves null.
        /// </summary>
        public string[] Columns;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveMultipleResponse : Response {
        
        /// <summary>
        /// The general multi-record reply. The collection element must be in the attribute's
        /// namespace, and when it is missing the field is null rather than an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
        public BusinessEntityCollection BusinessEntityCollection;
    }
}
