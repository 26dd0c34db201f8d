/*
 * Writes the prepared version 3 standard model to the export file as plain text lines.
 * HandleRequestInternal loads the export config and the standard model from the context and
 * creates the media folders beside the export file. It then writes each section inspection as six
 * header lines, OH1 through OH6, followed by one OD1 line per observation. Write errors are logged
 * and rethrown to the caller.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Export
{
    public class WRcV3ExportDataToFileHandler : DataExchangeHandler
    {
        private readonly IFileStreamProvider _fileStreamProvider;
        /// <summary>
        /// Assigned at the start of each request and used by both helpers, so they depend on
        /// HandleRequestInternal running first.
        /// </summary>
        private DataExchangeExportConfigWRc _config;
        private ValvariaModelExport _valvariaModel;
        private MediaModel _mediaModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="WRcV3ExportDataToFileHandler"/> class.
        /// </summary>
        /// <param name="successor">The following handler.</param>
        /// <param name="fileStreamProvider">The file stream provider.</param>
        public WRcV3ExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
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
            _valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            _mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            // The model comes from the context; WRcV3ModelCreatingHandler is the handler shown
            // here that stores one there.
            var model = context.GetStandardModel<WRcV3StandardModel>();
            CreateMediaDirectoriesIfNotExists();
            SaveModelToFile(model);
        }

        private void CreateMediaDirectoriesIfNotExists()
        {
            // CreateDirectory also creates missing parent folders and does nothing for folders
            // that already exist.
            System.IO.Directory.CreateDirectory(_config.SectionPictureMediaPath);
            System.IO.Directory.CreateDirectory(_config.NodePictureMediaPath);
            System.IO.Directory.CreateDirectory(_config.SectionVideoMediaPath);
            System.IO.Directory.CreateDirectory(_config.NodeVideoMediaPath);
        }

        private void SaveModelToFile(WRcV3StandardModel model)
        {
            try
            {
                // Create mode overwrites any earlier export; with no section inspections, the file
                // is still created, but empty.
                using (var writer = _fileStreamProvider.Open(_config.ExportFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                {
                    // For each inspection, the six header lines are written in a fixed order
                    // before its detail lines.
                    foreach (var secInspection in model.SectionInsections)
                    {
                        writer.WriteLine(secInspection.OH1.ToString());
                        writer.WriteLine(secInspection.OH2.ToString());
                        writer.WriteLine(secInspection.OH3.ToString());
                        writer.WriteLine(secInspection.OH4.ToString());
                        writer.WriteLine(secInspection.OH5.ToString());
                        writer.WriteLine(secInspection.OH6.ToString());

                        // OD1 lines keep the order in which the model creating handler added the
                        // observations.
                        secInspection.OD1List.ForEach(od1 => writer.WriteLine(od1.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and then rethrows it with its original stack trace, so the
                // failure still reaches the caller.
                Logger.Get(VXComponent.DataExchange, this).Exception(ex, "");
                throw;
            }
        }
    }
}
