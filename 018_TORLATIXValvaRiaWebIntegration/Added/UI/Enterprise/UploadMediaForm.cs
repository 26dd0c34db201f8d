// The enterprise "Upload media" dialog of the main window's ribbon (ENTERPRISE_UPLOADMEDIA): it lists
// the submitted work orders whose media are still to go to the web. Written from its callers in 113.
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    public class UploadMediaForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.UploadMediaForm";
        private readonly ListView workOrdersList = new ListView();

        public UploadMediaForm()
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "Upload media");
            Size = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            workOrdersList.Dock = DockStyle.Fill;
            workOrdersList.View = View.Details;
            workOrdersList.CheckBoxes = true;
            Controls.Add(workOrdersList);
        }
    }
}
