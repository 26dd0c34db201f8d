/*
 * Builds the GEMINI export files from the standard model that an earlier handler stored in the
 * context. It writes a semicolon-separated text file with one block per section inspection, and a
 * separate XML file when the model holds manholes. HandleRequestInternal first stores the export
 * config and the model in fields, and the private writers read them from there. The text is built
 * in a StringBuilder in a fixed order (inspection fields, observation header and rows, inclination
 * profile) and then written through the injected file stream provider. The XML is written straight
 * to disk with XmlSerializer.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    internal class GeminiExportDataToFileHandler : DataExchangeHandler
    {
        /// <summary>
        /// Used as the translation scope for every error message this handler raises.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers.GeminiExportDataToFileHandler";

        private const string ColumnSeparator = ";";

        #region Data Memebers

        /// <summary>
        /// Both fields are set again at the start of each request, so the write helpers work only
        /// after HandleRequestInternal has assigned them.
        /// </summary>
        private DataExchangeExportConfig m_config;
        private GeminiStandardModel m_model;

        #endregion
        #region Properties

        private readonly IFileStreamProvider m_fileStreamProvider;

        /// <summary>
        /// The order of this array sets the order of the key=value lines in each inspection block.
        /// Print skips any key that the inspection's Data lacks.
        /// </summary>
        private static readonly string[] ExportInspectionFieldKeys = new string[]
        {                                                              
            "Workorder",
            "Purpose","PipeID","CodeSystem","FromPointNo","ToPointNo","OrderID","Street",
            "Date","Signature","Weather","PreWashed","ArchiveRef","PipeFeature","Material",
            "Dimension","PipeForm","VerticalDim","PipeLength","Comment", "HeightResolution",
            "DamageScore","Employer","EmployerComment"
        };

        /// <summary>
        /// Subclasses can override this to change which inspection fields are written and in what
        /// order.
        /// </summary>
        protected virtual string[] InspectionFieldKeys { get { return ExportInspectionFieldKeys; } }

        #endregion

        public GeminiExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider)
            : base(successor)
        {
            // A missing provider fails at construction rather than at the first export.
            Ensure.Required<FileNotFoundException>(fileStreamProvider, Core.Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));

            m_fileStreamProvider = fileStreamProvider;
        }

        protected override void HandleRequestInternal(
            DataExchangeContext context)
        {
            // These must be read before the standard check and the writes, because every later
            // step uses m_config and m_model.
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetStandardModel<GeminiStandardModel>();

            //Checking standard
            EnsureStandardIsValid(context, "GEMINI", "GEMINI 235/2018");

            // The text file is created only when there are section inspections, so an export with
            // only manholes leaves no text file.
            if (m_model.SectionInspection.Count > 0)
            {
                //Validate file stream
                Ensure.Required(m_fileStreamProvider, Core.Translation.Txt(CLASS_NAME, "CheckFileStreamProvider", "File stream(s) are not properly initialized"));
                Ensure.StringIsNotNullOrEmpty(m_config.ExportFileName, Core.Translation.Txt(CLASS_NAME, "CheckExportFileName", "Export file name is not provided"));

                //Write data to stream
                var content = WriteDataToStream();

                //Save content in file stream
                SaveInFileStream(content);
            }
            // The XML is written whenever manholes exist, even if no text file was written, but
            // its path still comes from ExportFileName.
            if (m_model.GeminiXmlModel.Manholes.Count > 0)
            {
                string xmlFile = m_config.ExportFileName;
                // The comparison ignores case. For example "out.TXT" becomes "out.xml", while
                // "out.csv" becomes "out.csv.xml".
                if (xmlFile.ToLower().EndsWith(".txt"))
                {
                    xmlFile = xmlFile.Substring(0, xmlFile.Length-4) + ".xml";
                }
                else
                {
                    xmlFile += ".xml";
                }
                // Any existing XML file at that path is removed before a new one is written.
                if(File.Exists(xmlFile))
                {
                    File.Delete(xmlFile);
                }
                // UTF-8 with indentation and platform line breaks sets how the XML file looks on
                // disk. The text file uses Encoding.Default instead.
                var xmlWriterSettings = new System.Xml.XmlWriterSettings();
                xmlWriterSettings.Encoding = Encoding.UTF8;
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.NewLineChars = System.Environment.NewLine;

                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xmlFile, xmlWriterSettings))
                {

                    XmlSerializer serializer = new XmlSerializer(typeof(GeminiXml));
                    serializer.Serialize(writer, m_model.GeminiXmlModel);
                    writer.Close();
                }
                    }
        }

        /// <summary>
        /// Builds all inspection blocks in memory, numbering them [Inspection1], [Inspection2] and
        /// so on in the model's list order. Each header is followed by the fields, a gap, the
        /// observation header and rows, then the profile lines.
        /// </summary>
        private StringBuilder WriteDataToStream()
        {
            StringBuilder builder = new StringBuilder();
            int inspectionIndex = 1;
            foreach (var inspection in m_model.SectionInspection)
            {
                //[Inspection1]
                builder.AppendLine(string.Format("[Inspection{0}]", inspectionIndex++));
                WriteInspectionDataToStream(inspection, builder);

                //Gap line
                builder.AppendLine(Environment.NewLine);

                //Create Observation's header line
                WriteObservationHeaderToStream(inspection, builder);

                //Write Observation values into stream
                WriteObservationDataToStream(inspection, builder);

                //Append Inclination data
                WriteInclinationDataToStream(inspection, builder);
            }

            return builder;
        }

        private void WriteObservationDataToStream(
            SectionInspectionData inspection,
            StringBuilder builder)
        {
            //Obs1=0;BACD;S;B;8;0;0;0;;;
            int observationIndex = 1;
            foreach (var observation in inspection.Observations)
            {
                // Values are joined in the row's own order. The columns line up with the header
                // only if every observation has the same keys in the same order as the first one.
                var rowValues = string.Join(";", observation.Values);
                builder.AppendLine(string.Format("Obs{0}={1}", observationIndex++, rowValues));
            }

            //Gap line
            if (inspection.Observations.Count > 0)
                builder.AppendLine(Environment.NewLine);
        }

        private void WriteInclinationDataToStream(
            SectionInspectionData inspection,
            StringBuilder builder)
        {
            //Profile=Distance;RelativeHeight
            //Profile1=0;0
            foreach (var kp in inspection.InclinationData)
            {
                // Writes each key=value pair as stored. For example, an entry "Profile1" holding
                // "1.50;0.00" becomes "Profile1=1.50;0.00".
                builder.AppendLine(string.Format("{0}={1}", kp.Key, kp.Value));
            }

            //Gap line
            if (inspection.InclinationData.Count > 0)
                builder.AppendLine(Environment.NewLine);
        }

        /// <summary>
        /// The column header is taken from the keys of the first observation only.
        /// </summary>
        private void WriteObservationHeaderToStream(
            SectionInspectionData inspection,
            StringBuilder builder)
        {
            //Obs=Distance;Observation;Type;ClockPos;Rank;Picture;VideoPos;Comment
            var firstObsData = inspection.Observations.FirstOrDefault();
            // With no observations, neither a header nor any Obs rows are written for that
            // inspection.
            if (firstObsData == null)
                return;

            string rowValues = string.Join(";", firstObsData.Keys);
            builder.AppendLine(string.Format("Obs={0}", rowValues));
        }

        protected virtual void WriteInspectionDataToStream(SectionInspectionData inspection, StringBuilder builder)
        {
            foreach (var key in InspectionFieldKeys)
            {
                Print(inspection, builder, key);
            }
        }

        private static void Print(SectionInspectionData inspection, StringBuilder builder, string key)
        {
            string value;
            // A key that is absent writes nothing. An empty value is also dropped, except for
            // OrderID, which is written as "OrderID=" so the line is always present when the key
            // exists.
            if (inspection.Data.TryGetValue(key, out value))
            {
                if (!string.IsNullOrEmpty(value) ||
                     key == "OrderID")
                {
                    builder.AppendLine(string.Format("{0}={1}", key, value));
                }
            }
        }

        private void SaveInFileStream(
            StringBuilder content)
        {
            // FileMode.Create replaces any existing file of that name, and the text is encoded
            // with Encoding.Default.
            using (IFileStreamWrapper wrapper = m_fileStreamProvider.Open(m_config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.Default))
            {
                wrapper.Write(content.ToString());
            }
        }
    }
}
