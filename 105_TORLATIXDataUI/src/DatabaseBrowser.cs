using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValvaRia.SharedResources;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.Data.UI
{
    /// <summary>
    /// Dialog listing the database names that the server in ConnectionInfo reports. Set
    /// ConnectionInfo before calling ShowDialog.
    /// </summary>
    public class DatabaseBrowser : BaseDialog
    {
        #region Private constants
        const string CLASS_NAME = "TORLATIX.Data.UI_DatabaseBrowser";
        #endregion

        #region Private vars
        ConnectionInfo m_connectionInfo;
        bool m_listValid;
        #endregion

        #region Private methods

        /// <summary>
        /// Init UI resources
        /// </summary>
        void InitializeResources()
        {
            this.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("DatabaseBrowser");
            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTitle", "Available SQL Server Databases");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Show all SQL-Servers datbases found on the server.");

        }

        #endregion

        #region Public definitions and methods
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseBrowser() :
            base()
        {
            InitializeComponent();
            InitializeResources();
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Server Browser");
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="title">Dialog title</param>
        public DatabaseBrowser(string title) :
            base(title)
        {
            InitializeComponent();
            InitializeResources();
        }

        /// <summary>
        /// Show dialog
        /// </summary>
        /// <param name="showMode">The show mode</param>
        /// <param name="presetMode">The preset mode</param>
        /// <param name="config">Config</param>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // The caller's DatabaseName is changed for browsing and restored before the dialog is shown.
            listDatabases.Items.Clear();
            m_listValid = false;
            string originalDatabaseName = ConnectionInfo != null ? ConnectionInfo.DatabaseName : null;
            if (ConnectionInfo != null)
                this.ConnectionInfo.DatabaseName = ".";// For SQLite connection, connect as a file without init a database

            // Validation runs while DatabaseName is "."; only after it passes is the name cleared
            // for browsing at server level.
            if (ConnectionInfo != null && TORLATIX.Data.ConnectionInfo.IsValid(ConnectionInfo))
            {
                Cursor.Current = Cursors.WaitCursor;
                this.ConnectionInfo.DatabaseName = null;
                var dc = new DataConnector(this.ConnectionInfo);
                // A null result leaves the list empty, without the invalid-connection text.
                List<BrowserInfo> items = dc.BrowseDatabases();
                if (items != null)
                {
                    m_listValid = true;
                    foreach (var db in items)
                    {
                        listDatabases.Items.Add(db.DatabaseName);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // This text is a list entry; DatabaseName does not return it.
                listDatabases.Items.Add("<Invalid server connection or server not found!>");
            }

            if (ConnectionInfo != null)
                this.ConnectionInfo.DatabaseName = originalDatabaseName;

            // The list is cleared at the start of each call.
            return base.ShowDialog(showMode, presetMode, config);
        }

        #endregion

        #region Overridden function (Button events)

        /// <summary>
        /// Custom button 'OK'.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Custom button 'Cancel'.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Connection info instance
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ConnectionInfo ConnectionInfo
        {
            get { return m_connectionInfo; }
            set { m_connectionInfo = value; }
        }

        /// <summary>
        /// Get the selected database
        /// </summary>
        public string DatabaseName
        {
            // Returns the text of the selected item, or an empty string when nothing is selected
            // or the list holds no database names.
            get { return m_listValid ? listDatabases.Text : string.Empty; }
        }

        #endregion

        #region Component initialization

        private System.ComponentModel.IContainer components;
        private ListBox listDatabases;

        /// <summary>
        /// Init components
        /// </summary>
        private void InitializeComponent()
        {
            listDatabases = new ListBox();
            midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // midPanel
            // 
            midPanel.Controls.Add(listDatabases);
            midPanel.Size = new System.Drawing.Size(634, 288);
            // 
            // bottomPanel
            // 
            bottomPanel.Location = new System.Drawing.Point(0, 368);
            // 
            // listDatabases
            // 
            listDatabases.Dock = DockStyle.Fill;
            listDatabases.FormattingEnabled = true;
            listDatabases.IntegralHeight = false;
            listDatabases.Location = new System.Drawing.Point(0, 0);
            listDatabases.Name = "listDatabases";
            listDatabases.Size = new System.Drawing.Size(634, 288);
            listDatabases.TabIndex = 0;
            // 
            // DatabaseBrowser
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BottomPanelVisible = true;
            ButtonCancelVisible = true;
            ButtonHelpVisible = true;
            ButtonOKVisible = true;
            ClientSize = new System.Drawing.Size(634, 448);
            MidPanelVisible = true;
            Name = "DatabaseBrowser";
            Text = "DatabaseBrowser";
            TopPanelVisible = true;
            midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ResumeLayout(false);

        }


        #endregion
    }
}
