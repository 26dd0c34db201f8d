/*
 * Opens the Tyler import or export wizard. The constructor gives a new TylerConfig a TylerService
 * built from the stored credentials, then picks the step controls by form type. Export runs login
 * and then progress; import adds work-order selection and import configuration between them. Both
 * view models receive this same config object. When no UI settings exist yet, the constructor also
 * initialises them and sets a system database connector from the connection info of the last
 * login.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    public class TylerForm : DORVOLIOForm
    {
        private IContainer components;

        public TylerForm(string formType)
        {
            InitializeComponent();

            TylerCredentialConfig tylerCredentialConfig = new TylerCredentialConfigProvider().ReadCredentialConfig();

            _config = new TylerConfig()
            {
                TylerService = new TylerService(tylerCredentialConfig)
            };

            // Any other form type leaves the controls and title as the base form set them.
            switch (formType)
            {
                case FormTypeExport:
                    _controls = new NavigationList<IAMEControl>
                    {
                            new TylerLoginControl(this),
                            new ImportExportProgressControl(this, new TylerExportViewModel(_config))
                    };

                    Title = "Tyler export";
                    break;
                case FormTypeImport:
                    _controls = new NavigationList<IAMEControl>
                    {
                            new TylerLoginControl(this),
                            new TylerWorkOrdersControl(this),
                            new ImportConfigurationControl(this),
                            new ImportExportProgressControl(this, new TylerImportViewModel(_config))
                    };

                    Title = "Tyler import";
                    break;
            }

            // Runs only when no UI settings exist yet; otherwise the current ones are reused.
            if (UISettings.Current == null)
            {
                System.IO.Path.Combine(TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, "ValvaRiaVX", "Config", "Program.config");
                UISettings.Initialize();
                UISettings.Current.ReadFromConfiguration(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration);
                TORLATIX.Data.ConnectionInfo connection = ValvaRiaLib.GetLoginConnectionInfo(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastDirectory", ""));
                TORLATIX.Data.DataConnector dataBaseConnection = new TORLATIX.Data.DataConnector(connection.DatabaseType, connection.DataSource, connection.DatabaseName, connection.UserName, connection.Password, connection.IntegratedSecurity, connection.Encrypted, "READONLY");
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector = dataBaseConnection;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers forms where no container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the base form's controls between BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout so the changes apply together. The bottom panel starts at y
        /// 396 with height 50, so it ends at 446, the client height. The OK, Help and Cancel
        /// buttons sit 102 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)base.errorProvider).BeginInit();
            base.panelBottom.SuspendLayout();
            ((Control)this).SuspendLayout();
            ((Control)base.cmdCancel).Location = new System.Drawing.Point(692, 4);
            ((Control)base.cmdHelp).Location = new System.Drawing.Point(488, 4);
            ((Control)base.cmdOk).Location = new System.Drawing.Point(590, 4);
            base.panelBottom.Location = new System.Drawing.Point(0, 396);
            base.panelBottom.Size = new System.Drawing.Size(796, 50);
            base.panelContent.Size = new System.Drawing.Size(796, 360);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(796, 446);
            ((Control)this).Name = "TylerForm";
            ((ISupportInitialize)base.errorProvider).EndInit();
            base.panelBottom.ResumeLayout(performLayout: false);
            ((Control)this).ResumeLayout(performLayout: false);
        }
    }
}
