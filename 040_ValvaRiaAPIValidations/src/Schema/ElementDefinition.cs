/*
 * Snapshots an XML element's names and attributes from an XmlReader positioned on that element,
 * for the schema helper's root and first-element checks. IsSchemaDefinition accepts the snapshot
 * as an XML Schema root only for a prefixed "schema" element whose namespace, or whose own xmlns
 * declaration, contains "XMLSCHEMA" in any letter case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ValvaRia.API.Validations.Schema
{
    internal class ElementDefinition
    {
        /// <summary>
        /// Reads names from the current node, then walks every attribute with MoveToNextAttribute,
        /// so the reader is left on the last attribute rather than on the element itself.
        /// </summary>
        public static ElementDefinition New(XmlReader reader)
        {
            var elementDefinition = new ElementDefinition()
            {
                NamespaceUri = reader.NamespaceURI,
                Name = reader.Name,
                LocalName = reader.LocalName,
                Prefix = reader.Prefix
            };

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    var atDef = new AttributeDefinition()
                    {
                        NamespaceUri = reader.NamespaceURI,
                        Name = reader.Name,
                        LocalName = reader.LocalName,
                        Prefix = reader.Prefix,
                        Value = reader.Value
                    };
                    elementDefinition.Attributes.Add(atDef);
                }
            }
            return elementDefinition;
        }
        
        public string NamespaceUri { get; set; }
        public string Name { get; set; }
        public string LocalName { get; set; }
        public string Prefix { get; set; }

        public bool IsSchemaDefinition()
        {
            var isXmlSchema = false;
            if (this.LocalName == "schema" && !string.IsNullOrEmpty(this.Prefix))
            {
                if (this.NamespaceUri?.ToUpper().Contains("XMLSCHEMA") == true)
                {
                    isXmlSchema = true;
                }
                else
                {
                    // Fallback for when the namespace URI does not match: with prefix "xs" this
                    // checks the value of an attribute named "xmlns:xs".
                    isXmlSchema = this.Attributes.Any(t => t.Name == $"xmlns:{this.Prefix}" && t.Value?.ToUpper().Contains("XMLSCHEMA") == true);
                }
            }
            return isXmlSchema;
        }

        public string GetAttributeValue(string name)
        {
            // A miss yields default(AttributeDefinition), whose Value is null, so an absent
            // attribute returns null rather than throwing.
            return this.Attributes?.FirstOrDefault(t => t.Name == name).Value;
        }
        
        public List<AttributeDefinition> Attributes { get; set; } = new List<AttributeDefinition>();
    }
}
