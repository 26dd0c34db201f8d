/*
 * Base message contract whose only member is a settable Context string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
  interface ICleverScanMessage
  {
    string Context { get; set; }
  }
}
