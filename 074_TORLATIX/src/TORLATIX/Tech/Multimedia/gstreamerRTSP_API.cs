/*
 * Declares cdecl P/Invoke entry points into one native library for two jobs: a live RTSP stream
 * with recording and frame grabbing, and playback of a clip file into a window. The setup methods
 * only pass values such as the URL, latency, timeout, overlay image and test-source switch to the
 * native side and return nothing. The live, record and clip methods mostly return int codes, and
 * the meaning of those codes is set by the native library.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Classes;
using System.Drawing.Imaging;
using ValvaRia.VideoOverlay;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
    class gstreamerRTSP_API
    {
        /// <summary>
        /// The runtime loads the library by this file name on the first call to any of these
        /// methods, and throws DllNotFoundException at that call if the file cannot be found.
        /// </summary>
        private const string dllName = "TORLATIX.gstreamer_RTSP.dll";
        /// <summary>
        /// Must match how the native exports were built; a mismatched convention corrupts the stack
        /// on return.
        /// </summary>
        private const CallingConvention cv = CallingConvention.Cdecl;

        // Test code
        [DllImport(dllName, CallingConvention = cv)]
        public static extern int foo(int a, int b);
        /// <summary>
        /// CharSet.Ansi turns both strings into narrow, null-terminated bytes in the system code
        /// page.
        /// </summary>
        [DllImport(dllName, CharSet = CharSet.Ansi, CallingConvention = cv)]
        public static extern void Test(int a, int b, string sa, string sb);

        // Utility
        [DllImport(dllName, CharSet = CharSet.Unicode, CallingConvention = cv)]
        public static extern bool GetDllLocation(StringBuilder buffer, int buflen);

        /// <summary>
        /// The bool return is marshalled as a 4-byte Win32 BOOL by default, and the four outs are
        /// written by the native side.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public static extern bool GetDllVersion(out int major, out int minor, out int build, out int revision);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetLogInDebugMonitor(bool value);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetLogGstreamerDebugInDebugMonitor(bool value);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetLogBusMessages(bool value);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void GetOverlaySize(out int width, out int height);

        // Setup maths
        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetAppsrcImageData(IntPtr ImageData, int width, int height);

        /// <summary>
        /// Passed as ANSI, so URL characters that fall outside the system code page cannot be
        /// represented.
        /// </summary>
        [DllImport(dllName, CharSet = CharSet.Ansi, CallingConvention = cv)]
        public static extern void SetRTSP_url(string RTSP_url);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetRTSP_latency(int latency);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetRTSP_connect_timeout(int timeout);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern void SetUseVideotestsrc(bool value);


        // Methods Main
        [DllImport(dllName, CallingConvention = cv)]
        public static extern int Init(IntPtr hwnd);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int Close();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int StartDevice();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int StopDevice();

        /// <summary>
        /// Takes the target window handle separately from Init's.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public static extern int StartLiveVideo(IntPtr hwnd);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int StopLiveVideo();

        /// <summary>
        /// The file name goes over as UTF-16, unlike the ANSI RTSP URL, so non-ANSI paths survive.
        /// </summary>
        [DllImport(dllName, CharSet = CharSet.Unicode, CallingConvention = cv)]
        public static extern int StartRecord(string filename);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int PauseRecord();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ResumeRecord();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int StopRecord();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern UInt32 GetRecordingTime();


        /// <summary>
        /// The returned IntPtr points into native memory, which the marshaller neither copies nor
        /// frees, so pixel data must be read from it while the native side keeps that buffer.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public extern static IntPtr GetFrame(out int width, out int height);

        [DllImport(dllName, CallingConvention = cv)]
        public extern static void GetFrameReleaseObjects();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int GetState();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static bool GetVideoFrameSize(out int width, out int height);

        [DllImport(dllName, CallingConvention = cv)]
        public extern static void SavePipelineGraph();



        /// <summary>
        /// Opens a file for playback into the given window, with the name passed as UTF-16.
        /// </summary>
        [DllImport(dllName, CharSet = CharSet.Unicode, CallingConvention = cv)]
        public extern static int ClipOpen(string fileName, IntPtr hwnd);

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int ClipPlay();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int ClipPause();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int ClipStop();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipClose();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipSetPosition(Int64 position);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipSetPlaybackRate(Double rate);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipSetWindow(IntPtr hwnd);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipSetVolume(Double volume);

        /// <summary>
        /// The enum crosses as its underlying integer, so its values must match the native channel
        /// numbering.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipSetColorCorrection(enmColorCorrections channel, int value);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipGetColorCorrection(enmColorCorrections channel);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipGetColorCorrectionDefault(enmColorCorrections channel);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern Int64 ClipGetDuration();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern Int64 ClipGetPosition();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipRefreshVideoWindow();

        /// <summary>
        /// The native int is reinterpreted as enmVPGraphState, so native state values must equal
        /// that enum's values; ClipGetPipelineState returns the raw int instead.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public static extern clsVideoPlayback.enmVPGraphState ClipGetState();

        [DllImport(dllName, CallingConvention = cv)]
        public static extern int ClipGetPipelineState();

        /// <summary>
        /// Same pointer and ownership rule as GetFrame, applied to the clip player.
        /// </summary>
        [DllImport(dllName, CallingConvention = cv)]
        public extern static IntPtr ClipGetFrame(out int width, out int height);

        [DllImport(dllName, CallingConvention = cv)]
        public static extern bool ClipGetVideoFrameSize(out int width, out int height);

        [DllImport(dllName, CallingConvention = cv)]
        public extern static void ClipSavePipelineGraph();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int ClipTest1();

        [DllImport(dllName, CallingConvention = cv)]
        public extern static int ClipTest2();
    }
}
