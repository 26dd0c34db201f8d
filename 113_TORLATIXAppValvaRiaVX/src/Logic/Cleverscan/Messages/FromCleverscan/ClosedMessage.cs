/*
 * Carries only the Context string and no payload fields. ToString returns just the class name for
 * logging.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ClosedMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        public override string ToString()
        {
            return $"{nameof(ClosedMessage)}";
        }
    }
}
