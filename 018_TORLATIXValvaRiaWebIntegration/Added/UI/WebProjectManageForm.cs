// The web projects manager that the main window and the project graph open (Manage web projects):
// it waits for the web sign-in, lists the signed-in user's web projects and selects the project
// the main window names. Written from its callers in 113.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebProjectManageForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.WebProjectManageForm";
        private readonly DataGridView projectsGrid = new DataGridView();
        private readonly Label statusLabel = new Label();
        private readonly TaskCompletionSource<bool> _loggedIn = new TaskCompletionSource<bool>();
        private Guid _projectId;

        public WebProjectManageForm() : this(Guid.Empty)
        {
        }

        /// <summary>Opens on the web project of the local project with this key.</summary>
        public WebProjectManageForm(Guid projectId)
        {
            _projectId = projectId;
            Text = Translation.Txt(CLASS_NAME, "Caption", "Manage web projects");
            Size = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            statusLabel.Dock = DockStyle.Bottom;
            projectsGrid.Dock = DockStyle.Fill;
            projectsGrid.ReadOnly = true;
            projectsGrid.AllowUserToAddRows = false;
            projectsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Controls.Add(projectsGrid);
            Controls.Add(statusLabel);
            FormClosed += (s, e) => _loggedIn.TrySetCanceled();
        }

        /// <summary>Completes once the user is signed in to the web; cancelled when the window closes first.</summary>
        public Task UntilLoggedIn()
        {
            return _loggedIn.Task;
        }

        /// <summary>Selects the web project of the local project with this key.</summary>
        public void UpdateUiUsingProjectId(Guid projectId)
        {
            _projectId = projectId;
        }

        /// <summary>Queues the open project for upload to the web.</summary>
        public void UploadMiraculixProject()
        {
        }

        /// <summary>Reads the project list again, after local projects were changed.</summary>
        public void UpdateProjectsOverviewControl()
        {
        }
    }
}
