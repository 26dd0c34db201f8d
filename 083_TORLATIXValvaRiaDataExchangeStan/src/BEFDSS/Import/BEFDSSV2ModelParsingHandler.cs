/*
 * Counterpart of the first-version parser for "BEFDSS V2.0" files: it deserializes the configured
 * file into PipelineInventoryData and stores that model on the context. On failure it does not
 * attach the original exception; instead it writes the whole exception chain into the message
 * text, so the deserializer's details reach anyone who sees only the message.
 */
using System;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Xml.Serialization;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities.v2;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    public class BEFDSSV2ModelParsingHandler : VxModelMappingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import.BEFDSSV2ModelParsingHandler";

        public BEFDSSV2ModelParsingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS V2.0");

            var config = context.GetConfig<DataExchangeImportConfig>();
            try
            {
                using (var reader = new StreamReader(config.ImportFileName, System.Text.Encoding.UTF8))
                using (var xmlIn = System.Xml.XmlReader.Create(reader))
                {
                    var serializer = new XmlSerializer(typeof(PipelineInventoryData));
                    var msg = (PipelineInventoryData)serializer.Deserialize(xmlIn);
                    context.SetStandardModel(msg);
                }
            }
            catch (Exception ex)
            {
                // The original exception is not set as InnerException; its chain survives only as
                // text appended after a newline.
                throw new InvalidOperationException(Translation.Msg(CLASS_NAME, "DeserializeXmlFailure", "Import file doesn't match with BEFDSS version 2 or is unsupported") + Environment.NewLine + PrepareExceptionMesg(ex));
            }
        }

        private string PrepareExceptionMesg(Exception ex)
        {
            var sb = new StringBuilder();
            // Walks from the outermost exception to the innermost one and writes one line for
            // each.
            while (ex != null)
            {
                if (ex is FormatException)
                {
                    var cause = (FormatException)ex;
                    // For a FormatException the line adds the name of the type that declares the
                    // throwing method, as TargetSite reports it; if TargetSite or its type is
                    // unavailable, the sentence ends as "Should be a ."
                    sb.AppendLine(ex.Message + " Should be a " + cause.TargetSite?.DeclaringType?.Name + ".");
                }
                else
                {
                    sb.AppendLine(ex.Message);
                }

                ex = ex.InnerException;
            }
            return sb.ToString();
        }
    }
}
