using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using Elecard;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TORLATIX.Core;

namespace TORLATIX.ScanEx
{
    /// <summary>
    /// Class provides a MPEG player (using the ActiveX "Elecard.dll")
    /// </summary>
    public class clsElecardPlayer : IDisposable
    {
        /// <summary>
        /// Klasche V6 fuellt Array aller Guids fuer die Parameter
        /// </summary>
        public clsElecardPlayer()
        {
            // Turns off the cross-thread check for every control in the process, not just this
            // player, so the ActiveX notifications that raise StateChange and Idle can touch
            // controls off the UI thread without an exception.
            Control.CheckForIllegalCrossThreadCalls = false;
            #region m_GuidArray

            // sort of parameter guid:

            m_ClsID[0] = new Guid("0E53E8E4-F558-48e7-921D-106205BDF7D5");    //GRAPH_STATE GUID
            // The array index is the ParamID value cast to int, so each GUID must sit at the index
            // its ParamID has; SetParam and GetParam reject any index outside 0 to 30.
            m_ClsID[1] = new Guid("D6F1D09A-D007-4429-84EC-8DA34396CE06");    //FILENAME GUID
            m_ClsID[2] = new Guid("A7690E5D-EA5A-4389-A459-8D97F71754DB");    //DURATION GUID
            m_ClsID[3] = new Guid("D9C285C8-6075-4f4d-889C-3BBDF646551B");    //POSITION GUID
            m_ClsID[4] = new Guid("45F592ED-DEAF-46ae-9A8B-FBCC21341DA9");    //PAUSE GUID
            m_ClsID[5] = new Guid("D6D78DD7-0CA9-45fc-AAED-DEC49E9CD603");    //UPDATEPOSITION GUID
            m_ClsID[6] = new Guid("B770D577-3DFA-44ba-8D65-B66DDE7737EE");    //LOOP GUID
            m_ClsID[7] = new Guid("B419AE93-B76D-400d-A744-C546DA5F33EC");    //RUN GUID
            m_ClsID[8] = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");    //LOAD GUID
            m_ClsID[9] = new Guid("C1E87419-6136-438d-8F2C-4AC78A360469");    //UPDATESIZE GUID 
            m_ClsID[10] = new Guid("B517512C-10EF-4a15-B09D-9B0A1EE4B3AA");    //STOP GUID
            m_ClsID[11] = new Guid("B5D52232-DBDD-4aa6-98D7-FDB9202617E1");    //GRAB GUID 
            m_ClsID[12] = new Guid("880DEEA9-6453-46c9-8D6E-6BBBD4E21509");    //GRABMODE GUID 
            m_ClsID[13] = new Guid("E1ED126E-767A-4b41-A252-B8B064945DA4");    //GEAB_FORMAT GUID
            m_ClsID[14] = new Guid("7BB8098F-A205-4d33-B525-21EA9B63B418");    //UPDATEPOSITION GUID 
            m_ClsID[15] = new Guid("18A98085-3107-4115-9089-3128C832F72A");    //START GUID --------------------
            m_ClsID[16] = new Guid("79DCC8C6-087C-4fd1-82D1-01A9FF1CC604");    //BRIGHTNESS GUID
            m_ClsID[17] = new Guid("3E6BEE64-11CA-4577-A4B4-56DCD97D484D");    //GAMMA GUID
            // the second group of this GUID is not hex in the sources (lost): 7000 stands in its place
            m_ClsID[18] = new Guid("1071C63E-7000-4d2c-A46E-D0ADA3B22C91");    //CONTRAST GUID
            m_ClsID[19] = new Guid("BEB1FB46-3A1C-4402-8B84-3134ED3AAED4");    //HUE GUID
            m_ClsID[20] = new Guid("9387FFBD-80D1-45b0-8CEB-5A07FCAB504D");    //ENABLE_PLAYBACK_FRAME_RATE GUID 
            m_ClsID[21] = new Guid("55B0C94E-EF60-4e70-8221-1BA9864766FB");    //PLAYBACK_FRAME_RATE GUID
            m_ClsID[22] = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");    //SATURATION GUID
            m_ClsID[23] = new Guid("EAA26ED6-01FD-487c-8870-1C786EF0A6BA");    //VIDEO_DECODER_NAME_CLSID GUID
            m_ClsID[24] = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");    //AUDIO_DECODER_NAME_CLSID GUID
            m_ClsID[25] = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");    //VIDEO_DECODER_NAME GUID
            m_ClsID[26] = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");    //AUDIO_DECODER_NAME GUID
            m_ClsID[27] = new Guid("CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC");    //SHOW_GRAPH GUID
            m_ClsID[28] = new Guid("502A2BFE-EBCF-4602-96C1-9F5EC7AF2C6C");    //SHOW_GRAPH_STATE GUID
            // Index 29 differs in case from the others; Guid parsing ignores case, so only the
            // value matters.
            m_ClsID[29] = new Guid("A2CC7FAE-FFBB-A44F-D06F-44E81EC4C939");    //UPDATV_VID_POS GUID 
            m_ClsID[30] = new Guid("3760B0C5-5145-47a3-95E6-C166AA7CD9B9");    //VIDEO_WIDTH GUID
            #endregion // m_GuidArray
        }

