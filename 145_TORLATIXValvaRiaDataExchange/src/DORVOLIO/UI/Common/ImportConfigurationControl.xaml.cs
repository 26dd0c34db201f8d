/*
 * This wizard page chooses the import target: either a new project name or an existing project to
 * merge into, plus the PACP standard version. Load stores the shared config and fills the
 * controls; Next validates the input and writes the project name, catalog, standard, import schema
 * file, SQLite connection and merge id into that config. Load must run before Next, because Next
 * writes into the config Load stored. Toggling the existing-project box switches between the name
 * entry and the project list.
 */
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    /// <summary>
    /// Interaction logic for ImportConfigurationControl.xaml
    /// </summary>
    public partial class ImportConfigurationControl : UserControl, IAMEControl
    {
        #region Configuration Record

        /// <summary>
        /// This is the shared location of the data-exchange XML config that supplies the import
        /// schema file.
        /// </summary>
        static readonly string CONFIG_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), @"TORLATIX\Common\DataExchange\");

        static readonly string CONFIG_FILE = @"config\\ConfigDataExchange.xml";

        #endregion

        private readonly DORVOLIOForm _dorvolioForm;

        /// <summary>
        /// The field stays null until Load runs.
        /// </summary>
        private DORVOLIOConfig _config;

        public ImportConfigurationControl(DORVOLIOForm lucityForm)
        {
            _dorvolioForm = lucityForm;
            InitializeComponent();
            var dict = new System.Collections.Generic.Dictionary<string, string>();
            // The 8.0 entries are added only when both PACP version features are licensed, and
            // they go first, so index 0 selects 8.0 when licensed and 7.0 otherwise.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(Net.Enums.Modules.DORVOLIO_SELECTIVE_PACP_VERSIONS, Net.Enums.Modules.DORVOLIO_COMPLETE_PACP_VERSIONS).Value == TORLATIX.Net.Enums.LicResult.Valid)
            {
                dict.Add("PACP/LACP/MACP 8.0", "PACP8");
                dict.Add("PACP/LACP/MACP 8.0 (metric)", "PACP8m");
            }
            // Each entry pairs a display label with a standard code.
            dict.Add("PACP/LACP/MACP 7.0", "PACP7");
            dict.Add("PACP/LACP/MACP 7.0 (metric)", "PACP7m");
            dict.Add("PACP/LACP/MACP 6.0", "PACP6");
            dict.Add("PACP/LACP/MACP 6.0 (metric)", "PACP6m");
            CbStandard.ItemsSource = dict;
            CbStandard.SelectedIndex = 0;
        }

        public bool Next(Action success = null)
        {
            if (CheckBoxExistingProject.IsChecked.Value)
            {
                // The name is generated as X followed by a 14-digit yyyyMMddHHmmss timestamp, and
                // the name box is not read.
                _config.ProjectName = "X" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            else
            {
                if (string.IsNullOrWhiteSpace(TxtProjectName.Text))
                {
                    VXMessageBox.Show("Project name cannot be empty");
                    return false;
                }

                // The name must not equal any PDIR_Key in the list. The check is ordinal,
                // case-sensitive and on untrimmed text, so "site1" passes when only "Site1"
                // exists.
                foreach (var projdir in ComboProjectName.Items)
                {
                    if(((PROJDIR)projdir).PDIR_Key==TxtProjectName.Text)
                    {
                        VXMessageBox.Show("Project with given name already exists");
                        return false;
                    }
                }

                _config.ProjectName = TxtProjectName.Text;
            }
            // The catalog box goes to ProjectRootCatalog, but the database paths below use the
            // preset projects root.
            _config.ProjectRootCatalog = TxtProjectCatalog.Text;
            _config.StandardType = CbStandard.SelectedValue.ToString();

            var configInfo = new ConfigInfo() { ConfigPath = CONFIG_PATH, ConfigFile = CONFIG_FILE };
            new LoadConfigFile().LoadFromDataExchangeConfigFile(configInfo);
            _config.ImportSchemaFile = configInfo.ImportSchemaFile;
            _config.DatabaseConnection = new DbConnectionProperties();
            // This must follow the name assignment above, because every user and meta database
            // name and path is derived from ProjectName.
            PrepareDbConnection(_config.DatabaseConnection, _config);
            // If the box is checked but nothing is selected, MergeProjectId stays null, which the
            // Cityworks import turns into Merge false.
            if (CheckBoxExistingProject.IsChecked.GetValueOrDefault() && ComboProjectName.SelectedItem!=null)
            {
                var selectedProjdir = (PROJDIR)ComboProjectName.SelectedItem;
                _config.MergeProjectId = selectedProjdir.PDIR_PK;
                _dorvolioForm.TargetProjectToMergeGuid = selectedProjdir.PDIR_PK;
            }
            else
            {
                _config.MergeProjectId = null;
            }

            // success runs only after every field is set; a failed check returns false without
            // calling it.
            success?.Invoke();
            return true;
        }

        /// <summary>
        /// Builds SQLite user and meta connections in the project folder and copies the system
        /// connection from the application's system connector. For a project Site1 under root R
        /// this gives Site1.db3 and Site1_Meta.db3, keys Site1 and Site1_Meta, path R\Site1 and
        /// server R\Site1\DB.
        /// </summary>
        private void PrepareDbConnection(DbConnectionProperties dbConProp, DORVOLIOConfig config)
        {
            dbConProp.WcuserAutentication = TORLATIX.Data.AuthenticationType.RC2;
            dbConProp.WcuserDbType = TORLATIX.Data.DatabaseType.SQLite;
            dbConProp.WcuserDatabase = config.ProjectName + ".db3";
            dbConProp.WcuserKey = config.ProjectName;
            dbConProp.WcuserPath = Path.Combine(UISettings.Current.Presets_ProjectsRoot, config.ProjectName);
            dbConProp.WcuserServer = Path.Combine(UISettings.Current.Presets_ProjectsRoot, config.ProjectName, "DB");
            dbConProp.WcuserOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
            dbConProp.WcmetaAutentication = TORLATIX.Data.AuthenticationType.RC2;
            dbConProp.WcmetaDbType = TORLATIX.Data.DatabaseType.SQLite;
            dbConProp.WcmetaDatabase = config.ProjectName + "_Meta.db3";
            dbConProp.WcmetaKey = config.ProjectName + "_Meta";
            dbConProp.WcmetaPath = Path.Combine(UISettings.Current.Presets_ProjectsRoot, config.ProjectName);
            dbConProp.WcmetaServer = Path.Combine(UISettings.Current.Presets_ProjectsRoot, config.ProjectName, "DB");
            dbConProp.WcmetaOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
            dbConProp.WcsysDatabase = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName;
            dbConProp.WcsysServer = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DataSource;
            dbConProp.WcsysUsername = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.UserName;
            dbConProp.WcsysPassword = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Password;
            dbConProp.WcsysDbType = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType;
            dbConProp.WcsysAutentication = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Authentication;
            dbConProp.WcsysOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
        }

        #region Load Configuration Methods

        /// <summary>
        /// Loads configuration values from last save
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            _config = config;
            // A blank saved name is replaced by today's date in yyyy_MM_dd format.
            if (string.IsNullOrWhiteSpace(_config.ProjectName))
            {
                TxtProjectName.Text = DateTime.Now.ToString("yyyy_MM_dd");
            }
            else
            {
                TxtProjectName.Text = _config.ProjectName;
            }
            TxtProjectCatalog.Text = UISettings.Current.Presets_ProjectsRoot;
            // Projects are listed with the most recently used first.
            var project = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.OrderByDescending(x => x.PDIR_LastUsed).ToList();
            ComboProjectName.ItemsSource = project;
            SetProjectNameSection();

            // This page offers only Cancel and Next.
            _dorvolioForm.SetVisibilityButtons(cancel: true, help: false, ok: false, next: true);
        }

        private void SetProjectNameSection()
        {
            if(CheckBoxExistingProject.IsChecked.GetValueOrDefault())
            {
                ComboProjectName.Visibility = Visibility.Visible;
                ProjectGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                ComboProjectName.Visibility = Visibility.Collapsed;
                ProjectGrid.Visibility = Visibility.Visible;
            }
            // Every toggle resets the selection to the most recently used project and discards any
            // earlier choice; with no projects the selection becomes null.
            ComboProjectName.SelectedItem = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.OrderByDescending(x => x.PDIR_LastUsed).FirstOrDefault();
        }

        #endregion

        private void CheckBoxExistingProject_Click(object sender, RoutedEventArgs e)
        {
            SetProjectNameSection();
        }
    }
}
