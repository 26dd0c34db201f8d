/*
 * Holds a schema made of named objects with properties and indexes, and reads and writes it as XML
 * through one XmlSerializer. That serializer and the writer settings are built once in the static
 * constructor and shared by LoadFromXml and SaveAsXml. Obsolete object names are serialized as one
 * comma-separated value instead of as the list. IsNewerThan compares object and property names
 * case-insensitively to decide whether this schema supersedes another. ContainsAllPropertiesOf
 * matches exact "Object.Property" strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.UniDataProvider.Schema
{
    public sealed class UniSchema
    {
        /// <summary>
        /// Building an XmlSerializer is costly, so one instance for UniSchema serves every load and
        /// save.
        /// </summary>
        private static XmlSerializer _serializer = null;
        private static XmlWriterSettings _writerSettings = null;

        /// <summary>
        /// Returns whatever the shared serializer reads from the given file. Indexes stored there
        /// at top level come back through SchemaIndexes only while the loaded schema has no
        /// objects.
        /// </summary>
        public static UniSchema LoadFromXml(string file)
        {
            UniSchema uniSchema = null;

            using (XmlReader reader = XmlReader.Create(file))
            {
                uniSchema = (UniSchema)_serializer.Deserialize(reader);
            }
            return uniSchema;
        }

        static UniSchema()
        {
            _serializer = new XmlSerializer(typeof(UniSchema));

            // Output is indented four spaces per level, uses the platform newline and is encoded
            // as UTF-8.
            _writerSettings = new XmlWriterSettings()
            {
                Indent = true, IndentChars = "    ",
                NewLineChars = Environment.NewLine,
                Encoding = Encoding.UTF8
            };
        }
        

        public List<UniSchemaObject> SchemaObjects { get; set; } = new List<UniSchemaObject>();
        public List<UniSchemaRelation> SchemaRelations { get; set; } = new List<UniSchemaRelation>();
        /// <summary>
        /// Backing list for SchemaIndexes. It is only returned as stored while SchemaObjects is
        /// null or empty.
        /// </summary>
        private List<UniSchemaIndex> m_schemaIndexes = new List<UniSchemaIndex>();

        /// <summary>
        /// Excluded from XML here; KnownObsoleteObjectNames carries these names instead.
        /// </summary>
        [XmlIgnore]
        public List<string> ObsoleteObjects { get; set; } = new List<string>();
        
        public UniSchema() { }
        public UniSchema(string name)
        {
            Name = name;
        }
        
        public void SaveAsXml(string file)
        {            
            using (XmlWriter writer = XmlWriter.Create(file, _writerSettings))
            {
                _serializer.Serialize(writer, this);                
            }            
        }

        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// First object whose name matches ignoring case, or null when none does or the list is
        /// null.
        /// </summary>
        public UniSchemaObject GetSchemaObject(string name)
        {
            return SchemaObjects?.FirstOrDefault(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public List<UniSchemaIndex> SchemaIndexes
        {
            get
            {
                // With no objects, the stored list is returned as is. This lets an index-only
                // schema file, as read by AppendSchemaIndexes, expose its indexes.
                if (SchemaObjects == null || SchemaObjects.Count == 0)
                {
                    return m_schemaIndexes;
                }
                // Once objects exist, the list is rebuilt from each object's indexes in object
                // order, replacing anything set earlier. For example, objects with 2 and 1 indexes
                // yield a new list of 3.
                return m_schemaIndexes = SchemaObjects.SelectMany(t => t.SchemaIndexes).ToList();
            }
            set
            {
                m_schemaIndexes = value;
            }
        }

        /// <summary>
        /// Comma-separated form of ObsoleteObjects for XML; null gives an empty list, and empty or
        /// blank entries are dropped, so "a, ,b" becomes two names.
        /// </summary>
        public string KnownObsoleteObjectNames
        {
            get { return string.Join(",", ObsoleteObjects); }
            set {
                if (value == null)
                {
                    ObsoleteObjects = new List<string>();
                }
                else
                {
                    ObsoleteObjects = value.Split(',').Where(t => (!string.IsNullOrWhiteSpace(t))).Select(t => t.Trim()).ToList();
                }
            }
        }

        /// <summary>
        /// True when every "Object.Property" name of compareSchema also appears in this schema.
        /// Extra properties here are ignored, and an empty compareSchema gives true. The match is
        /// exact, so "A.x" does not match "a.x".
        /// </summary>
        public bool ContainsAllPropertiesOf(UniSchema compareSchema)
        {
            var compareObjectProperties = compareSchema.SchemaObjects.SelectMany(t => t.SchemaProperties.Select(x => t.Name + "." + x.Name)).ToList();
            var thisObjectProperties  = SchemaObjects.SelectMany(t => t.SchemaProperties.Select(x => t.Name + "." + x.Name)).ToList();

            return compareObjectProperties.All(t => thisObjectProperties.Contains(t));
        }

        /// <summary>
        /// Compares this schema with compareSchema and returns true when this one is a strict
        /// superset. That means it has every non-obsolete object of the other plus at least one
        /// more, or the same objects where shared objects keep all the other's properties and at
        /// least one object has an extra one. It returns false if compareSchema has an object or
        /// property missing here, or if both match. Example: {A,B} against {A} gives true; A{x,y}
        /// against A{x} gives true; identical schemas give false.
        /// </summary>
        public bool IsNewerThan(UniSchema compareSchema)
        {
            List<string> knownObsoleteObjects = new List<string>(this.ObsoleteObjects);
            // compareSchema's obsolete names are appended to this schema's own list. Only the copy
            // taken beforehand filters the names below.
            this.ObsoleteObjects.AddRange(compareSchema.ObsoleteObjects);

            // Names are upper-cased here, and the obsolete names are upper-cased as well before
            // they are matched against these names.
            List<string> thisObjectNames = this.SchemaObjects.Select(t => t.Name?.ToUpperInvariant()).ToList();
            List<string> compareObjectNames = compareSchema.SchemaObjects.Select(t => t.Name?.ToUpperInvariant()).ToList();

            knownObsoleteObjects.ForEach(t =>
            {
                string u = t?.ToUpperInvariant();
                if (thisObjectNames.Contains(u)) { thisObjectNames.Remove(u); }
                if (compareObjectNames.Contains(u)) { compareObjectNames.Remove(u); }
            });

            // Every object of compareSchema must also exist here, otherwise the result is false.
            if (compareObjectNames.All(t => thisObjectNames.Contains(t)))
            {
                if (thisObjectNames.All(t => compareObjectNames.Contains(t)))
                {
                    bool hasExtraProperties = false;
                    foreach (string t in thisObjectNames)
                    {
                        // The names here are upper-cased, but GetSchemaObject matches ignoring
                        // case, so the original object is still found.
                        var current = GetSchemaObject(t);
                        var compare = compareSchema.GetSchemaObject(current.Name);
                        if (compare != null)
                        {
                            List<string> thisPropertyNames = current.SchemaProperties.Select(x => x.Name?.ToUpperInvariant()).ToList();
                            List<string> comparePropertyNames = compare.SchemaProperties.Select(x => x.Name?.ToUpperInvariant()).ToList();

                            if (comparePropertyNames.All(x => thisPropertyNames.Contains(x)))
                            {
                                // Identical property sets for this object neither decide the
                                // result nor mark it as newer.
                                if (thisPropertyNames.All(x => comparePropertyNames.Contains(x))) { continue; };
                                hasExtraProperties = true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    // Reached only when no shared object lost a property; the result is true only
                    // if some object gained one.
                    return hasExtraProperties;
                }
                else
                {
                    // This schema has an object that compareSchema lacks, so it counts as newer
                    // without checking properties.
                    return true;
                }
            }

            return false;
        }
    }
}
