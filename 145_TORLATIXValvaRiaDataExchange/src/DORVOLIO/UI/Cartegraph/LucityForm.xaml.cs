/*
 * Builds a wizard-style form for exchanging data with Cartegraph. The constructor creates one
 * Cartegraph configuration holding a Cartegraph service and a GIS service built from that
 * service's Credentials, then chooses the sequence of step controls by form type. The same
 * configuration object is handed to the progress view model, which reads it when the exchange
 * runs.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    public class CartegraphForm : DORVOLIOForm
    {
        private System.ComponentModel.IContainer components;

        public CartegraphForm(string formType)
        {
            InitializeComponent();

            var cartegraphService = new TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services.CartegraphService();
            _config = new DORVOLIO.Cartegraph.CartegraphConfig
            {
                CartegraphService = cartegraphService,
                GISService = new TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services.GISService(cartegraphService.Credentials),
                CoordinateSystem = 3857
            };

            // Any formType other than the export or import constant leaves both _controls and
            // Title unassigned.
            if (formType == FormTypeExport)
            {
                _controls = new NavigationList<IAMEControl>
                {
                    new Cartegraph.CartegraphLoginControl(this),
                    new ImportExportProgressControl(this, new Cartegraph.CartegraphExportProgressViewModel(_config)),
                };
                Title = "Cartegraph export";
            }
            else if (formType == FormTypeImport)
            {
                // Import inserts the selection and configuration steps between login and progress,
                // in this order.
                _controls = new NavigationList<IAMEControl>
                {
                    new Cartegraph.CartegraphLoginControl(this),
                    new CartegraphImportControl(this),
                    new ImportConfigurationControl(this),
                    new ImportExportProgressControl(this, new CartegraphImportProgressViewModel(_config))
                };
                Title = "Cartegraph import";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs last, after the designer container has been released.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Text = "CartegraphForm";
        }
    }
}
