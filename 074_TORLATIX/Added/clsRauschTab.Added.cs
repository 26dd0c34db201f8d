using System;
using System.Drawing;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// The grabber members of the rauschTab recorder that its file calls and IVideoGrabber names but no source holds:
    /// closing the recorder library, live video into a window and a frame of the live picture, on the same native calls.
    /// </summary>
    public partial class clsRauschTab
    {
        public void Close()
        {
            try
            {
                m_BackgroundTimer.Enabled = false;
                m_BackgroundTimer.Elapsed -= BackgroundTimer_Elapsed;
                m_FormsTimer.Enabled = false;
                m_FormsTimer.Tick -= FormsTimer_Tick;
                if (m_bRecording) StopRecord();
                if (m_LibOpened) RTVCR_Close();
            }
            catch (Exception ex) { clsLogging.WriteException(CLASS_TYPE, CLASSNAME_LOG, "Close", "", ex); }
            m_LibOpened = false;
            m_bDeviceOpened = false;
            m_bLiveVideo = false;
            m_bRecording = false;
            m_bRecordingPaused = false;
            m_bInitialized = false;
        }

        public enmRetCodes StartLiveVideo(IntPtr hwnd)
        {
            if (!m_bInitialized) return enmRetCodes.ErrNotInit;
            lock (m_Locker)
            {
                if (hwnd != IntPtr.Zero) m_HWndVideo = hwnd;
                SetPreviewWindow();
                m_bLiveVideo = true;
            }
            Repaint();
            return enmRetCodes.OK;
        }

        public Bitmap GetFrame()
        {
            if (!m_LibOpened) return null;
            IntPtr hbmp;
            if (RTVCR_GetFrame(out hbmp) != 0 || hbmp == IntPtr.Zero) return null;
            return Image.FromHbitmap(hbmp);
        }
    }
}
