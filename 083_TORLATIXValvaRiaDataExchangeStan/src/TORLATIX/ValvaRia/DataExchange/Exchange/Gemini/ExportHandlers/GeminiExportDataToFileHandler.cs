/*
 * Writes a prepared GemINI standard model to disk for the GEMINI 235/2018 standard. The
 * configuration and the model are read from the context into fields, which SaveInFileStream then
 * uses. Section inspections are written as one text file through the file stream provider, with
 * the layout produced by GeminiIniHelper. Manholes are serialized to a separate XML file, written
 * directly to the file system, whose name is derived from the export file name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    public class GeminiExportDataToFileHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers.GeminiExportDataToFileHandler";

        private DataExchangeExportConfig m_config;
        private GeminiStandardModel m_model;

        private readonly IFileStreamProvider m_fileStreamProvider;
        private readonly GeminiIniHelper iniHelper;

        public GeminiExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider, GeminiIniHelper iniHelper)
            : base(successor)
        {
            // The stream provider is checked when the handler is built, so a missing provider
            // fails before any export starts.
            Ensure.Required<FileNotFoundException>(fileStreamProvider, Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));

            m_fileStreamProvider = fileStreamProvider;
            this.iniHelper = iniHelper;
        }

        /// <summary>
        /// Only the keys in this list are written for each inspection, in this order; subclasses
        /// can supply a different list.
        /// </summary>
        protected virtual string[] InspectionFieldKeys => ExportInspectionFieldKeys;

		private static string[] ExportInspectionFieldKeys =
		{
			"Workorder",
			"Purpose",
			"PipeID",
			"CodeSystem",
			"FromPointNo",
			"ToPointNo",
			"OrderID",
			"Street",
			"Date",
			"Signature",
			"Weather",
			"PreWashed",
			"ArchiveRef",
			"PipeFeature",
			"Material",
			"Dimension",
			"PipeForm",
			"VerticalDim",
			"PipeLength",
			"Comment",
			"HeightResolution",
			"DamageScore",
			"Employer",
			"EmployerComment"
		};

		protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetStandardModel<GeminiStandardModel>();

            EnsureStandardIsValid(context, "GEMINI", "GEMINI 235/2018");

            // The text file is written only when at least one inspection exists; the stream
            // provider and the file name are checked at that point.
            if (m_model.SectionInspection.Count > 0)
            {
                Ensure.Required(m_fileStreamProvider, Translation.Txt(CLASS_NAME, "CheckFileStreamProvider", "File stream(s) are not properly initialized"));
                Ensure.StringIsNotNullOrEmpty(m_config.ExportFileName, Translation.Txt(CLASS_NAME, "CheckExportFileName", "Export file name is not provided"));

				StringBuilder stringContent = iniHelper.WriteDataToStream(m_model.SectionInspection, InspectionFieldKeys);
                SaveInFileStream(stringContent);
            }

            if (m_model.GeminiXmlModel.Manholes.Count > 0)
            {
                Ensure.StringIsNotNullOrEmpty(m_config.ExportFileName, Translation.Txt(CLASS_NAME, "CheckExportFileName", "Export file name is not provided"));
                string fileRoot = m_config.ExportFileName;
                // The XML name is derived from the export name: "export.TXT" becomes "export.xml",
                // and "export.dat" becomes "export.dat.xml".
                if (fileRoot.ToLower().EndsWith(".txt"))
                    fileRoot = fileRoot.Substring(0, fileRoot.Length - 4) + ".xml";
                else
                    fileRoot += ".xml";

                // Any existing XML file is deleted before it is written again.
                if (System.IO.File.Exists(fileRoot))
                    System.IO.File.Delete(fileRoot);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.NewLineChars = Environment.NewLine;

                using (XmlWriter writer = XmlWriter.Create(fileRoot, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(GeminiXml));
                    serializer.Serialize(writer, m_model.GeminiXmlModel);
                    writer.Close();
                }
            }
		}

        private void SaveInFileStream(StringBuilder content)
        {
            // FileMode.Create replaces an existing file. The content is encoded with the system
            // default encoding, not UTF-8 like the XML file.
            using (var fileStreamWrapper = m_fileStreamProvider.Open(m_config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.Default))
            {
                fileStreamWrapper.Write(content.ToString());
            }
        }
    }
}
