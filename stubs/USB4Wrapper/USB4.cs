// Stand-in for US Digital's USB4 encoder counter board (USB4Wrapper.USB4) as the USB4 distance device of the
// camera COMM calls it. A device is not rebuilt: no board is attached here, so Initialize finds none and the
// device reports that it was not found.
namespace USB4Wrapper
{
    public class USB4
    {
        /// <summary>Opens the first USB4 board; false when none is attached (always, here).</summary>
        public bool Initialize() => false;

        public void Shutdown() { }

        public bool GetVersion(out ushort version)
        {
            version = 0;
            return false;
        }

        public bool SetCount(short encoder, uint count) => false;

        public bool CaptureTimeAndCounts(uint[] counts, out uint timeStamp)
        {
            timeStamp = 0;
            return false;
        }
    }
}
