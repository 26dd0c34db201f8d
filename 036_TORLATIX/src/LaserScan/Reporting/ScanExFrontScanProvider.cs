/*
 * Indexes the files of one folder by a distance token in their names, and loads the image that
 * matches a requested distance; it returns null when no file matches.
 */
using System.Drawing;
using System.IO;
using System.Linq;

namespace LaserScan.Reporting {
    public class ScanExFrontScanProvider : IFrontScanProvider {
        private readonly System.Collections.Generic.Dictionary<string, string> _filesInDirectoryByDistance;

        public ScanExFrontScanProvider(string scanFolder) {
            char separator = '_';
            // The key is the second underscore-separated part of the file name, so
            // ...\front_000125_a.png gives 000125, and two files with the same key make
            // ToDictionary throw.
            _filesInDirectoryByDistance = Directory.GetFiles(scanFolder)
                .Where(picName => picName.Contains(separator))
                .ToDictionary(
                    picName => picName.Substring(picName.LastIndexOf(@"\") + 1).Split(separator)[1],
                    picName => picName);
        }

        public Bitmap GetFrontView(double distanceMM) {
            // The distance is rounded and zero-padded to six digits, so 125.6 becomes 000126 and
            // must match the key exactly.
            string distanceMMString = distanceMM.ToString("000000");
            if (!_filesInDirectoryByDistance.TryGetValue(distanceMMString, out string filename)) {
                return null;
            }
            return new Bitmap(filename);
        }
    }
}
