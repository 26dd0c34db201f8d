/*
 * Builds the PACP standard model for an import by opening the import file through an Access
 * provider and parsing its tables into the model, then stores the model back on the context. The
 * standard is validated first, and files not naming pacp or lacp leave the context unchanged. An
 * existing model is reused, otherwise a new PACPv7 is created. Each collection is replaced by
 * parsed data, and the provider is disposed once parsing ends.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    public class PipelineAssessmentStandardModelCreatingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.v7.Import.PipelineAssessmentStandardModelCreatingHandler";

        public PipelineAssessmentStandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs before the pacp/lacp filter, so the check applies to every file passed to this
            // handler.
            base.EnsureStandardIsValid(context, new string[] { "PACP / LACP / MACP 7.0" });

            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp")) return;

            var config = context.GetConfig<DataExchangeImportConfig>();
            // On a reused model, the assignments below overwrite its collections rather than
            // merging into them.
            var pacpModel = context.GetStandardModel<PACP>() ?? new PACPv7();

            using (var accessProvider = MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection, config.ImportFileName))
            {
                // Parsing starts only after this connection check, whose translated message is
                // keyed by CLASS_NAME.
                Ensure.Required(accessProvider.IsConnectionValid(), Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));

                var p = new StandardModelV7Parser(accessProvider);
                pacpModel.DbVersions = p.HandleDbVersion();
                pacpModel.PacpVersions = p.HandlePacpVersion();

                pacpModel.Inspections = p.HandlePacpInspection();
                pacpModel.Conditions = p.HandleCondition();
                pacpModel.PacpCustomFields = p.HandlePacpCustomField();
                pacpModel.MediaInspections = p.HandleMediaInspections();
                pacpModel.MediaConditions = p.HandleMediaConditions();

                pacpModel.LacpInspections = p.HandleLacpInspection();
                pacpModel.LacpConditions = p.HandleLacpCondition();
                pacpModel.LacpMediaInspections = p.HandleLacpMediaInspections();
                pacpModel.LacpMediaConditions = p.HandleLacpMediaConditions();
                pacpModel.LacpCustomFields = p.HandleLacpCustomField();
            }

            // Stored under the PACP type even when the instance is a new PACPv7.
            context.SetStandardModel<PACP>(pacpModel);
        }
    }
}
