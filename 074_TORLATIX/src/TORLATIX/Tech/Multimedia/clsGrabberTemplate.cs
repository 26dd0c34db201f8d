using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.Tech.Multimedia;

/// <summary>
/// Grabber template without a real device.
/// <para>
/// Initialization always reports that no device is present. All other members
/// return neutral default values so the host application can work with the
/// video grabber interface without any camera attached.
/// </para>
/// </summary>
public partial class clsGrabberTemplate : IVideoGrabber, IBasicVideoGrabber
{
    /// <summary>Logical class name used in log messages.</summary>
    private const string CLASS_NAME = "clsVitecVM4C9";

    /// <summary>Logical class type used by the repository logging infrastructure.</summary>
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.CLASS_VITEC;

    /// <summary>Configured device name, if a specific device is selected.</summary>
    private string m_DeviceName = "";

    /// <summary>Video window handle provided by the host application.</summary>
    private nint m_HWndVideo; // handle to the video window

    /// <summary>Whether the device should be stopped automatically when no longer needed.</summary>
    private bool m_AutoStopDevice;

    /// <summary>Indicates whether the grabber has been initialized.</summary>
    private bool m_bInitialized;

    /// <summary>Indicates whether the underlying device has been opened.</summary>
    private bool m_bDeviceOpened;

    /// <summary>Indicates whether live video is active.</summary>
    private bool m_bLiveVideo;

    /// <summary>Indicates whether the device has been removed.</summary>
    private bool m_bDeviceRemoved;

    /// <summary>Indicates whether recording is active.</summary>
    private bool m_IsRecording;

    /// <summary>Indicates whether recording is paused.</summary>
    private bool m_IsRecordingPaused;

    /// <summary>Licensed feature flags controlling optional features.</summary>
    private enmVideoLicenses m_EnabledLicenses;

    /// <summary>Synchronization lock for overlay-related operations.</summary>
    private readonly object m_ovlLocker = new();

    /// <summary>Externally visible overlay font size state.</summary>
    private int m_FontSize = 20;

    /// <summary>Internal overlay font size index.</summary>
    private int m_FontSizeValue = 4;

    /// <summary>Character spacing for overlay text.</summary>
    private int m_CharSpacing = 16;       // In pixels

    /// <summary>Row spacing for overlay text.</summary>
    private int m_RowSpacing = 30;        // In pixels

    /// <summary>Selected recording file extension.</summary>
    private string m_recordingFileEextension = ".mp4";

    /// <summary>Selected codec quality.</summary>
    private int m_CodecQuality;

    /// <summary>
    /// Gets or sets the configured device name.
    /// </summary>
    public string DeviceName { get => m_DeviceName; set => m_DeviceName = value; }

    /// <summary>
    /// Gets or sets whether the device should be stopped automatically when no longer used.
    /// </summary>
    public bool AutoStopDevice { get => m_AutoStopDevice; set => m_AutoStopDevice = value; }

    /// <summary>
    /// Gets the video window handle.
    /// </summary>
    public nint HWndVideo => m_HWndVideo;

    /// <summary>
    /// Receives license flags controlling optional grabber features.
    /// </summary>
    public enmVideoLicenses EnabledLicenses { set => m_EnabledLicenses = value; }
    /// <summary>
    /// Initializes the grabber template but deliberately prevents any real device initialization.
    /// </summary>
    /// <param name="hwnd">Window handle passed by the host application.</param>
    /// <returns><c>enmRetCodes.RET_ERR_NO_DEVICE</c>.</returns>
    public enmRetCodes Init(IntPtr hwnd)
    {
        try
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "Init", "");

