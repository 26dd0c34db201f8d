// The enterprise "create work order" dialog that a message from the map opens (113
// EnterpriseMQMessageHandler): a new work order of the chosen master project for the sections and
// nodes selected on the map. Written from its caller in 113.
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    /// <summary>
    /// Dialog that takes a master project and a work order name, then asks the creation manager to
    /// create a work order for the map features it was given.
    /// </summary>
    public class CreateWorkOrderForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.CreateWorkOrderForm";
        /// <summary>
        /// May be null; Create then passes null for that list instead of an empty one.
        /// </summary>
        private readonly string[] _sectionFeatureIds;
        private readonly string[] _nodeFeatureIds;
        private readonly ComboBox masterProjects = new ComboBox();
        private readonly TextBox nameBox = new TextBox();
        private readonly Button createButton = new Button();

        /// <summary>True while such a dialog is open.</summary>
        public static bool IsOpen { get; private set; }

        public CreateWorkOrderForm(string[] sectionFeatureIds, string[] nodeFeatureIds)
        {
            _sectionFeatureIds = sectionFeatureIds;
            _nodeFeatureIds = nodeFeatureIds;
            Text = Translation.Txt(CLASS_NAME, "Caption", "Create work order");
            Size = new System.Drawing.Size(420, 160);
            StartPosition = FormStartPosition.CenterParent;
            masterProjects.Dock = DockStyle.Top;
            masterProjects.DropDownStyle = ComboBoxStyle.DropDownList;
            masterProjects.DisplayMember = nameof(MasterProjectInfo.Name);
            nameBox.Dock = DockStyle.Top;
            createButton.Dock = DockStyle.Bottom;
            createButton.Text = Translation.Txt(CLASS_NAME, "Create", "Create");
            createButton.Click += (s, e) => Create();
            Controls.Add(nameBox);
            Controls.Add(masterProjects);
            Controls.Add(createButton);
            // IsOpen is set when the form loads, not when it is built, so a dialog that is created
            // but never shown does not count as open.
            Load += (s, e) =>
            {
                IsOpen = true;
                // Both values are read in one repository call, so the list and the last selection
                // come from the same state.
                var repository = EnterpriseUserProjectRepository.Execute(r => new { r.MasterProjects, r.LastSelectedMasterProject });
                masterProjects.DataSource = repository.MasterProjects.ToList();
                // The match is by Id because the stored last selection need not be the same object
                // as any entry in the new list.
                if (repository.LastSelectedMasterProject != null)
                    masterProjects.SelectedItem = masterProjects.Items.Cast<MasterProjectInfo>().FirstOrDefault(m => m.Id == repository.LastSelectedMasterProject.Id);
            };
            FormClosed += (s, e) => IsOpen = false;
        }

        private void Create()
        {
            // With no master project or a blank name the click does nothing and the dialog stays
            // open.
            if (!(masterProjects.SelectedItem is MasterProjectInfo master) || string.IsNullOrWhiteSpace(nameBox.Text))
                return;
            // The name is trimmed, and null or empty ids are dropped, so sections {"a", "", null}
            // are sent as ["a"].
            EnterpriseCreationManager.Instance.BeginWorkOrderCreation(master.Id, nameBox.Text.Trim(), new CreateFeatureWrapper
            {
                Sections = _sectionFeatureIds?.Where(id => !string.IsNullOrEmpty(id)).ToList(),
                Nodes = _nodeFeatureIds?.Where(id => !string.IsNullOrEmpty(id)).ToList(),
            });
            // The result is set before Close so that a ShowDialog caller sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
