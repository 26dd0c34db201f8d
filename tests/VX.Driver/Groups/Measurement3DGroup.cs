using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.UI;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;

namespace VX.Tests
{
    /// <summary>
    /// The 3D measurement on the run's project with ZaltaRex (009, installed beside VX) simulating the 3D sensor: the
    /// OSD simulator's Virtual OSD (121) chosen as the OSD device and the 3D sensor chosen on the settings dialog; behind
    /// the licence's Measurement3D check the singletons the section window makes there; the wizard worked on H1 (inserted
    /// at the upstream node, forward, an offset and a camera preset) up to its Start; the crawler driven on the Virtual
    /// OSD; the measurement stopped; its SECMES row read back. The row, the start node's size and the coordinates it gave
    /// the nodes are taken back afterwards.
    /// </summary>
    public sealed class Measurement3DGroup : DriverGroup
    {
        private const string SuperType = "TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sectionForm = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");

            // the Virtual OSD and ZaltaRex, as their user starts them (each opens its mailslots by itself)
            string layout = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var programs = new[] { "OSD_Simulator", "ZaltaRex" }.Select(name => Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(layout, name, name + ".exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.Combine(layout, name) })).ToArray();
            Type zaltaRex = Type.GetType("TORLATIX.MiraRio.ZaltaRex, TORLATIX.MiraRio", true);
            yield return Until("ZaltaRex's mailslot", () => (bool)Call(zaltaRex, "CheckAvailable"), 30);

            // the section's nodes where they lie (S1 to S2: 30 m east, 0.3 m down), as the map or the node window gives them
            dynamic entity = Project.UserDatabase.Entity;
            dynamic[] nodes = new[] { "S1", "S2" }.Select(key => Enumerable.First(Enumerable.Cast<dynamic>(entity.NODE), (Func<dynamic, bool>)(n => n.OBJ_Key == key))).ToArray();
            nodes[0].OBJ_Shape_WKT = "POINT (1000 2000 100)";
            nodes[1].OBJ_Shape_WKT = "POINT (1030 2000 99.7)";
            entity.SaveChanges();

            // the settings dialog: the OSD device (the Virtual OSD), then the 3D sensor (its button is behind the licence's
            // Measurement3D check: its handler)
            Post(() => Call(Main, "OpenMainSettingsDialog"));
            yield return Until("the settings dialog", () => Window("SettingsDialog")?.Visible == true, 20);
            Form settings = Window("SettingsDialog");
            foreach (object step in SessionGroup.SettingsLoaded(settings)) yield return step;
            foreach (var (handler, dialog, device) in new[] { ("cmdOSD_SelectDevice_Click", "dlgSelectDevices", "OSDVirtual"), ("cmdIBAK3DGS_SelectDevice_Click", "dlgSelectDevice_IBAK_3DGS", "Ibak3DGS") })
            {
                Post(() => Call(settings, handler, null, EventArgs.Empty));
                yield return ForDialog(dialog, 20);
                Form select = Dialog;
                var first = (ComboBox)All(select).First(c => c.Name == "cboDevice1");
                first.SelectedItem = first.Items.Cast<object>().First(entry => Get(entry, "DeviceID").ToString() == device);
                Shot("3d-" + device);
                Post(((Button)All(select).First(c => c.Name == "btnSaveConfig")).PerformClick);
                yield return Until(device + " chosen", () => !select.Visible, 20);
            }
            Post(() => ((dynamic)Get(settings, "cmdOk")).PerformClick());
            yield return Until("settings saved", () => !settings.Visible, 10);
            dynamic comm = Static(SuperType, "ValvaRiaCOMM");
            Note("3d devices", string.Join("|", (string[])comm.GetDeviceNames()) + " / 3D sensor " + string.Join("|", ((Array)Call(comm.GetType(), "GetConfiguredDevicesAux1")).Cast<object>().Select(entry => Get(entry, "DeviceID"))));

            // behind the licence's Measurement3D check: the singletons the section window makes there
            string unit = TORLATIX.ValvaRia.CommonBase.Extensions.CommonTemplateExtensions.Unit((TORLATIX.ValvaRia.Template.WCTemplate)Project.CurrentTemplateSection);
            var templateProvider = new TemplateProvider(unit);
            Action<Guid?, bool, bool, string> validation = (inspection, jobPosOnly, suppressWarning, file) => Call(Main, "RunFunction_Validation", inspection, jobPosOnly, suppressWarning, file);
            Func<TORLATIX.ValvaRia.Database.UserDatabase> database = () => (TORLATIX.ValvaRia.Database.UserDatabase)Project.UserDatabase;
            Measurement3DDatabaseHandler.Reinitialize(database, validation, templateProvider);
            Measurement3DDatabaseBulkHandler.Reinitialize(database, validation, templateProvider);
            object mq = Call(Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQHandler, TORLATIX.App.ValvaRia.VX", true), "GetInstance");
            VxMessageHandler.Reinitialize((Publish)Delegate.CreateDelegate(typeof(Publish), mq, "Publish"), templateProvider);
            var gisDataProvider = new GisDataProvider(Measurement3DDatabaseHandler.Instance);
            var settingsProvider = new Measurement3dSettingsProvider();
            GeoSensorWrapper.Reinitialize(TORLATIX.Core.Logs.Logger.Get<GeoSensorWrapper>(), comm, VxMessageHandler.Instance, Measurement3DDatabaseHandler.Instance, gisDataProvider);
            MeasurementWizardViewModel.Reinitialize(Measurement3DDatabaseHandler.Instance, VxMessageHandler.Instance, GeoSensorWrapper.Instance, gisDataProvider,
                new Measurement3DValidation((inspection, file) => Call(Main, "RunFunction_Validation", inspection, false, false, file)), new TemplateProvider(unit), settingsProvider);
            Measurement3DControl.ReinitializeControl(MeasurementWizardViewModel.Instance, settingsProvider);
            Note("3d sensor", "ready " + GeoSensorWrapper.Instance.DeviceReady + " selected " + GeoSensorWrapper.Instance.DeviceSelected + " OSD " + GeoSensorWrapper.Instance.OSDConnected);
            // the wizard's panel in the section window, as the window shows it (FormBase activates it with the window), its
            // size as the section window gives it there
            Call(sectionForm, "Activate3DMeasurementPanel");
            Measurement3DControl wizard = Measurement3DControl.Instance;
            wizard.Size = new System.Drawing.Size(320, 460);
            MeasurementWizardViewModel model = MeasurementWizardViewModel.Instance;

            // H2, then H1 chosen in the section window's list: the wizard follows the section window
            foreach (object step in ChooseSections(sectionForm, "H2", "H1")) yield return step;
            yield return Until("the wizard on H1", () => model.Section?.Key == "H1", 10);
            Note("3d wizard", model.CurrentStep + " " + model.StatusText);
            Drawn(wizard, "3d-wizard");

            // inserted at the upstream node (S1), measured forward; the validation page; the start node's offset (0.5 m: the
            // node's radius) and the camera's preset (0.2 m); the direction the section gives; Start
            Post(() => ((RadioButton)Find(wizard, "upstreamRadioButton")).Checked = true);
            Post(() => ((RadioButton)Find(wizard, "forwardRadioButton")).Checked = true);
            foreach (object step in Press(wizard, "Next")) yield return step;
            yield return Until("the validation page", () => model.CurrentStep == MeasurementWizardViewModel.WizardStep.Validation, 10);
            foreach (object step in Press(wizard, "Next")) yield return step;
            yield return Until("the offset page", () => model.CurrentStep == MeasurementWizardViewModel.WizardStep.OffsetAndPreset, 10);
            Post(() =>
            {
                ((NumericUpDown)Find(wizard, "offsetNumericUpDown")).Value = 0.5m;
                ((NumericUpDown)Find(wizard, "cameraPresetNumericUpDown")).Value = 0.2m;
            });
            yield return null;
            Drawn(wizard, "3d-offset");
            foreach (object step in Press(wizard, "Next")) yield return step;
            yield return Until("the direction page", () => model.CurrentStep == MeasurementWizardViewModel.WizardStep.DirectionClock, 10);
            Note("3d direction", model.Direction.GlobalAngle + " / " + model.Direction.AngleZ.ToString("0.00"));
            foreach (object step in Press(wizard, "Next")) yield return step;
            yield return Until("the measurement page", () => model.CurrentStep == MeasurementWizardViewModel.WizardStep.Measurement, 10);
            foreach (object step in Press(wizard, "Start")) yield return step;
            yield return Until("the measurement running", () => model.IsMeasurementInProgress && model.Measurement3D != null, 10);
            Note("3d started", model.MeasurementStatus);

            // the crawler driven on the Virtual OSD to 10 m, then 20 m: the 3D sensor (ZaltaRex) gives the points on the way
            foreach (double distance in new[] { 10.0, 20.0 })
            {
                comm.SetValue(ValvaRia.VideoInterfaces.Values.DistanceMain, distance);
                yield return Until("the measurement at " + distance + " m", () => model.CurrentDistance == distance, 10);
            }
            DateTime moved = DateTime.Now.AddSeconds(1);
            yield return Until("the points saved", () => DateTime.Now > moved, 5);
            Shot("3d-measurement");
            Drawn(wizard, "3d-running");
            foreach (object step in Press(wizard, "Stop")) yield return step;
            yield return Until("the measurement stopped", () => !model.IsMeasurementInProgress, 10);
            Note("3d stopped", model.CurrentStep + " " + model.StatusText);

            // read back: the measurement's row (on H1's inspection) and the start node's size the offset gave; then the project
            // as it was: the row, the size and the coordinates taken off
            using (dynamic context = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.WCUSEREntities, TORLATIX.ValvaRia.Data", true), (string)Project.UserDatabase.Connector.ToString()))
            {
                dynamic[] stored = new[] { "S1", "S2" }.Select(key => Enumerable.First(Enumerable.Cast<dynamic>(context.NODE), (Func<dynamic, bool>)(n => n.OBJ_Key == key))).ToArray();
                Guid inspection = Enumerable.First(Enumerable.Cast<dynamic>(context.SECINSP), (Func<dynamic, bool>)(i => i.INS_Key == "I-H1")).INS_PK;
                foreach (dynamic row in Enumerable.ToArray(Enumerable.Where(Enumerable.Cast<dynamic>(context.SECMES), (Func<dynamic, bool>)(m => m.MES_Type == "3DGS"))))
                {
                    Note("3d measurement", string.Join(" | ", row.MES_Type, row.MES_Method, row.MES_Inspection_FK == inspection ? "I-H1" : "other inspection",
                        row.MES_StartPoint == stored[0].OBJ_PK.ToString() ? "S1" : row.MES_StartPoint, row.MES_TimeEnd != null ? "ended" : "open", row.MES_TxtValues));
                    context.SECMES.DeleteObject(row);
                }
                Note("3d start node size", ((decimal?)stored[0].OBJ_Size1)?.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                foreach (dynamic node in stored)
                {
                    node.OBJ_Shape_WKT = null;
                    node.OBJ_Size1 = null;
                }
                context.SaveChanges();
            }
            foreach (dynamic node in nodes)
                node.OBJ_Shape_WKT = null;
            entity.SaveChanges();
            foreach (Process program in programs)
                program.Kill();
        }

        /// <summary>The wizard's button of that text clicked once it is enabled.</summary>
        private IEnumerable<object> Press(Control wizard, string text)
        {
            yield return Until("the wizard's " + text, () => All(wizard).OfType<Button>().Any(b => b.Text == text && b.Enabled), 10);
            Button button = Button(wizard, text);
            Post(() => Call(button, "OnClick", EventArgs.Empty));
            yield return null;
        }
    }
}
