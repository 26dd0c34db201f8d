/*
 * Loads and saves objects of a class T with a public parameterless constructor as XML files, using
 * one XmlSerializer built per provider instance. Loading returns null both for a missing file and
 * for any exception while reading or deserializing, so null covers every load failure.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.MediaRenaming.XmlSerialization
{
    internal class XmlSerializationProvider<T>
        where T : class, new()
    {
        private readonly XmlSerializer _modelXmlSerializer;

        public XmlSerializationProvider()
        {
            _modelXmlSerializer = new XmlSerializer(typeof(T));
        }

        public T DeserializeFromFile(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }

            try
            {
                using (var fs = File.OpenRead(file))
                {
                    return _modelXmlSerializer.Deserialize(fs) as T;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public void SerializeToFile(string file, T model)
        {
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
            this.SerializeToFile(file, model, settings);
        }

        private void SerializeToFile(string file, T model, XmlWriterSettings settings)
        {
            // FileMode.Create replaces an existing file, and FileShare.Read lets other readers
            // open it during the write; errors here propagate to the caller.
            using (var fs = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                using (var xw = settings == null ? XmlWriter.Create(fs) : XmlWriter.Create(fs, settings))
                {
                    xw.WriteStartDocument();
                    _modelXmlSerializer.Serialize(xw, model);
                }
            }
        }
    }
}
