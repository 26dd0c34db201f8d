/*
 * Builds three import pipelines for one partial of the handler factory, two for Gemini data (2018
 * and 2020) and one for shape files, each as a DataExchangeHandlersChain. Every handler is created
 * through a lambda that receives its successor, so the order of the Add calls decides how the
 * handlers are linked. Each call to these methods builds a new chain with new handler instances,
 * and no state is shared between chains. Handlers that need database access each get their own
 * ImportDatabaseProvider rather than sharing one. All three chains end with the same six handlers,
 * from VxModelSavingHandler through CreateProjectVXFileHandler.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
   public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
   {
      /// <summary>
      /// Returns a new chain of twenty-one handlers for Gemini 2018 input. It differs from the 2020
      /// chain only in the mapping step, so a change to any other step usually has to be made in
      /// both methods.
      /// </summary>
      private DataExchangeHandlersChain CreateDataExchangeHandlersChainForGemini2018()
      {
         // Add takes a factory of the form successor => handler rather than a built handler, so
         // each handler is constructed already bound to the one it passes on to. Four handlers
         // each get a separate new ImportDatabaseProvider: the defaults-creating, units, saving
         // and project-file handlers. Moving NodeShapeConvertingHandler or VxModelSavingHandler to
         // another position changes which steps run on the model before it is saved.
         return new DataExchangeHandlersChain()
            .Add(successor => new GeminiModelParsingHandler(successor, new PlainTextFileReader()))
            .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new Gemini2018VxModelMappingHandler(successor))
            .Add(successor => new VxModelSetSortOrderHandler(successor))
            .Add(successor => new ProjectCatalogCreatingHandler(successor))
            .Add(successor => new GeminiCopyMediaFilesHandler(successor))
            .Add(successor => new VxMediaImportingHandler(successor))
            .Add(successor => new UpdatingObservationImportHandler(successor))
            .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UserDatabaseCreatingHandler(successor))
            .Add(successor => new MetaDatabaseCreatingHandler(successor))
            .Add(successor => new DefaultKeyHandler(successor))
            .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
            .Add(successor => new NodeShapeConvertingHandler(successor))
            .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UpdatingVirtualFieldsHandler(successor))
            .Add(successor => new UpdatingObservationTextHandler(successor))
            .Add(successor => new UpdatingProfileHandler(successor))
            .Add(successor => new UpdateUserDistributedDataHandler(successor))
            .Add(successor => new FinalizingImportHandler(successor))
            .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
      }

      /// <summary>
      /// Returns a new chain for Gemini 2020 input. It has the same twenty-one steps in the same
      /// order as the 2018 chain, except for its mapping handler.
      /// </summary>
      private DataExchangeHandlersChain CreateDataExchangeHandlersChainForGemini2020()
      {
         // The only change from the 2018 sequence is Gemini2020VxModelMappingHandler in third
         // position.
         return new DataExchangeHandlersChain()
            .Add(successor => new GeminiModelParsingHandler(successor, new PlainTextFileReader()))
            .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new Gemini2020VxModelMappingHandler(successor))
            .Add(successor => new VxModelSetSortOrderHandler(successor))
            .Add(successor => new ProjectCatalogCreatingHandler(successor))
            .Add(successor => new GeminiCopyMediaFilesHandler(successor))
            .Add(successor => new VxMediaImportingHandler(successor))
            .Add(successor => new UpdatingObservationImportHandler(successor))
            .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UserDatabaseCreatingHandler(successor))
            .Add(successor => new MetaDatabaseCreatingHandler(successor))
            .Add(successor => new DefaultKeyHandler(successor))
            .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
            .Add(successor => new NodeShapeConvertingHandler(successor))
            .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UpdatingVirtualFieldsHandler(successor))
            .Add(successor => new UpdatingObservationTextHandler(successor))
            .Add(successor => new UpdatingProfileHandler(successor))
            .Add(successor => new UpdateUserDistributedDataHandler(successor))
            .Add(successor => new FinalizingImportHandler(successor))
            .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
      }

      /// <summary>
      /// Returns a new chain for shape-file input. It uses its own parsing, defaults-creating and
      /// mapping handlers. It has no Gemini media-copy, default-key or missing-coordinate steps and
      /// instead adds fill-missing-fields, continuous-defect-code and clear-model steps.
      /// </summary>
      private DataExchangeHandlersChain CreateDataExchangeHandlersForShapeFilesImport()
      {
         // NodeShapeConvertingHandler comes right after mapping here, but much later in the Gemini
         // chains. Only the shape-file mapping handler takes a LicenseProvider, and
         // ClearStandardModelHandler sits just before saving. Three ImportDatabaseProvider
         // instances are created: for the units, saving and project-file handlers.
         return new DataExchangeHandlersChain()
            .Add(successor => new FromShapeFilesModelParsingHandler(successor))
            .Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
            .Add(successor => new FromShapeFilesVxModelMappingHandler(successor, new LicenseProvider()))
            .Add(successor => new NodeShapeConvertingHandler(successor))
            .Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
            .Add(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
            .Add(successor => new VxModelSetSortOrderHandler(successor))
            .Add(successor => new ProjectCatalogCreatingHandler(successor))
            .Add(successor => new VxMediaImportingHandler(successor))
            .Add(successor => new UpdatingObservationImportHandler(successor))
            .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UserDatabaseCreatingHandler(successor))
            .Add(successor => new MetaDatabaseCreatingHandler(successor))
            .Add(successor => new ClearStandardModelHandler(successor))
            .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
            .Add(successor => new UpdatingVirtualFieldsHandler(successor))
            .Add(successor => new UpdatingObservationTextHandler(successor))
            .Add(successor => new UpdatingProfileHandler(successor))
            .Add(successor => new UpdateUserDistributedDataHandler(successor))
            .Add(successor => new FinalizingImportHandler(successor))
            .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
      }
   }
}
