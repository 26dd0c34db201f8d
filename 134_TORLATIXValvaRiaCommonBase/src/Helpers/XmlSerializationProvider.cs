using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.CommonBase.Helpers
{
    /// <summary>
    /// Wraps one XmlSerializer for T; a missing or unreadable file yields null rather than an
    /// exception.
    /// </summary>
    public class XmlSerializationProvider<T> where T : class, new()
    {
        private readonly XmlSerializer m_modelXmlSerializer;

        public XmlSerializationProvider()
        {
            // Built once per provider so each read and write reuses the same serializer for T.
            m_modelXmlSerializer = new XmlSerializer(typeof(T));
        }

        /// <summary>
        /// Deserializes model from a file.
        /// </summary>
        /// <param name="file">Path to the file containing the serialized model.</param>
        /// <returns>Model deserialized from the file.</returns>
        public T DeserializeFromFile(string file)
        {
            if (!File.Exists(file))
                return null;

            // Any failure while deserializing, including malformed XML or a root of another type,
            // is reported as null.
            try
            {
                using (var stream = File.OpenRead(file))
                    return m_modelXmlSerializer.Deserialize(stream) as T;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Serializes model to a file.
        /// </summary>
        /// <param name="model">Model to serialize.</param>
        /// <param name="file">The file to which the model is serialized.</param>
        /// <param name="indentXml">Indent flag for formatted (readable) output files.</param>
        public void SerializeModelToFile(T model, string file, bool indentXml)
        {
            var namespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace keeps the default xsi and xsd
            // declarations out of the root element.
            namespaces.Add(string.Empty, string.Empty);

            var settings = new XmlWriterSettings {Indent = indentXml};

            SerializeModelToFile(model, file, settings, namespaces);
        }

        private void SerializeModelToFile(
            T model,
            string file,
            XmlWriterSettings settings,
            XmlSerializerNamespaces namespaces)
        {
            // FileMode.Create truncates an existing file, and FileShare.Read lets readers open it
            // while it is written.
            using (var filestream = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.Read))
            using (var writer = settings == null ? XmlWriter.Create(filestream) : XmlWriter.Create(filestream, settings))
            {
                // Writes the XML declaration before the serialized root.
                writer.WriteStartDocument();
                if (namespaces != null)
                    m_modelXmlSerializer.Serialize(writer, model, namespaces);
                else
                    m_modelXmlSerializer.Serialize(writer, model);
            }
        }
    }
}
