/*
 * Loads an ISYBAU XML import file into an Identifikation model and stores it on the exchange
 * context. HandleRequestInternal saves the import config first, because DeserializeInputFile reads
 * both the schema type and the file name from it. The file's encoding comes from its XML
 * declaration, falling back to ISO-8859-1. If deserialization throws, the file is reparsed into an
 * XmlDocument, empty nodes are pruned, and the cleaned copy is deserialized again. If that retry
 * also fails, the first exception is rethrown.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public class IsyBauXmlModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Passed to Core.Translation.Msg together with each message key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.IsyBauXmlModelParsingHandler";
        /// <summary>
        /// Cached list of installed encodings shared by all instances; it is filled the first time
        /// a declaration names an encoding.
        /// </summary>
        private static EncodingInfo[] _encodings;
        /// <summary>
        /// Import settings captured in HandleRequestInternal and read by DeserializeInputFile.
        /// </summary>
        private DataExchangeImportConfig m_config;

        public IsyBauXmlModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #region DataExchangeHandler
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Must be assigned before deserializing, since DeserializeInputFile reads m_config.
            m_config = context.GetConfig<DataExchangeImportConfig>();

            //Prepare the input files
            Identifikation model = DeserializeInputFile();

            context.SetStandardModel(model);
        }
        #endregion

        private Identifikation DeserializeInputFile()
        {
            // Only the exact string "IsyBau 2017" selects the 2017 type; any other SchemaType,
            // including null, uses the 2006 type.
            var serializer = new XmlSerializer(
                m_config.SchemaType == "IsyBau 2017" ? typeof(Identifikation2017) : typeof(Identifikation2006));

            Encoding sourceEncoding = GetEncoding(m_config.ImportFileName);
            using (StreamReader sourceReader = new StreamReader(m_config.ImportFileName, sourceEncoding))
            {
                try
                {
                    // The as cast yields null rather than throwing if the deserialized object is
                    // not an Identifikation.
                    return serializer.Deserialize(sourceReader) as Identifikation;
                }
                catch (Exception ex)
                {
                    _context.LogWarning(Core.Translation.Msg(CLASS_NAME, "DeserializeInputFile_Invalid",
                        "The source file \"{0}\" is not valid against Isybau schema. Trying to remove empty Xml tags.", m_config.ImportFileName));
                    try
                    {
                        // The retry reuses the same reader, which DeserializeIgnoreEmptyXmlTags
                        // rewinds to the start of the file.
                        var model = DeserializeIgnoreEmptyXmlTags(serializer, sourceReader);
                        _context.LogInfo(Core.Translation.Msg(CLASS_NAME, "DeserializeInputFile_Resolved",
                            "Removing empty Xml tags, did resolve the issue with invalid schema information"));
                        return model;
                    }
                    catch
                    {
                        // If the cleaned retry also fails, its exception is discarded and the
                        // original deserialization error is thrown instead.
                        throw ex;
                    }
                }
            }
        }

        // https://stackoverflow.com/questions/95910/determining-the-file-encoding
        private static Encoding GetEncoding(string xmlFile, Encoding defaultEncondig = null)
        {
            // The file is opened separately just to find the declaration; the loop stops at the
            // first XmlDeclaration node or reads to the end when there is none.
            using (var reader = XmlReader.Create(xmlFile))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.XmlDeclaration)
                    {
                        string xmlEncodingSpec = reader.GetAttribute("encoding");
                        if (string.IsNullOrEmpty(xmlEncodingSpec)) break;

                        _encodings = _encodings ?? Encoding.GetEncodings();
                        // Names match case-insensitively, so encoding="UTF-8" finds the entry
                        // named "utf-8".
                        var encodingInfo = _encodings.FirstOrDefault(t => t.Name.Equals(xmlEncodingSpec, StringComparison.OrdinalIgnoreCase));
                        if (encodingInfo == null) break;
                        return encodingInfo.GetEncoding();
                    }
                }
            }

            // Reached when there is no declaration, no encoding attribute, or an unknown name;
            // without a caller-supplied default, ISO-8859-1 is used.
            return defaultEncondig ?? Encoding.GetEncoding("ISO-8859-1");
        }

        private static Identifikation DeserializeIgnoreEmptyXmlTags(XmlSerializer serializer, StreamReader streamReader)
        {
            // The first deserialize attempt has already consumed the stream, so it is rewound
            // before reloading, and StreamReader's own buffer is discarded as well.
            streamReader.BaseStream.Position = 0;
            streamReader.DiscardBufferedData();
            using (var memoryStream = new MemoryStream())
            {
                using (var xmlWriter = XmlWriter.Create(memoryStream))
                {
                    // XmlResolver is null on both reader and document, so external DTDs and
                    // entities are not fetched; WhitespaceHandling.None drops whitespace-only text
                    // before pruning.
                    using (var xmlReader = new XmlTextReader(streamReader) { WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null })
                    {
                        var xmlDoc = new XmlDocument { XmlResolver = null };
                        xmlDoc.Load(xmlReader);
                        // Pruning starts below the root element, so the root itself is never
                        // removed, even if it ends up empty.
                        RemoveEmptyNodes(xmlDoc.DocumentElement, true);

                        xmlDoc.WriteTo(xmlWriter);
                    }
                }
                // Rewound so the serializer reads the cleaned XML from the beginning.
                memoryStream.Position = 0;
                using (var xmlReader = new XmlTextReader(memoryStream) { WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null })
                    return serializer.Deserialize(xmlReader) as Identifikation;
            }
        }

        private static void RemoveEmptyNodes(XmlNode node, bool recursive = false)
        {
            if (node.HasChildNodes)
            {
                // Walks the children backwards so removing one does not shift the indices still to
                // be visited.
                for (var index = node.ChildNodes.Count - 1; index >= 0; index--)
                {
                    XmlNode childNode = node.ChildNodes[index];
                    if (childNode.HasChildNodes)
                    {
                        // Children are pruned first, so a parent left empty by its children's
                        // removal goes in the same pass: <a><b><c/></b><d>x</d></a> loses c and
                        // then b, and keeps d.
                        RemoveEmptyNodes(childNode, recursive);
                    }

                    // A node survives if it still has children, carries at least one attribute, or
                    // has non-whitespace text; text nodes have null Attributes, which counts as
                    // none.
                    if (!childNode.HasChildNodes &&
                        !(childNode.Attributes?.Count > 0) &&
                        string.IsNullOrWhiteSpace(childNode.InnerText))
                    {
                        node.RemoveChild(childNode);
                    }
                }
            }
        }
    }
}
