using System;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
using Xunit;

namespace AlnoLorClassic.Tests
{
    public class ProjectTests
    {
        // The classic AlnoLor opens a project (.w3d: its main pipes' XML files) as its Main does: the
        // two sections, the three manholes joined by them (S2 ends the first and starts the second)
        // and the observations are built into the view, whose labels name them; once the user switches
        // the manholes' info on, their labels (name, chamber/shaft diameter, depth) show too.
        [Fact]
        public void Project_ShowsItsSectionsManholesAndObservations()
        {
            string dir = OpenSample();
            try
            {
                Assert.True(clsW3D.frmM.Load_W3D_or_XML(Path.Combine(dir, "Project.w3d"), true));

                Assert.Equal(new[] { "S1-S2", "S2-S3" }, clsPipe.mainPipeList.Select(p => p.SectName));
                Assert.Equal(new[] { "S1", "S2", "S3" }, clsMH.mhList.Select(m => m.Name).OrderBy(n => n));
                var s2 = clsMH.mhList.Single(m => m.Name == "S2");
                Assert.Same(clsPipe.mainPipeList[0], s2.InPipeList.Single());
                Assert.Same(clsPipe.mainPipeList[1], s2.OutPipe);
                Assert.Subset(Texts(), new[] { "[1] S1-S2", "[2] S2-S3", "BAB", "BCA", "BBA" }.ToHashSet());
                Assert.DoesNotContain(Texts(), t => t.StartsWith("S2,"));

                clsW3D.frmM.mnuShowMHInfo.PerformClick();

                // placed at the current section (the last loaded), whose observations alone stay labelled
                Assert.Subset(Texts(), new[] { "S1, \u00D81000/\u00D8625, 2.4m", "S2, \u00D81000/\u00D8625, 2.9m", "S3, \u00D81200/\u00D8625, 3.3m",
                    "[1] S1-S2", "[2] S2-S3", "BBA" }.ToHashSet());
                Assert.DoesNotContain("BAB", Texts());
            }
            finally
            {
                clsW3D.frmM.Close();
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // Turning the current section about its end (the rotate tool at the section's end) is kept with the
        // section, with no plan open too, so the project opens again with the section turned.
        [Fact]
        public void Project_KeepsASectionTurnedAtItsEnd()
        {
            string dir = OpenSample();
            try
            {
                string project = Path.Combine(dir, "Project.w3d");
                Assert.True(clsW3D.frmM.Load_W3D_or_XML(project, true));
                var section = clsPipe.mainPipeList[1];
                clsW3D.frmM.PosChange(section.IDString, section.LengthM, true);
                clsW3D.frmM.DoTransform(new clsUndoStep(section, section.LengthM, 1, 0, 90, true, false));
                Assert.NotEqual(12, section.ClockH, 6);

                Assert.True(clsW3D.frmM.Load_W3D_or_XML(project, true));
                Assert.Equal(section.ClockH, clsPipe.mainPipeList[1].ClockH, 6);
            }
            finally
            {
                clsW3D.frmM.Close();
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // A section inspected against the flow takes its slope readings (here 1 % at 0 m, 2 % at 12.7 m) from its
        // far end: it falls 2 % from its start and bends up by the 1 % difference 12.7 m on.
        [Fact]
        public void Project_BendsASectionInspectedAgainstTheFlowAtEachSlopeReading()
        {
            string dir = OpenSample();
            try
            {
                string inclination = Path.Combine(Path.GetDirectoryName(dir), "Inclination");
                Directory.CreateDirectory(inclination);
                File.WriteAllText(Path.Combine(inclination, "S1.txt"), "values\r\n0;1.0\r\n12.7;2.0\r\n");
                string xml = Path.Combine(dir, "{6F1C2A10-3B7E-4D2A-9C11-0A5E7B3D1001}.xml");
                File.WriteAllText(xml, File.ReadAllText(xml).Replace("<inspDir>1</inspDir>", "<inspDir>-1</inspDir>")
                    .Replace("<inclinationFile></inclinationFile>", "<inclinationFile>S1.txt</inclinationFile>"));
                Assert.True(clsW3D.frmM.Load_W3D_or_XML(xml, true));

                // the readings' bends; the one to the average slope at 0 m (near a right angle) aside
                Assert.Equal(new[] { "0 m, 2 % at 6", "12.7 m, 1 % at 12" }, clsPipe.mainPipeList[0].bendsInPipe.Where(b => b.BendAngleDEG > 0 && b.BendAngleDEG < 45)
                    .Select(b => b.DistM + " m, " + Math.Round(Math.Tan(b.BendAngleRAD) * 100, 3) + " % at " + b.ClockH));
            }
            finally
            {
                clsW3D.frmM.Close();
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // ValvaRia drives it over its COM class: INIT hands it one section's XML, which is checked
        // against the project schema before it is read; a file the schema refuses (here: no unit)
        // is not opened and INIT answers false.
        [Fact]
        public void Init_OpensASectionFileTheSchemaAcceptsAndRefusesAnother()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alnolor2_" + Guid.NewGuid().ToString("N"), "AlnoLor");
            Directory.CreateDirectory(dir);
            string xml = Path.Combine(dir, "{6F1C2A10-3B7E-4D2A-9C11-0A5E7B3D1001}.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample", Path.GetFileName(xml)), xml);
            string broken = Path.Combine(dir, "broken.xml");
            File.WriteAllText(broken, File.ReadAllText(xml).Replace("<unit>m</unit>", ""));
            Directory.CreateDirectory(Path.Combine(clsW3D.AppPath3D, "AlnoLorLanguages"));
            var host = new clsInterface();
            try
            {
                Assert.True(host.MsgFromValvaRia("INIT", xml + ";false;UK"));
                Assert.Equal(clsW3D.enmAppStarter.VALVARIA, clsW3D.m_startApp);
                Assert.Subset(Texts(), new[] { "[1] S1-S2", "BAB", "BCA" }.ToHashSet());
                clsW3D.frmM.Close();

                Assert.False(host.MsgFromValvaRia("INIT", broken + ";false;UK"));
                Assert.Empty(clsPipe.mainPipeList);
            }
            finally
            {
                host.Dispose();
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // The sample project's files in a folder of the test's own, and the main window opened as Main opens it.
        private static string OpenSample()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alnolor2_" + Guid.NewGuid().ToString("N"), "AlnoLor");
            Directory.CreateDirectory(dir);
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(clsW3D.AppPath3D, "AlnoLorLanguages"));

            clsW3D.w3d = new clsW3D(null);
            // as installed: the manholes' info is off until the user switches it on (the window keeps it)
            clsW3D.programConfig.Set("view", "showMHInfo", false);
            clsW3D.frmM = new frmMain(true, true);
            clsW3D.frmP = new frmPic();
            clsW3D.frmM.Show();
            return dir;
        }

        // The main window's Export button opens its dialog, which offers the AutoCAD formats with the
        // project's world offset; OK stays off while an offset is no number.
        [Fact]
        public void Export_OffersTheFormatsAndTheWorldOffset()
        {
            string dir = OpenSample();
            try
            {
                Assert.True(clsW3D.frmM.Load_W3D_or_XML(Path.Combine(dir, "Project.w3d"), true));
                // Export waits for a current position (a pick in the view, which the stand-in has none of, or a view switch)
                Assert.False(clsW3D.frmM.btnExport.Enabled);
                clsW3D.frmM.mnuShowMHInfo.PerformClick();
                Assert.True(clsW3D.frmM.btnExport.Enabled);
                var offered = new System.Collections.Generic.List<string>();
                Modal<dlgExp>(clsW3D.frmM.btnExport.PerformClick, export =>
                {
                    offered.Add(export.cboFormat.Items.Count + "|" + export.cboFormat.Text + "|" + export.txtX.Text + "|" + export.btnOK.Enabled);
                    export.txtY.Text = "north";
                    offered.Add(export.btnOK.Enabled.ToString());
                    export.txtY.Text = "12.5";
                    offered.Add(export.btnOK.Enabled.ToString());
                    export.btnCancel.PerformClick();
                });
                Assert.Equal(new[] { "14|AutoCAD R9  (DXF)|0|True", "False", "True" }, offered);
            }
            finally
            {
                clsW3D.frmM.Close();
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // Opens a modal dialog as the user would and works it once it shows.
        private static void Modal<T>(Action open, Action<T> work) where T : System.Windows.Forms.Form
        {
            Exception thrown = null;
            bool seen = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    seen = true;
                    try { work(dialog); }
                    catch (Exception ex) { thrown = ex; dialog.Close(); }
                };
                timer.Start();
                open();
            }
            if (thrown != null)
                throw new Exception(typeof(T).Name, thrown);
            Assert.True(seen, typeof(T).Name + " did not open");
        }

        private static System.Collections.Generic.HashSet<string> Texts() =>
            clsW3D.frmM.vpp.Labels.Where(l => l.Visible).OfType<LeaderAndText>().Select(l => l.Text).ToHashSet();
    }
}
