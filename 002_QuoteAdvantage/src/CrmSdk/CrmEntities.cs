namespace QuoteAdvantage.CrmSdk {
    using System.Xml.Serialization;

    // The entity, core and query types of the 2006 endpoint that the web app, the editor and the
    // installer read and write. Each entity lists only the attributes that these callers use, in
    // the order the service writes them.

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    [XmlInclude(typeof(product))]
    [XmlInclude(typeof(productpricelevel))]
    [XmlInclude(typeof(quote))]
    [XmlInclude(typeof(quotedetail))]
    [XmlInclude(typeof(organization))]
    [XmlInclude(typeof(businessunit))]
    [XmlInclude(typeof(uom))]
    public abstract class BusinessEntity {
    }

    /// <summary>
    /// Returned by RetrieveMultiple; each item's concrete type comes from its xsi:type, so only the
    /// entities listed on BusinessEntity can be read.
    /// </summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class BusinessEntityCollection {
        public string EntityName;
        /// <summary>
        /// With IsNullable=false a null entry is left out instead of being written as a nil
        /// element.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public BusinessEntity[] BusinessEntities;
    }

    /// <summary>
    /// Field names are the element names the service uses, so they stay lowercase; renaming one
    /// changes the XML. A null field is not written at all, and elements not listed here are
    /// ignored on read.
    /// </summary>
    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class product : BusinessEntity {
        public Lookup defaultuomid;
        public Lookup defaultuomscheduleid;
        public string description;
        public CrmBoolean iskit;
        public string name;
        public Lookup organizationid;
        public CrmMoney price;
        public Key productid;
        public string productnumber;
        public Picklist producttypecode;
        public string producturl;
        public string size;
        public CrmMoney standardcost;
        public ProductStateInfo statecode;
        public Status statuscode;
        public string suppliername;
        public string vendorname;
        public string vendorpartnumber;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class productpricelevel : BusinessEntity {
        public CrmMoney amount;
        public Lookup pricelevelid;
        public Lookup productid;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class quote : BusinessEntity {
        public string name;
        public Lookup pricelevelid;
        public Key quoteid;
        public string quotenumber;
        public QuoteStateInfo statecode;
        public CrmMoney totalamount;
        public CrmMoney totallineitemamount;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class quotedetail : BusinessEntity {
        public CrmMoney baseamount;
        public CrmMoney extendedamount;
        public CrmBoolean ispriceoverridden;
        public CrmBoolean isproductoverridden;
        public CrmNumber lineitemnumber;
        public CrmMoney manualdiscountamount;
        public CrmMoney priceperunit;
        public string productdescription;
        public Lookup productid;
        public CrmDecimal quantity;
        public Key quotedetailid;
        public Lookup quoteid;
        public CrmMoney tax;
        public Lookup uomid;
        public CrmBoolean qadv_allow_discounting;
        public string qadv_config_category_id;
        public string qadv_config_parent_id;
        public CrmFloat qadv_percentdiscount;
        public CrmFloat qadv_percentmarkup;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class organization : BusinessEntity {
        public Picklist currencyformatcode;
        public string currencysymbol;
        public string name;
        public Key organizationid;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class businessunit : BusinessEntity {
        public string name;
        /// <summary>
        /// Here organizationid is a UniqueIdentifier, not a Lookup, so it has no type or IsNull
        /// attributes.
        /// </summary>
        public UniqueIdentifier organizationid;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class uom : BusinessEntity {
        public string name;
        public CrmDecimal quantity;
        public Key uomid;
        public Lookup uomscheduleid;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class ProductStateInfo {
        /// <summary>
        /// The enum member name is the element text; text that is not a member name makes the read
        /// fail.
        /// </summary>
        [XmlText] public ProductState Value;
    }

    [XmlType(Namespace=CrmService.WebServicesNamespace)]
    public class QuoteStateInfo {
        [XmlText] public QuoteState Value;
    }

    // Core types: a value in the element text, flags in attributes.

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class Key {
        [XmlText] public System.Guid Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class UniqueIdentifier {
        [XmlText] public System.Guid Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class Lookup {
        [XmlAttribute] public string type;
        /// <summary>
        /// A bool attribute is always written, so IsNull="false" goes out unless set; a missing
        /// attribute reads as false.
        /// </summary>
        [XmlAttribute] public bool IsNull;
        [XmlText] public System.Guid Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class CrmMoney {
        /// <summary>
        /// XmlSerializer formats through XmlConvert, so the decimal point is always '.', whatever
        /// the thread culture.
        /// </summary>
        [XmlText] public decimal Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class CrmDecimal {
        [XmlText] public decimal Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class CrmFloat {
        [XmlText] public double Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class CrmNumber {
        [XmlText] public int Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class CrmBoolean {
        [XmlText] public bool Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class Picklist {
        /// <summary>
        /// Like Lookup.IsNull, always written; Value still holds a number when IsNull is true.
        /// </summary>
        [XmlAttribute] public bool IsNull;
        [XmlText] public int Value;
    }

    [XmlType(Namespace=CoreTypes.Namespace)]
    public class Status {
        [XmlText] public int Value;
    }

    /// <summary>
    /// These must stay const: attribute arguments such as XmlType(Namespace=...) accept only
    /// compile-time constants.
    /// </summary>
    internal static class CoreTypes {
        public const string Namespace = "http://schemas.microsoft.com/crm/2006/CoreTypes";
        public const string QueryNamespace = "http://schemas.microsoft.com/crm/2006/Query";
    }

    // Query types.

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    [XmlInclude(typeof(QueryExpression))]
    public abstract class QueryBase {
        public string EntityName;
        /// <summary>
        /// The concrete ColumnSet or AllColumns is written with its xsi:type; AllColumns has no
        /// children.
        /// </summary>
        public ColumnSetBase ColumnSet;
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class QueryExpression : QueryBase {
        public FilterExpression Criteria;
        /// <summary>
        /// A null Orders is omitted; an empty array writes an empty Orders element.
        /// </summary>
        [XmlArrayItem("Order", IsNullable=false)]
        public OrderExpression[] Orders;
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    [XmlInclude(typeof(ColumnSet))]
    [XmlInclude(typeof(AllColumns))]
    public abstract class ColumnSetBase {
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class ColumnSet : ColumnSetBase {
        [XmlArrayItem("Attribute", IsNullable=false)]
        public string[] Attributes;
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class AllColumns : ColumnSetBase {
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class FilterExpression {
        public LogicalOperator FilterOperator;
        [XmlArrayItem("Condition", IsNullable=false)]
        public ConditionExpression[] Conditions;
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class ConditionExpression {
        public string AttributeName;
        public ConditionOperator Operator;
        /// <summary>
        /// Each value is written as a Value element with an xsi:type taken from its runtime type,
        /// so it must be a type the serializer knows.
        /// </summary>
        [XmlArrayItem("Value")]
        public object[] Values;
    }

    [XmlType(Namespace=CoreTypes.QueryNamespace)]
    public class OrderExpression {
        public string AttributeName;
        public OrderType OrderType;
    }
}
