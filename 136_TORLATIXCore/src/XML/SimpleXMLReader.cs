/*
 * Reads values forward-only from one XML file: Open creates the reader, and each GetNamespaceURI
 * or GetElementValue call continues from where the previous one stopped. Because every lookup
 * consumes the stream, a value that lies before the current position is found only after ReOpen,
 * which closes and reopens the same file. Errors during reads are written to the trace and come
 * back as an empty string.
 */
using System;
using System.Xml;
using System.Diagnostics;
using TORLATIX.Core;

namespace TORLATIX.Core.XML
{
    public class SimpleXmlReader : IDisposable
    {
        XmlTextReader m_reader = null;
        string m_readerFile = "";

        public SimpleXmlReader()
        {
        }

        public bool Open(string filePath)
        {
            try
            {
                m_readerFile = filePath;
                m_reader = new XmlTextReader(filePath);
                // With a null resolver, the reader does not fetch external resources such as a DTD
                // the document refers to.
                m_reader.XmlResolver = null;
                return true;
            }
            catch (Exception)
            {
                // The file name is cleared on failure, so a later ReOpen does nothing.
                m_readerFile = "";
                m_reader = null;
            }
            return false;
        }

        public void Close()
        {
            // The ReadState check avoids closing the reader twice; m_readerFile is kept so ReOpen
            // can open the file again.
            if (m_reader != null && m_reader.ReadState != ReadState.Closed) m_reader.Close();
            m_reader = null;
        }

        public string GetNamespaceURI()
        {
            try
            {
                // Returns the namespace of the first node that has one, typically the root element
                // when it declares a default xmlns.
                while (m_reader.Read())
                {
                    if (!String.IsNullOrEmpty(m_reader.NamespaceURI))
                    {
                        return m_reader.NamespaceURI;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("SimpleXmlReader.GetNamespaceURI failed for '" + m_readerFile + "': " + ex.Message);
            }
            return "";
        }

        public string GetElementValue(string element)
        {
            try
            {
                while (m_reader.Read())
                {
                    // The match ignores case, so "name" finds <Name>; the NodeType check skips the
                    // matching end tags.
                    if (m_reader.Name.ToUpperInvariant() == element.ToUpperInvariant() &&
                        m_reader.NodeType == XmlNodeType.Element)
                    {
                        //Indeed found the element
                        if (m_reader.Read())
                        {
                            // Only a text node directly after the start tag counts, so <a/> or
                            // <a><b>x</b></a> yield "".
                            if (m_reader.NodeType == XmlNodeType.Text)
                            {
                                return m_reader.Value;
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("SimpleXmlReader.GetElementValue('" + element + "') failed for '" + m_readerFile + "': " + ex.Message);
            }
            return "";
        }

        public void ReOpen()
        {
            if (m_readerFile != "")
            {
                Close();
                Open(m_readerFile);
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Gives the type object for SimpleXmlReader without needing an instance.
        /// </summary>
        public static Type GetType()
        {
            return typeof(SimpleXmlReader);
        }
    }
}
