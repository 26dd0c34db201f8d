/*
 * Shows a tabbed properties dialog for the rehab editor. Its Options tab holds delete, logging,
 * view, save, tree and load settings, and two LoginProperties panels hold the default catalog
 * connection and the alternative meta directory connection. ShowDialog keeps the given config in
 * m_config and copies the "[RehabEditor]" entries and both stored connections into the controls
 * before the dialog opens. SaveToConfig reads the controls back, writes the same keys with values
 * in the same order, and saves the config. SaveToConfig runs from the OK button, and from the
 * extra connect button once TryConnect succeeds against the panel of the selected tab.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using System;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// Settings live only in the controls while the dialog is open, and move to and from the config
    /// solely through ShowDialog and SaveToConfig. If a control is added, both methods must agree
    /// on its key and its position in the value array.
    /// </summary>
    public class RehabEditorProperties : TORLATIX.Core.UI.BaseDialog
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt and Translation.Msg call, so each text is
        /// looked up under this class's entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.RehabEditorProperties";

        /// <summary>
        /// Set on the first Dispose call, so later calls return at once and handlers and panels are
        /// not released twice.
        /// </summary>
        bool m_isDisposed = false;

        /// <summary>
        /// Connection shown in loginProperties1. ShowDialog fills it when it is null, and
        /// SaveToConfig replaces it with whatever that panel holds.
        /// </summary>
        private ConnectionInfo m_defaultCatalogInfo = null;
        /// <summary>
        /// Same role as m_defaultCatalogInfo, but for loginProperties2 and the
        /// "AlternativeMetaDirectory" config entry.
        /// </summary>
        private ConnectionInfo m_altMetaDirInfo = null;


        /// <summary>
        /// Replaces the designer texts with translated ones, and sets up the extra bottom button as
        /// the connect-and-save action. It must run after InitializeComponent, because it writes to
        /// controls that InitializeComponent creates.
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();

            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Work Order Method Editor Properties");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Set the properties for the work order method editor.");
            this.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("Properties");

            tabPage1.Text = Translation.Txt(CLASS_NAME, "TxtOptions", "Options");
            tabPage2.Text = Translation.Txt(CLASS_NAME, "TxtDefDatabase", "Default Work Order Database");
            tabPage3.Text = Translation.Txt(CLASS_NAME, "TxtAltMetaDir", "Alternative Meta Directory");

            groupDelete.Text = Translation.Txt(CLASS_NAME, "TxtDelete", "Delete");
            radioDeleteDisabled.Text = Translation.Txt(CLASS_NAME, "TxtDeleteDisabled", "Disabled");
            radioDeleteNewItems.Text = Translation.Txt(CLASS_NAME, "TxtDeleteNewItems", "New items");
            radioDeleteAllItems.Text = Translation.Txt(CLASS_NAME, "TxtDeleteAllItems", "All items");
            groupStrategy.Text = Translation.Txt(CLASS_NAME, "TxtStrategy", "Strategy");
            checkDeleteImmediately.Text = Translation.Txt(CLASS_NAME, "TxtDeleteImmediately", "Delete immediately");

            groupSave.Text = Translation.Txt(CLASS_NAME, "TxtSave", "Save");
            radioSaveDisabled.Text = Translation.Txt(CLASS_NAME, "TxtSaveDisabled", "Disabled");
            radioSaveImmediate.Text = Translation.Txt(CLASS_NAME, "TxtSaveImmediate", "Immediate");
            radioSaveInquire.Text = Translation.Txt(CLASS_NAME, "TxtSaveInquire", "Inquire");

            groupLogging.Text = Translation.Txt(CLASS_NAME, "TxtLogging", "Logging");
            checkLoggingDisabled.Text = Translation.Txt(CLASS_NAME, "TxtLogDisabled", "Disabled");
            checkLoggingNewItems.Text = Translation.Txt(CLASS_NAME, "TxtLogNewItems", "New Items");
            checkLoggingDeletedItems.Text = Translation.Txt(CLASS_NAME, "TxtLogDeletedItems", "Deleted Items");
            checkLoggingSave.Text = Translation.Txt(CLASS_NAME, "TxtLogSave", "Save");
            checkLoggingExports.Text = Translation.Txt(CLASS_NAME, "TxtLogExports", "Exports");

            groupTree.Text = Translation.Txt(CLASS_NAME, "TxtTree", "Tree View");
            labelTreeDepth.Text = Translation.Txt(CLASS_NAME, "TxtTreeDepth", "Tree depth:");

            groupView.Text = Translation.Txt(CLASS_NAME, "TxtView", "View");
            checkViewLogShowAll.Text = Translation.Txt(CLASS_NAME, "TxtLogShowAll", "Logging: Show all");
            checkViewTrashShowAll.Text = Translation.Txt(CLASS_NAME, "TxtTrashShowAll", "Trash: Show all");
            checkViewDisableAltDir.Text = Translation.Txt(CLASS_NAME, "TxtDisableAltDir", "Alternative: Disable Directory");
            checkViewShowDeleted.Text = Translation.Txt(CLASS_NAME, "TxtShowDelete", "Deleted: Show");
            checkViewSwitchMainTab.Text = Translation.Txt(CLASS_NAME, "TxtSwitchMainTab", "Switch Main Tab Register");

            groupLoad.Text = Translation.Txt(CLASS_NAME, "TxtLoad", "Load");
            checkLoadEnforceConstraints.Text = Translation.Txt(CLASS_NAME, "TxtLoadEnforce", "Enforce contraints");


            // The S2 button is turned visible and enabled here, but the tab handler called below
            // overrides Enabled to match the selected tab.
            this.bottomPanel.S2Button.Visible = true;
            this.bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdTryConnect", "Try connect and save");
            this.bottomPanel.S2Button.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Connect");
            this.bottomPanel.S2Button.Enabled = true;

            this.bottomPanel.OKButton.Text = Translation.Txt(CLASS_NAME, "cmdOK", "OK");
            // Because the button carries DialogResult.OK, clicking it closes the modal dialog with
            // OK after bottomPanel_ButtonOK_Click has saved.
            this.bottomPanel.OKButton.DialogResult = DialogResult.OK;
            this.bottomPanel.OKButton.Enabled = true;

            // This sets the initial enabled state of the extra button. The button is enabled only
            // on the connection tabs, so it starts disabled while the Options tab is selected.
            tabControl_SelectedIndexChanged(this.tabControl, new EventArgs());

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets a default translated Title after the resources are in place. The titled overload
        /// passes its title to the base dialog instead.
        /// </summary>
        public RehabEditorProperties()
        {
            InitializeComponent();

            InitializeResources();

            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Properties");
        }

        public RehabEditorProperties(string title)
            : base(title)
        {
            InitializeComponent();

            InitializeResources();
        }

        /// <summary>
        /// Stores the modes and config for later use by SaveToConfig, fills the controls from the
        /// config, presets both login panels, and only then opens the dialog. With a null config,
        /// the controls keep their designer defaults and any connections already assigned to the
        /// properties.
        /// </summary>
        public override DialogResult ShowDialog(TORLATIX.Core.UI.ShowMode showMode, TORLATIX.Core.UI.PresetMode presetMode, BaseConfig config = null)
        {
            m_showMode = showMode;
            m_presetMode = presetMode;
            m_config = config;

            // A caller can assign either connection before ShowDialog. Only a missing one gets a
            // fresh SqlServer ConnectionInfo, so the Preset calls below always receive an object.
            if(DefaultCatalogInfo == null)
            {
                DefaultCatalogInfo = new ConnectionInfo(DatabaseType.SqlServer);
            }

            if(AltMetaDirInfo == null)
            {
                AltMetaDirInfo = new ConnectionInfo(DatabaseType.SqlServer);
            }

            if (config != null)
            {
                // The "Delete" entry holds one flag per radio button, plus the immediate flag, in
                // the order SaveToConfig writes them. All three radios are cleared first. Because
                // these radios share groupDelete, checking a later one unchecks an earlier one.
                // For example, [true, false, true, false] leaves only "All items" checked, and all
                // false leaves none checked.
                object[] values = config.Get("[RehabEditor]", "Delete");
                radioDeleteDisabled.Checked = radioDeleteNewItems.Checked = radioDeleteAllItems.Checked = false;
                if (values.Length > 0 && CoreLib.ToBool(values[0]))
                    radioDeleteDisabled.Checked = true;
                if (values.Length > 1 && CoreLib.ToBool(values[1]))
                    radioDeleteNewItems.Checked = true;
                if (values.Length > 2 && CoreLib.ToBool(values[2]))
                    radioDeleteAllItems.Checked = true;
                if (values.Length > 3)
                    checkDeleteImmediately.Checked = CoreLib.ToBool(values[3]);
                else
                    checkDeleteImmediately.Checked = false;

                // Each missing trailing value falls back to a fixed default. An entry of [true,
                // false] leaves Disabled checked and New Items unchecked, while Deleted Items,
                // Save and Exports come out checked.
                values = config.Get("[RehabEditor]", "Logging");
                if (values.Length > 0)
                    checkLoggingDisabled.Checked = CoreLib.ToBool(values[0]);
                else
                    checkLoggingDisabled.Checked = false;
                if (values.Length > 1)
                    checkLoggingNewItems.Checked = CoreLib.ToBool(values[1]);
                else
                    checkLoggingNewItems.Checked = false;
                if (values.Length > 2)
                    checkLoggingDeletedItems.Checked = CoreLib.ToBool(values[2]);
                else
                    checkLoggingDeletedItems.Checked = true;
                if (values.Length > 3)
                    checkLoggingSave.Checked = CoreLib.ToBool(values[3]);
                else
                    checkLoggingSave.Checked = true;
                if (values.Length > 4)
                    checkLoggingExports.Checked = CoreLib.ToBool(values[4]);
                else
                    checkLoggingExports.Checked = true;

                // As with Logging, a short entry uses the defaults here, so only the
                // disable-directory box comes out checked when the values are missing.
                values = config.Get("[RehabEditor]", "View");
                if (values.Length > 0)
                    checkViewLogShowAll.Checked = CoreLib.ToBool(values[0]);
                else
                    checkViewLogShowAll.Checked = false;
                if (values.Length > 1)
                    checkViewTrashShowAll.Checked = CoreLib.ToBool(values[1]);
                else
                    checkViewTrashShowAll.Checked = false;
                if (values.Length > 2)
                    checkViewDisableAltDir.Checked = CoreLib.ToBool(values[2]);
                else
                    checkViewDisableAltDir.Checked = true;
                if (values.Length > 3)
                    checkViewShowDeleted.Checked = CoreLib.ToBool(values[3]);
                else
                    checkViewShowDeleted.Checked = false;
                if (values.Length > 4)
                    checkViewSwitchMainTab.Checked = CoreLib.ToBool(values[4]);
                else
                    checkViewSwitchMainTab.Checked = false;

                // Works like the Delete radios. If several flags are true, the last one set
                // (Inquire over Immediate over Disabled) ends up checked.
                values = config.Get("[RehabEditor]", "Save");
                radioSaveDisabled.Checked = radioSaveImmediate.Checked = radioSaveInquire.Checked = false;
                if (values.Length > 0 && CoreLib.ToBool(values[0]))
                    radioSaveDisabled.Checked = true;
                if (values.Length > 1 && CoreLib.ToBool(values[1]))
                    radioSaveImmediate.Checked = true;
                if (values.Length > 2 && CoreLib.ToBool(values[2]))
                    radioSaveInquire.Checked = true;

                // The "MethodTree" entry holds the tree depth, then three colors stored as
                // Color.ToArgb integers. A missing color shows as Black.
                values = config.Get("[RehabEditor]", "MethodTree");
                if (values.Length > 0)
                    numTreeDepth.Value = Convert.ToInt32("0" + values[0]);
                if (values.Length > 1)
                    buttonGroupColor.BackColor = System.Drawing.Color.FromArgb(CoreLib.ToInt(values[1]));
                else
                    buttonGroupColor.BackColor = System.Drawing.Color.Black;
                if (values.Length > 2)
                    buttonSequenceColor.BackColor = System.Drawing.Color.FromArgb(CoreLib.ToInt(values[2]));
                else
                    buttonSequenceColor.BackColor = System.Drawing.Color.Black;
                if (values.Length > 3)
                    buttonMethodColor.BackColor = System.Drawing.Color.FromArgb(CoreLib.ToInt(values[3]));
                else
                    buttonMethodColor.BackColor = System.Drawing.Color.Black;

                values = config.Get("[RehabEditor]", "Load");
                if (values.Length > 0)
                    checkLoadEnforceConstraints.Checked = CoreLib.ToBool(values[0]);
                else
                    checkLoadEnforceConstraints.Checked = false;

                // These config-based connections replace the defaults created above.
                // Caller-assigned connections therefore apply only when no config is given.
                DefaultCatalogInfo = LoginProperties.LoadFromConfig(config, "DefaultRehabCatalog");
                AltMetaDirInfo = LoginProperties.LoadFromConfig(config, "AlternativeMetaDirectory");
            }

            // BeforePreset is called before Preset on each panel, and the panel's own save button
            // is then disabled. The connections are stored through this dialog's OK or connect
            // button.
            loginProperties1.BeforePreset(Title);
            loginProperties1.Preset(DefaultCatalogInfo);
            loginProperties1.buttonSaveProperties.Enabled = false;

            loginProperties2.BeforePreset(Title);
            loginProperties2.Preset(AltMetaDirInfo);
            loginProperties2.buttonSaveProperties.Enabled = false;

            return base.ShowDialog();
        }


        /// <summary>
        /// Builds a DataConnectorUI from the panel's current ConnectionInfo and tests it. It
        /// returns false when login is null, which happens on the Options tab. It also returns
        /// false, after a warning, when a non-SQLite connection has no database name, and when the
        /// connection check does not report Ok.
        /// </summary>
        private bool TryConnect(LoginProperties login)
        {
            if (login != null)
            {
                // SQLite is the only type accepted with an empty database name. The SelectedValue
                // cast assumes the type combo is bound to DatabaseType values.
                if (!String.IsNullOrEmpty(login.textDatabaseName.Text) || (DatabaseType)login.comboServerOrFileType.SelectedValue == DatabaseType.SQLite)
                {
                    ConnectionInfo info1 = login.ConnectionInfo;
                    DataConnectorUI dbCon = new DataConnectorUI(info1.DatabaseType, info1.DataSource, info1.DatabaseName, info1.UserName, info1.Password, info1.IntegratedSecurity, info1.Encrypted, info1.Options);
                    // Both folder boxes are cleared before connecting, so a failed attempt leaves
                    // them empty instead of showing results from an earlier connection.
                    login.textServerDataFolder.Text = "";
                    login.textLocalDataFolder.Text = "";
                    if (dbCon.TryConnect() == CheckStateType.Ok)
                    {
                        // Folder details are filled only for server databases. The local folder
                        // repeats the server folder only when the server runs on this machine.
                        if (!dbCon.InformationEx.IsFileDatabase)
                        {
                            login.textServerDataFolder.Text = dbCon.InformationEx.ServerDataFolder;
                            if (dbCon.InformationEx.IsLocalServer)
                                login.textLocalDataFolder.Text = dbCon.InformationEx.ServerDataFolder;
                        }

                        return true;
                    }
                }
                else
                {
                    // After this warning, the caller still shows its own "Connection fails"
                    // message, because false is returned below.
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgDbNameNeeded", "Database name needed for this type of connection!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return false;
        }


        /// <summary>
        /// Always copies both panels' connections into the properties, even when there is no
        /// config, so a caller can read them after the dialog closes. Every entry is written with
        /// ConfigControl.Overwrite, in the value order ShowDialog expects, and then m_config.Save
        /// persists them.
        /// </summary>
        private void SaveToConfig()
        {
            DefaultCatalogInfo = loginProperties1.ConnectionInfo;
            AltMetaDirInfo = loginProperties2.ConnectionInfo;

            if (m_config != null)
            {
                m_config.Set("[RehabEditor]", "Delete", ConfigControl.Overwrite, new object[] { radioDeleteDisabled.Checked, radioDeleteNewItems.Checked, radioDeleteAllItems.Checked, checkDeleteImmediately.Checked });
                m_config.Set("[RehabEditor]", "Logging", ConfigControl.Overwrite, new object[] { checkLoggingDisabled.Checked, checkLoggingNewItems.Checked, checkLoggingDeletedItems.Checked, checkLoggingSave.Checked, checkLoggingExports.Checked });
                m_config.Set("[RehabEditor]", "View", ConfigControl.Overwrite, new object[] { checkViewLogShowAll.Checked, checkViewTrashShowAll.Checked, checkViewDisableAltDir.Checked, checkViewShowDeleted.Checked, checkViewSwitchMainTab.Checked });
                m_config.Set("[RehabEditor]", "Save", ConfigControl.Overwrite, new object[] { radioSaveDisabled.Checked, radioSaveImmediate.Checked, radioSaveInquire.Checked });

                // NumericUpDown.Value is stored as a decimal. ShowDialog reads it back through
                // string concatenation, so no numeric type is needed when it is loaded.
                m_config.Set("[RehabEditor]", "MethodTree", ConfigControl.Overwrite, new object[] { numTreeDepth.Value, buttonGroupColor.BackColor.ToArgb(), buttonSequenceColor.BackColor.ToArgb(), buttonMethodColor.BackColor.ToArgb() });

                m_config.Set("[RehabEditor]", "Load", ConfigControl.Overwrite, new object[] { checkLoadEnforceConstraints.Checked });
                // Null checks keep a missing connection from being written. In practice both
                // properties were just taken from the panels.
                if (DefaultCatalogInfo != null)
                    LoginProperties.SaveToConfig(m_config, DefaultCatalogInfo, "DefaultRehabCatalog");
                if (AltMetaDirInfo != null)
                    LoginProperties.SaveToConfig(m_config, AltMetaDirInfo, "AlternativeMetaDirectory");

                m_config.Save();
            }
        }


        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tab index 1 maps to the default database panel and index 2 to the alternative meta
        /// directory. On the Options tab the button is disabled, since no panel would be chosen.
        /// </summary>
        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            LoginProperties login = null;

            switch (tabControl.SelectedIndex)
            {
                case 1:
                    login = loginProperties1;
                    break;
                case 2:
                    login = loginProperties2;
                    break;
                default:
                    break;
            }

            if (TryConnect(login))
            {
                SaveToConfig();

                // m_playSound is a switch: any nonzero value plays the notify or error sound
                // before the message box.
                if (this.m_playSound != 0)
                    Sound.PlayNotify(true);
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionSuccessful", "Connection successful!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (this.m_playSound != 0)
                    Sound.PlayError(true);
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionFails", "Connection fails!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves before the dialog closes through the OK button's DialogResult. Cancel skips this,
        /// so nothing is written to the config.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            SaveToConfig();
        }

        /// <summary>
        /// Enables the connect button only on tabs 1 and 2, which hold the login panels. Index 0 is
        /// the Options tab. It also runs once from InitializeResources to set the initial state.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((TabControl)sender).SelectedIndex > 0)
                this.bottomPanel.S2Button.Enabled = true;
            else
                this.bottomPanel.S2Button.Enabled = false;
        }

        /// <summary>
        /// One handler serves all three color buttons, identified by sender. Each button's
        /// BackColor is where the chosen color is kept, and SaveToConfig reads it from there. The
        /// dialog opens with the current color, and a cancelled dialog leaves that color unchanged.
        /// </summary>
        private void buttonTreeColor_Click(object sender, EventArgs e)
        {
            if (sender == buttonGroupColor)
            {
                colorDialog.Color = buttonGroupColor.BackColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    buttonGroupColor.BackColor = colorDialog.Color;
            }
            else if (sender == buttonSequenceColor)
            {
                colorDialog.Color = buttonSequenceColor.BackColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    buttonSequenceColor.BackColor = colorDialog.Color;
            }
            else if (sender == buttonMethodColor)
            {
                colorDialog.Color = buttonMethodColor.BackColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    buttonMethodColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Plain accessor over m_defaultCatalogInfo. ShowDialog reads it and may replace it, and
        /// SaveToConfig overwrites it from loginProperties1.
        /// </summary>
        public ConnectionInfo DefaultCatalogInfo
        {
            set { m_defaultCatalogInfo = value; }
            get { return m_defaultCatalogInfo; }
        }

        /// <summary>
        /// Plain accessor over m_altMetaDirInfo, filled and overwritten the same way, using
        /// loginProperties2.
        /// </summary>
        public ConnectionInfo AltMetaDirInfo
        {
            set { m_altMetaDirInfo = value; }
            get { return m_altMetaDirInfo; }
        }


        /// <summary>
        /// Runs at most once because of m_isDisposed. When disposing, it unhooks the handlers wired
        /// by the designer, disposes both login panels and the component container, and then always
        /// defers to the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            if (disposing)
            {
                // Removing handlers with a new delegate works, because delegates to the same
                // method on the same instance compare equal.
                tabControl.SelectedIndexChanged -= new EventHandler(tabControl_SelectedIndexChanged);

                buttonMethodColor.Click -= new EventHandler(buttonTreeColor_Click);
                buttonSequenceColor.Click -= new EventHandler(buttonTreeColor_Click);
                buttonGroupColor.Click -= new EventHandler(buttonTreeColor_Click);

                loginProperties1.Dispose();
                loginProperties2.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tab order matters: index 1 must stay the default database page and index 2 the
        /// alternative directory page, because bottomPanel_Button2_Click and
        /// tabControl_SelectedIndexChanged map to panels by index.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupLoad;
        private System.Windows.Forms.CheckBox checkLoadEnforceConstraints;
        private System.Windows.Forms.GroupBox groupTree;
        private System.Windows.Forms.Label labelTreeDepth;
        private System.Windows.Forms.GroupBox groupSave;
        private System.Windows.Forms.RadioButton radioSaveInquire;
        private System.Windows.Forms.RadioButton radioSaveImmediate;
        private System.Windows.Forms.RadioButton radioSaveDisabled;
        private System.Windows.Forms.GroupBox groupView;
        private System.Windows.Forms.CheckBox checkViewShowDeleted;
        private System.Windows.Forms.CheckBox checkViewDisableAltDir;
        private System.Windows.Forms.CheckBox checkViewLogShowAll;
        private System.Windows.Forms.CheckBox checkViewTrashShowAll;
        private System.Windows.Forms.GroupBox groupLogging;
        private System.Windows.Forms.CheckBox checkLoggingExports;
        private System.Windows.Forms.CheckBox checkLoggingSave;
        private System.Windows.Forms.CheckBox checkLoggingDisabled;
        private System.Windows.Forms.CheckBox checkLoggingDeletedItems;
        private System.Windows.Forms.CheckBox checkLoggingNewItems;
        private System.Windows.Forms.GroupBox groupDelete;
        private System.Windows.Forms.RadioButton radioDeleteAllItems;
        private System.Windows.Forms.RadioButton radioDeleteNewItems;
        private System.Windows.Forms.RadioButton radioDeleteDisabled;
        private System.Windows.Forms.CheckBox checkDeleteImmediately;
        private System.Windows.Forms.GroupBox groupStrategy;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Panel shown on tab index 1, bound to DefaultCatalogInfo and the "DefaultRehabCatalog"
        /// config entry.
        /// </summary>
        private TORLATIX.Data.UI.LoginProperties loginProperties1;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Panel shown on tab index 2, bound to AltMetaDirInfo and the "AlternativeMetaDirectory"
        /// config entry.
        /// </summary>
        private TORLATIX.Data.UI.LoginProperties loginProperties2;
        /// <summary>
        /// Designer range is 2 to 10 with default 5. A depth loaded from the config must fall in
        /// this range for the assignment in ShowDialog to be accepted.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numTreeDepth;
        private System.Windows.Forms.CheckBox checkViewSwitchMainTab;
        private System.Windows.Forms.Button buttonMethodColor;
        private System.Windows.Forms.Button buttonSequenceColor;
        /// <summary>
        /// The BackColor values of the three color buttons form the tree color settings. Each
        /// starts as Black in the designer and in ShowDialog when no value is stored.
        /// </summary>
        private System.Windows.Forms.Button buttonGroupColor;
        private System.Windows.Forms.Label labelMethodColor;
        private System.Windows.Forms.Label labelSequenceColor;
        private System.Windows.Forms.Label labelGroupColor;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupLoad = new System.Windows.Forms.GroupBox();
            this.checkLoadEnforceConstraints = new System.Windows.Forms.CheckBox();
            this.groupTree = new System.Windows.Forms.GroupBox();
            this.buttonMethodColor = new System.Windows.Forms.Button();
            this.buttonSequenceColor = new System.Windows.Forms.Button();
            this.buttonGroupColor = new System.Windows.Forms.Button();
            this.labelMethodColor = new System.Windows.Forms.Label();
            this.labelSequenceColor = new System.Windows.Forms.Label();
            this.labelGroupColor = new System.Windows.Forms.Label();
            this.numTreeDepth = new System.Windows.Forms.NumericUpDown();
            this.labelTreeDepth = new System.Windows.Forms.Label();
            this.groupSave = new System.Windows.Forms.GroupBox();
            this.radioSaveInquire = new System.Windows.Forms.RadioButton();
            this.radioSaveImmediate = new System.Windows.Forms.RadioButton();
            this.radioSaveDisabled = new System.Windows.Forms.RadioButton();
            this.groupView = new System.Windows.Forms.GroupBox();
            this.checkViewSwitchMainTab = new System.Windows.Forms.CheckBox();
            this.checkViewShowDeleted = new System.Windows.Forms.CheckBox();
            this.checkViewDisableAltDir = new System.Windows.Forms.CheckBox();
            this.checkViewLogShowAll = new System.Windows.Forms.CheckBox();
            this.checkViewTrashShowAll = new System.Windows.Forms.CheckBox();
            this.groupLogging = new System.Windows.Forms.GroupBox();
            this.checkLoggingExports = new System.Windows.Forms.CheckBox();
            this.checkLoggingSave = new System.Windows.Forms.CheckBox();
            this.checkLoggingDisabled = new System.Windows.Forms.CheckBox();
            this.checkLoggingDeletedItems = new System.Windows.Forms.CheckBox();
            this.checkLoggingNewItems = new System.Windows.Forms.CheckBox();
            this.groupDelete = new System.Windows.Forms.GroupBox();
            this.radioDeleteAllItems = new System.Windows.Forms.RadioButton();
            this.radioDeleteNewItems = new System.Windows.Forms.RadioButton();
            this.radioDeleteDisabled = new System.Windows.Forms.RadioButton();
            this.checkDeleteImmediately = new System.Windows.Forms.CheckBox();
            this.groupStrategy = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.loginProperties1 = new TORLATIX.Data.UI.LoginProperties();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.loginProperties2 = new TORLATIX.Data.UI.LoginProperties();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupLoad.SuspendLayout();
            this.groupTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTreeDepth)).BeginInit();
            this.groupSave.SuspendLayout();
            this.groupView.SuspendLayout();
            this.groupLogging.SuspendLayout();
            this.groupDelete.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(867, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.tabControl);
            this.midPanel.Size = new System.Drawing.Size(867, 496);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 576);
            this.bottomPanel.Size = new System.Drawing.Size(867, 80);
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.ItemSize = new System.Drawing.Size(250, 25);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(867, 496);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupLoad);
            this.tabPage1.Controls.Add(this.groupTree);
            this.tabPage1.Controls.Add(this.groupSave);
            this.tabPage1.Controls.Add(this.groupView);
            this.tabPage1.Controls.Add(this.groupLogging);
            this.tabPage1.Controls.Add(this.groupDelete);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(859, 463);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Options";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupLoad
            // 
            this.groupLoad.Controls.Add(this.checkLoadEnforceConstraints);
            this.groupLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLoad.Location = new System.Drawing.Point(576, 256);
            this.groupLoad.Name = "groupLoad";
            this.groupLoad.Size = new System.Drawing.Size(264, 192);
            this.groupLoad.TabIndex = 5;
            this.groupLoad.TabStop = false;
            this.groupLoad.Text = "Load";
            // 
            // checkLoadEnforceConstraints
            // 
            this.checkLoadEnforceConstraints.AutoSize = true;
            this.checkLoadEnforceConstraints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoadEnforceConstraints.Location = new System.Drawing.Point(16, 32);
            this.checkLoadEnforceConstraints.Name = "checkLoadEnforceConstraints";
            this.checkLoadEnforceConstraints.Size = new System.Drawing.Size(117, 17);
            this.checkLoadEnforceConstraints.TabIndex = 0;
            this.checkLoadEnforceConstraints.Text = "Enforce constraints";
            this.checkLoadEnforceConstraints.UseVisualStyleBackColor = true;
            // 
            // groupTree
            // 
            this.groupTree.Controls.Add(this.buttonMethodColor);
            this.groupTree.Controls.Add(this.buttonSequenceColor);
            this.groupTree.Controls.Add(this.buttonGroupColor);
            this.groupTree.Controls.Add(this.labelMethodColor);
            this.groupTree.Controls.Add(this.labelSequenceColor);
            this.groupTree.Controls.Add(this.labelGroupColor);
            this.groupTree.Controls.Add(this.numTreeDepth);
            this.groupTree.Controls.Add(this.labelTreeDepth);
            this.groupTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupTree.Location = new System.Drawing.Point(296, 256);
            this.groupTree.Name = "groupTree";
            this.groupTree.Size = new System.Drawing.Size(264, 192);
            this.groupTree.TabIndex = 4;
            this.groupTree.TabStop = false;
            this.groupTree.Text = "Tree View";
            // 
            // buttonMethodColor
            // 
            this.buttonMethodColor.BackColor = System.Drawing.Color.Black;
            this.buttonMethodColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMethodColor.Location = new System.Drawing.Point(129, 147);
            this.buttonMethodColor.Name = "buttonMethodColor";
            this.buttonMethodColor.Size = new System.Drawing.Size(119, 24);
            this.buttonMethodColor.TabIndex = 7;
            this.buttonMethodColor.Text = "...";
            this.buttonMethodColor.UseVisualStyleBackColor = false;
            this.buttonMethodColor.Click += new System.EventHandler(this.buttonTreeColor_Click);
            // 
            // buttonSequenceColor
            // 
            this.buttonSequenceColor.BackColor = System.Drawing.Color.Black;
            this.buttonSequenceColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSequenceColor.Location = new System.Drawing.Point(129, 110);
            this.buttonSequenceColor.Name = "buttonSequenceColor";
            this.buttonSequenceColor.Size = new System.Drawing.Size(119, 24);
            this.buttonSequenceColor.TabIndex = 5;
            this.buttonSequenceColor.Text = "...";
            this.buttonSequenceColor.UseVisualStyleBackColor = false;
            this.buttonSequenceColor.Click += new System.EventHandler(this.buttonTreeColor_Click);
            // 
            // buttonGroupColor
            // 
            this.buttonGroupColor.BackColor = System.Drawing.Color.Black;
            this.buttonGroupColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGroupColor.Location = new System.Drawing.Point(129, 71);
            this.buttonGroupColor.Name = "buttonGroupColor";
            this.buttonGroupColor.Size = new System.Drawing.Size(119, 24);
            this.buttonGroupColor.TabIndex = 3;
            this.buttonGroupColor.Text = "...";
            this.buttonGroupColor.UseVisualStyleBackColor = false;
            this.buttonGroupColor.Click += new System.EventHandler(this.buttonTreeColor_Click);
            // 
            // labelMethodColor
            // 
            this.labelMethodColor.AutoSize = true;
            this.labelMethodColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMethodColor.Location = new System.Drawing.Point(13, 151);
            this.labelMethodColor.Name = "labelMethodColor";
            this.labelMethodColor.Size = new System.Drawing.Size(91, 16);
            this.labelMethodColor.TabIndex = 6;
            this.labelMethodColor.Text = "Method Color:";
            // 
            // labelSequenceColor
            // 
            this.labelSequenceColor.AutoSize = true;
            this.labelSequenceColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSequenceColor.Location = new System.Drawing.Point(13, 114);
            this.labelSequenceColor.Name = "labelSequenceColor";
            this.labelSequenceColor.Size = new System.Drawing.Size(108, 16);
            this.labelSequenceColor.TabIndex = 4;
            this.labelSequenceColor.Text = "Sequence Color:";
            // 
            // labelGroupColor
            // 
            this.labelGroupColor.AutoSize = true;
            this.labelGroupColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupColor.Location = new System.Drawing.Point(13, 75);
            this.labelGroupColor.Name = "labelGroupColor";
            this.labelGroupColor.Size = new System.Drawing.Size(83, 16);
            this.labelGroupColor.TabIndex = 2;
            this.labelGroupColor.Text = "Group Color:";
            // 
            // numTreeDepth
            // 
            this.numTreeDepth.Location = new System.Drawing.Point(128, 32);
            this.numTreeDepth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTreeDepth.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numTreeDepth.Name = "numTreeDepth";
            this.numTreeDepth.Size = new System.Drawing.Size(120, 22);
            this.numTreeDepth.TabIndex = 1;
            this.numTreeDepth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelTreeDepth
            // 
            this.labelTreeDepth.AutoSize = true;
            this.labelTreeDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTreeDepth.Location = new System.Drawing.Point(16, 32);
            this.labelTreeDepth.Name = "labelTreeDepth";
            this.labelTreeDepth.Size = new System.Drawing.Size(79, 16);
            this.labelTreeDepth.TabIndex = 0;
            this.labelTreeDepth.Text = "Tree Depth:";
            // 
            // groupSave
            // 
            this.groupSave.Controls.Add(this.radioSaveInquire);
            this.groupSave.Controls.Add(this.radioSaveImmediate);
            this.groupSave.Controls.Add(this.radioSaveDisabled);
            this.groupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupSave.Location = new System.Drawing.Point(16, 256);
            this.groupSave.Name = "groupSave";
            this.groupSave.Size = new System.Drawing.Size(264, 192);
            this.groupSave.TabIndex = 3;
            this.groupSave.TabStop = false;
            this.groupSave.Text = "Save";
            // 
            // radioSaveInquire
            // 
            this.radioSaveInquire.AutoSize = true;
            this.radioSaveInquire.Checked = true;
            this.radioSaveInquire.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSaveInquire.Location = new System.Drawing.Point(24, 96);
            this.radioSaveInquire.Name = "radioSaveInquire";
            this.radioSaveInquire.Size = new System.Drawing.Size(57, 17);
            this.radioSaveInquire.TabIndex = 2;
            this.radioSaveInquire.TabStop = true;
            this.radioSaveInquire.Text = "Inquire";
            this.radioSaveInquire.UseVisualStyleBackColor = true;
            // 
            // radioSaveImmediate
            // 
            this.radioSaveImmediate.AutoSize = true;
            this.radioSaveImmediate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSaveImmediate.Location = new System.Drawing.Point(24, 64);
            this.radioSaveImmediate.Name = "radioSaveImmediate";
            this.radioSaveImmediate.Size = new System.Drawing.Size(73, 17);
            this.radioSaveImmediate.TabIndex = 1;
            this.radioSaveImmediate.Text = "Immediate";
            this.radioSaveImmediate.UseVisualStyleBackColor = true;
            // 
            // radioSaveDisabled
            // 
            this.radioSaveDisabled.AutoSize = true;
            this.radioSaveDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSaveDisabled.Location = new System.Drawing.Point(24, 32);
            this.radioSaveDisabled.Name = "radioSaveDisabled";
            this.radioSaveDisabled.Size = new System.Drawing.Size(66, 17);
            this.radioSaveDisabled.TabIndex = 0;
            this.radioSaveDisabled.Text = "Disabled";
            this.radioSaveDisabled.UseVisualStyleBackColor = true;
            // 
            // groupView
            // 
            this.groupView.Controls.Add(this.checkViewSwitchMainTab);
            this.groupView.Controls.Add(this.checkViewShowDeleted);
            this.groupView.Controls.Add(this.checkViewDisableAltDir);
            this.groupView.Controls.Add(this.checkViewLogShowAll);
            this.groupView.Controls.Add(this.checkViewTrashShowAll);
            this.groupView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupView.Location = new System.Drawing.Point(576, 16);
            this.groupView.Name = "groupView";
            this.groupView.Size = new System.Drawing.Size(264, 224);
            this.groupView.TabIndex = 2;
            this.groupView.TabStop = false;
            this.groupView.Text = "View";
            // 
            // checkViewSwitchMainTab
            // 
            this.checkViewSwitchMainTab.AutoSize = true;
            this.checkViewSwitchMainTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkViewSwitchMainTab.Location = new System.Drawing.Point(16, 160);
            this.checkViewSwitchMainTab.Name = "checkViewSwitchMainTab";
            this.checkViewSwitchMainTab.Size = new System.Drawing.Size(148, 17);
            this.checkViewSwitchMainTab.TabIndex = 4;
            this.checkViewSwitchMainTab.Text = "Switch Main Tab Register";
            this.checkViewSwitchMainTab.UseVisualStyleBackColor = true;
            // 
            // checkViewShowDeleted
            // 
            this.checkViewShowDeleted.AutoSize = true;
            this.checkViewShowDeleted.Enabled = false;
            this.checkViewShowDeleted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkViewShowDeleted.Location = new System.Drawing.Point(16, 128);
            this.checkViewShowDeleted.Name = "checkViewShowDeleted";
            this.checkViewShowDeleted.Size = new System.Drawing.Size(96, 17);
            this.checkViewShowDeleted.TabIndex = 3;
            this.checkViewShowDeleted.Text = "Deleted: Show";
            this.checkViewShowDeleted.UseVisualStyleBackColor = true;
            // 
            // checkViewDisableAltDir
            // 
            this.checkViewDisableAltDir.AutoSize = true;
            this.checkViewDisableAltDir.Checked = true;
            this.checkViewDisableAltDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkViewDisableAltDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkViewDisableAltDir.Location = new System.Drawing.Point(16, 96);
            this.checkViewDisableAltDir.Name = "checkViewDisableAltDir";
            this.checkViewDisableAltDir.Size = new System.Drawing.Size(162, 17);
            this.checkViewDisableAltDir.TabIndex = 2;
            this.checkViewDisableAltDir.Text = "Alternative: Disable Directory";
            this.checkViewDisableAltDir.UseVisualStyleBackColor = true;
            // 
            // checkViewLogShowAll
            // 
            this.checkViewLogShowAll.AutoSize = true;
            this.checkViewLogShowAll.Checked = true;
            this.checkViewLogShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkViewLogShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkViewLogShowAll.Location = new System.Drawing.Point(16, 32);
            this.checkViewLogShowAll.Name = "checkViewLogShowAll";
            this.checkViewLogShowAll.Size = new System.Drawing.Size(110, 17);
            this.checkViewLogShowAll.TabIndex = 0;
            this.checkViewLogShowAll.Text = "Logging: Show all";
            this.checkViewLogShowAll.UseVisualStyleBackColor = true;
            // 
            // checkViewTrashShowAll
            // 
            this.checkViewTrashShowAll.AutoSize = true;
            this.checkViewTrashShowAll.Checked = true;
            this.checkViewTrashShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkViewTrashShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkViewTrashShowAll.Location = new System.Drawing.Point(16, 64);
            this.checkViewTrashShowAll.Name = "checkViewTrashShowAll";
            this.checkViewTrashShowAll.Size = new System.Drawing.Size(99, 17);
            this.checkViewTrashShowAll.TabIndex = 1;
            this.checkViewTrashShowAll.Text = "Trash: Show all";
            this.checkViewTrashShowAll.UseVisualStyleBackColor = true;
            // 
            // groupLogging
            // 
            this.groupLogging.Controls.Add(this.checkLoggingExports);
            this.groupLogging.Controls.Add(this.checkLoggingSave);
            this.groupLogging.Controls.Add(this.checkLoggingDisabled);
            this.groupLogging.Controls.Add(this.checkLoggingDeletedItems);
            this.groupLogging.Controls.Add(this.checkLoggingNewItems);
            this.groupLogging.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLogging.Location = new System.Drawing.Point(296, 16);
            this.groupLogging.Name = "groupLogging";
            this.groupLogging.Size = new System.Drawing.Size(264, 224);
            this.groupLogging.TabIndex = 1;
            this.groupLogging.TabStop = false;
            this.groupLogging.Text = "Logging";
            // 
            // checkLoggingExports
            // 
            this.checkLoggingExports.AutoSize = true;
            this.checkLoggingExports.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoggingExports.Location = new System.Drawing.Point(16, 160);
            this.checkLoggingExports.Name = "checkLoggingExports";
            this.checkLoggingExports.Size = new System.Drawing.Size(61, 17);
            this.checkLoggingExports.TabIndex = 5;
            this.checkLoggingExports.Text = "Exports";
            this.checkLoggingExports.UseVisualStyleBackColor = true;
            // 
            // checkLoggingSave
            // 
            this.checkLoggingSave.AutoSize = true;
            this.checkLoggingSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoggingSave.Location = new System.Drawing.Point(16, 128);
            this.checkLoggingSave.Name = "checkLoggingSave";
            this.checkLoggingSave.Size = new System.Drawing.Size(51, 17);
            this.checkLoggingSave.TabIndex = 4;
            this.checkLoggingSave.Text = "Save";
            this.checkLoggingSave.UseVisualStyleBackColor = true;
            // 
            // checkLoggingDisabled
            // 
            this.checkLoggingDisabled.AutoSize = true;
            this.checkLoggingDisabled.Checked = true;
            this.checkLoggingDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLoggingDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoggingDisabled.Location = new System.Drawing.Point(16, 32);
            this.checkLoggingDisabled.Name = "checkLoggingDisabled";
            this.checkLoggingDisabled.Size = new System.Drawing.Size(67, 17);
            this.checkLoggingDisabled.TabIndex = 0;
            this.checkLoggingDisabled.Text = "Disabled";
            this.checkLoggingDisabled.UseVisualStyleBackColor = true;
            // 
            // checkLoggingDeletedItems
            // 
            this.checkLoggingDeletedItems.AutoSize = true;
            this.checkLoggingDeletedItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoggingDeletedItems.Location = new System.Drawing.Point(16, 96);
            this.checkLoggingDeletedItems.Name = "checkLoggingDeletedItems";
            this.checkLoggingDeletedItems.Size = new System.Drawing.Size(91, 17);
            this.checkLoggingDeletedItems.TabIndex = 2;
            this.checkLoggingDeletedItems.Text = "Deleted Items";
            this.checkLoggingDeletedItems.UseVisualStyleBackColor = true;
            // 
            // checkLoggingNewItems
            // 
            this.checkLoggingNewItems.AutoSize = true;
            this.checkLoggingNewItems.Checked = true;
            this.checkLoggingNewItems.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLoggingNewItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLoggingNewItems.Location = new System.Drawing.Point(16, 64);
            this.checkLoggingNewItems.Name = "checkLoggingNewItems";
            this.checkLoggingNewItems.Size = new System.Drawing.Size(76, 17);
            this.checkLoggingNewItems.TabIndex = 1;
            this.checkLoggingNewItems.Text = "New Items";
            this.checkLoggingNewItems.UseVisualStyleBackColor = true;
            // 
            // groupDelete
            // 
            this.groupDelete.Controls.Add(this.radioDeleteAllItems);
            this.groupDelete.Controls.Add(this.radioDeleteNewItems);
            this.groupDelete.Controls.Add(this.radioDeleteDisabled);
            this.groupDelete.Controls.Add(this.checkDeleteImmediately);
            this.groupDelete.Controls.Add(this.groupStrategy);
            this.groupDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDelete.Location = new System.Drawing.Point(16, 16);
            this.groupDelete.Name = "groupDelete";
            this.groupDelete.Size = new System.Drawing.Size(264, 224);
            this.groupDelete.TabIndex = 0;
            this.groupDelete.TabStop = false;
            this.groupDelete.Text = "Delete";
            // 
            // radioDeleteAllItems
            // 
            this.radioDeleteAllItems.AutoSize = true;
            this.radioDeleteAllItems.Checked = true;
            this.radioDeleteAllItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDeleteAllItems.Location = new System.Drawing.Point(24, 96);
            this.radioDeleteAllItems.Name = "radioDeleteAllItems";
            this.radioDeleteAllItems.Size = new System.Drawing.Size(64, 17);
            this.radioDeleteAllItems.TabIndex = 2;
            this.radioDeleteAllItems.TabStop = true;
            this.radioDeleteAllItems.Text = "All Items";
            this.radioDeleteAllItems.UseVisualStyleBackColor = true;
            // 
            // radioDeleteNewItems
            // 
            this.radioDeleteNewItems.AutoSize = true;
            this.radioDeleteNewItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDeleteNewItems.Location = new System.Drawing.Point(24, 64);
            this.radioDeleteNewItems.Name = "radioDeleteNewItems";
            this.radioDeleteNewItems.Size = new System.Drawing.Size(75, 17);
            this.radioDeleteNewItems.TabIndex = 1;
            this.radioDeleteNewItems.Text = "New Items";
            this.radioDeleteNewItems.UseVisualStyleBackColor = true;
            // 
            // radioDeleteDisabled
            // 
            this.radioDeleteDisabled.AutoSize = true;
            this.radioDeleteDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDeleteDisabled.Location = new System.Drawing.Point(24, 32);
            this.radioDeleteDisabled.Name = "radioDeleteDisabled";
            this.radioDeleteDisabled.Size = new System.Drawing.Size(66, 17);
            this.radioDeleteDisabled.TabIndex = 0;
            this.radioDeleteDisabled.Text = "Disabled";
            this.radioDeleteDisabled.UseVisualStyleBackColor = true;
            // 
            // checkDeleteImmediately
            // 
            this.checkDeleteImmediately.AutoSize = true;
            this.checkDeleteImmediately.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDeleteImmediately.Location = new System.Drawing.Point(24, 192);
            this.checkDeleteImmediately.Name = "checkDeleteImmediately";
            this.checkDeleteImmediately.Size = new System.Drawing.Size(114, 17);
            this.checkDeleteImmediately.TabIndex = 5;
            this.checkDeleteImmediately.Text = "Delete immediately";
            this.checkDeleteImmediately.UseVisualStyleBackColor = true;
            // 
            // groupStrategy
            // 
            this.groupStrategy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupStrategy.Location = new System.Drawing.Point(8, 160);
            this.groupStrategy.Name = "groupStrategy";
            this.groupStrategy.Size = new System.Drawing.Size(200, 16);
            this.groupStrategy.TabIndex = 4;
            this.groupStrategy.TabStop = false;
            this.groupStrategy.Text = "Strategy";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.loginProperties1);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(626, 179);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Default Rehab Database";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // loginProperties1
            // 
            this.loginProperties1.AdvancedList_SelectedIndexChanged = null;
            this.loginProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginProperties1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loginProperties1.Location = new System.Drawing.Point(3, 3);
            this.loginProperties1.Margin = new System.Windows.Forms.Padding(0);
            this.loginProperties1.Name = "loginProperties1";
            this.loginProperties1.OnDatabaseTypeChanged = null;
            this.loginProperties1.OnServerOrPathChanged = null;
            this.loginProperties1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.loginProperties1.ProjectsPath = "C:\\";
            this.loginProperties1.ServerOrPath = "";
            this.loginProperties1.ServerTypeMask = 15;
            this.loginProperties1.Size = new System.Drawing.Size(620, 173);
            this.loginProperties1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.loginProperties2);
            this.tabPage3.Location = new System.Drawing.Point(4, 29);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(626, 179);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Alternative Meta Directory";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // loginProperties2
            // 
            this.loginProperties2.AdvancedList_SelectedIndexChanged = null;
            this.loginProperties2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginProperties2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loginProperties2.Location = new System.Drawing.Point(3, 3);
            this.loginProperties2.Margin = new System.Windows.Forms.Padding(0);
            this.loginProperties2.Name = "loginProperties2";
            this.loginProperties2.OnDatabaseTypeChanged = null;
            this.loginProperties2.OnServerOrPathChanged = null;
            this.loginProperties2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.loginProperties2.ProjectsPath = "C:\\";
            this.loginProperties2.ServerOrPath = "";
            this.loginProperties2.ServerTypeMask = 15;
            this.loginProperties2.Size = new System.Drawing.Size(620, 173);
            this.loginProperties2.TabIndex = 0;
            // 
            // RehabEditorProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(867, 656);
            this.MidPanelVisible = true;
            this.Name = "RehabEditorProperties";
            this.Text = "RehabEditorProperties";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupLoad.ResumeLayout(false);
            this.groupLoad.PerformLayout();
            this.groupTree.ResumeLayout(false);
            this.groupTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTreeDepth)).EndInit();
            this.groupSave.ResumeLayout(false);
            this.groupSave.PerformLayout();
            this.groupView.ResumeLayout(false);
            this.groupView.PerformLayout();
            this.groupLogging.ResumeLayout(false);
            this.groupLogging.PerformLayout();
            this.groupDelete.ResumeLayout(false);
            this.groupDelete.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