        /// <summary>
        /// Initializes a new instance using the window handler to show the played video
        /// </summary>
        /// <param name="windowHandle">Window handler</param>
        /// <returns>Empty string for no error occured</returns>
        public string Init(IntPtr windowHandle)
        {
            // Every failure is returned as a message string instead of thrown; only an empty
            // string means success.
            try
            {
                string baseFilePath = System.Windows.Forms.Application.StartupPath;

                //we need to check if the path is different for sub-applications (Evaluator or WorkerPairwise)
                //this is the case if we have an Assemblies path inside the ApplicationRootPath
                if (Directory.Exists(Path.Combine(VXRootPathsProvider.ApplicationRootPath, "Assemblies"))) 
                {
                    // The Assemblies folder, when present, wins over the startup path as the base
                    // for the search below.
                    baseFilePath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "Assemblies");
                }

                //as we switch from run from source tree to run from bin we need to check where the files are
                DirectoryInfo PPPdir = new DirectoryInfo(baseFilePath);
                // Looks for Elecard\MpegPlayer.dll in the base folder, then its parent, then its
                // grandparent; Parent is null at a drive root, and the resulting
                // NullReferenceException ends up in the catch below.
                string search_path = PPPdir.FullName + @"\Elecard\MpegPlayer.dll";
                //try whole tree for Elecard\MpegPlayer.dll
                if (!File.Exists(search_path))
                {
                    //one more up
                    PPPdir = new DirectoryInfo(PPPdir.Parent.FullName);
                    search_path = PPPdir.FullName + @"\Elecard\MpegPlayer.dll";
                    if (!File.Exists(search_path))
                    {
                        //one more up, the top search_path, is now the default path, e.g. if the App runs in trified 
                        PPPdir = new DirectoryInfo(PPPdir.Parent.FullName);
                        search_path = PPPdir.FullName + @"\Elecard\MpegPlayer.dll";
                    }
                }
                if (File.Exists(search_path))
                {
                    // Loaded from the file found above, so no COM registration of the control is
                    // relied on here.
                    m_playerCtrl = AXPlayerControl.LoadFromFile(search_path);
                }
                else
                {
                    return "clsElecardPlayer.Init: Component doesn't exist: " + search_path;
                }
                if (m_playerCtrl == null)
                {
                    return "clsElecardPlayer.Init: Can not load ActiveX control from file.";
                }

                m_playerConfig = m_playerCtrl.GetPlayerConfigInterface();
                if (m_playerConfig == null)
                {
                    return "clsElecardPlayer.Init: m_playerCtrl.GetPlayerConfigInterface failed.";
                }

                // Register for the notification.
                m_callback = new ModuleCallbackNotify();
                // Only the handler that takes a single list is wired up;
                // ModuleCallbackNotifyEvent_V1 is not registered here.
                m_callback.ModuleNotify += new ModuleCallbackNotify.ModuleNotifyEventHandler(ModuleCallbackNotifyEvent);
                m_playerConfig.RegisterForNotifies(m_callback);

                // The parent window has to be set before the file is opened so the video has
                // somewhere to render.
                SetParam(ParamID.ParentWindow, windowHandle);

                SetParam(ParamID.Unlock, windowHandle);

                m_hWnd = windowHandle;
                // Set only after every step above has passed, so IsInitialized stays false after
                // any failed or partial Init.
                m_isInitialized = true;

                return "";
            }
            catch (Exception e)
            {
                return "clsElecardPlayer.Init: Exception: " + e.ToString();
            }
        }

