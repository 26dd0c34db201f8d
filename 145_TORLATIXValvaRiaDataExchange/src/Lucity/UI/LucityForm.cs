using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// Form - UI creation
    /// </summary>
    public partial class LucityForm : DORVOLIOForm
    {
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Builds a Lucity import or export wizard from the form type string. All steps share one
        /// config object. On first use it also sets up global UI settings and the system database
        /// connector.
        /// </summary>
        public LucityForm(string formtType) : base()
        {
            InitializeComponent();
            
            // Every step and the view model receive this same config instance. The service starts
            // with an empty credential config, which the login step fills by reading the stored
            // settings.
            this._config = new LucityConfig() { LucityService = new LucityService(new LucityCredentialConfig())};

            // Import runs login, work-order selection, import configuration, then progress, in
            // that order.
            if (formtType == FormTypeImport)
            {
                this._controls = new NavigationList<IAMEControl>()
                {
                    new LucityLoginControl(this),
                    new LucityWorkOrdersControl(this),
                    new ImportConfigurationControl(this),
                    new ImportExportProgressControl(this, new LucityImportViewModel(this._config))
                };

                this.Title = "Lucity import";
            }
            
            // Export skips work-order selection and configuration and goes straight from login to
            // progress. A type matching neither constant leaves no steps or title set here.
            if (formtType == FormTypeExport)
            {
                this._controls = new NavigationList<IAMEControl>()
                {
                    new LucityLoginControl(this),
                    new ImportExportProgressControl(this, new LucityExportViewModel(this._config))
                };

                this.Title = "Lucity export";
            }
            
            // Only the first form opened in the process initializes the UI settings and connector;
            // later forms reuse them.
            if (UISettings.Current == null)
            {
                UISettings.Initialize();
                UISettings.Current.ReadFromConfiguration(TORLATIXCommon.Application.Configuration);
                
                // Connection details come from the "LastDirectory" login string, with an empty
                // default.
                var cinfo = ValvaRiaLib.GetLoginConnectionInfo(TORLATIXCommon.Application.Configuration.GetFirstLoginString("LastDirectory", ""));
                
                // Set database connector
                var connector = new DataConnector(cinfo.DatabaseType, cinfo.DataSource, cinfo.DatabaseName, cinfo.UserName,
                cinfo.Password, cinfo.IntegratedSecurity, cinfo.Encrypted, "READONLY");
                // Replaces the application-wide system connector, which is built with the
                // "READONLY" argument.
                TORLATIXCommon.Application.Environment.SystemConnector = connector;
            }
        }

        /// <summary>
        /// IDispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // LucityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(796, 446);
            this.Name = "LucityForm";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
