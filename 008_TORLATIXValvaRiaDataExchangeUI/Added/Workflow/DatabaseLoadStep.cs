/*
 * Loads work orders from a source database into the workflow's shared transfer object. The
 * importer comes from the factory delegate passed to the constructor, and it is given the transfer
 * object's logger. Clicking the button reads the data with an optional start date. On success the
 * data and the importer are stored together on WorkflowObject; on failure both are cleared.
 * IsValid and RefreshData both read that shared state, so WorkflowObject must be assigned before
 * the button is used.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.DbToXml;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    /// <summary>
    /// The step of a database import that reads the source database: an optional date from which the
    /// work orders are read and a button that loads them through the workflow's importer into the
    /// transfer object.
    /// </summary>
    public class DatabaseLoadStep : WorkflowControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.DatabaseLoadStep";

        private readonly Func<ErrorLogger, IDatabaseToXMLImporter> m_createImporter;
        /// <summary>
        /// ShowCheckBox with Checked false starts without a date filter. An unchecked picker gives
        /// a null DateFrom.
        /// </summary>
        private readonly DateTimePicker dateFrom = new DateTimePicker { Left = 8, Top = 36, Width = 200, ShowCheckBox = true, Checked = false };
        private readonly Button btnLoad = new Button { Left = 220, Top = 34, Width = 120, Height = 26 };
        private readonly Label lblResult = new Label { Left = 8, Top = 70, Width = 600, Height = 40 };

        public DatabaseLoadStep(Func<ErrorLogger, IDatabaseToXMLImporter> createImporter)
        {
            m_createImporter = createImporter;
            Controls.Add(new Label { Left = 8, Top = 12, AutoSize = true, Text = Translation.Txt(CLASS_NAME, "lblDateFrom", "Work orders from (optional):") });
            btnLoad.Text = Translation.Txt(CLASS_NAME, "btnLoad", "Load data");
            btnLoad.Click += (s, e) => LoadData();
            Controls.Add(dateFrom);
            Controls.Add(btnLoad);
            Controls.Add(lblResult);
        }

        /// <summary>
        /// This is true only after a successful load, because both values are set together on
        /// success and cleared together on failure.
        /// </summary>
        public override bool IsValid => WorkflowObject?.DatabaseToXMLImporter != null && WorkflowObject.DataImportedToProcess != null;

        public override void RefreshData()
        {
            // The test checks Data, but the row count comes from TableToShow.
            lblResult.Text = WorkflowObject?.DataImportedToProcess?.Data == null
                ? string.Empty
                : string.Format(Translation.Txt(CLASS_NAME, "lblLoaded", "{0}: {1} rows loaded"), WorkflowObject.Name,
                    WorkflowObject.DataImportedToProcess.TableToShow.Rows.Count);
        }

        private void LoadData()
        {
            // Clears the message from an earlier attempt before trying again.
            ShowError(string.Empty);
            try
            {
                var importer = m_createImporter(WorkflowObject.Logger);
                // Only the date part is passed on, so the time of day the picker holds is dropped.
                var parameters = new LoadParameter { DateFrom = dateFrom.Checked ? dateFrom.Value.Date : (DateTime?)null };
                WorkflowObject.DataImportedToProcess = importer.LoadData(parameters);
                // The importer is stored only after LoadData returns, so a load that throws never
                // sets it.
                WorkflowObject.DatabaseToXMLImporter = importer;
            }
            catch (Exception ex)
            {
                // Clearing both values makes IsValid false, so the wizard cannot move on with data
                // from an earlier load.
                WorkflowObject.DatabaseToXMLImporter = null;
                WorkflowObject.DataImportedToProcess = null;
                ShowError(ex.Message);
            }
            RefreshData();
        }
    }
}
