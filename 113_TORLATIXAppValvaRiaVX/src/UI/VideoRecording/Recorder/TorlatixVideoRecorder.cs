/*
 * Wraps a clsVCR video grabber that is bound to a PictureBox window handle and exposes it as an
 * IVideoRecorder. Init must succeed before device and recording calls. Each successful start,
 * stop, pause or resume moves the internal state, and ChangeState runs a 100 ms progress source
 * only while Recording and raises StateChanged on the PictureBox's thread. Mouse events from the
 * control are re-raised as VideoClicked, VideoDoubleClicked and VideoMouseMoved. License checks
 * decide which video features are enabled and whether laser calibration goes into the index file.
 * Dispose stops the progress source, shuts the grabber down and detaches from the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Helpers;
using TORLATIX.Core.Logs;
using TORLATIX.Net;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;
using TORLATIX.MiraRio;
using enmVideoLicenses = global::ValvaRia.VideoInterfaces.enmVideoLicenses;
using enmGrabberStates = global::ValvaRia.VideoInterfaces.enmGrabberStates;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

/// <summary>
/// warps the clsVCR class. use this class when working with the video recorder.
/// </summary>
internal class TorlatixVideoRecorder : IVideoRecorder
{
    /// <summary>
    /// Becomes null after a failed Init or after Dispose; only GetFrame and Dispose tolerate that.
    /// </summary>
    private clsVCR _vcr;
    private VideoRecorderState _state;
    private PictureBox _pictureBox;
    /// <summary>
    /// Calls OnRecordingIntervalTick every 100 ms while started. ChangeState starts it on Recording
    /// and stops it for every other state.
    /// </summary>
    private IntervalEventSource _recordingProgressChangedEventSource;
    private readonly ILogger _logger;

    public TorlatixVideoRecorder(PictureBox pictureBox)
    {
        _pictureBox = pictureBox;
        RegisterForPictureBoxEvents(_pictureBox);
        _pictureBox = pictureBox;
        _pictureBox.Resize += _pictureBox_Resize;
        _pictureBox.Move += _pictureBox_Move;
        ChangeState(VideoRecorderState.NotInitialized);
        _recordingProgressChangedEventSource = new IntervalEventSource(TimeSpan.FromMilliseconds(100), OnRecordingIntervalTick);
        _vcr = new clsVCR();
        // The enabled features come from the license check made once here, at construction.
        _vcr.EnabledLicenses = GetLicensesForRecording();
        _logger = Logger.Get<TorlatixVideoRecorder>(VXComponent.VideoClient);
    }

    private void _pictureBox_Move(object sender, EventArgs e)
    {
        SetAIPanelPosition();
    }

    private void _pictureBox_Resize(object sender, EventArgs e)
    {
        SetAIPanelPosition();
    }

    private void SetAIPanelPosition()
    {
    }

    public clsVCR VCR => _vcr;

    public IReadOnlyList<string> RecordingDevices => _vcr.DeviceNames.Cast<string>().ToList();

    /// <summary>
    /// Reads the grabber's own state flags, so it can differ from State, which tracks only calls
    /// made through this wrapper.
    /// </summary>
    public bool IsRecording => _vcr.State.HasFlag(enmGrabberStates.gsRecording);

    public TimeSpan RecordingTime => _vcr.RecordingTime;

    public bool IsRecordingFileSizeAvailable => _vcr.RecordingFileSizeAvailable;

    public double RecordingFileSize => _vcr.RecordingFileSize;

    public string DeviceName => _vcr.DeviceName;

    public bool EnableVideoIndexFile
    {
        get => _vcr.EnableVideoIndexFile;
        set => _vcr.EnableVideoIndexFile = value;
    }

    public string RecordingFileExtension => _vcr.RecordingFileExtension;

    public VideoRecorderState State => _state;

    /// <summary>
    /// Does nothing when the state is unchanged, so no duplicate StateChanged is raised. Example:
    /// StopRecording while already Playing keeps Playing and raises nothing.
    /// </summary>
    private void ChangeState(VideoRecorderState newState)
    {
        if (_state == newState)
        {
            return;
        }

        if (newState == VideoRecorderState.Recording)
        {
            _recordingProgressChangedEventSource.StartEmittingEvent();
        }
        else
        {
            _recordingProgressChangedEventSource.StopEmittingEvent();
        }
        _state = newState;

        if (StateChanged != null)
        {
            // Control.Invoke runs the handlers on the thread that owns the PictureBox and blocks
            // until they finish. It requires the control's handle to exist.
            _pictureBox.Invoke(StateChanged, this, newState);
        }
    }

    private void OnRecordingIntervalTick()
    {
        // Reads the live length and size from the grabber on each tick.
        ProgressChanged?.Invoke(this, new RecordingProgressEventArgs(RecordingTime, IsRecordingFileSizeAvailable, RecordingFileSize));
    }

    /// <summary>
    /// Sets the device, then initialises the grabber on the PictureBox's window handle. On a bad
    /// return code or an exception, the grabber is discarded and ValvaRiaCOMM is started with null.
    /// On success, ValvaRiaCOMM is started with this grabber. The failure text is the return code's
    /// name or the exception message.
    /// </summary>
    public RecorderResult Init(string deviceName)
    {
        try
        {
            _vcr.DeviceName = deviceName;
            var result = _vcr.Init(_pictureBox.Handle);
            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
            {
                _vcr = null;
                Super.StartValvaRiaCOMM(null, true);
                return RecorderResult.Failure(result.ToString());
            }

            Super.StartValvaRiaCOMM(_vcr, true);

            return RecorderResult.Success;
        }
        catch (Exception e)
        {
            _vcr = null;
            Super.StartValvaRiaCOMM(null, true);
            return RecorderResult.Failure(e.Message);
        }
    }

    /// <summary>
    /// Starts from vlDefault and ORs in one flag per valid module: 3D measurement, stabilisation
    /// and enhanced video. Example: with only stabilisation licensed, the result is vlDefault |
    /// vlVideoStabilization.
    /// </summary>
    private enmVideoLicenses GetLicensesForRecording()
    {
        TORLATIX.Net.Net net = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;
        enmVideoLicenses licenses = enmVideoLicenses.vlDefault;
        if (net.CheckModule(TORLATIX.Net.Enums.Modules.Measurement3D).Value == TORLATIX.Net.Enums.LicResult.Valid)
        {
            licenses |= enmVideoLicenses.vl3DMeasurement;
        }

        if (net.CheckModule(TORLATIX.Net.Enums.Modules.VX_VIDEO_STABILIZATION).Value == TORLATIX.Net.Enums.LicResult.Valid)
        {
            licenses |= enmVideoLicenses.vlVideoStabilization;
        }

        if (net.CheckModule(TORLATIX.Net.Enums.Modules.VX_VIDEO_ENHANCED).Value == TORLATIX.Net.Enums.LicResult.Valid)
        {
            licenses |= enmVideoLicenses.vlEnhanced;
        }

        return licenses;
    }

    public event EventHandler<EventArgs> VideoClicked;
    public event EventHandler<EventArgs> VideoDoubleClicked;
    public event EventHandler<EventArgs> VideoMouseMoved;
    public event EventHandler<VideoRecorderState> StateChanged;
    public event EventHandler<RecordingProgressEventArgs> ProgressChanged;

    /// <summary>
    /// Hooks the mouse sources the recorder re-raises. A null control is ignored, but any other
    /// control must be a PictureBoxWithDoubleClick, or the cast throws.
    /// </summary>
    private void RegisterForPictureBoxEvents(PictureBox pictureBox)
    {
        if (pictureBox == null)
        {
            return;
        }
        pictureBox.MouseDown += OnPictureBoxClick;
        pictureBox.MouseMove += OnPictureBoxMouseMove;
        ((PictureBoxWithDoubleClick) pictureBox).DoubleClick += OnPictureBoxDoubleClick;
    }

    private void UnregisterFromPictureBoxEvents(PictureBox pictureBox)
    {
        if (pictureBox == null)
        {
            return;
        }
        pictureBox.MouseDown -= OnPictureBoxClick;
        pictureBox.MouseMove -= OnPictureBoxMouseMove;
        ((PictureBoxWithDoubleClick)pictureBox).DoubleClick -= OnPictureBoxDoubleClick;
    }

    private void OnPictureBoxMouseMove(object sender, MouseEventArgs e)
    {
        VideoMouseMoved?.Invoke(this, EventArgs.Empty);

    }

    private void OnPictureBoxClick(object sender, MouseEventArgs e)
    {
        VideoClicked?.Invoke(this, EventArgs.Empty);
    }

    private void OnPictureBoxDoubleClick(object sender, EventArgs e)
    {
        VideoDoubleClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// handles video size change when the video surface size changes
    /// </summary>    
    public void UpdateVideoSizeToControlSize()
    {
        _vcr.Repaint();
        SetAIPanelPosition();
    }

    public void OpenColorCorrectionDialog(IWin32Window ownerWindow)
    {
        _vcr.DeviceColorCorrectionDlg(ownerWindow, true, new Point(0, 0));
    }

    /// <summary>
    /// Moves the video to another control only when its window handle differs. The click, move and
    /// resize handlers move from the old control to the new one, and the grabber is initialised
    /// again on the new handle.
    /// </summary>
    public void SetRenderingControl(PictureBox renderingControl)
    {
        // Reading Handle creates a control's window handle if it does not exist yet.
        if (_pictureBox.Handle != renderingControl.Handle)
        {
            UnregisterFromPictureBoxEvents(_pictureBox);
            _pictureBox.Resize -= _pictureBox_Resize;
            _pictureBox.Move -= _pictureBox_Move;
            _pictureBox = renderingControl;
            RegisterForPictureBoxEvents(_pictureBox);
            _pictureBox.Resize += _pictureBox_Resize;
            _pictureBox.Move += _pictureBox_Move;
            _vcr.Init(renderingControl.Handle);
        }
    }

    /// <summary>
    /// On success the state becomes Playing; a failed start leaves the state unchanged.
    /// </summary>
    public RecorderResult StartDevice()
    {
        var result = _vcr.StartDevice();
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        ChangeState(VideoRecorderState.Playing);
        return RecorderResult.Success;
    }

    /// <summary>
    /// fileName is passed by reference, so a name changed by the grabber reaches the caller.
    /// </summary>
    public RecorderResult StartRecording(ref string fileName)
    {
        var result = _vcr.StartRecord(ref fileName);
        var net = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        // With a valid Spirallo license, laser calibration is written into the video index file
        // after recording has started. Failures inside that step are logged rather than returned.
        if (net.CheckModule(TORLATIX.Net.Enums.Modules.Spirallo).Value == TORLATIX.Net.Enums.LicResult.Valid)
        {
            AddLaserCalibrationToIndexFile(_vcr, Super.ValvaRiaCOMM, _logger);
        }
        ChangeState(VideoRecorderState.Recording);
        return RecorderResult.Success;
    }

    public RecorderResult StopRecording()
    {
        var result = _vcr.StopRecord();
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        ChangeState(VideoRecorderState.Playing);
        return RecorderResult.Success;
    }

    /// <summary>
    /// Pausing moves the state to Paused, which stops progress events until ResumeRecording returns
    /// to Recording.
    /// </summary>
    public RecorderResult PauseRecording()
    {
        var result =_vcr.PauseRecord();
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        ChangeState(VideoRecorderState.Paused);
        return RecorderResult.Success;
    }

    public RecorderResult ResumeRecording()
    {
        var result = _vcr.ResumeRecord();
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        ChangeState(VideoRecorderState.Recording);
        return RecorderResult.Success;
    }

    public bool IsPictureTypeSupported(PictureType pictureType)
    {
        var types = _vcr.GetPictureTypes();
        // Converts the type and tests it as a flag in the grabber's mask of supported types.
        return types.HasFlag(pictureType.ToClsPictureType());
    }

    public RecorderResult GrabPicture(ref string path, PictureType pictureType, int quality)
    {
        // path is passed by reference, so the grabber may replace the name; quality is passed
        // through unchanged.
        var result = _vcr.GrabPicture(ref path, pictureType.ToClsPictureType(), quality);
        if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.rcOkay)
        {
            return RecorderResult.Failure(result.ToString());
        }

        return RecorderResult.Success;
    }

    public Bitmap GetFrame()
    {
        // Returns null instead of throwing after a failed Init or after Dispose.
        return _vcr?.GetFrame();
    }

    /// <summary>
    /// Stops the progress source before the grabber is shut down. Each shutdown step is skipped if
    /// the grabber is already null, and an exception from them is logged. The grabber reference and
    /// the control handlers are released in every case.
    /// </summary>
    public void Dispose()
    {
        _recordingProgressChangedEventSource.Dispose();
        try
        {
            _vcr?.StopLiveVideo();
            _vcr?.StopDevice();
            _vcr?.Close();
        }
        catch (Exception e)
        {
            _logger.Exception(e, "Exception while stopping video");
        }
        _vcr = null;
        UnregisterFromPictureBoxEvents(_pictureBox);
        _pictureBox.Resize -= _pictureBox_Resize;
        _pictureBox.Move -= _pictureBox_Move;
    }

    /// <summary>
    /// Reads the laser slope and intercept from ValvaRiaCOMM. It writes them to the index file only
    /// when both were retrieved and |slope| &gt; 1e-15; otherwise, or on an exception, it only
    /// logs.
    /// </summary>
    private static void AddLaserCalibrationToIndexFile(clsVCR vcr, ValvaRiaCOMM valvaRiaCOMM, ILogger logger)
    {
        if (valvaRiaCOMM != null)
        {
            try
            {
                double slope = valvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.PipelineLaserSlope, out var slopeRetrieved);
                double intercept = valvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.PipelineLaserIntercept, out var interceptRetrieved);
                // Example: slope 0.002 and intercept 3, both retrieved, are written; a slope of 0
                // or a missing intercept logs a warning instead.
                if (slopeRetrieved && interceptRetrieved && Math.Abs(slope) > 1e-15)
                {
                    vcr.WriteLaserCalibrationInfoToIndexFile(slope, intercept);
                    logger.Info($"Laser calibration values added to index file");
                }
                else
                {
                    logger.Warning($"Spirallo is licensed, but laser calibration values are not available. LaserSlopeRetrieved={slopeRetrieved}, LaserInterceptRetrieved={interceptRetrieved}");
                }
            }
            catch (Exception e)
            {
                logger.Exception(e, $"Cannot save laser calibration values in index file");
            }
        }
        else
        {
            logger.Warning($"Video recording started, but {nameof(ValvaRiaCOMM)} instance is null => cannot get laser calibration values");
        }
    }
}
