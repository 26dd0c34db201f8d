// Stand-in for the DirectShow and Win32 types Elecard's player sample (012) reads with the player: the graph states and
// the completion event (their DirectShow values) and the bitmap header of a grabbed frame (the Win32 layout).
using System.Runtime.InteropServices;

namespace Elecard
{
    public enum FilterState { State_Stopped = 0, State_Paused = 1, State_Running = 2 }

    public enum EventCode { EC_COMPLETE = 0x01 }

    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFOHEADER
    {
        public int biSize;
        public int biWidth;
        public int biHeight;
        public short biPlanes;
        public short biBitCount;
        public int biCompression;
        public int biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public int biClrUsed;
        public int biClrImportant;
    }
}
