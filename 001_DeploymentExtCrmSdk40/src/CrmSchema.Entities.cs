/*
 * Plain data classes that XmlSerializer turns into XML and reads back from it, for the bodies
 * exchanged with the CRM web service: one class per entity, plus one small wrapper for each entity
 * state. No class here has methods or logic. Each public field becomes a child element with the
 * field's name, and a field left null is not written at all. Each class name becomes the XML type
 * name inside the CRM web services namespace that XmlTypeAttribute sets, and every entity class
 * derives from BusinessEntity. Callers fill only the fields they mean to send, and after a
 * response is read, any element that was absent leaves its field null.
 */
namespace DeploymentExt.CrmSdk40 {
    /// <summary>Dependency between an attribute (field) in one entity and a process (workflow). For example, a process should not be deleted because it contains steps to set the value of a field that is of a custom type.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class workflowdependency : BusinessEntity {
        
        /// <summary>
        /// Every field in this class is a reference type, so a new instance serializes with no
        /// child elements. Only fields assigned before sending appear in the XML. Because
        /// XmlTypeAttribute gives no TypeName, the class name is the XML type name, and renaming
        /// the class or a field changes what goes on the wire.
        /// </summary>
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// The name fields are plain strings with no checks here. An empty string is written as an
        /// empty element, while null omits the element, so the two are not interchangeable.
        /// </summary>
        public string customentityname;
        
        public string dependentattributename;
        
        public string dependententityname;
        
        public string entityattributes;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// Here owningbusinessunit and owninguser are UniqueIdentifier, while letter, contract,
        /// report and others declare owningbusinessunit as a Lookup. Code that copies a same-named
        /// field between entities cannot assign one to the other directly.
        /// </summary>
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public string parametername;
        
        public string parametertype;
        
        public string relatedattributename;
        
        public string relatedentityname;
        
        /// <summary>
        /// References to other records are Lookups, which is a different type from the Key that
        /// workflowdependencyid uses for this record's own identifier.
        /// </summary>
        public Lookup sdkmessageid;
        
        public Picklist type;
        
        /// <summary>
        /// workflowdependencyid is the only Key-typed field in this class; every other id here is a
        /// Lookup.
        /// </summary>
        public Key workflowdependencyid;
        
