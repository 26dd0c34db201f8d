using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// Static helpers that keep a window fully inside a monitor's work area, or place it relative
    /// to a superior window. All coordinates are screen pixels.
    /// </summary>
    public class MaWLib
    {
        #region variables & properties

        /// <summary>
        /// This is the handle of the application main window.
        /// </summary>
        public static IntPtr hWndAppMainWin = IntPtr.Zero;

        /// <summary>
        /// This is the handle of the currently focused window (usually a child window).
        /// </summary>
        public static IntPtr hWndAppCurWin = IntPtr.Zero;

        /// <summary>
        /// MonitorFromWindow falls back to the primary monitor when the window is on no monitor, so
        /// a handle is always available for GetMonitorInfo.
        /// </summary>
        private const uint MONITOR_DEFAULTTOPRIMARY = 1;

        /// <summary>
        /// SetWindowPos flags: keep size and position, apply frame changes, and leave the owner's
        /// z-order alone.
        /// </summary>
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const int SWP_NOOWNERZORDER = 0x0200;

        /// <summary>
        /// Special insert-after handles for SetWindowPos. -1 puts the window in the topmost band
        /// and -2 takes it out again.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// The numeric order matters: RectToMonitor treats any value above 0 as a request to
        /// reposition. The IfMoved variants only act when the window first had to be pushed back
        /// inside the target area.
        /// </summary>
        public enum enmPositions
        {
            posUnchanged = 0,
            posCenter = 1,
            posTopLeft = 2,
            posRightBottom = 3,
            posCenterIfMoved = 4,
            posTopLeftIfMoved = 5,
            posRightBottomIfMoved = 6,
        }
        #endregion variables & properties

        #region window position functions

        /// <summary>
        /// If the given window (including its window trim) is not fully visible on the monitor where the window is,
        /// the position of the window is adjusted to get the window fully visible.
        /// Then the window is positioned according to posHor and posVert.
        /// </summary>
        /// <param name="hWnd">The window.</param>
        /// <param name="newLeft">Returns the new left position.</param>
        /// <param name="newTop">Returns the new top position.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <returns>True if at least one value of newLeft or newTop is different from the window's previous coordinate.</returns>
        public static bool WindowToMonitor(IntPtr hWnd, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert)
        {
            // The rectangle includes the window trim, so the whole frame is kept visible, not just
            // the client area.
            var wndRec = new WinAPI.RECT();	// window position
            WinAPI.GetWindowRect(hWnd, ref wndRec);

            // The monitor holding the largest part of the window is the target. A window that is
            // off every monitor goes to the primary one.
            IntPtr myMonitor = WinAPI.MonitorFromWindow(hWnd, MONITOR_DEFAULTTOPRIMARY);

            return RectToMonitor(myMonitor, ref wndRec, out newLeft, out newTop, posHor, posVert);
        }

        /// <summary>
        /// Changes the window's position to the monitor of the given superior window.<br />
        /// If the given window (including its window trim) is not fully visible on the superior window's monitor
        /// the position of the window is adjusted to get the window fully visible.<br />
        /// </summary>
        /// <param name="hWnd">The window.</param>
        /// <param name="hWndSuperior">The superior window.</param>
        /// <param name="newLeft">Returns the new left position.</param>
        /// <param name="newTop">Returns the new top position.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <returns>True if at least one value of newLeft or newTop is different from the window's previous coordinate.</returns>
        public static bool WindowToMonitorOfWindow(IntPtr hWnd, IntPtr hWndSuperior, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert)
        {
            // check for an invalid superior window
            if ((hWndSuperior = CheckSuperiorWindow(hWndSuperior)) == IntPtr.Zero)
                return WindowToMonitor(hWnd, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged);

            // The window's own rectangle is measured, but the monitor is taken from the superior
            // window, so the window is pulled onto that monitor's work area.
            var wndRec = new WinAPI.RECT();	// window rectangle
            WinAPI.GetWindowRect(hWnd, ref wndRec);
            IntPtr myMonitor = WinAPI.MonitorFromWindow(hWndSuperior, MONITOR_DEFAULTTOPRIMARY);
            return RectToMonitor(myMonitor, ref wndRec, out newLeft, out newTop, posHor, posVert);
        }

        /// <summary>
        /// Changes the window's position to the client rectangle of the given superior window.<br />
        /// <br />
        /// If forceAllVisible is true: if the given window (including its window trim) is not fully visible on the monitor where the window is,
        /// the position of the window is adjusted to get the window into a fully visible position on the monitor.<br />
        /// 
        /// If forceAllVisible is false: The window is not moved onto another monitor even if it is not fully visible.
        /// </summary>
        /// <param name="hWnd">The window.</param>
        /// <param name="hWndSuperior">The superior window.</param>
        /// <param name="newLeft">Returns the new left position.</param>
        /// <param name="newTop">Returns the new top position.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <param name="forceAllVisible">If true the window is always moved into a fully visible position of the monitor where the window is. See function's description.</param>
        /// <returns>True if at least one value of newLeft or newTop is different from the window's previous coordinate.</returns>
        public static bool WindowToSuperiorWindow(IntPtr hWnd, IntPtr hWndSuperior, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert, bool forceAllVisible)
        {
            // Places the window inside the superior window's client area. It first pulls the
            // window onto the superior's monitor so the IfMoved variants know whether a move
            // happened.
            var wndRec = new WinAPI.RECT();	// window rectangle
            bool boolMovedLeft = false;
            bool boolMovedTop = false;
            int oldLeft;
            int oldTop;
            var supRec = new WinAPI.RECT();

            WinAPI.GetWindowRect(hWnd, ref wndRec);
            // Size is captured once and reused to rebuild right and bottom after every change of
            // left or top, so the size never changes.
            int wndHeight = wndRec.bottom - wndRec.top;
            int wndWidth = wndRec.right - wndRec.left;

            // get the current window position
            oldLeft = wndRec.left;
            oldTop = wndRec.top;

            // move the window onto the monitor where the window is
            if (WindowToMonitorOfWindow(hWnd, hWndSuperior, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged))
            {
                // Only an actual change counts as a move. This flag drives the posXxxIfMoved cases
                // below.
                if (wndRec.left != newLeft)
                {
                    boolMovedLeft = true;
                    wndRec.left = newLeft;
                    wndRec.right = wndRec.left + wndWidth;
                }
                if (wndRec.top != newTop)
                {
                    boolMovedTop = true;
                    wndRec.top = newTop;
                    wndRec.bottom = wndRec.top + wndHeight;
                }
            }

            // check for an invalid superior window
            if ((hWndSuperior = CheckSuperiorWindow(hWndSuperior)) == IntPtr.Zero)
                return WindowToMonitor(hWnd, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged);

            // superior window's client area on screen
            // see help for GetClientRect
            WinAPI.GetClientRect(hWndSuperior, ref supRec);
            // Client coordinates start at (0,0). Converting that corner and the client's
            // right/bottom corner gives the client area in screen coordinates, without the
            // superior window's frame.
            var scrPoint = new WinAPI.POINT();
            scrPoint.x = 0;
            scrPoint.y = 0;
            WinAPI.ClientToScreen(hWndSuperior, ref scrPoint);

            var supRec2 = new WinAPI.RECT();
            supRec2.left = scrPoint.x;
            supRec2.top = scrPoint.y;
            scrPoint.x = supRec.right;
            scrPoint.y = supRec.bottom;
            WinAPI.ClientToScreen(hWndSuperior, ref scrPoint);
            supRec2.right = scrPoint.x;
            supRec2.bottom = scrPoint.y;

            // calculate new horizontal position
            switch (posHor)
            {
                // Centers in the client area. Example: client spans 100..900 and width is 300, so
                // left = (900 + 100 - 300) / 2 = 350.
                case enmPositions.posCenter:
                    wndRec.left = (supRec2.right + supRec2.left - wndWidth) / 2;
                    break;

                case enmPositions.posTopLeft:
                    wndRec.left = supRec2.left;
                    break;

                case enmPositions.posRightBottom:
                    // Aligns the right edge with the client's right edge. The window may stick out
                    // left if it is wider than the client area.
                    wndRec.left = supRec2.right - wndWidth;
                    break;

                case enmPositions.posCenterIfMoved:
                    if (boolMovedLeft) wndRec.left = (supRec2.right + supRec2.left - wndWidth) / 2;
                    break;

                case enmPositions.posTopLeftIfMoved:
                    if (boolMovedLeft) wndRec.left = supRec2.left;
                    break;

                case enmPositions.posRightBottomIfMoved:
                    if (boolMovedLeft) wndRec.left = supRec2.right - wndWidth;
                    break;

                case enmPositions.posUnchanged:
                    // do nothing
                    break;
            }

            boolMovedLeft = true;

            // calculate new vertical position
            switch (posVert)
            {
                case enmPositions.posCenter:
                    wndRec.top = (supRec2.bottom + supRec2.top - wndHeight) / 2;
                    break;

                case enmPositions.posTopLeft:
                    wndRec.top = supRec2.top;
                    break;

                case enmPositions.posRightBottom:
                    wndRec.top = supRec2.bottom - wndHeight;
                    break;

                case enmPositions.posCenterIfMoved:
                    if (boolMovedTop) wndRec.top = (supRec2.bottom + supRec2.top - wndHeight) / 2;
                    break;

                case enmPositions.posTopLeftIfMoved:
                    if (boolMovedTop) wndRec.top = supRec2.top;
                    break;

                case enmPositions.posRightBottomIfMoved:
                    if (boolMovedTop) wndRec.top = supRec2.bottom - wndHeight;
                    break;

                case enmPositions.posUnchanged:
                    // do nothing
                    break;
            }

            boolMovedTop = true;

            // check the window position for horizontal fit
            if (forceAllVisible)
            {
                // Right and bottom must be rebuilt from the new left and top before
                // MonitorFromRect, or the monitor would be chosen from a stale rectangle.
                wndRec.right = wndRec.left + wndWidth;
                wndRec.bottom = wndRec.top + wndHeight;
                // The nearest monitor is used, so a rectangle placed outside every monitor is
                // still pulled onto one.
                IntPtr myMonitor = WinAPI.MonitorFromRect(ref wndRec, WinAPI.MONITOR_DEFAULTTONEAREST);

                // (re)move the window onto the best monitor
                RectToMonitor(myMonitor, ref wndRec, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged);
            }
            else
            {
                // Without forceAllVisible the computed position is returned as is, even if it
                // leaves the window partly off screen.
                newLeft = wndRec.left;
                newTop = wndRec.top;
            }

            // The comparison is against the position before any adjustment, so an earlier move by
            // WindowToMonitorOfWindow also counts.
            return (newLeft != oldLeft || newTop != oldTop);
        }

        /// <summary>
        /// Docks the window to the window rectangle of the given superior window.<br />
        /// If forceAllVisible is true the window is moved into a fully visible position on the nearest monitor.<br />
        /// </summary>
        /// <param name="hWnd">The window.</param>
        /// <param name="hWndSuperior">The superior window.</param>
        /// <param name="newLeft">Returns the new left position.</param>
        /// <param name="newTop">Returns the new top position.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <param name="forceAllVisible">If true the window is always moved into a fully visible position.</param>
        /// <param name="dockTopBtm">If true the window is docked above or below the superior window, else left or right of it.</param>
        /// <returns>True if at least one value of newLeft or newTop is different from the window's previous coordinate.</returns>
        public static bool WindowDockToSuperiorWindow(IntPtr hWnd, IntPtr hWndSuperior, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert, bool forceAllVisible, bool dockTopBtm)
        {
            // Places the window beside the superior window's outer rectangle, frame included,
            // instead of inside its client area.
            var wndRec = new WinAPI.RECT();	// window rectangle

            WinAPI.GetWindowRect(hWnd, ref wndRec);

            int wndHeight = wndRec.bottom - wndRec.top;
            int wndWidth = wndRec.right - wndRec.left;
            // get the current window position
            int oldLeft = wndRec.left;
            int oldTop = wndRec.top;

            // check for an invalid superior window
            if ((hWndSuperior = CheckSuperiorWindow(hWndSuperior)) == IntPtr.Zero)
                return WindowToMonitor(hWnd, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged);

            // superior window's rectangle on screen
            WinAPI.RECT supRec = new WinAPI.RECT();
            // The outer window rectangle is used here, so docking touches the superior window's
            // frame.
            WinAPI.GetWindowRect(hWndSuperior, ref supRec);

            // calculate new horizontal position
            switch (posHor)
            {
                case enmPositions.posCenter:
                    wndRec.left = (supRec.right + supRec.left - wndWidth) / 2;
                    break;

                // When docking left or right, TopLeft puts the window fully left of the superior
                // window. When docking top or bottom, TopLeft aligns the left edges. Example:
                // sup.left 500 and width 200 give 300 or 500.
                case enmPositions.posTopLeft:
                    if (dockTopBtm)
                        wndRec.left = supRec.left;
                    else
                        wndRec.left = supRec.left - wndWidth;
                    break;

                // Mirror of TopLeft: right of the superior window, or right edges aligned when
                // docking top or bottom.
                case enmPositions.posRightBottom:
                    if (dockTopBtm)
                        wndRec.left = supRec.right - wndWidth;
                    else
                        wndRec.left = supRec.right;
                    break;

                // The IfMoved values have no case here, so they leave the coordinate unchanged,
                // the same as posUnchanged.
                case enmPositions.posUnchanged:
                    // do nothing
                    break;
            }

            // calculate new vertical position
            switch (posVert)
            {
                case enmPositions.posCenter:
                    wndRec.top = (supRec.bottom + supRec.top - wndHeight) / 2;
                    break;

                // The roles swap vertically: docking top or bottom puts the window fully above,
                // and otherwise the top edges are aligned.
                case enmPositions.posTopLeft:
                    if (!dockTopBtm)
                        wndRec.top = supRec.top;
                    else
                        wndRec.top = supRec.top - wndHeight;
                    break;

                case enmPositions.posRightBottom:
                    if (!dockTopBtm)
                        wndRec.top = supRec.bottom - wndHeight;
                    else
                        wndRec.top = supRec.bottom;
                    break;

                case enmPositions.posUnchanged:
                    // do nothing
                    break;
            }

            // check the window position for horizontal fit
            if (forceAllVisible)
            {
                // Rebuilds the full rectangle from the docked left and top so the monitor is
                // chosen from where the window will be.
                wndRec.right = wndRec.left + wndWidth;
                wndRec.bottom = wndRec.top + wndHeight;
                var myMonitor = WinAPI.MonitorFromRect(ref wndRec, WinAPI.MONITOR_DEFAULTTONEAREST);
                // (re)move the window onto the best monitor
                RectToMonitor(myMonitor, ref wndRec, out newLeft, out newTop, enmPositions.posUnchanged, enmPositions.posUnchanged);
            }
            else
            {
                newLeft = wndRec.left;
                newTop = wndRec.top;
            }

            return (newLeft != oldLeft || newTop != oldTop);
        }

        /// <summary>
        /// Moves the given form to the given position.
        /// </summary>
        /// <param name="frm">The form.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <param name="position">The position.</param>
        /// <param name="minWidth">The initialize width. If smaller or if using default width 0, default width is used.</param>
        /// <param name="minHeight">The initialize height. If smaller or if using default height 0, default height is used.</param>
        public static void MoveFormToPosition(Form frm, enmPositions posHor, enmPositions posVert, Rectangle position, int minWidth, int minHeight)
        {
            // An empty rectangle means no stored position, so the form keeps its current size and
            // location.
            if (!position.IsEmpty)
            {
                // The stored size is applied only when a minimum is given and the stored size
                // reaches it. Otherwise the form's own size stays.
                if (minWidth > 0 && position.Width >= minWidth)
                {
                    frm.Width = position.Width;
                }
                if (minHeight > 0 && position.Height >= minHeight)
                {
                    frm.Height = position.Height;
                }
                // The stored location is applied first because WindowToMonitor reads the real
                // window rectangle, not the parameter.
                frm.Location = new Point(position.X, position.Y);
                int left, top;
                // Moves the form again only if the stored location left it partly outside its
                // monitor's work area or posHor/posVert asked for a reposition.
                if (WindowToMonitor(frm.Handle, out left, out top, posHor, posVert))
                {
                    frm.Location = new Point(left, top);
                }
            }
        }

        /// <summary>
        /// Makes the given window topmost or sets it into non-topmost position.
        /// </summary>
        /// <param name="hWnd">The window.</param>
        /// <param name="setTopmost">If true window is set topmost else it is set into non-topmost position.</param>
        public static void WindowTopmost(IntPtr hWnd, bool setTopmost)
        {
            if (setTopmost)
            {
                // The position and size arguments are ignored because of SWP_NOMOVE and
                // SWP_NOSIZE. Only the z-order band changes.
                WinAPI.SetWindowPos(hWnd, HWND_TOPMOST, 0, 0, 0, 0,
                               SWP_NOSIZE | SWP_NOMOVE | SWP_FRAMECHANGED | SWP_NOOWNERZORDER);
            }
            else
            {
                WinAPI.SetWindowPos(hWnd, HWND_NOTOPMOST, 0, 0, 0, 0,
                               SWP_NOSIZE | SWP_NOMOVE | SWP_FRAMECHANGED | SWP_NOOWNERZORDER);
            }
        }

        #endregion window position functions

        #region private functions

        /// <summary>
        /// Check if the superior window is valid.<br />
        /// If hWndSuperior==IntPtr.Zero the main or the current window is set as superior window.<br />
        /// If the superior window is not valid, IntPtr.Zero is returned.<br />
        /// If the superior window is valid its window handle is returned.
        /// </summary>
        /// <param name="hWndSuperior">The superior window or IntPtr.Zero.</param>
        /// <returns>IntPtr.Zero for no superior window else the superior window's handle.</returns>
        private static IntPtr CheckSuperiorWindow(IntPtr hWndSuperior)
        {
            // Zero means "use the application's windows": the current window is tried before the
            // main window. Each must exist, be visible and not be minimized.
            if (hWndSuperior == IntPtr.Zero)
            {
                if (WinAPI.IsWindow(hWndAppCurWin) && WinAPI.IsWindowVisible(hWndAppCurWin) && !WinAPI.IsIconic(hWndAppCurWin))
                {
                    return hWndAppCurWin;
                }
                else if (WinAPI.IsWindow(hWndAppMainWin) && WinAPI.IsWindowVisible(hWndAppMainWin) && !WinAPI.IsIconic(hWndAppMainWin))
                {
                    return hWndAppMainWin;
                }
                else
                {
                    return IntPtr.Zero;
                }
            }
            else if (!WinAPI.IsWindow(hWndSuperior) || !WinAPI.IsWindowVisible(hWndSuperior) || WinAPI.IsIconic(hWndSuperior))
            {
                return IntPtr.Zero;
            }
            else
            {
                return hWndSuperior;
            }
        }

        /// <summary>
        /// If the given window (including its window trim) is not fully visible on the given monitor
        /// the position of the window is adjusted to get the window into a fully visible position.<br />
        /// Then the window is positioned according to posHor and posVert.<br />
        /// </summary>
        /// <param name="hMonitor">The monitor to move the given window onto.</param>
        /// <param name="wndRec">The window.</param>
        /// <param name="newLeft">Returns the new left position.</param>
        /// <param name="newTop">Returns the new top position.</param>
        /// <param name="posHor">The horizontal window position.</param>
        /// <param name="posVert">The vertical window position.</param>
        /// <returns>True if at least one value of newLeft or newTop is different from the window's previous coordinate.</returns>
        private static bool RectToMonitor(IntPtr hMonitor, ref WinAPI.RECT wndRec, out int newLeft, out int newTop, enmPositions posHor, enmPositions posVert)
        {
            // Core clamp: pushes the rectangle inside the monitor's work area (taskbar excluded),
            // then applies the requested alignment. wndRec is updated in place.
            bool boolMovedLeft = false;
            bool boolMovedTop = false;
            var mRect = new WinAPI.MONITORINFO();

            int wndHeight = wndRec.bottom - wndRec.top;
            int wndWidth = wndRec.right - wndRec.left;
            int oldLeft = wndRec.left;
            int oldTop = wndRec.top;

            // GetMonitorInfo requires cbSize to be set before the call.
            mRect.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(mRect);
            WinAPI.GetMonitorInfo(hMonitor, ref mRect);

            // Right and bottom overflow are fixed before left and top. If the window is larger
            // than the work area, the later top/left clamp wins and the top-left corner stays
            // visible. Example: work right 1920, left 1800, width 300: left = 1800 - (2100 - 1920)
            // = 1620.
            if (wndRec.bottom > mRect.rcWork.bottom)
            {
                wndRec.top = wndRec.top - (wndRec.bottom - mRect.rcWork.bottom);
                boolMovedTop = true;
            }
            if (wndRec.right > mRect.rcWork.right)
            {
                wndRec.left = wndRec.left - (wndRec.right - mRect.rcWork.right);
                boolMovedLeft = true;
            }
            if (wndRec.top < mRect.rcWork.top)
            {
                wndRec.top = mRect.rcWork.top;
                boolMovedTop = true;
            }
            if (wndRec.left < mRect.rcWork.left)
            {
                wndRec.left = mRect.rcWork.left;
                boolMovedLeft = true;
            }

            // horizontal size fits on monitor?
            if (wndWidth < mRect.rcWork.right - mRect.rcWork.left)
            {
                // calculate new horizontal window position
                if ((int)posHor > 0)
                {
                    switch (posHor)
                    {
                        case enmPositions.posCenter:
                            // Example: work area 0..1920 and width 800 give left = (1920 + 0 -
                            // 800) / 2 = 560.
                            wndRec.left = (mRect.rcWork.right + mRect.rcWork.left - wndWidth) / 2;
                            break;

                        case enmPositions.posTopLeft:
                            wndRec.left = mRect.rcWork.left;
                            break;

                        case enmPositions.posRightBottom:
                            wndRec.left = mRect.rcWork.right - wndWidth;
                            break;

                        case enmPositions.posCenterIfMoved:
                            if (boolMovedLeft) wndRec.left = (mRect.rcWork.right + mRect.rcWork.left - wndWidth) / 2;
                            break;

                        case enmPositions.posTopLeftIfMoved:
                            if (boolMovedLeft) wndRec.left = mRect.rcWork.left;
                            break;

                        case enmPositions.posRightBottomIfMoved:
                            if (boolMovedLeft) wndRec.left = mRect.rcWork.right - wndWidth;
                            break;
                    }
                    boolMovedLeft = true;
                }
            }
            // vertical size fits on monitor?
            if (wndHeight < mRect.rcWork.bottom - mRect.rcWork.top)
            {
                // calculate new vertical window position
                if ((int)posVert > 0)
                {
                    switch (posVert)
                    {
                        case enmPositions.posCenter:
                            wndRec.top = (mRect.rcWork.bottom + mRect.rcWork.top - wndHeight) / 2;
                            break;

                        case enmPositions.posTopLeft:
                            wndRec.top = mRect.rcWork.top;
                            break;

                        case enmPositions.posRightBottom:
                            wndRec.top = mRect.rcWork.bottom - wndHeight;
                            break;

                        case enmPositions.posCenterIfMoved:
                            if (boolMovedTop) wndRec.top = (mRect.rcWork.bottom + mRect.rcWork.top - wndHeight) / 2;
                            break;

                        case enmPositions.posTopLeftIfMoved:
                            if (boolMovedTop) wndRec.top = mRect.rcWork.top;
                            break;

                        case enmPositions.posRightBottomIfMoved:
                            if (boolMovedTop) wndRec.top = mRect.rcWork.bottom - wndHeight;
                            break;
                    }
                    boolMovedTop = true;
                }
            }
            newLeft = wndRec.left;
            newTop = wndRec.top;

            // Returns true if the clamp or the alignment changed left or top compared with the
            // input rectangle.
            return (newLeft != oldLeft || newTop != oldTop);
        }
        #endregion private functions

    }
}
