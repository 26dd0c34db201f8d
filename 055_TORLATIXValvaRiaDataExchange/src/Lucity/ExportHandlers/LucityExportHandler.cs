/*
 * Walks the work orders of the standard model and creates their records in Lucity through
 * LucityService, one inspection at a time. ExportInspection posts the inspection and uses the
 * AutoNumber Lucity returns to post its observations under it, and ExportDocuments attaches each
 * created observation's pictures and links. The observations module id is looked up once and
 * shared across all inspections through _observationsModuleId, while _service and _context are set
 * at the start of each request before either helper runs. Failures of a single record are logged
 * and skipped.
 */
using System;
using System.Linq;
using System.Net.Http;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers
{
    /// <summary>
    /// Sends the model LucityCreatingModelHandler made to the Lucity server: each PACP inspection of
    /// each work order, then its observations under it, then each observation's pictures (uploaded)
    /// and web links (external documents, a link already there is not added again). A failed
    /// inspection is logged and the export goes on with the next one.
    /// </summary>
    public class LucityExportHandler : DataExchangeHandler
    {
        /// <summary>
        /// Scope under which the Translation texts of this handler are looked up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers.LucityExportHandler";
        /// <summary>
        /// Lucity module whose id documents are attached under; matched against ObjectName ignoring
        /// case.
        /// </summary>
        private const string ObservationsModule = "PACPObservations";

        private LucityService _service;
        /// <summary>
        /// Found on the first observation that has documents and kept for the handler's life; when
        /// the module is missing nothing is kept, so the lookup runs again for the next observation
        /// with documents.
        /// </summary>
        private int? _observationsModuleId;

        public LucityExportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Stored on the handler so ExportInspection and ExportDocuments can log to this
            // request's context.
            _context = context;
            _service = context.GetConfig<LucityExportConfig>().LucityService;
            var standardModel = context.GetStandardModel<LucityStandardModel>();
            var workOrders = standardModel?.WorkOrders;
            if (workOrders == null || workOrders.Count == 0)
            {
                context.LogWarning(Translation.Txt(CLASS_NAME, "NoDataToExport", "No completed inspections to export found."));
                return;
            }

            foreach (var workOrder in workOrders)
            {
                // Only HttpRequestException is caught per inspection; it abandons that inspection,
                // including observations not yet sent, and the loop moves on, while other
                // exceptions end the whole export.
                foreach (var inspection in workOrder.PacpInspections ?? Enumerable.Empty<LucityPACPInspection>())
                {
                    try
                    {
                        ExportInspection(inspection);
                    }
                    catch (HttpRequestException ex)
                    {
                        context.LogError(Translation.Txt(CLASS_NAME, "InspectionExportFailed", "Inspection of pipe {0} (work order {1}) was not exported: {2}", inspection.AlternatePipeID, workOrder.WorkOrderNumber, ex.Message));
                    }
                }
            }
        }

        private void ExportInspection(LucityPACPInspection inspection)
        {
            var created = _service.PostPacpInspection(inspection);
            // Without an AutoNumber there is no inspection to hang observations on, so all of them
            // are skipped.
            if (created?.AutoNumber == null)
            {
                _context.LogError(Translation.Txt(CLASS_NAME, "InspectionNotCreated", "Lucity created no inspection for pipe {0}", inspection.AlternatePipeID));
                return;
            }
            // The pipe record number Lucity returns wins over the one in the model; 0 is sent when
            // neither has one.
            var pipeId = created.PipeRecordNumber ?? inspection.PipeRecordNumber ?? 0;
            _context.LogInfo(Translation.Txt(CLASS_NAME, "InspectionCreated", "Created inspection {0} for pipe {1}", created.AutoNumber, inspection.AlternatePipeID));

            foreach (var observation in inspection.Observations ?? Enumerable.Empty<LucityPACPObservations>())
            {
                var createdObservation = _service.PostPacpObservation(observation, pipeId, created.AutoNumber.Value);
                // A failed observation only skips its own documents; later observations are still
                // posted.
                if (createdObservation?.AutoNumber == null)
                {
                    _context.LogWarning(Translation.Txt(CLASS_NAME, "ObservationNotCreated", "Observation {0} of inspection {1} was not exported", observation.PACPCodeCode, created.AutoNumber));
                    continue;
                }
                ExportDocuments(observation, createdObservation.AutoNumber.Value);
            }
        }

        private void ExportDocuments(LucityPACPObservations observation, int observationId)
        {
            // Documents with neither a file name nor a URL are dropped before anything is sent.
            var documents = observation.Documents?.Where(d => !string.IsNullOrEmpty(d.FileName) || !string.IsNullOrEmpty(d.Url)).ToList();
            if (documents == null || documents.Count == 0)
                return;

            if (_observationsModuleId == null)
            {
                var module = _service.GetLucityModules()?.FirstOrDefault(m => string.Equals(m.ObjectName, ObservationsModule, StringComparison.OrdinalIgnoreCase));
                if (module == null)
                {
                    _context.LogWarning(Translation.Txt(CLASS_NAME, "NoDocumentModule", "Lucity has no {0} module; pictures and links are not exported", ObservationsModule));
                    return;
                }
                _observationsModuleId = module.ModuleID;
            }
            var moduleId = _observationsModuleId.Value;

            // Existing links are read once per observation and only when some document carries a
            // URL; each link is taken from Url or, failing that, URL.
            var existingLinks = documents.Any(d => !string.IsNullOrEmpty(d.Url))
                ? _service.GetExternalDocuments(moduleId, observationId).Select(d => d.Url ?? d.URL).Where(u => u != null).ToList()
                : null;
            foreach (var document in documents)
            {
                // A file name takes precedence: a document with both is uploaded as a picture and
                // its URL is ignored.
                if (!string.IsNullOrEmpty(document.FileName))
                {
                    // A null from UploadFile is taken as the picture file not being found.
                    if (_service.UploadFile(moduleId, observationId, document.FileName, document.Description) == null)
                        _context.LogWarning(Translation.Txt(CLASS_NAME, "PictureMissing", "Picture {0} was not found and not exported", document.FileName));
                }
                else if (!existingLinks.Contains(document.Url, StringComparer.OrdinalIgnoreCase))
                {
                    // A document reaching this branch has an empty file name and so a URL, which
                    // means existingLinks was loaded above; Url and URL both get the link, the two
                    // spellings the existing-link read accepts.
                    _service.UploadExternalDocument(moduleId, observationId, new LucityExternalDocument
                    {
                        ModuleID = moduleId,
                        Description = document.Description,
                        Url = document.Url,
                        URL = document.Url,
                        Path = document.Path,
                        ViewDocumentUrl = document.ViewDocumentUrl,
                        IsWebpage = true,
                        CanDelete = document.CanDelete,
                        CanEdit = document.CanEdit,
                    });
                }
            }
        }
    }
}
