/*
 * Defines the data classes that XmlSerializer maps to and from the XML of a CRM web service: typed
 * entity classes, the generic DynamicEntity with its family of Property subclasses, and small
 * wrapper types for numbers, dates, references, codes and guids. No class here has logic, so the
 * serialization attributes alone decide the shape on the wire. The entity classes and their
 * state-info types share one XML type namespace, while DynamicEntity, the property classes and the
 * value wrappers use another; a wrapper keeps its own type namespace wherever it is nested. A
 * value reaches the service either as a typed field on an entity class holding a wrapper, or as
 * one DynamicEntity Property whose concrete subclass XmlSerializer finds through the XmlInclude
 * list on Property and writes with an xsi:type attribute.
 */
namespace DeploymentExt.CrmSdk40 {
    
    
    /// <summary>
    /// Typed entity: each public field without attributes becomes a child element named exactly
    /// after the field and is written in declaration order, so renaming or reordering fields
    /// changes the XML. A field left null is not written at all, so a request carries only the
    /// fields the caller filled in.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class territory : BusinessEntity {
        
        /// <summary>
        /// Lookup inherits from CrmReference, so this element holds the referenced record's guid as
        /// text, plus name and type attributes when they are set.
        /// </summary>
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        /// <summary>
        /// CrmNumber writes its int as element text with optional IsNull and formattedvalue
        /// attributes; see CrmNumber below for a traced example.
        /// </summary>
        public CrmNumber importsequencenumber;
        
