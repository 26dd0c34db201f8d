/*
 * Lists SQL Server instances so the user can pick one as a source for a meta index, and lets the
 * user test a connection to the selected entry. ShowDialog fills the two-column list from
 * SqlServerInfo.Seek. If the search finds no servers, it opens ConnectionManager so the user can
 * enter one by hand. The Try connect button asks for credentials with MetaDBServerLogin and tests
 * the connection with DataConnectorUI. OK only saves the config passed to ShowDialog.
 */
using TORLATIX.Core.UI;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using ValvaRia.SharedResources;
using TORLATIX.Core;
using TORLATIX.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Data.MSSQL;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    public class MetaDBByServer : BaseDialog
    {
        #region Private constants
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBByServer";
        #endregion

        #region Private fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each item holds two texts: Texts[0] is the server name and Texts[1] is the type label,
        /// which bottomPanel_Button2_Click reads.
        /// </summary>
        public AdvancedList listServers;

        #endregion

        #region Private methods

        /// <summary>
        /// Sets the header, the logo and the Try connect button (S2), which is handled by
        /// bottomPanel_Button2_Click.
        /// </summary>
        private void InitializeResources()
        {
            SuspendLayout();

            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Index from Server");
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Create or update meta index from server source.");
            TopLogo = Resources.DialogIcon48x48("ServerBrowser");

            bottomPanel.S2Button.Visible = true;
            bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdTryConnect", "Try connect");
            bottomPanel.S2Button.Image = Resources.ButtonIcon32x32("Connect");
            bottomPanel.S2Button.Enabled = true;

            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            bottomPanel.OKButton.Enabled = true;

            // Two columns, one for each text per item; this replaces the single column set by the
            // designer.
            listServers.Columns = 2;

            ResumeLayout(false);
        }

        /// <summary>
        /// Tests the connection at server level with an empty database name. It returns true only
        /// when DataConnectorUI.TryConnect reports AreOK, and false for null input or a failed
        /// attempt.
        /// </summary>
        private bool TryConnect(ConnectionInfo serverInfo)
        {
            if (serverInfo != null)
            {
                DataConnectorUI dataConnector = new DataConnectorUI(serverInfo.DatabaseType, serverInfo.DataSource, "", serverInfo.UserName, serverInfo.Password, serverInfo.IntegratedSecurity, serverInfo.Encrypted, serverInfo.Options);

                if (dataConnector.TryConnect(false, 5, true) == CheckStateType.AreOK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves only when ShowDialog received a config.
        /// </summary>
        private void SaveToConfig()
        {
            if (m_config != null)
            {
                m_config.Save();
            }
        }
        #endregion

        #region Protected methods
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing when no item is selected or the login dialog is not confirmed with OK.
        /// </summary>
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            ConnectionInfo serverInfo = new ConnectionInfo();
            AdvancedItem item = (AdvancedItem)listServers.SelectedItem;

            if (item != null)
            {
                // A type label that starts with "ORACLE" gives ORACLE and any other label gives
                // MSSQL. Items built by ShowDialog are always labelled "MSSQL(...)", so they map
                // to MSSQL.
                serverInfo.DatabaseType = item.Texts[1].StartsWith("ORACLE") ? DatabaseType.ORACLE : DatabaseType.MSSQL;
                serverInfo.DataSource = item.Texts[0];

                MetaDBServerLogin login = new MetaDBServerLogin();

                if (login.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The credentials typed in the login dialog, or its trusted-connection check
                    // box, are copied into the connection info before the test.
                    serverInfo.Authentication = AuthenticationType.Provider;
                    serverInfo.IntegratedSecurity = login.checkTrusted.Checked;
                    serverInfo.UserName = login.textUsername.Text;
                    serverInfo.Password = login.textPassword.Text;

                    if (serverInfo.Service == "MSSQLSERVER")
                    {
                        serverInfo.Service = "";
                    }

                    TryConnect(serverInfo);
                }
            }
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            SaveToConfig();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Stores the mode and config, then fills the list before the form is shown.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            List<AdvancedItem> serverList = new List<AdvancedItem>();

            foreach (SqlServerInfo info in SqlServerInfo.Seek())
            {
                // Worked example: server "HOST", instance "INST" and version "V" give the name
                // "HOST\INST" and the label "MSSQL(V)"; the name also serves as the item's value.
                string name = info.ServerName + "\\" + info.InstanceName;
                string version = info.Version;

                serverList.Add(new AdvancedItem(new string[] {name, "MSSQL(" + version + ")" }, name, 1));
            }

            // With no server found, ConnectionManager is shown; if it returns OK, its DataSource
            // becomes the only entry.
            if (serverList.Count == 0)
            {
                using (ConnectionManager serverManager = new ConnectionManager())
                {
                    if (serverManager.ShowDialog(showMode, presetMode, config) == DialogResult.OK)
                    {
                        string name = serverManager.ConnectionInfo.DataSource;
                        string version = string.Empty;

                        // No version is known for a server entered by hand, so its label is
                        // "MSSQL()".
                        serverList.Add(new AdvancedItem(new string[] { name, "MSSQL(" + version + ")" }, name, 1));
                    }
                }
            }
            // The list may still be empty here if ConnectionManager was cancelled, and the dialog
            // is shown anyway.
            listServers.DataSource = serverList;
            return base.ShowDialog();
        }
        #endregion

        #region Public properties

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Unlike the overload that takes a title, this constructor sets Title to the translated
        /// default.
        /// </summary>
        public MetaDBByServer()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            InitializeResources();

            // language defaults:
            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Index from Server");
        }

        public MetaDBByServer(string title) : base(title)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            InitializeResources();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listServers = new TORLATIX.Core.UI.AdvancedList();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(781, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.listServers);
            this.midPanel.Size = new System.Drawing.Size(781, 378);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 458);
            this.bottomPanel.Size = new System.Drawing.Size(781, 80);
            // 
            // listServers
            // 
            this.listServers.Columns = 1;
            this.listServers.ColumnWidths = null;
            this.listServers.DisplayMember = "Display";
            this.listServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listServers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listServers.FormattingEnabled = true;
            this.listServers.ImageList = null;
            this.listServers.Location = new System.Drawing.Point(0, 0);
            this.listServers.Name = "listServers";
            this.listServers.SelectedDisplay = null;
            this.listServers.SelectedText = null;
            this.listServers.Size = new System.Drawing.Size(781, 378);
            this.listServers.TabIndex = 0;
            this.listServers.ValueMember = "Value";
            // 
            // MetaDBByServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(781, 538);
            this.MidPanelVisible = true;
            this.Name = "MetaDBByServer";
            this.Text = "MetaDBByServer";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
