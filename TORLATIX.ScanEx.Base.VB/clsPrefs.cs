namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>The scan explorer's user preferences, as the preferences dialog shows and sets them.</summary>
    public class clsPrefs
    {
        /// <summary>1: the mouse wheel moves forward; -1 backwards.</summary>
        public int iMouseWheelDir;
        public bool bWCTakesOverRate;
        public bool bWCTakesOverRateColor;
        public bool bSetBrightnessTogether;
        public int iCopiedImageHeightSS;
        public int iCopiedImageHeightFV;
        /// <summary>The window of the automatic pictures: 0 none, 1 side scan, 2 front view, 3 pano view.</summary>
        public int iAutoPic1Wnd;
        public int iAutoPic2Wnd;
        public bool bDoBilinearInterpol;
        public bool bShowObservationPropertyDialog;
    }
}
