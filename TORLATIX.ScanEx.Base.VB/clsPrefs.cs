using System.Drawing;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>The scan explorer's user preferences (pens, fonts, sizes, dialog places); the scan explorer sets and stores them.</summary>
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
        public bool bShowPano3D;
        public bool bStartMHCenter;
        public int iDepthH;
        public int iInclH;
        public int iDistOffset3D;
        public int iFOV3D;
        public int iInclFilterWidth;
        public int iJPEGQualitySS;
        public int iJPEGQualityFV;
        public int iMaxSSHeight;
        /// <summary>Height of the side scan thumbnails (px).</summary>
        public int iTNH;
        public Font oFontInclLbl;
        public Font oFontRuler;
        public Font oFontSmall;
        public Font oFontSmallBold;
        public Pen oPenCenterLine;
        public Pen oPenDepth;
        public Pen oPenIncl;
        public Pen oPenInclLineZero;
        public Pen oPenInclLines;
        public Pen oPenMeasure2D;
        public Pen oPenMeasure3D;
        public Pen oPenTicks;
        public Rectangle oPrintDlgRect;
        public Point oPropDlgPoint;
    }
}
