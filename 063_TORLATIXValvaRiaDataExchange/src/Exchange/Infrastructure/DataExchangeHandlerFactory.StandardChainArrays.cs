/*
 * Holds, per exchange standard and version, an ordered list of handler factories. Each function
 * takes a DataExchangeHandler and builds one handler that keeps it as its successor, so a list can
 * be linked into a chain of handlers. The standard-specific entries come first: validation, model
 * creation, and export to files or databases. Every list but the second BEFDSS one ends with the
 * same five entries, for media export, video summary, resource cleaning, VX model loading and
 * model caching. Each list is a readonly array created per factory instance, and each function
 * builds new provider objects every time it runs, so handlers from different calls share no
 * provider.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    /// Each of the nine fields below is typed as IEnumerable but holds a fixed array. The entries
    /// are lambdas rather than handlers, so no handler exists until a function is called with the
    /// successor it must wrap.
    /// </summary>
    public class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// In the IsyBau0196 list, two model creators, for types Lh and S, come before the export
        /// to files, which gets a new FileStreamProvider. Unlike Daltarel, there are no K, Lk or H
        /// creators. The last five entries are the shared media, cleaning, loading and caching
        /// tail.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> standardsChain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new IsyBau0196ModelCreatingTypeLhHandler(successor),
            successor => new IsyBau0196ModelCreatingTypeSHandler(successor),
            successor => new IsyBau0196ExportToFilesHandler(successor, new FileStreamProvider()),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// Daltarel builds five model types (K, Lk, H, Lh, S) before one file export. Each creator
        /// gets its own successor, so adding a type means adding an entry ahead of
        /// DaltarelExportToFilesHandler.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> daltarelChain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new DaltarelModelCreatingTypeKHandler(successor),
            successor => new DaltarelModelCreatingTypeLkHandler(successor),
            successor => new DaltarelModelCreatingTypeHHandler(successor),
            successor => new DaltarelModelCreatingTypeLhHandler(successor),
            successor => new DaltarelModelCreatingTypeSHandler(successor),
            successor => new DaltarelExportToFilesHandler(successor, new FileStreamProvider()),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// BRAREZA v8 differs from the v7, v6 and v4 lists in three ways. Both model creators take
        /// a new DbVersionCreator, exports go through BrarezaSqliteDatabaseExportHandler rather
        /// than BrarezaDatabaseExportHandler, and validation comes after both exports instead of
        /// first. As in the older lists, each type argument is paired with its name string: PACPv8
        /// with "pacp" and MACP8Model with "macp".
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> brarezaV8Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new PipelineAssessmentModelCreatingHandlerV8(successor,new DbVersionCreator()),
            successor => new BrarezaSqliteDatabaseExportHandler<PACPv8>(successor, "pacp"),
            successor => new MACP8ModelCreatingHandler(successor, new DbVersionCreator()),
            successor => new BrarezaSqliteDatabaseExportHandler<MACP8Model>(successor, "macp"),
            successor => new BrarezaV8ValidationExportHandler(successor),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// Validation is the first entry here. The PACP and MACP pairs each combine a model creator
        /// with a BrarezaDatabaseExportHandler, whose type argument and name string must stay
        /// matched.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> brarezaV7Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BrarezaV7ValidationExportHandler(successor),
            successor => new PipelineAssessmentModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<PACPv7>(successor, "pacp"),
            successor => new MACP7ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<MACP7Model>(successor, "macp"),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// v6 has the same shape as v7: validation, then a PACP creator and its database export,
        /// then a MACP creator and its export, then the shared tail. Only the model types change,
        /// to PacpV6 and MacpV6.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> brarezaV6Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BrarezaV6ValidationExportHandler(successor),
            successor => new PacpV6ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<PacpV6>(successor, "pacp"),
            successor => new MacpV6ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<MacpV6>(successor, "macp"),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// Same layout as v6, with the v4.4 types. The PACP creator and export come before the MACP
        /// pair, and within each pair the creator sits directly before the export that carries its
        /// model type.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> brarezaV4_4Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BrarezaV4_4ValidationExportHandler(successor),
            successor => new PacpV4_4ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<PacpV4_4>(successor, "pacp"),
            successor => new MacpV4_4ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<MacpV4_4>(successor, "macp"),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// Same layout again, with the v4.2 types. In the v6, v4.4 and v4.2 lists every entry after
        /// the second export is identical. A change to the shared tail has to be repeated in each
        /// of them, and in the IsyBau0196, Daltarel, v8, v7 and BEFDSS v1 lists as well.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> brarezaV4_2Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BrarezaV4_2ValidationExportHandler(successor),
            successor => new PacpV4_2ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<PacpV4_2>(successor, "pacp"),
            successor => new MacpV4_2ModelCreatingHandler(successor),
            successor => new BrarezaDatabaseExportHandler<MacpV4_2>(successor, "macp"),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// BEFDSS v1 creates its model with BEFDSSStandardModelCreatingHandler and writes it
        /// through BEFDSSExportDataToFileHandler with a new FileStreamProvider, followed by the
        /// shared five-entry tail. It has no validation entry.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> beFdssV1Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BEFDSSStandardModelCreatingHandler(successor),
            successor => new BEFDSSExportDataToFileHandler(successor, new FileStreamProvider()),
            successor => new MediaExportingHandler(successor),
            successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()),
            successor => new CleaningResourcesHandler(successor),
            successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()),
            successor => new CacheValvariaModelDataHandler(successor)
        };

        /// <summary>
        /// BEFDSS v2 holds only two entries: the V2 model creator and the same
        /// BEFDSSExportDataToFileHandler that v1 uses. It has none of the media export, video
        /// summary, cleaning, VX model loading or caching entries that close every other list, so a
        /// chain built from it contains only these two handlers.
        /// </summary>
        private readonly IEnumerable<Func<DataExchangeHandler, DataExchangeHandler>> beFdssV2Chain = new Func<DataExchangeHandler, DataExchangeHandler>[]
        {
            successor => new BEFDSSStandardModelCreatingHandlerV2(successor),
            successor => new BEFDSSExportDataToFileHandler(successor, new FileStreamProvider())
        };
    }
}
