using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;
using System.Windows.Forms;
namespace TORLATIX.ValvaRia.AI.UI
{
    /// <summary>
    /// Form for the logs
    /// </summary>
    public partial class LogsViewer : Form
    {
        #region Members

        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.LogsViewer";
        private AIConnector _connector;
        #endregion Members

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public LogsViewer(AIConnector connector)
        {
            InitializeComponent();
            this.TranslateForm();
            this._connector = connector;
        }

        #endregion Construction
        #region Transalate

        /// <summary>
        /// Translate the form
        /// </summary>
        private void TranslateForm()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Title", "AI Module Logs");
        }

        #endregion Transalate


        #region Click events

        /// <summary>
        /// Method triggered when user click on the close button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// For load event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void LogsViewer_Load(object sender, EventArgs e)
        {

            this.LoadData();
        }

        /// <summary>
        /// Lode the data
        /// </summary>
        private void LoadData()
        {
            this.logsList.Items.Clear();

            // The list is cleared first, so an empty or null result leaves the list empty rather
            // than keeping stale entries.
            var logs = this._connector.Context.GetAllLogs();
            if (logs != null && logs.Count > 0)
            {
                // Items hold the Log objects themselves, so the double-click handler can cast the
                // selected item back to Log. The ListBox displays each entry with ToString.
                logsList.Items.AddRange(logs.ToArray());
            }
        }

        /// <summary>
        /// Refresh the logs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void LogsList_DoubleClick(object sender, EventArgs e)
        {
            // When nothing is selected the cast yields null and nothing is copied.
            var log = logsList.SelectedItem as Log;
            if (log == null)
            {
                return;
            }

            var text = log.ToString();
            // Clipboard.SetText throws on a null or empty string, so empty text is skipped.
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetText(text);
            }
        }
        #endregion Click events
    }
}
