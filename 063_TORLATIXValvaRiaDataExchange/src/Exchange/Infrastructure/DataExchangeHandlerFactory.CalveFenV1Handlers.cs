/*
 * Maps a descriptor's FormatId to a ready-built chain of data-exchange handlers, with one method
 * for each data model (CalveFen and ValvaRia V1) and each direction. Each chain is built by
 * nesting constructor calls: every handler gets the handler that follows it as an argument, so
 * reading a chain from the outside in gives its order of steps. Helper objects such as
 * ExportDatabaseProvider, FileStreamProvider and VideoDetailsProvider are passed next to the
 * successor to the handlers that need them. The factory keeps no state between calls, and every
 * method reads only descriptor.FormatId. A value with no matching case ends in an exception.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    ///  Factory is actually a place for all the exports/imports for all cooperating projects.
    ///  It builds up an export/import sequence from handlers.
    /// </summary>
    public class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// The factory has no fields to set up, so any instance behaves the same and each method
        /// depends only on its descriptor argument.
        /// </summary>
        public DataExchangeHandlerFactory()
        {
        }

        #region IExportHandlerFactory Members

        /// <summary>
        /// Builds the export chain for the ValvaRia V2 data model from descriptor.FormatId. Each call
        /// returns a new chain, so no handler instance is shared between exports.
        /// </summary>
        public DataExchangeHandler GetExportHandlerForCalveFen(
            ExportDescriptor descriptor)
        {
            // Only FormatId is read from the descriptor. It is matched against the
            // UserSettings.Standards constants, and an unmatched value falls through to the
            // default branch.
            switch (descriptor.FormatId)
            {
                #region Export 06
                // Every CalveFen export chain ends with the same three steps:
                // MediaExportingHandler, then MediaVideoSummaryCreatingHandler with a
                // VideoDetailsProvider, then CleaningResourcesHandler. CleaningResourcesHandler is
                // given null where other handlers get their successor, so it closes the chain.
                case UserSettings.Standards.EXCHANGESTANDARD_NOSTANDARD:
                    // With no standard selected, the SufX model and its media model are built and
                    // written by SufXFileExportingHandler. Unlike the IsyBau chains, there is no
                    // caching, validation or geometry step here. VxModelLoadingHandler is the only
                    // handler that receives ExportDatabaseProvider.
                    return new VxModelLoadingHandler(
                               new SufXModelCreatingHandler(
                                   new SufXMediaModelCreatingHandler(
                                       new SufXFileExportingHandler(
                                           new MediaExportingHandler(
                                               new MediaVideoSummaryCreatingHandler(
                                                   new CleaningResourcesHandler(null),
                                                   new VideoDetailsProvider()))))),
                               new ExportDatabaseProvider());
                #endregion

                #region Export 06/07
                // Standards 06 and 07 fall through to one shared chain, so both are produced by
                // IsyBau2006ModelCreatingHandler. This chain also contains
                // SplitCombinedInspectionsHandler, which the 12 and 17 chains do not have.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD06:
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD07:
                    return new VxModelLoadingHandler(
                               new SplitCombinedInspectionsHandler(
                                   new CacheValvariaModelDataHandler(
                                       new ValidationExportHandler(
                                           new IsyBauUpdateComplexGeometryShapesHandler(
                                               new IsyBau2006ModelCreatingHandler(
                                                   new IsyBauMarkUnchangedAssetsHandler(
                                                       new IsyBauXmlExportingHandler(
                                                           new MediaExportingHandler(
                                                               new MediaVideoSummaryCreatingHandler(
                                                                   new CleaningResourcesHandler(null),
                                                                   new VideoDetailsProvider())),
                                                           new FileStreamProvider()))))))),
                               new ExportDatabaseProvider());
                #endregion Export 06/07

                #region Export 12
                // Has the same steps as the 06/07 chain without the inspection split, using the
                // 2013 model creator. The 17 chain below differs from this one only in using
                // IsyBau2017ModelCreatingHandler.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD12:
                    return new VxModelLoadingHandler(
                               new CacheValvariaModelDataHandler(
                                   new ValidationExportHandler(
                                       new IsyBauUpdateComplexGeometryShapesHandler(
                                           new IsyBau2013ModelCreatingHandler(
                                               new IsyBauMarkUnchangedAssetsHandler(
                                                   new IsyBauXmlExportingHandler(
                                                       new MediaExportingHandler(
                                                           new MediaVideoSummaryCreatingHandler(
                                                               new CleaningResourcesHandler(null),
                                                               new VideoDetailsProvider())),
                                                       new FileStreamProvider())))))),
                               new ExportDatabaseProvider());
                #endregion    

                #region Export 17
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD17:
                    // IsyBauXmlExportingHandler, with its own FileStreamProvider, and
                    // IsyBauMarkUnchangedAssetsHandler are shared with the 06/07 and 12 chains, so
                    // the marking and XML writing steps are the same for all three model versions.
                    return new VxModelLoadingHandler(
                               new CacheValvariaModelDataHandler(
                                   new ValidationExportHandler(
                                       new IsyBauUpdateComplexGeometryShapesHandler(
                                           new IsyBau2017ModelCreatingHandler(
                                               new IsyBauMarkUnchangedAssetsHandler(
                                                   new IsyBauXmlExportingHandler(
                                                       new MediaExportingHandler(
                                                           new MediaVideoSummaryCreatingHandler(
                                                               new CleaningResourcesHandler(null),
                                                               new VideoDetailsProvider())),
                                                       new FileStreamProvider())))))),
                               new ExportDatabaseProvider());
                #endregion    

                #region Export 2001

                // The 2001 standard uses one model-creating handler for each file type, in the
                // order K, H, Lh, Lk, S, Zf, and IsyBau2001ExportToFilesHandler writes only after
                // all of them. This chain has no complex-geometry update and no unchanged-asset
                // marking.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_2001:

                    return new VxModelLoadingHandler(
                               new CacheValvariaModelDataHandler(
                                   new ValidationExportHandler(
                                       new IsyBau2001FileKStandardModelCreatingHandler(
                                           new IsyBau2001FileHStandardModelCreatingHandler(
                                               new IsyBau2001FileLhStandardModelCreatingHandler(
                                                   new IsyBau2001FileLkStandardModelCreatingHandler(
                                                       new IsyBau2001FileSStandardModelCreatingHandler(
                                                           new IsyBau2001FileZfStandardModelCreatingHandler(
                                                               new IsyBau2001ExportToFilesHandler(
                                                                   new MediaExportingHandler(
                                                                       new MediaVideoSummaryCreatingHandler(
                                                                           new CleaningResourcesHandler(null),
                                                                           new VideoDetailsProvider())),
                                                                   new FileStreamProvider()))))))))),
                               new ExportDatabaseProvider());

                #endregion

                #region Export 1996

                // For 1996, IsyBau0196FileTypeGeneratorHandler sits between the K, Lk and H model
                // creators and the Lt and ZgAndZh ones. It takes its FileStreamProvider before its
                // successor, as WellatorMediaExportingHandler and SufribImageFileExportingHandler
                // also do, while IsyBauXmlExportingHandler takes the successor first.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_1996:
                    return new VxModelLoadingHandler(
                               new CacheValvariaModelDataHandler(
                                   new ValidationExportHandler(
                                       new IsyBau0196ModelCreatingTypeKHandler(
                                           new IsyBau0196ModelCreatingTypeLkHandler(
                                               new IsyBau0196ModelCreatingTypeHHandler(
                                                   new IsyBau0196FileTypeGeneratorHandler(
                                                       new FileStreamProvider(),
                                                       new IsyBau0196ModelCreatingTypeLtHandler(
                                                           new IsyBau0196ModelCreatingTypeZgAndZhHandler(
                                                               new MediaExportingHandler(
                                                                   new MediaVideoSummaryCreatingHandler(
                                                                       new CleaningResourcesHandler(null),
                                                                       new VideoDetailsProvider()
                                                                    )))))))))),
                               new ExportDatabaseProvider());
                #endregion

                #region Export german SIA405 / NBS169

                // SIA405 starts directly at IsyBauUpdateComplexGeometryShapesHandler. With no
                // VxModelLoadingHandler, this chain has no ExportDatabaseProvider, no caching step
                // and no validation step.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_SIA_405:

                    return new IsyBauUpdateComplexGeometryShapesHandler(
                                new SufribModelCreatingHandler(
                                    new SufribFileExportingHandler(
                                        new MediaExportingHandler(
                                            new MediaVideoSummaryCreatingHandler(
                                                new CleaningResourcesHandler(null),
                                                new VideoDetailsProvider())),
                                        new FileStreamProvider())));

                #endregion

                #region ENI
                // In ENI, WellatorModelCreatingHandler runs before the inspection split and
                // caching, whereas the IsyBau model creators come after validation.
                // InfonetExportDataToFileHandler receives two separate FileStreamProvider
                // instances, and WellatorFileExportingHandler receives a third.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_ENI:
                    // The export directory is created before the model is loaded, so it exists for
                    // every later step. The Infonet handlers rename media data and write a second
                    // data file after the WELLATOR files.
                    return new WellatorCreateExportDirectoryHandler(
                               new VxModelLoadingHandler(
                                   new WellatorModelCreatingHandler(
                                       new SplitCombinedInspectionsHandler(
                                           new CacheValvariaModelDataHandler(
                                               new MediaRenamingHandler(
                                                   new ValidationExportHandler(
                                                       new WellatorMediaModelCreatingHandler(
                                                           new InfonetMediaDataRenamingHandler(
                                                               new WellatorFileExportingHandler(
                                                                   new InfonetExportDataToFileHandler(
                                                                       new MediaExportingHandler(
                                                                           new MediaVideoSummaryCreatingHandler(
                                                                               new CleaningResourcesHandler(null),
                                                                               new VideoDetailsProvider())),
                                                                       new FileStreamProvider(),
                                                                       new FileStreamProvider()),
                                                                   new FileStreamProvider())))))))),
                                   new ExportDatabaseProvider()));
                #endregion ENI

                #region Kalkulationsliste
                // Same opening steps as ENI, but the export directory is only created after
                // validation. WELLATOR media export runs ahead of the common media copy.
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_KALKULATIONSLISTE:
                    // Compared with ENI, this chain leaves out WellatorMediaModelCreatingHandler
                    // and both Infonet handlers. WellatorMediaExportingHandler takes its
                    // FileStreamProvider first and the common media chain as its successor.
                    return new VxModelLoadingHandler(
                               new WellatorModelCreatingHandler(
                                   new SplitCombinedInspectionsHandler(
                                       new CacheValvariaModelDataHandler(
                                           new MediaRenamingHandler(
                                               new ValidationExportHandler(
                                                   new WellatorCreateExportDirectoryHandler(
                                                       new WellatorFileExportingHandler(
                                                               new WellatorMediaExportingHandler(
                                                                   new FileStreamProvider(),
                                                                   new MediaExportingHandler(
                                                                       new MediaVideoSummaryCreatingHandler(
                                                                           new CleaningResourcesHandler(null),
                                                                           new VideoDetailsProvider()))),
                                                               new FileStreamProvider()))))))),
                               new ExportDatabaseProvider());
                #endregion

                #region Standard Sufrib
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_SUFRIB:
                    // Extends the SIA405 chain with SufribImageModelCreatingHandler after the
                    // model is created and SufribImageFileExportingHandler after the file export.
                    // Like SIA405, it has no model loading, caching or validation handler.
                    return new IsyBauUpdateComplexGeometryShapesHandler(
                               new SufribModelCreatingHandler(
                                   new SufribImageModelCreatingHandler(
                                       new SufribFileExportingHandler(
                                           new SufribImageFileExportingHandler(
                                               new FileStreamProvider(),
                                               new MediaExportingHandler(
                                                   new MediaVideoSummaryCreatingHandler(
                                                       new CleaningResourcesHandler(null),
                                                       new VideoDetailsProvider()))),
                                           new FileStreamProvider()))));
                #endregion

                // An unsupported FormatId raises a plain Exception instead of returning null, so
                // callers never receive a missing chain. The message carries only an internal ID
                // and not the offending value.
                default:
                    throw new Exception("Application internal error (ID: 1000254");
            }
        }

        /// <summary>
        /// On the CalveFen side, import exists only for Sufrib, and every other FormatId ends in
        /// the default throw.
        /// </summary>
        public DataExchangeHandler GetImportHandlerForCalveFen(
            ExportDescriptor descriptor)
        {
            switch (descriptor.FormatId)
            {
                #region Standard Sufrib
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_SUFRIB:
                {
                    // The import chain is a single handler. SufribMessageParsingHandler gets null
                    // as its successor, the same way CleaningResourcesHandler closes the export
                    // chains.
                    return new SufribMessageParsingHandler(null);
                }
                #endregion

                // Gives the same exception type as the export method, but with its own ID, so the
                // log shows which direction failed.
                default:
                    throw new Exception("Application internal error (ID: 1000258");
            }
        }

        /// <summary>
        /// For the ValvaRia V1 model, export supports only the monitoring standard.
        /// </summary>
        public DataExchangeHandler GetExportHandlerForValvaRiaV1(ExportDescriptor descriptor)
        {
            switch (descriptor.FormatId)
            {
                #region Standard Monitoring
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_MONITORING:
                {
                    // The chain has one handler for each monitoring kind, in a fixed order: study,
                    // object, waste-water section, closet, tank, special object, casing tube and
                    // document. After them, MonitoringXMLExportingHandler writes through its
                    // FileStreamProvider. MonitoringLogHandler is built without arguments and ends
                    // the chain, so unlike the CalveFen exports there is no media, video summary
                    // or cleanup step.
                    return new MonitoringStudyHandler(
                                   new MonitoringObjectHandler(
                                       new MonitoringWasteWaterSectionHandler(
                                           new MonitoringClosetHandler(
                                               new MonitoringTankHandler(
                                                   new MonitoringSpecialObjectHandler(
                                                       new MonitoringCasingTubeHandler(
                                                           new MonitoringDocumentHandler(
                                                               new MonitoringXMLExportingHandler(
                                                                   new FileStreamProvider(),
                                                                   new MonitoringLogHandler()
                                                               )))))))));
                }
                #endregion

                // Any FormatId other than monitoring is rejected here, including the standards
                // that the CalveFen methods accept.
                default:
                    throw new Exception("Application internal error (ID: 1000255");
            }
        }

        public DataExchangeHandler GetImportHandlerForValvaRiaV1(ExportDescriptor descriptor)
        {
            switch (descriptor.FormatId)
            {
                #region Standard Monitoring
                case UserSettings.Standards.EXCHANGESTANDARD_STANDARD_MONITORING:
                {
                    // Import starts with MonitoringXMLParsingHandler, followed by study
                    // identification and period data import, then MonitoringDuplicationCheck and
                    // MonitoringVersioningHandler. MonitoringLogHandler is again the argument-free
                    // last step, as in the export chain.
                    return new MonitoringXMLParsingHandler(
                               new MonitoringStudyIdentPeriodDataImportHandler(
                                   new MonitoringDuplicationCheck(
                                       new MonitoringVersioningHandler(
                                           new MonitoringLogHandler()
                                       ))));
                }
                #endregion

                // As in the other three methods, an unknown FormatId raises a plain Exception
                // instead of returning a chain.
                default:
                    throw new Exception("Application internal error (ID: 1000254");
            }
        }

        #endregion

    }
}
