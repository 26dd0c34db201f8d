/*
 * Reads the configured import file as ISO-8859-1 text, parses it as XML, drops every element with
 * empty text content, and deserializes the root into a SufXStandardModel. HandleRequestInternal
 * stores the config before calling DeserializeInputFile, because the file name comes from that
 * field. The resulting model is placed on the context for later handlers in the chain.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ImportHandler
{
    /// <summary>
    /// A handler to parse xml file.
    /// </summary>
    internal class SufiXModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Holds the import config for the current request. It is assigned at the start of
        /// HandleRequestInternal and read by DeserializeInputFile.
        /// </summary>
        private DataExchangeImportConfig m_config;

        public SufiXModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // This must run before DeserializeInputFile, which reads ImportFileName from this
            // field.
            this.m_config = context.GetConfig<DataExchangeImportConfig>();

            SufXStandardModel standardModel = DeserializeInputFile();

            context.SetStandardModel(standardModel);
        }

        private SufXStandardModel DeserializeInputFile()
        {
            // The reader decodes bytes as ISO-8859-1 whatever the file declares. Disposing it also
            // closes the file after deserialization.
            using (StreamReader inputReader = new StreamReader(this.m_config.ImportFileName, Encoding.GetEncoding("ISO-8859-1")))
            {
                XDocument xDocument = XDocument.Load(inputReader);
                // An element's Value joins all text below it, so a parent whose children are all
                // empty is removed together with them. The serializer then never sees empty
                // elements and leaves those members unset.
                xDocument.Descendants().Where(e => string.IsNullOrEmpty(e.Value)).Remove();
                XmlSerializer serializer = new XmlSerializer(typeof(SufXStandardModel));
                // The reader is built from the cleaned in-memory tree, not from the original file.
                using (XmlReader reader = xDocument.Root.CreateReader())
                {
                    return (SufXStandardModel)serializer.Deserialize(reader);
                }
            }
        }
    }
}