            // A repeated Init first resets every runtime flag through Close, so no live or
            // recording state from earlier carries over.
            if (m_bInitialized)
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.WARNING_MSG, CLASS_TYPE, CLASS_NAME, "Init", "already initialized, closing first");
                // Close catches and logs its own exceptions, so a failure there does not stop Init
                // from returning its result.
                Close();
            }

            // Every call that does not throw reports RET_ERR_NO_DEVICE, whether or not the grabber
            // was initialized before.
            return enmRetCodes.RET_ERR_NO_DEVICE; // testing purpose
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", "", ex);
            // Any exception is logged and turned into RET_ERR_INTERNAL, so Init never throws to
            // the host.
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    /// <summary>
    /// Closes the grabber and resets all runtime state.
    /// </summary>
    public void Close()
    {
        try
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "Close", "Start");

            // Taking the overlay lock here means any overlay call in progress finishes before the
            // flags are cleared, so those calls never see a half-reset state. m_bDeviceRemoved is
            // not touched here and keeps its value across Close.
            lock (m_ovlLocker)
            {
                m_IsRecording = false;
                m_IsRecordingPaused = false;

                m_bLiveVideo = false;
                m_bDeviceOpened = false;
                m_bInitialized = false;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "Close", "End");
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Close", "", ex);
        }
    }

    /// <summary>
    /// Starts the device and the associated live video preview.
    /// </summary>
    /// <returns>Result of the operation.</returns>
    public enmRetCodes StartDevice()
    {
        try
        {
            // Without initialization the device is never marked as opened, and StartLiveVideo is
            // not called.
            if (!m_bInitialized) { clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "StartDevice", "Error: not initialized"); return enmRetCodes.RET_ERR_NOT_INITIALIZED; }
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "StartDevice", "");

            // The device is marked as opened before live video starts. If StartLiveVideo does not
            // return RET_OK, the method returns RET_ERR_FAILED and this flag remains true.
            m_bDeviceOpened = true;

            if (StartLiveVideo(IntPtr.Zero) != enmRetCodes.RET_OK) { return enmRetCodes.RET_ERR_FAILED; }

            m_bLiveVideo = true;

            Repaint();

            return enmRetCodes.RET_OK;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "StartDevice", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    /// <summary>
    /// Stops the device and associated preview.
    /// </summary>
    /// <returns>Result of the operation.</returns>
    public enmRetCodes StopDevice()
    {
        try
        {
            if (!m_bInitialized) { clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "StopDevice", "Error: not initialized"); return enmRetCodes.RET_ERR_NOT_INITIALIZED; }
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "StopDevice", "");

            // The flags below are cleared only after live video has stopped successfully. If
            // stopping fails, the method returns early and the opened and recording state stays as
            // it was.
            if (StopLiveVideo() != enmRetCodes.RET_OK) { return enmRetCodes.RET_ERR_FAILED; }

            // Force UI to display landscape aspect ratio again.
            clsWinAPI.RedrawWindow(m_HWndVideo, IntPtr.Zero, IntPtr.Zero, (1 | 1024));

            m_bDeviceOpened = false;
            m_bLiveVideo = false;
            m_IsRecording = false;
            m_IsRecordingPaused = false;
            return enmRetCodes.RET_OK;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "StopDevice", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }
    /// <summary>
    /// Stops live video preview.
    /// </summary>
    /// <returns>Result of the operation.</returns>
    public enmRetCodes StopLiveVideo()
    {
        try
        {
            // This guard checks the opened flag, not the initialized flag. Stopping live video
            // therefore requires a prior StartDevice, even though the log text says "not
            // initialized".
            if (!m_bDeviceOpened) { clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "StopLiveVideo", "Error: not initialized"); return enmRetCodes.RET_ERR_NOT_INITIALIZED; }
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.SDK_CALL, CLASS_TYPE, CLASS_NAME, "StopLiveVideo", "");

            m_bLiveVideo = false;
            return enmRetCodes.RET_ERR_NO_DEVICE;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "StopLiveVideo", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    /// <summary>
    /// Repaints the preview window. Nothing needs to be repainted in this template.
    /// </summary>
    public void Repaint()
    {
        return;
    }
    /// <summary>
    /// Aspect ratio is not modeled in this template.
    /// </summary>
    public double AspectRatio { get => 1; set { } }

    /// <summary>
    /// Display aspect ratio is not modeled in this template.
    /// </summary>
    public double DisplayAspectRatio => 1.0;

    // ========================================= LIVE CONTROLS ==================================

    /// <summary>
    /// Live deinterlace controls are not exposed by this template.
    /// </summary>
    public bool LiveVideoDeinterlaceAvailable { get { return false; } }

    /// <summary>
    /// Gets or sets live deinterlace enabled state.
    /// </summary>
    public bool LiveVideoDeinterlace { get { return false; } set { } }

    /// <summary>
    /// Gets or sets the live deinterlace method.
    /// </summary>
    public int LiveVideoDeinterlaceMethod { get { return 0; } set { } }

    // ========================================= COLOR CONTROLS ================================

    public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
    {
        // The minimum is 0 for every control. Pan, tilt and zoom, as well as any unlisted value,
        // also keep a maximum of 0, which gives an empty range of 0..0.
        min = 0; max = 0;
        switch (param)
        {
            // A maximum of 255 gives these four controls the range 0..255, which matches the
            // controls declared in ColorCorrectionSupport.
            case enmColorCorrections.ENHANCE_CONTRAST: max = 255; break;
            case enmColorCorrections.ENHANCE_BRIGHTNESS: max = 255; break;
            case enmColorCorrections.ENHANCE_SATURATION: max = 255; break;
            case enmColorCorrections.ENHANCE_GAMMA: max = 255; break;
            case enmColorCorrections.ENHANCE_PAN: break;
            case enmColorCorrections.ENHANCE_TILT: break;
            case enmColorCorrections.ENHANCE_ZOOM: break;
        }
    }

    /// <summary>
    /// Declares contrast, brightness, saturation and gamma as supported.
    /// </summary>
    public enmColorCorrections ColorCorrectionSupport()
    {
        return enmColorCorrections.ENHANCE_CONTRAST | enmColorCorrections.ENHANCE_BRIGHTNESS | enmColorCorrections.ENHANCE_SATURATION | enmColorCorrections.ENHANCE_GAMMA;
    }

    public void ColorCorrectionSetValue(enmColorCorrections param, int value)
    {
        try
        {
            // Before initialization the value is ignored and only an error is logged. After
            // initialization every control is accepted and nothing is stored.
            if (!m_bInitialized) { clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "ColorCorrectionSetValue", "Error: not initialized"); return; }
            switch (param)
            {
                case enmColorCorrections.ENHANCE_CONTRAST:
                    break;

                case enmColorCorrections.ENHANCE_BRIGHTNESS:
                    break;

                case enmColorCorrections.ENHANCE_SATURATION:
                    break;

                case enmColorCorrections.ENHANCE_GAMMA:
                    break;

                case enmColorCorrections.ENHANCE_PAN:
                    break;

                case enmColorCorrections.ENHANCE_TILT:
                    break;

                case enmColorCorrections.ENHANCE_ZOOM:
                    break;
            }
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ColorCorrectionSetValue", "", ex);
        }
    }

    /// <summary>
    /// Reads the current value for a supported color or video correction control.
    /// </summary>
    /// <param name="param">Requested control.</param>
    /// <returns>Current control value.</returns>
    public int ColorCorrectionGetValue(enmColorCorrections param)
    {
        try
        {
            // Before initialization this returns 0, the same value an initialized grabber returns,
            // so a caller cannot use the result to tell the two cases apart.
            if (!m_bInitialized) { clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "ColorCorrectionGetValue", "Error: not initialized"); return 0; }
            switch (param)
            {
                case enmColorCorrections.ENHANCE_CONTRAST:
                case enmColorCorrections.ENHANCE_BRIGHTNESS:
                case enmColorCorrections.ENHANCE_SATURATION:
                case enmColorCorrections.ENHANCE_GAMMA:
                case enmColorCorrections.ENHANCE_PAN:
                case enmColorCorrections.ENHANCE_TILT:
                case enmColorCorrections.ENHANCE_ZOOM:
                default:
                    return 0;
            }
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ColorCorrectionGetValue", "", ex);
            return 0;
        }
    }

    /// <summary>
    /// Returns default values for supported color correction parameters.
    /// </summary>
    /// <param name="param">Requested control.</param>
    /// <returns>Default value.</returns>
    public int ColorCorrectionGetDefault(enmColorCorrections param)
    {
        switch (param)
        {
            // A value of 128 sits at the middle of the 0..255 range reported by
            // ColorCorrectionGetRange. Controls without a range default to 0.
            case enmColorCorrections.ENHANCE_CONTRAST: return 128;
            case enmColorCorrections.ENHANCE_BRIGHTNESS: return 128;
            case enmColorCorrections.ENHANCE_SATURATION: return 128;
            case enmColorCorrections.ENHANCE_GAMMA: return 128;
            default: return 0;
        }
    }

    // ========================================= AUDIO CONTROLS ================================

    /// <summary>
    /// Audio feature controls are not modeled in this template.
    /// </summary>
    public bool AudioLevelFeaturesAvailable { get { return false; } }

    /// <summary>
    /// Audio hardware presence is unknown/not modeled here.
    /// </summary>
    public bool AudioDevicePresent { get { return false; } }

    public bool AudioSampleGrabberEnabled { get { return false; } set { } }

    public double AudioInputLevel { get { return 0.0; } set { } }

    public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
    {
        // All peak and average levels are reported as 0 for both channels.
        peekL = 0; peekR = 0; avgL = 0; avgR = 0;
    }

    /// <summary>
    /// Audio channel names are not modeled in this template.
    /// </summary>
    public string[] GetAudioInputChannelNames() { return new string[0]; }

    /// <summary>
    /// Gets or sets the selected audio input channel.
    /// </summary>
    public string AudioInputChannel { get { return ""; } set { } }

    // ========================================= RECORDING =====================================

    public enmRetCodes StartRecord(ref string Filename)
    {
        try
        {
            // Recording never starts, so m_IsRecording and m_IsRecordingPaused are never set by
            // these methods.
            return enmRetCodes.RET_ERR_NO_DEVICE;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "StartRecord", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    public enmRetCodes PauseRecord()
    {
        try
        {
            return enmRetCodes.RET_ERR_NO_DEVICE;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "PauseRecord", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    public enmRetCodes ResumeRecord()
    {
        try
        {
            return enmRetCodes.RET_ERR_NO_DEVICE;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ResumeRecord", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    public enmRetCodes StopRecord()
    {
        try
        {
            return enmRetCodes.RET_ERR_NO_DEVICE;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "StopRecord", "", ex);
            return enmRetCodes.RET_ERR_INTERNAL;
        }
    }

    /// <summary>
    /// Recording time is not modeled in this template.
    /// </summary>
    public TimeSpan RecordingTime { get { if (m_IsRecording) { return new TimeSpan(0); } else { return new TimeSpan(0); } } }

    /// <summary>
    /// Recording file size is not modeled in this template and is always 0.
    /// </summary>
    public double RecordingFileSize
    {
        get
        {
            try
            {
                // A file size of 0 is reported even though RecordingFileSizeAvailable returns
                // true.
                double FileSize = 0;
                return FileSize;
            }
            catch (Exception ex)
            {

                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "RecordingFileSize", "", ex);
                return 0;
            }
        }
    }

    /// <summary>
    /// Indicates whether current recording file size reporting is available.
    /// </summary>
    public bool RecordingFileSizeAvailable { get { return true; } }

    /// <summary>
    /// Gets or sets the preferred recording file extension.
    /// </summary>
    public string RecordingFileExtension
    {
        get { return m_recordingFileEextension; }
        // The value is stored as given, with no check for a leading dot, null or an empty string.
        set { m_recordingFileEextension = value; }
    }
    /// <summary>
    /// This adapter does not expose encoder properties.
    /// </summary>
    public List<KeyValuePair<string, string>> GetEncoderProperties()
    {
        // This returns null rather than an empty list, so callers must check for null before
        // iterating.
        return null;
    }

    // ========================================= PICTURE OUTPUT ================================

    /// <summary>
    /// Returns supported picture output types.
    /// </summary>
    public enmPictureTypes GetPictureTypes() { return enmPictureTypes.PICTURE_BMP | enmPictureTypes.PICTURE_JPG; }

    public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
    {
        return enmRetCodes.RET_ERR_NO_DEVICE;
    }

    /// <summary>
    /// Gets the minimum polling interval between captured frames in milliseconds.
    /// </summary>
    public int MinFrameIntervall { get { return 150; } }

    /// <summary>
    /// Returns the current frame as bitmap.
    /// </summary>
    /// <returns>Current bitmap frame, or <see langword="null"/> on error.</returns>
    public Bitmap? GetFrame()
    {
        // No frame is ever produced here. Callers receive null both on success and after an
        // exception.
        try
        {
            Bitmap? myBitmap = null;

            return myBitmap;
        }
        catch (Exception ex)
        {
            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetFrame", "", ex);
            return null;
        }
    }

    /// <summary>
    /// Indicates the current grabber state.
    /// </summary>
    public enmGrabberStates State
    {
        get
        {
            enmGrabberStates currentState = enmGrabberStates.STATE_UNDEFINED;
            // The state starts at STATE_UNDEFINED and each true flag adds its bit. For example, an
            // initialized grabber with an opened device and live video yields STATE_INITIALIZED |
            // STATE_INITIALIZED_FRAMEGRABBER | STATE_DEVICE_OPENED | STATE_LIVEVIDEO_ACTIVE.
            // Initialization always sets both initialized bits together.
            if (m_bInitialized) { currentState |= enmGrabberStates.STATE_INITIALIZED; currentState |= enmGrabberStates.STATE_INITIALIZED_FRAMEGRABBER; }
            if (m_bDeviceOpened) { currentState |= enmGrabberStates.STATE_DEVICE_OPENED; }
            if (m_bLiveVideo) { currentState |= enmGrabberStates.STATE_LIVEVIDEO_ACTIVE; }
            if (m_IsRecording) { currentState |= enmGrabberStates.STATE_RECORDING_ACTIVE; }
            if (m_IsRecordingPaused) { currentState |= enmGrabberStates.STATE_RECORDING_PAUSED; }
            return currentState;
        }
    }

    /// <summary>
    /// Indicates whether the device has been removed.
    /// </summary>
    public bool DeviceRemoved => m_bDeviceRemoved;

    public System.Drawing.Size ImageSize => new System.Drawing.Size(0, 0);

    public System.Drawing.Size LiveDisplaySize => new System.Drawing.Size(0, 0);

    public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2)
    {
        // The listed functions report RET_OK without doing any work. Every other function falls
        // through to RET_ERR_NOT_IMPLEMENTED.
        switch (f)
        {
            case enmGrabberFunctions.GFCT_NO_SIGNAL_NOTIFICATION_START:
                return enmRetCodes.RET_OK;

            case enmGrabberFunctions.GFCT_SHOW_PROPERTIES:
                return enmRetCodes.RET_OK;

            case enmGrabberFunctions.GFCT_CROSSHAIR_AVAILABLE:
                return enmRetCodes.RET_OK;

            case enmGrabberFunctions.GFCT_CROSSHAIR_ENABLE:
                // The path is built relative to the directory of the assembly location. The
                // null-forgiving operator assumes that directory is never null.
                string CrosshairPath = Path.Combine(Path.GetDirectoryName(clsTech.GetAssLocation())!, "CrosshairVM4.tga");
                return enmRetCodes.RET_OK;

            case enmGrabberFunctions.GFCT_NO_SIGNAL_NOTIFICATION_STOP:
                return enmRetCodes.RET_OK;
        }

        // Unknown function codes end up here, and the o1 and o2 arguments are not examined for any
        // code.
        return enmRetCodes.RET_ERR_NOT_IMPLEMENTED;
    }

    public int QueryFeature(enmGrabberFeatures f, int i1)
    {
        // Every feature query answers 0, whatever the feature or argument.
        return 0;
    }

    /// <summary>
    /// OSD/overlay text rendering is not supported by this Vitec template.
    /// </summary>
    public bool ovlOverlayAvailable => false;

    /// <summary>
    /// Overlay font size is stored for API compatibility only.
    /// </summary>
    private int ovlFontSize
    {
        set
        {
            // The index is stored before it is validated, so an out-of-range value is still kept
            // as m_FontSizeValue. The font size and spacing keep their previous values, and the
            // bad value is only logged.
            m_FontSizeValue = value;
            switch (value)
            {
                // Each index maps to a font size, a character spacing and a row spacing in pixels.
                // Index 4 gives 20, 16 and 30, which matches the field initializers, so the
                // defaults correspond to index 4. Indices 9 and 10 give the same values.
                case 1: m_FontSize = 14; m_CharSpacing = 11; m_RowSpacing = 22; break;
                case 2: m_FontSize = 16; m_CharSpacing = 13; m_RowSpacing = 22; break;
                case 3: m_FontSize = 18; m_CharSpacing = 14; m_RowSpacing = 26; break;
                case 4: m_FontSize = 20; m_CharSpacing = 16; m_RowSpacing = 30; break;
                case 5: m_FontSize = 22; m_CharSpacing = 17; m_RowSpacing = 32; break;
                case 6: m_FontSize = 24; m_CharSpacing = 19; m_RowSpacing = 36; break;
                case 7: m_FontSize = 26; m_CharSpacing = 21; m_RowSpacing = 38; break;
                case 8: m_FontSize = 29; m_CharSpacing = 22; m_RowSpacing = 40; break;
                case 9: m_FontSize = 36; m_CharSpacing = 29; m_RowSpacing = 54; break;
                case 10: m_FontSize = 36; m_CharSpacing = 29; m_RowSpacing = 54; break;
                default: clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.WARNING_MSG, CLASS_TYPE, CLASS_NAME, "ovlFontSize", "invalid font size: " + value.ToString()); break;
            }
        }
    }

    /// <summary>
    /// Overlay columns are not supported by this Vitec template.
    /// </summary>
    public int ovlCols
    {
        // Zero divided by the spacing is always 0. The spacing values all come from the table or
        // the initializer and none of them is zero, so this division cannot throw.
        get { return (0 / m_CharSpacing); }
    }

    /// <summary>
    /// Overlay rows are not supported by this Vitec template.
    /// </summary>
    public int ovlRows
    {
        // As with columns, this always yields 0, and the row spacing is never zero.
        get { return (0 / m_RowSpacing); }
    }

    /// <summary>
    /// Clears overlay text.
    /// </summary>
    public void ovlCls()
    {
        // The lock is taken even though the body is empty, so overlay calls are serialized with
        // Close and with each other.
        lock (m_ovlLocker)
        {
        }
    }

    public void ovlWriteText(int col, int row, string Text)
    {
        lock (m_ovlLocker)
        {
        }
    }

    public void ovlSetDefaultColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor)
    {
        lock (m_ovlLocker)
        {
        }
    }

    /// <summary>
    /// Gets or sets overlay text background intensity.
    /// </summary>
    public int ovlTextBackIntensity { get { return 0; } set { } }

    /// <summary>
    /// Gets the textback intensity.
    /// </summary>
    public bool ovlTextBackIntensityAvailable => true;

    public void ovlWriteTextWithColor(System.Drawing.Color textColor, System.Drawing.Color textBackColor, int col, int row, string Text)
    {
        lock (m_ovlLocker)
        {
        }
    }

    /// <summary>
    /// Unlike the other overlay writers, this method does not take the overlay lock.
    /// </summary>
    public void ovlDeleteText(int col, int row, int length)
    {
    }

    /// <summary>
    /// Enables or disables overlay text rendering.
    /// </summary>
    public bool ovlEnable
    {
        get
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {

                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ovlEnable, get", "", ex);
                return false;
            }
        }
        set
        {
            lock (m_ovlLocker)
            {
            }
        }
    }

    /// <summary>
    /// Auto-update is not applicable for this overlay implementation.
    /// </summary>
    public bool ovlAutoUpdate { get => false; set { } }

    /// <summary>
    /// GDI rendering is not supported by this Vitec template.
    /// </summary>
    public bool ovlGDIAvailable => false;

    public float ovlColToPixel => 1.0f;

    public float ovlRowToPixel => 1.0f;

    /// <summary>
    /// Gets the transparent color used by the overlay implementation.
    /// </summary>
    public Color TransparentColor => Color.Transparent;

    /// <summary>
    /// Draws a GDI object overlay.
    /// </summary>
    /// <param name="go">Overlay object.</param>
    public void GDIObjectDraw(GDIObject go)
    {
        lock (m_ovlLocker)
        {
        }
    }

    /// <summary>
    /// Removes a GDI object overlay.
    /// </summary>
    /// <param name="go">Overlay object.</param>
    public void GDIObjectRemove(GDIObject go)
    {
        lock (m_ovlLocker)
        {
        }
    }

    /// <summary>
    /// Moves a GDI overlay object.
    /// </summary>
    /// <param name="go">Overlay object.</param>
    /// <param name="ContainerSize">Size of the target container.</param>
    /// <param name="Pos">New position.</param>
    public void GDIObjectMove(GDIObject go, System.Drawing.Size ContainerSize, System.Drawing.Point Pos)
    {
        lock (m_ovlLocker)
        {
        }
    }

    /// <summary>
    /// Sets a GDI overlay object property.
    /// </summary>
    /// <param name="go">Overlay object.</param>
    /// <param name="valIndex">Property index.</param>
    /// <param name="value">New value.</param>
    public void GDIObjectSetValue(GDIObject go, int valIndex, float value)
    {
        lock (m_ovlLocker)
        {
        }
    }

    public string[] GetCodecs()
    {
        // MPEG4 is checked first, so when both licenses are set only "MPEG4" is offered. With
        // neither license set the result is an empty array, never null.
        if ((m_EnabledLicenses & enmVideoLicenses.VLIC_MPEG4_VIDEOCODEC) != 0) { return new string[] { "MPEG4" }; }
        if ((m_EnabledLicenses & enmVideoLicenses.VLIC_MPEG1_VIDEOCODEC) != 0) { return new string[] { "MPEG1" }; }
        return new string[0];
    }
    public string Codec
    {
        // The getter always reports "MPEG4", whatever GetCodecs returns for the current licenses.
        // The setter discards its value.
        get { try { return "MPEG4"; } catch (Exception ex) { clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Codec, get", "", ex); return ""; } }
        set { }
    }

    /// <summary>
    /// Returns the available codec quality labels.
    /// </summary>
    public string[] GetCodecQualities() { return new string[] { "low", "medium", "high", "very high" }; }
    /// <summary>
    /// Gets or sets the codec quality value.
    /// </summary>
    public int CodecQuality
    {
        get { return m_CodecQuality; }
        // The value is logged and stored without a range check. GetCodecQualities offers four
        // labels, but any integer is accepted here.
        set { try { clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO_MSG, CLASS_TYPE, CLASS_NAME, "set CodecQuality", value.ToString()); m_CodecQuality = value; } catch (Exception ex) { clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "CodecQuality, set", "", ex); } }
    }
    /// <summary>
    /// Codec quality selection is available in this template.
    /// </summary>
    public bool CodecQualityAvailable => true;
    public enmVideoCodecs AllowedCodecs { get { return enmVideoCodecs.VCDC_NONE; } set { } }

    /// <summary>
    /// Codec configuration dialogs are not applicable for the camera SDK integration.
    /// </summary>
    public void CodecConfigDlg() { }

    /// <summary>
    /// Reports the codec configuration dialog as available.
    /// </summary>
    public bool CodecConfigDlgAvailable { get { return true; } }

    /// <summary>
    /// Video norms are not applicable for this template.
    /// </summary>
    public string[] GetVideoNorms() { return new string[0]; }

    /// <summary>
    /// Gets or sets the selected video norm.
    /// </summary>
    public string VideoNorm { get { return ""; } set { } }

    public string[] GetInputChannelNames() { return new string[0]; }
    public string InputChannel { get { return ""; } set { } }

    public string[] GetVideoFormats() { return new string[0]; }
    /// <summary>
    /// Gets or sets the current video format.
    /// </summary>
    public string VideoFormat { get { return ""; } set { } }

    public bool FramerateAvailable { get { return false; } }

    public string[] GetFramerates() { return new string[0]; }
    public string Framerate { get { return ""; } set { } }

    /// <summary>
    /// The fixed 2,000,000 lies inside the 300,000..6,000,000 range reported by GetBitrateRange.
    /// </summary>
    public int Bitrate { get { return 2000000; } set { } }

    public void GetBitrateRange(out int min, out int max)
    {
        // Both bounds are returned regardless of BitrateAvailable, which is false.
        min = 300000; max = 6000000;
    }

    public bool BitrateAvailable => false;
}
