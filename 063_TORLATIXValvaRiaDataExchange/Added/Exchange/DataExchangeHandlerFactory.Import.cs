/*
 * Maps an import standard's code to the chain of handlers that carries out its import.
 * GetImportHandler upper-cases the code and picks one case. The copy-project and Excel chains are
 * listed step by step here, the two IsyBau versions are assembled by Chain from HandlerCreators'
 * step factories, and the other standards come from chain builders elsewhere in the factory. Each
 * step is a lambda that receives its successor and wraps it, and every chain except Wellator's is
 * finished with Build before it is returned. The TYLER case also writes the factory's Options
 * first, so they are in place when its chain is built.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// The import chain of a standard (IDataExchangeHandlerFactory; VX's copy project and the
        /// import wizard ask for it by the standard's code): the copy of a project, or the import
        /// chains this factory builds for the file standards and the work-order systems. Null for a standard without one.
        /// </summary>
        public IDataExchangeHandler GetImportHandler(string standardName)
        {
            // Created on every call, although only the two IsyBau cases read its step factories.
            var c = new HandlerCreators();
            // Matching is case-insensitive because the name is upper-cased first, so any case
            // label containing a lower-case letter could never match. A null standardName throws
            // here before any case is tried.
            switch (standardName.ToUpperInvariant())
            {
                case DataExchangeStandardConsts.COPY_PROJECT_CODE:
                    // Project copying sets up the connections and creates the user and meta
                    // databases before it copies data into them. Media and the connection to the
                    // system database follow, and the project file is written last.
                    return new DataExchangeHandlersChain()
                        .Add(successor => new CopyProjectSetUpDatabaseConnectionsHandler(successor))
                        .Add(successor => new UserDatabaseCreatingHandler(successor))
                        .Add(successor => new MetaDatabaseCreatingHandler(successor))
                        .Add(successor => new CopyProjectCopyDatabaseHandler(successor))
                        .Add(successor => new CopyProjectCatalogCreatingHandler(successor))
                        .Add(successor => new CopyProjectCopyMediaHandler(successor))
                        .Add(successor => new CopyProjectConnectingProjectDatabaseToWcSysHandler(successor))
                        .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                        .Build();
                // This case and those below return an already built chain. Their builders return
                // an unbuilt DataExchangeHandlersChain, so Build is called here.
                case DataExchangeStandardConsts.SHAPE_FILE_CODE: return CreateDataExchangeHandlersForShapeFilesImport().Build();
                case "GDMS FILES": return CreateDataExchangeHandlersForGdmsFilesImport().Build();
                case DataExchangeStandardConsts.HADDAMS_FILE_CODE: return CreateDataExchangeHandlersForHaddamsFilesImport().Build();
                case DataExchangeStandardConsts.DANDAS_246: return CreateDataExchangeHandlersChainForDanDas246().Build();
                case DataExchangeStandardConsts.DANDAS_252: return CreateDataExchangeHandlersChainForDanDas252().Build();
                case DataExchangeStandardConsts.DANDAS_260: return CreateDataExchangeHandlersChainForDanDas260().Build();
                case DataExchangeStandardConsts.GEMINI: return CreateDataExchangeHandlersChainForGemini().Build();
                case DataExchangeStandardConsts.GEMINI_235_2018: return CreateDataExchangeHandlersChainForGemini2018().Build();
                case "GEMINI 252/2020": return CreateDataExchangeHandlersChainForGemini2020().Build();
                case DataExchangeStandardConsts.TV_31: return CreateDataExchangeHandlersChainForTV31().Build();
                case DataExchangeStandardConsts.TV_40: return CreateDataExchangeHandlersChainForTV40().Build();
                case "EXCEL": return CreateDataExchangeHandlersChainForExcel().Build();
                case DataExchangeStandardConsts.SUFRIB_STANDARD_CODE: return CreateDataExchangeHandlersChainForSufrib().Build();
                // The Wellator builder takes the format and returns a finished handler itself, so
                // no Build call follows.
                case DataExchangeStandardConsts.WELLATOR_STANDARD_CODE: return CreateWellatorHandlerForImport(DataExchangeFormat.Wellator);
                case DataExchangeStandardConsts.RIBIX_STANDARD_CODE: return CreateDataExchangeHandlersChainForSufX().Build();
                case "LUCITY": return CreateDataExchangeHandlersChainForLucity().Build();
                case "CITYWORKS": return CreateDataExchangeImportHandlersForCityworks().Build();
                case "CARTEGRAPH": return CreateDataExchangeImportHandlersForCartegraph().Build();
                case "ISYBAU 2017":
                    // Twenty-three steps. Parsing and mapping come before the databases are
                    // created, and the model is saved only after node shapes and section depths
                    // are set.
                    return Chain(
                        c.IsyBau2017CreateBackup, c.IsyBau2017ParseModel, c.IsyBau2017CreateVxModelWithDefaults,
                        c.IsyBau2017MapVxModel, c.IsyBau2017SetSortOrder, c.IsyBau2017CreateProjectCatalog,
                        c.IsyBau2017ImportMedia, c.IsyBau2017UpdateObservations, c.IsyBau2017SetObservationSatelliteFlag,
                        c.IsyBau2017SetMissingValues, c.IsyBau2017UpdateUnits, c.IsyBau2017CreateUserDatabase,
                        c.IsyBau2017CreateMetaDatabase, c.IsyBau2017SetDefaultKeys, c.IsyBau2017FixMissingConnectorNodeCoords,
                        c.IsyBau2017ConvertNodeShapes, c.IsyBau2017SetSectionDepth, c.IsyBau2017SaveVxModel,
                        c.IsyBau2017UpdateVirtualFields, c.IsyBau2017UpdateProfiles, c.IsyBau2017UpdateUserDistributedData,
                        c.IsyBau2017FinalizeImport, c.IsyBau2017CreateProjectVxFile);
                // Shares the trailing steps of the 2017 case but has 28 of them. Parsing is
                // followed by a validity check, and mapping is split into five per-type steps (K,
                // LK, H, LH, S) instead of one mapping step.
                case "ISYBAU 0196":
                    return Chain(
                        c.IsyBau0196CreateBackup, c.IsyBau0196ParseModel, c.IsyBau0196EnsureDataAreValid,
                        c.IsyBau0196CreateVxModelWithDefaults, c.IsyBau0196MapTypeK, c.IsyBau0196MapTypeLk, c.IsyBau0196MapTypeH,
                        c.IsyBau0196MapTypeLh, c.IsyBau0196MapTypeS, c.IsyBau0196SetSortOrder, c.IsyBau0196CreateProjectCatalog,
                        c.IsyBau0196ImportMedia, c.IsyBau0196UpdateObservations, c.IsyBau0196SetObservationSatelliteFlag,
                        c.IsyBau0196SetMissingValues, c.IsyBau0196UpdateUnits, c.IsyBau0196CreateUserDatabase,
                        c.IsyBau0196CreateMetaDatabase, c.IsyBau0196SetDefaultKeys, c.IsyBau0196FixMissingConnectorNodeCoords,
                        c.IsyBau0196ConvertNodeShapes, c.IsyBau0196SetSectionDepth, c.IsyBau0196SaveVxModel,
                        c.IsyBau0196UpdateVirtualFields, c.IsyBau0196UpdateProfiles, c.IsyBau0196UpdateUserDistributedData,
                        c.IsyBau0196FinalizeImport, c.IsyBau0196CreateProjectVxFile);
                // Options lives on the factory, so these values remain set after this call, and no
                // other case changes them.
                case "TYLER":
                    // Both assignments must come before the chain is created, because the Tyler
                    // builder is built with these options.
                    Options.DataExchangeModel = typeof(TylerStandardModel);
                    Options.DataExchangeTyler = true;
                    return CreateDataExchangeImportHandlersForTyler().Build();
                // Unknown codes give null rather than an exception, so callers must check the
                // result.
                default: return null;
            }
        }

        /// <summary>
        /// The Excel import: the workbook's sheets parsed, the model started with the configured defaults, mapped, its media
        /// copied and its missing fields filled (the Excel steps), then stored as the TV 3.1 chain stores its model.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForExcel()
        {
            // Mirrors the IsyBau order from catalog creation onward, but it has no backup,
            // sort-order or section-depth step. Each database-using step receives its own new
            // ImportDatabaseProvider instance. The chain is returned unbuilt for the EXCEL case to
            // call Build.
            return new DataExchangeHandlersChain()
                .Add(successor => new ExcelModelParsingHandler(successor))
                .Add(successor => new ExcelVxModelWithDefaultsCreatingHandler(successor))
                .Add(successor => new ExcelVxModelMappingHandler(successor))
                .Add(successor => new ExcelVxModelCopyMediaFiles(successor))
                .Add(successor => new ExcelVxModelFillMissingFieldsHandler(successor))
                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                .Add(successor => new UpdatingObservationImportHandler(successor))
                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UserDatabaseCreatingHandler(successor))
                .Add(successor => new MetaDatabaseCreatingHandler(successor))
                .Add(successor => new DefaultKeyHandler(successor))
                .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                .Add(successor => new NodeShapeConvertingHandler(successor))
                .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                .Add(successor => new UpdatingProfileHandler(successor))
                .Add(successor => new UpdateUserDistributedDataHandler(successor))
                .Add(successor => new FinalizingImportHandler(successor))
                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
        }

        /// <summary>The chain of the IsyBau XML 2017 or 0196 import: HandlerCreators' steps in their order.</summary>
        private static IDataExchangeHandler Chain(params Func<DataExchangeHandler, DataExchangeHandler>[] steps)
        {
            // Accepts the step factories as a params array, so each IsyBau case can list its steps
            // inline.
            var chain = new DataExchangeHandlersChain();
            foreach (var step in steps)
            {
                // Steps are added in argument order. For example, IsyBau 2017 passes CreateBackup
                // first and CreateProjectVxFile as its twenty-third and last step.
                chain.Add(step);
            }
            // Building is done here, which is why the IsyBau cases, unlike the other cases, return
            // Chain's result without calling Build themselves.
            return chain.Build();
        }
    }
}
