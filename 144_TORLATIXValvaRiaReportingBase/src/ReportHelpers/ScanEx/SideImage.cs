/*
 * A strip bitmap with its start and end positions and its paint position.
 */
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
    public class SideImage
    {
        public clsBMP Image;
        public int StartPos;
        public int EndPos;
        public int PaintPosX;
        public int PaintPosY;
    }
}
