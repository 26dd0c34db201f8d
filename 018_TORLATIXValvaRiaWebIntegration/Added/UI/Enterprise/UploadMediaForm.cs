// The enterprise "Upload media" dialog of the main window's ribbon (ENTERPRISE_UPLOADMEDIA): it lists
// the submitted work orders on this machine and queues the media of the checked ones for upload.
// Written from its callers in 113.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    public class UploadMediaForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.UploadMediaForm";
        private readonly ListView workOrdersList = new ListView();
        private readonly Button uploadButton = new Button();

        public UploadMediaForm()
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "Upload media");
            Size = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            workOrdersList.Dock = DockStyle.Fill;
            workOrdersList.View = View.Details;
            workOrdersList.CheckBoxes = true;
            workOrdersList.Columns.Add(Translation.Txt(CLASS_NAME, "WorkOrder", "Work order"), 400);
            uploadButton.Dock = DockStyle.Bottom;
            uploadButton.Text = Translation.Txt(CLASS_NAME, "Upload", "Upload media");
            uploadButton.Click += (s, e) => UploadCheckedMedia();
            Controls.Add(workOrdersList);
            Controls.Add(uploadButton);
            Load += (s, e) => FillWorkOrders();
        }

        /// <summary>The submitted work orders whose projects are on this machine.</summary>
        public List<WorkOrderInfo> WorkOrders { get; private set; } = new List<WorkOrderInfo>();

        private void FillWorkOrders()
        {
            WorkOrders = EnterpriseUserProjectRepository.Execute(repository => repository.WorkOrders
                .Where(w => w.ProjectStatus == EnterpriseProjectStatus.Submitted && w.ProjectInfo?.IsOnVX == true).ToList());
            workOrdersList.Items.Clear();
            foreach (var workOrder in WorkOrders.OrderBy(w => w.Name))
                workOrdersList.Items.Add(new ListViewItem(workOrder.Name) { Tag = workOrder, Checked = true });
        }

        /// <summary>Queues the media of the checked work orders for upload.</summary>
        private void UploadCheckedMedia()
        {
            foreach (ListViewItem item in workOrdersList.CheckedItems)
                EnterpriseUploadManager.Instance.AddWorkOrderToUploadMedias((WorkOrderInfo)item.Tag);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
