/*
 * Contract that turns a message and a separate context string into text.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
  interface ICleverScanSerializer
  {
    string Serialize(ICleverScanMessage toCleverscanMessage, string context);
  }
}
