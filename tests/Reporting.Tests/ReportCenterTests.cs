using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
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
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void ReportCenterPrintsTheChosenReportOfTheProjectIntoItsPreview()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxcenter-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out _, out _, out _);
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            WCProject.CurrentProject = WCProject.OpenUserDatabase(SectionInspectionReportTests.NewSystemDatabase(root), userDatabase);
            // the project's report layout
            Directory.CreateDirectory(Path.Combine(root, "Misc", "Report"));
            File.WriteAllText(Path.Combine(root, "Misc", "Report", "SEC-Inspection.lst"), "");

            using (var center = new ReportCenter("SECTION"))
            {
                // the licence's notices (it refuses here) are answered with OK, as the user does
                EventHandler answer = (s, e) =>
                {
                    foreach (var notice in Application.OpenForms.OfType<TORLATIX.Net.UI.NotificationForm>().Where(f => f.Visible).ToList())
                        notice.AcceptButton.PerformClick();
                };
                Application.Idle += answer;
                try
                {
                    center.Show();
                }
                finally
                {
                    Application.Idle -= answer;
                }
                Find<NewTreeView>(center, "newtreeValvaRia")[ReportTypeTag.SectionInspection].Checked = true;
                Find<ComboBox>(center, "cmbReportFileSectionInspection").SelectedItem = "SEC-Inspection";
                // every object of the project, the main window's filter aside (its current object is the default)
                Find<RadioButton>(center, "optPrintAllWithoutFilter").Checked = true;
                Find<CheckBox>(center, "cbxCreateDocument").Checked = false;

                // what the print button starts on its worker, run on this thread
                Call(center, "FillPrintSettingsAndSave");
                Call(center, "PrepareObjectsToPrint");
                var run = new DoWorkEventArgs(null);
                Call(center, "PrintReports", new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true }, run);

                var printSettings = (PrintSettings)typeof(ReportCenter).GetField("m_printSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(center);
                Assert.Equal("SEC-Inspection", printSettings.OptSectionInspection.ReportFile);
                // the section's inspection with observations is reported, the one without is not
                Assert.Equal(1, printSettings.NumberOfReportsCreated);
                Assert.True(File.Exists((string)run.Result));
            }
        }

        private static void Call(ReportCenter center, string method, params object[] args) =>
            typeof(ReportCenter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(center, args);
    }
}
