using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Live video on a camera device on the run's project: the RTSP camera (the gstreamer RTSP grabber, its
    /// library the stand-in stubs/gstreamer_RTSP with its test picture) named in the recorder settings on this machine
    /// and chosen as the live video device; behind the live video and recording licence checks (ShowLiveVideo and Record
    /// ask for the VX base key) the video panel's recorder starts on it and records. A photo taken from the live video
    /// (CUSTOM_TAKE_PHOTO) is registered on H1's observation; a recording paused (CUSTOM_PAUSE_RECORDING), resumed
    /// (CUSTOM_START_RECORDING) and stopped (CUSTOM_STOP_RECORDING) is registered on it as its clip; the macro manager's
    /// run of a macro (stop recording, start recording, wait) stops a second recording, then stops at Record's licence check.
    /// </summary>
    public sealed class LiveCameraGroup : DriverGroup
    {
        private const string Super = "TORLATIX.App.ValvaRia.VX.Super, TORLATIX.App.ValvaRia.VX";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sectionForm = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            foreach (object step in Select(Get(All(sectionForm).First(c => c.GetType().Name == "SectionsControl"), "objectList"), "H1")) yield return step;
            yield return Until("section H1 current", () => (string)((dynamic)Get(sectionForm, "CurrentMainObject"))?.OBJ_Key == "H1", 10);

            // the recorder settings: the RTSP camera's stream on this machine and gstreamer's test source; the camera is
            // then offered as a live video device and chosen as the one live video uses
            dynamic recorderSettings = Activator.CreateInstance(Type.GetType("TORLATIX.Core.clsConfiguration, TORLATIX.Core", true), "RecorderSettings");
            recorderSettings.Set("gstreamerRTSP", "RTSPStream", "rtsp://127.0.0.1:8554/cam0_0");
            recorderSettings.Set("gstreamerRTSP", "UseVideotestsrc", true);
            dynamic vcr = Activator.CreateInstance(Type.GetType("TORLATIX.Tech.Multimedia.clsVCR, TORLATIX.Tech", true));
            Note("camera devices", string.Join("|", (string[])vcr.DeviceNames));
            dynamic uiSettings = Static("TORLATIX.ValvaRia.UISettings, TORLATIX.ValvaRia", "Current");
            string deviceBefore = uiSettings.LiveVideo_UseDevice;
            uiSettings.LiveVideo_UseDevice = "gstreamer RTSP";

            // live video past ShowLiveVideo's licence check: the recorder on the chosen device, started, and the video
            // panel in live video mode as ShowLiveVideo leaves it once the device has started
            object video = Static(Super, "MainVideoContainer");
            Note("camera live video", Call(video, "InitializeLiveVideo").ToString());
            object recorder = Get(video, "_recorder");
            Note("camera device", Get(recorder, "DeviceName") + " " + Get(Get(recorder, "VCR"), "GrabberObject").GetType().Name
                + " started " + Get(Call(recorder, "StartDevice"), "IsSuccess"));
            FieldInfo mode = video.GetType().GetField("_currentMode", BindingFlags.Instance | BindingFlags.NonPublic);
            mode.SetValue(video, Enum.Parse(mode.FieldType, "LiveVideo"));
            Call(video, "UpdateMode");

            // 1. a photo from the live video (the ribbon's Take Photo) on H1's observation BDB (12.25 m, no photo yet),
            // chosen in the window's observation list
            dynamic observations = Get(Get(Get(sectionForm, "observationsControl"), "actionGrid"), "Grid");
            yield return Until("H1's observations listed", () => observations.Rows.Count > 2, 10);
            Post(() =>
            {
                foreach (dynamic row in observations.Rows)
                    if (((dynamic)Get(row.ListObject, "DataObject")).OBS_OpCode == "BDB")
                    {
                        observations.ActiveRow = row;
                        row.Selected = true;
                    }
            });
            yield return Until("BDB current", () => Get(Get(sectionForm, "Model"), "CurrentObservation") is object current && (string)Get(current, "OBS_OpCode") == "BDB", 10);
            object observation = Get(Get(sectionForm, "Model"), "CurrentObservation");
            string observationKey = Get(observation, "OBS_PK").ToString();
            string media = "from SECOBSMM where lower(OMM_Observation_FK) = lower(@p0) and OMM_Deleted is null";
            string photosBefore = ObjectDialogsGroup.Rows("select count(*) " + media + " and OMM_Type like 'PI%'", observationKey);
            RunTool("CUSTOM_TAKE_PHOTO");
            // (the installed template's observation grid shows no photo column: every photo is asked into slot 1, which
            // BDB has free)
            yield return ForDialog("VXMessageBox", 20);
            Form overwrite = Dialog;
            Note("camera photo asks", string.Join(" ", All(overwrite).Select(c => c.Text).Where(t => t.Contains("?"))));
            Post(() => overwrite.DialogResult = DialogResult.Yes);
            yield return Until("the photo registered", () => ObjectDialogsGroup.Rows("select count(*) " + media + " and OMM_Type like 'PI%'", observationKey) != photosBefore, 20);
            string photo = ObjectDialogsGroup.Rows("select OMM_FileName " + media + " and OMM_Type like 'PI%' order by OMM_Type desc limit 1", observationKey);
            string photoFile = Path.Combine((string)Get(video, "PhotoRootFolder"), photo);
            Note("camera photo", Get(observation, "OBS_OpCode") + "@" + Get(observation, "OBS_Distance") + " " + ObjectDialogsGroup.Rows("select OMM_Type || ' ' || OMM_FileName " + media + " and OMM_FileName = @p1", observationKey, photo)
                + " " + Picture(photoFile));
            Shot("camera-photo");

            // 2. a recording, started past Record's licence check as Record starts it on the recorder (the file named after
            // the section, in the section videos' folder) and registers it (the delayed start's StartVideoRecording), paused
            // and resumed with the ribbon's tools, stopped with Stop Recording (its question answered Yes)
            string clip = Path.Combine((string)Get(video, "VideoRootFolder"), "H1_" + Guid.NewGuid() + Get(recorder, "RecordingFileExtension"));
            Directory.CreateDirectory(Path.GetDirectoryName(clip));
            var wall = Stopwatch.StartNew();
            clip = StartRecording(video, recorder, clip);
            Note("camera recording", Get(recorder, "State") + " " + Path.GetFileName(clip));
            Call(Static("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", "ActiveForm"), "StartVideoRecording", "CLI");
            var recorded = Stopwatch.StartNew();
            yield return Until("recording", () => recorded.ElapsedMilliseconds > 2000, 5);
            RunTool("CUSTOM_PAUSE_RECORDING");
            yield return Until("recording paused", () => Get(recorder, "State").ToString() == "Paused", 10);
            Note("camera paused", Get(recorder, "State") + " " + Convert.ToInt32(Get(Get(recorder, "VCR"), "State")));
            var paused = Stopwatch.StartNew();
            yield return Until("pause", () => paused.ElapsedMilliseconds > 1500, 5);
            RunTool("CUSTOM_START_RECORDING");
            yield return Until("recording resumed", () => Get(recorder, "State").ToString() == "Recording", 10);
            recorded.Restart();
            yield return Until("recording on", () => recorded.ElapsedMilliseconds > 1500, 5);
            Shot("camera-recording");
            RunTool("CUSTOM_STOP_RECORDING");
            yield return ForDialog("VXMessageBox", 10);
            Form question = Dialog;
            Note("camera stop asks", string.Join(" ", All(question).Select(c => c.Text).Where(t => t.Contains("?"))));
            Post(() => question.DialogResult = DialogResult.Yes);
            yield return Until("recording stopped", () => (string)Get(video, "LastRecordedVideo") == clip, 20);
            Note("camera clip", ObjectDialogsGroup.Rows("select OMM_Type || ' ' || OMM_FilePath " + media + " and OMM_Type = 'CLI'", observationKey)
                + " " + Video(clip) + " / recorded " + ((TimeSpan)Get(Get(recorder, "VCR"), "RecordingTime")).TotalSeconds.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)
                + " s of " + wall.Elapsed.TotalSeconds.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s");

            // 3. the macro manager's run of a macro that stops recording, then starts it: a second recording (started as
            // above) is stopped by its first action; its second asks Record, which the licence refuses, and the run stops
            string second = StartRecording(video, recorder, Path.Combine(Path.GetDirectoryName(clip), "H1_" + Guid.NewGuid() + ".mp4"));
            recorded.Restart();
            Post(() => Call(Main, "RunFunction_MacroManager"));
            yield return ForDialog("MacroManagerDialogView");
            Form manager = Dialog;
            ((Button)Get(manager, "cmdAddMacro")).PerformClick();
            ((TextBox)Get(manager, "tbxMacroName")).Text = "Camera clip";
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            ((Button)Get(manager, "btnActionAdd")).PerformClick();
            dynamic actions = ((dynamic)Get(Get(Get(manager, "m_presenter"), "m_viewModel"), "SelectedMacro")).Actions;
            Type actionType = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Macro.MacroActionType, TORLATIX.App.ValvaRia.VX", true);
            actions[0].ActionId = (int)Enum.Parse(actionType, "StopVideoRecording");
            actions[1].ActionId = (int)Enum.Parse(actionType, "StartVideoRecording");
            actions[2].ActionId = (int)Enum.Parse(actionType, "Wait");
            actions[2].Value = "1";
            ((Button)Get(manager, "cmdSave")).PerformClick();
            yield return null;
            Post(((Button)Get(manager, "cmdOk")).PerformClick);
            yield return Until("macro manager closed", () => !manager.Visible);
            Guid macro = Guid.Empty;
            foreach (dynamic item in ((dynamic)Get(Main, "tlbrManager")).Tools["MACROS_LIST"].Items.Items)
                if ((string)item.Title == "Camera clip") macro = (Guid)item.Tag;
            yield return Until("recording", () => recorded.ElapsedMilliseconds > 2000, 5);
            Type from = Type.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.Macro.MacroConst+ExecuteMacroFrom, TORLATIX.App.ValvaRia.VX", true);
            Post(() => Call(Main, "HandleExecuteMacroMessage", new object[] { new object[] { Enum.Parse(from, "Key"), macro } }));
            yield return Until("the macro's recording stopped", () => (string)Get(video, "LastRecordedVideo") == second, 20);
            var refused = Stopwatch.StartNew();
            yield return Until("the macro's start refused", () => refused.ElapsedMilliseconds > 2000, 5);
            Note("camera macro", Get(recorder, "State") + " \"" + Get(video, "CurrentRecordedVideo") + "\" / " + Video(second) + " / clips "
                + ObjectDialogsGroup.Rows("select count(*) " + media + " and OMM_Type = 'CLI'", observationKey));
            Shot("camera-macro");

            uiSettings.LiveVideo_UseDevice = deviceBefore;
        }

        /// <summary>Starts recording into the file on the recorder, as Record does past its licence check; the file recorded to.</summary>
        private static string StartRecording(object video, object recorder, string file)
        {
            Call(recorder, "set_EnableVideoIndexFile", true);
            var args = new object[] { file };
            Note("camera recording started", Get(Call(recorder, "StartRecording", args), "IsSuccess").ToString());
            video.GetType().GetField("m_RecordFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(video, args[0]);
            return (string)args[0];
        }

        /// <summary>A picture file's size ("missing" where there is none).</summary>
        private static string Picture(string file)
        {
            if (!File.Exists(file)) return "missing " + file;
            using (var picture = new Bitmap(file))
                return picture.Width + "x" + picture.Height;
        }

        /// <summary>A video file's codec, size, frames and length as ffprobe reads them ("missing" where there is none).</summary>
        private static string Video(string file)
        {
            if (!File.Exists(file)) return "missing " + file;
            var info = new ProcessStartInfo("ffprobe", "-v error -select_streams v -count_frames -show_entries stream=codec_name,width,height,nb_read_frames:format=duration -of compact=p=0:nk=1 \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process ffprobe = Process.Start(info))
            {
                string output = ffprobe.StandardOutput.ReadToEnd();
                ffprobe.WaitForExit(20000);
                return Path.GetFileName(file) + " " + output.Replace(Environment.NewLine, " ").Trim();
            }
        }
    }
}