        public Lookup managerid;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// Key writes only a bare guid as text, with no IsNull, name or type attributes, unlike the
        /// Lookup fields above; leaving it null omits the id element.
        /// </summary>
        public Key territoryid;
    }

    /// <summary>
    /// Generic entity: the entity's name travels in the Name attribute and each field value is one
    /// entry of Properties, instead of a dedicated class with one member per field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class DynamicEntity : BusinessEntity {
        
        /// <summary>
        /// Each entry is written with an xsi:type naming its concrete Property subclass, so the
        /// reader can rebuild the right subclass; a null array leaves the Properties element out.
        /// </summary>
        public Property[] Properties;
        
        /// <summary>
        /// Written as an attribute on the entity element rather than as a child element, and left
        /// out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    /// <summary>
    /// XmlSerializer recognises a subclass in a member or array typed Property only if it appears
    /// in this list; serializing an instance of an unlisted subclass throws
    /// InvalidOperationException, so any new Property subclass must be added here too.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeyProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LookupProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmNumberProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmBooleanProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmFloatProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatusProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UniqueIdentifierProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicEntityArrayProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OwnerProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmMoneyProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityNameReferenceProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmDateTimeProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PicklistProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrmDecimalProperty))]
    public abstract class Property {
        
        /// <summary>
        /// Attribute naming the field this property sets; each subclass adds a Value element whose
        /// wrapper type decides how the value itself is written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    /// <summary>
    /// Carries a decimal through CrmDecimal, keeping the IsNull flag and the formattedvalue
    /// attribute alongside the number.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDecimalProperty : Property {
        
        public CrmDecimal Value;
    }
    
    /// <summary>
    /// Decimal wrapper with the same shape as CrmNumber, CrmFloat and CrmMoney: IsNull and
    /// formattedvalue as attributes and the number itself as the element text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDecimal {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        /// <summary>
        /// XmlSerializer treats a bool named after another member plus Specified as that member's
        /// presence flag: IsNull is written only when this is true, and after deserializing it is
        /// true only if the attribute was present. Setting IsNull to true while leaving this false
        /// sends no IsNull attribute at all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        /// <summary>
        /// Because decimal is a value type it is always written, so a wrapper flagged null still
        /// carries text: IsNull true, IsNullSpecified true and Value never set yields an element
        /// with IsNull="true" and text 0.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }
    
    /// <summary>
    /// The state travels here as a plain string element, whereas the typed entities' statecode
    /// fields use their own state-info classes with a formattedvalue attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class StateProperty : Property {
        
        public string Value;
    }
    
    /// <summary>
    /// Wraps a Key, so the property's Value is a bare guid with no IsNull flag.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class KeyProperty : Property {
        
        public Key Value;
    }

    /// <summary>
    /// Holds only a guid as element text and has no IsNull member, unlike UniqueIdentifier; the
    /// entities use it for their own id fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Key {
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmDateTimeProperty : Property {
        
        public CrmDateTime Value;
    }
    
    /// <summary>
    /// Its Value is typed Customer, so the reference is written under the Customer XML type rather
    /// than Lookup or Owner.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CustomerProperty : Property {
        
        public Customer Value;
    }
    
    /// <summary>
    /// Shared base of Lookup, Customer and Owner; the XmlInclude list lets a member typed
    /// CrmReference hold any of the three, written with xsi:type. Every reference is the target's
    /// guid as element text, with optional attributes around it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Lookup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Customer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Owner))]
    public abstract class CrmReference {
        
        /// <summary>
        /// Same presence pattern as CrmDecimal: the IsNull attribute is emitted only when
        /// IsNullSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        /// <summary>
        /// Optional attribute string; a null value leaves the attribute out, so a reference with
        /// only Value set is written as a bare guid element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        /// <summary>
        /// Also an optional attribute string, written only when non-null; its content is passed
        /// through unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// Written only when dscSpecified is true; as an int it would otherwise always appear with
        /// its default of 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dsc;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dscSpecified;
        
        /// <summary>
        /// The guid is written as element text in XmlSerializer's standard hyphenated guid form.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }
    
    /// <summary>
    /// Adds no members; the separate class only gives the reference its own XML type name, so
    /// fields declared Customer serialize under that type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Customer : CrmReference {
    }
    
    /// <summary>
    /// Adds no members; fields declared Owner, such as contact.ownerid, serialize under the Owner
    /// type rather than Lookup.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Owner : CrmReference {
    }

    /// <summary>
    /// Adds no members; it is the reference type most entity fields here use for related records.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Lookup : CrmReference {
    }

    /// <summary>
    /// Wraps a Picklist, so the property carries an integer code with an optional name attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class PicklistProperty : Property {
        
        public Picklist Value;
    }
    
    /// <summary>
    /// Integer code wrapper: with Value 3, name null and IsNullSpecified false, the element
    /// contains only the text 3 and no attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Picklist {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        /// <summary>
        /// Optional attribute beside the code; it is a free string and is not checked against
        /// Value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value;
    }
    
    /// <summary>
    /// Wraps EntityNameReference, the only text-valued wrapper here that has an IsNull flag.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class EntityNameReferenceProperty : Property {
        
        public EntityNameReference Value;
    }
    
    /// <summary>
    /// String wrapper with the IsNull presence pattern; unlike the numeric wrappers, a null Value
    /// writes no text, leaving an empty element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class EntityNameReference {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    /// <summary>
    /// Wraps a Lookup, so the property gets the guid text plus the optional name, type and dsc
    /// attributes from CrmReference.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class LookupProperty : Property {
        
        public Lookup Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmNumberProperty : Property {
        
        public CrmNumber Value;
    }
    
    /// <summary>
    /// Integer wrapper: Value 5 with formattedvalue "5" and IsNullSpecified false is written as an
    /// element carrying formattedvalue="5" and the text 5.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmNumber {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value;
    }

    /// <summary>
    /// Wraps a CrmBoolean, so the flag is sent as element text rather than as an attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmBooleanProperty : Property {
        
        public CrmBoolean Value;
    }
    
    /// <summary>
    /// Boolean wrapper; XmlSerializer writes the text as lowercase true or false, and name is an
    /// optional attribute beside it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmBoolean {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value;
    }
    
    /// <summary>
    /// Wraps a CrmFloat, so the number travels as a double, not a decimal like CrmMoney and
    /// CrmDecimal.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmFloatProperty : Property {
        
        public CrmFloat Value;
    }
    
    /// <summary>
    /// Double wrapper; XmlSerializer formats the text culture-invariantly, so 1.5 is written as 1.5
    /// even where the local decimal separator is a comma.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmFloat {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value;
    }
    
    /// <summary>
    /// Plain string element with no null flag; a null Value simply omits the Value child.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class StringProperty : Property {
        
        public string Value;
    }

    /// <summary>
    /// Wraps a Status, the same integer-plus-name shape as Picklist under a different XML type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class StatusProperty : Property {
        
        public Status Value;
    }
    
    /// <summary>
    /// Integer code wrapper shaped like Picklist; the typed entities use it for statuscode, next to
    /// a separate state-info field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class Status {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value;
    }

    /// <summary>
    /// Wraps a UniqueIdentifier, which differs from KeyProperty by carrying the IsNull flag.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class UniqueIdentifierProperty : Property {
        
        public UniqueIdentifier Value;
    }
    
    /// <summary>
    /// Guid wrapper with the IsNull presence pattern; a flagged-null instance still writes its guid
    /// as text, because Guid is a value type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class UniqueIdentifier {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Guid Value;
    }
    
    /// <summary>
    /// Lets a DynamicEntity hold further DynamicEntity values, so the generic form can nest to any
    /// depth.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class DynamicEntityArrayProperty : Property {
        
        /// <summary>
        /// Each entity is one child of the Value element; IsNullable=false makes XmlSerializer skip
        /// null entries instead of writing nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DynamicEntity[] Value;
    }
    
    /// <summary>
    /// Wraps an Owner, so the reference is written under the Owner XML type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class OwnerProperty : Property {
        
        public Owner Value;
    }
    
    /// <summary>
    /// Wraps a CrmMoney, keeping the amount as a decimal.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmMoneyProperty : Property {
        
        public CrmMoney Value;
    }
    
    /// <summary>
    /// Money wrapper built on decimal, so amounts keep their exact digits: 19.99 is written as
    /// 19.99 with no binary rounding, unlike CrmFloat.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/WebServices")]
    public class CrmMoney {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsNull;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNullSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value;
    }

    /// <summary>
    /// Typed entity; like the others, only its non-null fields are written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class bulkdeletefailure : BusinessEntity {
        
        public Lookup asyncoperationid;
        
        public Key bulkdeletefailureid;
        
        public Lookup bulkdeleteoperationid;
        
        public string errordescription;
        
        public CrmNumber errornumber;
        
        public CrmNumber orderedqueryindex;
        
        /// <summary>
        /// Typed UniqueIdentifier here, so this and owninguser carry a guid with IsNull but no name
        /// or type attributes, unlike the Lookup owningbusinessunit on contact and email.
        /// </summary>
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public Lookup regardingobjectid;
    }
    
    /// <summary>
    /// Largest typed entity; the address1_ and address2_ groups match each other field for field,
    /// each with its own Key id, and are written as separate elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class contact : BusinessEntity {
        
        public Picklist accountrolecode;
        
        /// <summary>
        /// Each address group has its own Key, written as a bare guid like the entity's own
        /// contactid.
        /// </summary>
        public Key address1_addressid;
        
        public Picklist address1_addresstypecode;
        
        public string address1_city;
        
        public string address1_country;
        
        public string address1_county;
        
        public string address1_fax;
        
        public Picklist address1_freighttermscode;
        
        /// <summary>
        /// Coordinates use CrmFloat, so they travel as doubles, while utcoffset below uses the
        /// integer CrmNumber.
        /// </summary>
        public CrmFloat address1_latitude;
        
        public string address1_line1;
        
        public string address1_line2;
        
        public string address1_line3;
        
        public CrmFloat address1_longitude;
        
        public string address1_name;
        
        public string address1_postalcode;
        
        public string address1_postofficebox;
        
        public string address1_primarycontactname;
        
        public Picklist address1_shippingmethodcode;
        
        public string address1_stateorprovince;
        
        public string address1_telephone1;
        
        public string address1_telephone2;
        
        public string address1_telephone3;
        
        public string address1_upszone;
        
        public CrmNumber address1_utcoffset;
        
        public Key address2_addressid;
        
        public Picklist address2_addresstypecode;
        
        public string address2_city;
        
        public string address2_country;
        
        public string address2_county;
        
        public string address2_fax;
        
        public Picklist address2_freighttermscode;
        
        public CrmFloat address2_latitude;
        
        public string address2_line1;
        
        public string address2_line2;
        
        public string address2_line3;
        
        public CrmFloat address2_longitude;
        
        public string address2_name;
        
        public string address2_postalcode;
        
        public string address2_postofficebox;
        
        public string address2_primarycontactname;
        
        public Picklist address2_shippingmethodcode;
        
        public string address2_stateorprovince;
        
        public string address2_telephone1;
        
        public string address2_telephone2;
        
        public string address2_telephone3;
        
        public string address2_upszone;
        
        public CrmNumber address2_utcoffset;
        
        /// <summary>
        /// Each money field here has a _base twin of the same type; the two are independent
        /// elements, and nothing in this class keeps them consistent.
        /// </summary>
        public CrmMoney aging30;
        
        public CrmMoney aging30_base;
        
        public CrmMoney aging60;
        
        public CrmMoney aging60_base;
        
        public CrmMoney aging90;
        
        public CrmMoney aging90_base;
        
        public CrmDateTime anniversary;
        
        public CrmMoney annualincome;
        
        public CrmMoney annualincome_base;
        
        public string assistantname;
        
        public string assistantphone;
        
        public CrmDateTime birthdate;
        
        public string childrensnames;
        
        public Key contactid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmMoney creditlimit;
        
        public CrmMoney creditlimit_base;
        
        public CrmBoolean creditonhold;
        
        public Picklist customersizecode;
        
        public Picklist customertypecode;
        
        public Lookup defaultpricelevelid;
        
        public string department;
        
        public string description;
        
        public CrmBoolean donotbulkemail;
        
        public CrmBoolean donotbulkpostalmail;
        
        public CrmBoolean donotemail;
        
        public CrmBoolean donotfax;
        
        public CrmBoolean donotphone;
        
        public CrmBoolean donotpostalmail;
        
        public CrmBoolean donotsendmm;
        
        public Picklist educationcode;
        
        public string emailaddress1;
        
        public string emailaddress2;
        
        public string emailaddress3;
        
        public string employeeid;
        
        /// <summary>
        /// A CrmDecimal rather than CrmMoney, so it can carry a plain rate with its own
        /// formattedvalue.
        /// </summary>
        public CrmDecimal exchangerate;
        
        public string externaluseridentifier;
        
        public Picklist familystatuscode;
        
        public string fax;
        
        public string firstname;
        
        public string ftpsiteurl;

        public string fullname;

        public Picklist gendercode;
        
        public string governmentid;
        
        public Picklist haschildrencode;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isbackofficecustomer;
        
        public string jobtitle;
        
        public string lastname;
        
        public CrmDateTime lastusedincampaign;
        
        public Picklist leadsourcecode;
        
        public string managername;
        
        public string managerphone;
        
        public Lookup masterid;
        
        public CrmBoolean merged;
        
        public string middlename;
        
        public string mobilephone;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string nickname;
        
        public CrmNumber numberofchildren;
        
        public Lookup originatingleadid;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// Declared Owner, not Lookup, so it serializes under the Owner reference type.
        /// </summary>
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public string pager;
        
        /// <summary>
        /// Declared Customer, so it serializes under the Customer reference type, unlike the Lookup
        /// fields around it.
        /// </summary>
        public Customer parentcustomerid;
        
        public CrmBoolean participatesinworkflow;
        
        public Picklist paymenttermscode;
        
        public Picklist preferredappointmentdaycode;
        
        public Picklist preferredappointmenttimecode;
        
        public Picklist preferredcontactmethodcode;
        
        public Lookup preferredequipmentid;
        
        public Lookup preferredserviceid;
        
        public Lookup preferredsystemuserid;
        
        public string salutation;
        
        public Picklist shippingmethodcode;
        
        public string spousesname;
        
        /// <summary>
        /// State uses ContactStateInfo, which has no IsNull flag, while statuscode uses the Status
        /// wrapper; the two are set and written independently.
        /// </summary>
        public ContactStateInfo statecode;
        
        public Status statuscode;
        
        /// <summary>
        /// A UniqueIdentifier, so this guid carries the IsNull flag rather than being a bare Key.
        /// </summary>
        public UniqueIdentifier subscriptionid;
        
        public string suffix;
        
        public string telephone1;
        
        public string telephone2;
        
        public string telephone3;
        
        public Picklist territorycode;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public CrmNumber utcconversiontimezonecode;
        
        public string websiteurl;
        
        public string yomifirstname;

        public string yomifullname;

        public string yomilastname;

        public string yomimiddlename;
    }

    /// <summary>
    /// State wrapper in the entity classes' type namespace: formattedvalue as an attribute and the
    /// ContactState value as element text, with no IsNull member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ContactStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ContactState Value;
    }

    /// <summary>
    /// Typed entity; each money field again has a _base twin.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class quotedetail : BusinessEntity {
        
        public CrmMoney baseamount;
        
        public CrmMoney baseamount_base;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmDecimal exchangerate;
        
        public CrmMoney extendedamount;
        
        public CrmMoney extendedamount_base;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean ispriceoverridden;
        
        public CrmBoolean isproductoverridden;
        
        public CrmNumber lineitemnumber;
        
        public CrmMoney manualdiscountamount;
        
        public CrmMoney manualdiscountamount_base;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// Like bulkdeletefailure, the owner fields here are UniqueIdentifier, not Lookup
        /// references.
        /// </summary>
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public CrmMoney priceperunit;
        
        public CrmMoney priceperunit_base;
        
        public Picklist pricingerrorcode;
        
        public string productdescription;
        
        public Lookup productid;
        
        /// <summary>
        /// Uses CrmDecimal rather than CrmNumber, so the quantity can be fractional, for example
        /// 2.5.
        /// </summary>
        public CrmDecimal quantity;
        
        public Key quotedetailid;
        
        public Lookup quoteid;
        
        /// <summary>
        /// The state here is a Picklist code, not a state-info class as on contact and email.
        /// </summary>
        public Picklist quotestatecode;
        
        public CrmDateTime requestdeliveryby;
        
        public Lookup salesrepid;
        
        /// <summary>
        /// The ship-to address id is a UniqueIdentifier, unlike contact's address ids, which are
        /// Key.
        /// </summary>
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
        
        public CrmMoney tax;
        
        public CrmMoney tax_base;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public Lookup uomid;
        
        public CrmNumber utcconversiontimezonecode;
        
        public CrmMoney volumediscountamount;
        
        public CrmMoney volumediscountamount_base;
        
        public CrmBoolean willcall;
    }
    
    /// <summary>
    /// Typed entity; its field names become element names unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class salesliteratureitem : BusinessEntity {
        
        /// <summary>
        /// The @ prefix lets the C# keyword abstract be used as a field name; the element is still
        /// written as abstract.
        /// </summary>
        public string @abstract;
        
        public string attacheddocumenturl;
        
        public string authorname;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string documentbody;
        
        public string filename;
        
        /// <summary>
        /// File size travels as a CrmNumber, so it is limited to the int range.
        /// </summary>
        public CrmNumber filesize;
        
        public Picklist filetypecode;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean iscustomerviewable;
        
        public string keywords;
        
        public string mimetype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// A UniqueIdentifier here, whereas territory and entitymap use a Lookup for
        /// organizationid.
        /// </summary>
        public UniqueIdentifier organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public Lookup salesliteratureid;
        
        public Key salesliteratureitemid;
        
        public string title;
    }
    
    /// <summary>
    /// Typed entity whose party lists are arrays of full activityparty entities.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class email : BusinessEntity {
        
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        public CrmDateTime actualstart;
        
        /// <summary>
        /// Written as a bcc element with one activityparty child per entry; IsNullable=false skips
        /// null entries, and a null array omits bcc altogether.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] bcc;
        
        public string category;
        
        /// <summary>
        /// Same array form as bcc, under a cc wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] cc;
        
        public CrmBoolean compressed;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber deliveryattempts;
        
        public CrmBoolean deliveryreceiptrequested;
        
        public string description;
        
        public CrmBoolean directioncode;
        
        /// <summary>
        /// Same array form as bcc; the field name from is legal in C# and becomes the element name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] from;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public string messageid;
        
        /// <summary>
        /// A UniqueIdentifier beside the messageid string; the two fields are separate and not
        /// linked by this class.
        /// </summary>
        public UniqueIdentifier messageiddupcheck;
        
        public string mimetype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Picklist notifications;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public Picklist prioritycode;
        
        public CrmBoolean readreceiptrequested;
        
        public Lookup regardingobjectid;
        
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public string sender;
        
        public Lookup serviceid;
        
        /// <summary>
        /// State uses EmailStateInfo, with statuscode as a separate Status wrapper.
        /// </summary>
        public EmailStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        public string submittedby;
        
        public CrmNumber timezoneruleversionnumber;
        
        /// <summary>
        /// Same array form as bcc; torecipients below is a separate string, not derived from this
        /// array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public activityparty[] to;
        
        public string torecipients;
        
        public string trackingtoken;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Itself a BusinessEntity, so each entry in email's party arrays is a whole nested entity with
    /// its own Key id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class activityparty : BusinessEntity {

        public Lookup activityid;
        
        public Key activitypartyid;
        
        public string addressused;
        
        public CrmBoolean donotemail;
        
        public CrmBoolean donotfax;
        
        public CrmBoolean donotphone;
        
        public CrmBoolean donotpostalmail;
        
        public CrmFloat effort;
        
        public string exchangeentryid;
        
        /// <summary>
        /// A Picklist integer code; its meaning is not interpreted anywhere in this class.
        /// </summary>
        public Picklist participationtypemask;
        
        public Lookup partyid;
        
        public Lookup resourcespecid;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
    }
    
    /// <summary>
    /// State wrapper for email: formattedvalue as an attribute and the EmailState value as element
    /// text, with no IsNull member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class EmailStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public EmailState Value;
    }
    
    /// <summary>
    /// Typed entity; it carries both the import file and import data references as Lookups.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class importlog : BusinessEntity {
        
        public string additionalinfo;

        public string columnvalue;

        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string errordescription;

        public CrmNumber errornumber;

        public string headercolumn;

        public Lookup importdataid;

        public Lookup importfileid;

        public Key importlogid;

        public CrmNumber linenumber;
        
        public Picklist logphasecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public CrmNumber sequencenumber;
        
        /// <summary>
        /// Uses ImportLogStateInfo, paired with a separate Status statuscode.
        /// </summary>
        public ImportLogStateInfo statecode;
        
        public Status statuscode;
    }
    
    /// <summary>
    /// State wrapper for importlog, the same shape as ContactStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ImportLogStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ImportLogState Value;
    }
    
    /// <summary>
    /// Typed entity whose source and target entity names are plain strings, not EntityNameReference
    /// wrappers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class entitymap : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Key entitymapid;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public string sourceentityname;
        
        public string targetentityname;
    }
    
    /// <summary>
    /// Typed entity with its own state-info class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class relationshiprole : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public Key relationshiproleid;
        
        /// <summary>
        /// Uses RelationshipRoleStateInfo, paired with a separate Status statuscode.
        /// </summary>
        public RelationshipRoleStateInfo statecode;
        
        public Status statuscode;
    }
    
    /// <summary>
    /// State wrapper for relationshiprole: a formattedvalue attribute and the state value as
    /// element text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class RelationshipRoleStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public RelationshipRoleState Value;
    }
    
    /// <summary>
    /// Typed entity; its position fields are integer CrmNumber wrappers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class transformationparametermapping : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string data;
        
        public Picklist datatypecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// The array index and sequence are separate CrmNumber elements, each with its own IsNull
        /// flag.
        /// </summary>
        public CrmNumber parameterarrayindex;
        
        public CrmNumber parametersequence;
        
        public Picklist parametertypecode;
        
        public Lookup transformationmappingid;
        
        public Key transformationparametermappingid;
    }
    
    /// <summary>
    /// Typed entity; calendarid is a UniqueIdentifier, while businessunitid and siteid are Lookups.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class resource : BusinessEntity {
        
        public Lookup businessunitid;
        
        public UniqueIdentifier calendarid;
        
        public CrmBoolean displayinserviceviews;
        
        public CrmBoolean isdisabled;
        
        public string name;
        
        /// <summary>
        /// An EntityNameReference, so the type code travels as text that can be flagged null, not
        /// as an integer.
        /// </summary>
        public EntityNameReference objecttypecode;
        
        public Lookup organizationid;
        
        public Key resourceid;
        
        public Lookup siteid;
    }
    
    /// <summary>
    /// Typed entity with timestamps but no createdby or modifiedby references.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class importjob : BusinessEntity {
        
        public CrmDateTime completedon;

        public CrmDateTime createdon;

        public string data;

        public Key importjobid;

        public CrmDateTime modifiedon;
        
        public string name;
        
        public CrmDateTime startedon;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Typed entity; its page size and sequence fields are integer CrmNumber wrappers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class webwizard : BusinessEntity {
        
        public string accessprivileges;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmBoolean isstaticpagesequence;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;

        public Lookup organizationid;

        public CrmNumber startpagesequencenumber;

        public string titleresourcestring;

        public Key webwizardid;

        public CrmNumber wizardpageheight;

        public CrmNumber wizardpagewidth;
    }
    
    /// <summary>
    /// Typed entity whose creation time appears both as a CrmDateTime and as a separate string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class notification : BusinessEntity {
        
        public CrmDateTime createdon;
        
        public string createdonstring;
        
        public string eventdata;
        
        public CrmNumber eventid;
        
        public Key notificationid;

        public CrmNumber notificationnumber;

        /// <summary>
        /// A Key here, so organizationid is a bare guid, unlike the Lookup organizationid on
        /// territory, which carries name and type attributes.
        /// </summary>
        public Key organizationid;
    }
    
    /// <summary>
    /// Typed entity holding form and icon content as plain strings.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class organizationui : BusinessEntity {
        
        public CrmNumber customizationlevel;
        
        public string fieldxml;
        
        /// <summary>
        /// The form id is a bare Key, while formidunique below is a separate UniqueIdentifier with
        /// its own IsNull flag.
        /// </summary>
        public Key formid;
        
        public UniqueIdentifier formidunique;
        
        public string formxml;
        
        public string gridicon;
        
        public CrmBoolean inproduction;
        
        public string largeentityicon;
        
        /// <summary>
        /// The entity type is an EntityNameReference, as on resource.
        /// </summary>
        public EntityNameReference objecttypecode;
        
        public Lookup organizationid;
        
        public string outlookshortcuticon;
        
        public string previewcolumnsetxml;
        
        public string previewxml;
        
        /// <summary>
        /// The version is an integer CrmNumber with optional formattedvalue and IsNull attributes.
        /// </summary>
        public CrmNumber version;
    }
}
