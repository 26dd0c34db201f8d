/*
 * Contract for a helper that builds media reference strings for a GIS export. The reference
 * getters join references with ';' for assets, inspections and photos, and with ', ' for
 * observations. The observation and photo getters take an optional maximum text length.
 * PrepareMediaDictionary takes node and section observation media, documents, the project path, a
 * name map, the export mode and a media model. Callers plug in file naming, path preparation and
 * warning output through three delegate properties.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export
{
    public interface IGisMediaExportHelper
    {
        /// <summary>
        /// Gets media references separated by ';'
        /// </summary>
        string GetAssetMediaReferences(Guid assetId);

        /// <summary>
        /// Gets media references separated by ';'
        /// </summary>
        string GetInspectionMediaReferences(Guid inspectionId);

        /// <summary>
        /// Gets media references separated by ', '
        /// </summary>
        string GetObservationMediaReferences(IEnumerable<IObservation> observations, int? maxTextLength = null);

        /// <summary>
        /// Gets media references separated by ';'
        /// </summary>
        string GetPhotoReferences(Guid obsId, Guid? endObsId = null, int? maxTextLength = null);


        void PrepareMediaDictionary(IEnumerable<NODOBSMM> NodeObservationMedias,
                                    IEnumerable<SECOBSMM> SectionObservationMedias,
                                    IEnumerable<DOCU> Documents,
                                    string ProjectPath,
                                    IDictionary<string, string> mediaNames,
                                    ExportingMediaFilesType ExportingMediaFilesType,
                                    MediaModel mediaModel);

        /// <summary>
        /// Turns one media entry, keyed by string, into the file name to use in the export.
        /// </summary>
        Func<KeyValuePair<string, MediaFileModel>, string> GetExportFileNames { get; set; }

        /// <summary>
        /// Takes a path and returns the path to use for the export.
        /// </summary>
        Func<string, string> PrepareExportPath { get; set; }

        /// <summary>
        /// Receives warning text produced by the helper.
        /// </summary>
        Action<string> LogWarning { get; set; }
    }
}
