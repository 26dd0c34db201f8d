/*
 * Builds a UniSchema from an entity-model XML file made of EntityType, Property,
 * NavigationProperty, Association and AssociationSet elements. It then merges indexes, version and
 * obsolete names from a separate UniSchema XML file. Each EntityType becomes an object and each of
 * its Property elements a property, with key membership, length, nullability, unicode flag,
 * precision and scale taken from attributes. Foreign keys are found by following the entity's
 * NavigationProperty elements through AssociationSet to Association elements and reading their
 * Principal and Dependent parts. Creation order is set from those foreign keys once all objects
 * exist, before indexes are attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORLATIX.UniDataProvider.Schema
{
    public static class UniSchemaConverter
    {
        public static UniSchema ConvertEFCSDLDefinition(string file, string fileUniSchemaIndexes)
        {
            UniSchema uniSchema = null;
            var xmlDoc = new XmlDocument();

            xmlDoc.Load(file);

            // The schema is named after the root element's Namespace attribute.
            uniSchema = new UniSchema(xmlDoc.DocumentElement.GetAttribute("Namespace"));

            // Maps each Association's Name to its element. A duplicate name makes ToDictionary
            // throw.
            var eleAssociations = xmlDoc.DocumentElement.GetElementsByTagName("Association").Cast<XmlElement>().ToDictionary(t => t.GetAttribute("Name"), t => t);

            // Maps the value of each AssociationSet's Association attribute to the set's own Name.
            var eleAssocSets = xmlDoc.DocumentElement.GetElementsByTagName("AssociationSet").Cast<XmlElement>().ToDictionary(t => t.GetAttribute("Association"), t => t.GetAttribute("Name"));

            foreach (XmlElement eleEntityType in xmlDoc.DocumentElement.GetElementsByTagName("EntityType").Cast<XmlElement>())
            {
                var uniObject = new UniSchemaObject(uniSchema, eleEntityType.GetAttribute("Name"));

                // Key property names come from the PropertyRef descendants of this entity.
                var keyPropNames = eleEntityType.GetElementsByTagName("PropertyRef").Cast<XmlElement>().Select(t => t.GetAttribute("Name")).ToList();

                // Each Relationship value is looked up as a set key, and the resulting set Name is
                // then looked up as an Association Name. Both lookups throw KeyNotFoundException
                // when a name is absent, so a set's Name must equal its association's Name.
                var relations = eleEntityType.GetElementsByTagName("NavigationProperty").Cast<XmlElement>().Select(t => t.GetAttribute("Relationship")).ToList().Select(t => eleAssocSets[t]).ToList().Select(t => eleAssociations[t]).ToList();

                foreach (XmlElement eleProp in eleEntityType.GetElementsByTagName("Property").Cast<XmlElement>().ToList())
                {
                    string dataType = eleProp.GetAttribute("Type");
                    var uniProp = new UniSchemaProperty(uniObject, eleProp.GetAttribute("Name"));
                    
                    // "Binary" maps to byte[]. Any other name goes through DataTypeName, which
                    // resolves, for example, "Int32" to System.Int32 and leaves DataType null for
                    // names Type.GetType cannot find.
                    if (dataType == "Binary")
                    {
                        uniProp.DataType = typeof(byte[]);
                    }
                    else
                    {
                        uniProp.DataTypeName = dataType;
                    }                    
                    uniProp.IsPrimaryKey = keyPropNames.Contains(uniProp.Name);

                    // -1 means no length was given. "Max" sets TextUseLargestAvailable and keeps
                    // -1.
                    int maxLen = -1;

                    if (eleProp.HasAttribute("MaxLength"))
                    {
                        string val = eleProp.GetAttribute("MaxLength");
                        if (val == "Max")
                        {
                            uniProp.TextUseLargestAvailable = true;
                        }
                        else
                        {
                            // A value that does not parse leaves maxLen at 0, because TryParse
                            // writes 0 on failure.
                            int.TryParse(val, out maxLen);
                        }
                    }

                    uniProp.TextMaxLength = maxLen;
                    // Missing attributes default to nullable true, unicode false, and precision
                    // and scale -1. Convert.ToBoolean accepts only "true" or "false" in any case
                    // and throws on other text.
                    uniProp.IsNullable = (eleProp.HasAttribute("Nullable")) ? Convert.ToBoolean(eleProp.GetAttribute("Nullable")) : true;
                    uniProp.TextIsUnicode = (eleProp.HasAttribute("Unicode")) ? Convert.ToBoolean(eleProp.GetAttribute("Unicode")) : false;
                    uniProp.NumPrecision = (eleProp.HasAttribute("Precision")) ? Convert.ToInt32(eleProp.GetAttribute("Precision")) : -1;
                    uniProp.NumScale = (eleProp.HasAttribute("Scale")) ? Convert.ToInt32(eleProp.GetAttribute("Scale")) : -1;

                    // Each association linked to this entity is checked for whether the current
                    // property is its dependent column.
                    foreach (var eleRel in relations)
                    {
                        foreach (XmlElement eleContainingObject in eleRel.ChildNodes.Cast<XmlElement>())
                        {
                            // Only End elements for the other side are considered; their Role is
                            // taken as the referenced object's name.
                            if (eleContainingObject.LocalName == "End" && eleContainingObject.GetAttribute("Role") != uniObject.Name)
                            {
                                var objPrincipal = eleRel.GetElementsByTagName("Principal").Cast<XmlElement>().FirstOrDefault();
                                var objDependent = eleRel.GetElementsByTagName("Dependent").Cast<XmlElement>().FirstOrDefault();

                                // The property is a foreign key when this entity is not the
                                // principal and the Dependent's first child names this property.
                                if (objPrincipal != null && objDependent != null && objPrincipal.GetAttribute("Role") != uniObject.Name && objDependent.ChildNodes[0].Attributes["Name"].Value == uniProp.Name)
                                {
                                    uniProp.IsForeignKey = true;
                                    uniProp.FKConstraintName = eleRel.GetAttribute("Name");
                                    uniProp.RefersToObjectName = eleContainingObject.GetAttribute("Role");
                                    uniProp.RefersToPropertyName = objPrincipal.ChildNodes[0].Attributes["Name"].Value;

                                    // Only the End's first child is inspected, so at most one of
                                    // OnDelete or OnUpdate is read. Its Action value must be a
                                    // member name of UniSchemaOnUpdateOrDeleteAction, or
                                    // Enum.Parse throws.
                                    if (eleContainingObject.HasChildNodes && eleContainingObject.ChildNodes[0].LocalName == "OnDelete")
                                    {
                                        uniProp.RefOnDeleteAction = (UniSchemaOnUpdateOrDeleteAction)Enum.Parse(typeof(UniSchemaOnUpdateOrDeleteAction), eleContainingObject.ChildNodes[0].Attributes["Action"].Value);
                                    }
                                    else if (eleContainingObject.HasChildNodes && eleContainingObject.ChildNodes[0].LocalName == "OnUpdate")
                                    {
                                        uniProp.RefOnUpdateAction = (UniSchemaOnUpdateOrDeleteAction)Enum.Parse(typeof(UniSchemaOnUpdateOrDeleteAction), eleContainingObject.ChildNodes[0].Attributes["Action"].Value);
                                    }
                                    // This stops scanning the current association's ends only. A
                                    // later association that also matches overwrites the
                                    // foreign-key details.
                                    break;
                                }                                
                            }
                        }
                    }

                    uniObject.SchemaProperties.Add(uniProp);
                }
                uniSchema.SchemaObjects.Add(uniObject);
            }

            // Runs after every object is added, so references between any pair of objects can be
            // ordered.
            uniSchema.SchemaObjects.AutoSetCreationOrder();

            AppendSchemaIndexes(uniSchema, fileUniSchemaIndexes);

            return uniSchema;
        }

        /// <summary>
        /// Loads schemaIndexFile as a UniSchema and copies its Version and obsolete names only
        /// where this schema has none yet. It then attaches its indexes to the objects they name,
        /// matching names ignoring case. Indexes naming an object absent here are dropped.
        /// </summary>
        public static void AppendSchemaIndexes(UniSchema schema, string schemaIndexFile)
        {
            var schemaIndexes = UniSchema.LoadFromXml(schemaIndexFile);

            if (string.IsNullOrEmpty(schema.Version))
            {
                schema.Version = schemaIndexes.Version;
            }
            if (schema.ObsoleteObjects.Count == 0 && schemaIndexes.ObsoleteObjects.Count > 0)
            {
                // A new list is made, so later changes to this schema do not touch the loaded one.
                schema.ObsoleteObjects = new List<string>(schemaIndexes.ObsoleteObjects);
            }
            // Indexes are grouped per object name. Each group is relinked to the matching object
            // before being added to its index list.
            foreach (var kvp in schemaIndexes.SchemaIndexes.GroupBy(t => t.SchemaObjectName).ToDictionary(t => t.Key, t => t.ToList()))
            {
                var uniObject = schema.GetSchemaObject(kvp.Key);
                if (uniObject != null)
                {
                    kvp.Value.ForEach(t => t.SchemaObject = uniObject);
                    uniObject.SchemaIndexes.AddRange(kvp.Value);
                }
            }
        }
    }
}
