/*
 * Builds folder paths under the documents root inherited from VXRootPathsProvider; Path.Combine
 * only joins text and creates no folder.
 */
using System.IO;

namespace TORLATIX.Core.LOGIC
{
    public class VxPathsProvider : VXRootPathsProvider
    {
        public static string GetPublicTempFolderPath()
        {
            return Path.Combine(DocumentsRootPath, "Temp");
        }

        public static string GetProtocolsFolderPath()
        {
            return Path.Combine(DocumentsRootPath, "Common", "Protocols");
        }
    }
}
