/*
 * Holds a table of contents listing catalog headers, and saves or loads it as XML through a lazily
 * created static serializer with indented UTF-8 output. No encryption step is applied in either
 * direction, unlike WCCatalog's file methods. Each header derives its full name and XML file name
 * from its type, country, language and object-type fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
    [XmlRoot("WCCatalogTOC")]
    public class WCCatalogToc
    {
        #region Properties

        public List<CatalogHeader> CatalogHeaders { get; set; } = new List<CatalogHeader>();
        #endregion

        #region Serialization

        private static XmlSerializer _serializer;
        private static XmlWriterSettings _writerSettings;

        public void SaveAsXml(string file)
        {
            InitializeSerializer();

            // Disposing the writer here closes the file, since XmlWriter.Create with a path owns
            // the stream.
            using (XmlWriter writer = XmlWriter.Create(file, _writerSettings))
                _serializer.Serialize(writer, this);
        }

        /// <summary>
        /// Creates a catalog table of contents from an XML file 
        /// </summary>
        /// <param name="file">Source XML File</param>
        /// <returns>WC-Catalog table of contents</returns>
        public static WCCatalogToc ReadFromXml(string file)
        {
            WCCatalogToc catalog = null;

            InitializeSerializer();

            using (XmlReader reader = XmlReader.Create(file))
                catalog = (WCCatalogToc)_serializer.Deserialize(reader);

            return catalog;
        }

        /// <summary>
        /// Built on the first save or read and reused for every later call.
        /// </summary>
        private static void InitializeSerializer()
        {
            if (_serializer == null) {
                _serializer = new XmlSerializer(typeof(WCCatalogToc));
                _writerSettings = new XmlWriterSettings() {
                    Encoding = System.Text.Encoding.UTF8,
                    NewLineChars = Environment.NewLine,
                    Indent = true,
                    IndentChars = "    "
                };
            }
        }
        #endregion
    }

    public class CatalogHeader
    {
        public Guid Id { get; set; }
        public string Country { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// Free text rather than the ObjectType enum, so it enters FullName exactly as stored.
        /// </summary>
        public string ObjectType { get; set; }
        public string BaseType { get; set; }
        public string CustomType { get; set; }
        public string Description { get; set; }

        public string FullName
        {
            // Example: "A", "B", "DE", "de", "SEC" gives "A_B_DE_de_SEC" and XmlFile
            // "A_B_DE_de_SEC.xml"; null fields join as empty text, not "UNK" as in WCCatalog.Name.
            get { return BaseType + "_" + CustomType + "_" + Country + "_" + Language + "_" + ObjectType; }
        }

        public string XmlFile
        {
            get { return FullName + ".xml"; }
        }
    }
}