        /// <summary>
        /// Opens the given file
        /// </summary>
        /// <param name="pathfilename">Filename of file to open</param>
        /// <returns>Null for no error; any other return contains the error message</returns>
        public string OpenFile(string pathfilename)
        {
            try
            {
                // The control receives the path before the file is checked, so a missing file
                // still returns an empty string (success) with VideoIsLoaded false.
                if (SetParam(ParamID.InputString, pathfilename))
                {
                    if (File.Exists(pathfilename))
                    {
                        m_pathFileName = pathfilename;
                        m_videoIsLoaded = true;
                    }
                    else
                    {
                        m_pathFileName = "";
                        m_videoIsLoaded = false;
                    }
                    // Refreshes the render size for the new input on both branches.
                    UpdateVideoSize();
                    return "";
                }
                else
                {
                    m_pathFileName = "";
                    m_videoIsLoaded = false;
                    // Despite the summary above, success here returns an empty string and never
                    // null.
                    return "clsElecardPlayer.OpenFile: Can`t build graph.";
                }
            }
            catch (Exception e)
            {
                m_pathFileName = "";
                m_videoIsLoaded = false;
                return "clsElecardPlayer.OpenFile: Elecard exception.\r\n" + e.ToString() + "\r\n" + e.StackTrace;
            }
        }

        /// <summary>
        /// Check if player is initialized
        /// </summary>
        /// <returns>Returns true if player is initialized</returns>
        public bool IsInitialized()
        {
            return (m_isInitialized && m_playerConfig != null);
        }

        /// <summary>
        /// Check if a video is loaded
        /// </summary>
        /// <returns>Returns true if a video is loaded</returns>
        public bool VideoIsLoaded()
        {
            return (m_isInitialized && m_videoIsLoaded);
        }

        /// <summary>
        /// Start replay of MPEG
        /// </summary>
        public void Run()
        {
            // For these commands the control takes the value 1, and 0 for the update commands
            // below.
            SetParam(ParamID.Run, 1);
        }


        /// <summary>
        /// Pause replay of MPEG
        /// </summary>
        public void Pause()
        {
            SetParam(ParamID.Pause, 1);
        }

        /// <summary>
        /// Stop replay of MPEG
        /// </summary>
        public void Stop()
        {
            SetParam(ParamID.Stop, 1);
            // Pauses right after stopping, which is the same call the Completed notification ends
            // up in.
            SetParam(ParamID.Pause, 1);
        }

        /// <summary>
        /// Update display size
        /// </summary>
        public void UpdateVideoSize()
        {
            SetParam(ParamID.UpdateVideoSize, 0);
        }

        /// <summary>
        /// Update display position
        /// </summary>
        public void UpdateVideoPos()
        {
            SetParam(ParamID.UpdateVideoPos, 0);
        }

        /// <summary>
        /// Show video in main window
        /// </summary>
        public void ShowGraph()
        {
            // Sends no window handle and skips the loaded check that the overload below makes.
            SetParam(ParamID.ShowGraph, null);
        }

        /// <summary>
        /// Show video in predefined window
        /// </summary>
        /// <param name="windowHandle">Window where video is shown</param>
        public void ShowGraph(IntPtr windowHandle)
        {
            if (m_isInitialized && m_videoIsLoaded)
            {
                SetParam(ParamID.ShowGraph, windowHandle);
            }
        }

