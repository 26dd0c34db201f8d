/*
 * Attaches the PDF reports listed in the DanDas 2.5.2 file index to the imported section
 * inspections. Each PDF name without extension is compared, ignoring case, with an inspection's
 * key or report number, and files that match none are skipped. Each match adds a DOCU of type
 * "REP" that points at the SECINSP table and the inspection's primary key. AddMediaToImport then
 * queues the file with the import directory.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers
{
    public class DanDas252SectionPdfDocumentsHandler : VxModelMappingHandler
    {
        public DanDas252SectionPdfDocumentsHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportConfigDanDas252 importConfig = context.GetConfig<DataExchangeImportConfigDanDas252>();
            DanDas252FileIndex index = importConfig?.FileIndex;
            // With no config, no index or no PDFs, the handler returns before fetching the model
            // or the media model.
            if (index == null || index.PdfFiles.Count == 0)
            {
                return;
            }

            ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();
            MediaImportModel media = context.GetMediaModel<MediaImportModel>();

            // Only a null ImportDirectory falls back to the import file's folder; an empty string
            // is kept.
            string importDirectory = importConfig.ImportDirectory ?? Path.GetDirectoryName(importConfig.ImportFileName);

            foreach (string pdf in index.PdfFiles)
            {
                string pdfName = Path.GetFileNameWithoutExtension(pdf);
                // The first match wins: "R-17.pdf" matches an inspection whose key or report
                // number is "r-17".
                SECINSP inspection = model.SectionInspections.FirstOrDefault(insp =>
                    string.Equals(insp.INS_Key, pdfName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(insp.INS_RapportNumber, pdfName, StringComparison.OrdinalIgnoreCase));

                if (inspection == null)
                {
                    continue;
                }

                DOCU doc = new DOCU
                {
                    DOC_PK = Guid.NewGuid(),
                    DOC_Type = "REP",
                    DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("SECINSP"),
                    DOC_Record_REF = inspection.INS_PK,
                    DOC_FileName = Path.GetFileName(pdf)
                };
                model.Documents.Add(doc);

                AddMediaToImport(media, importDirectory, doc);
            }
        }
    }
}
