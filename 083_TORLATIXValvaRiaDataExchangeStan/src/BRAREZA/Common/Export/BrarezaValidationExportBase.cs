/*
 * Base for export handlers that check project data against a validation definition file before
 * exporting. Validate opens the user and meta database connections from the export configuration.
 * It runs the validation either once for the whole project or once for each selected standard
 * family. It then logs every failure whose rule is marked as an error, and either stops with an
 * exception or only sets a warnings flag, depending on the configuration. Derived handlers must
 * set m_config before calling it, and must set m_model whenever not all three families are
 * selected.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Export
{
    public abstract class BrarezaValidationExportBase :  DataExchangeHandler
    {
        protected ValvariaModelExport m_model;
        protected DataExchangeExportConfig m_config;

        protected string _validationFile = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator");

        public BrarezaValidationExportBase(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// When validatorData is given, it is passed through to the validation definition together
        /// with the connections. Otherwise the overload without it is used.
        /// </summary>
        protected void Validate(DataExchangeContext context, Dictionary<Guid, StringBuilder> validatorData = null)
        {
            // Without a validation file the export still goes on. Only the Warnings flag shows
            // that the project was not checked.
            if (!File.Exists(_validationFile))
            {
                context.LogInfo(
                    "No validation file found to validate project");
                m_config.ConfigInfo.Warnings = true;
                return;
            }

            // Families are chosen by standard-type keys: a key ending in PACP enables the non-LAT
            // section run, LACP the LAT section run, and MACP the node run.
            bool pacp = m_config.FileName.StandardType.Any(type => type.Key.EndsWith("PACP"));
            bool lacp = m_config.FileName.StandardType.Any(type => type.Key.EndsWith("LACP"));
            bool macp = m_config.FileName.StandardType.Any(type => type.Key.EndsWith("MACP"));
            bool all = pacp && lacp && macp;
            Definition validationDef = new Definition(_validationFile);
            ConnectionInfo info = m_config.DatabaseConnection.GetUserConnectorInfo();

            DataConnector con = new DataConnector(info);
            ConnectionInfo confInfo = m_config.DatabaseConnection.GetMetaConnectorInfo();
            DataConnector conMeta = new DataConnector(confInfo);

            // The three flags, named sec, lat and nod, are set one at a time below and paired with
            // the matching ids to limit each run.
            Func<bool, bool, bool, IEnumerable<Guid>, DatasetResult> validationFunc;
            if (validatorData != null)
            {
                validationFunc = (sec, lat, nod, ids) =>
                                 validationDef.DataFromDbConnection(con.Connection, validatorData, sec, lat, nod, conMeta.Connection, currentMainObjectIds: ids);
            }
            else
            {
                validationFunc = (sec, lat, nod, ids) =>
                                 validationDef.DataFromDbConnection(con.Connection, sec, lat, nod, null, conMeta.Connection, currentMainObjectIds: ids);
            }

            context.LogInfo($"Validate project using {validationDef.ValidationFile}");
            IEnumerable<DatasetResult.FailuresRow> validationErrors =
                new List<DatasetResult.FailuresRow>(0);
            // When all three families are selected, one call with every flag false and no id list
            // replaces the three separate runs.
            if (all)
            {
                validationErrors =
                    validationFunc(false, false, false, null).Failures.Cast<DatasetResult.FailuresRow>();
            }
            else
            {
                if (pacp)
                {
                    // Sections whose OBJ_Type is not "LAT" go to this run and the rest go to the
                    // next one, so no filtered section is checked twice.
                    IEnumerable<Guid> ids = m_model.FilteredSections.Where(sec => sec.OBJ_Type != "LAT")
                                         .Select(sec => sec.OBJ_PK);
                    validationErrors = validationErrors.Concat(validationFunc(true, false, false, ids)
                          .Failures
                          .Cast<DatasetResult.FailuresRow>());
                }

                if (lacp)
                {
                    IEnumerable<Guid> ids =
                        m_model.FilteredSections.Where(lat => lat.OBJ_Type == "LAT").Select(lat => lat.OBJ_PK);
                    validationErrors = validationErrors.Concat(validationFunc(false, true, false, ids)
                          .Failures
                          .Cast<DatasetResult.FailuresRow>());
                }

                if (macp)
                {
                    IEnumerable<Guid> ids = m_model.FilteredNodes.Select(nod => nod.OBJ_PK);
                    validationErrors = validationErrors.Concat(validationFunc(false, false, true, ids)
                          .Failures
                          .Cast<DatasetResult.FailuresRow>());
                }
            }

            // Only failures of rules flagged as errors count. All other failures are neither
            // logged nor able to block the export.
            IEnumerable<DatasetResult.FailuresRow> errorsWithRuleError = validationErrors.Where(t => t.RulesRow.IsError);

            if (errorsWithRuleError.Count() <= 0)
            {
                return;
            }

            // Failures without a sub-object are grouped by main object. Each group logs its
            // main-object failures first and then that object's sub-object failures, so sub-object
            // failures appear only under a main object that has a failure of its own.
            foreach (var groupValidationError in errorsWithRuleError.Where(t => t.SubObjectsRow == null)
                                                 .GroupBy(t => t.MainObjectId))
            {
                foreach (DatasetResult.FailuresRow error in groupValidationError)
                {
                    context.LogError($"{error.MainObjectsRow.Text}: {error.RulesRow.FailureText}");
                }

                foreach (var error in errorsWithRuleError.Where(t => t.SubObjectsRow != null &&
                                                                     t.MainObjectId == groupValidationError.Key &&
                                                                     t.RulesRow.IsError).ToList())
                {
                    context.LogError($"{error.SubObjectsRow.Text}: {error.RulesRow.FailureText}");
                }
            }

            // With strict validation the message is stored and the exception leaves the method.
            // Otherwise export goes on with the Warnings flag set.
            if (m_config.ValidateProjectData)
            {
                m_config.ConfigInfo.ErrorMessage = "Project is not valid";
                throw new ValidationException("Project is not valid");
            }
            else
            {
                m_config.ConfigInfo.Warnings = true;
            }
        }
    }
}