        /// <summary>
        /// Save current image of video to file
        /// </summary>
        /// <param name="imagePathFileName">File names where to save picture of current image</param>
        public void GrabPicture(string imagePathFileName)
        {
            if (m_playerConfig != null && m_videoIsLoaded == true)
            {
                // Anything not ending in ".bmp" (any case) is grabbed as JPEG; a name shorter than
                // four characters throws ArgumentOutOfRangeException.
                if (imagePathFileName.Substring(imagePathFileName.Length - 4).ToLower() == ".bmp")
                {
                    SetParam(ParamID.GrabToFileFormat, (int)GrabImageFormat.GrabImageFormat_bmp);
                }
                else
                {
                    SetParam(ParamID.GrabToFileFormat, (int)GrabImageFormat.GrabImageFormat_jpg);
                }

                if (!SetParam(ParamID.GrabToFile, imagePathFileName))
                {
                    MessageBox.Show("clsPlayback.GrabPicture: Can`t grab image now.");
                }
            }
        }

        /// <summary>
        /// Set playback position
        /// </summary>
        /// <param name="posSec">Position in seconds</param>
        public void SetPositionSec(double posSec)
        {
            SetParam(ParamID.Position, posSec);
        }

        /// <summary>
        /// Get playback position
        /// </summary>
        /// <returns>Return playback position</returns>
        public double GetPositionSec()
        {
            return (double)GetParam(ParamID.Position);
        }

