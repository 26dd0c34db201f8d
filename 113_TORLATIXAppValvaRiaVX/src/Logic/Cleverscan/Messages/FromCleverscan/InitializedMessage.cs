/*
 * Carries only the Context string and has no payload data. ToString returns only the class name.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class InitializedMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        public override string ToString()
        {
            return $"{nameof(InitializedMessage)}";
        }
    }
}
