/*
 * A dialog that lists catalog directory entries in a grid so the user can pick one to copy or
 * clone. ShowDialog builds the grid columns from a fixed column list and reads a view flag from
 * the config. It then loads catalogs from the main system database and, if configured, from an
 * alternative catalog directory, and binds the combined array to the grid before showing the form.
 * Double-clicking a row or pressing OK closes the dialog with OK. The caller then reads
 * CatalogDirectory, which returns the grid's current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.UI
{
    public class CatalogEditorCopy : BaseDialog
    {
        #region Constants

        /// <summary>
        /// Passed as the first argument to every Translation.Txt call here, each with its own key
        /// and a fallback text, so renaming it changes the scope used for every text lookup in this
        /// dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.CatalogEditorCopy";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Set on the first Dispose call so that later calls return at once and the grid and
        /// container are not released twice.
        /// </summary>
        private bool m_isDisposed;

        private System.ComponentModel.IContainer components;

        private AdvancedUltraGrid ultraGrid;
        /// <summary>
        /// Column definitions handed to CreateColumns in ShowDialog; every name starts with CDIR_,
        /// matching the ColumnPrefixes set there. The Alt entries reuse the captions of their
        /// non-Alt counterparts, for example "Database Type" twice, so two headers can read the
        /// same.
        /// </summary>
        private List<CatalogColumn> m_catDirCols = new List<CatalogColumn>
        {
            new CatalogColumn("CDIR_PK", "PrimaryKey", 0, 0, 0, 0, 50, null, 999),
            new CatalogColumn("CDIR_Mandator_FK", "Mandator_FK", 0, 0, 0, 0, 50, null, 999),
            new CatalogColumn("CDIR_Key", "Key", 1, 0, 0, 250, 50, null, 999),
            new CatalogColumn("CDIR_Country", "Country", 0, 0, 0, 0, 10, null, 999),
            new CatalogColumn("CDIR_Language", "Language", 0, 0, 0, 0, 10, null, 999),
            new CatalogColumn("CDIR_BaseType", "Base type", 0, 0, 0, 0, 50, null, 999),
            new CatalogColumn("CDIR_CustomType", "Custom type", 0, 0, 0, 0, 50, null, 999),
            new CatalogColumn("CDIR_ObjectType", "Object type", 0, 0, 0, 0, 10, null, 999),
            new CatalogColumn("CDIR_Version", "Version", 1, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Description", "Description", 1, 0, 0, 500, 50, null, 999),
            new CatalogColumn("CDIR_Server", "Server", 1, 0, 0, -1, 50, null, 999),
            new CatalogColumn("CDIR_Installed", "Is Installed?", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_Visible", "Is Visible?", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_WebVisible", "Is Web Visible?", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_ShowInSidebar", "Show in Sidebar?", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_Usage", "Usage", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Status", "Status", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Owner", "Owner", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Workstation_ID", "Workstation-ID", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_DatabaseType", "Database Type", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Authentication", "Authentication", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_ServerOrPath", "Server or Path", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Port", "Port", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Service", "Service", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Database", "Database", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_DatabaseOption", "DB-Option", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_User", "User", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Password", "Password", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Encrypted", "Encrypted", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_HostDir_REF", "HostDir_REF", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltDatabaseType", "Database Type", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltAuthentication", "Authentication", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltServerOrPath", "Server or Path", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltPort", "Port", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltService", "Service", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltDatabase", "Database", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltDatabaseOption", "DB-Option", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltUser", "User", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltPassword", "Password", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltEncrypted", "Encrypted", 0, 0, 7, 100, 50, null, 999),
            new CatalogColumn("CDIR_AltHostDir_REF", "HostDir_REF", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Profile_REF", "Profile_REF", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_GUID_REF", "GUID_REF", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Ordinal_ID", "Ordinal-ID", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_CreationDate", "Creation Date", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_LastDate", "Last Date", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_LastUsed", "Last Used", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_LastUsedBy", "Last Used By", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_LastProcess", "Last Process", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_Lang_REF", "Lang_REF", 0, 0, 0, 100, 50, null, 999),
            new CatalogColumn("CDIR_SortOrder", "Sort Order", 18, 0, 1, 100, 50, null, 999),
            new CatalogColumn("CDIR_SysData", "SysData", 18, 0, 1, 100, 50, null, 999),
            new CatalogColumn("CDIR_Deleted", "Deleted", 18, 0, 1, 100, 50, null, 999),
            new CatalogColumn("CDIR_TimeStamp", "TimeStamp", 18, 0, 1, 100, 50, null, 999),
            new CatalogColumn("CDIR_Control", "Control", 18, 0, 1, 100, 50, null, 999),
        };

        #endregion Fields

        #region Construction

        /// <summary>
        /// Sets Title from a translated string, while the title-taking constructor leaves the title
        /// to the base class.
        /// </summary>
        public CatalogEditorCopy()
        {
            InitializeComponent();
            InitializeResources();
            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Copy/Clone Catalog");
        }

        public CatalogEditorCopy(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Rebuilds the grid columns and reloads both catalog sources on every call, then shows the
        /// form modally. The modes and config are kept in base-class fields.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            this.ultraGrid.ColumnPrefixes = new string[] { "CDIR_" };
            this.ultraGrid.MakeSimpleGrid(null);
            this.ultraGrid.CreateColumns(m_catDirCols, 0);

            bool showOnlyUserModifiableCatalogs = false;
            CATDIR[] userCatalogs = null;

            if (config != null)
            {
                // The View entry is read as an array, and only its third element decides the
                // user-only view. With two or fewer elements, or with no config, the flag stays
                // false and the main catalogs are shown.
                var dbSettings = config.Get("[CatalogEditor]", "View");
                if (dbSettings.Length > 2)
                    showOnlyUserModifiableCatalogs = CoreLib.ToBool(dbSettings[2]);
            }

            // The alternative catalog directory holds the user catalogs, so it is read for both
            // views.
            if (config != null)
            {
                // Without a valid connection here, userCatalogs stays null. If the user-only view
                // is also set, the grid is then bound to an empty array.
                var connectionInfo = LoginProperties.LoadFromConfig(config, "AlternativeCatalogDirectory");
                if (ConnectionInfo.IsValid(connectionInfo))
                {
                    // The alternative connection is wrapped into a connector for the WCSYS
                    // database, which SystemDatabase queries for its catalog directory.
                    var wcsys = new SystemDatabase(new DataConnector(new DataConnector(connectionInfo), "WCSYS", true), false);
                    // Sorted by the catalog key, like the main database query below, so each block
                    // is ordered by key on its own.
                    userCatalogs = wcsys.CATDIRS(null, "T0.CDIR_Key", 0, 0);
                }
            }

            // The main system database is listed first unless the view is limited to
            // user-modifiable catalogs; catalogs from the alternative directory are appended
            // after it, so the grid shows both sets in one list.
            CATDIR[] catalogs = showOnlyUserModifiableCatalogs ? new CATDIR[0] : TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(null, "T0.CDIR_Key", 0, 0);
            // Appends the user catalogs after the main ones. For example, 5 main and 3 user
            // catalogs give 8 rows, with the main 5 first.
            if (userCatalogs != null)
                ArrayExtensions.Add(ref catalogs, userCatalogs, false);

            this.ultraGrid.DataSource = catalogs;

            // Calls the parameterless base overload, so the result is whatever the OK button or a
            // row double-click sets.
            return base.ShowDialog();
        }

        #endregion Methods

        #region Callbacks

        /// <summary>
        /// Left empty, so this button has no action of its own in this dialog.
        /// </summary>
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty, so the OK result relies on the DialogResult that InitializeResources assigns to
        /// the OK button.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        #endregion Callbacks

        /// <summary>
        /// Setting DialogResult on a modal form closes it. This lets a double-click pick a row
        /// without pressing OK.
        /// </summary>
        private void ultraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #region Properties

        public CATDIR CatalogDirectory
        {
            get
            {
                // Casts the binding source's current item to CATDIR. Callers should read it after
                // ShowDialog returns OK, while the grid still holds the bound array.
                return (CATDIR)this.ultraGrid.BindingSource.Current;
            }
        }

        #endregion Properties

        #region Dispose

        /// <summary>
        /// The Dispose pattern: the grid and component container are released only when disposing
        /// is true, and the base class always gets the call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;
            if (disposing)
            {
                // Detaches the double-click handler before the grid is disposed, so the grid keeps
                // no reference back to this form.
                this.ultraGrid.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);
                if (this.ultraGrid != null)
                    this.ultraGrid.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer

        /// <summary>
        /// Designer layout: the three panels stack to the client height, 80 + 512 + 80 = 672, with
        /// the bottom panel at y = 592. The grid fills the 1018 x 512 mid panel. BeginInit/EndInit
        /// and Suspend/ResumeLayout bracket the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ultraGrid = new AdvancedUltraGrid();
            midPanel.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)ultraGrid).BeginInit();
            SuspendLayout();
            //
            // topPanel
            //
            topPanel.Size = new Size(1018, 80);
            //
            // midPanel
            //
            midPanel.Controls.Add(this.ultraGrid);
            midPanel.Size = new Size(1018, 512);
            //
            // bottomPanel
            //
            bottomPanel.Location = new Point(0, 592);
            bottomPanel.Size = new Size(1018, 80);
            //
            // ultraGrid
            //
            this.ultraGrid.CatalogDatabase = null;
            this.ultraGrid.ColumnPrefixes = new string[0];
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid.DisplayLayout.Appearance = appearance1;
            this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid.Filter = null;
            this.ultraGrid.LayoutProfile = null;
            this.ultraGrid.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid.MetaDatabase = null;
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGrid.Size = new System.Drawing.Size(1018, 512);
            this.ultraGrid.Sort = null;
            this.ultraGrid.SystemDatabase = null;
            this.ultraGrid.TabIndex = 0;
            this.ultraGrid.Text = "advancedUltraGrid1";
            this.ultraGrid.UserDatabase = null;
            this.ultraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);
            //
            // CatalogEditorCopy
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BottomPanelVisible = true;
            ButtonCancelVisible = true;
            ButtonHelpVisible = true;
            ButtonOKVisible = true;
            ClientSize = new Size(1018, 672);
            MidPanelVisible = true;
            Name = "CatalogEditorCopy";
            Text = "CatalogEditorCopy";
            TopPanelVisible = true;
            midPanel.ResumeLayout(false);
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)ultraGrid).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer

        /// <summary>
        /// Sets the translated header texts and logo, and makes the OK button return OK. The
        /// constructors call this after InitializeComponent.
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();

            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Copy(Clone) Catalog");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Create a cloned copy of an existing catalog.");
            this.TopLogo = Resources.DialogIcon48x48("CatalogCopy");

            // Gives the OK button its dialog result here, because bottomPanel_ButtonOK_Click is
            // empty and sets none.
            bottomPanel.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            bottomPanel.OKButton.Enabled = true;

            this.ResumeLayout(false);
        }
    }
}
