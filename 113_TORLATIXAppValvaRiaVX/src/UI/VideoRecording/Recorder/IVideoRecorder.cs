/*
 * Abstracts a capture device that previews into a WinForms PictureBox and records to files. A
 * device name taken from RecordingDevices goes to Init. StartDevice, StartRecording,
 * PauseRecording, ResumeRecording and StopRecording each return a RecorderResult. StartRecording
 * and GrabPicture take their path by ref, so the implementation can return a changed path to the
 * caller. State changes and recording progress are raised as events.
 */
using TORLATIX.Core.Graphics.Imaging;
using TORLATIX.Core.Graphics.Imaging.Shapes;
using TORLATIX.Core.UI.Controls.Generic;
using TORLATIX.Core.UI.Controls.Panels;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.Hardware.LED;
using TORLATIX.Tech.Hardware.USBCamera;
using TORLATIX.Tech.Multimedia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    public interface IVideoRecorder : IDisposable
    {
        void UpdateVideoSizeToControlSize();

        void SetRenderingControl(System.Windows.Forms.PictureBox renderingControl);

        clsVCR VCR { get; }

        IReadOnlyList<string> RecordingDevices { get; }

        RecorderResult Init(string deviceName);

        event EventHandler<EventArgs> VideoClicked;

        event EventHandler<EventArgs> VideoDoubleClicked;

        event EventHandler<EventArgs> VideoMouseMoved;

        void OpenColorCorrectionDialog(System.Windows.Forms.IWin32Window ownerWindow);

        bool IsRecording { get; }

        TimeSpan RecordingTime { get; }

        /// <summary>
        /// Tells whether RecordingFileSize carries a figure for the current recording.
        /// </summary>
        bool IsRecordingFileSizeAvailable { get; }

        double RecordingFileSize { get; }

        bool EnableVideoIndexFile { get; set; }

        string RecordingFileExtension { get; }

        string DeviceName { get; }

        RecorderResult StartDevice();

        RecorderResult StartRecording(ref string fileName);

        RecorderResult StopRecording();

        RecorderResult PauseRecording();

        RecorderResult ResumeRecording();

        VideoRecorderState State { get; }

        event EventHandler<VideoRecorderState> StateChanged;

        event EventHandler<RecordingProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Lets callers test a PictureType before passing it to GrabPicture along with a quality
        /// value.
        /// </summary>
        bool IsPictureTypeSupported(PictureType pictureType);
        RecorderResult GrabPicture(ref string path, PictureType pictureType, int quality);

        Bitmap GetFrame();
    }
    /// <summary>
    /// Explicit values from 0 to 4; None is 0, which is the value of an unset field of this type.
    /// </summary>
    public enum PictureType
    {
        None = 0,
        Bmp = 1,
        Jpeg = 2,
        Png = 3,
        Tiff = 4
    }

    /// <summary>
    /// Playing and Recording are separate states, so a started device can preview without
    /// recording.
    /// </summary>
    public enum VideoRecorderState
    {
        NotInitialized,
        Playing,
        Recording,
        Paused
    }
    internal enum VideoRecordingInitResultType
    {
        Success,
        FailedToinitial
    }
}
