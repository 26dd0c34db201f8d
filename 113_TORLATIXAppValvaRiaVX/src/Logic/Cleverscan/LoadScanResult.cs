/*
 * Describes the outcome of loading a scan. Because the constructor is private, instances come only
 * from the static factories. Path fields that do not apply hold empty strings rather than null.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class LoadScanResult
    {
        private LoadScanResult(LoadScanResultType type, string fullScanPath,
                string scanDirectoryName, string requiredDiscNumber, CleverscanStartResult? cleverscanStartResult = null)
        {
            Type = type;
            FullScanPath = fullScanPath;
            ScanDirectoryName = scanDirectoryName;
            RequiredDiscNumber = requiredDiscNumber;
            CleverscanStartResult = cleverscanStartResult;
        }

        public static LoadScanResult Cancelled()
        {
            return new LoadScanResult(LoadScanResultType.Success, string.Empty, string.Empty, string.Empty, Cleverscan.CleverscanStartResult.Cancelled);
        }

        public static LoadScanResult Success(string fullScanPath, string scanDirectoryName)
        {
            return new LoadScanResult(LoadScanResultType.Success, fullScanPath, scanDirectoryName, string.Empty);
        }

        /// <summary>
        /// Rejects Success with ArgumentException, so an error result can never carry the Success
        /// type. RequiredDiscNumber can be set only through this factory and defaults to an empty
        /// string.
        /// </summary>
        public static LoadScanResult Error(LoadScanResultType type, string requiredDiscNumber = "")
        {
            if (type == LoadScanResultType.Success)
            {
                throw new System.ArgumentException("type");
            }

            return new LoadScanResult(type, string.Empty, string.Empty, requiredDiscNumber);
        }

        /// <summary>
        /// CleverscanStartResult is non-null only for results from this factory and from Cancelled;
        /// every other factory leaves it null.
        /// </summary>
        public static LoadScanResult FailedToStartCleverScan(CleverscanStartResult cleverscanStartResult)
        {
            return new LoadScanResult(LoadScanResultType.FailedToStartCleverScan, string.Empty, string.Empty, string.Empty, cleverscanStartResult);
        }

        public LoadScanResultType Type { get; }
        public CleverscanStartResult? CleverscanStartResult { get; }
        public string FullScanPath { get; }
        public string ScanDirectoryName { get; }
        public string RequiredDiscNumber { get; }
    }
}
