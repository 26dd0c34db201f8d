/*
 * Carries only the Context string and no payload fields. ToString returns the bare class name for
 * logs.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class HelloMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        public override string ToString()
        {
            return $"{nameof(HelloMessage)}";
        }
    }
}
