using System;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.Core
{
    public class clsMaWin
    {
        //------------------------------------
        public static void MoveFormToPosition(Form frm, clsMaW.enmPositions posHor, clsMaW.enmPositions posVert, Rectangle position, int minWidth, int minHeight)
        {
            if(minWidth > 0)
            {
                // A requested width below minWidth is raised to it. With minWidth 400, a position width of 300 gives 400.
                // If no position width is given, a form 350 wide gives 400.
                if(position.Width > 0 ? position.Width < minWidth : frm.Width < minWidth)
                {
                    frm.Width = minWidth;
                } else
                {
                    if(position.Width > 0)
                    {
                        frm.Width = position.Width;
                    }
                }
            } else
            {
                if(position.Width > 0)
                {
                    frm.Width = position.Width;
                }
            }

            if (minHeight > 0)
            {
                if (position.Height > 0 ? position.Height < minHeight : frm.Height < minHeight)
                {
                    frm.Height = minHeight;
                }
                else
                {
                    if (position.Height > 0)
                    {
                        frm.Height = position.Height;
                    }
                }
            }
            else
            {
                if (position.Height > 0)
                {
                    frm.Height = position.Height;
                }
            }

            // Both coordinates must be -1 to skip moving. A single -1 is used as a real
            // coordinate.
            if(position.X != -1 || position.Y != -1)
            {
                frm.Location = new Point(position.X, position.Y);
            }

            // Runs after sizing and placing, so any location it reports replaces the one taken
            // from position.
            if (clsMaW.WindowToMonitor(frm.Handle, out int xPos, out int yPos, posHor, posVert))
            {
                frm.Location = new Point(xPos, yPos);
            }
        }
        //------------------------------------
        public static bool RectangleIsVisibleOnScreens(Rectangle rc)
        {
            foreach (var screen in Screen.AllScreens)
            {
                // Each screen is tested against its working area. The comparisons are strict, so a
                // rectangle that only touches an edge does not count.
                Rectangle screenBounds = Screen.GetWorkingArea(screen.Bounds);
                if (rc.Left < screenBounds.Right  &  rc.Right > screenBounds.Left  &  rc.Top < screenBounds.Bottom  &  rc.Bottom > screenBounds.Top)
                {
                    return true;
                }
            }
            return false;
        }
        //------------------------------------
        public static bool FormIsVisibleOnScreens(ref Form frm)
        {
            Rectangle rc = frm.Bounds;
            return RectangleIsVisibleOnScreens(rc);
        }
        //------------------------------------
    }
    //------------------------
#if CLSIWIN32WINDOW_082 // second copy: clsIWin32Window is built from 030 frmProgressBox.cs
    public class clsIWin32Window : IWin32Window
    {
        private IntPtr _hwnd;

        public clsIWin32Window(IntPtr handle) { _hwnd = handle; }

        public IntPtr Handle { get { return _hwnd; } }
    }
#endif

//------------------------
}
