using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using System;
using System.Data;
using System.IO;

namespace TORLATIX.ValvaRia.DataValidator
{
    public class ProjectValidator
    {
        private IDbConnection _userDbConnection;
        private IDbConnection _metaDbConnection;
        private FileInfo _validationFile;
        private DatasetResult _lastValidationResult;
        private Definition _definition;
        private bool _hasErrors;
        private bool _hasWarnings;
        private readonly ILogger _log = Logger.Get<ProjectValidator>();

        public ProjectValidator(IDbConnection userDbConnection, FileInfo validationFile, IDbConnection metaDbConnection = null)
        {
            _userDbConnection = userDbConnection;
            _metaDbConnection = metaDbConnection;
            _validationFile = validationFile;
        }

        /// <summary>
        /// Liefert das letzte Validierungsresultat.
        /// </summary>
        public DatasetResult LastValidationResult
        {
            get { return _lastValidationResult; }
        }

        /// <summary>
        /// Gibt true zurück, wenn Fehler vorhanden sind.
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
        }

        /// <summary>
        /// Gibt true zurück, wenn Warnungen vorhanden sind.
        /// </summary>
        public bool HasWarnings
        {
            get { return _hasWarnings; }
        }

        /// <summary>
        /// Definition
        /// </summary>
        public Definition Definition
        {
            get { return _definition; }
        }

        /// <summary>
        /// Startet die Validierung in ValvaRia.
        /// </summary>
        /// <param name="inspectionId">InspectionId</param>
        public void Validate(Guid? inspectionId = null, bool sectionOnly = false, bool lateralOnly = false, bool nodeOnly = false, bool jobPosOnly = false)
        {
            //db validieren
            _definition = new Definition(_validationFile.FullName);
            _hasErrors = false;
            _hasWarnings = false;
            // Exceptions are logged and swallowed; on failure the result is cleared and errors are reported.
            try
            {
                _lastValidationResult = _definition.DataFromDbConnection(_userDbConnection, sectionOnly: sectionOnly, lateralOnly: lateralOnly, nodeOnly: nodeOnly, inspPk: inspectionId, metaConnection: _metaDbConnection, jobPosOnly: jobPosOnly);
            }
            catch (Exception ex)
            {
                _log.Error($"Error during validation of \"{_userDbConnection.Database}\"", ex);
                _lastValidationResult = null;
                _hasErrors = true;
            }
            finally
            {
                // Both connections are closed even on failure, so the validator cannot be reused
                // unless the caller reopens them.
                _userDbConnection.Close();
                _metaDbConnection?.Close();
            }

            //Fehler und Meldung auswerten.         
            CheckForErrorsAndWarnings();
        }

        /// <summary>
        /// Prüft den letzten Datensatz auf Fehler und Warnungen.
        /// </summary>
        private void CheckForErrorsAndWarnings()
        {
            // Flags are reset by Validate before each run.
            if (_lastValidationResult == null)
                return;

            foreach (DatasetResult.MainObjectsRow mainObject in _lastValidationResult.MainObjects)
            {
                CheckFailures(mainObject.GetFailuresRows());

                //wenn Fehler und Warnung vorhanden sind, kann die Prüfung beendet werden.
                if (_hasErrors && _hasWarnings)
                    break;

                //jetzt die "Unterobjekte"
                foreach (DatasetResult.SubObjectsRow subObject in mainObject.GetSubObjectsRows())
                {
                    CheckFailures(subObject.GetFailuresRows());
                    //wenn Fehler und Warnung vorhanden sind, kann die Prüfung beendet werden.
                    if (_hasErrors && _hasWarnings)
                        break;
                }
            }
        }

        private void CheckFailures(DatasetResult.FailuresRow[] failures)
        {
            foreach (DatasetResult.FailuresRow failure in failures)
            {
                // Each flag is set once and never cleared by a later failure.
                if (!_hasErrors)
                    _hasErrors = failure.RulesRow.IsError;

                if (!_hasWarnings)
                    _hasWarnings = failure.RulesRow.IsWarning;

                //wenn Fehler und Warnung vorhanden sind, kann die Prüfung beendet werden.
                if (_hasErrors && _hasWarnings)
                    break;
            }
        }
    }
}
