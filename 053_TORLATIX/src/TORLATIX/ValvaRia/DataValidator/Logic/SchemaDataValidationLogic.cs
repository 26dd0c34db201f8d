/*
 * Validates an XML file against an XSD file and appends each validation error and warning as a row
 * to the DataTable given to the constructor. Compare reads the schema, then reads the document
 * through a validating XmlReader to its end. ValidationEventHandlerDt receives events from both
 * steps and numbers them with errorCounter. With the parameterless constructor the table is null,
 * so Compare then works only while no event is raised.
 */
using TORLATIX.Core;
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    public class SchemaDataValidationLogic
    {
        public SchemaDataValidationLogic()
        {
        }
        public SchemaDataValidationLogic(DataTable validationErrorsDt)
        {
            ved = validationErrorsDt;
        }
        private int errorCounter = 0;
        private DataTable ved;

        /// <summary>
        /// errorCounter restarts at 0 on each call, but rows already in the table stay. The
        /// returned table therefore collects rows from every call on this instance.
        /// </summary>
        public DataTable Compare(string file, string schemaFile)
        {
            errorCounter = 0;
            StreamReader sr = new StreamReader(schemaFile);
            XmlSchema schema = new XmlSchema();
            try
            {
                schema = XmlSchema.Read(sr, new ValidationEventHandler(ValidationEventHandlerDt));
            }
            finally
            {
                sr?.Close();
            }
            // The document is validated only when a schema was read.
            if (schema != null)
            {

                // Delcaring a Xsd schema instance
                XmlReaderSettings readerXsd = new XmlReaderSettings();
                readerXsd.Schemas.Add(schema);
                readerXsd.ValidationType = ValidationType.Schema;
                // Adding an Validation Event Handler, the validation event handler will be called,for each error/warning raised while parsing /validating the xml/Xsd File
                readerXsd.ValidationEventHandler += ValidationEventHandlerDt;
                // With CheckCharacters false, characters outside the XML character range pass
                // without an error.
                readerXsd.CheckCharacters = false;
                readerXsd.ConformanceLevel = ConformanceLevel.Document;
                XmlReader xsdreader = XmlReader.Create(file, readerXsd);
                try
                {
                    while (xsdreader.Read())
                    {
                        // keeps validating until all nodes are traversed
                    }
                }
                finally
                {
                    xsdreader?.Close();
                }
                readerXsd.ValidationEventHandler -= ValidationEventHandlerDt;
            }
            return ved;
        }

        void ValidationEventHandlerDt(object sender, ValidationEventArgs e)
        {
            errorCounter++;
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    ved.Rows.Add(
                        errorCounter,
                        "Error",
                        (e.Exception.LineNumber - 1).ToString(),
                        e.Exception.LinePosition.ToString(),
                        e.Message);
                    break;
                case XmlSeverityType.Warning:
                    ved.Rows.Add(
                        errorCounter,
                        "Warning",
                        (e.Exception.LineNumber - 1).ToString(),
                        e.Exception.LinePosition.ToString(),
                        e.Message);
                    break;
                default:
                    break;
            }
        }
    }
}
