/*
 * Reads a BEFDSS V2.0 DP XML import file into a DirectInspectionStandardModel_V2 and stores it in
 * the context for the handlers that follow in the chain. HandleRequestInternal checks the standard
 * first and then validates the file path from the import config. It then opens the file as UTF-8
 * and passes the reader to Deserialize. Deserialize runs an XmlSerializer for the model type and
 * turns any failure into an InvalidOperationException. That exception's message joins a translated
 * text with the messages of the whole inner-exception chain, built by PrepareExceptionMesg.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    public class BEFDSSV2DPModelParsingHandler : VxModelMappingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import.BEFDSSV2DPModelParsingHandler";

        public BEFDSSV2DPModelParsingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS V2.0 DP");

            DataExchangeImportConfig importConfig = context.GetConfig<DataExchangeImportConfig>();
            // A null or empty name and a path that does not exist both stop the import here, so no
            // model is stored; the message repeats the name as given.
            if (string.IsNullOrEmpty(importConfig.ImportFileName) || !File.Exists(importConfig.ImportFileName))
            {
                throw new InvalidOperationException($"Import file \"{importConfig.ImportFileName}\" invalid or doesn't exists");
            }

            // Read file content
            using (StreamReader sr = new StreamReader(importConfig.ImportFileName, System.Text.Encoding.UTF8))
            {
                // Deserialize file content to standard model
                var model = Deserialize(sr);

                // Store model in context
                context.SetStandardModel<DirectInspectionStandardModel_V2>(model);

                sr.Close();
            }
        }

        /// <summary>
        /// A null reader yields null instead of an exception.
        /// </summary>
        internal static DirectInspectionStandardModel_V2 Deserialize(StreamReader streamReader)
        {
            if (streamReader == null)
            {
                return null;
            }

            try
            {
                using (var reader = XmlReader.Create(streamReader))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DirectInspectionStandardModel_V2));
                    var model = (DirectInspectionStandardModel_V2)serializer.Deserialize(reader);

                    return model;
                }
            }
            catch (Exception ex)
            {
                // The translated text comes first, then one line for each exception in the chain,
                // so any serializer error, including a wrong root element, reaches the user with
                // its cause.
                throw new InvalidOperationException(Translation.Msg(CLASS_NAME, "DeserializeXmlFailure",
                    "Import file doesn't match with BEFDSS version 2 DP or is unsupported") +
                    Environment.NewLine + PrepareExceptionMesg(ex));
            }
        }

        /// <summary>
        /// Walks from the outer exception down through each InnerException, one line per exception,
        /// so the deepest cause is written last.
        /// </summary>
        private static string PrepareExceptionMesg(Exception ex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            while (ex != null)
            {
                if (ex is FormatException formatException)
                {
                    // For a FormatException the line is completed with the name of the type that
                    // declared the throwing method, or with nothing when TargetSite or its
                    // declaring type is null.
                    sb.AppendLine($"{ex.Message} Should be a {formatException.TargetSite?.DeclaringType?.Name}.");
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
