// The web projects manager that the main window and the project graph open (Manage web projects):
// it waits for the web sign-in, lists the signed-in user's web projects beside this program's
// projects, selects the project the main window names and queues a Miraculix project for upload.
// Written from its callers in 113.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebProjectManageForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.WebProjectManageForm";
        private readonly DataGridView projectsGrid = new DataGridView();
        private readonly Label statusLabel = new Label();
        private readonly TaskCompletionSource<bool> _loggedIn = new TaskCompletionSource<bool>();
        private readonly WebProjectApiService _projectApiService = new WebProjectApiService();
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
            projectsGrid.AutoGenerateColumns = false;
            AddColumn(nameof(ProjectInfo.ProjectName), "Project");
            AddColumn(nameof(ProjectInfo.CompanyName), "Company");
            AddColumn(nameof(ProjectInfo.IsOnVX), "On VX");
            AddColumn(nameof(ProjectInfo.IsOnWeb), "On web");
            AddColumn(nameof(ProjectInfo.ProgressStatusText), "Status");
            Controls.Add(projectsGrid);
            Controls.Add(statusLabel);

            WebConnector.Instance.LoggedIn += OnLoggedIn;
            FormClosed += (s, e) =>
            {
                WebConnector.Instance.LoggedIn -= OnLoggedIn;
                _loggedIn.TrySetCanceled();
            };
            Load += (s, e) =>
            {
                if (WebConnector.Instance.IsLogged)
                    OnLoggedIn(this, EventArgs.Empty);
                else
                    statusLabel.Text = Translation.Txt(CLASS_NAME, "NotLoggedIn", "Sign in to ValvaRia Web to see the web projects.");
            };
        }

        /// <summary>The projects the list shows.</summary>
        public BindingListInvoked<ProjectInfo> Projects { get; private set; }

        /// <summary>Completes once the user is signed in to the web; cancelled when the window closes first.</summary>
        public Task UntilLoggedIn()
        {
            if (WebConnector.Instance.IsLogged)
                _loggedIn.TrySetResult(true);
            return _loggedIn.Task;
        }

        /// <summary>Selects the web project of the local project with this key.</summary>
        public void UpdateUiUsingProjectId(Guid projectId)
        {
            _projectId = projectId;
            SelectProject();
        }

        /// <summary>Asks for a Miraculix project file and queues that project for upload to the web.</summary>
        public void UploadMiraculixProject()
        {
            using (var dialog = new OpenFileDialog { Filter = "Miraculix (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                var uploadInfo = new UploadProjectInfoMiraculix(dialog.FileName);
                var project = new ProjectInfo
                {
                    ProjectId = new MiraculixProjectGuidCreator().Create(uploadInfo.ProjectName),
                    ProjectName = uploadInfo.ProjectName,
                    MiraculixUpload = true,
                };
                uploadInfo.ProjectInfo = project;
                UploadManager.Instance.AddMiraculixProjectToUpload(project, uploadInfo);
            }
            UpdateProjectsOverviewControl();
        }

        /// <summary>Reads the project list again: the web projects of the signed-in user beside this program's projects.</summary>
        public void UpdateProjectsOverviewControl()
        {
            if (!WebConnector.Instance.IsLogged)
                return;

            Projects = _projectApiService.GetUserProjects();
            Projects.SetInvokedItem(this);
            projectsGrid.DataSource = Projects;
            statusLabel.Text = Translation.Txt(CLASS_NAME, "ProjectCount", "{0} projects", Projects.Count);
            SelectProject();
        }

        private void OnLoggedIn(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() => OnLoggedIn(sender, e)));
                return;
            }
            UpdateProjectsOverviewControl();
            _loggedIn.TrySetResult(true);
        }

        private void SelectProject()
        {
            int index = Projects?.ToList().FindIndex(p => p.ProjectId == _projectId) ?? -1;
            if (index >= 0 && index < projectsGrid.Rows.Count)
            {
                projectsGrid.ClearSelection();
                projectsGrid.Rows[index].Selected = true;
            }
        }

        private void AddColumn(string property, string header)
        {
            projectsGrid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = property,
                HeaderText = Translation.Txt(CLASS_NAME, "Column_" + property, header),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            });
        }
    }
}
