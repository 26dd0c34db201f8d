/*
 * Checks an XML file against a schema read from the embedded wc3d resource string and reports the
 * outcome as a boolean or as a message list. ValidateAsBoolean parses that schema, reads the whole
 * file through a validating reader, and keeps the message of any exception in m_error.
 * ValidationCallBack clears m_valid for each problem it counts. ValidateAsErrorList runs the same
 * check and returns m_errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.AlnoLor.My.Resources;

namespace TORLATIX.AlnoLor
{

    public class clsValidation
    {
        private bool m_valid;

        private string m_xmlPath;

        private string m_xsdPath;

        private string m_xsdNamespace;

        private bool m_warningIsError;

        private List<string> m_errors;

        internal string m_error;

        public clsValidation(string xmlPath, string xsdPath, string xsdNamespace, bool warningIsError)
        {
            m_xmlPath = xmlPath;
            m_xsdPath = xsdPath;
            m_xsdNamespace = xsdNamespace;
            m_warningIsError = warningIsError;
        }

        public bool ValidateAsBoolean()
        {
            bool result;
            m_valid = true;
            // The schema text is written to a memory stream and rewound so XmlSchema.Read parses
            // it from the start. The callback passed here receives only problems in the schema
            // itself.
            MemoryStream memoryStream = new MemoryStream();
            StreamWriter streamWriter = new StreamWriter(memoryStream);
            streamWriter.Write(Resources.wc3d);
            streamWriter.Flush();
            memoryStream.Seek(0L, SeekOrigin.Begin);
            StreamReader streamReader = new StreamReader(memoryStream);
            XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
            xmlSchemaSet.Add(XmlSchema.Read(streamReader, ValidationCallBack));
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.ValidationType = ValidationType.Schema;
            xmlReaderSettings.Schemas = xmlSchemaSet;
            // No handler is attached to these settings, so a validation error in the file throws
            // during Read. It lands in the catch below, with its message in m_error.
            XmlReader xmlReader = XmlReader.Create(m_xmlPath, xmlReaderSettings);
            try
            {
                while (xmlReader.Read())
                {
                }
                // Reaching here means the whole file was read without an exception; the result
                // still depends on m_valid from the schema callback.
                m_error = "";
                result = m_valid;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                m_error = ex2.Message;
                result = false;
                ProjectData.ClearProjectError();
            }
            finally
            {
                xmlReader.Close();
            }
            return result;
        }

        public List<string> ValidateAsErrorList()
        {
            ValidateAsBoolean();
            return m_errors;
        }

        private void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            // A warning counts only when m_warningIsError is set; an error always counts. A
            // counted problem clears m_valid, adds its text to m_errors and shows it in a message
            // box.
            if (m_warningIsError | args.Severity == XmlSeverityType.Error)
            {
                m_valid = false;
                m_errors.Add(args.Message);
                Interaction.MsgBox(args.Message);
            }
        }
    }

}
