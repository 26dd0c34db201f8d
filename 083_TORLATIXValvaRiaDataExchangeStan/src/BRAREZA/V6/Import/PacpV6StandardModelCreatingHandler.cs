/*
 * Fills a version 6 BRAREZA standard model from the Access database file named in the import
 * config, as one handler in a chain. After the standard checks, it reuses any model already on the
 * context, fills its PACP and LACP collections through a parser bound to one open provider, and
 * stores the model back on the context.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import
{
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Creators;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

    /// <summary>
    /// Chain-of-responsibility step that fills the BRAREZA version 6 standard model from an Access
    /// database and stores it back on the context for later handlers.
    /// </summary>
    public  class PacpV6StandardModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Keys the translation lookup for the connection error text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import.PacpV6StandardModelCreatingHandler";

        public PacpV6StandardModelCreatingHandler(DataExchangeHandler successor)
            :base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 6.0" });
            // The accepted list also names MACP, but only standards containing "pacp" or "lacp",
            // ignoring case, continue; anything else returns without changing the context.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
                return;

            var config = context.GetConfig<DataExchangeImportConfig>();
            // A model left by an earlier handler is reused, though every collection assigned below
            // is replaced.
            var standardModel = context.GetStandardModel<PacpV6>() ?? new PacpV6();
            // The provider is disposed when this block ends, so all parsing has to happen inside
            // it.
            using (var _mdbAccessProvider = MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection, config.ImportFileName))
            {
                // A connection that fails the validity check is rejected before any parsing
                // starts.
                Ensure.Required(_mdbAccessProvider.IsConnectionValid(), Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                var standardModelParser = new StandardModelParserV6(_mdbAccessProvider);

                standardModel.PacpVersions = standardModelParser.HandlePacpVersion();
                standardModel.Inspections = standardModelParser.HandlePacpInspection();
                standardModel.Conditions = standardModelParser.HandleCondition();
                standardModel.PacpCustomFields = standardModelParser.HandlePacpCustomField();
                standardModel.MediaInspections = standardModelParser.HandleMediaInspections();
                standardModel.MediaConditions = standardModelParser.HandleMediaConditions();

                // LACP collections are parsed even when the standard matched only "pacp", and the
                // PACP ones even when it matched only "lacp".
                standardModel.LacpInspections = standardModelParser.HandleLacpInspection();
                standardModel.LacpConditions = standardModelParser.HandleLacpCondition();
                standardModel.LacpCustomFields = standardModelParser.HandleLacpCustomField();
                standardModel.LacpMediaInspections = standardModelParser.HandleLacpMediaInspections();
                standardModel.LacpMediaConditions = standardModelParser.HandleLacpMediaConditions();
            }

            // Needed for a newly created model, which is not on the context until this call.
            context.SetStandardModel(standardModel);
        }
    }
}
