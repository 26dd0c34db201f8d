// The enterprise work orders panel of the main window's project bar: it lists the signed-in user's
// work orders by status from the local work order repository, tells the main window whether media
// can be uploaded and when a work order on this machine was reset on the web. Written from its
// callers in 113.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    public class ProjectListEnterprise : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.ProjectListEnterprise";
        private readonly ListView workOrdersList = new ListView();
        private Dictionary<Guid, EnterpriseProjectStatus> _statuses = new Dictionary<Guid, EnterpriseProjectStatus>();

        /// <summary>Raised when the set of submitted work orders changed.</summary>
        public event EventHandler SubmittedChanged;

        /// <summary>Raised with the local project key of a work order that the web has set back to draft.</summary>
        public event EventHandler<Guid> ResetWorkOrder;

        public ProjectListEnterprise()
        {
            workOrdersList.Dock = DockStyle.Fill;
            workOrdersList.View = View.Details;
            workOrdersList.FullRowSelect = true;
            workOrdersList.Columns.Add(Translation.Txt(CLASS_NAME, "WorkOrder", "Work order"), 160);
            workOrdersList.Columns.Add(Translation.Txt(CLASS_NAME, "Status", "Status"), 90);
            foreach (EnterpriseProjectStatus status in Enum.GetValues(typeof(EnterpriseProjectStatus)))
                workOrdersList.Groups.Add(status.ToString(), Translation.Txt(CLASS_NAME, "Status_" + status, status.ToString()));
            Controls.Add(workOrdersList);
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                EnterpriseRepositorySynchronizer.Instance.Synchronized += OnSynchronized;
        }

        /// <summary>True when a submitted work order has media to upload.</summary>
        public bool ShouldDisplayUploadMedia { get; private set; }

        /// <summary>Fills the list again from the local work order repository; selects the given work order.</summary>
        public void RefreshWorkOrders(Guid? selectedWorkOrderId)
        {
            var workOrders = EnterpriseWebConnector.Instance.IsLogged
                ? EnterpriseUserProjectRepository.Execute(repository => repository.WorkOrders.ToList())
                : new List<WorkOrderInfo>();

            workOrdersList.BeginUpdate();
            workOrdersList.Items.Clear();
            foreach (var workOrder in workOrders.OrderBy(w => w.Name))
            {
                var item = new ListViewItem(new[] { workOrder.Name, Translation.Txt(CLASS_NAME, "Status_" + workOrder.ProjectStatus, workOrder.ProjectStatus.ToString()) },
                    workOrdersList.Groups[workOrder.ProjectStatus.ToString()]) { Tag = workOrder, Name = workOrder.Id.ToString() };
                workOrdersList.Items.Add(item);
                item.Selected = workOrder.Id == selectedWorkOrderId;
            }
            workOrdersList.EndUpdate();

            var previous = _statuses;
            _statuses = workOrders.GroupBy(w => w.ProjectId).ToDictionary(g => g.Key, g => g.First().ProjectStatus);
            foreach (var reset in _statuses.Where(s => s.Value == EnterpriseProjectStatus.Draft && previous.TryGetValue(s.Key, out var was) && was != EnterpriseProjectStatus.Draft))
                ResetWorkOrder?.Invoke(this, reset.Key);

            bool shouldDisplayUploadMedia = workOrders.Any(w => w.ProjectStatus == EnterpriseProjectStatus.Submitted && w.ProjectInfo?.IsOnVX == true);
            if (shouldDisplayUploadMedia != ShouldDisplayUploadMedia || previous.Count(s => s.Value == EnterpriseProjectStatus.Submitted) != _statuses.Count(s => s.Value == EnterpriseProjectStatus.Submitted))
            {
                ShouldDisplayUploadMedia = shouldDisplayUploadMedia;
                SubmittedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                EnterpriseRepositorySynchronizer.Instance.Synchronized -= OnSynchronized;
            base.Dispose(disposing);
        }

        private void OnSynchronized()
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke((Action)(() => RefreshWorkOrders(null)));
        }
    }
}
