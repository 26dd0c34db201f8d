/*
 * Reads and writes one model type as an XML file using a single XmlSerializer built per provider
 * instance. Reading returns null for a missing file or any failure. Writing replaces the file.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    public class XmlSerializationProvider<T> where T : class, new()
    {
        /// <summary>
        /// Created once in the constructor and reused by every read and write.
        /// </summary>
        private readonly XmlSerializer m_modelXmlSerializer;

         public XmlSerializationProvider()
         {
             m_modelXmlSerializer = new XmlSerializer(typeof(T));
         }

         /// <summary>
         /// Null is returned when the file is missing, when opening or deserializing throws, or
         /// when the result is not a T.
         /// </summary>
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
                     return m_modelXmlSerializer.Deserialize(fs) as T;
                 }
             }
             catch
             {
                 return null;
             }
         }

         public void SerializeModelToFile(T model, string file, bool indentXml)
         {
             var xmlSettings = new XmlWriterSettings()
             { 
                Indent = indentXml                 
             };
             // Settings are never null on this path, so the settings overload of XmlWriter.Create
             // is used.
             SerializeModelToFile(model, file, xmlSettings);
         }

         private void SerializeModelToFile(
             T model,
             string file,
             XmlWriterSettings settings,
             XmlSerializerNamespaces namespaces = null)
         {
             // FileMode.Create truncates an existing file. FileShare.Read lets other readers open
             // it while it is being written.
             using (var fileStream = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.Read))
             {
                 using (var xmlWriter = settings == null 
                                            ? XmlWriter.Create(fileStream) 
                                            : XmlWriter.Create(fileStream, settings))
                 {
                     xmlWriter.WriteStartDocument();
                     // The only caller passes no namespaces, so the first branch is the one that
                     // runs.
                     if (namespaces == null)
                     {
                         m_modelXmlSerializer.Serialize(xmlWriter, model);
                     }
                     else
                     {
                         m_modelXmlSerializer.Serialize(xmlWriter, model, namespaces);
                     }
                 }
             }
         }
    }
}
