using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Work on projects, on the run's project P1 open from the Projects group: a
    /// new project P2 made by the new project wizard on the installed template, then P1 handed back to the running VX by
    /// the file loader (/shell its project file), its template changed and the project reopened on it. P1 is open at the end.
    /// </summary>
    public sealed class ProjectWorkGroup : DriverGroup
    {
        private static readonly string Projects = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"))));

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            DateTime start = DateTime.Now;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            // P1's project file, which VX writes into a project's folder when it opens one that has none (outside viewer
            // mode: the run's VX is in viewer mode), for the shell to hand over
            Project.CreateProjectFile();
            foreach (object step in NewProject()) yield return step;
            foreach (object step in Shell()) yield return step;
            foreach (object step in ChangeTemplate()) yield return step;
            Note("ProjectWork seconds", ((int)(DateTime.Now - start).TotalSeconds).ToString());
        }

        /// <summary>
        /// 3. The project's template changed (PROJECT_TEMPLATE_CONTROL, greyed without the lanes-for-drains licence): the
        /// body of its case in ExecuteTool, behind the check: the change (its question answered OK), the project closed
        /// and opened again on the new template.
        /// </summary>
        private IEnumerable<object> ChangeTemplate()
        {
            Note("template before", (string)Project.CurrentTemplateSection.Name);
            bool done = false;
            Post(() =>
            {
                var helper = Type.GetType("TORLATIX.App.ValvaRia.VX.Helpers.ChangeTemplateHelper, TORLATIX.App.ValvaRia.VX", true);
                if ((bool)Call(helper, "ShowChangeTemplateDialog", Main))
                {
                    Guid projectId = Project.ThisProject.PRJ_PK;
                    Call(Main, "RunFunction_ProjectClose", false);
                    Call(Main, "ValvaRia_OpenProject", projectId, false, null);
                }
                done = true;
            });
            // (its question, "Switch template to LFD", is answered with its default button, OK)
            yield return Until("the project open on the new template", () => done && Project != null, 30);
            var inspections = new List<string>();
            foreach (dynamic inspection in Project.UserDatabase.Entity.SECINSP)
                inspections.Add((string)inspection.INS_Key + ":" + inspection.INS_Template_REF);
            Note("template after", $"{(string)Project.ThisProject.PRJ_Key} {(string)Project.CurrentTemplateSection.Name} project={Project.ThisProject.PRJ_DefTemplate_REF} {string.Join(",", inspections.OrderBy(i => i))}");
        }

        /// <summary>
        /// 1. A new project: PROJECT_NEW is greyed in viewer mode; the body of its case in ExecuteTool, behind the check
        /// (the wizard, then the project it made opened).
        /// </summary>
        private IEnumerable<object> NewProject()
        {
            Post(() =>
            {
                Guid created = Guid.Empty;
                using (var newProject = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.UI.NewProject.NewProjectWizard, TORLATIX.ValvaRia", true)))
                {
                    if (newProject.ShowDialog() == DialogResult.OK)
                    {
                        created = ((dynamic)newProject).NewProjectDir.PrimaryKey;
                        Call(Main, "ShowProjects");
                    }
                }
                if (created != Guid.Empty)
                    Call(Main, "ValvaRia_OpenProject", created, true, null);
            });
            yield return ForDialog("NewProjectWizard", 20);
            Form wizard = Dialog;
            // the user clicks into the window (the wizard checks its pages from its first activation on; Xvfb has no
            // window manager to tell the window it is active)
            Post(() => Call(wizard, "OnActivated", EventArgs.Empty));
            yield return null;
            Button next = Button(wizard, "Next >");
            Post(() =>
            {
                TypeInto(Find(wizard, "textProjectName"), "P2");
                var country = (ComboBox)Find(wizard, "comboProjectCountry");
                country.SelectedIndex = country.Items.Cast<object>().ToList().FindIndex(i => ((dynamic)i).Value.ToString() == "UK");
            });
            yield return Until("the standard's catalog", () => ((dynamic)Get(wizard, "_model")).TemplateModel.SectionCatalog != null, 10);
            // the section template the list shows, passed to the wizard's model as the combo box's binding passes it on
            // Windows (Mono's combo box raises no text change when its list is filled)
            Post(() => ((dynamic)Get(wizard, "_model")).TemplateModel.SectionTemplate = Find(wizard, "comboSectionTemplate").Text);
            yield return null;
            // the settings page (NewProjectSettingsControl) with its standard, and the catalogs and templates it chose
            Post(() => ((CheckBox)Find(wizard, "btnMoreOptions")).Checked = true);
            yield return null;
            yield return null;
            Shot("new-project");
            dynamic model = Get(wizard, "_model");
            Note("new project: settings", string.Join("|", new[] { "textProjectName", "comboProjectCountry", "comboProjectLanguage", "comboBaseStandard" }.Select(n => Find(wizard, n).Text)));
            Note("new project: catalogs and templates", $"{model.TemplateModel.SectionCatalog}|{model.TemplateModel.LateralCatalog}|{model.TemplateModel.NodeCatalog}|{model.TemplateModel.SectionTemplate}|{model.TemplateModel.IsLicenseValid}");
            Post(() => ((CheckBox)Find(wizard, "btnMoreOptions")).Checked = false);
            yield return Until("Next enabled", () => next.Enabled, 10);
            Post(next.PerformClick);
            yield return null;
            Control target = All(wizard).First(c => c.GetType().Name == "TargetDatabaseSettings");
            Post(() =>
            {
                TypeInto((Control)Get(target, "txtProjectPath"), Path.Combine(Projects, "P2"));
                TypeInto((Control)Get(target, "txtDatabaseName"), "P2");
            });
            yield return Until("Next enabled", () => next.Enabled, 10);
            Post(next.PerformClick);
            yield return null;
            Post(next.PerformClick);
            Button finish = Button(wizard, "Finish");
            yield return Until("the project created", () => finish.Enabled, 30);
            Post(finish.PerformClick);
            yield return Until("the new project open", () => Project != null && (string)Project.ThisProject.PRJ_Key == "P2", 90);
            Note("new project", (string)Project.ThisProject.PRJ_Key + " " + (string)Project.ThisProject.PRJ_Path);
            // read back from its database: the project row and its default job with the templates and catalogs chosen
            dynamic job = Enumerable.First(Enumerable.Cast<dynamic>(Project.UserDatabase.Entity.JOB));
            Note("new project: database", $"{(string)((dynamic)Enumerable.First(Enumerable.Cast<dynamic>(Project.UserDatabase.Entity.PROJECT))).PRJ_Key}|{(string)job.JOB_Key}|{job.JOB_DefSectionTpl_REF}|{job.JOB_DefSectionCat_REF}|{(string)Project.UserDatabase.Connector.Information.FullName}");
            // the open of a new project ends with its job wizard (after the project is current): its user closes it
            // before going on (a /shell open sent while it came up was not carried out)
            yield return ForDialog("JobWizard", 30);
            Form jobWizard = Dialog;
            Post(() => jobWizard.DialogResult = DialogResult.OK);
            yield return Until("the job wizard closed", () => !jobWizard.Visible, 10);
        }

        /// <summary>
        /// 2. The file loader (026) as the shell starts it with the project file of P1, VX running: its message sent as it
        /// sends it (SendNamedPipeMessageToVX, the loader's own code; under Mono the loader cannot see that VX runs: every
        /// managed program's process is named mono-sgen). VX gets the command through its named pipe and opens P1. (With
        /// /select: ShellSelectGroup, in the Exchange start.)
        /// </summary>
        /// <summary>The file loader's (026) message to the running VX, sent as the loader sends it.</summary>
        internal static System.Threading.Tasks.Task SendShell(string command)
        {
            var loader = System.Reflection.Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "VXFileLoader", "VXFileLoader.exe"));
            return System.Threading.Tasks.Task.Run(() => Call(loader.GetType("VXFileLoader.Program", true), "SendNamedPipeMessageToVX", command));
        }

        private IEnumerable<object> Shell()
        {
            string projectFile = Path.Combine(Projects, "P1", "project.vx");
            Note("shell file", File.Exists(projectFile) ? "project.vx" : "no " + projectFile);
            var sent = SendShell($"/shell {projectFile}");
            yield return Until("P1 open from the shell", () => sent.IsCompleted && Project != null && (string)Project.ThisProject.PRJ_Key == "P1", 20);
            Note("shell", $"{sent.Status} {(string)Project.ThisProject.PRJ_Key}");
        }

    }
}
