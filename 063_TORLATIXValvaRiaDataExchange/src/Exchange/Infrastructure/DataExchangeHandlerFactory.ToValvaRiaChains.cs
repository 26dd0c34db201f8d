/*
 * Builds the import pipelines that turn Sufrib, Gemini, Gemini 2018, TV31 and TV40 input into a
 * ValvaRia project. Each of the five methods builds a new linked chain of handler objects by
 * nesting constructor calls and returns the outermost one. In each chain, the first constructor
 * argument is the handler nested directly inside it. Every chain starts with a format-specific
 * parsing handler that is given a PlainTextFileReader. Next come
 * VxModelWithDefaultsCreatingHandler and a format-specific model step, then mostly shared steps,
 * ending with CreateProjectVXFileHandler, whose null successor ends the chain. Each chain creates
 * four separate ImportDatabaseProvider instances, and none is shared between handlers or between
 * calls.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.ImportHandlers;


namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
{
    #region Handler Definition

    /// <summary>
    /// Definitions 'How To exchange ... to something'
    /// </summary>
    public DataExchangeHandler FromSufribToValvaRia()
    {
        // Read top to bottom, the nesting gives the chain order from SufribModelParsingHandler
        // down to CreateProjectVXFileHandler. The trailing arguments attach by parenthesis count.
        // After CreateProjectVXFileHandler's own provider, the first run of five closes ends the
        // five innermost handlers, so the next ImportDatabaseProvider goes to
        // VxModelSavingHandler. The next five closes hand the following provider to
        // UpdatingUnitsHandler, and the five after that hand one to
        // VxModelWithDefaultsCreatingHandler. The PlainTextFileReader goes to the parsing handler.
        DataExchangeHandler handlerChain =

            //   Setting handler/s (If something comes up before result)
            //
                 new SufribModelParsingHandler(

            //   Setting handler/s
            //
                     new VxModelWithDefaultsCreatingHandler(

            //   Setting handler/s
            //
                     new SufribVxModelCreatingHandler(

            //   Setting handler/s
            //
                     new VxModelSetSortOrderHandler(

            //   Setting handler/s
            //
                     new ProjectCatalogCreatingHandler(

            //   Setting handler/s
            //
                     new VxMediaImportingHandler(

            //   Setting handler/s
            //
                     new UpdatingObservationImportHandler(

            //   Setting handler/s
            //
                     new UpdatingUnitsHandler(

            //   Setting handler/s
            //
                     new UserDatabaseCreatingHandler(

                     new MetaDatabaseCreatingHandler(

                     new DefaultKeyHandler(

                     new ImportConnectorNodeMissingCoordHandler(

            //   Setting handler/s ...
            //
                     new NodeShapeConvertingHandler(

            //   Setting handler/s ...
            //
                     new VxModelSavingHandler(

            //   Setting handler/s ...
            //
                     new UpdatingVirtualFieldsHandler(

            //   Setting handler/s ...
            //
                     new UpdatingProfileHandler(

            //   Setting handler/s ...
            //
                     new UpdateUserDistributedDataHandler(

            //   Setting handler/s ...
            //
                     new FinalizingImportHandler(

            //   Setting handler/s ...
            //
                     new CreateProjectVXFileHandler(

                     null, new ImportDatabaseProvider()

                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         , new PlainTextFileReader())
        ;

        // Each call returns a newly built chain, so no handler or provider instance is shared with
        // chains returned by earlier calls.
        return handlerChain;
    }

    /// <summary>
    /// In the Gemini chain, GeminiModelParsingHandler and GeminiVxModelMappingHandler are the
    /// format-specific steps. GeminiCopyMediaFilesHandler sits between
    /// ProjectCatalogCreatingHandler and VxMediaImportingHandler, which gives twenty handlers
    /// instead of nineteen.
    /// </summary>
    public DataExchangeHandler FromGeminiToValvaRia()
    {
        // Because of the extra GeminiCopyMediaFilesHandler, the third run of closing parentheses
        // has six closes rather than five. They end UpdatingObservationImportHandler back through
        // GeminiVxModelMappingHandler, so the following ImportDatabaseProvider still lands on
        // VxModelWithDefaultsCreatingHandler. Adding or removing a handler within a run means
        // changing that run's count; otherwise the providers and the reader shift onto different
        // constructors.
        DataExchangeHandler handlerChain =

            new GeminiModelParsingHandler(

                     new VxModelWithDefaultsCreatingHandler(

                     new GeminiVxModelMappingHandler(

                     new VxModelSetSortOrderHandler(

                     new ProjectCatalogCreatingHandler(

                     new GeminiCopyMediaFilesHandler(

                     new VxMediaImportingHandler(

                     new UpdatingObservationImportHandler(

                     new UpdatingUnitsHandler(

                     new UserDatabaseCreatingHandler(

                     new MetaDatabaseCreatingHandler(

                     new DefaultKeyHandler(

                     new ImportConnectorNodeMissingCoordHandler(

                     new NodeShapeConvertingHandler(

                     new VxModelSavingHandler(

                     new UpdatingVirtualFieldsHandler(

                     new UpdatingProfileHandler(

                     new UpdateUserDistributedDataHandler(

                     new FinalizingImportHandler(

                     new CreateProjectVXFileHandler(

                     null, new ImportDatabaseProvider()

                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         ))))))
                         , new ImportDatabaseProvider())
                         , new PlainTextFileReader())
        ;

        // The returned object is the GeminiModelParsingHandler at the head of the chain.
        return handlerChain;
    }

    /// <summary>
    /// Identical in order to FromGeminiToValvaRia except for the mapping step, which uses
    /// Gemini2018VxModelMappingHandler. Parsing still goes through GeminiModelParsingHandler.
    /// </summary>
    public DataExchangeHandler FromGemini2018ToValvaRia()
    {
        // The parenthesis groups match FromGeminiToValvaRia exactly: five, then five, then six
        // closes. So the providers go to VxModelSavingHandler, UpdatingUnitsHandler and
        // VxModelWithDefaultsCreatingHandler, and the reader goes to GeminiModelParsingHandler.
        DataExchangeHandler handlerChain =

   //   Setting handler/s (If something comes up before result)
   //
            new GeminiModelParsingHandler(

   //   Setting handler/s
   //
                     new VxModelWithDefaultsCreatingHandler(

   //   Setting handler/s
   //
                     new Gemini2018VxModelMappingHandler(

   //   Setting handler/s
   //
                     new VxModelSetSortOrderHandler(

   //   Setting handler/s
   //
                     new ProjectCatalogCreatingHandler(

   //   Setting handler/s
   //
                     new GeminiCopyMediaFilesHandler(

   //   Setting handler/s
   //
                     new VxMediaImportingHandler(

   //   Setting handler/s
   //
                     new UpdatingObservationImportHandler(

   //   Setting handler/s
   //
                     new UpdatingUnitsHandler(

   //   Setting handler/s
   //
                     new UserDatabaseCreatingHandler(

                     new MetaDatabaseCreatingHandler(

                     new DefaultKeyHandler(

                     new ImportConnectorNodeMissingCoordHandler(

   //   Setting handler/s ...
   //
                     new NodeShapeConvertingHandler(

   //   Setting handler/s ...
   //
                     new VxModelSavingHandler(

   //   Setting handler/s ...
   //
                     new UpdatingVirtualFieldsHandler(

                     new UpdatingProfileHandler(

   //   Setting handler/s ...
   //
                     new UpdateUserDistributedDataHandler(

   //   Setting handler/s ...
   //
                     new FinalizingImportHandler(

   //   Setting handler/s ...
   //
                     new CreateProjectVXFileHandler(

                     null, new ImportDatabaseProvider()

                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         ))))))
                         , new ImportDatabaseProvider())
                         , new PlainTextFileReader())

            ;
        // Returns the head of a new twenty-handler chain.
        return handlerChain;
    }

    /// <summary>
    /// The TV31 chain has the same nineteen-handler shape as FromSufribToValvaRia, with
    /// TV31ImportParsingHandler and TV31ImportVxModelMappingHandler as the format-specific parsing
    /// and mapping steps.
    /// </summary>
    public DataExchangeHandler FromTV31ToValvaRia()
    {
        // The closing groups are five, five and five, as in the Sufrib chain. One
        // ImportDatabaseProvider sits next to the null successor of CreateProjectVXFileHandler.
        // The other three attach to VxModelSavingHandler, UpdatingUnitsHandler and
        // VxModelWithDefaultsCreatingHandler, in that order as the nesting unwinds.
        DataExchangeHandler handlerChain =

            //   Setting handler/s (If something comes up before result)
            //
                 new TV31ImportParsingHandler(

                     new VxModelWithDefaultsCreatingHandler(

            //   Setting handler/s
            //
                     new TV31ImportVxModelMappingHandler(

            //   Setting handler/s
            //
                     new VxModelSetSortOrderHandler(

            //   Setting handler/s
            //
                     new ProjectCatalogCreatingHandler(

            //   Setting handler/s
            //
                     new VxMediaImportingHandler(

            //   Setting handler/s
            //
                     new UpdatingObservationImportHandler(

            //   Setting handler/s
            //
                     new UpdatingUnitsHandler(

            //   Setting handler/s
            //
                     new UserDatabaseCreatingHandler(

                     new MetaDatabaseCreatingHandler(

                     new DefaultKeyHandler(

                     new ImportConnectorNodeMissingCoordHandler(

            //   Setting handler/s ...
            //
                     new NodeShapeConvertingHandler(

            //   Setting handler/s ...
            //
                     new VxModelSavingHandler(

            //   Setting handler/s ...
            //
                     new UpdatingVirtualFieldsHandler(

            //   Setting handler/s ...
            //
                     new UpdatingProfileHandler(

            //   Setting handler/s ...
            //
                     new UpdateUserDistributedDataHandler(

            //   Setting handler/s ...
            //
                     new FinalizingImportHandler(

            //   Setting handler/s ...
            //
                     new CreateProjectVXFileHandler(

                     null, new ImportDatabaseProvider()

                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         , new PlainTextFileReader())
        ;

        // The caller receives TV31ImportParsingHandler as the chain's entry object.
        return handlerChain;
    }

    /// <summary>
    /// The TV40 chain has seventeen handlers, with TV40ImportParsingHandler and
    /// TV40ImportVxModelMappingHandler as the format-specific steps. It contains neither
    /// ImportConnectorNodeMissingCoordHandler nor NodeShapeConvertingHandler, so
    /// DefaultKeyHandler's successor is VxModelSavingHandler.
    /// </summary>
    public DataExchangeHandler FromTV40ToValvaRia()
    {
        // Because VxModelSavingHandler follows DefaultKeyHandler directly here, the middle run of
        // closing parentheses has only three closes. They end DefaultKeyHandler,
        // MetaDatabaseCreatingHandler and UserDatabaseCreatingHandler, so the next
        // ImportDatabaseProvider still reaches UpdatingUnitsHandler. Placing a handler between
        // DefaultKeyHandler and VxModelSavingHandler would need one more close in that run for
        // each handler added.
        DataExchangeHandler handlerChain =

            //   Setting handler/s (If something comes up before result)
            //
                 new TV40ImportParsingHandler(

                     new VxModelWithDefaultsCreatingHandler(

            //   Setting handler/s
            //
                     new TV40ImportVxModelMappingHandler(

            //   Setting handler/s
            //
                     new VxModelSetSortOrderHandler(

            //   Setting handler/s
            //
                     new ProjectCatalogCreatingHandler(

            //   Setting handler/s
            //
                     new VxMediaImportingHandler(

            //   Setting handler/s
            //
                     new UpdatingObservationImportHandler(

            //   Setting handler/s
            //
                     new UpdatingUnitsHandler(

            //   Setting handler/s
            //
                     new UserDatabaseCreatingHandler(

                     new MetaDatabaseCreatingHandler(

                     new DefaultKeyHandler(

            //   Setting handler/s ...
            //
                     new VxModelSavingHandler(

            //   Setting handler/s ...
            //
                     new UpdatingVirtualFieldsHandler(

            //   Setting handler/s ...
            //
                     new UpdatingProfileHandler(

            //   Setting handler/s ...
            //
                     new UpdateUserDistributedDataHandler(

            //   Setting handler/s ...
            //
                     new FinalizingImportHandler(

            //   Setting handler/s ...
            //
                     new CreateProjectVXFileHandler(

                     null, new ImportDatabaseProvider()

                         )))))
                         , new ImportDatabaseProvider())
                         )))
                         , new ImportDatabaseProvider())
                         )))))
                         , new ImportDatabaseProvider())
                         , new PlainTextFileReader())
        ;

        // Returns the TV40ImportParsingHandler at the head of the new chain.
        return handlerChain;
    }

    #endregion
}
