namespace TORLATIX.Tech.Multimedia.ScanExplorer
{
    /// <summary>One side-scan strip (fields of ESM.clsSS) with the standard name of its file.</summary>
    public class clsSS : ESM.clsSS
    {
        /// <summary>
        /// SSnnnn_min_max_width.ext in dir, the form the scan explorer reads back: strip number, its
        /// start and end distance in mm and its width in px.
        /// </summary>
        public static string MakeStandardSSFilename(string dir, int scanNr, int minMM, int maxMM, int widthPx, string ext)
        {
            return System.IO.Path.Combine(dir, "SS" + scanNr.ToString("0000") + "_" + minMM + "_" + maxMM + "_" + widthPx + "." + ext);
        }
    }
}
