/*
 * Reads the import file named in the import configuration as UTF-8 XML, deserializes it into
 * DirectInspectionStandardModel and stores the result on the context for the following handlers in
 * the chain. The standard check and the config lookup run before the try, so any exception they
 * throw passes through without being rewrapped.
 */
using System;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    public class BEFDSSModelParsingHandler : VxModelMappingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import.BEFDSSModelParsingHandler";

        public BEFDSSModelParsingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS");

            var config = context.GetConfig<DataExchangeImportConfig>();
            try
            {
                using (var reader = new StreamReader(config.ImportFileName, System.Text.Encoding.UTF8))
                using (var xmlIn = System.Xml.XmlReader.Create(reader))
                {
                    var serializer = new XmlSerializer(typeof(DirectInspectionStandardModel));
                    var msg = (DirectInspectionStandardModel)serializer.Deserialize(xmlIn);

                    context.SetStandardModel(msg);
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening, reading or deserializing the file is rethrown as
                // InvalidOperationException with a translated message, and the original exception
                // is kept as the inner exception.
                throw new InvalidOperationException(Translation.Msg(CLASS_NAME, "DeserializeXmlFailure", "Import file doesn't match with BEFDSS version 1 or is unsupported"), ex);
            }
        }
    }
}
