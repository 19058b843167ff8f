/*
 * Defines a family of XML-serializable types that identify one record by entity kind and Guid.
 * They all share an abstract base with no members, and each subclass carries the record's id in a
 * public EntityId field. An instance of a subclass can be assigned wherever TargetRetrieve is
 * declared. XmlSerializer then writes it with an xsi:type attribute naming the concrete class, so
 * the entity kind travels as the type name and the record as the EntityId element.
 * TargetRetrieveDynamic instead carries the kind as an EntityName string next to the id, so one
 * class serves any kind. The XmlInclude list on the base and the matching XmlType namespace on
 * every class must stay in step for this to work.
 */
namespace QuoteAdvantage.CrmSdk {
    // XmlSerializer builds its mapping only from the declared type and the types it is told about.
    // Each XmlInclude here registers one subclass as a legal substitute for TargetRetrieve. If a
    // subclass is missing from this list, serializing it through a base-typed member throws
    // InvalidOperationException saying the type was not expected. Reading an xsi:type that names
    // it fails the same way. Any new subclass has to be added here as well as declared. The order
    // of these attributes does not affect the output.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerOpportunityRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResourceGroup))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRelationshipRoleMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePhoneCall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBusinessUnitNewsArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuoteClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuoteDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDynamic))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWFProcessInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDiscountType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesOrderDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSemiAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePrivilege))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkOperationLog))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAnnualFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaignActivity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerRelationship))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveFixedMonthlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveConstraintBasedGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUoMSchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveLetter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunityClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveEmail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResource))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveInvoice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCustomerAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSavedQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUoM))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveUserQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticleTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCompetitor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContract))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveEquipment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrievePluginType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveActivityMimeAttachment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBusinessUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContact))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveServiceAppointment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTerritory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveInvoiceDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContractDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQueueItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveBulkOperation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveIncident))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaignResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesLiteratureItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunityProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDiscount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveContractTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveFax))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveCampaign))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOpportunity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveActivityPointer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveOrderClose))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveIncidentResolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQueue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSystemUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveLead))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveProductPriceLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveWFProcess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveKbArticleComment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveResourceSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveDisplayString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveQuarterlyFiscalCalendar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSalesLiterature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveRelationshipRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetRetrieveSubject))]
    public abstract class TargetRetrieve {
    }

    /// <summary>
    /// The XmlType namespace qualifies the type name that appears in xsi:type. It must match the
    /// namespace on the base and on the other subclasses. If it differs, the class is written under
    /// a different qualified name, and a reader built from these same classes would no longer map
    /// the incoming type to it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveRelationshipRoleMap : TargetRetrieve {

