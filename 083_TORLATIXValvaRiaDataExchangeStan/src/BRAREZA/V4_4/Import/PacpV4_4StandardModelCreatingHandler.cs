/*
 * Builds a PACP 4.4 standard model from an import database as one step in a data exchange handler
 * chain. The handler checks the file standard and returns early for files that are not PACP or
 * LACP. Otherwise it reuses a model already on the context or starts a new one. It then opens a
 * provider on the configured import file, fills each section through one parser, and puts the
 * model back on the context for later handlers.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import
{
    /// <summary>
    /// Chain of responsibility handler to create pacp model.
    /// </summary>
    public class PacpV4_4StandardModelCreatingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import.PacpV4_4StandardModelCreatingHandler";

        /// <summary>
        /// Initializes a new instance of the <see cref="PacpV4_4StandardModelCreatingHandler"/> class.
        /// </summary>
        /// <param name="successor">The succeeding handler in the chain.</param>
        public PacpV4_4StandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Handles the request and creates a PACP 4.4 model.
        /// </summary>
        /// <param name="context">The context of the data exchange operation.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 4.4");
            // A MACP 4.4 file passes the check above but contains neither name, so it returns here
            // and no model is stored.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
            {
                return;
            }

            var config = context.GetConfig<DataExchangeImportConfig>();
            // Sections assigned below replace any that an earlier handler set on a reused model.
            var pacpModel = context.GetStandardModel<PacpV4_4>() ?? new PacpV4_4();

            // The using block disposes the provider afterwards, so every parse call must stay
            // inside it.
            using (var provider = MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection, config.ImportFileName))
            {
                // An invalid connection stops the handler before any parsing, and the context
                // keeps its previous model.
                Ensure.Required(provider.IsConnectionValid(),
                    Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                var parser = new StandardModelParserV4_4(provider);

                pacpModel.PacpVersions = parser.HandlePacpVersion();
                pacpModel.Inspections = parser.HandlePacpInspection();
                pacpModel.Conditions = parser.HandleCondition();
                pacpModel.PacpCustomFields = parser.HandlePacpCustomField();
                pacpModel.MediaInspections = parser.HandleMediaInspections();
                pacpModel.MediaConditions = parser.HandleMediaConditions();

                // The LACP sections are parsed whichever name matched.
                pacpModel.LacpInspections = parser.HandleLacpInspection();
                pacpModel.LacpConditions = parser.HandleLacpCondition();
                pacpModel.LacpCustomFields = parser.HandleLacpCustomField();
                pacpModel.LacpMediaInspections = parser.HandleLacpMediaInspections();
                pacpModel.LacpMediaConditions = parser.HandleLacpMediaConditions();
            }

            // The model is stored only after all sections are filled and the provider is released.
            context.SetStandardModel(pacpModel);
        }
    }
}
