/*
 * Resolves the broker folder from an install path.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    public class BrokerContext
    {
        public string BrokerPath
        {
            get
            {
                // Recomputed on every read; for an install path "C:\\App" it gives
                // "C:\\App\\AIBroker".
                return System.IO.Path.Combine(InstallPath, "AIBroker");
            }
        }
        public string InstallPath { get; }
        public BrokerContext(string installPath)
        {
            InstallPath = installPath;
        }
    }
}
