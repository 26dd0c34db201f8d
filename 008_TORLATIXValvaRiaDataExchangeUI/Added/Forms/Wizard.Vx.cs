using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataValidator.BelleRen;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// What ValvaRia VX hands the wizard and reads back (MainForm.ModuleLaunchers/.NewProjectMenu/.ExecuteTool): the external merger that
    /// merges an import into an existing project, the validation run before an export and its
    /// results (ActiveProjectModified, which VX reads too, is in Wizard.ExportContext).
    /// </summary>
    public partial class Wizard
    {
        private readonly Func<ImportMergerParameters, Action<string, string>, string> m_externalMerger;
        private readonly Func<bool, DatasetResult> m_validationForExport;

        /// <summary>
        /// externalMerger runs the merger program (ExternalApplicationProxy.Initalize) when an import
        /// goes into an existing project; validationForExport (the active validation panel's, or null)
        /// validates the project before an export and returns its errors, null when there are none.
        /// </summary>
        public Wizard(string action, bool licenseCheckRequired, StartedFrom startedFrom,
            Func<ImportMergerParameters, Action<string, string>, string> externalMerger,
            Func<bool, DatasetResult> validationForExport = null)
            : this(action, licenseCheckRequired, startedFrom)
        {
            m_externalMerger = externalMerger;
            m_validationForExport = validationForExport;
        }

        /// <summary>
        /// Brings a ValvaRia database to the current schema (VX sets it). No step of this wizard
        /// opens a ValvaRia database of another schema as its source, so the wizard itself does
        /// not call it.
        /// </summary>
        public Action<ConnectionInfo> UpdateDatabaseCallback { get; set; }

        /// <summary>The errors the validation before the export found; VX shows them on its validation panel.</summary>
        public DatasetResult ValidationResults { get; private set; }

        /// <summary>
        /// Validates the project before the export (media files are left out of the check when they
        /// are not exported); with errors the export does not run and the wizard closes with them.
        /// </summary>
        private bool ValidateBeforeExport()
        {
            if (m_validationForExport == null)
                return true;

            ValidationResults = m_validationForExport(!radioImportExportMedia.Checked);
            if (ValidationResults == null)
                return true;

            VXMessageBox.Show(this,
                Translation.Txt(CLASS_NAME, "msgValidationErrorsBeforeExport", "The project has validation errors. They are shown on the validation panel; the export did not run."),
                m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DialogResult = DialogResult.Cancel;
            Close();
            return false;
        }

        private void MergerStatus(int progress, string status)
        {
            UpdateStatusText(status);
        }

        private void MergerMessage(string type, string message)
        {
            WriteTextLineInErrorLogger(m_errorLogger, type, message);
            WriteTextLineInErrorLogger(m_processLogger, type, message);
        }

        /// <summary>A Miraculix import (its schema names it, as HasNewWorkflowImplementation tests).</summary>
        private bool IsMiraculixImport()
        {
            return m_action.Equals(IMPORT) && m_fileName.SchemaType.ContainsCaseLess("MIRACULIX");
        }
    }
}
