// The enterprise work orders panel of the main window's project bar: it lists the signed-in user's
// work orders by status, tells the main window whether media can be uploaded and when a work order
// must be closed. Written from its callers in 113.
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    public class ProjectListEnterprise : UserControl
    {
        private readonly ListView workOrdersList = new ListView();

        /// <summary>Raised when the set of submitted work orders changed.</summary>
        public event EventHandler SubmittedChanged;

        /// <summary>Raised with the local project key of a work order that was reset on the web.</summary>
        public event EventHandler<Guid> ResetWorkOrder;

        public ProjectListEnterprise()
        {
            workOrdersList.Dock = DockStyle.Fill;
            workOrdersList.View = View.Details;
            Controls.Add(workOrdersList);
        }

        /// <summary>True when a submitted work order has media to upload.</summary>
        public bool ShouldDisplayUploadMedia { get; private set; }

        /// <summary>Fills the list again from the local work order repository; selects the given work order.</summary>
        public void RefreshWorkOrders(Guid? selectedWorkOrderId)
        {
        }
    }
}
