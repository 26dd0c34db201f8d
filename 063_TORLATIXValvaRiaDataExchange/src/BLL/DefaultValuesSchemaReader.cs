/*
 * Reads an XSD file and collects the default values declared on its elements, keyed by table name
 * and then column name. ReadDefaultValues parses the schema and walks its top-level items:
 * elements are descended recursively through sequences, while named complex types contribute the
 * children of their choice. Both walks write into the shared m_tableDefaultValues field, which is
 * replaced at the start of each call, so the returned dictionary holds only that call's results.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    class DefaultValuesSchemaReader
    {
        /// <summary>
        /// Outer key is the parent element or complex type name; the inner map goes from child
        /// element name to its default text.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_tableDefaultValues;

        public Dictionary<string, Dictionary<string, string>> ReadDefaultValues(string path)
        {
            m_tableDefaultValues = new Dictionary<string, Dictionary<string, string>>();

            using (XmlTextReader reader = new XmlTextReader(path))
            {
                // With no resolver the reader does not fetch external resources the schema refers
                // to.
                reader.XmlResolver = null;
                // Schema problems go to ValidationCallback, which writes them to the console
                // rather than stopping the read.
                var schema = XmlSchema.Read(reader, ValidationCallback);

                foreach (XmlSchemaObject schemaObject in schema.Items)
                {
                    if (schemaObject.GetType() == typeof(XmlSchemaElement))
                        LoopThroughElementsForDefaultValues((XmlSchemaElement)schemaObject, "");
                    else if (schemaObject.GetType() == typeof(XmlSchemaComplexType))
                        FindDefaultValuesInComplexType((XmlSchemaComplexType)schemaObject);
                }
            }

            return m_tableDefaultValues;
        }

        /// <summary>
        /// Only an element with an inline complex type whose particle is a sequence is descended;
        /// any other element is treated as a leaf and its default is filed under parentName.
        /// Example: element Table with a sequence holding Col default "0" gives ["Table"]["Col"] =
        /// "0".
        /// </summary>
        private void LoopThroughElementsForDefaultValues(XmlSchemaElement element, string parentName)
        {
            XmlSchemaComplexType complexType = element.SchemaType as XmlSchemaComplexType;
            if (complexType != null)
            {
                var sequence = complexType.Particle as XmlSchemaSequence;
                if (sequence != null)
                {
                    foreach (XmlSchemaObject item in sequence.Items)
                    {
                        var el = item as XmlSchemaElement;
                        if (el != null)
                        {
                            LoopThroughElementsForDefaultValues(el, element.Name);
                        }
                    }
                }
            }
            else
            {
                if (element.DefaultValue != null)
                {
                    if (!m_tableDefaultValues.ContainsKey(parentName))
                    {
                        m_tableDefaultValues.Add(parentName, new Dictionary<string, string>());
                    }
                    // Add throws ArgumentException if the same child name with a default appears
                    // twice under one parent.
                    m_tableDefaultValues[parentName].Add(element.Name, element.DefaultValue);
                }
            }
        }

        /// <summary>
        /// Only a choice particle is read, and only its direct element children; their defaults are
        /// filed under the complex type's own name.
        /// </summary>
        private void FindDefaultValuesInComplexType(XmlSchemaComplexType element)
        {
            var choice = element.Particle as XmlSchemaChoice;
            if (choice != null)
            {
                foreach (XmlSchemaObject schemaObject in choice.Items)
                {
                    XmlSchemaElement el = schemaObject as XmlSchemaElement;
                    if (el != null && el.DefaultValue != null)
                    {
                        if (!m_tableDefaultValues.ContainsKey(element.Name))
                        {
                            m_tableDefaultValues.Add(element.Name, new Dictionary<string, string>());
                        }
                        m_tableDefaultValues[element.Name].Add(el.Name, el.DefaultValue);
                    }
                }
            }
        }

        /// <summary>
        /// Only prefixes the message by severity; nothing is rethrown or counted.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
                Console.Write("WARNING: ");
            else if (args.Severity == XmlSeverityType.Error)
                Console.Write("ERROR: ");

            Console.WriteLine(args.Message);
        }
    }
}
