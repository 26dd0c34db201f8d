/*
 * Writes the BEFDSS standard model held in the exchange context to an XML file. The configured
 * schema type picks the model: "BEFDSS V2.0" leads to one of three v2 model types, chosen by the
 * inspection export type (manhole, stationary, or the default DP). Any other schema type uses the
 * v1 DP model. Each model gets a matching schema location before it is serialized. An earlier
 * handler must have stored a model of the expected type in the context.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;
using System;
using System.Text;
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export
{
    public class BEFDSSExportDataToFileHandler : DataExchangeHandler
    {
        private readonly IFileStreamProvider m_fileStreamProvider;
        /// <summary>
        /// Set at the start of each request. SaveModelToFile reads m_config, so it works only after
        /// HandleRequestInternal has assigned it.
        /// </summary>
        private DataExchangeContext m_context;
        private DataExchangeExportConfigBEFDSS m_config;

        public BEFDSSExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfigBEFDSS>();

            // The comparison ignores case, so "befdss v2.0" gives "02_01". Every other schema
            // type, including an unknown one, falls back to "01_01".
            var plainSchemaId = m_config.FileName.SchemaType.ToUpperInvariant() == "BEFDSS V2.0" ? "02_01" : "01_01";
            // For "01_01" this yields the DP schema file with the 01_01 id. The manhole and
            // stationary branches build their own location with an _M or _S suffix instead.
            var xmlNamespace = $"http://www.brrc.be BEFDSS_{plainSchemaId}_DP.xsd";
            if (plainSchemaId == "02_01")
            {
                // Only the v2 schema has separate manhole and stationary models. Any export type
                // other than M or S is written as a DP inspection.
                if (m_config.InspectionExportType == BefdssFileType.M)
                {
                    //export as Manhole
                    var manholeInspection = m_context.GetStandardModel<DirectManholeInspectionStandardModel_V2>();
                    manholeInspection.SchemaLocation = $"http://www.brrc.be BEFDSS_{plainSchemaId}_M.xsd";
                    SaveModelToFile(manholeInspection);
                }
                else if (m_config.InspectionExportType == BefdssFileType.S)
                {
                    // stationary 
                    var stationaryInspection = m_context.GetStandardModel<StationaryInspectionStandardModel_V2>();
                    stationaryInspection.SchemaLocation = $"http://www.brrc.be BEFDSS_{plainSchemaId}_S.xsd";
                    SaveModelToFile(stationaryInspection);
                }
                else
                {
                    //export as DP
                    var model_02 = m_context.GetStandardModel<DirectInspectionStandardModel_V2>();
                    model_02.SchemaLocation = xmlNamespace;
                    SaveModelToFile(model_02);
                }
            }
            else
            {
                // v1 has only the DP model, so InspectionExportType is ignored here.
                var model_01 = m_context.GetStandardModel<DirectInspectionStandardModel>();
                model_01.SchemaLocation = xmlNamespace;
                SaveModelToFile(model_01);
            }
        }

        private void SaveModelToFile<T>(T model) where T : class, new()
        {
            try
            {
                // UTF8Encoding(false) leaves out the byte order mark, and the output is indented.
                var xmlSettings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };

                var serializationProvider = new XmlSerializationProvider<T>();
                serializationProvider.SerializeModelToStream(model, m_fileStreamProvider, m_config.ExportFileName,
                    xmlSettings, null);
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so the handler chain still sees the
                // failure.
                Logger.Get(VXComponent.Application, this).Exception(e, "");
                throw;
            }
        }
    }
}
