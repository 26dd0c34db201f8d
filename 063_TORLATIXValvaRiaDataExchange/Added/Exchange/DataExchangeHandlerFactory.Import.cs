using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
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
            switch (standardName.ToUpperInvariant())
            {
                case DataExchangeStandardConsts.COPY_PROJECT_CODE:
                    return new DataExchangeHandlersChain()
                        .Add(successor => new CopyProjectSetUpDatabaseConnectionsHandler(successor))
                        .Add(successor => new CopyProjectCopyDatabaseHandler(successor))
                        .Add(successor => new CopyProjectCatalogCreatingHandler(successor))
                        .Add(successor => new CopyProjectCopyMediaHandler(successor))
                        .Add(successor => new CopyProjectConnectingProjectDatabaseToWcSysHandler(successor))
                        .Build();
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
                case DataExchangeStandardConsts.SUFRIB_STANDARD_CODE: return CreateDataExchangeHandlersChainForSufrib().Build();
                case DataExchangeStandardConsts.WELLATOR_STANDARD_CODE: return CreateWellatorHandlerForImport(DataExchangeFormat.Wellator);
                case DataExchangeStandardConsts.RIBIX_STANDARD_CODE: return CreateDataExchangeHandlersChainForSufX().Build();
                case "LUCITY": return CreateDataExchangeHandlersChainForLucity().Build();
                case "CITYWORKS": return CreateDataExchangeImportHandlersForCityworks().Build();
                case "CARTEGRAPH": return CreateDataExchangeImportHandlersForCartegraph().Build();
                case "TYLER":
                    Options.DataExchangeModel = typeof(TylerStandardModel);
                    Options.DataExchangeTyler = true;
                    return CreateDataExchangeImportHandlersForTyler().Build();
                default: return null;
            }
        }
    }
}
