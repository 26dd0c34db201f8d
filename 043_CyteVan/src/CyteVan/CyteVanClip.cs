/*
 * Wraps a native gstreamerClip object to control volume and position. The constructor stores the
 * native pointer that Volume and the position methods pass to the gstreamerClip_ functions, so
 * construction must come before any of them. Durations and positions come back as 64-bit values.
 */
using System;

namespace CyteVan
{
    public partial class CyteVanClip : IDisposable
    {
        String CLASS_NAME = "CyteVanClip";
        TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.NOT_GLOBAL;
        TORLATIX.Core.clsLogging.enmMsgTypes MSG_TYPE = TORLATIX.Core.clsLogging.enmMsgTypes.msgERROR;
        unsafe gstreamerClip* pUnmanaged;
        double m_Volume = 0;
        public Int32 value;
        public unsafe CyteVanClip()
        {
            pUnmanaged = gstreamerClip_new();
        }
        public unsafe double Volume
        {
            get 
            {
                return m_Volume;
            }
            set
            {
                double logvalue;
                // Maps the requested level onto a 0-to-1 native scale. Negative input is divided
                // by -10000, and its log10 is scaled by -0.25. For example, -100 gives log10(0.01)
                // = -2, and -2 times -0.25 is 0.5. Zero or positive input gives full volume, 1.
                if (value < 0)
                    logvalue = Math.Log10(value/-10000) * -0.25;
                else
                    logvalue = 1;

                TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "Volume", "setting volume: " + value.ToString() + " --> " + logvalue.ToString());

                gstreamerClip_SetVolume(pUnmanaged, logvalue);
                // The getter returns this raw requested value, not the mapped one.
                m_Volume = value;
            }
            
        }
        public unsafe Int64 ClipGetDuration()
        {
            return gstreamerClip_GetDuration(pUnmanaged);
        }
        public unsafe Int64 ClipGetPosition()
        {
            return gstreamerClip_GetPosition(pUnmanaged); // return media position in ms
        }

        public unsafe void ClipSetPosition(Int64 pos)
        {

            gstreamerClip_SetPosition(pUnmanaged, pos);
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
