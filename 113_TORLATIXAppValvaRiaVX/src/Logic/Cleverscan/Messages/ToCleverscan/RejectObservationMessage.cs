/*
 * Rejection of an observation that carries only the context. It is sent with the key
 * REJECTOBSERVATION.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class RejectObservationMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public override string ToString()
        {
            return $"{nameof(RejectObservationMessage)}";
        }
    }
}
