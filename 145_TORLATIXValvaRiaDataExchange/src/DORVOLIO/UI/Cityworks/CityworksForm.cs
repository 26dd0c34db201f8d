/*
 * Builds the Cityworks import or export wizard window. The constructor reads the saved Cityworks
 * credentials into one CityworksConfig and then picks the ordered list of step controls by form
 * type, passing that same config to the progress view models. Both lists start with the login
 * step. The import list adds work order and import configuration steps before the progress step.
 * When no UI settings exist yet, the constructor also initializes them from the application
 * configuration and registers a database connector for the last used login.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    public class CityworksForm : DORVOLIOForm
    {
        private System.ComponentModel.IContainer components = null;

        public CityworksForm(string formType)
        {
            InitializeComponent();
            
            var cityworksCredentials =
                new CityworksCredentialConfigProvider().ReadCredentialConfig();

            // The services built here come from credentials read once at construction; the login
            // step rebuilds services from re-read credentials when it loads.
            _config = new CityworksConfig()
            {
                CityworksService = new CityworksService(cityworksCredentials),
                GISService = new GISService(cityworksCredentials),
                PathToMedia = cityworksCredentials.PathToMedia
            };

            // A formType that matches neither case builds no control list and sets no title here.
            switch (formType)
            {
                case FormTypeExport:
                    _controls = new NavigationList<IAMEControl>()
                    {
                        new CityworksLoginControl(this),
                        new ImportExportProgressControl(this, new CityworksExportViewModel(_config))
                    };

                    this.Title = "Cityworks export";
                    break;

                case FormTypeImport:
                    _controls = new NavigationList<IAMEControl>()
                    {
                        new CityworksLoginControl(this),
                        new CityworksWorkOrdersControl(this),
                        new ImportConfigurationControl(this),
                        new ImportExportProgressControl(this, new CityworksImportProgressViewModel(_config))
                    };

                    this.Title = "Cityworks import";
                    break;
            }

            // Runs only while no UI settings exist yet; the connector is built from the login
            // stored under LastDirectory and gets the fixed READONLY argument.
            if (UISettings.Current == null)
            {
                UISettings.Initialize();
                UISettings.Current.ReadFromConfiguration(TORLATIXCommon.Application.Configuration);

                ConnectionInfo connInfo = TORLATIX.ValvaRia.ValvaRiaLib.GetLoginConnectionInfo(TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastDirectory", ""), null);
                DataConnector MainConnector = new DataConnector(connInfo.DatabaseType, connInfo.DataSource, connInfo.DatabaseName, connInfo.UserName, connInfo.Password, connInfo.IntegratedSecurity, connInfo.Encrypted, "READONLY");
                TORLATIXCommon.Application.Environment.SystemConnector = MainConnector;
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the designer layout the bottom panel starts at y 396 and is 50 high, so it ends at
        /// 446, the client height; the content panel's 360 sits above it.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(692, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(488, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(590, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 396);
            this.panelBottom.Size = new System.Drawing.Size(796, 50);
            // 
            // panelContent
            // 
            this.panelContent.Size = new System.Drawing.Size(796, 360);
            // 
            // CityworksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(796, 446);
            this.Name = "CityworksForm";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
