/*
 * Declares data classes that map records of the service's web schema to XML through XmlSerializer.
 * No class holds logic: each entity class derives from BusinessEntity and exposes one public field
 * per attribute, typed with wrappers such as Lookup, CrmNumber, CrmBoolean, CrmDateTime, CrmMoney
 * and Key. XmlSerializer writes each non-null field as a child element named exactly after the
 * field, in declaration order, under the namespace set on every class here. State fields of
 * several entities use small companion *StateInfo classes, which put a display string in an XML
 * attribute and an enum value in the element text. Because names, types and order map straight
 * onto the XML, renaming, retyping or moving a field changes what is sent and what can be read
 * back.
 */
namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;

    /// <summary>
    /// Pairs a state enum with its display text. XmlSerializer writes formattedvalue as an
    /// attribute of the enclosing element and Value as that element's text. The same two-field
    /// shape is repeated in each *StateInfo class below, differing only in the enum type of Value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ServiceAppointmentStateInfo {
        
        /// <summary>
        /// Goes out as an XML attribute. A null string is left out of the output rather than
        /// written as an empty attribute, and on reading, an absent attribute leaves the field
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        /// <summary>
        /// Written as the element's text using the enum member name. On reading, text that matches
        /// no member of ServiceAppointmentState makes XmlSerializer throw, which fails the whole
        /// containing message and not just this field.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public ServiceAppointmentState Value;
    }
    
    /// <summary>
    /// Organization-wide settings record. Every setting is a public field that XmlSerializer maps
    /// to a child element of the same name. A field left null is omitted from the XML, so only the
    /// settings that were assigned are sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class organization : BusinessEntity {
        
        public Lookup acknowledgementtemplateid;
        
        /// <summary>
        /// The allow* flags and the other switches use CrmBoolean rather than bool, so each one can
        /// stay null and be omitted. A plain bool field would be written on every serialization,
        /// even when nothing set it.
        /// </summary>
        public CrmBoolean allowaddressbooksyncs;
        
        public CrmBoolean allowautoresponsecreation;
        
        public CrmBoolean allowautounsubscribe;
        
        public CrmBoolean allowautounsubscribeacknowledgement;
        
        public CrmBoolean allowmarketingemailexecution;
        
        public CrmBoolean allowofflinescheduledsyncs;
        
        public CrmBoolean allowoutlookscheduledsyncs;
        
        public CrmBoolean allowunresolvedpartiesonemailsend;
        
        public CrmBoolean allowwebexcelexport;
        
        public string amdesignator;
        
        public Lookup basecurrencyid;
        
        public string blockedattachments;
        
        public string bulkoperationprefix;
        
        /// <summary>
        /// Typed as UniqueIdentifier while neighbouring references such as basecurrencyid are
        /// Lookup. Each wrapper has its own XML shape, so changing the type of one field changes
        /// the element the service sees for it.
        /// </summary>
        public UniqueIdentifier businessclosurecalendarid;
        
        public CrmNumber calendartype;
        
        public string campaignprefix;
        
        public string caseprefix;
        
        public string contractprefix;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber currencydecimalprecision;
        
        public Picklist currencydisplayoption;
        
        public Picklist currencyformatcode;
        
        public string currencysymbol;
        
        /// <summary>
        /// The current* counters are CrmNumber fields that sit in alphabetical order, apart from
        /// their matching *prefix strings. Nothing in this class ties a counter to its prefix; they
        /// are serialized as unrelated elements.
        /// </summary>
        public CrmNumber currentbulkoperationnumber;
        
        public CrmNumber currentcampaignnumber;
        
        public CrmNumber currentcasenumber;
        
        public CrmNumber currentcontractnumber;
        
        public CrmNumber currentimportsequencenumber;
        
        public CrmNumber currentinvoicenumber;
        
        public CrmNumber currentkbnumber;
        
        public CrmNumber currentordernumber;
        
        public CrmNumber currentparsedtablenumber;
        
        public CrmNumber currentquotenumber;
        
        /// <summary>
        /// dateformatcode is a Picklist while dateformatstring and dateseparator are plain strings.
        /// The class keeps no consistency between the code and the strings; each is sent as set.
        /// </summary>
        public Picklist dateformatcode;
        
        public string dateformatstring;
        
        public string dateseparator;
        
        public string decimalsymbol;
        
        public string disabledreason;
        
        public CrmNumber emailsendpollingperiod;
        
        public CrmBoolean enablepricingoncreate;
        
        public string featureset;
        
        public CrmDateTime fiscalcalendarstart;
        
        public string fiscalperiodformat;
        
        public CrmNumber fiscalperiodtype;
        
        public CrmBoolean fiscalsettingsupdated;
        
        public CrmNumber fiscalyeardisplaycode;
        
        public string fiscalyearformat;
        
        public string fiscalyearperiodconnect;
        
        public Picklist fullnameconventioncode;
        
        public CrmBoolean grantaccesstonetworkservice;
        
        public CrmBoolean ignoreinternalemail;
        
        public UniqueIdentifier integrationuserid;
        
        public string invoiceprefix;
        
        public CrmBoolean isappmode;
        
        public CrmBoolean isdisabled;
        
        public CrmBoolean isduplicatedetectionenabled;
        
        public CrmBoolean isduplicatedetectionenabledforimport;
        
        public CrmBoolean isduplicatedetectionenabledforofflinesync;
        
        public CrmBoolean isduplicatedetectionenabledforonlinecreateupdate;
        
        public CrmBoolean isfiscalperiodmonthbased;
        
        public CrmBoolean ispresenceenabled;
        
        public CrmBoolean isregistered;
        
        public CrmBoolean issopintegrationenabled;
        
        public Picklist isvintegrationcode;
        
        public string kbprefix;
        
        public CrmNumber languagecode;
        
        public CrmNumber localeid;
        
        public CrmNumber longdateformatcode;
        
        public CrmNumber maxappointmentdurationdays;
        
        public CrmNumber maximumtrackingnumber;
        
        public CrmNumber maxrecordsforexporttoexcel;
        
        public CrmNumber maxuploadfilesize;
        
        public CrmNumber minaddressbooksyncinterval;
        
        public CrmNumber minofflinesyncinterval;
        
        public CrmNumber minoutlooksyncinterval;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public CrmNumber negativecurrencyformatcode;
        
        public Picklist negativeformatcode;
        
        public CrmNumber nexttrackingnumber;
        
        public string numberformat;
        
        public string numbergroupformat;
        
        public string numberseparator;
        
        public string orderprefix;
        
        /// <summary>
        /// Here the organizationid field is the record's own Key. In uomschedule it is a Lookup and
        /// in relationshiprolemap a UniqueIdentifier, so the same element name carries a different
        /// shape depending on the class.
        /// </summary>
        public Key organizationid;
        
        public string parsedtablecolumnprefix;
        
        public string parsedtableprefix;
        
        public string picture;
        
        public string pmdesignator;
        
        public CrmNumber pricingdecimalprecision;
        
        public UniqueIdentifier privilegeusergroupid;
        
        public UniqueIdentifier privreportinggroupid;
        
        public string privreportinggroupname;
        
        public string quoteprefix;
        
        /// <summary>
        /// Holds XML as a plain string. XmlSerializer escapes the markup as text content instead of
        /// nesting it as child elements, and readers get the escaped text back as one string.
        /// </summary>
        public string referencesitemapxml;
        
        public CrmBoolean rendersecureiframeforemail;
        
        public UniqueIdentifier reportinggroupid;
        
        public string reportinggroupname;
        
        public string schemanameprefix;
        
        public CrmBoolean sharetopreviousowneronassign;
        
        public CrmBoolean showweeknumber;
        
        /// <summary>
        /// Like referencesitemapxml, this is markup carried as string text, not as a structured
        /// object. It must be parsed separately by whoever consumes it.
        /// </summary>
        public string sitemapxml;
        
        public CrmNumber sortid;
        
        public UniqueIdentifier sqlaccessgroupid;
        
        public string sqlaccessgroupname;
        
        public CrmBoolean sqmenabled;
        
        public UniqueIdentifier supportuserid;
        
        public UniqueIdentifier systemuserid;
        
        public CrmNumber tagmaxaggressivecycles;
        
        public CrmNumber tagpollingperiod;
        
        public Picklist timeformatcode;
        
        public string timeformatstring;
        
        public string timeseparator;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber tokenexpiry;
        
        public string tokenkey;
        
        public string trackingprefix;
        
        public CrmNumber trackingtokenidbase;
        
        public CrmNumber trackingtokeniddigits;
        
        public CrmNumber uniquespecifierlength;
        
        public UniqueIdentifier usergroupid;
        
        /// <summary>
        /// Both time zone fields are CrmNumber values. This class does no conversion with them;
        /// they are only carried to and from the service.
        /// </summary>
        public CrmNumber utcconversiontimezonecode;
        
        public string v3calloutconfighash;
        
        public Picklist weekstartdaycode;
        
        public CrmNumber yearstartweekcode;
    }
    
    /// <summary>
    /// uomschedule record: audit fields, a description and name, and its own Key-typed
    /// uomscheduleid. The fields are in alphabetical order, and XmlSerializer writes elements in
    /// that order, so inserting a field elsewhere shifts the element sequence.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class uomschedule : BusinessEntity {
        
        public string baseuomname;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        /// <summary>
        /// A Lookup here, not the Key as in organization. This element refers to another record
        /// rather than identifying this one.
        /// </summary>
        public Lookup organizationid;
        
        /// <summary>
        /// overriddencreatedon is a separate CrmDateTime from createdon. Both are optional, and
        /// either is omitted when null.
        /// </summary>
        public CrmDateTime overriddencreatedon;
        
        public Key uomscheduleid;
    }
    
    /// <summary>
    /// displaystring record holding three separate text values: customdisplaystring,
    /// publisheddisplaystring and the displaystringkey that names the entry. Assigning one of them
    /// does not affect the others in this class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class displaystring : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string customcomment;
        
        public string customdisplaystring;
        
        public Key displaystringid;
        
        public string displaystringkey;
        
        /// <summary>
        /// A CrmNumber, not a list. The class carries only a count-like number and never the
        /// parameters themselves.
        /// </summary>
        public CrmNumber formatparameters;
        
        public CrmNumber languagecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public string publisheddisplaystring;
    }
    
    /// <summary>
    /// customeropportunityrole record. customerid uses the Customer wrapper and ownerid the Owner
    /// wrapper instead of Lookup, so their XML shape differs from the plain reference fields around
    /// them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class customeropportunityrole : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Customer customerid;
        
        public Key customeropportunityroleid;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup opportunityid;
        
        public Lookup opportunityroleid;
        
        /// <summary>
        /// Unlike the statecode fields that use a *StateInfo class, these two are plain CrmNumber
        /// values. Any number is accepted when read, with no enum check.
        /// </summary>
        public CrmNumber opportunitystatecode;
        
        public CrmNumber opportunitystatuscode;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
    }
    
    /// <summary>
    /// attributemap record linking a source attribute name to a target attribute name under an
    /// entity map. parentattributemapid points at another record of the same kind.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class attributemap : BusinessEntity {
        
        public Key attributemapid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Lookup entitymapid;
        
        public CrmBoolean issystem;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public Lookup parentattributemapid;
        
        /// <summary>
        /// sourceattributename and targetattributename are plain strings. Nothing in this class
        /// checks that they name existing attributes.
        /// </summary>
        public string sourceattributename;
        
        public string targetattributename;
    }
    
    /// <summary>
    /// fixedmonthlyfiscalcalendar record with thirteen periodN amounts, each paired with a
    /// periodN_base field, for 26 CrmMoney fields in all. The fields sort as strings, so
    /// XmlSerializer writes period1, period1_base, period10, through period13_base, then period2
    /// through period9_base; period10 goes out before period2.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class fixedmonthlyfiscalcalendar : BusinessEntity {
        
        public Lookup businessunitid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmDateTime effectiveon;
        
        /// <summary>
        /// exchangerate is a CrmDecimal carried alongside the money fields. This class does no
        /// arithmetic with it.
        /// </summary>
        public CrmDecimal exchangerate;
        
        public CrmNumber fiscalperiodtype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// A periodN field and its periodN_base partner are independent fields. Nothing keeps them
        /// in step, and a null one is left out of the XML while its partner is still written.
        /// </summary>
        public CrmMoney period1;
        
        public CrmMoney period1_base;
        
        public CrmMoney period10;
        
        public CrmMoney period10_base;
        
        public CrmMoney period11;
        
        public CrmMoney period11_base;
        
        public CrmMoney period12;
        
        public CrmMoney period12_base;
        
        public CrmMoney period13;
        
        public CrmMoney period13_base;
        
        public CrmMoney period2;
        
        public CrmMoney period2_base;
        
        public CrmMoney period3;
        
        public CrmMoney period3_base;
        
        public CrmMoney period4;
        
        public CrmMoney period4_base;
        
        public CrmMoney period5;
        
        public CrmMoney period5_base;
        
        public CrmMoney period6;
        
        public CrmMoney period6_base;
        
        public CrmMoney period7;
        
        public CrmMoney period7_base;
        
        public CrmMoney period8;
        
        public CrmMoney period8_base;
        
        public CrmMoney period9;
        
        public CrmMoney period9_base;
        
        public Lookup salespersonid;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        /// <summary>
        /// The Key of this record is userfiscalcalendarid, not a name built from the class name.
        /// Code that derives the id element from the class name would not find it here. Several
        /// other classes differ the same way, such as activityid in orderclose and processid in
        /// wfprocess.
        /// </summary>
        public Key userfiscalcalendarid;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// orderclose record: an activity-shaped set of fields plus salesorderid, ordernumber and
    /// revision. Its Key is activityid, and its state is split between statecode, read through
    /// OrderCloseStateInfo, and a separate statuscode.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class orderclose : BusinessEntity {
        
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        public CrmDateTime actualstart;
        
        public string category;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        /// <summary>
        /// isbilled and isworkflowcreated are CrmBoolean, so each can be absent rather than false.
        /// Absent and false are different states when read back.
        /// </summary>
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// ordernumber is a plain string, while revision below is a CrmNumber. The class does not
        /// relate either to the salesorderid Lookup.
        /// </summary>
        public string ordernumber;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public CrmNumber revision;
        
        public Lookup salesorderid;
        
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public Lookup serviceid;
        
        /// <summary>
        /// Read through OrderCloseStateInfo, so a state name not in OrderCloseState fails
        /// deserialization. statuscode is a Status wrapper that has no such enum check in this
        /// class.
        /// </summary>
        public OrderCloseStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    /// <summary>
    /// Same shape as the other *StateInfo classes. It is a separate type only because Value uses
    /// the OrderCloseState enum, and the enum type decides which names are accepted on reading.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class OrderCloseStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public OrderCloseState Value;
    }
    
    /// <summary>
    /// incidentresolution record. It shares the activity-style fields of orderclose and
    /// opportunityclose, adds incidentid and timespent, and has no order or revenue fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class incidentresolution : BusinessEntity {
        
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        public CrmDateTime actualstart;
        
        public string category;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmNumber importsequencenumber;
        
        public Lookup incidentid;
        
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public Lookup serviceid;
        
        public IncidentResolutionStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        /// <summary>
        /// timespent and actualdurationminutes are independent CrmNumber fields. Neither is
        /// computed from the other or from actualstart and actualend.
        /// </summary>
        public CrmNumber timespent;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class IncidentResolutionStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public IncidentResolutionState Value;
    }
    
    /// <summary>
    /// mailmergetemplate record. The template body, filename, mimetype and filesize are separate
    /// fields, and statecode goes through MailMergeTemplateStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class mailmergetemplate : BusinessEntity {
        
        /// <summary>
        /// The body travels as a single string element. filesize is not derived from it, so the
        /// class does not keep the two consistent.
        /// </summary>
        public string body;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string defaultfilter;
        
        public string description;
        
        public Picklist documentformat;
        
        public string filename;
        
        public CrmNumber filesize;
        
        public CrmBoolean ispersonal;
        
        public CrmNumber languagecode;
        
        public Key mailmergetemplateid;
        
        public Picklist mailmergetype;
        
        public string mimetype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public string parameterxml;
        
        public MailMergeTemplateStateInfo statecode;
        
        public Status statuscode;
        
        /// <summary>
        /// An EntityNameReference rather than a Picklist or string, so its XML follows that
        /// wrapper's shape.
        /// </summary>
        public EntityNameReference templatetypecode;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MailMergeTemplateStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public MailMergeTemplateState Value;
    }
    
    /// <summary>
    /// wfprocessinstance record, keyed by processinstanceid. It has a statecode but no statuscode,
    /// and its target is given by objectid and objecttype as two separate fields instead of one
    /// Lookup.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class wfprocessinstance : BusinessEntity {
        
        public Lookup businessunitid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmDateTime lastactivityon;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        /// <summary>
        /// objectid is a bare UniqueIdentifier and objecttype a plain string. Each is sent as set,
        /// without being combined or checked against the other.
        /// </summary>
        public UniqueIdentifier objectid;
        
        public string objecttype;
        
        public Lookup parentid;
        
        public Lookup processid;
        
        public Key processinstanceid;
        
        public Lookup startedby;
        
        public CrmDateTime startedon;
        
        public WFProcessInstanceStateInfo statecode;
        
        /// <summary>
        /// stepcounter is a CrmNumber. This class only carries it and does not advance it.
        /// </summary>
        public CrmNumber stepcounter;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup usercontext;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class WFProcessInstanceStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public WFProcessInstanceState Value;
    }
    
    /// <summary>
    /// wfprocess record, keyed by processid. Like wfprocessinstance it has a statecode read through
    /// WFProcessStateInfo and no statuscode field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class wfprocess : BusinessEntity {
        
        public Lookup businessunitid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public string entitytype;
        
        public Picklist eventtypecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public CrmNumber priority;
        
        /// <summary>
        /// processcode, processtypecode and eventtypecode are Picklist values, while
        /// processtypeversion and priority are CrmNumber. Only statecode here is checked against an
        /// enum on reading.
        /// </summary>
        public Picklist processcode;
        
        public Key processid;
        
        public Picklist processtypecode;
        
        public CrmNumber processtypeversion;
        
        public WFProcessStateInfo statecode;
        
        public Lookup usercontext;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class WFProcessStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public WFProcessState Value;
    }
    
    /// <summary>
    /// lookupmapping record. It ties a lookup entity and attribute name, given as strings, to a
    /// column mapping or transformation parameter mapping through two Lookup fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class lookupmapping : BusinessEntity {
        
        public Lookup columnmappingid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string lookupattributename;
        
        public string lookupentityname;
        
        public Key lookupmappingid;
        
        public Picklist lookupsourcecode;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Picklist processcode;
        
        /// <summary>
        /// LookUpMappingStateInfo keeps the mixed-case name as it stands. XmlSerializer uses the
        /// class name as the XML type name unless XmlTypeAttribute sets one, and here it sets only
        /// the namespace.
        /// </summary>
        public LookUpMappingStateInfo statecode;
        
        public Status statuscode;
        
        public Lookup transformationparametermappingid;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class LookUpMappingStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public LookUpMappingState Value;
    }
    
    /// <summary>
    /// product record with pricing fields in pairs (currentcost, price, standardcost, each with a
    /// _base partner), stock quantities, vendor strings and a statecode read through
    /// ProductStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class product : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// Each money field and its _base partner are independent CrmMoney fields. exchangerate
        /// sits beside them, but nothing in this class computes one from another.
        /// </summary>
        public CrmMoney currentcost;
        
        public CrmMoney currentcost_base;
        
        public Lookup defaultuomid;
        
        public Lookup defaultuomscheduleid;
        
        public string description;
        
        public CrmDecimal exchangerate;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean iskit;
        
        public CrmBoolean isstockitem;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public CrmMoney price;
        
        public CrmMoney price_base;
        
        public Lookup pricelevelid;
        
        public Key productid;
        
        public string productnumber;
        
        public Picklist producttypecode;
        
        public string producturl;
        
        /// <summary>
        /// quantitydecimal is a CrmNumber while quantityonhand, stockvolume and stockweight are
        /// CrmDecimal. Swapping these wrapper types would change the XML the service receives.
        /// </summary>
        public CrmNumber quantitydecimal;
        
        public CrmDecimal quantityonhand;
        
        public string size;
        
        public CrmMoney standardcost;
        
        public CrmMoney standardcost_base;
        
        public ProductStateInfo statecode;
        
        public Status statuscode;
        
        public CrmDecimal stockvolume;
        
        public CrmDecimal stockweight;
        
        public Lookup subjectid;
        
        public string suppliername;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public CrmNumber utcconversiontimezonecode;
        
        public string vendorname;
        
        public string vendorpartnumber;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class ProductStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ProductState Value;
    }
    
    /// <summary>
    /// relationshiprolemap record. It links a relationship role to two entity types held as
    /// EntityNameReference fields, and here organizationid is a bare UniqueIdentifier.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class relationshiprolemap : BusinessEntity {
        
        public EntityNameReference associateobjecttypecode;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public UniqueIdentifier organizationid;
        
        public EntityNameReference primaryobjecttypecode;
        
        public Lookup relationshiproleid;
        
        public Key relationshiprolemapid;
    }
    
    /// <summary>
    /// pluginassembly record. It carries the assembly content together with its identity strings
    /// (name, version, culture, publickeytoken) and a sourcetype Picklist, and has a second id,
    /// pluginassemblyidunique, besides the Key.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class pluginassembly : BusinessEntity {
        
        /// <summary>
        /// The whole content is one string element, so it is held in memory and sent within a
        /// single message. Nothing here splits it into parts.
        /// </summary>
        public string content;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string culture;
        
        public CrmNumber customizationlevel;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public string path;
        
        public Key pluginassemblyid;
        
        public UniqueIdentifier pluginassemblyidunique;
        
        /// <summary>
        /// version, culture and publickeytoken are free strings. This class does not parse or
        /// validate them.
        /// </summary>
        public string publickeytoken;
        
        public string sourcehash;
        
        public Picklist sourcetype;
        
        public string version;
    }
    
    /// <summary>
    /// opportunityproduct record. It has line-item amounts with _base partners, quantity as
    /// CrmDecimal, and owner fields as bare UniqueIdentifier values.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class opportunityproduct : BusinessEntity {
        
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
        
        public CrmMoney manualdiscountamount;
        
        public CrmMoney manualdiscountamount_base;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup opportunityid;
        
        public Key opportunityproductid;
        
        /// <summary>
        /// opportunitystatecode is a Picklist here, while customeropportunityrole uses a CrmNumber
        /// for a field of the same name. The element name matches, but the wrapper shape does not.
        /// </summary>
        public Picklist opportunitystatecode;
        
        public CrmDateTime overriddencreatedon;
        
        /// <summary>
        /// owningbusinessunit and owninguser are UniqueIdentifier here. orderclose and others use
        /// an Owner ownerid and a Lookup owningbusinessunit instead.
        /// </summary>
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public CrmMoney priceperunit;
        
        public CrmMoney priceperunit_base;
        
        public Picklist pricingerrorcode;
        
        public string productdescription;
        
        public Lookup productid;
        
        public CrmDecimal quantity;
        
        public CrmMoney tax;
        
        public CrmMoney tax_base;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public Lookup uomid;
        
        public CrmNumber utcconversiontimezonecode;
        
        public CrmMoney volumediscountamount;
        
        public CrmMoney volumediscountamount_base;
    }
    
    /// <summary>
    /// salesorderdetail record. It has the same amount fields as opportunityproduct, plus line
    /// number, shipped, back-ordered and cancelled quantities, and a flattened ship-to address.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class salesorderdetail : BusinessEntity {
        
        public CrmMoney baseamount;
        
        public CrmMoney baseamount_base;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmDecimal exchangerate;
        
        public CrmMoney extendedamount;
        
        public CrmMoney extendedamount_base;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean iscopied;
        
        public CrmBoolean ispriceoverridden;
        
        public CrmBoolean isproductoverridden;
        
        /// <summary>
        /// lineitemnumber is a CrmNumber set by the caller or the service. This class does not
        /// assign or check sequence numbers.
        /// </summary>
        public CrmNumber lineitemnumber;
        
        public CrmMoney manualdiscountamount;
        
        public CrmMoney manualdiscountamount_base;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public CrmDateTime overriddencreatedon;
        
        public UniqueIdentifier owningbusinessunit;
        
        public UniqueIdentifier owninguser;
        
        public CrmMoney priceperunit;
        
        public CrmMoney priceperunit_base;
        
        public Picklist pricingerrorcode;
        
        public string productdescription;
        
        public Lookup productid;
        
        public CrmDecimal quantity;
        
        /// <summary>
        /// quantity, quantitybackordered, quantitycancelled and quantityshipped are separate
        /// CrmDecimal fields. The class keeps no rule that they add up.
        /// </summary>
        public CrmDecimal quantitybackordered;
        
        public CrmDecimal quantitycancelled;
        
        public CrmDecimal quantityshipped;
        
        public CrmDateTime requestdeliveryby;
        
        public Key salesorderdetailid;
        
        public Lookup salesorderid;
        
        public CrmBoolean salesorderispricelocked;
        
        public Picklist salesorderstatecode;
        
        public Lookup salesrepid;
        
        /// <summary>
        /// The ship-to address is held as separate shipto_* fields, not a nested object, so each
        /// part is its own child element. shipto_freighttermscode is the only Picklist among them.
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
    /// timezonelocalizedname record. It holds standard, daylight and interface names as strings for
    /// one culture, given by the cultureid number, and points at its time zone definition through a
    /// Lookup.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class timezonelocalizedname : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public CrmNumber cultureid;
        
        public string daylightname;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup organizationid;
        
        public string standardname;
        
        public Lookup timezonedefinitionid;
        
        public Key timezonelocalizednameid;
        
        public string userinterfacename;
    }
    
    /// <summary>
    /// transformationmapping record. It names source and target entities and a transformation type
    /// as strings, belongs to an import map through importmapid, and reads statecode through
    /// TransformationMappingStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class transformationmapping : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public Lookup importmapid;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Picklist processcode;
        
        public string sourceentityname;
        
        public TransformationMappingStateInfo statecode;
        
        public Status statuscode;
        
        public string targetentityname;
        
        public Key transformationmappingid;
        
        public string transformationtypename;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class TransformationMappingStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public TransformationMappingState Value;
    }
    
    /// <summary>
    /// opportunityclose record. It shares the activity-style fields of orderclose, adds
    /// opportunityid, competitorid and revenue with a _base partner, and carries exchangerate and
    /// transactioncurrencyid.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class opportunityclose : BusinessEntity {
        
        public Key activityid;
        
        public CrmNumber actualdurationminutes;
        
        public CrmDateTime actualend;
        
        /// <summary>
        /// actualrevenue and actualrevenue_base are independent CrmMoney fields. exchangerate is
        /// carried alongside them without being applied here.
        /// </summary>
        public CrmMoney actualrevenue;
        
        public CrmMoney actualrevenue_base;
        
        public CrmDateTime actualstart;
        
        public string category;
        
        public Lookup competitorid;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public CrmDecimal exchangerate;
        
        public CrmNumber importsequencenumber;
        
        public CrmBoolean isbilled;
        
        public CrmBoolean isworkflowcreated;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public Lookup opportunityid;
        
        public CrmDateTime overriddencreatedon;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        public CrmNumber scheduleddurationminutes;
        
        public CrmDateTime scheduledend;
        
        public CrmDateTime scheduledstart;
        
        public Lookup serviceid;
        
        /// <summary>
        /// Uses OpportunityCloseStateInfo, so only names in OpportunityCloseState are accepted on
        /// reading. statuscode stays an unchecked Status wrapper.
        /// </summary>
        public OpportunityCloseStateInfo statecode;
        
        public Status statuscode;
        
        public string subcategory;
        
        public string subject;
        
        public CrmNumber timezoneruleversionnumber;
        
        public Lookup transactioncurrencyid;
        
        public CrmNumber utcconversiontimezonecode;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class OpportunityCloseStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public OpportunityCloseState Value;
    }
    
    /// <summary>
    /// discounttype record: a name, description, an isamounttype flag and transactioncurrencyid,
    /// with statecode read through DiscountTypeStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class discounttype : BusinessEntity {
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        public string description;
        
        public Key discounttypeid;
        
        public CrmNumber importsequencenumber;
        
        /// <summary>
        /// isamounttype is a CrmBoolean, so it can be absent. Absent is not the same as false when
        /// the record is read back.
        /// </summary>
        public CrmBoolean isamounttype;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Lookup organizationid;
        
        public CrmDateTime overriddencreatedon;
        
        public DiscountTypeStateInfo statecode;
        
        public Status statuscode;
        
        public Lookup transactioncurrencyid;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class DiscountTypeStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public DiscountTypeState Value;
    }
    
    /// <summary>
    /// asyncoperation record. It carries scheduling, retry, error, recurrence and correlation
    /// fields, and statecode is read through AsyncOperationStateInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class asyncoperation : BusinessEntity {
        
        public Key asyncoperationid;
        
        public CrmDateTime completedon;
        
        public UniqueIdentifier correlationid;
        
        public CrmDateTime correlationupdatedtime;
        
        public Lookup createdby;
        
        public CrmDateTime createdon;
        
        /// <summary>
        /// data and message are free-form strings. This class does not parse them.
        /// </summary>
        public string data;
        
        public string dependencytoken;
        
        public CrmNumber depth;
        
        public CrmNumber errorcode;
        
        public string hostid;
        
        public CrmBoolean iswaitingforevent;
        
        public string message;
        
        public string messagename;
        
        public Lookup modifiedby;
        
        public CrmDateTime modifiedon;
        
        public string name;
        
        public Picklist operationtype;
        
        public Owner ownerid;
        
        public Lookup owningbusinessunit;
        
        /// <summary>
        /// postponeuntil, recurrencestarttime, startedon and completedon are separate CrmDateTime
        /// fields. This class sets none of them from the others.
        /// </summary>
        public CrmDateTime postponeuntil;
        
        public EntityNameReference primaryentitytype;
        
        public string recurrencepattern;
        
        public CrmDateTime recurrencestarttime;
        
        public Lookup regardingobjectid;
        
        public UniqueIdentifier requestid;
        
        /// <summary>
        /// retrycount, errorcode and depth are plain CrmNumber values that are only carried here.
        /// Nothing in this class increments or limits them.
        /// </summary>
        public CrmNumber retrycount;
        
        public CrmDateTime startedon;
        
        public AsyncOperationStateInfo statecode;
        
        public Status statuscode;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
        
        public Lookup workflowactivationid;
        
        public string workflowstagename;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class AsyncOperationStateInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formattedvalue;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public AsyncOperationState Value;
    }
    
    /// <summary>
    /// subscription record. Unlike the other entities here it has no createdby, createdon,
    /// modifiedby or modifiedon fields, so its XML carries only sync times, the machine name, the
    /// sync table name and the user id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public class subscription : BusinessEntity {
        
        public CrmDateTime completedsyncstartedon;
        
        public CrmDateTime lastsyncstartedon;
        
        public string machinename;
        
        /// <summary>
        /// reinitialize is a CrmBoolean that is omitted when null. A null value and false therefore
        /// produce different XML.
        /// </summary>
        public CrmBoolean reinitialize;
        
        public Key subscriptionid;
        
        public CrmNumber subscriptiontype;
        
        public string syncentrytablename;
        
        public UniqueIdentifier systemuserid;
        
        public CrmNumber timezoneruleversionnumber;
        
        public CrmNumber utcconversiontimezonecode;
    }
}
