// Device stand-in: the command codes of the Cues PDR2000 serial protocol, which Device_CuesPDR2k sends and
// queues by id. No source here holds this protocol's values; the numbers below are placeholders, chosen apart
// from each other and from the frame bytes SOH (0x01) and EOT (0x04), so a real PDR2000 would not understand
// them. No such device is here. Only the names the driver uses. Compiled into TORLATIX.MiraRio.
namespace TORLATIX.MiraRio
{
    internal static class TelegramIDs
    {
        internal const int CINF = 0xE0;
        internal const int LT = 0xE1;
        internal const int LE = 0xE2;
        internal const int LD = 0xE3;
        internal const int LP = 0xE4;
        internal const int LI = 0xE5;
        internal const int LA = 0xE6;
        internal const int LB = 0xE7;
        internal const int LG = 0xE8;
    }
}