        public Lookup workflowid;
    }
    
    /// <summary>Contains individual sync start time, end time and result for an email synchronization for an email message. This information is available only for synchronization done by background sync. </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class subscriptionsyncinfo : BusinessEntity {
        
        /// <summary>
        /// The counts, size and id are CrmNumber wrappers, and the two times are CrmDateTime.
        /// Nothing here derives one value from another, for example the duration from starttime and
        /// endtime.
        /// </summary>
        public CrmNumber datasize;
        
        public CrmNumber deleteobjectcount;
        
        public CrmDateTime endtime;
        
        public CrmNumber insertobjectcount;
        
        public CrmDateTime starttime;
        
        public Lookup subscriptionid;
        
        /// <summary>
        /// The identifier here is a CrmNumber, not a Key as in the other entities of this file.
        /// Code that assumes every entity's id field is a Key will not handle this class.
        /// </summary>
        public CrmNumber subscriptionsyncinfoid;
        
        /// <summary>
        /// A null syncresult omits the element, while a CrmBoolean holding false still writes it,
        /// so "no value" and "false" stay distinct on the wire.
        /// </summary>
        public CrmBoolean syncresult;
        
        /// <summary>
        /// Every class in this file that declares timezoneruleversionnumber also declares
        /// utcconversiontimezonecode. Both are plain CrmNumber fields that this class never reads.
        /// </summary>
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>This is the standard Letter entity. Used to record letters either sent or received by users or contacts.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class letter : BusinessEntity {
        
        /// <summary>
        /// The record's own Key is named activityid rather than letterid; task uses the same name.
        /// </summary>
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        public CrmDateTime actualstart;
        
        public string address;

        /// <summary>
        /// XmlArrayItemAttribute makes bcc a wrapper element holding one activityparty child per
        /// array item. IsNullable=false means an item is never written with xsi:nil. A null array
        /// omits the wrapper, while an empty array writes an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] bcc;
        
        public string category;

        /// <summary>
        /// cc has the same wrapper shape as bcc, from and to.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] cc;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmBoolean directioncode;

        /// <summary>
        /// from, bcc, cc and to differ only in their element names. The role of each party comes
        /// only from the array it sits in, and nothing here checks that a party ended up in the
        /// right one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] from;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// The owner uses the Owner type, unlike createdby and modifiedby, which are Lookups.
        /// </summary>
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public Picklist prioritycode;
        
        public Lookup regardingobjectid;
        
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public Lookup serviceid;
        
        /// <summary>
        /// The state is wrapped in LetterStateInfo so that one element can carry both the enum
        /// value and its display text. statuscode uses the shared Status type.
        /// </summary>
        public LetterStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        public UniqueIdentifier subscriptionid;
        
        public CrmNumber timezoneruleversionnumber;

        /// <summary>
        /// to has the same wrapper shape as the other activityparty arrays.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] to;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Serializes as an element whose text content is the LetterState value and whose
    /// formattedvalue attribute holds display text. Every StateInfo class in this file repeats this
    /// shape and varies only the enum type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LetterStateInfo {
        
        /// <summary>
        /// XmlAttributeAttribute writes this field as an attribute on the state element, and the
        /// attribute is left out when the field is null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        /// <summary>
        /// XmlTextAttribute makes the enum value the element's text. Because Value is a value type
        /// it is always written, even when never assigned. XmlSerializer writes an enum by its
        /// member name and throws when it reads text that matches no member.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public LetterState Value;
    }
    
    /// <summary>This is the standard Team entity. A team contains records that all team members can access.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class team : BusinessEntity {
        
        /// <summary>
        /// team refers to its business unit through the Lookup businessunitid, while its own
        /// identifier is the Key teamid.
        /// </summary>
        public Lookup businessunitid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public string emailaddress;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        /// <summary>
        /// organizationid here is a UniqueIdentifier, whereas constraintbasedgroup, businessunit,
        /// kbarticle and several others declare it as a Lookup.
        /// </summary>
        public UniqueIdentifier organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public Key teamid;
    }
    
    /// <summary>This is the standard Contract entity. The contract defines the terms and nature of the contractual relationship.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class contract : BusinessEntity {
        
        /// <summary>
        /// The class only carries dates such as activeon, billingstarton, billingendon, cancelon
        /// and expireson, and it imposes no order among them.
        /// </summary>
        public CrmDateTime activeon;
        
        public Picklist allotmenttypecode;
        
        /// <summary>
        /// billingcustomerid and customerid use the Customer type rather than Lookup, so they
        /// cannot be assigned from the Lookup fields of other entities.
        /// </summary>
        public Customer billingcustomerid;
        
        public CrmDateTime billingendon;
        
        public Picklist billingfrequencycode;
        
        public CrmDateTime billingstarton;
        
        public Lookup billtoaddress;
        
        public CrmDateTime cancelon;
        
        public Key contractid;
        
        public string contractlanguage;
        
        public string contractnumber;
        
        public Picklist contractservicelevelcode;
        
        public string contracttemplateabbreviation;
        
        public Lookup contracttemplateid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Customer customerid;
        
        public CrmNumber duration;
        
        public string effectivitycalendar;
        
        /// <summary>
        /// exchangerate is a CrmDecimal stored alongside the money fields, and nothing in this
        /// class applies it.
        /// </summary>
        public CrmDecimal exchangerate;
        
        public CrmDateTime expireson;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmMoney netprice;
        
        /// <summary>
        /// Each money field has a _base partner, such as netprice and netprice_base. The class
        /// computes neither from the other, so assigning netprice leaves netprice_base null unless
        /// it is set as well.
        /// </summary>
        public CrmMoney netprice_base;
        
        /// <summary>
        /// originatingcontract is a Lookup and is serialized like the other references.
        /// </summary>
        public Lookup originatingcontract;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public Lookup serviceaddress;
        
        /// <summary>
        /// The state uses ContractStateInfo, and the status uses the shared Status type.
        /// </summary>
        public ContractStateInfo statecode;
        
        public Status statuscode;
        
        public CrmNumber timezoneruleversionnumber;
        
        public string title;
        
        public CrmMoney totaldiscount;
        
        public CrmMoney totaldiscount_base;
        
        public CrmMoney totalprice;
        
        public CrmMoney totalprice_base;
        
        public Lookup transactioncurrencyid;
        
        /// <summary>
        /// allotmenttypecode, billingfrequencycode, contractservicelevelcode, effectivitycalendar
        /// and usediscountaspercentage have the same names and types in contracttemplate, so their
        /// values can be copied across field by field.
        /// </summary>
        public CrmBoolean usediscountaspercentage;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with ContractState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ContractStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ContractState Value;
    }
    
    /// <summary>This is the standard Constraint Based Distribution entity.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class constraintbasedgroup : BusinessEntity {
        
        public Lookup businessunitid;
        
        public Key constraintbasedgroupid;
        
        /// <summary>
        /// constraints is a single free-text string that nothing here parses or validates. Markup
        /// characters inside it are escaped by the serializer rather than written as nested
        /// elements.
        /// </summary>
        public string constraints;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public Picklist grouptypecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
    }
    
    /// <summary>This is the standard Duplicate entity. Duplicate contains information about two potential duplicate records detected at create or update time. As more records are created, the likelihood that the same entity as already exists in CRM may be created increases.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class duplicaterecord : BusinessEntity {
        
        /// <summary>
        /// The two records being compared are the Lookups baserecordid and duplicaterecordid. The
        /// Key of this entity is duplicateid, not duplicaterecordid, even though the class is named
        /// duplicaterecord.
        /// </summary>
        public Lookup asyncoperationid;
        
        public Lookup baserecordid;
        
        public CrmDateTime createdon;
        
        public Key duplicateid;
        
        public Lookup duplicaterecordid;
        
        public Lookup duplicateruleid;
        
        /// <summary>
        /// As in workflowdependency, the ownership fields here are UniqueIdentifier rather than
        /// Lookup.
        /// </summary>
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
    }
    
    /// <summary>This is the standard Business Unit entity. A business unit is an organizational container for business entities such as sales, service, human resources, purchasing, and accounting.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class businessunit : BusinessEntity {
        
        /// <summary>
        /// Two address blocks, address1_ and address2_, repeat the same suffixes with the same
        /// types, and each has its own Key addressid. This class therefore declares three Key
        /// fields: the two address keys and businessunitid.
        /// </summary>
        public Key address1_addressid;
        
        public Picklist address1_addresstypecode;
        
        public string address1_city;
        
        public string address1_country;
        
        public string address1_county;
        
        public string address1_fax;
        
        /// <summary>
        /// Latitude and longitude are CrmFloat, and nothing here checks their range.
        /// </summary>
        public CrmFloat address1_latitude;
        
        public string address1_line1;
        
        public string address1_line2;
        
        public string address1_line3;
        
        public CrmFloat address1_longitude;
        
        public string address1_name;
        
        public string address1_postalcode;
        
        public string address1_postofficebox;
        
        public Picklist address1_shippingmethodcode;
        
        public string address1_stateorprovince;
        
        public string address1_telephone1;
        
        public string address1_telephone2;
        
        public string address1_telephone3;
        
        public string address1_upszone;
        
        /// <summary>
        /// Each address block has its own utcoffset, separate from the unit-level utcoffset further
        /// down. No field is derived from another.
        /// </summary>
        public CrmNumber address1_utcoffset;
        
        public Key address2_addressid;
        
        public Picklist address2_addresstypecode;
        
        public string address2_city;
        
        public string address2_country;
        
        public string address2_county;
        
        public string address2_fax;
        
        public CrmFloat address2_latitude;
        
        public string address2_line1;
        
        public string address2_line2;
        
        public string address2_line3;
        
        public CrmFloat address2_longitude;
        
        public string address2_name;
        
        public string address2_postalcode;
        
        public string address2_postofficebox;
        
        public Picklist address2_shippingmethodcode;
        
        public string address2_stateorprovince;
        
        public string address2_telephone1;
        
        public string address2_telephone2;
        
        public string address2_telephone3;
        
        public string address2_upszone;
        
        public CrmNumber address2_utcoffset;
        
        /// <summary>
        /// businessunitid is the Key of the unit itself, distinct from the two address Keys above.
        /// </summary>
        public Key businessunitid;
        
        public Lookup calendarid;
        
        public string costcenter;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// creditlimit is a CrmFloat, not CrmMoney like the money fields of contract and quote, and
        /// it has no _base partner.
        /// </summary>
        public CrmFloat creditlimit;
        
        public string description;
        
        /// <summary>
        /// disabledreason and isdisabled are independent fields; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string disabledreason;
        
        public string divisionname;
        
        public string emailaddress;
        
        public string fileasname;
        
        public string ftpsiteurl;
        
        public CrmNumber importsequencenumber;
        
        public CrmNumber inheritancemask;
        
        public CrmBoolean isdisabled;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// parentbusinessunitid is a Lookup, so the unit hierarchy appears only as references
        /// between records.
        /// </summary>
        public Lookup parentbusinessunitid;
        
        public string picture;
        
        public string stockexchange;
        
        public string tickersymbol;
        
        public CrmNumber utcoffset;
        
        public string websiteurl;
        
        public CrmBoolean workflowsuspended;
    }
    
    /// <summary>This is the standard Knowledge Base Articles entity. The knowledge base is where information can be published about company products and services that support selling or servicing. This information can range from sales strategies to detailed explanations of a product technology and implementation.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class kbarticle : BusinessEntity {
        
        /// <summary>
        /// articlexml and content carry their markup as plain strings, so the serializer escapes
        /// the angle brackets in the element text instead of writing nested elements.
        /// </summary>
        public string articlexml;
        
        public string comments;
        
        public string content;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public Key kbarticleid;
        
        public Lookup kbarticletemplateid;
        
        public string keywords;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// The article number is a string here, not a CrmNumber.
        /// </summary>
        public string number;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// The state uses KbArticleStateInfo, and the status uses the shared Status type.
        /// </summary>
        public KbArticleStateInfo statecode;
        
        public Status statuscode;
        
        public Lookup subjectid;
        
        public string title;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with KbArticleState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class KbArticleStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public KbArticleState Value;
    }
    
    /// <summary>This entity contains Report Server Reports and custom reports.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class report : BusinessEntity {
        
        /// <summary>
        /// bodybinary is declared as a string rather than a byte array, so the serializer writes it
        /// as text and does not base64-encode it. Any encoding of binary content is up to the
        /// caller.
        /// </summary>
        public string bodybinary;
        
        public string bodytext;
        
        public string bodyurl;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// customreportxml, like schedulexml and queryinfo, is a string whose markup is escaped
        /// when serialized.
        /// </summary>
        public string customreportxml;
        
        public string defaultfilter;
        
        public string description;
        
        public string filename;
        
        /// <summary>
        /// filesize is a CrmNumber; importfile stores its size as a string instead.
        /// </summary>
        public CrmNumber filesize;
        
        /// <summary>
        /// iscustomreport, ispersonal and isscheduledreport are three separate flags, and nothing
        /// here prevents any combination of them.
        /// </summary>
        public CrmBoolean iscustomreport;
        
        public CrmBoolean ispersonal;
        
        public CrmBoolean isscheduledreport;
        
        public CrmNumber languagecode;
        
        public string mimetype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public Lookup parentreportid;
        
        public string queryinfo;
        
        public Key reportid;
        
        public Picklist reporttypecode;
        
        public string schedulexml;
        
        public CrmDateTime signaturedate;
        
        /// <summary>
        /// signatureid, signaturedate, signaturelcid and the two version numbers are stored side by
        /// side, with no check that they belong together.
        /// </summary>
        public UniqueIdentifier signatureid;
        
        public CrmNumber signaturelcid;
        
        public CrmNumber signaturemajorversion;
        
        public CrmNumber signatureminorversion;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>This is the standard Unit entity as defined by SalesForce. Unit represents a unit defined within a unit group. This can be anything from items or services with the same unit of measure.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class uom : BusinessEntity {
        
        /// <summary>
        /// baseuom and uomscheduleid are Lookups, quantity is a CrmDecimal, and no conversion
        /// between units is done here.
        /// </summary>
        public Lookup baseuom;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isschedulebaseuom;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public UniqueIdentifier organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public CrmDecimal quantity;
        
        public Key uomid;
        
        public Lookup uomscheduleid;
    }
    
    /// <summary>This is the standard Import entity as defined by Platform. An import contains information pertaining to a Microsoft Excel import operation to CRM.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class import : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string emailaddress;
        
        /// <summary>
        /// importid is the Key, and importfile refers back to it through a Lookup with the same
        /// name.
        /// </summary>
        public Key importid;
        
        public CrmBoolean isimport;
        
        public Picklist modecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        /// <summary>
        /// sendnotification and emailaddress are independent; a flag set without an address is
        /// accepted here.
        /// </summary>
        public CrmBoolean sendnotification;
        
        public CrmNumber sequence;
        
        /// <summary>
        /// The state uses ImportStateInfo, and the status uses the shared Status type.
        /// </summary>
        public ImportStateInfo statecode;
        
        public Status statuscode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with ImportState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ImportState Value;
    }
    
    /// <summary>This is the standard Currency entity. A currency represents a monetary denomination used to express the cost of an entity. The 'Base' field will always contain the base currency value information and does not differfrom the information on the System Settings form's base currency tab.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class transactioncurrency : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string currencyname;
        
        public string currencysymbol;
        
        /// <summary>
        /// exchangerate is a CrmDecimal like the rate fields on contract, quote and pricelevel.
        /// isocurrencycode and currencysymbol are plain strings with no length or format checks.
        /// </summary>
        public CrmDecimal exchangerate;
        
        public CrmNumber importsequencenumber;
        
        public string isocurrencycode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public TransactionCurrencyStateInfo statecode;
        
        public Status statuscode;
        
        public Key transactioncurrencyid;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with TransactionCurrencyState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TransactionCurrencyStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public TransactionCurrencyState Value;
    }
    
    /// <summary>Campaigns are created outside of CRM and activities don't exists in CRM for activities created outside of CRM, so F&O denormalizes the campaign and activity relationship by creating campaign activities.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class campaignitem : BusinessEntity {
        
        public Lookup campaignid;
        
        public Key campaignitemid;
        
        /// <summary>
        /// Here the target record is split into a UniqueIdentifier entityid and a string
        /// entitytype. listmember, by contrast, uses a Lookup for entityid, so same-named fields on
        /// these two classes have different types.
        /// </summary>
        public UniqueIdentifier entityid;
        
        public string entitytype;
        
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
    }
    
    /// <summary>Defines the secure configuration information for a plug-in step registration. This is write only.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class sdkmessageprocessingstepsecureconfig : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber customizationlevel;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        /// <summary>
        /// The class holds both the Key sdkmessageprocessingstepsecureconfigid and a separate
        /// UniqueIdentifier with the "unique" suffix; the two fields are independent.
        /// </summary>
        public Key sdkmessageprocessingstepsecureconfigid;
        
        public UniqueIdentifier sdkmessageprocessingstepsecureconfigidunique;
        
        public string secureconfig;
    }
    
    /// <summary>Information that defines an SDK message processing step registration for a business event. Steps define what custom code runs and when it runs. Pipelines are defined by stages.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class sdkmessageprocessingstep : BusinessEntity {
        
        /// <summary>
        /// configuration and filteringattributes are single strings. Any list format inside
        /// filteringattributes is left to the caller, since nothing here splits it.
        /// </summary>
        public string configuration;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber customizationlevel;
        
        public string description;
        
        public string filteringattributes;
        
        public Lookup impersonatinguserid;
        
        /// <summary>
        /// invocationsource, mode, stage and supporteddeployment are Picklists whose numeric
        /// meanings are not defined in this file.
        /// </summary>
        public Picklist invocationsource;
        
        public Picklist mode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public Lookup plugintypeid;
        
        public CrmNumber rank;
        
        public Lookup sdkmessagefilterid;
        
        public Lookup sdkmessageid;
        
        public Key sdkmessageprocessingstepid;
        
        public UniqueIdentifier sdkmessageprocessingstepidunique;
        
        /// <summary>
        /// This Lookup has the same name as the Key of sdkmessageprocessingstepsecureconfig.
        /// </summary>
        public Lookup sdkmessageprocessingstepsecureconfigid;
        
        public Picklist stage;

        /// <summary>
        /// The state uses SdkMessageProcessingStepStateInfo, and the status uses the shared Status
        /// type.
        /// </summary>
        public SdkMessageProcessingStepStateInfo statecode;

        public Status statuscode;

        public Picklist supporteddeployment;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with SdkMessageProcessingStepState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class SdkMessageProcessingStepStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public SdkMessageProcessingStepState Value;
    }
    
    /// <summary>Information about a Dynamics CRM SDK message. In addition to predefined messages, custom messages can be defined.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class sdkmessage : BusinessEntity {
        
        /// <summary>
        /// autotransact, expand, isprivate and template are independent CrmBoolean flags.
        /// </summary>
        public CrmBoolean autotransact;
        
        public CrmNumber availability;
        
        public string categoryname;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber customizationlevel;
        
        public CrmBoolean expand;
        
        public CrmBoolean isprivate;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        /// <summary>
        /// sdkmessageid is a Key here, while workflowdependency and sdkmessageprocessingstep
        /// declare a field of the same name as a Lookup.
        /// </summary>
        public Key sdkmessageid;
        
        public UniqueIdentifier sdkmessageidunique;
        
        public CrmBoolean template;
    }
    
    /// <summary>This is the standard Information About List Member entity. A list member is any entity instance that is added to a marketing list. Members can be leads or contacts.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class listmember : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// entityid is a Lookup, paired with a separate string entitytype that nothing here keeps
        /// consistent with it.
        /// </summary>
        public Lookup entityid;
        
        public string entitytype;
        
        public Lookup listid;
        
        public Key listmemberid;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
    }
    
    /// <summary>This is the standard Imported Data entity as defined by Platform. Contains all the information pertaining to a Microsoft excel file row which has been imported to CRM and the status of the operation.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class importdata : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// data holds one imported row as a single string; linenumber, haserror and recordid are
        /// stored beside it without cross-checks.
        /// </summary>
        public string data;
        
        public CrmBoolean haserror;
        
        public Key importdataid;
        
        /// <summary>
        /// importfileid has the same name as the Key of importfile.
        /// </summary>
        public Lookup importfileid;
        
        public CrmNumber linenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public UniqueIdentifier recordid;
        
        /// <summary>
        /// The state uses ImportDataStateInfo, and the status uses the shared Status type.
        /// </summary>
        public ImportDataStateInfo statecode;
        
        public Status statuscode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with ImportDataState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportDataStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ImportDataState Value;
    }
    
    /// <summary>Contains errors and additional information about the processing of a bulk operation record</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class bulkoperationlog : BusinessEntity {
        
        public string additionalinfo;
        
        public Lookup bulkoperationid;
        
        public Key bulkoperationlogid;
        
        public Lookup createdobjectid;
        
        /// <summary>
        /// errornumber is a CrmNumber and additionalinfo is free text; a record can carry either
        /// one without the other.
        /// </summary>
        public CrmNumber errornumber;
        
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public Lookup regardingobjectid;
    }
    
    /// <summary>This is the standard Quote entity. A quote represents a proposal to sell specific products and/or services at mutually agreed upon prices to an account or contact.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class quote : BusinessEntity {
        
        /// <summary>
        /// The billto_ and shipto_ blocks share their suffixes, and shipto_ adds
        /// shipto_freighttermscode. Their addressid fields are UniqueIdentifier, whereas
        /// businessunit's address ids are Keys.
        /// </summary>
        public UniqueIdentifier billto_addressid;
        
        public string billto_city;
        
        public string billto_contactname;
        
        public string billto_country;
        
        public string billto_fax;
        
        public string billto_line1;
        
        public string billto_line2;
        
        public string billto_line3;
        
        public string billto_name;
        
        public string billto_postalcode;
        
        public string billto_stateorprovince;
        
        public string billto_telephone;
        
        public Lookup campaignid;
        
        public CrmDateTime closedon;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Customer customerid;
        
        public string description;
        
        /// <summary>
        /// discountamount and discountpercentage are separate fields, and neither is computed from
        /// the other here.
        /// </summary>
        public CrmMoney discountamount;
        
        public CrmMoney discountamount_base;
        
        public CrmDecimal discountpercentage;
        
        public CrmDateTime effectivefrom;
        
        public CrmDateTime effectiveto;
        
        public CrmDecimal exchangerate;
        
        public CrmDateTime expireson;
        
        public CrmMoney freightamount;
        
        public CrmMoney freightamount_base;
        
        public Picklist freighttermscode;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup opportunityid;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public Picklist paymenttermscode;
        
        public Lookup pricelevelid;
        
        public Picklist pricingerrorcode;
        
        public Key quoteid;
        
        public string quotenumber;
        
        public CrmDateTime requestdeliveryby;
        
        /// <summary>
        /// revisionnumber is a plain CrmNumber that nothing here increments.
        /// </summary>
        public CrmNumber revisionnumber;
        
        public Picklist shippingmethodcode;
        
        public UniqueIdentifier shipto_addressid;
        
        public string shipto_city;
        
        public string shipto_contactname;
        
        public string shipto_country;
        
        public string shipto_fax;
        
        public Picklist shipto_freighttermscode;
        
        public string shipto_line1;
        
        public string shipto_line2;
        
        public string shipto_line3;
        
        public string shipto_name;
        
        public string shipto_postalcode;
        
        public string shipto_stateorprovince;
        
        public string shipto_telephone;
        
        /// <summary>
        /// The state uses QuoteStateInfo, and the status uses the shared Status type.
        /// </summary>
        public QuoteStateInfo statecode;
        
        public Status statuscode;
        
        public CrmNumber timezoneruleversionnumber;
        
        /// <summary>
        /// The totals, each with a _base partner, are stored values only. Nothing here sums line
        /// items, subtracts discounts or adds tax, so setting totaltax leaves totalamount
        /// unchanged.
        /// </summary>
        public CrmMoney totalamount;
        
        public CrmMoney totalamount_base;
        
        public CrmMoney totalamountlessfreight;
        
        public CrmMoney totalamountlessfreight_base;
        
        public CrmMoney totaldiscountamount;
        
        public CrmMoney totaldiscountamount_base;
        
        public CrmMoney totallineitemamount;
        
        public CrmMoney totallineitemamount_base;
        
        public CrmMoney totallineitemdiscountamount;
        
        public CrmMoney totallineitemdiscountamount_base;
        
        public CrmMoney totaltax;
        
        public CrmMoney totaltax_base;
        
        public Lookup transactioncurrencyid;
        
        public CrmNumber utcconversiontimezonecode;
        
        public CrmBoolean willcall;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with QuoteState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class QuoteStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public QuoteState Value;
    }
    
    /// <summary>The standard Price List entity. A price list represents a set of products and services that are available for sale as well as the prices that they are available for.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class pricelevel : BusinessEntity {
        
        /// <summary>
        /// begindate and enddate are independent CrmDateTime fields, and no order between them is
        /// enforced here.
        /// </summary>
        public CrmDateTime begindate;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmDateTime enddate;
        
        public Picklist freighttermscode;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public Picklist paymentmethodcode;
        
        public Key pricelevelid;
        
        public Picklist shippingmethodcode;
        
        /// <summary>
        /// The state uses PriceLevelStateInfo, and the status uses the shared Status type.
        /// </summary>
        public PriceLevelStateInfo statecode;
        
        public Status statuscode;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with PriceLevelState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class PriceLevelStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public PriceLevelState Value;
    }
    
    /// <summary>This is the standard Business Task entity. A business task can be associated with a privilege. When the user has not been granted the privilege a task can be used to hide the SiteMap entry. </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class businesstask : BusinessEntity {
        
        /// <summary>
        /// actionurl, helpurl and iconurl are plain strings with no format check.
        /// </summary>
        public string actionurl;
        
        public Key businesstaskid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public string helpurl;
        
        public string iconurl;
        
        public CrmNumber languagecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public Lookup parentbusinesstaskid;
        
        /// <summary>
        /// privilege is a Picklist field, not a reference to the privilege class declared below.
        /// </summary>
        public Picklist privilege;
        
        public BusinessTaskStateInfo statecode;
        
        public Status statuscode;
        
        /// <summary>
        /// taskorder is a CrmNumber, and nothing here keeps it unique among sibling tasks.
        /// </summary>
        public CrmNumber taskorder;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with BusinessTaskState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class BusinessTaskStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public BusinessTaskState Value;
    }
    
    /// <summary>Defines a unique privilege (permission).</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class privilege : BusinessEntity {
        
        /// <summary>
        /// accessright is a number, and the four canbe flags are independent CrmBoolean values.
        /// </summary>
        public CrmNumber accessright;
        
        public CrmBoolean canbebasic;
        
        public CrmBoolean canbedeep;
        
        public CrmBoolean canbeglobal;
        
        public CrmBoolean canbelocal;
        
        public string name;
        
        public Key privilegeid;
    }
    
    /// <summary>This is the standard Contract Template entity. Contract templates defines a set of default values  allowing for quick creation of a new Contract.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class contracttemplate : BusinessEntity {
        
        /// <summary>
        /// This class shares several names and types with contract; see the comment there on
        /// copying values across field by field.
        /// </summary>
        public string abbreviation;
        
        public Picklist allotmenttypecode;
        
        public Picklist billingfrequencycode;
        
        public Picklist contractservicelevelcode;
        
        public Key contracttemplateid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public string effectivitycalendar;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public CrmBoolean usediscountaspercentage;
    }
    
    /// <summary>This is the standard Task entity. Track activities undertaken by sales reps and service representatives, such as making a phone call or sending a direct mail piece, as well as schedule recurring activities, batch jobs, and other system maintenance.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class task : BusinessEntity {
        
        /// <summary>
        /// These are the activity fields of letter without address, directioncode or the party
        /// arrays, plus percentcomplete. statecode uses TaskStateInfo instead of LetterStateInfo.
        /// </summary>
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        public CrmDateTime actualstart;
        
        public string category;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        /// <summary>
        /// percentcomplete is a CrmNumber with no range check here.
        /// </summary>
        public CrmNumber percentcomplete;
        
        public Picklist prioritycode;
        
        public Lookup regardingobjectid;
        
        /// <summary>
        /// Nothing here derives the duration: a scheduledstart of 09:00 with a scheduledend of
        /// 10:30 leaves scheduleddurationminutes null rather than 90. The actual-duration field
        /// behaves the same way.
        /// </summary>
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public Lookup serviceid;
        
        public TaskStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        public UniqueIdentifier subscriptionid;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with TaskState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TaskStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public TaskState Value;
    }
    
    /// <summary>This is the standard Knowledge Base Article Templates entity. The knowledge base is where information can be published about company products and services that support selling or servicing. This information can range from sales strategies to detailed explanations of a product technology and implementation.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class kbarticletemplate : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        /// <summary>
        /// formatxml and structurexml are strings, so their markup is escaped by the serializer.
        /// </summary>
        public string formatxml;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isactive;
        
        public Key kbarticletemplateid;
        
        public CrmNumber languagecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public string structurexml;
        
        public string title;
    }
    
    /// <summary>This is the standard Import File entity as defined by Platform. An import file contains all the metadata pertaining to a Microsoft Excel import operation including file content, name, size etc.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class importfile : BusinessEntity {
        
        /// <summary>
        /// headerrow and additionalheaderrow are single strings, and no column splitting happens
        /// here.
        /// </summary>
        public string additionalheaderrow;
        
        public CrmDateTime completedon;
        
        public string content;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// datadelimitercode and fielddelimitercode are Picklists whose values are not defined in
        /// this file.
        /// </summary>
        public Picklist datadelimitercode;
        
        public CrmBoolean enableduplicatedetection;
        
        /// <summary>
        /// failurecount, successcount, totalcount and progresscounter are independent numbers. A
        /// successcount of 8, a failurecount of 1 and a totalcount of 10 are accepted together.
        /// </summary>
        public CrmNumber failurecount;
        
        public Picklist fielddelimitercode;
        
        public string headerrow;
        
        public Key importfileid;
        
        public Lookup importid;
        
        public Lookup importmapid;
        
        public CrmBoolean isfirstrowheader;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public string parsedtablecolumnprefix;
        
        public CrmNumber parsedtablecolumnsnumber;
        
        public string parsedtablename;
        
        public Picklist processcode;
        
        public Picklist processingstatus;
        
        public CrmNumber progresscounter;
        
        public Lookup recordsownerid;
        
        /// <summary>
        /// size is a string here, while report stores filesize as a CrmNumber.
        /// </summary>
        public string size;
        
        public string source;
        
        public string sourceentityname;
        
        /// <summary>
        /// The state uses ImportFileStateInfo, and the status uses the shared Status type.
        /// </summary>
        public ImportFileStateInfo statecode;
        
        public Status statuscode;
        
        public CrmNumber successcount;
        
        public string targetentityname;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber totalcount;
        
        public CrmBoolean usesystemmap;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Same element shape as LetterStateInfo, with ImportFileState as the text value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportFileStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ImportFileState Value;
    }
}
