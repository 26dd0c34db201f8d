/*
 * Checks an imported project and then creates its project VX file through the WCUSER database. For
 * the "PACP / LACP / MACP 7.0" catalog, it picks XML rule files from the model's default catalog
 * ids. It runs them against the user and metadata databases, logs each failure as an error or
 * warning, and throws ValidationException if any check fails. For the HANSEN file standard, it
 * instead copies the import file into the project's Misc\Transfer folder. Copy-project runs that
 * only want a database file, and merge imports, end without a VX file; otherwise
 * WCProject.CreateProjectVxFile runs with the config's auto-naming model or a default one.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading;
using static TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    internal class CreateProjectVXFileHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.CreateProjectVXFileHandler";
        private readonly ImportDatabaseProvider m_importDatabaseProvider;
        #region ImportStatus
        ///// <summary>
        ///// Read status - text
        ///// </summary>
        protected override string StatusText
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateProjectVXFileHandler_StatusText", "Creating VX file");
            }
        }
        #endregion

        public CreateProjectVXFileHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
            // A null provider is rejected at construction time, not when a request is handled.
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            m_importDatabaseProvider = importDatabaseProvider;
        }




        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
            ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();

            bool okay = true;

            // A copy-project config with CreateDatabaseFileOnly set returns before any validation,
            // file copy or VX creation.
            if (config is DataExchangeCopyProjectConfig && ((DataExchangeCopyProjectConfig)config).CreateDatabaseFileOnly)
            {
                return;
            }

            // This is an exact string comparison, so any other catalog name skips validation
            // completely.
            if (config.CatalogName == "PACP / LACP / MACP 7.0")
            {
                string standard = config?.FileStandard;
                // The check ignores case. For example, "PACP / MACP" runs the PACP, LACP and MACP
                // checks, while a plain "MACP" runs only the MACP check.
                if (standard.ContainsCaseLess("PACP"))
                {
                    okay = ValidatePACP(context, config, model);
                    // The validator call is placed before "&& okay" so it still runs after an
                    // earlier failure, and all failures get logged.
                    okay = ValidateLACP(context, config, model) && okay;
                }
                if (standard.ContainsCaseLess("MACP"))
                {
                    okay = ValidateMACP(context, config, model) && okay;
                }

                if (!okay)
                {
                    // Throwing here stops the handler before the VX file is created.
                    throw new ValidationException("Project is not valid");
                }
            }
            else if (config.FileStandard == "HANSEN" && config != null)
            {
                if ( Directory.Exists(config.ProjectPath))
                {
                    FileInfo fileInfo = new FileInfo(config.ImportFileName);

                    // For example, ImportFileName C:\in\a.xml with ProjectPath P gives the target
                    // P\Misc\Transfer\a.xml.
                    string misc = Path.Combine( Path.Combine(config.ProjectPath, "Misc\\Transfer"),new FileInfo(config.ImportFileName).Name);
                    FileInfo fileInfoMisc = new FileInfo(misc);

                    // The copy is skipped when the import file already lies in the transfer
                    // folder. File.Copy without overwrite throws if the target file already exists
                    // or the folder is missing.
                    if (fileInfo.Directory.FullName != fileInfoMisc.Directory.FullName)
                    {
                        File.Copy(config.ImportFileName, misc);
                    }
                }
            }


            if (okay)
            {
                // Merge imports create no VX file here.
                if (config.Merge)
                {
                    return;
                }

                using (var dataConnector = new DataConnector(config.DatabaseConnection.GetUserConnectorInfo()))
                using (UserDatabase wcUser = new UserDatabase(new DataConnector(dataConnector, "WCUSER", true), false))
                {
                    // If the config has no AutoNamingModel, the default AutoNaming instance builds
                    // one; if that instance is null, null is passed.
                    WCProject.CreateProjectVxFile(wcUser, config.AutoNamingModel ?? TORLATIX.Core.AutoNaming.DefaultInstance?.CreateModel());
                }
            }


        }

        /// <summary>
        /// Validate project external
        /// </summary>
        /// <param name="context"></param>
        /// <param name="config"></param>
        /// <param name="okay"></param>
        /// <param name="validationFile"></param>
        /// <returns></returns>
        private static bool Validate(DataExchangeContext context, DataExchangeImportConfig config, bool okay, string validationFile)
        {
            // The rule file only runs when okay arrives false, which means the caller found the
            // file. okay arriving true, meaning no file, is returned unchanged.
            if (!okay)
            {
                Definition validationDef = new Definition(validationFile);

                DataConnector mainInfo = new DataConnector(config.DatabaseConnection.GetUserConnectorInfo());
                DataConnector metaInfo = new DataConnector(config.DatabaseConnection.GetMetaConnectorInfo());

                // The rules in the definition run over both the user and the metadata connection,
                // and the result collects the rows that failed.
                DatasetResult result = validationDef.DataFromDbConnection(mainInfo.Connection, false, false, false, null, metaInfo.Connection, false, null, false, false, CancellationToken.None);

                context.LogInfo("Validate project using " + validationDef.ValidationFile);

                // Any failure keeps the result false, even if its rule is only a warning. Failures
                // whose rule is neither an error nor a warning are counted but not logged.
                if (result.Failures.Count > 0)
                {
                    LogFailures(context, result.Failures.Where(t => t.RulesRow.IsError).ToList(), true);
                    LogFailures(context, result.Failures.Where(t => t.RulesRow.IsWarning).ToList(), false);
                }
                else
                {
                    okay = true;
                }
            }

            return okay;
        }

        /// <summary>
        /// Writes one log line per failure in two passes: first failures on main objects (no
        /// sub-object row), then failures on sub-objects.
        /// </summary>
        private static void LogFailures(
            DataExchangeContext context,
            IEnumerable<FailuresRow> failures,
            bool isError)
        {
            // Null or empty input logs nothing.
            if (failures == null)
                return;

            var failureList = failures.ToList();
            if (failureList.Count == 0)
                return;

            // MAIN OBJECT FAILURES (SubObjectsRow == null)
            foreach (var sectionGroup in
                     failureList
                         .Where(t => t.SubObjectsRow == null)
                         .GroupBy(t => t.MainObjectId))
            {
                foreach (var failureRow in sectionGroup.ToList())
                {
                    // Message form is "<object text>: <failure text>"; a missing row gives an
                    // empty part instead of an exception.
                    string msg = $"{failureRow.MainObjectsRow?.Text}: {failureRow.RulesRow?.FailureText}";
                    if (isError)
                    {
                        context.LogError(msg);
                    }
                    else
                    {
                        context.LogWarning(msg);
                    }
                }
            }

            // SUB OBJECT FAILURES (SubObjectsRow != null)
            foreach (var sectionGroup in
                     failureList
                         .Where(t => t.SubObjectsRow != null)
                         .GroupBy(t => t.MainObjectId))
            {
                foreach (var failureRow in sectionGroup.ToList())
                {
                    string msg = $"{failureRow.SubObjectsRow?.Text}: {failureRow.RulesRow?.FailureText}";
                    if (isError)
                    {
                        context.LogError(msg);
                    }
                    else
                    {
                        context.LogWarning(msg);
                    }
                }
            }
        }


        /// <summary>
        /// A DefaultSecCatalogId equal to the fixed id selects the "PACP-7" rule file; any other id
        /// selects the "PACP-7m" file. The file is looked up under DataRoot\Common\DataValidator.
        /// </summary>
        private static bool ValidatePACP(DataExchangeContext context, DataExchangeImportConfig config, ValvariaModelImport model)
        {
            bool okay = false;
            var projectRow = model.Projects.FirstOrDefault();
            string validationFile = string.Empty;
            if (model.DefaultSecCatalogId.Equals(Guid.Parse("3F418A8C-05C5-46A2-A844-AC3754757F43")))
                validationFile = "Validation_BRAREZA_PACP-7_USA_ENG_SEC.xml";
            else
                validationFile = "Validation_BRAREZA_PACP-7m_USA_ENG_SEC.xml";

            string validationPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", validationFile);

            // A missing rule file counts as passing: okay becomes true, so Validate skips the
            // database check.
            if (!File.Exists(validationPath))
            {
                context.LogInfo("No validation file found to validate project");
                okay = true;
            }

            okay = Validate(context, config, okay, validationPath);

            return okay;
        }
        /// <summary>
        /// Same pattern as ValidatePACP, but keyed on DefaultLatCatalogId and choosing between the
        /// LACP rule files.
        /// </summary>
        private static bool ValidateLACP(DataExchangeContext context, DataExchangeImportConfig config, ValvariaModelImport model)
        {
            bool okay = false;
            var projectRow = model.Projects.FirstOrDefault();
            string validationFile = string.Empty;
            if (model.DefaultLatCatalogId.Equals(Guid.Parse("B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B")))
                validationFile = "Validation_BRAREZA_LACP-7_USA_ENG_LAT.xml";
            else
                validationFile = "Validation_BRAREZA_LACP-7m_USA_ENG_LAT.xml";

            string validationPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", validationFile);

            if (!File.Exists(validationPath))
            {
                context.LogInfo("No validation file found to validate project");
                okay = true;
            }

            okay = Validate(context, config, okay, validationPath);

            return okay;
        }
        /// <summary>
        /// Same pattern as ValidatePACP, but keyed on DefaultNodCatalogId and choosing between the
        /// MACP rule files.
        /// </summary>
        private static bool ValidateMACP(DataExchangeContext context, DataExchangeImportConfig config, ValvariaModelImport model)
        {
            bool okay = false;
            var projectRow = model.Projects.FirstOrDefault();
            string validationFile = string.Empty;
            if (model.DefaultNodCatalogId.Equals(Guid.Parse("A703B57E-D33A-413D-9FAD-120DADCE9182")))
                validationFile = "Validation_BRAREZA_MACP-7_USA_ENG_NOD.xml";
            else
                validationFile = "Validation_BRAREZA_MACP-7m_USA_ENG_NOD.xml";

            string validationPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", validationFile);

            if (!File.Exists(validationPath))
            {
                context.LogInfo("No validation file found to validate project");
                okay = true;
            }

            okay = Validate(context, config, okay, validationPath);
            return okay;
        }

    }
}
