using System;

namespace TORLATIX.Core
{
    /// <summary>
    /// Older name of the window placement helpers (MaWLib, the fuller class), used by the 030/082
    /// parts and the programs built on them. The position names map onto MaWLib.enmPositions.
    /// </summary>
    public partial class clsMaW
    {
        public enum enmPositions
        {
            posUnchanged = MaWLib.enmPositions.posUnchanged,
            Undefined = MaWLib.enmPositions.posUnchanged,
            posCenter = MaWLib.enmPositions.posCenter,
            Center = MaWLib.enmPositions.posCenter,
            Middle = MaWLib.enmPositions.posCenter,
            posTopLeft = MaWLib.enmPositions.posTopLeft,
            Automatic = MaWLib.enmPositions.posTopLeft,
            TopLeft = MaWLib.enmPositions.posTopLeft,
            TL = MaWLib.enmPositions.posTopLeft,
            Left = MaWLib.enmPositions.posTopLeft,
            left = MaWLib.enmPositions.posTopLeft,
            LEFT = MaWLib.enmPositions.posTopLeft,
            Top = MaWLib.enmPositions.posTopLeft,
            top = MaWLib.enmPositions.posTopLeft,
            TOP = MaWLib.enmPositions.posTopLeft,
            posRightBottom = MaWLib.enmPositions.posRightBottom,
            posCenterIfMoved = MaWLib.enmPositions.posCenterIfMoved,
            posTopLeftIfMoved = MaWLib.enmPositions.posTopLeftIfMoved,
            posRightBottomIfMoved = MaWLib.enmPositions.posRightBottomIfMoved,
        }

        public static bool WindowToMonitor(IntPtr hWnd, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert)
        {
            return MaWLib.WindowToMonitor(hWnd, out newLeft, out newTop, (MaWLib.enmPositions)posHor, (MaWLib.enmPositions)posVert);
        }
    }
}
