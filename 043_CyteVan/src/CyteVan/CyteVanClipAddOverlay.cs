/*
 * Pairs an overlay description with a native player that adds overlays to a clip. OverlayImage
 * only holds a file name, a start time and a duration. CyteVanClipAddOverlay creates its native
 * object in the constructor and then forwards Play, Pause, Stop, seeking and status queries to
 * native functions through that pointer. Play, Pause and Stop return RET_OK unconditionally.
 * GetEOS, GetError and SetPosition pass back the native result, so callers must read those to
 * learn the playback state.
 */
using System;

namespace CyteVan
{
    public class OverlayImage
    {
        public String FileName;
        public double StartTime;
        public double Duration;
        public OverlayImage()
        {
        }
        public OverlayImage(String fileNme, double startTime, double duration)
        {
            FileName = fileNme;
            StartTime = startTime;
            Duration = duration;
        }
    }

    public partial class CyteVanClipAddOverlay : IDisposable
    {
        String CLASS_NAME = "CyteVanClipAddOverlay";
        TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.NOT_GLOBAL;
        TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.msgERROR;
        unsafe gstreamerClipAddOverlay* pUnmanaged;
        double m_Volume = 0;
        /// <summary>
        /// Counts constructed instances across the AppDomain. The constructor increments it, and
        /// Dispose leaves it unchanged.
        /// </summary>
        static int _m_instances = 0;
        int _m_instance = 0;
        public Int32 value;

        public unsafe CyteVanClipAddOverlay()
        {
            _m_instances++;
            pUnmanaged = gstreamerClipAddOverlay_new();
        }
        public double Volume
        {
            get
            {
                return m_Volume;
            }
            // Uses the same mapping as CyteVanClip. For example, -10000 gives 0, -1000 gives
            // 0.25, and 0 or above gives 1.
            set
            {
                // The mapped level appears only in the log message below. m_Volume keeps the raw
                // value, and that raw value is what the getter returns.
                double logvalue;
                if (value < 0)
                    logvalue = Math.Log10(value / -10000) * -0.25;
                else
                    logvalue = 1;

                TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "Volume", "setting volume: " + value.ToString() + " --> " + logvalue.ToString());

                m_Volume = value;
            }

        }
        public unsafe TORLATIX.Tech.clsTech.enmRetCodes Play()
        {
            gstreamerClipAddOverlay_Play(pUnmanaged);
            return TORLATIX.Tech.clsTech.enmRetCodes.RET_OK;
        }
        public unsafe TORLATIX.Tech.clsTech.enmRetCodes Pause()
        {
            gstreamerClipAddOverlay_Pause(pUnmanaged);
            return TORLATIX.Tech.clsTech.enmRetCodes.RET_OK;
        }
        public unsafe TORLATIX.Tech.clsTech.enmRetCodes Stop()
        {
            gstreamerClipAddOverlay_Stop(pUnmanaged);
            return TORLATIX.Tech.clsTech.enmRetCodes.RET_OK;
        }
        /// <summary>
        /// Returns a 32-bit millisecond position, unlike the 64-bit ClipGetPosition in CyteVanClip.
        /// SetPosition takes a 64-bit millisecond target and returns the native success flag.
        /// </summary>
        public unsafe Int32 GetPosition()
        {
            return gstreamerClipAddOverlay_GetPosition(pUnmanaged); // return media position in ms
        }
        public unsafe Int32 GetDuration()
        {
            return gstreamerClipAddOverlay_GetDuration(pUnmanaged);
        }
        /// <summary>
        /// Both flags are read from the native object on each call; nothing is cached here.
        /// </summary>
        public unsafe Boolean GetEOS()
        {
            return gstreamerClipAddOverlay_GetEOS(pUnmanaged);
        }
        public unsafe Boolean GetError()
        {
            return gstreamerClipAddOverlay_GetError(pUnmanaged);
        }
        public unsafe Boolean SetPosition(Int64 posms)
        {
            return gstreamerClipAddOverlay_SetPosition(pUnmanaged, posms);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                emptyFunction1();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
