/*
 * Describes one index of a schema object, stored in XML as an Index element with attributes for
 * object name, index name, uniqueness and a comma-separated property list. The link to the object
 * itself is not serialized. SchemaObjectName reports the linked object's name when one is set and
 * otherwise the stored name. This means an index read from XML carries only the name until
 * SchemaObject is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.UniDataProvider.Schema
{
    [XmlType("Index")]
    public class UniSchemaIndex
    {
        [XmlIgnore]
        public List<string> PropertyNames { get; set; } = new List<string>();
        
        private string m_schemaObjectName;

        public UniSchemaIndex(){}
        public UniSchemaIndex(string name)
        {
            this.Name = name;
        }
        public UniSchemaIndex(UniSchemaObject schemaObject, string name)
        {
            this.SchemaObject = schemaObject;
            this.Name = name;
        }

        [XmlIgnore]
        public UniSchemaObject SchemaObject { get; set; }

        [XmlAttribute("ObjectName")]
        public string SchemaObjectName
        {
            get { return SchemaObject?.Name ?? m_schemaObjectName; }
            set
            {
                m_schemaObjectName = value;
                // Setting a name that differs, ignoring case, from the linked object's name drops
                // the link. For example, linked to "Customer" and set to "Order", the getter then
                // returns "Order". Setting "CUSTOMER" keeps the link, and the getter still returns
                // "Customer".
                if ((value != null) && (SchemaObject != null) && !value.Equals(SchemaObject.Name, StringComparison.OrdinalIgnoreCase))
                {
                    SchemaObject = null;
                }
            }
        }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public bool IsUnique { get; set; }
        [XmlIgnore]
        public string IndexDbConstraintName { get; set; }
        [XmlAttribute]
        public string Properties
        {
            get { return string.Join(",", PropertyNames); }
            // Empty pieces are dropped before trimming, so "a,,b, c" becomes a, b and c.
            set { PropertyNames = value.Split(',').Where(t => (!string.IsNullOrEmpty(t))).Select(t => t.Trim()).ToList(); }
        }
    }
}
