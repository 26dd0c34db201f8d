/*
 * Builds the export handler chains for each supported output format and pairs each list of chain
 * heads with the ini format key that names that format. Each factory method nests handler
 * constructors, with null passed as the successor of the innermost handler to end that run. It
 * then links the separate heads in order with SetSuccessor. The outer GetExportingHanders returns
 * the Gemini set. Each nested factory hides that method with new instead of overriding it, so the
 * set a caller gets depends on the static type it calls through. Every call constructs new handler
 * and provider objects.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Delegates to the Gemini factory, so callers holding a plain DataExchangeHandlerFactory
        /// get the four Gemini formats. Because the nested classes use new instead of override, a
        /// nested factory held in a DataExchangeHandlerFactory variable also reaches this method
        /// and returns the Gemini set.
        /// </summary>
        public Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
        {
            // A GeminiExchangeHandlerFactory-typed expression binds to the hiding method in that
            // class, not back to this one, so the call does not loop.
            return new GeminiExchangeHandlerFactory().GetExportingHanders();
        }

        /// <summary>
        /// Produces four Gemini variants, 2017, 2018, 2020 nodes and a combined 2018 plus 2020.
        /// Each is built as two heads: the first builds the standard model, the second writes it to
        /// file.
        /// </summary>
        public class GeminiExchangeHandlerFactory : DataExchangeHandlerFactory
        {
            /// <summary>
            /// The returned dictionary is keyed by List instances, which compare by reference. A
            /// lookup only succeeds with the exact list object produced by this call, so callers
            /// have to enumerate the entries rather than look one up by an equal list.
            /// </summary>
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // Each entry maps one chain list to the ini format key that selects it. Adding a
                // format means adding a chain builder and an entry here with its own key.
                var handlerSeries = new Dictionary<List<DataExchangeHandler>, string>
                {
                    {
                        GetGemini2017Chain(),
                        GlobalParameters.IniExportingFormats_Gemini
                    },
                    {
                        GetGemini2018Chain(),
                        GlobalParameters.IniExportingFormats_Gemini2018
                    },
                    {
                        GetGemini2020Chain(),
                        GlobalParameters.IniExportingFormats_GeminiNodes2020
                    },
                    // Needed to export Gemini2020 (Pipes, Nodes) and Gemini 2018 (Lines, Structures, Defects...) at once.
                    {
                        GetGemini2020AndGemini2018CombinedChain(),
                        GlobalParameters.IniExportingFormats_GeminiNodesAndGemini2018Combined
                    }
                };

                return handlerSeries;
            }

            /// <summary>
            /// Chain for the original Gemini format. Unlike the 2018 and 2020 writers below, its
            /// GeminiIniHelper is left with default settings, so exportEmptyValues is not set to
            /// true here.
            /// </summary>
            private List<DataExchangeHandler> GetGemini2017Chain()
            {
                // First head: load the model, export media, build the video summary, then, inside
                // CleaningResourcesHandler, load again, cache the model data and build the Gemini
                // standard model. The inner VxModelLoadingHandler takes successor and provider
                // positionally, while the outer one uses named arguments.
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new GeminiStandardModelCreatingHandler(null)), new ExportDatabaseProvider())), new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());


                // Second head repeats the media and cleaning wrapper but ends in the file writer,
                // which gets its own FileStreamProvider and GeminiIniHelper instead of sharing the
                // first head's objects.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(
                                new GeminiExportDataToFileHandler(null, new FileStreamProvider(), new GeminiIniHelper())), new ExportDatabaseProvider())),
                            new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Wires head2 after head1, so model creation runs before the file writing step in
                // the same run.
                head1.SetSuccessor(head2);

                // The list comes from GetSorted starting at head1, while the other factories in
                // this file list their heads by hand.
                return GetSorted(head1);
            }

            /// <summary>
            /// Same two-head shape as the 2017 chain, using the 2018 model creator and file writer.
            /// </summary>
            private List<DataExchangeHandler> GetGemini2018Chain()
            {
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new Gemini2018StandardModelCreatingExportHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // exportEmptyValues is set to true on this helper, unlike the 2017 writer.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(
                                new Gemini2018ExportDataToFileHandler(null, new FileStreamProvider(), new GeminiIniHelper { exportEmptyValues = true })), new ExportDatabaseProvider())),
                            new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                head1.SetSuccessor(head2);

                return GetSorted(head1);
            }

            /// <summary>
            /// Same two-head shape, using the 2020 node model creator and node file writer.
            /// </summary>
            private List<DataExchangeHandler> GetGemini2020Chain()
            {
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new Gemini2020NodeModelCreatingExportHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The node writer also gets exportEmptyValues set to true.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(
                                new Gemini2020NodeExportDataToFileHandler(null, new FileStreamProvider(), new GeminiIniHelper { exportEmptyValues = true })), new ExportDatabaseProvider())),
                            new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                head1.SetSuccessor(head2);

                return GetSorted(head1);
            }

            /// <summary>
            /// Runs the 2018 and 2020 node steps in one export by chaining the two creators, and
            /// then the two writers, back to back inside the same cached-model run.
            /// </summary>
            private List<DataExchangeHandler> GetGemini2020AndGemini2018CombinedChain()
            {
                // The 2018 model creator is the successor of the cached-data step, and it passes
                // on to the 2020 node model creator, which ends the run with null. Both models are
                // therefore built from the same loaded and cached data.
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(
                                new Gemini2018StandardModelCreatingExportHandler(
                                    new Gemini2020NodeModelCreatingExportHandler(null))), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The 2018 file writer hands off to the 2020 node writer. Each writer gets its own
                // FileStreamProvider and GeminiIniHelper, and both helpers have exportEmptyValues
                // set to true.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(
                                new Gemini2018ExportDataToFileHandler(
                                    new Gemini2020NodeExportDataToFileHandler(null, new FileStreamProvider(), new GeminiIniHelper { exportEmptyValues = true }), new FileStreamProvider(), new GeminiIniHelper { exportEmptyValues = true })), new ExportDatabaseProvider())),
                            new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Keeps the combined model creation ahead of the combined file writing.
                head1.SetSuccessor(head2);

                return GetSorted(head1);
            }
        }

        /// <summary>
        /// Two heads: one exports to the database, the other exports media. Neither one uses
        /// CacheValvariaModelDataHandler, unlike the Gemini and TV chains.
        /// </summary>
        public class HansenExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // BrarezaDatabaseExportHandler is typed on HansenStandardModel, so it has to follow
                // HansenCreatingModelHandler, which produces that model.
                var head1 = new VxModelLoadingHandler(successor: new HansenCreatingModelHandler(new BrarezaDatabaseExportHandler<HansenStandardModel>(null, "HANSEN")),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The media head builds the Hansen model again inside CleaningResourcesHandler
                // rather than reusing the one from head1. That inner model creator has no
                // successor.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new HansenCreatingModelHandler(null), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The database export runs before the media and cleaning head.
                head1.SetSuccessor(head2);

                // The list order matches the SetSuccessor order, head1 then head2.
                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_Hansen
                    }
                };
            }
        }

        /// <summary>
        /// Same two-head layout as Hansen: a model creator feeding the Lucity export, then a media
        /// head. There is no cached-data step.
        /// </summary>
        public class LucityExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // The model is created just before LucityExportHandler, which is the end of this
                // run because its successor is null.
                var head1 = new VxModelLoadingHandler(successor: new LucityCreatingModelHandler(new LucityExportHandler(null)),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The second Lucity model creator sits inside the cleaning step with no successor.
                var head2 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new LucityCreatingModelHandler(null), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                head1.SetSuccessor(head2);

                // Lists the two heads in the same order as the SetSuccessor wiring.
                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_Lucity
                    }
                };
            }
        }

        /// <summary>
        /// Three heads with no media step: export, store the returned Cityworks ids back, then
        /// clean up. Each head creates its own Cityworks model.
        /// </summary>
        public class CityworksExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // First head: load the data, build the Cityworks model and hand it to the export
                // handler.
                var head1 = new VxModelLoadingHandler(
                    successor: new CityworksCreatingModelHandler(new CityworksExportHandler(null)),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Second head rebuilds the model and passes it to the step that saves Cityworks
                // ids. That step gets its own ExportDatabaseProvider in addition to the loader's.
                var head2 = new VxModelLoadingHandler(successor: new CityworksCreatingModelHandler(
                        new CityworksSaveCityworksIdsInVx(null, exportDatabaseProvider: new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Third head only loads, rebuilds the model and cleans resources. The
                // CityworksCreatingModelHandler here ends its run with null.
                var head3 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CityworksCreatingModelHandler(null), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Two links give the order export, then id saving, then cleanup. Reordering them
                // would save ids before the export that they come from.
                head1.SetSuccessor(head2);
                head2.SetSuccessor(head3);

                // The three heads are listed in the same order as they are linked.
                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2, head3 }, Base.Common.GlobalParameters.IniExportingFormats_Cityworks
                    }
                };
            }
        }

        /// <summary>
        /// Same three-head layout as Cityworks: export, save Cartegraph ids, clean up.
        /// </summary>
        public class CartegraphExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // First head builds the Cartegraph model and hands it to the export handler.
                var head1 = new VxModelLoadingHandler(
                    successor: new CartegraphCreatingModelHandler(new CartegraphExportHandler(null)),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Second head rebuilds the model for the id-saving step, which has its own
                // database provider.
                var head2 = new VxModelLoadingHandler(successor: new CartegraphCreatingModelHandler(
                        new CartegraphSaveCartegraphIdsInVx(null, exportDatabaseProvider: new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                var head3 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CartegraphCreatingModelHandler(null), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Keeps export ahead of id saving, and id saving ahead of cleanup.
                head1.SetSuccessor(head2);
                head2.SetSuccessor(head3);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2, head3 }, Base.Common.GlobalParameters.IniExportingFormats_Cartegraph
                    }
                };
            }
        }

        /// <summary>
        /// Same three-head layout again, for Tyler: export, save Tyler ids, clean up.
        /// </summary>
        public class TylerExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // First head builds the Tyler model and hands it to TylerExportHandler.
                var head1 = new VxModelLoadingHandler(
                    successor: new TylerCreatingModelHandler(new TylerExportHandler(null)),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Second head rebuilds the model for the Tyler id-saving step.
                var head2 = new VxModelLoadingHandler(successor: new TylerCreatingModelHandler(
                        new TylerSaveTylerIdsInVx(null, exportDatabaseProvider: new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                var head3 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new TylerCreatingModelHandler(null), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Links the three Tyler heads in the order export, id saving, cleanup.
                head1.SetSuccessor(head2);
                head2.SetSuccessor(head3);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2, head3 }, Base.Common.GlobalParameters.IniExportingFormats_Tyler
                    }
                };
            }
        }

        /// <summary>
        /// Two heads: the first exports media and builds the TV31 model, the second writes the TV31
        /// file. This set is returned under the EZTVBest key.
        /// </summary>
        public class TV31ExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // The model is built from cached data inside the cleaning step after the media
                // summary.
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new TV31ModelCreatingHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The file head has no media or summary step. It only loads, caches and writes
                // inside CleaningResourcesHandler.
                var head2 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new TV31FileExportingHandler(null)), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Puts the media and model head ahead of the file writer.
                head1.SetSuccessor(head2);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_EZTVBest
                    }
                };
            }
        }

        /// <summary>
        /// Same shape as TV31 with the TV40 creator and writer. This set is returned under the
        /// EZTVPipetrain key.
        /// </summary>
        public class TV40ExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // Media export, summary and cleanup wrap the cached TV40 model creation.
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new TV40ModelCreatingHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // The second head writes the TV40 file with no media step.
                var head2 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new TV40FileExportingHandler(null)), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                head1.SetSuccessor(head2);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_EZTVPipetrain
                    }
                };
            }
        }

        /// <summary>
        /// Same two-head shape as TV31, with the NZPIM3 model creator and file writer, under the
        /// NZPIM3_CSV key.
        /// </summary>
        public class NZPIM3ExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // Media head for NZPIM3, ending in cached model creation.
                var head1 = new VxModelLoadingHandler(successor: new MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new NZPIM3ModelCreatingHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // File head for NZPIM3, ending in the file writer.
                var head2 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new NZPIM3FileExportingHandler(null)), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                head1.SetSuccessor(head2);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_NZPIM3_CSV
                    }
                };
            }
        }

        /// <summary>
        /// Same shape as NZPIM3, except that the first head uses NZPIM4MediaExportingHandler in
        /// place of MediaExportingHandler.
        /// </summary>
        public class NZPIM4ExportHandlerFactory : DataExchangeHandlerFactory
        {
            public new Dictionary<List<DataExchangeHandler>, string> GetExportingHanders()
            {
                // NZPIM4MediaExportingHandler takes the same summary successor and
                // VideoDetailsProvider arguments as MediaExportingHandler.
                var head1 = new VxModelLoadingHandler(successor: new NZPIM4MediaExportingHandler(
                        new MediaVideoSummaryCreatingHandler(
                            new CleaningResourcesHandler(new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new NZPIM4ModelCreatingHandler(null)), new ExportDatabaseProvider())),
                        new VideoDetailsProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // File head for NZPIM4, ending in the file writer.
                var head2 = new VxModelLoadingHandler(successor: new CleaningResourcesHandler(
                        new VxModelLoadingHandler(new CacheValvariaModelDataHandler(new NZPIM4FileExportingHandler(null)), new ExportDatabaseProvider())),
                    exportDatabaseProvider: new ExportDatabaseProvider());

                // Keeps NZPIM4 media and model creation ahead of the file writing.
                head1.SetSuccessor(head2);

                return new Dictionary<List<DataExchangeHandler>, string>()
                {
                    {
                        new List<DataExchangeHandler>() { head1, head2 }, Base.Common.GlobalParameters.IniExportingFormats_NZPIM4_CSV
                    }
                };
            }
        }
    }
}
