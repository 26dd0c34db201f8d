/*
 * Members start at 1, so the default value zero matches neither protocol.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
  enum CleverScanProtocol
  {
    Legacy = 1,
    Json = 2
  }
}
