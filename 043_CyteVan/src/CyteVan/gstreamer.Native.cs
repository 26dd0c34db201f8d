// Stand-in for the native half of CyteVan, the C++ wrapper around the gstreamer video engine
// (gstreamerCommon, gstreamerClip and their C functions), which the decompiler left out. The
// engine is not rebuilt: the stand-in keeps what it is handed (volume, position) and hands it
// back; no media is loaded, so a clip's duration is 0.
using System;
using System.Runtime.InteropServices;

namespace CyteVan
{
    internal struct gstreamerCommon
    {
    }

    internal struct gstreamerClip
    {
        public double Volume;
        public Int64 Position;
        public Int64 Duration;
    }

    public partial class CyteVanCommon
    {
        private static unsafe gstreamerCommon* gstreamerCommon_new()
        {
            return (gstreamerCommon*)Marshal.AllocHGlobal(1);
        }

        private static void emptyFunction1()
        {
        }
    }

    public partial class CyteVanClip
    {
        private static unsafe gstreamerClip* gstreamerClip_new()
        {
            gstreamerClip* clip = (gstreamerClip*)Marshal.AllocHGlobal(sizeof(gstreamerClip));
            *clip = new gstreamerClip();
            return clip;
        }

        private static unsafe void gstreamerClip_SetVolume(gstreamerClip* clip, double volume)
        {
            clip->Volume = volume;
        }

        private static unsafe Int64 gstreamerClip_GetDuration(gstreamerClip* clip)
        {
            return clip->Duration;
        }

        private static unsafe Int64 gstreamerClip_GetPosition(gstreamerClip* clip)
        {
            return clip->Position;
        }

        private static unsafe void gstreamerClip_SetPosition(gstreamerClip* clip, Int64 position)
        {
            clip->Position = position;
        }

        private static void emptyFunction1()
        {
        }
    }
}
