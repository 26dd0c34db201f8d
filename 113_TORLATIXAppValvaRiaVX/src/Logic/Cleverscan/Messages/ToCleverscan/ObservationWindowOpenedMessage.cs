/*
 * Tells the other side that the observation window has opened. It carries only a context and is
 * keyed OBSERVATIONISOPEN.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class ObservationWindowOpenedMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public override string ToString()
        {
            return nameof(ObservationWindowOpenedMessage);
        }
    }
}
