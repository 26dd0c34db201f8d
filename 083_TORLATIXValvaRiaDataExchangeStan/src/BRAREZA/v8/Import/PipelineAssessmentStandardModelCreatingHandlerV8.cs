/*
 * Reads a BRAREZA v8 SQLite import file into a PACPv8 standard model. After the standard check, it
 * goes on only when the file standard mentions pacp or lacp. It then opens a SQLite provider on
 * the import file, requires a working connection and fills the model's collections from a
 * StandardModelV8Parser. Finally it puts the model back into the context for later handlers.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Import
{
    using Base;
    using Base.Common;
    using TORLATIX.Core;
    using Entities;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite;

    /// <summary>
    /// The pipeline assessment standard model creating handler.
    /// </summary>
    public class PipelineAssessmentStandardModelCreatingHandlerV8 :
        Base.Infrastructure.DataExchangeHandler
    {
        /// <summary>
        /// The class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.v8.Import.PipelineAssessmentStandardModelCreatingHandler";

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineAssessmentStandardModelCreatingHandlerV8"/> class.
        /// </summary>
        /// <param name="successor">Successor.</param>
        public PipelineAssessmentStandardModelCreatingHandlerV8(Base.Infrastructure.DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Handles the request internal.
        /// </summary>
        /// <param name="context">Context.</param>
        protected override void HandleRequestInternal(Base.Infrastructure.DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 8.0" });

            // The match ignores case, so a file whose standard names neither, such as MACP alone,
            // leaves the context unchanged.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
                return;

            var config = context.GetConfig<Base.Infrastructure.DataExchangeImportConfig>();

            // Reusing a model already in the context keeps whatever it held, but every collection
            // assigned below is overwritten.
            var model = context.GetStandardModel<PACPv8>() ?? new PACPv8();

            // The parser reads through this provider, so every parse call must stay inside the
            // using block that disposes it.
            using (var sqlite = SqliteProviderFactory.GetProvider(config.ImportFileName))
            {
                // The connection is checked before any parsing; the failure text is looked up
                // under this class name and key, with an English default.
                Ensure.Required(
                    sqlite.IsConnectionValid(),
                    global::TORLATIX.Core.Translation.Txt(
                        CLASS_NAME,
                        "ProviderConnectionIsNotValid",
                        "Unable connect to import data"));

                #region V8 Parser
                var parser = new Creators.StandardModelV8Parser(sqlite);

                // Each call fills one collection, and both the PACP and LACP sections are parsed
                // whichever standard the file names.
                model.DbVersions = parser.HandleDbVersion();

                model.Inspections = parser.HandlePacpInspection();

                model.Conditions = parser.HandleCondition();

                model.PacpCustomFields = parser.HandlePacpCustomField();

                model.MediaInspections = parser.HandleMediaInspections();

                model.MediaConditions = parser.HandleMediaConditions();

                model.LacpInspections = parser.HandleLacpInspection();

                model.LacpConditions = parser.HandleLacpCondition();

                model.LacpMediaInspections = parser.HandleLacpMediaInspections();

                model.LacpMediaConditions = parser.HandleLacpMediaConditions();

                model.LacpCustomFields = parser.HandleLacpCustomField();

                model.LacpRatings = parser.HandleLacpRatings();

                model.PacpRatings = parser.HandlePacpRatings();
                #endregion
            }

            // The model is stored only after the provider has been disposed.
            context.SetStandardModel(model);
        }
    }
}
