/*
 * Reports which Windows release the process runs on, from Environment.OSVersion, and tests whether
 * a rectangle or form overlaps the working area of any screen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.Core
{
    #region system information
    public class SILib
    {
        const string CLASS_NAME = "clsSystemInfo";

        /// <summary>
        /// The different operating systems.
        /// </summary>
        /// <remarks>http://msdn.microsoft.com/en-us/library/s43ts4x4.aspx</remarks>
        public enum enmOS : int
        {
            Unknown = 0,
            Windows98 = 1,
            WindowsMe = 2,
            WindowsNT40 = 3,
            Windows2000 = 4,
            WindowsXP = 5,
            WindowsServer2003 = 6,
            WindowsVista = 7,
            Windows7 = 8,
            UnknownLaterLastKnownOS = 99999, // OS is a later OS the Assembly doesn't know.
        }
        /// <summary>
        /// Returns the operating system of the system on which this application runs.
        /// </summary>
        /// <returns>enmOS</returns>
        public static enmOS GetOSVersionID()
        {
            // Win32Windows releases are told apart by minor version only (10 or 90), and NT
            // releases by major and minor from 4 up to 6.1.
            OperatingSystem OSInfo = System.Environment.OSVersion;

            if (OSInfo.Platform == PlatformID.Win32Windows)
            {
                if (OSInfo.Version.Minor == 10)
                    return enmOS.Windows98;
                else if (OSInfo.Version.Minor == 90)
                    return enmOS.WindowsMe;

            }
            else if (OSInfo.Platform == PlatformID.Win32NT)
            {
                if (OSInfo.Version.Major == 4)
                    return enmOS.WindowsNT40;
                else if (OSInfo.Version.Major == 5 && OSInfo.Version.Minor == 0)
                    return enmOS.Windows2000;
                else if (OSInfo.Version.Major == 5 && OSInfo.Version.Minor == 1)
                    return enmOS.WindowsXP;
                else if (OSInfo.Version.Major == 5 && OSInfo.Version.Minor == 2)
                    return enmOS.WindowsServer2003;
                else if (OSInfo.Version.Major == 6 && OSInfo.Version.Minor == 0)
                    return enmOS.WindowsVista;
                else if (OSInfo.Version.Major == 6 && OSInfo.Version.Minor == 1)
                    return enmOS.Windows7;
            }

            // Reached for every version the branches above did not match. Anything above 6.1, such
            // as 6.2 or 10.0, becomes UnknownLaterLastKnownOS; the rest, including an unmatched
            // Win32Windows minor, is Unknown.
            if (OSInfo.Version.Major > 6 || (OSInfo.Version.Major == 6 && OSInfo.Version.Minor > 1))
            {
                return enmOS.UnknownLaterLastKnownOS;
            }
            else return enmOS.Unknown;
        }

        /// <summary>
        /// Returns true once rc overlaps any screen's working area by at least one pixel, so
        /// partial overlap counts. A rectangle that only touches an edge does not count, e.g.
        /// rc.Left 1920 against a Right of 1920. With no screens the result is false.
        /// </summary>
        public static bool RectangleIsVisibleOnScreens(Rectangle rc)
        {
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i <= screens.Length - 1; i++)
            {
                Rectangle bounds = Screen.GetWorkingArea(screens[i].Bounds);
                if ((((rc.Left < bounds.Right) & (rc.Right > bounds.Left)) & (rc.Top < bounds.Bottom)) & (rc.Bottom > bounds.Top))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// frm is passed by ref, but only its Bounds are read.
        /// </summary>
        public static bool FormIsVisibleOnScreens(ref Form frm)
        {
            return RectangleIsVisibleOnScreens(frm.Bounds);
        }
    }
    #endregion system information
}
