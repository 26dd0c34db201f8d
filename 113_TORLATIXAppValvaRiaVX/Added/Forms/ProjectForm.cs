using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.PROJECTGRAPH;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The project's own data window (the project record, its job participants and documents), an MDI
    /// object window like the section and node windows: the main window opens it per project
    /// (WCProject.ProjectForm) and asks it, when its tab is left, whether pending edits are saved or
    /// dropped.
    /// </summary>
    public class ProjectForm : FormBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ProjectForm";

        public ProjectForm(WCProject project) : base(project)
        {
            Name = "ProjectForm";
            Text = project?.ThisProject?.PRJ_Key;
            CurrentTemplate = project?.CurrentTemplateSection;
            // (maximized in its MDI parent from the start, as the section, lateral and node windows)
            WindowState = FormWindowState.Maximized;
            // (the panel's project mode: the project's pictures, which need no object model)
            DocumentsPanel = new PanelForDocuments(true) { Dock = DockStyle.Fill };
            Controls.Add(DocumentsPanel);
            // the project's graph (PROJECTGRAPH: its name, path, web link and naming) above its documents
            var projectGraph = new VisualProject { Dock = DockStyle.Top };
            Controls.Add(projectGraph);
            projectGraph.UpdateGraph(project);
        }

        /// <summary>The project's documents.</summary>
        public PanelForDocuments DocumentsPanel { get; }

        /// <summary>The job participants changed (assigned in the meta editor): the lists show them again.</summary>
        public void RefreshJOBPX() => RefreshDataGrids();

        /// <summary>The project's records changed elsewhere: the lists show them again.</summary>
        public void RefreshPRJList() => RefreshDataGrids();

        /// <summary>
        /// Whether the window's tab may be left: with no pending edit yes (changeTab false: nothing to
        /// keep); else the user saves (changeTab true), drops (false) or stays (returns false).
        /// </summary>
        public bool AllowProjectTabChange(out bool changeTab)
        {
            changeTab = false;
            if (!GridContainers.Values.Any(g => g.IsModified)) return true;
            var answer = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "AllowProjectTabChange_DataModified", "The project data has been changed.\r\nDo you wish to save these changes?"),
                                           TORLATIXCommon.Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
            changeTab = answer == DialogResult.Yes;
            return answer != DialogResult.Cancel;
        }

        public void SaveProjectChanges()
        {
            foreach (var grid in GridContainers.Values.Where(g => g.IsModified))
                grid.ExecuteSave();
        }

        public void ResetChanges()
        {
            foreach (var grid in GridContainers.Values.Where(g => g.IsModified))
                grid.ExecuteCancel(suppressWarningMessage: true);
        }

        /// <summary>Asks whether the user assigns the project's contractors now (OK) or later.</summary>
        public DialogResult ShowMessageUserShouldAssignContractorsManually() =>
            (DialogResult)Invoke(new Func<DialogResult>(() => VXMessageBox.Show(
                Translation.Msg(CLASS_NAME, "AssignContractorsManually", "The project has no assigned contractors.\r\nDo you want to assign them now?"),
                TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)));

        /// <summary>Opens the meta editor, where the project's participants (contractors) are assigned.</summary>
        public void ShowChooseContractorForm() =>
            Invoke(new Action(() => ((MainForm)WCProject.MainForm).RunFunction_GlobalMetaEditor()));
    }
}
