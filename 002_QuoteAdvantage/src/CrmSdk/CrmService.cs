namespace QuoteAdvantage.CrmSdk {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// Client for the CRM 3.0 web service (the 2006 endpoint), shared by the web app, the editor
    /// and the installer. Document/literal SOAP: each method sends one element named after the
    /// operation in the WebServices namespace.
    /// </summary>
    [WebServiceBinding(Name="CrmServiceSoap", Namespace=CrmService.WebServicesNamespace)]
    [XmlInclude(typeof(BusinessEntity))]
    [XmlInclude(typeof(ColumnSetBase))]
    [XmlInclude(typeof(QueryBase))]
    public class CrmService : SoapHttpClientProtocol {

        /// <summary>
        /// Const because it is concatenated inside SoapDocumentMethod and XmlType arguments, which
        /// take only compile-time constants.
        /// </summary>
        public const string WebServicesNamespace = "http://schemas.microsoft.com/crm/2006/WebServices";

        /// <summary>
        /// The address comes from the appSetting QuoteAdvantage.CrmSdk.CrmService where one is set;
        /// callers that know the server set Url afterwards.
        /// </summary>
        public CrmService() {
            // Returns null when the key is missing.
            string url = System.Configuration.ConfigurationManager.AppSettings["QuoteAdvantage.CrmSdk.CrmService"];
            // A missing or empty setting leaves Url at its default, so the caller must set it
            // before the first call.
            if (url != null && url != "")
                this.Url = url;
        }

        [SoapDocumentMethod(WebServicesNamespace + "/Create", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("CreateResult")]
        public System.Guid Create(BusinessEntity entity) {
            return (System.Guid)this.Invoke("Create", new object[] { entity })[0];
        }

        /// <summary>
        /// With Wrapped parameters each C# parameter name becomes a child element name; renaming
        /// entityName, id or columnSet changes the request XML.
        /// </summary>
        [SoapDocumentMethod(WebServicesNamespace + "/Retrieve", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("RetrieveResult")]
        public BusinessEntity Retrieve(string entityName, System.Guid id, ColumnSetBase columnSet) {
            return (BusinessEntity)this.Invoke("Retrieve", new object[] { entityName, id, columnSet })[0];
        }

        [SoapDocumentMethod(WebServicesNamespace + "/RetrieveMultiple", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("RetrieveMultipleResult")]
        public BusinessEntityCollection RetrieveMultiple(QueryBase query) {
            // QueryBase is abstract; the QueryExpression passed in goes out with its xsi:type,
            // which works only because QueryBase lists it in XmlInclude.
            return (BusinessEntityCollection)this.Invoke("RetrieveMultiple", new object[] { query })[0];
        }

        [SoapDocumentMethod(WebServicesNamespace + "/Update", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Update(BusinessEntity entity) {
            // No result is returned, but a SOAP fault from the service still surfaces as a
            // SoapException.
            this.Invoke("Update", new object[] { entity });
        }

        [SoapDocumentMethod(WebServicesNamespace + "/Delete", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Delete(string entityName, System.Guid id) {
            this.Invoke("Delete", new object[] { entityName, id });
        }

        [SoapDocumentMethod(WebServicesNamespace + "/Execute", RequestNamespace=WebServicesNamespace, ResponseNamespace=WebServicesNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("Response")]
        public Response Execute(Request Request) {
            // The concrete Response type is picked from the returned xsi:type; cast it to the
            // response matching the request sent.
            return (Response)this.Invoke("Execute", new object[] { Request })[0];
        }
    }

    /// <summary>
    /// A new request type needs an entry here and its response an entry on Response; both lists
    /// must stay in step.
    /// </summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    [XmlInclude(typeof(WhoAmIRequest))]
    [XmlInclude(typeof(RetrieveRequest))]
    [XmlInclude(typeof(RetrieveMultipleRequest))]
    [XmlInclude(typeof(ImportXmlRequest))]
    [XmlInclude(typeof(PublishXmlRequest))]
    public abstract class Request {
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    [XmlInclude(typeof(WhoAmIResponse))]
    [XmlInclude(typeof(RetrieveResponse))]
    [XmlInclude(typeof(RetrieveMultipleResponse))]
    [XmlInclude(typeof(ImportXmlResponse))]
    [XmlInclude(typeof(PublishXmlResponse))]
    public abstract class Response {
    }

    /// <summary>
    /// No fields; the reply is a WhoAmIResponse.
    /// </summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class WhoAmIRequest : Request {
    }

    /// <summary>The calling user and the business unit and organization it belongs to.</summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class WhoAmIResponse : Response {
        public System.Guid UserId;
        public System.Guid BusinessUnitId;
        public System.Guid OrganizationId;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class RetrieveRequest : Request {
        public TargetRetrieve Target;
        public ColumnSetBase ColumnSet;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class RetrieveResponse : Response {
        public BusinessEntity BusinessEntity;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class RetrieveMultipleRequest : Request {
        public QueryBase Query;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class RetrieveMultipleResponse : Response {
        public BusinessEntityCollection BusinessEntityCollection;
    }

    /// <summary>Imports customizations; ParameterXml names what of CustomizationXml to take.</summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class ImportXmlRequest : Request {
        public string CustomizationXml;
        public string ParameterXml;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class ImportXmlResponse : Response {
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class PublishXmlRequest : Request {
        public string ParameterXml;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class PublishXmlResponse : Response {
    }

    /// <summary>
    /// EntityId is the id of the single record these targets retrieve.
    /// </summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveDisplayString : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveMonthlyFiscalCalendar : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveProduct : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveQuarterlyFiscalCalendar : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveRelationshipRole : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveResourceSpec : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveSalesLiterature : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveSubject : TargetRetrieve { public System.Guid EntityId; }
    [XmlType(Namespace=CrmService.WebServicesNamespace)] public class TargetRetrieveTemplate : TargetRetrieve { public System.Guid EntityId; }
}
