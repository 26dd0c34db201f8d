using System.IO;

// Where an attached scan goes in the project's module folders (GridContainer.ExternalMediaFiles's media import):
// the import copies the picked scan there and stores the returned path as the attachment.

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ScanEx
{
    public class ScanExManager
    {
        public static ScanExManager Instance { get; } = new ScanExManager();

        /// <summary>
        /// The folder a ScanEx scan is copied into: the object's key folder in the module folder,
        /// e.g. "…\Module\ScanEx\K1_" for key "K1_".
        /// </summary>
        public string GetDBPath(string fileName, string moduleDirPath, string objectKey)
        {
            return Path.Combine(moduleDirPath, objectKey);
        }
    }
}

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    public class CleverScanManager
    {
        public static CleverScanManager Instance { get; } = new CleverScanManager();

        /// <summary>
        /// The folder a CleverScan scan is copied into: the object's key folder in the module
        /// folder, as for ScanEx.
        /// </summary>
        public string GetDBPath(string fileName, string moduleDirPath, string objectKey)
        {
            return Path.Combine(moduleDirPath, objectKey);
        }
    }
}

namespace TORLATIX.App.ValvaRia.VX.LOGIC.TallaDor
{
    public class TallaDorManager
    {
        public static TallaDorManager Instance { get; } = new TallaDorManager();

        /// <summary>
        /// The file a TallaDor details file is copied to: its name behind the object's key in the
        /// module folder, e.g. "…\Module\TallaDor\K1_details.csv".
        /// </summary>
        public string GetDBPath(string fileName, string moduleDirPath, string objectKey)
        {
            return Path.Combine(moduleDirPath, objectKey + Path.GetFileName(fileName));
        }
    }
}
