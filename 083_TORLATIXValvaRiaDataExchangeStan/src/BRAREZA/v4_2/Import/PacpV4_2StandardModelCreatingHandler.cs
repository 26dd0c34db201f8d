/*
 * Reads a PACP 4.2 import file through an Access database provider and fills a PacpV4_2 standard
 * model with versions, inspections, conditions, custom fields and media records, then stores that
 * model on the exchange context. It is one step in a chain of handlers and does its work only when
 * the file standard contains "pacp"; otherwise it returns and leaves the context as it was. A
 * standard model already on the context is reused, and its collections are replaced by the parsed
 * ones.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import
{
    public class PacpV4_2StandardModelCreatingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import.PacpV4_2StandardModelCreatingHandler";

        public PacpV4_2StandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / MACP 4.2");

            if (!context.FileStandard.ContainsCaseLess("pacp"))
            {
                return;
            }

            var importConfig = context.GetConfig<DataExchangeImportConfig>();
            // Reusing a model already on the context keeps anything other than the six collections
            // assigned below.
            var standardModel = context.GetStandardModel<PacpV4_2>() ?? new PacpV4_2();

            //  Access database + import stanard model
            using (var mdbAccess = MdbAccessProviderFactory.GetProvider(importConfig.DefaultAccessConnection, importConfig.ImportFileName))
            {
                // The connection is checked before any parsing, so no parser call runs against a
                // provider that could not connect.
                Ensure.Required(
                    condition: mdbAccess.IsConnectionValid(),
                    message: Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                // The parser reads through the open provider, so every Handle call has to stay
                // inside the using block, before the provider is disposed.
                var pacpParser = new StandardModelParserV4_2(mdbAccess);
                standardModel.PacpVersions = pacpParser.HandlePacpVersion();
                standardModel.Inspections = pacpParser.HandlePacpInspection();
                standardModel.Conditions = pacpParser.HandleCondition();
                standardModel.PacpCustomFields = pacpParser.HandlePacpCustomField();
                standardModel.MediaInspections = pacpParser.HandleMediaInspections();
                standardModel.MediaConditions = pacpParser.HandleMediaConditions();
            }

            //  results
            context.SetStandardModel(standardModel);
        }
    }
}
