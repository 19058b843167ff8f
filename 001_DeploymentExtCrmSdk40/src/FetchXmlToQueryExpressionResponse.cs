/*
 * Returns a converted query as a QueryExpression and defines the query object model it relies on.
 * QueryBase holds the entity name and a ColumnSetBase. QueryExpression and QueryByAttribute extend
 * QueryBase, and ColumnSet or AllColumns choose which attributes come back. The XmlInclude
 * attributes on the two abstract bases let XmlSerializer map xsi:type values onto these
 * subclasses, so any further subclass needs its own XmlInclude entry to be read or written.
 */
#pragma warning disable 1591

namespace DeploymentExt.CrmSdk40 {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2007/WebServices")]
    public partial class FetchXmlToQueryExpressionResponse : Response {
        
        /// <summary>
        /// Declared as the concrete QueryExpression, so no xsi:type is needed on this element.
        /// </summary>
        public QueryExpression Query;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryByAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryExpression))]
    public abstract partial class QueryBase {
        
        public string EntityName;
        
        /// <summary>
        /// Abstract type, so the element must carry an xsi:type naming ColumnSet or AllColumns or
        /// it cannot be created.
        /// </summary>
        public ColumnSetBase ColumnSet;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public partial class QueryExpression : QueryBase {
        
        /// <summary>
        /// Defaults to false when the element is absent.
        /// </summary>
        public bool Distinct;
        
        public PagingInfo PageInfo;
        
        /// <summary>
        /// IsNullable=false makes null entries be skipped instead of written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LinkEntity[] LinkEntities;
        
        public FilterExpression Criteria;
        
        /// <summary>
        /// Each entry is written as an Order element, and null entries are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Order", IsNullable=false)]
        public OrderExpression[] Orders;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnSet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllColumns))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public abstract partial class ColumnSetBase {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public partial class ColumnSet : ColumnSetBase {
        
        /// <summary>
        /// Each name is written as its own Attribute element, and null names are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public string[] Attributes;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public partial class AllColumns : ColumnSetBase {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/crm/2006/Query")]
    public partial class QueryByAttribute : QueryBase {
        
        /// <summary>
        /// Each name is written as its own Attribute element, and null names are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public string[] Attributes;
        
        /// <summary>
        /// Items are typed object, so each Value element carries an xsi:type telling the serializer
        /// which type to read back.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Value")]
        public object[] Values;
        
        public PagingInfo PageInfo;
        
        /// <summary>
        /// Each entry is written as an Order element, and null entries are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Order", IsNullable=false)]
        public OrderExpression[] Orders;
    }
}

#pragma warning restore 1591
