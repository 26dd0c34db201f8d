/*
 * Serializes the standard model of type T, taken from the exchange context, into an XML export
 * file. HandleRequestInternal reads the export config and the model, creates the four media
 * folders beside the export file, then writes the file. The XML is first built in memory with a
 * declaration and a stylesheet processing instruction. It is then decoded to a string and written
 * through the injected stream provider, and any failure is logged and rethrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure
{
    /// <summary>
    /// WRc xml szabványt feldolgozó végpont.
    /// </summary>
    /// <typeparam name="T">Az xml szabvány osztály objektuma, amibe a szerializálás történik.</typeparam>
    public class WRcExportDataToFileHandler<T> : DataExchangeHandler
        where T : class
    {
        private readonly IFileStreamProvider _fileStreamProvider;
        /// <summary>
        /// Assigned at the start of each request and read by both helpers, so they only work after
        /// HandleRequestInternal has set it.
        /// </summary>
        private DataExchangeExportConfigWRc _config;

        /// <summary>
        /// Initializes a new instance of the <see cref="WRcExportDataToFileHandler{T}"/> class.
        /// </summary>
        /// <param name="successor">The following handler.</param>
        /// <param name="fileStreamProvider">The file stream provider.</param>
        public WRcExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
        {
            _fileStreamProvider = fileStreamProvider;
        }

        /// <summary>
        /// Perform adatexport handling.
        /// </summary>
        /// <param name="context">Adatexport context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeExportConfigWRc>();
            var model = context.GetStandardModel<T>();
            // The folders are created before the file is written, so the media subfolders exist
            // next to the export file.
            CreateMediaDirectoriesIfNotExists();
            SaveModelToFile(model);
        }

        private void CreateMediaDirectoriesIfNotExists()
        {
            Directory.CreateDirectory(_config.SectionPictureMediaPath);
            Directory.CreateDirectory(_config.NodePictureMediaPath);
            Directory.CreateDirectory(_config.SectionVideoMediaPath);
            Directory.CreateDirectory(_config.NodeVideoMediaPath);
        }

        private void SaveModelToFile(T model)
        {
            try
            {
                var xs = new XmlSerializer(typeof(T), "http://www.wrcplc.co.uk/srm/mscc");
                // FileMode.Create replaces any existing export file, and FileShare.Read lets
                // others read it while it is open.
                using (var writer = _fileStreamProvider.Open(_config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // UTF8Encoding(false) keeps a byte-order mark out of the buffer. Disposing
                        // this writer flushes all output into ms before ToArray reads it below.
                        using (var sWriter = XmlWriter.Create(ms, new XmlWriterSettings() { Indent = true, Encoding = new System.Text.UTF8Encoding(false) }))
                        {
                            sWriter.WriteStartDocument();
                            // This has to be written before Serialize so that the instruction
                            // comes before the root element.
                            sWriter.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"http://www.wrcplc.co.uk/srm/schemas/mscc4_cctv.xsl\"");
                            xs.Serialize(sWriter, model);
                        }
                        writer.Write(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and rethrows it with its original stack trace, so the caller
                // still sees the failure.
                Logger.Get(VXComponent.DataExchange, this).Exception(ex, "");
                throw;
            }
        }
    }
}
