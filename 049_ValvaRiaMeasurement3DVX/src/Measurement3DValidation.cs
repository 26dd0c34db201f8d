/*
 * Runs the data-validator rules from a fixed XML definition file against one section inspection in
 * the 3D measurement workflow. ExecuteValidation first recalculates invert levels for the section
 * and its end nodes, whose keys are read from the SECTION table. It then loads validation data for
 * the inspection and reduces it to error and warning flags. The overload without connections takes
 * both of them from the current project's user and meta databases. CanValidationBePerformed
 * reports whether the definition file is present under the data root, and ShowValidationResult
 * hands the inspection key and file path to the callback supplied at construction.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using ValvaRia.Measurement3D.Interfaces;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace ValvaRia.Measurement3D.VX
{
    public class Measurement3DValidation : IValidationHandler
    {
        private const string CLASS_NAME = "ValvaRia.Measurement3D.VX";
        private const string USE_VALIDATION_FILE = "Validation_default_SEC_3D.xml";
        private static readonly ILogger _logger = Logger.Get<Measurement3DValidation>(VXComponent.Measurement3D);
        /// <summary>
        /// Callback supplied at construction; when it is null, ShowValidationResult does nothing.
        /// </summary>
        private Action<Guid, string> showValidationResult;

        /// <summary>
        /// Expression-bodied, so the path is rebuilt from the application's data root on every
        /// access.
        /// </summary>
        private string validationFileFullPath => Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator", USE_VALIDATION_FILE);

        public Measurement3DValidation(Action<Guid, string> showValidationResult)
        {
            this.showValidationResult = showValidationResult;
        }

        public void ExecuteValidation(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings, out bool abort)
        {
            ExecuteValidation(
                ((Database)WCProject.CurrentProject.UserDatabase).Connector.Connector.Connection,
                ((Database)WCProject.CurrentProject.UserDatabase.MetaDatabase).Connector.Connector.Connection,
                sectionPk, inspPk, out hasErrors, out hasWarnings, out abort);
        }

        /// <summary>
        /// Looks for the named file in the same DataValidator folder the definition path uses. A
        /// null or empty name gives false without touching the file system.
        /// </summary>
        public static bool ValidationFileExists(string validationFileName)
        {
            if (string.IsNullOrEmpty(validationFileName))
            {
                return false;
            }

            var fullPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator", validationFileName);
            return File.Exists(fullPath);
        }

        /// <summary>
        /// When the result is true, reason is empty. When it is false, reason carries a translated
        /// message that names the missing file.
        /// </summary>
        public bool CanValidationBePerformed(out string reason)
        {
            reason = string.Empty;

            if (ValidationFileExists(USE_VALIDATION_FILE))
            {
                return true;
            }

            reason = Translation.Msg(
                CLASS_NAME,
                "ExecuteValidation_ValidationFileMissing",
                "Validation file '{0}' is missing. Abort 3D measurement validation.\r\n\r\nPlease contact support to fix the issue", USE_VALIDATION_FILE);
            return false;
        }

        /// <summary>
        /// All three outputs are set before any early return. A missing connection leaves abort
        /// true with no errors or warnings, and only a completed run clears abort.
        /// </summary>
        public void ExecuteValidation(IDbConnection userCon, IDbConnection metaCon, Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings, out bool abort)
        {
            hasErrors = false;
            hasWarnings = false;
            abort = true; // send 'abort' to the caller if no validation is performed

            if (userCon == null || metaCon == null)
            {
                var message = Translation.Txt(
                    CLASS_NAME,
                    "ExecuteValidation_DbConIsNull",
                    "Either db connection to the project or meta database or both are invalid. Abort 3D measurement validation");
                // The failure is shown as a progress message and logged; nothing is thrown.
                ProgressNotification.ProgressSimple(null, 0, message);
                _logger.Error(message);
                return;
            }

            // Runs before the validation data is loaded, so any values it updates are in place
            // when the rules are evaluated.
            CalculateInvertLevels(userCon, sectionPk);
            // Only the one inspection is checked.
            var validationData = new Definition(validationFileFullPath).DataFromDbConnection(
                userCon,
                inspPk: inspPk,
                metaConnection: metaCon,
                cancelToken: default(CancellationToken));

            // The inspection has errors if any main or sub object has at least one error. Warnings
            // are reduced the same way and separately, so both flags can be true together.
            hasErrors = validationData.MainObjects.Any(t => t.ErrorsCount > 0)
                        || validationData.SubObjects.Any(t => t.ErrorsCount > 0);

            hasWarnings = validationData.MainObjects.Any(t => t.WarningsCount > 0)
                          || validationData.SubObjects.Any(t => t.WarningsCount > 0);

            abort = false;
        }

        private static void CalculateInvertLevels(IDbConnection userCon, Guid sectionPk)
        {
            // Gives zero, one or two node keys, depending on which end references are set. The
            // section itself is passed to the calculator separately.
            var nodePks = GetNodePks(userCon, sectionPk);

            var calculator = new InvertLevelsCalculator(null);
            calculator.CalculateSections(new[] { sectionPk });
            calculator.CalculateNodes(nodePks);

            _logger.Info("Calculate invert level has been executed");
        }

        private static IEnumerable<Guid> GetNodePks(IDbConnection userCon, Guid sectionPk)
        {
            var nodePks = new List<Guid>();

            // The connection is opened only if it was closed, and the finally block closes it
            // again only in that case, so a connection the caller left open stays open.
            bool wasClosed = userCon.State == ConnectionState.Closed;

            if (wasClosed)
            {
                userCon.Open();
            }

            try
            {
                using (var comm = userCon.CreateCommand())
                {
                    comm.CommandText = $"SELECT OBJ_FromNode_REF, OBJ_ToNode_REF FROM SECTION WHERE OBJ_PK = '{sectionPk}'";
                    using (var reader = comm.ExecuteReader())
                    {
                        // Only the first row is read; an unknown section key gives an empty list.
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                nodePks.Add(reader.GetGuid(0));
                            }

                            if (!reader.IsDBNull(1))
                            {
                                nodePks.Add(reader.GetGuid(1));
                            }
                        }
                    }
                }
            }
            finally
            {
                if (wasClosed)
                {
                    userCon.Close();
                }
            }

            return nodePks;
        }

        /// <summary>
        /// Returns the abort flag, so true means validation did not run, not that it passed.
        /// </summary>
        public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings)
        {
            ExecuteValidation(sectionPk, inspPk, out hasErrors, out hasWarnings, out var abort);
            return abort;
        }

        public void ShowValidationResult(Guid inspPk)
        {
            // Passes the same definition path that ExecuteValidation loads.
            showValidationResult?.Invoke(inspPk, validationFileFullPath);
        }
    }
}
