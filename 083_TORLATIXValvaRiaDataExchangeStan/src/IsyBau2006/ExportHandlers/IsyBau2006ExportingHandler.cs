/*
 * Turns the Identifikation standard model into ISO-8859-1 XML and writes it to the configured
 * export file. PrepareOutputXml serializes the model into a memory stream, loads it back as an
 * XDocument and marks it standalone. ModifyDescendants then prunes the tree, and the document is
 * saved into a StringBuilder through EncodingStringWriter. HandleRequestInternal writes that text
 * to the file in fixed-size pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers
{
    /// <summary>
    /// Export step of a handler chain; the successor is passed straight to the base class.
    /// </summary>
    internal class IsyBau2006ExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Provider for the output file, opened once per handled request.
        /// </summary>
        private IFileStreamProvider m_fileStreamProvider;

        public IsyBau2006ExportingHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider)
            : base(successor)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        #region DataExchangeHandler Members

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeExportConfig>();
            // The model's runtime type decides the serializer and the default namespace used
            // below.
            var model = context.GetStandardModel<Identifikation>();
            StringBuilder sb = PrepareOutputXml(model);

            // Characters per write. For example, 650000 characters become writes of 300000, 300000
            // and 50000. Text of 300000 or fewer characters is written in one call, and empty text
            // is still written as an empty string.
            const int lengthUnit = 300000;
            // FileMode.Create replaces any existing file. The writer's encoding matches the
            // encoding named in the XML declaration.
            using (IFileStreamWrapper fileStream = m_fileStreamProvider.Open(config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.GetEncoding("iso-8859-1")))
            {
                while (sb.Length > lengthUnit)
                {
                    fileStream.Write(sb.ToString(0, lengthUnit));
                    // Removing the written prefix keeps the next chunk at index 0. This empties
                    // the StringBuilder, which is not used after this method.
                    sb.Remove(0, lengthUnit);
                }
                fileStream.Write(sb.ToString());
            }
        }

        #endregion

        private static StringBuilder PrepareOutputXml(Identifikation model)
        {
            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter writer = new XmlTextWriter(ms, Encoding.GetEncoding("iso-8859-1")))
            {
                XmlSerializer serializer = new XmlSerializer(model.GetType());
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                // Identifikation2017 models get a different default namespace from every other
                // Identifikation type; the empty prefix makes it the default namespace.
                if (model is Identifikation2017)
                {
                    ns.Add("", "http://www.bfr-abwasser.de");
                }
                else
                {
                    ns.Add("", "http://www.ofd-hannover.la/Identifikation");
                }

                serializer.SerializeIsyBauXml(writer, model, ns);

                // The writer leaves the stream at its end, so the stream must be rewound or
                // XDocument.Load would find no content.
                ms.Position = 0;

                var isybauXDocument = XDocument.Load(ms);
                // This relies on the serialized output having an XML declaration, because
                // XDocument.Declaration is null when there is none.
                isybauXDocument.Declaration.Standalone = "yes";
                ModifyDescendants(isybauXDocument);

                StringBuilder sb = new StringBuilder();
                // A plain StringWriter reports UTF-16, so Save would write encoding="utf-16" into
                // the declaration; this writer makes the declaration name ISO-8859-1.
                using (TextWriter stringWriter = new EncodingStringWriter(sb, Encoding.GetEncoding("iso-8859-1")))
                {
                    isybauXDocument.Save(stringWriter);
                }
                return sb;
            }
        }

        /// <summary>
        /// Modifies descendants of the given document:
        /// - removes empty attributes for all descendants
        /// - removes empty elements for all descendants
        /// - removes attributes for preserved element names
        /// </summary>
        /// <param name="doc">Document that will be modified</param>
        private static void ModifyDescendants(XDocument doc)
        {
            //List of XElement names that will have all of their attributes removed, but will remain in document
            var preserveElements = new List<string>
            {
                "Admindaten",
                "Liegenschaft",
                "Liegenschaftsnummer",
                "Liegenschaftsbezeichnung",
                "Liegenschaftsort",
                "Auftragsnummer",
                "Auftragsbezeichnung",
            };

            //Removal of empty attributes
            doc.Descendants().Attributes().Where(a => (string.IsNullOrWhiteSpace(a.Value))).Remove();
            //Removal of empty elements
            doc.Descendants().Where(e => (string.IsNullOrWhiteSpace(e.Value) && !preserveElements.Contains(e.Name.LocalName))).Remove();
            //Removal of attributes for preserved elements
            doc.Descendants().Where(e => preserveElements.Contains(e.Name.LocalName)).Attributes().Remove();
        }
    }

    /// <summary>
    /// StringWriter whose Encoding property returns the encoding given to the constructor instead
    /// of UTF-16, so writers that read it label their output with that encoding.
    /// </summary>
    public class EncodingStringWriter : StringWriter
    {
        private readonly Encoding _encoding;

        public EncodingStringWriter(StringBuilder builder, Encoding encoding)
            : base(builder)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return _encoding; }
        }
    }
}
