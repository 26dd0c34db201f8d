/*
 * Represents one object of a schema: its properties and indexes as XML child lists, and its name,
 * creation order and primary-key constraint name as attributes of an Object element. The owning
 * schema is not serialized. GetSchemaProperty finds a property by name ignoring case and returns
 * null when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.UniDataProvider.Schema
{
    [XmlType("Object")]
    public sealed class UniSchemaObject
    {
        public List<UniSchemaProperty> SchemaProperties { get; set; } = new List<UniSchemaProperty>();
        public List<UniSchemaIndex> SchemaIndexes { get; set; } = new List<UniSchemaIndex>();
        
        public UniSchemaObject() { }
        public UniSchemaObject(string name)
        {
            Name = name;
        }
        public UniSchemaObject(UniSchema schema, string name)
        {
            Schema = schema;
            Name = name;
        }
        [XmlIgnore]
        public UniSchema Schema { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public int CreationOrder { get; set; }
        [XmlAttribute]
        public string PKConstraintName { get; set; }

        public UniSchemaProperty GetSchemaProperty(string name)
        {
            return SchemaProperties?.FirstOrDefault(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
