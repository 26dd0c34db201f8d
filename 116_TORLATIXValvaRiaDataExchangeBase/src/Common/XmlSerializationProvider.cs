/*
 * Wraps a single XmlSerializer for type T, built once per provider instance and reused for every
 * call. It reads a model from a file or a stream and writes one to a file, optionally with writer
 * settings and namespace prefixes. The file overloads all funnel into the four-argument version.
 * SerializeModelToStream instead builds the XML in memory and hands it as text to an injected file
 * stream provider.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class XmlSerializationProvider<T> where T : class, new()
    {
        private readonly XmlSerializer ModelXmlSerializer;

        public XmlSerializationProvider()
        {
            ModelXmlSerializer = new XmlSerializer(typeof(T));
        }

        // Deserialize the model from xml file
        public T DeserializeFromFile(string file)
        {
            if (!File.Exists(file))
            {
                // A missing file yields null rather than an exception.
                return null;
            }

            T model;
            using (var fs = File.OpenRead(file))
            {
                model = ModelXmlSerializer.Deserialize(fs) as T;
            }

            return model;
        }
        
        // Deserialize the model from xml stream
        public T DeserializeFromStream(Stream stream)
        {
            if (!stream.CanRead)
            {
                return null;
            }

            // The stream is rewound so that a stream just written to can be read from its start;
            // setting Position throws when the stream is not seekable.
            if (stream.Position > 0)
            {
                stream.Position = 0;
            }

            return ModelXmlSerializer.Deserialize(stream) as T;
        }

        // Save the model to xml file
        public void SerializeModelToFile(T model, string file)
        {
            SerializeModelToFile(model, file, null, null);
        }

        public void SerializeModelToFile(T model, string file, XmlWriterSettings settings)
        {
            SerializeModelToFile(model, file, settings, null);
        }

        public void SerializeModelToFile(T model, string file, XmlSerializerNamespaces namespaces)
        {
            SerializeModelToFile(model, file, null, namespaces);
        }

        public void SerializeModelToFile(T model, string file, XmlWriterSettings settings, XmlSerializerNamespaces namespaces)
        {
            // FileMode.Create truncates any existing file, and FileShare.Read lets other readers
            // open it while it is being written.
            using (Stream fs = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                using (var writer = settings == null ? XmlWriter.Create(fs) : XmlWriter.Create(fs, settings))
                {
                    // This writes the XML declaration before the serialized root element.
                    writer.WriteStartDocument();
                    if (namespaces == null)
                    {
                        ModelXmlSerializer.Serialize(writer, model);
                    }
                    else
                    {
                        ModelXmlSerializer.Serialize(writer, model, namespaces);
                    }
                }
            }
        }

        // Serialize the model to a memory stream and then write it to the file
        public void SerializeModelToStream(T model, IFileStreamProvider m_fileStreamProvider, string file, XmlWriterSettings settings, XmlSerializerNamespaces namespaces)
        {
            using (IFileStreamWrapper fs = m_fileStreamProvider.Open(file, FileMode.Create, FileAccess.Write, FileShare.Read, null))
            {
                // The document is written to memory first because the wrapper is written with a
                // string, not a stream.
                MemoryStream st_stream = new MemoryStream();
                using (var writer = settings == null ? XmlWriter.Create(st_stream) : XmlWriter.Create(st_stream, settings))
                {
                    writer.WriteStartDocument();
                    if (namespaces == null)
                    {
                        ModelXmlSerializer.Serialize(writer, model);
                    }
                    else
                    {
                        ModelXmlSerializer.Serialize(writer, model, namespaces);
                    }
                }
                // The bytes are decoded with the encoding the writer used. When settings are null,
                // XmlWriter.Create writes UTF-8, which matches the fallback used here.
                Encoding encoding = settings != null ? settings.Encoding : Encoding.UTF8;
                fs.Write(encoding.GetString(st_stream.ToArray()));
                st_stream.Close();
                st_stream.Dispose();
            }
        }
    }
}
