/*
 * Menu handlers on the main form that run project creation and import wizards as modal dialogs,
 * then refresh the open project or redraw the project list depending on the result. Each wizard
 * lives in a using block, so it is disposed once ShowDialog returns and its results have been
 * read. The import handler compares the active project list before and after the dialog to decide
 * whether to delete a project left behind when the import is not accepted.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.UI.NewProject;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        private void MenuItemDocCenterOpen_Click()
        {
            RunFunction_DocCenter(true);
        }

        private void MenuItemImportDrone_Click()
        {
            using (DroneImporterWizard droneImporterWizard = new DroneImporterWizard())
            {
                // Uses the current project's unit when it parses; a null parse result falls back
                // to the default length unit.
                droneImporterWizard.TargetUnit = LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject.ProjectUnit()) ?? LengthUnitHelpers.DefaultLengthUnit;
                // Hands over the refresh method so the wizard can update the open project itself.
                droneImporterWizard.RefreshProject = RunFunction_ProjectRefresh;
                droneImporterWizard.ShowDialog();
            }
        }

        private void MenuItemNewProjectImport_Click()
        {
            using (Wizard wizard = new Wizard("Import",
                                               true,
                                               /* startedFrom */ StartedFrom.ProjectLuncher,
                                               ExternalApplicationProxy.Initalize,
                                               null))
            {
                // The wizard calls this with connection info to bring a database up to the user
                // schema; both out results are discarded.
                wizard.UpdateDatabaseCallback = (connInfo) =>
                {
                    Boolean converted;

                    DatabaseUpdater.Update(connInfo,
                                           /* SchemaType */
                                            WCSchemaType.WCUser,
                                            out converted, out _);
                };

                var projectCountBefore = GetActiveProjectsList().Count;
                wizard.ShowDialog();
                // Keeps the whole list, not just the count, because its first entry may be deleted
                // below.
                var projectCountAfter = GetActiveProjectsList();

                // An imported project is shown and opened either on OK or when the wizard asks to
                // open it despite errors, passing the merge choice and target key.
                if (wizard.DialogResult == DialogResult.OK ||
                    wizard.OpenProjectDespiteOfErrors)
                {
                    ShowProjects();
                    OpenImportedProject(wizard.MergeProjects, wizard.TargetProjectToMergeGuid);
                }
                else
                {
                    // Runs only when the list grew and the wizard asks for deletion, e.g. 3
                    // projects before and 4 after; it then deletes the first entry of the new
                    // list.
                    if (projectCountAfter.Count > projectCountBefore && wizard.DeleteProjectFromWCSYS)
                    {
                        var prj = projectCountAfter.First();
                        DeleteProjectFromWCSYS(prj);
                    }
                }
            }
        }

        private void MenuItemNewProjectFromShapeFiles_Click()
        {
            using (var wizard = new NewProjectFromShapeFilesWizard())
            {
                // A modified active project needs a full refresh; otherwise only the project list
                // is redrawn.
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    if (wizard.ActiveProjectModified)
                        RunFunction_ProjectRefresh();
                    else
                        ShowProjects();
                }
            }
        }

        private void MenuItemImportShapeFilesFromOldValvaRia_Click()
        {
            using (var wizard = new NewProjectFromShapeFilesWizard(true))
            {
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    if (wizard.ActiveProjectModified)
                        RunFunction_ProjectRefresh();
                    else
                        ShowProjects();
                }
            }
        }

        private void MenuItemNewProjectReportDesigner_Click()
        {
            // Without a current project the click does nothing.
            if (WCProject.CurrentProject != null)
            {
                RunFunction_ReportDesigner();
            }
        }

        private void MenuItemNewProject_Click()
        {
            // Guid.Empty means no project was created and stays so if the wizard is cancelled.
            Guid newProjectGuid = Guid.Empty;

            using (NewProjectWizard wizard = new NewProjectWizard())
            {
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    newProjectGuid = wizard.NewProjectDir.PrimaryKey;

                    ShowProjects();
                }
            }

            // Opening happens after the using block, so the wizard is already disposed.
            if (newProjectGuid != Guid.Empty)
            {
                ValvaRia_OpenProject(newProjectGuid,
                                   isNew: true);
            }
        }

        private void MenuItemDatabaseFileOpen_Click()
        {
            RunFunction_OpenDatabaseFile("");
        }

        /// <summary>
        /// A static initializer, so the text is looked up once per process rather than per form.
        /// </summary>
        private static String m_txtComboBoxGroupByNone = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm",
                                                                "ComboBoxGroupBy_None", "None"); // for ValvaRia VX
    }
}
