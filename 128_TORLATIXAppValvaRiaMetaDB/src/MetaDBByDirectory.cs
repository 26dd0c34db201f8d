/*
 * Shows the project directory records available to the current user in a grid and lets the user
 * pick several of them for indexing. ShowDialog first stores the mode and config and builds the
 * grid columns from m_pdirCols, which a per-language template may override. It then loads the
 * user's records, keeps those on this workstation or typed MSSQL or ORACLE, binds them sorted by
 * PDIR_SortOrder, and shows the form. While the form is open, the Select all and Deselect all
 * buttons change the grid selection. OK saves the config, and afterwards the caller reads the
 * chosen records through ProjectDirs.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Data;
using TORLATIX.Data.UI;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    public class MetaDBByDirectory : BaseDialog
    {
        #region Private constants
        /// <summary>
        /// Scope key passed to every Translation.Txt and Translation.Msg call, so this dialog's
        /// texts are looked up under their own class name.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBByDirectory";
        #endregion

        #region Private fields
        private System.ComponentModel.IContainer components;
        private AdvancedUltraGrid ultraGridProjects;

        /// <summary>
        /// Column definitions for the project grid. ShowDialog passes this list by ref to
        /// OverrideFromTemplate, which may change it, before CreateColumns builds the grid columns
        /// from it. The entries come in three groups: the main connection fields, the same fields
        /// again with an "Alt" or "A." prefix, and then the bookkeeping fields.
        /// </summary>
        private List<CatalogColumn> m_pdirCols = new List<CatalogColumn>
        {
          new CatalogColumn("PDIR_PK", "PrimaryKey", 0, 2, 1, 100, 0, "=PrimaryKey", 999),
          new CatalogColumn("PDIR_Mandator_FK", "Mandator_FK", 0, 18, 1, 100, 0, "=LinkKey", 999),
          new CatalogColumn("PDIR_Key", "Key", 11, 3, 1, 200, 100, "<New Project...>", 999),
          new CatalogColumn("PDIR_Type", "Type", 11, 19, 1, 100, 10, "UKN", 999),
          new CatalogColumn("PDIR_Description", "Description", 11, 3, 1, 300, 100, null, 999),
          new CatalogColumn("PDIR_Usage", "Usage", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_Status", "Status", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_GlobalVisible", "Global visible?", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_WebVisible", "Web visible?", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_ShowInSidebar", "Show in sidebar?", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_Workstation_ID", "Workstation-ID", 0, 3, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_DatabaseType", "Database type", 0, 19, 1, 50, 10, null, 999),
          new CatalogColumn("PDIR_Authentication", "Authentication", 0, 19, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_ServerOrPath", "Server or path", 0, 3, 1, 300, 255, null, 999),
          new CatalogColumn("PDIR_Port", "Port", 0, 3, 1, 50, 10, null, 999),
          new CatalogColumn("PDIR_Service", "Service", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_Database", "Database", 0, 3, 1, 300, 255, null, 999),
          new CatalogColumn("PDIR_DatabaseOption", "Database option", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_User", "User", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_Password", "Password", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_Encrypted", "Encrypted", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_HostDir_REF", "Hostdir_REF", 0, 2, 1, 100, 0, null, 999),
          new CatalogColumn("V_PDIR_DataSource", "Data source", 0, 2, 1, 300, 1000, null, 999),

          new CatalogColumn("PDIR_AltDatabaseType", "A.Database type", 0, 19, 1, 50, 10, null, 999),
          new CatalogColumn("PDIR_AltAuthentication", "A.Authentication", 0, 19, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_AltServerOrPath", "A.Server or path", 0, 3, 1, 300, 255, null, 999),
          new CatalogColumn("PDIR_AltPort", "A.Port", 0, 3, 1, 50, 10, null, 999),
          new CatalogColumn("PDIR_AltService", "A.Service", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_AltDatabase", "A.Database", 0, 3, 1, 300, 255, null, 999),
          new CatalogColumn("PDIR_AltDatabaseOption", "A.Database option", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_AltUser", "A.User", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_AltPassword", "A.Password", 0, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_AltEncrypted", "A.Encrypted", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_AltHostDir_REF", "A.Hostdir_REF", 0, 2, 1, 100, 0, null, 999),
          new CatalogColumn("V_PDIR_AltDataSource", "A.Data source", 0, 2, 1, 300, 1000, null, 999),

          new CatalogColumn("PDIR_GUID_REF", "GUID_REF", 0, 2, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_Ordinal_ID", "Ordinal-ID", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_CreationDate", "Creation date", 11, 3, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_LastDate", "Last date", 0, 3, 1, 50, 0, null, 999),
          new CatalogColumn("PDIR_Owner", "Owner", 11, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_LastUsed", "Last used", 11, 3, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_LastUsedBy", "Last used by", 11, 3, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_LastProcess", "Last process", 11, 3, 1, 200, 0, null, 999),
          new CatalogColumn("PDIR_RecKey1", "Key 1", 11, 3, 1, 100, 100, null, 999),
          new CatalogColumn("PDIR_RecKey2", "Key 2", 11, 3, 1, 100, 100, null, 999),
          new CatalogColumn("PDIR_RecKey3", "Key 3", 11, 3, 1, 100, 100, null, 999),
          new CatalogColumn("PDIR_OrderNumber", "Order number", 11, 3, 1, 100, 50, null, 999),
          new CatalogColumn("PDIR_Memo", "Memo", 0, 3, 1, 500, 2000, null, 999),
          new CatalogColumn("PDIR_SortOrder", "Sort Order", 0, 0, 1, 100, 0, "=MaxOrder", 999),
          new CatalogColumn("PDIR_SysData", "SysData", 0, 0, 1, 100, 0, "=SysData", 999),
          new CatalogColumn("PDIR_Deleted", "Deleted", 0, 0, 1, 100, 0, null, 999),
          new CatalogColumn("PDIR_TimeStamp", "TimeStamp", 0, 0, 1, 100, 0, "=TimeStamp", 999),
        };
        #endregion

        #region Private methods
        /// <summary>
        /// Sets the header texts, the logo and the bottom buttons; S1 and S2 become Select all and
        /// Deselect all, handled by bottomPanel_Button1_Click and bottomPanel_Button2_Click. The
        /// changes are made between SuspendLayout and ResumeLayout so the layout is done once.
        /// </summary>
        private void InitializeResources()
        {
            SuspendLayout();

            TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Index from Directory");
            TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Create or update meta index from system directory source.");
            TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("ProjectManager");

            bottomPanel.S1Button.Visible = true;
            bottomPanel.S1Button.Text = Translation.Txt(CLASS_NAME, "cmdSelectAll", "Select all");
            bottomPanel.S1Button.Enabled = true;

            bottomPanel.S2Button.Visible = true;
            bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdDeselectAll", "Deselect all");
            bottomPanel.S2Button.Enabled = true;

            // Giving the OK button a DialogResult lets the caller test for OK when ShowDialog
            // returns.
            bottomPanel.OKButton.DialogResult = DialogResult.OK;
            bottomPanel.OKButton.Enabled = true;

            ResumeLayout(false);
        }

        /// <summary>
        /// Tests the connection described by a login form. It returns true only when
        /// DataConnectorUI.TryConnect reports AreOK, and false for a null form, a failed attempt or
        /// a missing database name. On success it fills the server data folder field, and also the
        /// local data folder field for MSACCESS. It still returns true when InformationEx reports
        /// the ERROR type, and then both folder fields stay empty.
        /// </summary>
        private bool TryConnect(LoginProperties login)
        {
            if (login != null)
            { 
                // ORACLE may go without a database name; for every other type an empty name shows
                // a warning and the method returns false.
                if (!String.IsNullOrEmpty(login.textDatabaseName.Text) || (DatabaseType)login.comboServerOrFileType.SelectedValue == DatabaseType.ORACLE)
                {
                    ConnectionInfo connectionInfo = login.ConnectionInfo;
                    DataConnectorUI dataConnector = new DataConnectorUI(connectionInfo.DatabaseType, connectionInfo.DataSource, connectionInfo.DatabaseName, connectionInfo.UserName, connectionInfo.Password, connectionInfo.IntegratedSecurity, connectionInfo.Encrypted, connectionInfo.Options);

                    // The folder fields are cleared before the attempt, so a failed connection
                    // leaves them empty rather than showing values from an earlier connection.
                    login.textServerDataFolder.Text = String.Empty;
                    login.textLocalDataFolder.Text = String.Empty;

                    if (dataConnector.TryConnect(false, 5, true) == CheckStateType.AreOK)
                    {
                        if (dataConnector.InformationEx.DatabaseType != DatabaseType.ERROR)
                        {
                            login.textServerDataFolder.Text = dataConnector.InformationEx.ServerDataFolder;

                            if (dataConnector.InformationEx.DatabaseType == DatabaseType.MSACCESS)
                            {
                                login.textLocalDataFolder.Text = dataConnector.InformationEx.ServerDataFolder;
                            }
                        }
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgDbNameNeeded", "Database name needed for this type of connection!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return false;
        }

        /// <summary>
        /// Saves only when ShowDialog received a config; with the default null config nothing is
        /// stored.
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
            // Selects every row in the grid, so ProjectDirs then returns all loaded records.
            ultraGridProjects.Selected.Rows.AddRange((UltraGridRow[])ultraGridProjects.Rows.All);
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            ultraGridProjects.Selected.Rows.Clear();
        }

        /// <summary>
        /// OK only stores the config; the chosen records are read afterwards through ProjectDirs.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            SaveToConfig();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The grid setup steps must stay in this order: the template override changes m_pdirCols,
        /// and the prefixes and simple-grid mode are set before CreateColumns uses the list.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            string lang = ValvaRiaCommon.Application.PresetLanguage();

            ultraGridProjects.SystemDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;
            ultraGridProjects.OverrideFromTemplate(lang, "grid_pdir", ref m_pdirCols);
            ultraGridProjects.ColumnPrefixes = new string[] { "PDIR_", "V_PDIR_" };
            ultraGridProjects.MakeSimpleGrid();
            ultraGridProjects.CreateColumns(m_pdirCols);
            ultraGridProjects.SelectType = SelectType.Extended;

            // Loads the directory records for the current user; the two empty strings are passed
            // to PROJDIRSByUser unchanged.
            var rootDirs = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.PROJDIRSByUser(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, "", "");
            List<PROJDIR> rootDirList = new List<PROJDIR>();
            foreach (var dir in rootDirs)
            {
                // Keeps a record if it belongs to this workstation, or if its type is MSSQL or
                // ORACLE from any workstation. For example, an ORACLE record from another
                // workstation is kept. A record of any other type from another workstation is
                // dropped.
                if (dir.PDIR_Workstation_ID == TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.WorkstationID || dir.PDIR_DatabaseType == "MSSQL" || dir.PDIR_DatabaseType == "ORACLE")
                {
                    rootDirList.Add(dir);
                }
            }

            // The grid binds to this filtered list, so each row's ListObject is one of these
            // PROJDIR instances, which ProjectDirs relies on.
            ultraGridProjects.DataSource = rootDirList;
            ultraGridProjects.Sort = "PDIR_SortOrder";

            // Shows the form only after the grid is filled and returns the dialog result to the
            // caller.
            return base.ShowDialog();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Builds a new list on every read from the rows selected at that moment, in the order the
        /// grid reports them. The list is empty when nothing is selected.
        /// </summary>
        public List<PROJDIR> ProjectDirs
        {
            get
            {
                List<PROJDIR> dirListe = new List<PROJDIR>();

                foreach (UltraGridRow row in ultraGridProjects.Selected.Rows)
                {
                    PROJDIR pdir = (PROJDIR)row.ListObject;
                    dirListe.Add(pdir);
                }
                return dirListe;
            }
        }

        #endregion

        #region Construcion & Destruction
        /// <summary>
        /// Unlike the overload that takes a title, this constructor sets Title to the translated
        /// default.
        /// </summary>
        public MetaDBByDirectory()
        {
            InitializeComponent();

            // Uses the icon of the running executable as the window icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeResources();

            // language defaults:
            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Index from Directory");
        }

        public MetaDBByDirectory(string title) : base(title)
        {
            InitializeComponent();

            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeResources();
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class finish its own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills midPanel, with the header and button panels above and
        /// below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraGridProjects = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridProjects)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(929, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.ultraGridProjects);
            this.midPanel.Size = new System.Drawing.Size(929, 431);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 511);
            this.bottomPanel.Size = new System.Drawing.Size(929, 80);
            // 
            // ultraGridProjects
            // 
            this.ultraGridProjects.CatalogDatabase = null;
            this.ultraGridProjects.ColumnPrefixes = new string[0];
            this.ultraGridProjects.DateFormat = "yyyy-MM-dd";
            this.ultraGridProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridProjects.Filter = null;
            this.ultraGridProjects.GridDataSource = null;
            this.ultraGridProjects.LayoutProfile = null;
            this.ultraGridProjects.Location = new System.Drawing.Point(0, 0);
            this.ultraGridProjects.MetaDatabase = null;
            this.ultraGridProjects.Name = "ultraGridProjects";
            this.ultraGridProjects.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGridProjects.Size = new System.Drawing.Size(929, 431);
            this.ultraGridProjects.Sort = null;
            this.ultraGridProjects.SystemDatabase = null;
            this.ultraGridProjects.TabIndex = 0;
            this.ultraGridProjects.Text = "advancedUltraGrid1";
            this.ultraGridProjects.Title = "advancedUltraGrid1";
            this.ultraGridProjects.UserDatabase = null;
            // 
            // MetaDBByDirectory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(929, 591);
            this.MidPanelVisible = true;
            this.Name = "MetaDBByDirectory";
            this.Text = "MetaDBByDirectory";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridProjects)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
