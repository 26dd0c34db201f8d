/*
 * Start window of the converter. The constructor sets up the application environment behind a
 * loading box and puts the entry assembly's version in the title. Two buttons pick a direction and
 * hand it to DoExchange, which runs that direction's preparation and then opens the data exchange
 * Wizard modally. Exporting first asks for a VisionReport database, registers it and makes it the
 * current project. Importing needs no preparation.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using ValvaRia.DataExchange.App.Features;
using ValvaRia.DataExchange.App.Infrastracture;
using ValvaRia.DataExchange.App.Infrastracture.Events;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.SplashScreen;

namespace ValvaRia.DataExchange.App
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used as the translation scope, so every Translation.Txt key below is looked up under
        /// this class name.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.DataExchange.App.MainWindow";
        private const string DataExchangeApplicationName = "VisionReport II Project Data Converter V";
        
        public MainWindow()
        {
            InitializeComponent();
            LoadingBoxGateway.Show(this, "loading", 0 );

            Settings.Instance.InitializeEnvironment( );
            LoadingBoxGateway.Close( );

            // The title is the product name followed by the entry assembly's version string.
            this.Text = DataExchangeApplicationName + System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

        }

        /// <summary>
        /// Each text is looked up by key, and the default string is used when no translation
        /// exists; it runs from the Load handler, after the constructor.
        /// </summary>
        private void TranslateForm()
        {
            
            labelTop.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "WhatToDoQuestion", "What would you like to do?");

            buttonExport.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImportButtonCaption", "Convert external data to a VisionReport database");
            buttonImport.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExportButtonCaption", "Convert a VisionReport database to a different data format");
        }

        /// <summary>
        /// The button whose text describes converting external data into a database starts the
        /// Import direction.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            DoExchange(ExchangeActionType.Import);
        }

        /// <summary>
        /// The button whose text describes converting a database to another format starts the
        /// Export direction.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            DoExchange(ExchangeActionType.Export);
        }

        /// <summary>
        /// An unknown action throws; a failed or cancelled preparation returns without opening the
        /// wizard.
        /// </summary>
        private void DoExchange(ExchangeActionType exchangeAction)
        {
            bool exportInitResult;
            switch (exchangeAction)
            {
                case ExchangeActionType.Import:
                    exportInitResult = InitializeImport();
                    break;
                case ExchangeActionType.Export:
                    exportInitResult = InitializeExport();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(exchangeAction), exchangeAction, null);
            }

            if (!exportInitResult)
                return;

            

            // A new global filter is installed before every wizard run, so no filter state from an
            // earlier run carries over.
            TORLATIX.ValvaRia.Database.Filter.VxFilterProvider.VxFilter = new VxFilter();
            // This closes the loading box that InitializeExport left open after a successful
            // preparation.
            LoadingBoxGateway.Close();

            // The enum name, Import or Export, is passed to the wizard as text, and the dialog
            // blocks until the wizard closes.
            new Wizard(exchangeAction.ToString(), false, TORLATIX.Core.UI.StartedFrom.ApplicationExe).ShowDialog();
        }

        private bool InitializeExport()
        {
            OpenFileDialog dialog = new OpenFileDialog()
                                        {
                                            CheckFileExists = true, 
                                            Filter = "VisionReport database (*.db3)|*.db3",
                                        };
            // The dialog result is not checked; a cancel leaves FileName empty, which the test
            // below turns into a false return.
            dialog.ShowDialog();
            string selectedFileName = dialog.FileName;
            dialog.Dispose();
            
            if (!string.IsNullOrEmpty(selectedFileName))
            {
                LoadingBoxGateway.Show(this, TORLATIX.Core.Translation.Txt(CLASS_NAME, "PreparingDatabase", "Preparing Database"));
                string databasePath = selectedFileName;
                string fileExtension = System.IO.Path.GetExtension(databasePath);
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(databasePath);
                // If registration fails, the loading box is closed before the error is shown, and
                // the wizard is not opened.
                if (!DataExchangeCommon.RegisterProject(databasePath))
                {
                    LoadingBoxGateway.Close();
                    MessageBox.Show(this,
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "DatabaseCannotBePrepared", "Database cannot be prepared for export!"),
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "Error", "Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    
                    return false;
                }

                // An .sdf extension selects MSCE; any other extension, including the .db3 offered
                // by the filter, selects SQLite. The folder and file name are split from the
                // chosen path.
                TORLATIX.ValvaRia.Database.UserDatabase wcuserDatabase = new UserDatabase(
                    new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(
                        new TORLATIX.Data.ConnectionInfo(fileExtension.EqualsCaseLess(".sdf")
                            ? TORLATIX.Data.DatabaseType.MSCE
                            : TORLATIX.Data.DatabaseType.SQLite)
                        {
                            ServerOrPath = fileInfo.Directory.FullName,
                            DatabaseName = fileInfo.Name
                        }), "WCUSER", true), false);

                // The opened database becomes the global current project, which the later steps
                // use.
                TORLATIX.ValvaRia.WCProject.CurrentProject = TORLATIX.ValvaRia.WCProject.OpenUserDatabase(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase, wcuserDatabase);

                DataExchangeCommon.PrepareCatalogHelper(true);

                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Import needs no preparation, so that direction always goes straight on to the wizard.
        /// </summary>
        private bool InitializeImport()
        {
            return true;
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            TranslateForm();
        }
    }
}
