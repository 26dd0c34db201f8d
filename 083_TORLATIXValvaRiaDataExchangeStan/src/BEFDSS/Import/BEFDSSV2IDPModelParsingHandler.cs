/*
 * Reads the configured import file as UTF-8 XML and deserializes it into a
 * PipelineInventoryDataModel_V2. The result is stored on the context as the standard model for the
 * handlers that follow. Any failure while opening, reading or deserializing is rethrown as an
 * InvalidOperationException. That exception carries a translated message followed by the messages
 * from the whole inner-exception chain.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    /// <inheritdoc />
    public class BEFDSSV2IDPModelParsingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Scopes the translation keys used for this handler's messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import.BEFDSSV2IDPModelParsingHandler";

        public BEFDSSV2IDPModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard is checked before the file is opened.
            EnsureStandardIsValid(context, "BEFDSS V2.0 IDP");
            
            var config = context.GetConfig<DataExchangeImportConfig>();

            try
            {
                // The nested usings dispose the XmlReader first and then the StreamReader, even
                // when deserialization throws.
                using (var streamReader = new StreamReader(config.ImportFileName, Encoding.UTF8))
                using (XmlReader reader = XmlReader.Create(streamReader))
                {
                    var serializer = new XmlSerializer(typeof(PipelineInventoryDataModel_V2));

                    var pipelineInventoryDataModel_V2 = (PipelineInventoryDataModel_V2)serializer.Deserialize(reader);
                    context.SetStandardModel(pipelineInventoryDataModel_V2);
                }
            }
            catch (Exception e)
            {
                // The original exception is not attached as an inner exception; only its collected
                // messages are carried in the text.
                throw new InvalidOperationException(Translation.Msg(CLASS_NAME, "DeserializeXmlFailure",
                                                        "Import file doesn't match with BEFDSS version 2 IDP or is unsupported") +
                                                    Environment.NewLine + PrepareExceptionMesg(e));
            }
        }

        /// <summary>
        /// Walks the chain from the outermost to the innermost exception, writing one line each.
        /// For a FormatException it adds the type that declares the throwing method, as
        /// "&lt;message&gt; Should be a T.".
        /// </summary>
        private static string PrepareExceptionMesg(Exception ex)
        {
            var sb = new StringBuilder();
            for (; ex != null; ex = ex.InnerException)
            {
                if (ex is FormatException frmEx)
                {
                    sb.AppendLine(ex.Message + " Should be a " + frmEx.TargetSite?.DeclaringType?.Name + ".");
                }
                else
                {
                    sb.AppendLine(ex.Message);
                }
            }

            return sb.ToString();
        }
    }
}
