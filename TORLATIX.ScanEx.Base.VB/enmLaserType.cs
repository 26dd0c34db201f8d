namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// The laser of a scan, as the header and index files store it ("Application"/"LaserType").
    /// The callers of several versions name the same kinds differently; those names stand as aliases.
    /// </summary>
    public enum enmLaserType
    {
        UNDEFINED = 0,
        /// <summary>Ring laser.</summary>
        LINELASER = 1,
        enmLTRingLaser = LINELASER,
        Scankanone = LINELASER,
        /// <summary>Multi laser.</summary>
        COLORIMETRIC = 2,
        PARALLELDYNAMIC = 3,
        SPIRALLO = 4,
        TORLATIXScanTool = 5,
        DigiSewer = 6,
        enmLTLineLaserLocTrack = 7,
        emLaser90 = 8,
        emLaser90D = 9,
        Right = 10
    }
}
