namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    // The parts of the CRM 4.0 (2007 endpoint) proxy that no other file of it holds: the service
    // client, its header, the request/response bases and the types the other files name. Only the
    // members callers use are here.

    /// <summary>
    /// Client for the CRM 4.0 web service (the 2007 endpoint). Document/literal SOAP: Execute sends
    /// one Request element, with the CrmAuthenticationToken header naming the organization.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="CrmServiceSoap", Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The SoapHeader attribute on Execute names this field by string, so renaming it means
        /// changing that string too; otherwise no header is sent.
        /// </summary>
        public CrmAuthenticationToken CrmAuthenticationTokenValue;

        /// <summary>
        /// Only Execute carries the header; it is read from CrmAuthenticationTokenValue when the
        /// call is made, so set that before calling.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CrmAuthenticationTokenValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/crm/2007/WebServices/Execute", RequestNamespace="http://schemas.microsoft.com/crm/2007/WebServices", ResponseNamespace="http://schemas.microsoft.com/crm/2007/WebServices", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public Response Execute(Request Request) {
            // Invoke returns the out values of the wrapped response; element 0 is the Response
            // element, typed by its xsi:type.
            return (Response)this.Invoke("Execute", new object[] { Request })[0];
        }
    }

    /// <summary>
    /// Sent as a SOAP header on every call: element in the WebServices namespace, its children in
    /// CoreTypes (like CallerOriginToken). AuthenticationType 0 is Active Directory.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/CoreTypes")]
    public class CrmAuthenticationToken : System.Web.Services.Protocols.SoapHeader {
        public int AuthenticationType;
        /// <summary>
        /// Names the organization the call runs in; one client serves one organization unless this
        /// is changed between calls.
        /// </summary>
        public string OrganizationName;
    }

    /// <summary>
    /// XmlSerializer can only write a Request subclass listed here; sending an unlisted type throws
    /// before anything is sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrieveVersionRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportXmlRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportXmlRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PublishXmlRequest))]
    public abstract class Request {
    }

    /// <summary>
    /// Each Response subclass the service may return must be listed here, or reading a response
    /// with that xsi:type fails.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrieveVersionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExportXmlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportXmlResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PublishXmlResponse))]
    public abstract class Response {
    }

    /// <summary>
    /// Has no fields, so it goes out as an empty Request element carrying only its xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RetrieveVersionRequest : Request {
    }

    /// <summary>
    /// ParameterXml names the entities, nodes and settings to export.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ExportXmlRequest : Request {
        public string ParameterXml;
    }

    /// <summary>
    /// ParameterXml names what of CustomizationXml is taken.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportXmlRequest : Request {
        public string CustomizationXml;
        public string ParameterXml;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public abstract class BusinessEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class BusinessEntityCollection {
    }

    /// <summary>
    /// This type and the query, scheduling and moniker types below keep their 2006 namespaces even
    /// on the 2007 endpoint; the namespace is part of the type's XML name, so it must match the
    /// schema exactly.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDateTime {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class PagingInfo {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class LinkEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class FilterExpression {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public class OrderExpression {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRollupSalesOrderByContact))]
    public abstract partial class TargetRollup {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public abstract class TargetMerge {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public class TraceInfo {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public class SearchResults {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/CoreTypes")]
    public class Moniker {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class salesorder : BusinessEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class invoice : BusinessEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class invoicedetail : BusinessEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class duplicaterule : BusinessEntity {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class duplicaterulecondition : BusinessEntity {
    }

    /// <summary>
    /// XmlSerializer writes and reads enum members by name, so a member name must match the
    /// schema's text exactly; reordering members does not change the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum TaskState {
        Open,
        Completed,
        Canceled,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Scheduling")]
    public enum TimeCode {
        Available,
        Busy,
        Unavailable,
        Filter,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum TransactionCurrencyState {
        Active,
        Inactive,
    }

    /// <summary>
    /// Only Active can be read; any other text for this type makes deserialization fail.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum TransformationMappingState {
        Active,
    }

    /// <summary>
    /// Member names are the wire values; adding a member only matters if the service sends that
    /// name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum WFProcessInstanceState {
        Initial,
        Active,
        Waiting,
        Paused,
        Completed,
        Aborted,
        Failure,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public enum WFProcessState {
        Active,
        Inactive,
        Disabled,
    }
}
