/*
 * Maps a standard key to a DataExchangeHandlerBuilder, one table for first imports and one for
 * updates, and builds only the chain for the key requested. Each AddHandler lambda takes its
 * successor, so listing order is running order. Most chains parse the source first, create a model
 * with defaults, map it, post-process it, and then save, update and finalize. The HADDMS chains
 * run a GIS data validation step before parsing. The DORVOLIO chain creates the user and meta
 * databases and clears the standard model before the model is created. The two tables share no
 * builder, so each chain's steps must be kept in step by hand.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.UpdateHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    /// Chooses the ordered handler chain for an exchange standard, for either a fresh import or an
    /// update of existing data. Each chain is built anew on every call, so no handler instance or
    /// provider instance is shared between runs.
    /// </summary>
    public class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Builds the import chain for the given standard key. Only the six keys listed below are
        /// accepted. Any other key makes the dictionary lookup throw KeyNotFoundException, and a
        /// null key throws ArgumentNullException. Both are thrown before any handler is
        /// constructed.
        /// </summary>
        public DataExchangeHandler CreateDataExchangeImportHandler(string standard, ImportOptions options)
        {
            // Each collection-initializer entry calls Dictionary.Add, so two Standard constants
            // with equal values would make the method throw ArgumentException for every key, not
            // just the duplicated one. The FromShapeFiles and GeminiFromShapeFiles entries list
            // identical steps, and the Gemini2020 entry matches
            // CreateDataExchangeHandlersChainForGemini2020 step for step, so an edit to one should
            // be copied to the others. For example, Standard.HADDMS yields an 18-step chain that
            // starts with validation and ends with MetaDatabaseCreatingHandler. The Gemini2010
            // chain passes a LicenseProvider to its mapper and has no sort-order, catalog or media
            // steps.
            var standardImportHandlerDictionary = new Dictionary<string, DataExchangeHandlerBuilder>
            {
                {
                    Standard.Gemini2010,
                    new DataExchangeHandlerBuilder()
                        .AddHandler(successor => new GeminiModelParsingHandler(successor,
                            new PlainTextFileReader()))
                        .AddHandler(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                        .AddHandler(successor => new Gemini2010VxModelMappingHandler(successor, new LicenseProvider()))
                        .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                        .AddHandler(successor => new UnitMappingHandler(successor))
                        .AddHandler(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                        .AddHandler(successor => new UpdatingVirtualFieldsHandler(successor))
                        .AddHandler(successor => new UpdatingObservationTextHandler(successor))
                        .AddHandler(successor => new UpdatingProfileHandler(successor))
                        .AddHandler(successor => new UpdateUserDistributedDataHandler(successor))
                        .AddHandler(successor => new FinalizingImportHandler(successor))
                        .AddHandler(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                },
                {
                    Standard.Gemini2020,
                    new DataExchangeHandlerBuilder()
                           .AddHandler(successor => new GeminiModelParsingHandler(successor,new PlainTextFileReader()))
                           .AddHandler(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                           .AddHandler(successor => new Gemini2020VxModelMappingHandler(successor))
                           .AddHandler(successor => new VxModelSetSortOrderHandler(successor))
                           .AddHandler(successor => new ProjectCatalogCreatingHandler(successor))
                           .AddHandler(successor => new GeminiCopyMediaFilesHandler(successor))
                           .AddHandler(successor => new VxMediaImportingHandler(successor))
                           .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                           .AddHandler(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                           .AddHandler(successor => new UserDatabaseCreatingHandler(successor))
                           .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                           .AddHandler(successor => new DefaultKeyHandler(successor))
                           .AddHandler(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                           .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                           .AddHandler(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                           .AddHandler(successor => new UpdatingVirtualFieldsHandler(successor))
                           .AddHandler(successor => new UpdatingObservationTextHandler(successor))
                           .AddHandler(successor => new UpdatingProfileHandler(successor))
                           .AddHandler(successor => new UpdateUserDistributedDataHandler(successor))
                           .AddHandler(successor => new FinalizingImportHandler(successor))
                           .AddHandler(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                },
                {
                    Standard.FromShapeFiles,
                        new DataExchangeHandlerBuilder()
                            .AddHandler(successor => new FromShapeFilesModelParsingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelMappingHandler(successor, new LicenseProvider()))
                            .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                            .AddHandler(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                            .AddHandler(successor => new VxModelSetSortOrderHandler(successor))
                            .AddHandler(successor => new ProjectCatalogCreatingHandler(successor))
                            .AddHandler(successor => new VxMediaImportingHandler(successor))
                            .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                            .AddHandler(successor => new FromShapeFilesUpdateManholesInlet(successor))
                            .AddHandler(successor => new UnitMappingHandlerClone(successor))
                            .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                },
                {
                    Standard.GeminiFromShapeFiles,
                    new DataExchangeHandlerBuilder()
                            .AddHandler(successor => new FromShapeFilesModelParsingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelMappingHandler(successor, new LicenseProvider()))
                            .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                            .AddHandler(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                            .AddHandler(successor => new VxModelSetSortOrderHandler(successor))
                            .AddHandler(successor => new ProjectCatalogCreatingHandler(successor))
                            .AddHandler(successor => new VxMediaImportingHandler(successor))
                            .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                            .AddHandler(successor => new FromShapeFilesUpdateManholesInlet(successor))
                            .AddHandler(successor => new UnitMappingHandlerClone(successor))
                            .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                },
                {
                    Standard.DORVOLIO,
                    new DataExchangeHandlerBuilder()
                            .AddHandler(successor => new FromShapeFilesModelParsingHandler(successor))
                            .AddHandler(successor => new UserDatabaseCreatingHandler(successor))
                            .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                            .AddHandler(successor => new DefaultKeyHandler(successor))
                            .AddHandler(successor => new ClearStandardModelHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelMappingHandler(successor, new LicenseProvider()))
                            .AddHandler(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                            .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                            .AddHandler(successor => new UnitMappingHandler(successor))
                            .AddHandler(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                            .AddHandler(successor => new UpdatingVirtualFieldsHandler(successor))
                            .AddHandler(successor => new UpdatingObservationTextHandler(successor))
                            .AddHandler(successor => new UpdatingProfileHandler(successor))
                            .AddHandler(successor => new UpdateUserDistributedDataHandler(successor))
                            .AddHandler(successor => new FinalizingImportHandler(successor))
                            .AddHandler(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                },
                {
                    Standard.HADDMS,
                        new DataExchangeHandlerBuilder()
                            .AddHandler(successor => new HaddmsShapeFilesGisDataValidationHandler(successor))
                            .AddHandler(successor => new HaddmsFromShapeFilesModelParsingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                            .AddHandler(successor => new HaddmsVxModelMappingHandler(successor, new LicenseProvider()))
                            .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                            .AddHandler(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                            .AddHandler(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                            .AddHandler(successor => new VxModelSetSortOrderHandler(successor))
                            .AddHandler(successor => new ProjectCatalogCreatingHandler(successor))
                            .AddHandler(successor => new VxMediaImportingHandler(successor))
                            .AddHandler(successor => new UnitMappingHandlerClone(successor))
                            .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                            .AddHandler(successor => new HaddmsAdditionalModificationHandler(successor))
                            .AddHandler(successor => new HaddmsInspectionDirectionUpdateHandler(successor))
                            .AddHandler(successor => new AutoConnectLaterals(successor))
                            .AddHandler(successor => new HaddmsUpdateAbandonedObservationOrder(successor))
                            .AddHandler(successor => new UserDatabaseCreatingHandler(successor))
                            .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                }
            };

            // Only the requested builder is built. The builders for the other standards are
            // created here and then discarded, but whether their lambdas are ever invoked depends
            // on the builder.
            return standardImportHandlerDictionary[standard].Build();
        }

        /// <summary>
        /// Builds the update chain that applies new source data to an existing project. Only
        /// Gemini2020, FromShapeFiles and HADDMS are present here. Gemini2010, GeminiFromShapeFiles
        /// and DORVOLIO are accepted for import but throw KeyNotFoundException in this method.
        /// </summary>
        public DataExchangeHandler CreateDataExchangeUpdateHandler(string standard, ImportOptions options)
        {
            // The rules for the import table apply here too: list order is step order, every call
            // builds fresh builders and instances, and keys must be unique. The Gemini 2020 update
            // chain skips the defaults-creating step and maps straight after parsing, and it adds
            // BackupExistingDatabaseHandler as its last step. The FromShapeFiles update chain uses
            // UpdateFromShapeFilesVxModelMappingHandler, which, unlike the import mapper, also
            // receives an ImportDatabaseProvider. It also saves through
            // UpdatedVxModelSavingHandler rather than VxModelSavingHandler. The HADDMS update
            // chain matches its import chain except that UpdatingUnitsHandler replaces
            // UnitMappingHandlerClone. A step order changed in one table is not reflected in the
            // other.
            var standardUpdateHandlerDictionary = new Dictionary<string, DataExchangeHandlerBuilder>()
            {

                {
                    Standard.Gemini2020,
                    new DataExchangeHandlerBuilder()
                       .AddHandler(successor => new GeminiModelParsingHandler(successor, new PlainTextFileReader()))
                       .AddHandler(successor => new Gemini2020VxModelMappingHandler(successor))
                       .AddHandler(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                       .AddHandler(successor => new UpdatingVirtualFieldsHandler(successor))
                       .AddHandler(successor => new UpdatingObservationTextHandler(successor))
                       .AddHandler(successor => new UpdateUserDistributedDataHandler(successor))
                       .AddHandler(successor => new FinalizingImportHandler(successor))
                       .AddHandler(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                       .AddHandler(successor => new BackupExistingDatabaseHandler(successor))
                },
                {
                    Standard.FromShapeFiles,
                        new DataExchangeHandlerBuilder()
                        .AddHandler(successor => new FromShapeFilesModelParsingHandler(successor))
                        .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                        .AddHandler(successor => new UpdateFromShapeFilesVxModelMappingHandler(successor, new ImportDatabaseProvider(), new LicenseProvider()))
                        .AddHandler(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                        .AddHandler(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                        .AddHandler(successor => new FromShapeFilesImportImages(successor))
                        .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                        .AddHandler(successor => new UpdatedVxModelSavingHandler(successor, new ImportDatabaseProvider()))
                        .AddHandler(successor => new UpdatingVirtualFieldsHandler(successor))
                        .AddHandler(successor => new UpdatingObservationTextHandler(successor))
                        .AddHandler(successor => new UpdatingProfileHandler(successor))
                        .AddHandler(successor => new UpdateUserDistributedDataHandler(successor))
                },
                {
                    Standard.HADDMS,
                    new DataExchangeHandlerBuilder()
                        .AddHandler(successor => new HaddmsShapeFilesGisDataValidationHandler(successor))
                        .AddHandler(successor => new HaddmsFromShapeFilesModelParsingHandler(successor))
                        .AddHandler(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                        .AddHandler(successor => new HaddmsVxModelMappingHandler(successor, new LicenseProvider()))
                        .AddHandler(successor => new NodeShapeConvertingHandler(successor))
                        .AddHandler(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                        .AddHandler(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                        .AddHandler(successor => new VxModelSetSortOrderHandler(successor))
                        .AddHandler(successor => new ProjectCatalogCreatingHandler(successor))
                        .AddHandler(successor => new VxMediaImportingHandler(successor))
                        .AddHandler(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                        .AddHandler(successor => new UpdatingObservationImportHandler(successor))
                        .AddHandler(successor => new HaddmsAdditionalModificationHandler(successor))
                        .AddHandler(successor => new HaddmsInspectionDirectionUpdateHandler(successor))
                        .AddHandler(successor => new AutoConnectLaterals(successor))
                        .AddHandler(successor => new HaddmsUpdateAbandonedObservationOrder(successor))
                        .AddHandler(successor => new UserDatabaseCreatingHandler(successor))
                        .AddHandler(successor => new MetaDatabaseCreatingHandler(successor))
                }
            };

            // Unlike the import table, this table has no Gemini2010 entry. A caller that offers
            // updates should therefore check the standard first, or expect this lookup to throw.
            return standardUpdateHandlerDictionary[standard].Build();
        }
    }
}