        /// <summary>
        /// XmlSerializer writes this public field as a child element named EntityId, with the Guid
        /// in its hyphenated text form. Guid is a value type, so the element is written even when
        /// the field was never assigned; there is no way to mark it absent. On reading, text that
        /// is not a valid Guid makes deserialization throw InvalidOperationException wrapping the
        /// parse error.
        /// </summary>
        public System.Guid EntityId;
    }

    /// <summary>
    /// With no TypeName set on XmlType, the class name itself is the xsi:type value, here
    /// TargetRetrievePhoneCall. Renaming the class therefore changes the XML it produces and the
    /// XML it accepts. Keeping the wire name after a rename would need an explicit TypeName on the
    /// attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrievePhoneCall : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// XmlSerializer creates this class through its implicit public parameterless constructor when
    /// reading. Adding a constructor that takes arguments removes that implicit one. The serializer
    /// would then refuse the type unless a parameterless constructor is declared explicitly.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveQuote : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveBusinessUnitNewsArticle : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveQuoteClose : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveQuoteDetail : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// This is the only subclass with two fields. The entity kind goes into EntityName as data, so
    /// one class can target any kind, while each other subclass in this file fixes the kind by its
    /// type name. XmlSerializer writes fields in declaration order, giving EntityName first and
    /// EntityId second. Swapping the two declarations swaps the elements in the output, which a
    /// strict schema sequence may reject.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveDynamic : TargetRetrieve {

        /// <summary>
        /// A string is a reference type and the field has no XmlElement IsNullable setting. So when
        /// EntityName is null, XmlSerializer writes no element for it at all rather than an empty
        /// or nil element. On reading, a missing element leaves the field null.
        /// </summary>
        public string EntityName;

        /// <summary>
        /// EntityId is written after EntityName because of declaration order. When reading, a
        /// missing EntityId element leaves the field at whatever the parameterless constructor set,
        /// without any error.
        /// </summary>
        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveWFProcessInstance : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveDiscountType : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveList : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSite : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSalesOrderDetail : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSemiAnnualFiscalCalendar : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrievePrivilege : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveRole : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveBulkOperationLog : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// This class sits in a different position in the XmlInclude list than in the declarations
    /// below. Neither order matters, because the serializer matches by type and by qualified type
    /// name, not by position.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveBulkOperation : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveAnnualFiscalCalendar : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCampaignActivity : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSalesOrder : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCustomerRelationship : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveFixedMonthlyFiscalCalendar : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrievePriceLevel : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveConstraintBasedGroup : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveUoMSchedule : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveLetter : TargetRetrieve {

        /// <summary>
        /// XmlSerializer reads and writes only public fields it can assign. Making EntityId
        /// readonly, private or internal would make the serializer skip it silently. The element
        /// would then disappear from the output and be ignored on input, with no exception raised.
        /// </summary>
        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveOpportunityClose : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveEmail : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveAppointment : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveResource : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveInvoice : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCustomerAddress : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSavedQuery : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCalendar : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveUoM : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveUserQuery : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveKbArticleTemplate : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCompetitor : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveContract : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveEquipment : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrievePluginType : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCustomerOpportunityRole : TargetRetrieve {

        /// <summary>
        /// Instances are plain mutable objects with a public field and no validation. Whatever
        /// value is in EntityId at the moment of serialization is what gets written. Code that
        /// reuses one instance for several operations must set the field before each one.
        /// </summary>
        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveActivityMimeAttachment : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveBusinessUnit : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveContact : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveServiceAppointment : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveTerritory : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveInvoiceDetail : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveContractDetail : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveQueueItem : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveResourceGroup : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// Extra child elements in incoming XML for this type are not an error. XmlSerializer skips
    /// elements it has no field for and raises its UnknownElement event instead of failing, so only
    /// EntityId is ever populated.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveIncident : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCampaignResponse : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSalesLiteratureItem : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveAccount : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveOpportunityProduct : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveDiscount : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveContractTemplate : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveTeam : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveFax : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveCampaign : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveService : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// The type is not sealed, so it could be subclassed further. A further subclass would still
    /// need its own XmlInclude on the base (or on this class) before XmlSerializer would accept it
    /// in place of TargetRetrieve.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveOrganization : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveOpportunity : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// The base class has no members, so holding a TargetRetrieve reference gives no access to
    /// EntityId. Code reading the id must cast to the concrete subclass, for example with a type
    /// check, and must handle TargetRetrieveDynamic separately for its extra EntityName.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveActivityPointer : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveKbArticle : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveOrderClose : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveAnnotation : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveIncidentResolution : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveQueue : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveTask : TargetRetrieve {

        public System.Guid EntityId;
    }

    /// <summary>
    /// TargetRetrieve is abstract, so XmlSerializer cannot create it directly. An element declared
    /// as the base must carry xsi:type naming a class like this one, or deserialization throws
    /// because it cannot instantiate an abstract type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveSystemUser : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveLead : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveProductPriceLevel : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveWFProcess : TargetRetrieve {

        public System.Guid EntityId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class TargetRetrieveKbArticleComment : TargetRetrieve {

        /// <summary>
        /// Example: new TargetRetrieveKbArticleComment { EntityId = id } assigned to a
        /// TargetRetrieve member serializes as that member's element with xsi:type set to
        /// TargetRetrieveKbArticleComment. The qualified name uses the namespace from XmlType, and
        /// the element has one EntityId child holding id in hyphenated form. Reading that XML back
        /// yields a TargetRetrieveKbArticleComment with the same id.
        /// </summary>
        public System.Guid EntityId;
    }
}
