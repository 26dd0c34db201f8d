using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The programs VX starts, in the Session start after the Media group, on the section window it
    /// left: the sonar viewer finds no data before a recording; the sonar recorder (068, its window over the device
    /// layer) refuses a second start, finds no sonar unit, and on closing records its folder on the observation
    /// (media SON), which the viewer then finds; Spirallo's window lists the active inspection's time-of-flight
    /// measurements and starts the ToF viewer (stubs/ValvaRia.Spirallo.Tof) on the one double-clicked; CleverScan
    /// (stubs/CleverScan) is started on VX's message queue, initialised and switched to JSON; the photo assistant gets a
    /// photo of H1 and its inspection's values; the laser scan program (stubs/TORLATIX.LaserScan.App) answers that H1 has no diameter.
    /// </summary>
    public sealed class ProgramsGroup : DriverGroup
    {
        private static readonly Type Sonar = Type.GetType("TORLATIX.ValvaRia.Unfolding.Sonar, TORLATIX.ValvaRia.Unfolding", true);

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 40);
            // the section H1 chosen in the section window's list
            dynamic list = Get(All(Main.MdiChildren.First(f => f.GetType().Name == "SectionForm")).First(c => c.GetType().Name == "SectionsControl"), "objectList");
            yield return Until("the sections listed", () => list.Grid.Rows.Count > 0, 10);
            Post(() =>
            {
                foreach (dynamic row in list.Grid.Rows)
                    if ((string)row.ListObject.DataObject.OBJ_Key == "H1")
                        row.Selected = true;
            });
            Func<string> shown = () => (string)((dynamic)Static("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", "ActiveForm"))?.CurrentMainObject?.OBJ_Key;
            yield return Until("H1 shown", () => shown() == "H1", 10);
            string section = shown();

            // the sonar viewer on an inspection without sonar data: no window
            Post(() => Call(Main, "RunFunction_Sonar", false));
            yield return null;
            yield return null;
            Note("sonar viewer without data", section + " " + Static(Sonar, "IsViewerRunning"));

            // the sonar recorder: its window, in the project's sonar folder, a folder of the section's key
            Post(() => Call(Main, "RunFunction_Sonar", true));
            yield return Until("the sonar recorder", () => Window("frmSonar")?.Visible == true, 20);
            Form recorder = Window("frmSonar");
            // a second start while it runs opens no second window
            Post(() => Call(Main, "RunFunction_Sonar", true));
            yield return null;
            yield return null;
            Note("sonar recorder", recorder.Text + " / windows " + Application.OpenForms.Cast<Form>().Count(f => f.GetType().Name == "frmSonar"));
            // Start: the device layer finds no sonar unit, the recorder stays offline
            ((Button)Find(recorder, "btnConnect")).PerformClick();
            Note("sonar connect", Find(recorder, "btnConnect").Text + " record enabled " + Find(recorder, "btnRecStart").Enabled);
            Shot("sonar-recorder");
            // one sweep in the recorder's folder, as the recorder writes it while the sonar records (distance 2.5 m)
            string folder = (string)Get(recorder, "m_DataPath");
            Type device = Type.GetType("TORLATIX.MiraRio.SonarMarineETH, TORLATIX.MiraRio", true);
            object header = Activator.CreateInstance(device.GetNestedType("SonarDataHeader"));
            header.GetType().GetField("Range").SetValue(header, 1.0);
            header.GetType().GetField("SectorAngle").SetValue(header, 360);
            header.GetType().GetField("Distance").SetValue(header, 2.5f);
            header.GetType().GetField("PaletteMaxValue").SetValue(header, 255);
            byte[][] sweep = Enumerable.Range(0, 4).Select(line => Enumerable.Range(0, 250).Select(sample => (byte)(sample < 200 ? 0 : 180)).ToArray()).ToArray();
            Call(device, "SaveScanDataToFile", Path.Combine(folder, "0001_250.scnb"), header, sweep);
            Post(recorder.Close);
            yield return Until("the recorder closed", () => !(bool)Static(Sonar, "IsRecorderRunning"), 10);
            string sonar = "from SECOBSMM m join SECOBS o on o.OBS_PK = m.OMM_Observation_FK join SECINSP i on i.INS_PK = o.OBS_Inspection_FK where m.OMM_Type = 'SON'";
            yield return Until("the sonar scan saved", () => ObjectDialogsGroup.Rows("select count(*) " + sonar) == "1", 10);
            Note("sonar saved", ObjectDialogsGroup.Rows("select i.INS_Key || ' ' || o.OBS_OpCode || ' ' || m.OMM_FilePath " + sonar)
                + " / folder " + Path.GetFileName(folder));
            // the viewer on the recorded data: its window on the folder the observation's media names
            Post(() => Call(Main, "RunFunction_Sonar", false));
            yield return Until("the sonar viewer", () => (bool)Static(Sonar, "IsViewerRunning"), 10);
            var sonarViewer = (Form)Sonar.GetField("m_SonarViewer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Note("sonar viewer data", (string)Get(sonarViewer, "m_DataPath") + " / " + string.Join(",", Directory.GetFiles(folder).Select(Path.GetFileName)));
            Shot("sonar-viewer");
            Post(sonarViewer.Close);
            yield return Until("the sonar viewer closed", () => !(bool)Static(Sonar, "IsViewerRunning"), 10);

            // Spirallo: two time-of-flight measurements of the active inspection, kept as the scan keeps them (its
            // measurement file in the project's Spirallo folder, a SECMES row): one of three points, one that measured
            // nothing (cancelled: not listed)
            dynamic project = Project;
            string spirallo = Path.Combine((string)project.ThisProject.PRJ_Path, "Module", "Spirallo");
            object repository = Activator.CreateInstance(SpiralloType("SpiralloMeasurementRepository"), (object)project.UserDatabase);
            Type point = Type.GetType("TORLATIX.MiraRio.TofDataPoint, TORLATIX.MiraRio", true);
            foreach (var (start, count) in new[] { (new DateTime(2026, 12, 1, 9, 30, 0), 3), (new DateTime(2026, 12, 1, 10, 0, 0), 0) })
            {
                object model = Activator.CreateInstance(SpiralloType("SpiralloScanModel"));
                model.GetType().GetField("DateOfStart").SetValue(model, start);
                model.GetType().GetField("FileName").SetValue(model, Path.Combine(spirallo, start.ToString("yyyy_MM_dd_HH_mm_ss") + ".ini"));
                model.GetType().GetField("InspectionFK").SetValue(model, (Guid)project.GetActiveInspection().INS_PK);
                model.GetType().GetField("PK").SetValue(model, Guid.NewGuid());
                var points = Array.CreateInstance(point, count);
                for (int i = 0; i < count; i++)
                {
                    object reading = Activator.CreateInstance(point);
                    point.GetField("MeterCounter").SetValue(reading, 1.5 + i * 0.25);
                    point.GetField("PanAngle").SetValue(reading, (short)(90 * i));
                    point.GetField("Distance").SetValue(reading, 150.0 + i);
                    points.SetValue(reading, i);
                }
                Call(repository, "ClearTofUniqueMeasurementData");
                Call(repository, "InitializeMeasurement", model);
                using (var writer = new StreamWriter((string)model.GetType().GetField("FileName").GetValue(model), true))
                    Call(repository, "FlushTofData", writer, points);
                Call(repository, "FinishMeasurement", model);
            }
            // the Spirallo window lists the inspection's measurement; a double click starts the viewer (stubs/ValvaRia.Spirallo.Tof)
            // on its file and the report settings VX writes beside it
            Post(() => Call(Main, "RunFunction_Spirallo"));
            yield return ForDialog("SpiralloScanForm", 20);
            Form scans = Dialog;
            var measurements = (ListBox)Find(scans, "measurementsListBox");
            Note("spirallo list", measurements.Items.Count + " " + string.Join("|", measurements.Items.Cast<dynamic>().Select(m => (string)m.MeasurementFile)));
            Shot("spirallo");
            measurements.SelectedIndex = 0;
            Call(scans, "MeasurementsListBox_DoubleClick", measurements, EventArgs.Empty);
            yield return Until("the ToF viewer", () => MediaGroup.Started("ValvaRia.Spirallo.Tof.exe", spirallo) != null, 20);
            KeyValuePair<int, string> viewer = MediaGroup.Started("ValvaRia.Spirallo.Tof.exe", spirallo).Value;
            Note("spirallo viewer", viewer.Value.Substring(viewer.Value.IndexOf("ValvaRia.Spirallo.Tof.exe")));
            string settings = Path.Combine(spirallo, "2026_12_01_09_30_00SpiralloConfig.json");
            Note("spirallo settings", File.Exists(settings) ? File.ReadAllText(settings) : "missing");
            yield return Until("the ToF viewer's window", () => MediaGroup.Xdotool("getwindowname", "^ValvaRia Spirallo ToF") != null, 20);
            Note("spirallo viewer shows", MediaGroup.Xdotool("getwindowname", "^ValvaRia Spirallo ToF"));
            Shot("spirallo-viewer");
            System.Diagnostics.Process.GetProcessById(viewer.Key).Kill();
            Post(() => scans.DialogResult = DialogResult.Cancel);
            yield return Until("the Spirallo window closed", () => !scans.Visible, 10);

            // CleverScan in scanning mode (stubs/CleverScan, which writes down what it receives): VX starts it on its MQ port,
            // sends INIT when it has opened and asks for the JSON protocol once it is initialised; in JSON it then hands over the
            // template's node part types (the value list of the parts list's type, each with its detail view's fields)
            string cleverScan = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "CleverScan", "CleverScan.log"));
            Post(() => Call(Main, "RunFunction_CleverScan"));
            yield return Until("CleverScan started", () => MediaGroup.Started("CleverScan.exe") != null, 20);
            KeyValuePair<int, string> scanner = MediaGroup.Started("CleverScan.exe").Value;
            Note("cleverscan started", scanner.Value.Substring(scanner.Value.IndexOf("CleverScan.exe")));
            object protocols = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.CleverscanInteraction, TORLATIX.App.ValvaRia.VX", true)
                .GetField("_protocolHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            yield return Until("VX speaks JSON to CleverScan", () => Get(protocols, "_currentProtocol").ToString() == "Json", 30);
            Note("cleverscan received", string.Join(" ", File.ReadAllLines(cleverScan).Skip(1).Select(line => line.Trim())) + " / VX speaks " + Get(protocols, "_currentProtocol"));
            Shot("cleverscan");
            System.Diagnostics.Process.GetProcessById(scanner.Key).Kill();

            // the photo assistant on H1's photo shown in the video window: the handler of its button (behind the licence's
            // image editor module) hands the photo and H1's inspection to the assistant (005), which shows it; closed, it reports CLOSED
            dynamic video = Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "MainVideoContainer");
            string photo = Directory.GetFiles(Path.Combine((string)project.ThisProject.PRJ_Path, "Picture", "Sec")).OrderBy(f => f).First();
            Post(() => { video.PlayPhotofile(photo, null); Call(video, "cmdNonePA_Click", null, EventArgs.Empty); });
            Func<Form> assistant = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.StartsWith("Photo assistant"));
            yield return Until("the photo assistant", () => assistant()?.Visible == true, 20);
            string interaction = "TORLATIX.App.ValvaRia.VX.PhotoAssistantInteraction, TORLATIX.App.ValvaRia.VX";
            Note("photo assistant", assistant().Text + " / " + string.Join(";", (string[])Get(Static(interaction, "m_Interface"), "Request")));
            Shot("photo-assistant");
            Post(assistant().Close);
            yield return Until("the photo assistant closed", () => Static(interaction, "m_Interface") == null, 10);
            Note("photo assistant closed", "CLOSED");

            // the laser scan (SCAN_LASERS, behind the gate: RunFunction_LaserScan) on the section window's observation (H1's first),
            // which has a clip (CLI) and a laser scan (LSC, registered by VX's SaveNewLaserScan as a scan with a full licence
            // leaves it); VX starts the program (stubs/TORLATIX.LaserScan.App), which finds no diameter (H1 has no size) and
            // answers "diameterMissing": VX takes the laser scan flag off the observation
            dynamic observation = Get(Get(Static("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", "ActiveForm"), "Model"), "CurrentObservation");
            ObjectDialogsGroup.Rows("insert into SECOBSMM (OMM_PK, OMM_Observation_FK, OMM_Type, OMM_Key, OMM_FileName) select @p0, OBS_PK, 'CLI', 'H1_clip', 'H1_clip.mpg' from SECOBS where lower(OBS_PK) = @p1", Guid.NewGuid().ToString(), observation.OBS_PK.ToString());
            project.SaveNewLaserScan(observation, Path.Combine((string)project.Directory.VideoSecPath, "H1_clip.txt"));
            Note("laser scan before", observation.OBS_OpCode + " flag " + observation.V_OBS_LaserScan);
            Post(() => Call(Main, "RunFunction_LaserScan"));
            yield return Until("the laser scan's answer", () => !(bool)observation.V_OBS_LaserScan, 60);
            Note("laser scan", "flag " + observation.V_OBS_LaserScan + " / " + ObjectDialogsGroup.Rows("select group_concat(OMM_Type || ' ' || OMM_FileName, ', ') from SECOBSMM where lower(OMM_Observation_FK) = @p0 and OMM_Type in ('CLI', 'LSC')", observation.OBS_PK.ToString())
                + " / index " + File.ReadAllText(Path.Combine((string)project.Directory.VideoSecPath, "H1_clip.txt")).Replace("\r\n", " ").Trim());
            Shot("laser-scan");
        }

        private static Type SpiralloType(string name) => Type.GetType("TORLATIX.App.ValvaRia.VX.UI.Spirallo." + name + ", TORLATIX.App.ValvaRia.VX", true);

        private static object Static(Type type, string member) => type.GetProperty(member).GetValue(null);
    }
}
