/*
 * Contract that turns a message string into an ICleverScanMessage.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
  interface ICleverScanDeserializer
  {
    ICleverScanMessage Deserialize(string messageContent);
  }
}
