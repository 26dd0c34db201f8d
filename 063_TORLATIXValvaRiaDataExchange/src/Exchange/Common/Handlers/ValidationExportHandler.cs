/*
 * Runs the export's data validation step. It resolves a validator definition file for sections,
 * laterals and nodes, runs each definition against the user database for the filtered objects of
 * that type, and logs every failure on the exchange context. HandleRequestInternal first stores
 * the config and model in fields, because GetValidationFileNameByType reads m_model and only works
 * after that assignment. File names come from the first inspection or the default job's catalog
 * and template. They are looked up in the "[Validator]" configuration or built from catalog
 * properties. When errors remain and a project is open, the user may cancel, which aborts the
 * export with a ValidationException.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.DialogsV2;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    /// <summary>
    /// Export handler whose successor is passed to the base class; all of its work happens in
    /// HandleRequestInternal.
    /// </summary>
    internal class ValidationExportHandler : DataExchangeHandler
    {
        /// <summary>
        /// Both fields are reassigned from the context at the start of every HandleRequestInternal
        /// call; GetValidationFileNameByType reads m_model, and a cancelled validation writes its
        /// text into m_config.
        /// </summary>
        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;

        /// <summary>
        /// Scope key passed to Translation.Txt, so every message text in this class is looked up
        /// under it.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.ValidationExportHandler";

        public ValidationExportHandler(DataExchangeHandler successor) : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // All three names are resolved up front, after m_model is set; a name is empty when no
            // catalog is found, and the later file check then logs it as not found.
            string sectionValidationFilePath = GetValidationFileNameByType(MainObjectType.Section);
            string lateralValidationFilePath = GetValidationFileNameByType(MainObjectType.Lateral);
            string nodeValidationFilePath = GetValidationFileNameByType(MainObjectType.Node);

            var exportDatabase = context.GetDatabaseContext<ExportDatabase>();

            var databaseConnection = exportDatabase.UserDatabase.Connector.Connector.Connection;
            var metadatabaseConnection = exportDatabase.UserDatabase.MetaDatabase.Connector.Connector.Connection;

            IEnumerable<DatasetResult.FailuresRow> failures = new List<DatasetResult.FailuresRow>(0);
            Definition definition = null;

            // LimitExportedData is a flag set; None is widened to All, so an unrestricted export
            // validates sections, laterals and nodes.
            var limit = m_config.ConfigInfo.LimitExportedData;
            if (limit == LimitExportedData.None)
            {
                limit = LimitExportedData.All;
            }

            if (limit.HasFlag(LimitExportedData.Section))
            {
                // Sections
                string definitionFile = GetValidationFilePathOrLogException(context, sectionValidationFilePath, out bool success);
                if (success)
                {
                    definition = new Definition(definitionFile);
                    // Sections are the filtered sections whose OBJ_Type is not LAT; the three
                    // boolean arguments after the connection select sections only, and the ID list
                    // limits the check to these objects.
                    var sectionIds = m_model.FilteredSections.Where(sec => sec.OBJ_Type != SectionType.LAT.ToString()).Select(sec => sec.OBJ_PK);
                    failures = failures.Concat(definition.DataFromDbConnection(databaseConnection, true, false, false, null, metadatabaseConnection, false, sectionIds).Failures.Cast<DatasetResult.FailuresRow>());
                }
            }

            if (limit.HasFlag(LimitExportedData.Lateral))
            {
                // Laterals
                bool success = false;
                // When laterals resolve to the same file as sections and the section definition
                // was loaded, it is reused instead of parsed again; otherwise definition is
                // replaced by the lateral file's definition.
                if (lateralValidationFilePath == sectionValidationFilePath && definition != null)
                {
                    success = true;
                }
                else
                {
                    string definitionFile = GetValidationFilePathOrLogException(context, lateralValidationFilePath, out bool fileExists);
                    if (fileExists)
                    {
                        definition = new Definition(definitionFile);
                        success = true;
                    }
                }

                if (success)
                {
                    // Laterals are the filtered sections whose OBJ_Type equals LAT, checked with
                    // only the lateral flag set.
                    var lateralIds = m_model.FilteredSections.Where(lat => lat.OBJ_Type == SectionType.LAT.ToString()).Select(lat => lat.OBJ_PK);
                    failures = failures.Concat(definition.DataFromDbConnection(databaseConnection, false, true, false, null, metadatabaseConnection, false, lateralIds).Failures.Cast<DatasetResult.FailuresRow>());
                }
            }

            if (limit.HasFlag(LimitExportedData.Node))
            {
                // Nodes
                string definitionFile = GetValidationFilePathOrLogException(context, nodeValidationFilePath, out bool success);
                if (success)
                {
                    // Nodes always load their own definition, even when their file name matches
                    // the sections' file name.
                    definition = new Definition(definitionFile);
                    var nodeIds = m_model.FilteredNodes.Select(nod => nod.OBJ_PK);
                    failures = failures.Concat(definition.DataFromDbConnection(databaseConnection, false, false, true, null, metadatabaseConnection, false, nodeIds).Failures.Cast<DatasetResult.FailuresRow>());
                }
            }

            // Each failure is logged as "object text, rule failure text"; a null object or rule
            // row leaves that part blank.
            foreach (DatasetResult.FailuresRow failure in failures)
            {
                var message = $"{failure.MainObjectsRow?.Text}, {failure.RulesRow?.FailureText}";
                context.LogValidationError(message);
            }

            // The project is flagged as exported with errors before the prompt, so that flag stays
            // set even if the user then continues.
            if (context.AreErrors && WCProject.CurrentProject != null)
            {
                WCProject.CurrentProject.ExportWithErrors();

                var caption = Translation.Txt(CLASS_NAME, "validationFailed", "Project is not valid");

                var messageText = Translation.Txt(CLASS_NAME, "validationFailedDoYouContinue", "Project is not valid ! Do you want to continue export ?");

                var messageBox = new MessageDialogV2(caption, messageText);
                var form = FormExtension.GetLastOpenFormOnCurrentThread();

                // Cancel stores the prompt text as the config's error message and throws, ending
                // this handler; any other answer lets the export go on.
                if (messageBox.OnThreadOwner(form) == System.Windows.Forms.DialogResult.Cancel)
                {
                    m_config.ConfigInfo.ErrorMessage = messageText;
                    throw new ValidationException(messageText);
                }
            }
        }

        /// <summary>
        /// Always returns the full path under DataRoot\Common\DataValidator, even when the file
        /// does not exist, so callers must check fileExists. For an empty fileName the path is the
        /// folder itself, which File.Exists reports as false, so it is logged as not found.
        /// </summary>
        private string GetValidationFilePathOrLogException(DataExchangeContext context, string fileName, out bool fileExists)
        {
            string retFilePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", fileName);
            fileExists = true;
            if (!File.Exists(retFilePath))
            {
                string logMsg = Translation.Txt(CLASS_NAME, "validationFileNotFound", "Could not find validation file '{0}'", fileName);
                context.LogValidationError(logMsg);
                fileExists = false;
            }

            return retFilePath;
        }

        /// <summary>
        /// Returns the validator file name for one object type, or an empty string when neither an
        /// inspection nor the default job supplies a catalog.
        /// </summary>
        private string GetValidationFileNameByType(MainObjectType mainObjectType)
        {
            Guid? catalogId = null;
            Guid? templateId = null;

            IObjectInspection lastInspection = null;
            // Nodes use the first node inspection. Sections and laterals use the first inspection
            // of the first section of the matching kind in the unfiltered Sections list, and
            // Guid.Empty when there is no such section.
            if (mainObjectType == MainObjectType.Node)
            {
                lastInspection = m_model.NodeInspections.FirstOrDefault();
            }
            else
            {
                Guid pipeId = m_model.Sections.FirstOrDefault(
                    section => (mainObjectType == MainObjectType.Lateral) ? section.OBJ_Type == SectionType.LAT.ToString() : section.OBJ_Type != SectionType.LAT.ToString())
                    ?.OBJ_PK ?? Guid.Empty;

                lastInspection = m_model.SectionInspections.FirstOrDefault(secinsp => secinsp.INS_Section_FK == pipeId);
            }

            if (lastInspection != null)
            {
                catalogId = lastInspection.INS_Catalog_REF;
                templateId = lastInspection.INS_Template_REF;
            }
            else
            {
                // Without an inspection, the first job marked as default supplies the type's
                // default catalog and template; with no default job both stay null.
                var firstJob = m_model.Jobs.FirstOrDefault(t => t.JOB_IsDefault.GetValueOrDefault());
                catalogId = (mainObjectType == MainObjectType.Section)
                    ? firstJob?.JOB_DefSectionCat_REF
                    : ((mainObjectType == MainObjectType.Lateral) ? firstJob?.JOB_DefLateralCat_REF : firstJob?.JOB_DefNodeCat_REF);

                templateId = (mainObjectType == MainObjectType.Section)
                    ? firstJob?.JOB_DefSectionTpl_REF
                    : ((mainObjectType == MainObjectType.Lateral) ? firstJob?.JOB_DefLateralTpl_REF : firstJob?.JOB_DefNodeTpl_REF);
            }

            if (!catalogId.HasValue)
            {
                return String.Empty;
            }

            // A configured "[Validator]" entry keyed "catalogId|templateId" takes priority; for
            // example an entry "Rules" yields "Rules.xml", and an entry already ending in ".xml"
            // is returned as is.
            if (catalogId.HasValue && templateId.HasValue)
            {
                string definitionName = TORLATIXCommon.Application.Configuration?[@"[Validator]", $"{catalogId}|{templateId}"]?.FirstOrDefault()?.ToString() ?? String.Empty;
                // A lateral with no entry falls back to the full section lookup; if that also
                // returns empty, the name is built from the lateral catalog below.
                if (String.IsNullOrEmpty(definitionName) && mainObjectType == MainObjectType.Lateral)
                {
                    definitionName = GetValidationFileNameByType(MainObjectType.Section);
                }

                if (!String.IsNullOrEmpty(definitionName))
                {
                    return (definitionName.EndsWith(".xml")) ? definitionName : $"{definitionName}.xml";
                }
            }

            // Reached with a catalog but no template, or no configured name; the name is built
            // from the catalog's base type, custom type, country, language and object type.
            var catalogHelper = CatalogHelper.GetCatalogHelper(catalogId.Value);

            return $"Validation_{catalogHelper.Catalog.BaseType}_{catalogHelper.Catalog.CustomType}_{catalogHelper.Catalog.Country}_{catalogHelper.Catalog.Language}_{catalogHelper.Catalog.ObjectType}.xml";
        }
    }
}
