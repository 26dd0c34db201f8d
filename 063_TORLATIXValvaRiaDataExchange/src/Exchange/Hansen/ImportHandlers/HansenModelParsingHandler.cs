/*
 * Reads the configured import file through the database reader service and stores the resulting
 * Hansen standard model on the context for the handlers that follow in the chain.
 * HandleRequestInternal checks the context's standard against "HANSEN" and reads the import
 * config, then ParseInputIntoStandardModel splits the file path into a FileGDB connection. The
 * service call is asynchronous but is waited on synchronously, so the handler blocks until the
 * reader answers.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.IO;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using TORLATIX.ValvaRia.Database.RpcImplementation;

using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers
{
    internal class HansenModelParsingHandler : DataExchangeHandler
    {
        public HansenModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard check runs before the config is read and before any service call, so
            // the reader is only contacted after this check returns.
            this.EnsureStandardIsValid(context, new[] { "HANSEN" });
            var config = context.GetConfig<DataExchangeImportConfig>();

            HansenStandardModel standardModel = ParseInputIntoStandardModel(config);
            context.SetStandardModel(standardModel);
        }

        private HansenStandardModel ParseInputIntoStandardModel(DataExchangeImportConfig config)
        {
            var rpcFeatures = new RpcFeatures();
            // When the service client cannot be obtained, the error is raised as an exception
            // instead of passing a null standard model to later handlers.
            if (rpcFeatures.TryGetServiceClient<IApiDatabaseReaderService>(out var apiDatabaseReaderService, out var error))
            {
                // The file path is split in two; for example, an ImportFileName of
                // C:\data\survey.gdb gives Datasource C:\data and DatabaseName survey.gdb.
                var response = apiDatabaseReaderService.ReadHansenAsync(new DatabaseHansenReadRequest()
                {
                    Connection = new DataConnectionInfo()
                    {
                        DatabaseType = DatabaseType.FileGDB,
                        Datasource = Path.GetDirectoryName(config.ImportFileName),
                        DatabaseName = Path.GetFileName(config.ImportFileName),
                    }
                }).GetAwaiter().GetResult();
                // When the response itself is null, a null model is returned rather than an
                // exception.
                return response?.Model;
            }

            throw new InvalidOperationException($"The database reader service client could not be obtained: {error}");
        }
    }
}
