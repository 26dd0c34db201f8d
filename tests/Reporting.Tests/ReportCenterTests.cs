/*
 * Exercises the report center form over a new SQLite project, reaching its private members by
 * reflection. ShowCenter uses the helpers of SectionInspectionReportTests to build the program's
 * folders and a project, makes that project the static current project, writes an empty layout
 * file, and shows the form while an Application.Idle handler clicks OK on each visible
 * notification form. The first test sets the controls a user would, then runs the print button's
 * three private steps in order on the test thread. The second test sets the print settings
 * directly and hands SectionReports a lateral that exists only in memory. The class sits in the
 * "The program's folders" collection because these helpers set static, program-wide state, and
 * xUnit does not run tests of one collection in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Reporting.UI.Controls;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>VX's report center (MainForm's report function) over the open project, used as the user does.</summary>
    [Collection("The program's folders")]
    public class ReportCenterTests
    {
        /// <summary>
        /// The search descends into child controls, and Single throws when no control or more than
        /// one control has the name, so a renamed control fails the test here.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>The report center of a new project (one inspected section, a section report layout), shown as VX opens it.</summary>
        private static ReportCenter ShowCenter(string callFrom)
        {
            // Each call gets its own folder, so tests never share a project or a system database.
            string root = Path.Combine(Path.GetTempPath(), "vxcenter-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out _, out _, out _);
            // This is the same nested connector with the WCUSER name that CreateProject writes
            // through, so the opened project sees the rows it saved.
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            // The current project is static, and it is set before the report center is
            // constructed.
            WCProject.CurrentProject = WCProject.OpenUserDatabase(SectionInspectionReportTests.NewSystemDatabase(root), userDatabase);
            // the project's report layout
            Directory.CreateDirectory(Path.Combine(root, "Misc", "Report"));
            // An empty file named like the layout that the first test picks in the combo box.
            File.WriteAllText(Path.Combine(root, "Misc", "Report", "SEC-Inspection.lst"), "");

            var center = new ReportCenter(callFrom);
            // the licence's notices (it refuses here) are answered with OK, as the user does
            EventHandler answer = (s, e) =>
            {
                // ToList takes a snapshot first, because clicking a notice can close it and change
                // OpenForms during the loop.
                foreach (var notice in Application.OpenForms.OfType<TORLATIX.Net.UI.NotificationForm>().Where(f => f.Visible).ToList())
                    notice.AcceptButton.PerformClick();
            };
            // A modal notice shown during Show runs its own message loop, and that loop raises
            // Idle, so this handler can answer the notice.
            Application.Idle += answer;
            try
            {
                center.Show();
            }
            finally
            {
                // The handler is removed even if Show throws, so the static Idle event does not
                // keep it for later tests.
                Application.Idle -= answer;
            }
            return center;
        }

        [Fact]
        public void ReportCenterPrintsTheChosenReportOfTheProjectIntoItsPreview()
        {
            using (var center = ShowCenter("SECTION"))
            {
                Find<NewTreeView>(center, "newtreeValvaRia")[ReportTypeTag.SectionInspection].Checked = true;
                Find<ComboBox>(center, "cmbReportFileSectionInspection").SelectedItem = "SEC-Inspection";
                // every object of the project, the main window's filter aside (its current object is the default)
                Find<RadioButton>(center, "optPrintAllWithoutFilter").Checked = true;
                Find<CheckBox>(center, "cbxCreateDocument").Checked = false;

                // what the print button starts on its worker, run on this thread
                Call(center, "FillPrintSettingsAndSave");
                Call(center, "PrepareObjectsToPrint");
                var run = new DoWorkEventArgs(null);
                // The worker is never started. WorkerReportsProgress is true because
                // ReportProgress throws on a worker without it. PrintReports leaves the preview
                // file's path in run.Result.
                Call(center, "PrintReports", new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true }, run);

                var printSettings = (PrintSettings)typeof(ReportCenter).GetField("m_printSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(center);
                Assert.Equal("SEC-Inspection", printSettings.OptSectionInspection.ReportFile);
                // the section's inspection with observations is reported, the one without is not
                Assert.Equal(1, printSettings.NumberOfReportsCreated);
                Assert.True(File.Exists((string)run.Result));
            }
        }

        [Fact]
        public void AnUninspectedLateralGoesIntoTheLateralProfileWhenThatProfileListsUninspectedObjects()
        {
            using (var center = ShowCenter("LATERAL"))
            {
                var printSettings = (PrintSettings)typeof(ReportCenter).GetField("m_printSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(center);
                // every object, the main window's filter aside
                printSettings.OptGeneral.PrintAllWithoutFilter = true;
                // The chained assignment sets IncludeNotInspected to true and then gives Selected
                // the same value.
                printSettings.OptProfileLateral.Selected = printSettings.OptProfileLateral.IncludeNotInspected = true;
                // This lateral is never saved and has no inspections, so only the
                // IncludeNotInspected option can bring it into a profile.
                var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "LAT-1", OBJ_Type = "LAT" };

                Call(center, "SectionReports", new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null), lateral, MainObjectType.Lateral, 0, 1, null);

                // Exactly one profile is expected, matched by key, and the section profile list
                // stays empty.
                Assert.Equal(lateral.OBJ_PK, Assert.Single(ProfileList(center, "m_lateralProfileList")).OBJ_PK);
                Assert.Empty(ProfileList(center, "m_sectionProfileList"));
            }
        }

        private static List<SectionProfile> ProfileList(ReportCenter center, string field) =>
            (List<SectionProfile>)typeof(ReportCenter).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(center);

        /// <summary>
        /// The lookup is by name, so an overloaded method makes GetMethod throw. An exception
        /// inside the method arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(ReportCenter center, string method, params object[] args) =>
            typeof(ReportCenter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(center, args);
    }
}
