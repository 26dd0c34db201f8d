/*
 * Writes an IsyBau 2001 standard model from the context to a set of files, one for each part of
 * the model that is not null, through the injected stream provider. HandleRequestInternal checks
 * the standard and stores the model and export config in fields. It then passes each fixed-format
 * part to ExportModel with its extension and a writer method that walks the part's records in
 * order. The ZF identification part is serialized as XML by ExportFileZF instead. Every export
 * method reads m_model and m_config, so they work only after HandleRequestInternal has set them,
 * and all output uses ISO-8859-1.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    /// <summary>
    /// Exports model to single or multiple files using provided streamProvider
    /// </summary>
    public class IsyBau2001ExportToFilesHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set once in the constructor; every output file, fixed-format or XML, is opened through
        /// this provider.
        /// </summary>
        private readonly IFileStreamProvider m_streamProvider;
        /// <summary>
        /// Set at the start of each request; its ExportFileName is the base from which every output
        /// file name is built.
        /// </summary>
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Set at the start of each request and read by every ExportFile* method, so those methods
        /// must not be called before HandleRequestInternal.
        /// </summary>
        private IsyBau2001StandardModel m_model;

        /// <summary>
        /// Key passed to Translation.Txt when the message for a missing model is looked up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau2001.ExportHandlers.IsyBau2001ExportToFilesHandler";
        /// <summary>
        /// File extensions, one for each model part; the export file name gets the matching one, so
        /// a single base name yields files such as base.k and base.h side by side.
        /// </summary>
        private const string FileExtensionK = "k";
        private const string FileExtensionH = "h";
        private const string FileExtensionLK = "lk";
        private const string FileExtensionLH = "lh";
        private const string FileExtensionS = "s";
        private const string FileExtensionZF = "zf";


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="successor">Successor</param>
        /// <param name="streamProvider">StreamProvider</param>
        public IsyBau2001ExportToFilesHandler(DataExchangeHandler successor, IFileStreamProvider streamProvider)
           : base(successor)
        {
            m_streamProvider = streamProvider;
        }

        /// <inheritdoc />
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Checks the context's standard against "ISYBAU 0601" before any model or config is
            // read.
            EnsureStandardIsValid(context, new[] { "ISYBAU 0601" });

            m_model = context.GetStandardModel<IsyBau2001StandardModel>();
            m_config = context.GetConfig<DataExchangeExportConfig>();

            // Requires a standard model before anything is written, with a translated message
            // saying there is nothing to export.
            Ensure.Required(m_model,
                Translation.Txt(CLASS_NAME, "IsyBau2001StandardModel", "There is no data to export. Nothing to do"));

            // Parts are written in the fixed order K, LK, S, H, LH, ZF, and each file is closed
            // before the next opens; a null part produces no file.
            if (m_model.FileK != null)
            {
                ExportModel(FileExtensionK, ExportFileK);
            }
            if (m_model.FileLk != null)
            {
                ExportModel(FileExtensionLK, ExportFileLk);
            }
            if (m_model.FileS != null)
            {
                ExportModel(FileExtensionS, ExportFileS);
            }
            if (m_model.FileH != null)
            {
                ExportModel(FileExtensionH, ExportFileH);
            }
            if (m_model.FileLh != null)
            {
                ExportModel(FileExtensionLH, ExportFileLh);
            }
            if (m_model.FileZf != null)
            {
                ExportFileZF();
            }
        }

        /// <summary>
        /// Writes the identification part as an XML document rather than as fixed-format records.
        /// </summary>
        private void ExportFileZF()
        {
            if (m_model.FileZf == null) return;

             // The declaration is kept and the encoding is ISO-8859-1, so the XML header names the
             // same encoding the file is written in.
             var xmlSettings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = false,
                Encoding = Encoding.GetEncoding("ISO-8859-1")
            };

            // Opened through OpenExportFileStream, which replaces the extension, unlike
            // ExportModel, which trims and appends.
            using (var wrapper = OpenExportFileStream(FileExtensionZF))
            {
                // Serializes into memory first, then copies the result as text into the export
                // wrapper.
                using (var tmp = new MemoryStream())
                {
                    var writer = XmlWriter.Create(tmp, xmlSettings);
                    writer.WriteStartDocument();
                    var ns = new XmlSerializerNamespaces();
                    // The empty prefix mapping keeps the serializer from adding its default xsi
                    // and xsd namespace declarations; only the "ofd" prefix is declared.
                    ns.Add(string.Empty, string.Empty);
                    ns.Add("ofd", "http://www.ofd-hannover.la/Identifikation");
                    var serializer = new XmlSerializer(typeof (Identifikation));
                    serializer.Serialize(writer, m_model.FileZf, ns);

                    // Rewinds the buffer so that reading starts at the beginning of the serialized
                    // XML.
                    tmp.Position = 0;
                    // Reads with the same ISO-8859-1 encoding used for writing, so that non-ASCII
                    // characters come back unchanged before they are written out again.
                    using (var reader = new StreamReader(tmp, Encoding.GetEncoding("ISO-8859-1")))
                    {
                       
                        wrapper.Write(reader.ReadToEnd());
                    }
                }
            }
        }

        /// <summary>
        /// Oeffnet standard-ConSys-Exportfile, ersetzt Extension in config.ExportFileName durch Übergebene
        /// </summary>
        /// <param name="extension">Extension</param>
        /// <returns>Stream-Wrapper des Exportfiles</returns>
        protected IFileStreamWrapper OpenExportFileStream(string extension)
        {
            // Path.ChangeExtension swaps the last extension, for example "net.dat" with "zf" gives
            // "net.zf", and a name without an extension gets ".zf" appended.
            var exportFileName = Path.ChangeExtension(m_config.ExportFileName, extension);
            return m_streamProvider.Open(exportFileName, FileMode.Create, FileAccess.Write, FileShare.Read,
                Encoding.GetEncoding("iso-8859-1"));
        }

        #region "Export Filetypes"

        /// <summary>
        /// The LH file holds two header records, then inspection records, each followed by the
        /// laterals that belong to it.
        /// </summary>
        private void ExportFileLh(IFileStreamWrapper wrapper)
        {
            var record = m_model.FileLh;
            record.HeaderA.DoWrite(wrapper);
            record.HeaderB.DoWrite(wrapper);
            // -- group inspections so seconds are one after another
            record.Inspections.GroupBy(x => x.DoWrite()).ForEach(uniqueInspection =>
            {
                // The group key is the inspection's rendered record text, so inspections that
                // render identically are written once. For example, with three inspections where
                // two render alike, two inspection records are written, and the first one is
                // followed by the laterals of both.
                uniqueInspection.First().DoWrite(wrapper);
                uniqueInspection.ForEach(inspection =>
                {
                    inspection.Laterals.ForEach(lateral =>
                    {
                        lateral.DoWrite(wrapper);
                        // Each lateral record is followed by its details record and then by its
                        // observations, and this is the order in which the file is written.
                        lateral.LateralDetails.DoWrite(wrapper);                        
                        lateral.Observations.ForEach(observation =>
                        {
                            observation.DoWrite(wrapper);
                        });
                    });
                });
            });
        }

        /// <summary>
        /// Unlike LH and S, H inspections are not grouped: each one is written, then each section
        /// with its details record and its observations.
        /// </summary>
        private void ExportFileH(IFileStreamWrapper wrapper)
        {
            var record = m_model.FileH;
            record.HeaderA.DoWrite(wrapper);
            record.HeaderB.DoWrite(wrapper);
            record.Inspections.ForEach(uniqueInspection =>
            {
                uniqueInspection.DoWrite(wrapper);
                uniqueInspection.Sections.ForEach(section =>
                {
                    section.DoWrite(wrapper);
                    section.SectionDetails.DoWrite(wrapper);
                    section.Observations.ForEach(observation =>
                    {
                        observation.DoWrite(wrapper);
                    });
                });
            });
        }

        /// <summary>
        /// All node records are written first, then all section records, each as three consecutive
        /// records.
        /// </summary>
        private void ExportFileK(IFileStreamWrapper wrapper)
        {
            var record = m_model.FileK;
            record.HeaderA.DoWrite(wrapper);
            record.HeaderB.DoWrite(wrapper);
            record.Nodes.ForEach(node =>
            {
                node.Record1.DoWrite(wrapper);
                node.Record2.DoWrite(wrapper);
                node.Record3.DoWrite(wrapper);
            });
            record.Sections.ForEach(section =>
            {
                section.Record1.DoWrite(wrapper);
                section.Record2.DoWrite(wrapper);
                section.Record3.DoWrite(wrapper);
            });
        }

        /// <summary>
        /// All access points are written first, then all laterals, each as two consecutive records.
        /// </summary>
        private void ExportFileLk(IFileStreamWrapper wrapper)
        {
            var record = m_model.FileLk;
            record.HeaderA.DoWrite(wrapper);
            record.HeaderB.DoWrite(wrapper);
            record.AccessPoints.ForEach(ap =>
            {
                ap.Record1.DoWrite(wrapper);
                ap.Record2.DoWrite(wrapper);
            });
            record.Laterals.ForEach(ap =>
            {
                ap.Record1.DoWrite(wrapper);
                ap.Record2.DoWrite(wrapper);
            });
        }
        
        private void ExportFileS(IFileStreamWrapper wrapper)
        {
            var record = m_model.FileS;
            record.HeaderA.DoWrite(wrapper);
            record.HeaderB.DoWrite(wrapper);
            // Same grouping as in the LH file: inspections with identical rendered text are
            // written once, and the nodes and observations of every member follow.
            record.Inspections.GroupBy(x => x.DoWrite()).ForEach(uniqueInspection =>
            {
               
                uniqueInspection.First().DoWrite(wrapper);
                uniqueInspection.ForEach(inspection =>
                {
                    inspection.Nodes.ForEach(node =>
                    {
                        node.DoWrite(wrapper);
                        node.Observations.ForEach(observation =>
                        {
                            observation.DoWrite(wrapper);
                        });
                    });
                });
            });
        }
        #endregion

        #region "Private methods"

        /// <summary>
        /// Builds the file name by trimming trailing '*' and then '.' from ExportFileName and
        /// appending the extension. For example "C:\out\net.*" becomes "C:\out\net.k", while
        /// "net.dat" becomes "net.dat.k". The using block disposes the wrapper even if the writer
        /// delegate throws.
        /// </summary>
        protected void ExportModel(string extension, Action<IFileStreamWrapper> stream)
        {
            var exportFileName = $"{m_config.ExportFileName.TrimEnd('*').TrimEnd('.')}.{extension}";
            using (var wrapper = m_streamProvider.Open(exportFileName, FileMode.Create, FileAccess.Write, FileShare.Read,
                Encoding.GetEncoding("iso-8859-1")))
            {
                // The delegate writes the whole part into the open wrapper before it is disposed.
                stream(wrapper);
            }
        }

        #endregion
    }
}
