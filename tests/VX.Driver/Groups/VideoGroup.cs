using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Live video through the device layer on the run's project (last in its start): the OSD simulator's Virtual OSD (121,
    /// installed beside VX) started and chosen as the OSD device on the settings dialog, the software OSD renderer offered as
    /// live video device, an OSD overlay configuration made the active one; behind the licence's live video gate the video
    /// panel's recorder runs on it, the section chosen shows its project bar on the Virtual OSD, and the distance the
    /// device layer sets is read back from the Virtual OSD; a clip made with ffmpeg is played and a photo taken from it.
    /// </summary>
    public sealed class VideoGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);

            // the Virtual OSD, as its user starts it (it opens its mailslots by itself)
            string layout = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var simulator = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(layout, "OSD_Simulator", "OSD_Simulator.exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.Combine(layout, "OSD_Simulator") });
            // the software OSD renderer offered as a live video device (the recorder settings' switch)
            Type configuration = Type.GetType("TORLATIX.Core.clsConfiguration, TORLATIX.Core", true);
            Call(Activator.CreateInstance(configuration, "RecorderSettings"), "Set", "Common", "EnableOSD_Renderer", true);

            // the settings dialog (VX keeps the one it made at its first opening: it is waited for as it shows again), its
            // OSD device button: the device layer's device selection (the live video device is the first listed, the renderer)
            Post(() => Call(Main, "OpenMainSettingsDialog"));
            yield return Until("the settings dialog", () => Window("SettingsDialog")?.Visible == true, 20);
            Form settings = Window("SettingsDialog");
            foreach (object step in SessionGroup.SettingsLoaded(settings)) yield return step;

            // the OSD page: the installed overlay configuration chosen as the active one, the first line of its section
            // project bar typed (project and section, its length at the right: alignment "3 -->") and saved
            Post(((Button)Get(settings, "cmdGroup3")).PerformClick);
            var active = (ComboBox)Get(settings, "setOSDOverlaySettings_ActiveConfig");
            yield return Until("overlay configurations listed", () => active.FindStringExact("Standard") >= 0, 20);
            Post(() => active.SelectedIndex = active.FindStringExact("Standard"));
            yield return null;
            dynamic bar = Get(settings, "grdOSDOverlayProjectbarSEC");
            string[] fields = { "PRJ_Key", "OBJ_Key", "OBJ_Length" };
            Post(() =>
            {
                for (int i = 0; i < fields.Length; i++)
                    bar.Rows[0].Cells["Field" + (i + 1)].SetValue(fields[i], false);
                bar.Rows[0].Cells["Align"].SetValue(3, false);
            });
            yield return Until("project bar typed", () => ((Control)Get(settings, "panelOSDOverlaySettingsSaveCancel")).Visible, 10);
            Shot("osd-overlay");
            Post(((Button)Get(settings, "cmdOSDOverlaySettingsSave")).PerformClick);
            yield return Until("overlay saved", () => !((Control)Get(settings, "panelOSDOverlaySettingsSaveCancel")).Visible, 10);
            Note("osd overlay", active.Text + " " + Path.GetFileName((string)active.SelectedValue));

            Post(() => Call(settings, "cmdOSD_SelectDevice_Click", null, EventArgs.Empty));
            yield return ForDialog("dlgSelectDevices", 20);
            Form select = Dialog;
            var first = (ComboBox)All(select).First(c => c.Name == "cboDevice1");
            first.SelectedItem = first.Items.Cast<object>().First(device => Get(device, "DeviceID").ToString() == "OSDVirtual");
            Shot("osd-devices");
            Post(((Button)All(select).First(c => c.Name == "btnSaveConfig")).PerformClick);
            yield return Until("OSD device chosen", () => !select.Visible, 20);
            Post(() => ((dynamic)Get(settings, "cmdOk")).PerformClick());
            yield return Until("settings saved", () => !settings.Visible, 10);
            Note("osd overlay active", Path.GetFileName((string)Get(Static("TORLATIX.ValvaRia.UISettings, TORLATIX.ValvaRia", "Current"), "OSDOverlaySettings_ActiveConfig")));

            // live video (ShowLiveVideo past its licence check): the recorder on the chosen device, the device layer on its VCR
            dynamic video = Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "MainVideoContainer");
            Note("live video", video.InitializeLiveVideo().ToString());
            object recorder = Get(video, "_recorder");
            dynamic comm = Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "ValvaRiaCOMM");
            Note("live video device", Get(recorder, "DeviceName") + " started " + Get(Call(recorder, "StartDevice"), "IsSuccess") + " / OSD " + string.Join("|", (string[])comm.GetDeviceNames()));
            Shot("live-video");

            // the sections H2, then H1 chosen in the section window's list while live video runs: its project bar (the active
            // configuration's line) is written through the section window's OSD panel, on the device layer the live video
            // started; the Virtual OSD's device keeps what it drew
            Form sectionForm = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            foreach (object step in ChooseSections(sectionForm, "H2", "H1")) yield return step;
            dynamic panel = null;
            object osd = null;
            yield return Until("the project bar drawn", () =>
            {
                panel = Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "CurrentOSDPanel");
                comm = Static("TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX", "ValvaRiaCOMM");
                Type functions = Type.GetType("ValvaRia.VideoInterfaces.Functions, ValvaRia.VideoInterfaces", true);
                osd = Get(((Array)Get(comm, "m_AllFunctionArr")).GetValue((int)Enum.Parse(functions, "isDrawText_VX")), "AttachedDevice");
                return osd != null && ((string)Get(osd, "m_LastProjectBar")).Contains("|H1|");
            }, 10);
            Note("project bar", (panel == null ? "no OSD panel" : "panel on " + (ReferenceEquals(panel.COMMServer, comm) ? "the device layer" : "another device layer"))
                + " / " + osd?.GetType().Name + ": " + (osd == null ? "" : Get(osd, "m_LastProjectBar")));
            DateTime drawn = DateTime.Now.AddSeconds(1);
            yield return Until("the simulator's screen", () => DateTime.Now > drawn, 5);
            Shot("project-bar");

            // the distance the device layer sets, shown on the Virtual OSD and reported back by it
            Type values = Type.GetType("ValvaRia.VideoInterfaces.Values, ValvaRia.VideoInterfaces", true);
            object distance = Enum.Parse(values, "DistanceMain");
            Note("distance set", Call(comm, "SetValue", distance, 12.5).ToString());
            yield return Until("distance reported back", () => OsdDistance(comm, distance) == 12.5, 10);
            Note("distance read", OsdDistance(comm, distance).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Shot("virtual-osd");

            // a clip made with ffmpeg played in the video panel, and a photo taken from it
            string clip = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"))), "Video", "Sec", "H1_clip.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(clip));
            using (Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-y -loglevel error -f lavfi -i testsrc=duration=3:size=320x240:rate=10 \"" + clip + "\"") { UseShellExecute = false }))
                ffmpeg.WaitForExit(20000);
            // the video panel asks the player's codec licence first, which the stand-in engine refuses: the panel's player
            // then opens the clip as the panel does past that check, plays it a second and takes a photo at its position
            video.PlayVideofile(clip, null);
            dynamic player = Get(video, "_player");
            Note("clip opened", player.OpenFile(clip).ToString() + " " + player.TotalLength.ToString());
            player.Play();
            DateTime played = DateTime.Now.AddSeconds(1);
            yield return Until("the clip playing", () => DateTime.Now > played, 5);
            string frame = Path.Combine(Path.GetDirectoryName(clip), "Frames", "H1_clip.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(frame));
            Note("clip photo", player.GrabPicture(frame) + " " + player.MediaPosition.TotalSeconds.ToString("0") + " s " + MediaGroup.Photos(Path.GetDirectoryName(frame)));
            Shot("playback");
            simulator.Kill();
        }

        private static double OsdDistance(dynamic comm, object distance)
        {
            var args = new object[] { distance, false };
            return (double)comm.GetType().GetMethod("GetValue").Invoke(comm, args);
        }
    }
}