        #region struct+enum
        /// <summary>
        /// Field order and types follow the Win32 BITMAPINFOHEADER, giving a marshalled size of 40
        /// bytes, which is also where the pixel data starts.
        /// </summary>
        private struct BITMAPINFOHEADER
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
        }
        public enum GrabImageFormat
        {
            GrabImageFormat_bmp,
            GrabImageFormat_jpg,
        }
        public enum GrabMode
        {
            GRABMODE_VideoRenderer,
            GRABMODE_VideoDecoder,
        }
        public enum GraphEventEx
        {
            /// <summary>
            /// Completed, Idle and StateChanged match the codes read back from index 27 in the
            /// notification handler.
            /// </summary>
            Completed = 1,
            StateChanged = 0x00008005,
            Idle = 0x00008004,
        }
        #endregion
        /// <summary>
        /// Provides the GUIDs which are needed for the ActiveX communication with the Elecard Player
        /// </summary>
        private Guid[] m_ClsID = new Guid[31];

        /// <summary>
        /// Grabs and returns current image
        /// </summary>
        /// <returns>
        /// Bitmap containing the image
        /// </returns>
        public Bitmap GrabImage()
        {
            if (m_playerConfig != null)
            {
                // Sets decoder mode before reading the frame data, so it holds a header followed
                // directly by pixels.
                SetParam(ParamID.GrabMode, GrabMode.GRABMODE_VideoDecoder);
                object grabimagedata = GetParam(ParamID.GrabImageData);
                if (grabimagedata == null)
                {
                    MessageBox.Show("Can`t grab image now.");
                }
                else
                {

                    // here's the pointer we get:
                    IntPtr pointer = new IntPtr(Convert.ToInt64(grabimagedata));

                    // this is the structure type that we'll build with the pointer:
                    Type t = typeof(BITMAPINFOHEADER);

                    // we'll need to know the marshalled size of the structure:
                    int marshalSize
                        = System.Runtime.InteropServices.Marshal.SizeOf(t);

                    System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

                    #region read header
                    BITMAPINFOHEADER header = (BITMAPINFOHEADER)System.Runtime.InteropServices.Marshal.PtrToStructure(pointer, t);
                    // Bit depths other than 24 or 32 keep the 32bpp ARGB default, so the copy
                    // below assumes the rows fit that layout.
                    switch (header.biBitCount)
                    {
                        case 24:
                            format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                            break;
                        case 32:
                            format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                            break;
                    }
                    int imagesize = (int)header.biSizeImage;
                    int biWidth = header.biWidth;
                    // A negative height means top-down rows; the absolute value sizes the bitmap
                    // and the sign decides the flip, e.g. -480 gives 480 rows plus a flip.
                    int biHeight = header.biHeight < 0 ? -header.biHeight : header.biHeight;
                    bool needs_rotate = header.biHeight < 0;

                    // Called once the header values are copied out.
                    System.Runtime.InteropServices.Marshal.DestroyStructure(pointer, t);
                    #endregion //read header

                    #region create bitmap
                    Bitmap bitmap = null;
                    try
                    {
                        bitmap = new Bitmap(biWidth, biHeight, format);
                        System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size),
                                               System.Drawing.Imaging.ImageLockMode.WriteOnly, bitmap.PixelFormat);
                        try
                        {
                            // Copies header plus pixels in one go, e.g. 40 + 921600 bytes for a
                            // 640x480 24-bit frame, then skips the 40-byte header when writing to
                            // Scan0; this assumes biSizeImage is non-zero and row stride matches
                            // the bitmap's.
                            byte[] array = new byte[imagesize + marshalSize];
                            Marshal.Copy(pointer, array, 0, array.Length);
                            Marshal.Copy(array, marshalSize, data.Scan0, imagesize);
                        } // try
                        finally
                        {
                            bitmap.UnlockBits(data);
                            // Flipping only after UnlockBits; RotateFlip cannot run on a locked
                            // bitmap.
                            if (needs_rotate)
                            {
                                bitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
                            }
                        } // finally 

                        // The caller owns the Bitmap and must dispose it.
                        return bitmap;
                    } // try
                    catch (Exception ex)
                    {
                        // Errors are shown to the user and the method falls through to return
                        // null.
                        if (bitmap != null)
                        {
                            bitmap.Dispose();
                        }
                        MessageBox.Show(ex.Message);
                    } // catch 
                    #endregion //create bitmap
                } // elecard says image can't be grabbed 
            } // not playconfiglocal is null
            return null;
        } // end of grabimage

        /// <summary>
        /// Returns current input file name
        /// </summary>
        public string InputFile { get { return (string)GetParam(ParamID.InputString); } }

        /// <summary>
        /// Returns current used video decoder name
        /// </summary>
        public string VideoDecoderName { get { return (string)GetParam(ParamID.VideoDecoderName); } }

        /// <summary>
        /// Returns current used audio decoder name
        /// </summary>
        public string AudioDecoderName { get { return (string)GetParam(ParamID.AudioDecoderName); } }

        /// <summary>
        /// Returns the current play state of the Elecard player
        /// </summary>
        public GraphState State { get { return (GraphState)GetParam(ParamID.ShowGraphState); } }

        /// <summary>
        /// Returns the duration of the current input file in seconds
        /// </summary>
        public double DurationSec { get { return (double)GetParam(ParamID.Duration); } }

        /// <summary>
        /// Returns the width of the current input file in pixel
        /// </summary>
        public int WidthPix { get { return Convert.ToInt32(GetParam(ParamID.Video_Width)); } }

        /// <summary>
        /// Returns the height of the current input file in pixel
        /// </summary>
        public int HeightPix { get { return Convert.ToInt32(GetParam(ParamID.Video_Height)); } }

        /// <summary>
        /// The picture settings below pass straight to the control; no range is checked here.
        /// </summary>
        public int Brightness
        {
            get { return Convert.ToInt32(GetParam(ParamID.Brightness)); }
            set { SetParam(ParamID.Brightness, value); }
        }

        public int Contrast
        {
            get { return Convert.ToInt32(GetParam(ParamID.Contrast)); }
            set { SetParam(ParamID.Contrast, value); }
        }

        public int Saturation
        {
            get { return Convert.ToInt32(GetParam(ParamID.Saturation)); }
            set { SetParam(ParamID.Saturation, value); }
        }

        public int Hue
        {
            get { return Convert.ToInt32(GetParam(ParamID.Hue)); }
            set { SetParam(ParamID.Hue, value); }
        }

        public double Gamma
        {
            get { return Convert.ToDouble(GetParam(ParamID.Gamma)); }
            set { SetParam(ParamID.Gamma, value); }
        }

        public double PlaybackRate
        {
            get { return Convert.ToDouble(GetParam(ParamID.PlaybackRate)); }
            set { SetParam(ParamID.PlaybackRate, value); }
        }

        public double Video_AspectX
        {
            get { return Convert.ToDouble(GetParam(ParamID.Video_AspectX)); }
            set { SetParam(ParamID.Video_AspectX, value); }
        }

        public double Video_AspectY
        {
            get { return Convert.ToDouble(GetParam(ParamID.Video_AspectY)); }
            set { SetParam(ParamID.Video_AspectY, value); }
        }

        /// <summary>
        /// Sets the parameter, parameter could be "value", depending of value")
        /// </summary>
        /// <param name="parameter">Parameter of ElecardPlayer to set</param>
        /// <param name="value">Value to assign to parameter</param>
        /// <returns>Return true if successfull</returns>
        public bool SetParam(ParamID parameter, object value)
        {
            if (m_playerConfig != null)
            {
                // Rejects any ParamID outside the 31 GUIDs, so a new ParamID needs a matching
                // entry in the constructor and a larger array.
                if ((int)parameter < 0 || (int)parameter > m_ClsID.Length - 1)
                {
                    MessageBox.Show("clsElecardPlayer.SetParam: Invalid parameter.");
                    return false;
                }
                // The GUID is passed by ref into the array slot itself, so the control could
                // change the stored GUID.
                return m_playerConfig.SetParamValue(ref m_ClsID[(int)parameter], value);
            }
            // A message box appears on every call made before Init or after Dispose, including
            // from Run, Stop and property setters.
            MessageBox.Show("clsElecardPlayer.GetParamValue: Elecard component not initialized");
            return false;
        } // end of SetParam

        /// <summary>
        /// returns different parameter of player module- depending on guid 
        /// </summary>
        /// <param name="parameter">Parameter of ElecardPlayer to get</param>
        /// <returns>Return parameter value</returns>
        public object GetParam(ParamID parameter)
        {
            if (m_playerConfig != null)
            {
                if ((int)parameter < 0 || (int)parameter > m_ClsID.Length - 1)
                {
                    MessageBox.Show("clsElecardPlayer.GetParam: Invalid parameter.");
                    return null;
                }
                // Without a player, null comes back; the callers that cast to double or int then
                // throw NullReferenceException, and Convert gives 0.
                return m_playerConfig.GetParamValue(ref m_ClsID[(int)parameter], null);
            }
            MessageBox.Show("clsElecardPlayer.GetParamValue: Elecard component not initialized");
            return null;
        } // end of GetParam

        /// <summary>
        /// called from ActiveX control- when there is some important data we should update
        /// </summary>
        /// <param name="guidList">List of GUIDS which are known to the playback module</param>
        /// <param name="valueList">Internal parameter of notification of ElecardPlayer</param>
        void ModuleCallbackNotifyEvent_V1(ArrayList guidList, ArrayList valueList)
        {
            if (m_playerCtrl != null && m_playerConfig != null)
            {
                for (int i = 0; i < guidList.Count; i++)
                {
                    // is CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC SHOW_GRAPH guid ?  - fires while media player finishes play
                    if (((Guid)guidList[i]).Equals(m_ClsID[27]))
                    {
                        // state stays 0 and is never read from the control, so none of the
                        // branches below runs in this version.
                        int state = 0;
                        int RenState = (int)GetParam(ParamID.ShowGraphState);

                        //0E53E8E4-F558-48e7-921D-106205BDF7D5 INLINE_PLAYBACK_STATE (State) - to notify about state changes. 
                        if (state == (int)GraphEventEx.StateChanged)
                        {
                            StateChange((GraphState)RenState);
                        }
                        //A2CC7FAE-FFBB-A44F-D06F-44E81EC4C939 UPDATV_VID_POS - to notify about some changes in window position. 
                        else if (state == (int)GraphEventEx.Idle)
                        {
                            Idle((double)GetParam(ParamID.Position));
                        }
                        //ecard internal event is completed ?
                        else if (state == (int)GraphEventEx.Completed)
                        {
                            Stop();
                        }
                    } // end if ShowGraphState
                } // end for
            } // end fir controlpointers != null
        } // end of ModuleCallbackNotifyEvent

        void ModuleCallbackNotifyEvent(ArrayList guidList)
        {
            if (m_playerCtrl != null && m_playerConfig != null)
            {
                // Reacts only when the SHOW_GRAPH GUID is in the notified list; other GUIDs are
                // ignored.
                if (guidList.Contains(m_ClsID[27]))
                {
                    // Reads the event code from the same index-27 GUID.
                    int state = Convert.ToInt32(m_playerConfig.GetParamValue(ref m_ClsID[27], null));
                    int RenState = (int)GetParam(ParamID.ShowGraphState);

                    //0E53E8E4-F558-48e7-921D-106205BDF7D5 INLINE_PLAYBACK_STATE (State) - to notify about state changes. 
                    if (state == (int)GraphEventEx.StateChanged)
                    {
                        // Raised only when a handler is subscribed; this also holds for Idle below.
                        if (StateChange != null)
                        {
                            StateChange((GraphState)RenState);
                        }
                    }
                    //A2CC7FAE-FFBB-A44F-D06F-44E81EC4C939 UPDATV_VID_POS - to notify about some changes in window position. 
                    else if (state == (int)GraphEventEx.Idle)
                    {
                        if (Idle != null)
                        {
                            Idle((double)GetParam(ParamID.Position));
                        }
                    }
                    //ecard internal event is completed ?
                    else if (state == (int)GraphEventEx.Completed)
                    {
                        // End of stream stops and pauses the player but leaves the file loaded.
                        Stop();
                    }
                } // end if ShowGraphState
            } // end fir controlpointers != null
        } // end of ModuleCallbackNotifyEvent

        /// <summary>
        /// /endlich ordentlich aufraeumen:
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_playerCtrl != null)
                {
                    if (m_playerConfig != null)
                    {
                        // Stops and clears input and parent window before unregistering, so the
                        // control stops drawing into a window that may be closing.
                        SetParam(ParamID.Stop, 1);
                        SetParam(ParamID.InputString, "");
                        SetParam(ParamID.ParentWindow, IntPtr.Zero);
                        m_hWnd = IntPtr.Zero;

                        // unregistrieren
                        if (m_callback != null)
                        {
                            // Unregistered before the config is disposed, because the call goes
                            // through the config.
                            m_playerConfig.UnRegisterFromNotifies(m_callback);
                            m_callback.Dispose();
                            m_callback = null;
                        }

                        m_playerConfig.Dispose();
                        m_playerConfig = null;
                    }
                    // After this Init has to run again; calling Dispose twice does nothing the
                    // second time.
                    m_playerCtrl = null;

                    m_videoIsLoaded = false;
                    m_isInitialized = false;
                } // if m_playerCtrl != null
            } // try
            catch (Exception ex)
            {
                MessageBox.Show("Exception in cVideoPlayback.Dispose: " + ex.ToString());
            } // catch
        } // end of Dispose

        public delegate void StateChangeEvent(GraphState state);
        public delegate void IdleEvent(double position);
        public event StateChangeEvent StateChange;
        public event IdleEvent Idle;

        #region Privates
        /// <summary>
        /// /H4nd4ll3r
        /// </summary>
        private IntPtr m_hWnd = IntPtr.Zero;

        #endregion

        #region Private fields
        /// <summary>
        /// Both are null until Init succeeds and again after Dispose; SetParam and GetParam check
        /// the config for this.
        /// </summary>
        private AXPlayerControl m_playerCtrl;
        private ModuleConfig m_playerConfig;
        private ModuleCallbackNotify m_callback;

        private bool m_isInitialized = false;
        private bool m_videoIsLoaded = false;
        private string m_pathFileName;
        #endregion
    } // end of class clsElecardPlayer
} // end of namespace TORLATIX.ScanEx
