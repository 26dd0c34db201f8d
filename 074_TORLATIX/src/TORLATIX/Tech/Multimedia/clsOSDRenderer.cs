/*
 * Presents an on-screen-display surface through the IVideoGrabber and IBasicVideoGrabber
 * interfaces: there is no capture device behind it, so most video, audio, codec and recording
 * members return fixed values or cNoImplementation. The working paths are text and GDI drawing and
 * snapshots. Overlay calls draw through a clsGDI_Overlay2 instance into in-memory bitmaps under
 * one lock. Then, depending on the auto-update flag, they either push the text bitmap to a
 * frmOSDRenderer window and stamp it with a tick count, or mark an update as pending. Init must
 * run before the window exists, and VideoFormat replaces both bitmaps and resizes the overlay and
 * window to match. GrabPicture writes snapshots as BMP, or writes a temporary BMP and converts it
 * to JPEG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using System.Diagnostics;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Device lifecycle state is held only as boolean flags, which State combines into
    /// enmGrabberStates bits. Overlay drawing is serialized by m_ovlLocker because the bitmaps and
    /// the form can be replaced or disposed by Init, Close and VideoFormat while a caller is
    /// drawing.
    /// </summary>
    public class clsOSDRenderer : IVideoGrabber, IBasicVideoGrabber
    {
        #region members
        private const string CLASS_NAME = "clsOSDRenderer";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.gOSDRenderer;

        private const string RECORDING_FILE_EXTENSION_MPEG = ".mpg";
        private const string RECORDING_FILE_EXTENSION_H264 = ".mp4";
        public IntPtr m_hWndVideo;
        private string[] cIllegalVideoSubTypes = { "x-", "unknown" };
        /// <summary>
        /// Guards m_OSDbmp, m_OSDGDIbmp, m_OSDForm, the timestamp and the auto-update flags; every
        /// overlay and GDI drawing call, the VideoFormat setter and the form teardown in Close take
        /// it.
        /// </summary>
        private readonly object m_ovlLocker = new object();
        /// <summary>
        /// Text overlay bitmap; it keeps this 720x600 size until VideoFormat is set. It is the
        /// image handed to the form and cloned by GetOverlayImage.
        /// </summary>
        private Bitmap m_OSDbmp = new Bitmap(720, 600);
        /// <summary>
        /// Separate target for the GDIObject draw, remove, move and set-value calls, sized together
        /// with m_OSDbmp by VideoFormat.
        /// </summary>
        private Bitmap m_OSDGDIbmp = new Bitmap(720, 600);
        private frmOSDRenderer m_OSDForm;
        /// <summary>
        /// When true, Init creates no form, so SetNewImage only updates the timestamp and callers
        /// read the image through GetOverlayImage.
        /// </summary>
        private bool m_HandleBitmapOnly = false;
        /// <summary>
        /// Environment.TickCount taken at the last push in SetNewImage; it stays 0 until the first
        /// push.
        /// </summary>
        private int m_ImageTimestamp = 0;
        private string m_DeviceName = "";
        private string m_DeviceNameStripped = "";
        private enmVideoLicenses m_EnabledLicenses = 0;
        /// <summary>
        /// Starts as cMPEG1 and is recomputed only when EnabledLicenses is assigned.
        /// </summary>
        enmVideoCodecs m_AllowedCodecs = enmVideoCodecs.cMPEG1;
        /* Recording Objects */
        private TimeSpan m_RecordingTime = new TimeSpan(0);
        private int m_LastRecordingTimeQuery = Environment.TickCount;

        /// <summary>
        /// False until Init, so overlay calls made before Init only set m_ovlUpdateRequired and are
        /// not pushed.
        /// </summary>
        private bool m_ovlAutoUpdate = false;
        /// <summary>
        /// Set by a drawing call made while auto-update is off; cleared in the ovlAutoUpdate setter
        /// once the pending image has been pushed.
        /// </summary>
        private bool m_ovlUpdateRequired = false;

        /* Overlay members */
        private clsGDI_Overlay2 m_Overlay = new clsGDI_Overlay2();

        /* State */
        private bool m_bDeviceValid = false;
        private bool m_bInitialized = false;
        private bool m_bDeviceOpened = false;
        private bool m_bLiveVideo = false;
        private bool m_bRecording = false;
        private bool m_bRecordingPaused = false;
        private bool m_bDeviceRemoved = false;
        private string m_VideoFormat = "";
        private string m_recordingFileExtension = RECORDING_FILE_EXTENSION_H264;
        #endregion

        #region constructors. init and destruction
        private void CleanUp()
        {
        }
        #endregion

        #region IBasicVideoGrabber members
        //Device selection and initialization
        public string DeviceName { get { return "OSD_Renderer"; } set { m_DeviceName = value; m_DeviceNameStripped = value; } }

        public string DeviceNameStripped { set { m_DeviceNameStripped = value; } }

        public bool AutoStopDevice { get { return false; } set { } }
        public IntPtr HWndVideo { get { return m_hWndVideo; } }

        /// <summary>
        /// Maps license bits to allowed codecs; the cActiveX bit gates everything. For example,
        /// cActiveX|cMPEG1 gives cMPEG1, cActiveX|cMPEG2 gives H264|MPEG1|WMV2, and cMPEG2 without
        /// cActiveX gives cNone.
        /// </summary>
        public enmVideoLicenses EnabledLicenses
        {
            set
            {
                m_EnabledLicenses = value;

                if ((m_EnabledLicenses & enmVideoLicenses.cActiveX) == 0)
                { m_AllowedCodecs = enmVideoCodecs.cNone; }
                else
                {
                    // cMPEG2 is checked before cMPEG1, so when both bits are set the wider
                    // H264|MPEG1|WMV2 set wins.
                    if ((m_EnabledLicenses & enmVideoLicenses.cMPEG2) != 0)
                    { m_AllowedCodecs = enmVideoCodecs.cH264 | enmVideoCodecs.cMPEG1 | enmVideoCodecs.cWMV2; }
                    else
                    { if ((m_EnabledLicenses & enmVideoLicenses.cMPEG1) != 0)
                        { m_AllowedCodecs = enmVideoCodecs.cMPEG1; }
                    else
                    { m_AllowedCodecs = enmVideoCodecs.cNone; }
                    }
                }
            }
        }

        public clsGDI_Overlay2 GDI_Overlay { get { return m_Overlay; } } // IGDI_Overlay support

        public bool HandleBitmapOnly { get { return m_HandleBitmapOnly; } set { m_HandleBitmapOnly = value; } }


        /// <summary>
        /// Re-initializing is allowed: an earlier Init is undone through Close, which disposes the
        /// old form and clears all state flags before they are set again. The hWnd is stored only
        /// for the IsWindow check in StopLiveVideo and the HWndVideo getter, and the overlay gets
        /// the current bitmap size and stripped device name. Returns cFailed and leaves the flags
        /// unset if anything throws.
        /// </summary>
        public enmRetCodes Init(IntPtr hWnd)
        {
            const string METHOD_NAME = "Init";

            try
            {
                if (m_bInitialized)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "Already initialized; Closing first.");
                    Close();
                }

                /* Get settings */
                clsConfiguration config = new clsConfiguration("RecorderSettings");

                /* OSD Form */
                m_hWndVideo = hWnd;

                /* Update members */
                m_Overlay.ImageSize = m_OSDbmp.Size;
                m_Overlay.DeviceNameStripped = m_DeviceNameStripped;

                // HandleBitmapOnly must be assigned before Init; changing it afterwards neither
                // creates nor removes the form.
                if (!m_HandleBitmapOnly)
                {
                    m_OSDForm = new frmOSDRenderer();
                    m_OSDForm.Renderer = this;
                    m_OSDForm.Show();
                }

                m_bDeviceValid = true;
                m_bInitialized = true;
                m_bDeviceRemoved = false;

                /* Set defaults */
                m_ovlAutoUpdate = true;

                return enmRetCodes.cSuccess;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
                return enmRetCodes.cFailed;
            }
        }

        public void Close()
        {
            const string METHOD_NAME = "Close";

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "");

                // Taken so that SetNewImage, which always runs under this lock, cannot hand a
                // bitmap to a form that is being closed or disposed.
                lock (m_ovlLocker)
                {
                    if (m_OSDForm != null)
                    {
                        m_OSDForm.CloseMe();
                        m_OSDForm.Dispose();
                        m_OSDForm = null;
                    }
                }

                /* Update state */
                m_bRecording = false;
                m_bRecordingPaused = false;
                m_bLiveVideo = false;
                m_bDeviceOpened = false;
                m_bInitialized = false;
                m_bDeviceValid = false;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
            }
        }

        /// <summary>
        /// Has no device to open; it only sets the opened and live flags that State reports.
        /// StartLiveVideo does not set them.
        /// </summary>
        public enmRetCodes StartDevice()
        {
            const string METHOD_NAME = "StartDevice";

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "");

                m_bDeviceOpened = true;
                m_bLiveVideo = true;

                return enmRetCodes.cSuccess;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
                return enmRetCodes.cFailed;
            }
        }

        /// <summary>
        /// Clears the recording flags as well, so State shows no recording after a stop even though
        /// recording is never started here.
        /// </summary>
        public enmRetCodes StopDevice()
        {
            const string METHOD_NAME = "StopDevice";

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "");

                m_bDeviceOpened = false;
                m_bLiveVideo = false;
                m_bRecording = false;
                m_bRecordingPaused = false;

                return enmRetCodes.cSuccess;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
                return enmRetCodes.cFailed;
            }


        }

        /// <summary>
        /// Only logs the handle and succeeds. The live-video flag is driven by StartDevice and
        /// StopDevice, not by this call.
        /// </summary>
        public enmRetCodes StartLiveVideo(IntPtr hwnd)
        {
            const string METHOD_NAME = "StartLiveVideo";

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "hWnd: " + hwnd.ToString());
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
                return enmRetCodes.cFailed;
            }

            return enmRetCodes.cSuccess;
        }


        public enmRetCodes StopLiveVideo()
        {
            const string METHOD_NAME = "StopLiveVideo";

            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, METHOD_NAME, "");

                // A destroyed video window is only logged; the method still reports cSuccess.
                if (!clsWinAPI.IsWindow(m_hWndVideo))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "StopDevice", "Video window is already destroyed: " + m_hWndVideo.ToString());
                }

                return enmRetCodes.cSuccess;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME, "", e);
                return enmRetCodes.cFailed;
            }
        }

        public void Repaint() { }
        #endregion


        public double AspectRatio { get { return 1; } set { } }

        public double DisplayAspectRatio { get { return 1; } }

        public bool LiveVideoDeinterlaceAvailable { get { return false; } }

        public bool LiveVideoDeinterlace { get { return false; } set { } }

        /*
         * 0 - BOB 
         * 1 - Weave 
         * 2 - BOB vert only 
         */
        public int LiveVideoDeinterlaceMethod { get { return 0; } set { } }		// IBasicVideoGrabber support

        /// <summary>
        /// Returning 0 advertises no supported color corrections, so the range, set, get and
        /// default members below are inert.
        /// </summary>
        public enmColorCorrections ColorCorrectionSupport()
        {
            return 0;
        }

        // default range 0..100 for all params
        public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
        {
            min = 0;
            max = 100;
        }
        public void ColorCorrectionSetValue(enmColorCorrections param, int value) { }
        public int ColorCorrectionGetValue(enmColorCorrections param) { return 0; }
        public int ColorCorrectionGetDefault(enmColorCorrections param) { return 0; }      // IBasicVideoGrabber support

        public bool AudioLevelFeaturesAvailable { get { return false; } }
        public bool AudioDevicePresent { get { return false; } }
        public bool AudioSampleGrabberEnabled { get { return false; } set { } }
        public double AudioInputLevel { get { return 0; } set { } }
        public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
        {
            peekL = 0;
            peekR = 0;
            avgL = 0;
            avgR = 0;
        }
        public string[] GetAudioInputChannelNames() { return new string[] { }; }							// IBasicVideoGrabber support
        public string AudioInputChannel { get { return ""; } set { } }


        /// <summary>
        /// Each recording control only logs and returns cNoImplementation, so m_bRecording and
        /// m_RecordingTime are never changed by them.
        /// </summary>
        public enmRetCodes StartRecord(ref string Filename)
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, "StartRecord", "");
            return enmRetCodes.cNoImplementation;
        }

        public enmRetCodes StopRecord()
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, "StopRecord", "");
            return enmRetCodes.cNoImplementation;
        }

        public enmRetCodes PauseRecord()
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, "PauseRecord", "");
            return enmRetCodes.cNoImplementation;
        }

        public enmRetCodes ResumeRecord()
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Verbose, CLASS_TYPE, CLASS_NAME, "ResumeRecord", "");
            return enmRetCodes.cNoImplementation;
        }

        public string RecordingFileExtension
        {
            get { return m_recordingFileExtension; }
            set {m_recordingFileExtension= value;}
        }
        /// <summary>
        /// Always the zero TimeSpan set at construction, because no method here assigns
        /// m_RecordingTime.
        /// </summary>
        public TimeSpan RecordingTime { get { return m_RecordingTime; } }       // returns the duration of the recorded file
        public double RecordingFileSize { get { return (double)0; } }		// the filesize is not a value of the spec

        // in MB (0 if not recording) NOTE: The remaining seconds are derived
        // from this by the GUI; (this enables us to use an other frameratethan the active setting)
        public bool RecordingFileSizeAvailable { get { return false; } }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check before enumerating.
        /// </summary>
        public List<KeyValuePair<string, string>> GetEncoderProperties() { return null; }

        public enmPictureTypes GetPictureTypes() { return enmPictureTypes.cBoth; }
        /// <summary>
        /// Works out the output type, strips a known extension, clamps quality and removes a stale
        /// BMP. It then saves the current frame as BMP and, for any non-BMP type, converts that
        /// file to JPEG and deletes the BMP. On success Filename is rewritten to the final path.
        /// For example, "snap.jpg" with cBMP becomes JPEG and ends as "snap.jpg", while "shot" with
        /// cBMP ends as "shot.bmp".
        /// </summary>
        public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
        {
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Message, CLASS_TYPE, CLASS_NAME, "GrabPicture", "file=" + Filename);

                string pictureExtension;
                switch (PictureType)
                {
                    case enmPictureTypes.cBMP:
                        pictureExtension = ".bmp";
                        break;
                    case enmPictureTypes.cJPEG:
                        pictureExtension = ".jpg";
                        break;
                    // cBoth and any other value fall back to JPEG, so they take the conversion
                    // branch below.
                    default:
                        pictureExtension = ".jpg";
                        break;
                }

                // An extension already on the name overrides the PictureType argument. The match
                // is exact and case-sensitive, so ".BMP" or ".png" is left in the name and the
                // chosen extension is appended after it, for example "a.png" becomes "a.png.jpg".
                if (Path.HasExtension(Filename))
                {
                    switch (Path.GetExtension(Filename))
                    {
                        case ".bmp":
                            // Both handled extensions are four characters long, so removing the
                            // last four characters leaves the base name.
                            Filename = Filename.Remove(Filename.Length - 4);
                            pictureExtension = ".bmp";
                            PictureType = enmPictureTypes.cBMP;
                            break;

                        case ".jpg":
                            Filename = Filename.Remove(Filename.Length - 4);
                            pictureExtension = ".jpg";
                            PictureType = enmPictureTypes.cJPEG;
                            break;

                        default:
                            break;

                    }
                }

                // adapt quality range is 25..100
                if (Quality < 25) Quality = 25;
                else if (Quality > 100) Quality = 100;

                // The BMP is always written first, even when the target is JPEG, so an older file
                // with the same name is removed before the new save.
                if (File.Exists(Filename + ".bmp"))
                {
                    File.Delete(Filename + ".bmp");
                }

                /* Always save snapshot as BMP, and then continue as other images are JPG post-process step */
                try
                {
                    // With no frame, cError is returned before any file is written, and Filename
                    // keeps whatever base name it was reduced to above.
                    Bitmap frame = GetFrame();
                    if (null == frame)
                    {
                        return enmRetCodes.cError;
                    }
                    else
                    {
                        frame.Save(Filename + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                catch (Exception e)
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME: "GrabPicture", "", e);
                    return enmRetCodes.cFailed;
                }


                // The temporary BMP serves as the conversion source and is deleted afterwards, so
                // only the requested file is left. For BMP output the saved file already is the
                // result.
                if (PictureType != enmPictureTypes.cBMP)
                {
                    /* Identify actual JPEG quality number - JPEG does not allow lossless output */
                    Int64 JpegQuality = Quality;

                    if (File.Exists(Filename + pictureExtension))
                    {
                        File.Delete(Filename + pictureExtension);
                    }

                    TORLATIX.Tech.clsBMP bmp = new TORLATIX.Tech.clsBMP(Filename + ".bmp");
                    bmp.SaveJPG(Filename + pictureExtension, JpegQuality);
                    bmp.Dispose();

                    System.IO.File.Delete(Filename + ".bmp");
                }

                // Filename is a ref parameter, so the caller gets the full path of the written
                // file, extension included.
                Filename = Filename + pictureExtension;


                return enmRetCodes.cSuccess;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, METHOD_NAME: "GrabPicture", "", e);
                return enmRetCodes.cFailed;
            }
        }   // PictureType is JPEG or BMP; filename: the extension is set automatically
        // can be called from client thread

        public int MinFrameIntervall { get { return 1000 / 10; } }
        /// <summary>
        /// Supplies the frame that GrabPicture saves; the try block only returns null, and
        /// GrabPicture turns a null frame into cError.
        /// </summary>
        public Bitmap GetFrame()
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetFrame", "", e);
                return null;
            }
        }

        // Video Source Settings
        public string[] GetVideoNorms() { return new string[] { }; }										// IBasicVideoGrabber support
        public string VideoNorm { get { return ""; } set { } }

        public string[] GetInputChannelNames() { return new string[] { }; }								// IBasicVideoGrabber support
        public string InputChannel { get { return ""; } set { } }

        /// <summary>
        /// Lists the sizes offered to the user. "768x576" has no case of its own in the VideoFormat
        /// setter and is handled by its generic "WidthxHeight" parse.
        /// </summary>
        public string[] GetVideoFormats()
        {
            return new string[]
			{
				"352x288",
				"720x480",
				"720x576",
                "768x576",
                "800x600",
                "1280x720",
                "1920x1080",
                "3840×2160"
			};
        }
        /// <summary>
        /// Replaces both overlay bitmaps with blank ones of the chosen size and propagates the size
        /// to the overlay and the form, so anything drawn earlier is lost. The stored format is the
        /// accepted string, or "720x576" when parsing failed.
        /// </summary>
        public string VideoFormat
        {
            get { return m_VideoFormat; }
            set
            {
                int Height = 0;
                int Width = 0;

                switch (value)
                {
                    case "352x288": Width = 352; Height = 288; break;
                    case "720x480": Width = 720; Height = 480; break;
                    case "720x576": Width = 720; Height = 576; break;
                    case "800x600": Width = 800; Height = 600; break;
                    case "1280x720": Width = 1280; Height = 720; break;
                    case "1920x1080": Width = 1920; Height = 1080; break;
                    case "3840×2160": Width = 3840; Height = 2160; break;
                    default:
                        {
                            // Any other "WxH" string is accepted as written, for example "768x576"
                            // gives Width 768 and Height 576. Strings that do not split into
                            // exactly two integers, such as "720x" or "abc", fall back to 720x576.
                            string[] dimStr = value.Split('x');
                            if (dimStr.Length == 2 && int.TryParse(dimStr[0], out Width) && int.TryParse(dimStr[1], out Height)) { /* OK */ }
                            else
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "", "Invalid format string: " + value + ". Setting 720x576");
                                value = "720x576"; Width = 720; Height = 576;
                            }
                        }
                        break;
                }

                // The old bitmaps are disposed and replaced under the lock, so no drawing call or
                // GetOverlayImage clone can run against a disposed bitmap.
                lock (m_ovlLocker)
                {
                    if (m_OSDbmp != null)
                    {
                        m_OSDbmp.Dispose();
                    }

                    if (m_OSDGDIbmp != null)
                    {
                        m_OSDGDIbmp.Dispose();
                    }

                    m_OSDbmp = new Bitmap(Width, Height);
                    m_OSDGDIbmp = new Bitmap(Width, Height);

                    m_VideoFormat = value;
                    // The overlay computes its text grid from ImageSize, so ovlCols, ovlRows and
                    // the pixel mappings follow the new size.
                    m_Overlay.ImageSize = m_OSDbmp.Size;

                    if (m_OSDForm != null)
                    {
                        m_OSDForm.ImageSize = m_OSDbmp.Size;
                    }
                }
            }
        }						// IBasicVideoGrabber support
        // Format is "WidthxHeight" example: "352x288"

        // Framerate
        public bool FramerateAvailable { get { return false; } }

        public string[] GetFramerates() { return new string[] { }; }

        public string Framerate { get { return ""; } set { } }

        // Codec settings
        public string[] GetCodecs() { return new string[] { }; }							// IBasicVideoGrabber support

        public string Codec { get { return ""; } set { } }

        public string[] GetCodecQualities() { return new string[] { "low" }; }

        public int CodecQuality { get { return 1; } set { } }							// IBasicVideoGrabber support

        public bool CodecQualityAvailable { get { return false; } }						// User options for encode uality

        // Not supported Functions
        public enmVideoCodecs AllowedCodecs { get { return m_AllowedCodecs; } set { } }
        #region Overlay
        public bool ovlOverlayAvailable { get { return true; } }

        /// <summary>
        /// Private and reached only through ExecuteFunction with OVL_SET_BORDERS.
        /// </summary>
        private void ovlSetBorders(int left, int top, int right, int bottom)
        {
            m_Overlay.ovlSetBorders(left, top, right, bottom);
        }


        private bool ovlMaskBorders { set { m_Overlay.ovlMaskBorders = value; } }
        private int ovlFontSize { set { m_Overlay.ovlFontSize = value; } }

        public int ovlCols { get { return m_Overlay.ovlCols; } }
        public int ovlRows { get { return m_Overlay.ovlRows; } }

        /// <summary>
        /// Every text-drawing method has the same shape: draw into m_OSDbmp with a short-lived
        /// Graphics while holding the lock, then either push the image at once or mark it pending
        /// when auto-update is off.
        /// </summary>
        public void ovlCls()
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDbmp)) { m_Overlay.ovlCls(g); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }


        /// <summary>
        /// Changes only the overlay's default colors without redrawing, yet still pushes or marks
        /// the image pending like a drawing call.
        /// </summary>
        public void ovlSetDefaultColor(Color textColor, Color textBackColor)
        {
            lock (m_ovlLocker)
            {
                m_Overlay.ovlSetDefaultColor(textColor, textBackColor);

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }


        public void ovlWriteText(int col, int row, string Text)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDbmp)) { m_Overlay.ovlWriteText(g, col, row, Text); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }


        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDbmp)) { m_Overlay.ovlWriteTextWithColor(g, textColor, textBackColor, col, row, Text); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }


        public void ovlDeleteText(int col, int row, int length)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDbmp)) { m_Overlay.ovlDeleteText(g, col, row, length); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }


        /// <summary>
        /// The getter always reports true and the setter only logs, so the overlay can never be
        /// switched off through this property.
        /// </summary>
        public bool ovlEnable
        {
            get
            {
                return true;
            }
            set
            {
                lock (m_ovlLocker)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ovlEnable", "not supported");
                }
            }
        }                      // enable after text/line/rect calls to show overlay; disable frees resources

        public bool ovlAutoUpdate
        {
            get { return m_ovlAutoUpdate; }
            set
            {
                lock (m_ovlLocker)
                {
                    m_ovlAutoUpdate = value;

                    // Re-enabling auto-update pushes any pending change once. The pending flag is
                    // cleared only when the change is pushed, so switching off again keeps it.
                    if (m_ovlAutoUpdate && m_ovlUpdateRequired)
                    {
                        SetNewImage();
                        m_ovlUpdateRequired = false;
                    }
                }
            }
        }


        public int ovlTextBackIntensity { get { return m_Overlay.ovlTextBackIntensity; } set { m_Overlay.ovlTextBackIntensity = value; } }
        public bool ovlTextBackIntensityAvailable { get { return true; } }

        // enable painting during motion search
        // IGDI_Overlay support
        public bool ovlGDIAvailable { get { return false; } }
        /// <summary>
        /// Passed straight through from the overlay, which owns the column-to-pixel and
        /// row-to-pixel mapping for the current ImageSize.
        /// </summary>
        public float ovlColToPixel { get { return m_Overlay.ovlColToPixel; } }
        // horizontal position= col * 1/GetMaxCol()    For Debugging; ovl object should manage it itself
        public float ovlRowToPixel { get { return m_Overlay.ovlRowToPixel; } }
        // vertical position=row * 1/GetMaxRow()    For Debugging; ovl object sohuld manage it itself

        public Color TransparentColor { get { return Color.Transparent; } }
        /// <summary>
        /// The GDI object calls follow the same lock, draw and push-or-mark pattern as the text
        /// calls, but draw into m_OSDGDIbmp instead of m_OSDbmp.
        /// </summary>
        public void GDIObjectDraw(GDIObject go)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDGDIbmp)) { m_Overlay.GDIObjectDraw(g, go); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }

        public void GDIObjectRemove(GDIObject go)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDGDIbmp)) { m_Overlay.GDIObjectRemove(g, go); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }

        public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos)
        {
            lock (m_ovlLocker)
            {
                // The scale factor is fixed at 1.0 because the container size and position come
                // from the caller unchanged.
                using (Graphics g = Graphics.FromImage(m_OSDGDIbmp)) { m_Overlay.GDIObjectMove(g, go, ContainerSize, Pos, 1.0f); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }

        public void GDIObjectSetValue(GDIObject go, int valIndex, float value)
        {
            lock (m_ovlLocker)
            {
                using (Graphics g = Graphics.FromImage(m_OSDGDIbmp)) { m_Overlay.GDIObjectSetValue(g, go, valIndex, value); }

                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the same refresh-or-mark-pending step as the drawing calls, based on the current
        /// contents of m_OSDbmp.
        /// </summary>
        public void SetOverlayImage(System.Drawing.Bitmap bmp)
        {
            lock (m_ovlLocker)
            {
                if (m_ovlAutoUpdate)
                {
                    SetNewImage();
                }
                else
                {
                    m_ovlUpdateRequired = true;
                }
            }
        }

        /// <summary>
        /// The clone is taken under the lock so it cannot overlap a redraw or a bitmap swap in
        /// VideoFormat; the caller gets its own Bitmap object.
        /// </summary>
        public Bitmap GetOverlayImage()
        {
            lock (m_ovlLocker) { return (Bitmap)m_OSDbmp.Clone(); }
        }

        /// <summary>
        /// The timestamp and the clone are taken under the overlay lock, so both belong to the
        /// same image.
        /// </summary>
        public Bitmap GetOverlayImage(out int ImageTimestamp)
        {
            lock (m_ovlLocker)
            {
                ImageTimestamp = m_ImageTimestamp;
                return (Bitmap)m_OSDbmp.Clone();
            }
        }

        /// <summary>
        /// Read without the lock; comparing it with a timestamp from GetOverlayImage shows whether
        /// a newer image has been pushed since.
        /// </summary>
        public int GetOverlayImageTimestamp()
        {
            return m_ImageTimestamp;
        }


        #region Status & Functions
        /// <summary>
        /// Each flag adds its own bit; after Init and StartDevice, for example, the result is
        /// DeviceValid|DeviceInitialized|DeviceOpened|LiveVideoRunning.
        /// </summary>
        public enmGrabberStates State
        {
            get
            {
                enmGrabberStates states = 0;

                if (m_bDeviceValid)
                    states |= enmGrabberStates.DeviceValid;
                if (m_bInitialized)
                    states |= enmGrabberStates.DeviceInitialized;
                if (m_bDeviceOpened)
                    states |= enmGrabberStates.DeviceOpened;

                if (m_bLiveVideo)
                    states |= enmGrabberStates.LiveVideoRunning;
                if (m_bRecording)
                    states |= enmGrabberStates.Recording;
                if (m_bRecordingPaused)
                    states |= enmGrabberStates.RecordingPaused;

                return states;
            }
        }



        public Size ImageSize
        {
            get
            {

                return m_OSDbmp.Size;
            }
        }

        /// <summary>
        /// Both sizes come from the current overlay bitmap and change only through VideoFormat.
        /// </summary>
        public Size LiveDisplaySize { get { return m_OSDbmp.Size; } }


        /// <summary>
        /// Unpacks boxed arguments for overlay settings. OVL_SET_BORDERS expects two Points, o1
        /// holding left/top and o2 holding right/bottom. Arguments of the wrong type raise
        /// InvalidCastException to the caller, since this method has no try block. Unlisted
        /// functions return cNoImplementation.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmGrabberFunctions f, Object o1, Object o2)
        {
            switch (f)
            {
                case enmGrabberFunctions.OVL_SET_FONTSIZE:
                    ovlFontSize = (int)o1;
                    return enmRetCodes.cSuccess;

                case enmGrabberFunctions.OVL_SET_BORDERS:
                    ovlSetBorders(((System.Drawing.Point)o1).X,
                        ((System.Drawing.Point)o1).Y,
                        ((System.Drawing.Point)o2).X,
                        ((System.Drawing.Point)o2).Y);
                    return enmRetCodes.cSuccess;

                case enmGrabberFunctions.OVL_MASK_BORDERS:
                    {
                        ovlMaskBorders = (bool)o1;
                        return enmRetCodes.cSuccess;
                    }

                case enmGrabberFunctions.OVL_USE_OUTLINED_FONT:
                    {
                        m_Overlay.UseOutlineFont = (bool)o1;
                        return enmRetCodes.cSuccess;
                    }

                default:
                    return enmRetCodes.cNoImplementation;
            }
        }

        /// <summary>
        /// Reports 1 only for the two picture formats GrabPicture can write, and 0 for every other
        /// feature.
        /// </summary>
        public int QueryFeature(enmGrabberFeatures f, int i1)
        {
            switch (f)
            {
                case enmGrabberFeatures.PICTURE_TYPE_BMP:
                    return 1;

                case enmGrabberFeatures.PICTURE_TYPE_JPEG:
                    return 1;

                default:
                    return 0;
            }
        }

        #endregion
        #region IBasicVideoGrabber2 members
        /// <summary>
        /// m_bDeviceRemoved is only ever set to false, in Init, so this reports false.
        /// </summary>
        public bool DeviceRemoved { get { if (m_bDeviceRemoved) return true; return false; } }

        public bool CodecConfigDlgAvailable { get { return false; } }

        public void CodecConfigDlg()
        {
        }

        /// <summary>
        /// The fixed 2,000,000 lies inside the reported 300,000..6,000,000 range; BitrateAvailable
        /// is false and the setter ignores its value.
        /// </summary>
        public int Bitrate { get { return 2 * 1000 * 1000; } set { } }
        public void GetBitrateRange(out int min, out int max)
        {
            min = 300 * 1000;
            max = 6 * 1000 * 1000;
        }
        public bool BitrateAvailable { get { return false; } }
        #endregion       
        /// <summary>
        /// Callers hold m_ovlLocker, so the form's null check and the SetImage call cannot race
        /// with Close. The timestamp is updated even when no form exists, which is how bitmap-only
        /// users detect a change.
        /// </summary>
        private void SetNewImage()
        {
            if (m_OSDForm != null)
            {
                m_OSDForm.SetImage(m_OSDbmp);
            }
            m_ImageTimestamp = Environment.TickCount;
        }

        private Stopwatch m_Sw = new Stopwatch();
    }
}
