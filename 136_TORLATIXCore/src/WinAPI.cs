/*
 * Collects P/Invoke declarations for user32, kernel32, winmm and CoreDll, together with the
 * constants, structs and enums those calls take, plus a few static helpers built on them.
 * SetWndFullScreen sizes a window to the primary screen through GetSystemMetricsX/Y and
 * SetWindowPos. GetINIString and SetINIString wrap the private-profile read and write calls, hand
 * exceptions to MBLib.ErrMsg, and fall back to a default or zero. GetWindowText asks a window
 * first for its text length and then for its text, and FindWindowWithTitle walks sibling windows
 * with GetWindow, calling GetWindowText on each until one contains the wanted title. The class
 * holds no instance state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace TORLATIX.Core
{
    /// <summary>
    /// Windows API (contains only used API functions for driver)     version:2023-08-04
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public class WinAPI
    {
        /// <summary>
        /// Requests a finer system timer resolution, in milliseconds, from the multimedia timer
        /// service; the native result code comes back as an IntPtr.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr timeBeginPeriod(uint period);

        #region User32.dll
        #region Mouse events
        /// <summary>
        /// The most significant bit of the returned short is set while the key or button is down at
        /// the moment of the call, so a negative result means pressed.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern short GetAsyncKeyState(uint key);    // Get if the mouse button or keyboard button pressed

        /// <summary>
        /// Sends all mouse input to the given window even after the pointer leaves it, and returns
        /// the window that held capture before; ReleaseCapture ends it.
        /// </summary>
        [DllImport("User32.dll", CharSet= CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SetCapture(IntPtr handle);   //Mouse capture.

        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool ReleaseCapture();//Free mouse capture.
        #endregion

        #region Other
        /// <summary>
        /// Returns the caret blink interval in milliseconds.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetCaretBlinkTime();    //TO get the flick time

        /// <summary>
        /// Fills the local Message struct from the thread's queue; the flags decide whether the
        /// message is also removed, and a false return means no message in the filter range was
        /// waiting.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool PeekMessage(out Message msg, IntPtr hWnd, uint messageFilterMin, uint messageFilterMax, uint flags);

        // Constants for GetSystemMetrics function
        public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;

        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetSystemMetrics(int nIndex);       //TO get the X and Y of the screen 


        // SetWindowPos's uFlags 
        public const int SWP_SHOWWINDOW = 0x0040;
        public const int SWP_NOSIZE = 0X0001;
        public const int SWP_NOMOVE = 0X0002;
        public const int SWP_NOZORDER = 0X0004;
        public const int SWP_NOACTIVATE = 0X0010;
        public const int SWP_FRAMECHANGED = 0X0020;
        public const int SWP_NOOWNERZORDER = 0x0200;
        /// <summary>
        /// Shows the window and keeps its current size and position, so only the visibility and
        /// z-order arguments of SetWindowPos take effect.
        /// </summary>
        public const int SWP_TOFRONT = SWP_SHOWWINDOW | SWP_NOSIZE | SWP_NOMOVE;


        // SetWindowPos hWndInsertAfter
        public const int HWND_TOPMOST = -1;
        /// <summary>
        /// These are passed as hWndInsertAfter, so they must be wrapped as new IntPtr(value);
        /// SetWndFullScreen passes IntPtr 0, which is HWND_TOP.
        /// </summary>
        public const int HWND_NOTOPMOST = -2;
        public const int HWND_BOTTOM = 0x1;
        public const int HWND_TOP = 0x0;


        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int SetWindowPos(IntPtr hwnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);

        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetForegroundWindow();         //frontend form

        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SendMessageA(IntPtr hWnd, int Msg, IntPtr wParam, ref IntPtr lParam);

        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, int lpdwProcessId);

        // User32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int DrawMenuBar(int hWnd);


        /// <summary>
        /// GetWindowText uses this overload for WM_GETTEXT, where the window copies its text into
        /// the builder's buffer; the buffer size goes in wparam.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, int wparam, StringBuilder lparam);


		/// <summary>
		/// Gets the whole window, frame included, in screen coordinates.
		/// </summary>
		[DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
        /// <summary>
        /// Gets the client area in client coordinates, so left and top are always 0 and right and
        /// bottom give its width and height.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);
        /// <summary>
        /// Converts a client point to screen coordinates in place; together with GetClientRect this
        /// places the client area on the screen.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT pt);
#endregion

#region Message
        /// <summary>
        /// Field order follows the native message record that PeekMessage writes into, so
        /// reordering or inserting fields would shift every value after the change; p is the cursor
        /// position in screen coordinates.
        /// </summary>
        public struct Message
        {
            public IntPtr hWnd;
            //and point members..
            public WindowMessage msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point p;
        }

        /// <summary>
        /// Windows window message
        /// </summary>
        public enum WindowMessage : uint  //unsigned int
        {
            Destroy = 0x0002,
            Close = 0x0010,
            Quit = 0x0012,
            Paint = 0x000F,
            SetCursor = 0x0020,
            ActivateApplication = 0x001C,
            EnterMenuLoop = 0x0211,
            ExitMenuLoop = 0x0212,
            NonClientHitTest = 0x0084,
            PowerBroadcast = 0x0218,
            SystemCommand = 0x0112,
            GetMinMax = 0x0024,
            Sizing = 0x0214,

            #region keyboard mouse command
            KeyDown = 0x0100,
            KeyUp = 0x0101,
            Character = 0x0102,
            SystemKeyDown = 0x0104,
            SystemKeyUp = 0x0105,
            SystemCharacter = 0x0106,

            //Mouse event
            MouseMove = 0x0200,
            LeftButtonDown = 0x0201,
            LeftButtonUp = 0x0202,
            LeftButtonDoubleClick = 0x0203,
            RightButtonDown = 0x0204,
            RightButtonUp = 0x0205,
            RightButtonDoubleClick = 0x0206,
            MiddleButtonDown = 0x0207,
            MiddleButtonUp = 0x0208,
            MiddleButtonDoubleClick = 0x0209,
            MouseWheel = 0x020A,
            XButtonDown = 0x020B,
            XButtonUp = 0x020C,
            XButtonDoubleClick = 0x020D,
            /// <summary>
            /// MouseFirst and MouseLast repeat the values of LeftButtonDown and XButtonDoubleClick
            /// to bound a range for filtering; because the values repeat, ToString on 0x0201 may
            /// print either name.
            /// </summary>
            MouseFirst = 0x0201,
            MouseLast = 0x020D,
            #endregion
            EnterSizeMove = 0x0231,
            ExitSizeMove = 0x0232,

            Size = 0x0005,
        }
#endregion

#region Mouse events

        /// <summary>
        /// The mouse button, To describe the mouse button.
        /// </summary>
        [Flags]
        public enum MouseButtons
        {
            /// <summary>
            /// Left mouse button.
            /// </summary>
            Left = 0x0001,
            /// <summary>
            /// Right mouse button.
            /// </summary>
            Right = 0x0002,
            /// <summary>
            /// The middle mouse button.
            /// </summary>
            Middle = 0x0010,

            //Side button on the mouse
            Side1 = 0x0020,
            /// <summary>
            /// Being a Flags enum, one value can hold several buttons; for example Left | Side1 is
            /// 0x0021, and each bit is tested on its own.
            /// </summary>
            Side2 = 0x0040
        }        
#endregion
#endregion

#region Kernel32.dll
#region Window display properties
        // Constants for GetWindow function
        public const int GW_OWNER = 0x4;     
        /// <summary>
        /// FindWindowWithTitle uses GW_HWNDFIRST to get the topmost window at the same level as its
        /// argument, then GW_HWNDNEXT to step down through that level until GetWindow returns zero.
        /// </summary>
        public const int GW_HWNDFIRST = 0x0;  
        public const int GW_HWNDLAST = 1;     
        public const int GW_HWNDNEXT = 2;   
        public const int GW_HWNDPREV = 3;
        public const int GW_CHILD = 5;
        public const int GW_ENABLEDPOPUP = 6; 

        /// <summary>
        /// With SetLastError = true, Marshal.GetLastWin32Error can read the failure code after a
        /// call returns zero.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetParent(IntPtr hWndChild);

        /// <summary>
        /// GA_PARENT follows only the parent chain one step, GA_ROOT climbs parents to the
        /// top-level window, and GA_ROOTOWNER also follows owners from there.
        /// </summary>
        public enum enmGetAncestor : int
        {
            GA_PARENT = 1,
            GA_ROOT = 2,
            GA_ROOTOWNER = 3
        }
        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetAncestor(IntPtr hWnd, enmGetAncestor flags);


        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetWindow(IntPtr hwnd, int uCmd);

        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr GetDesktopWindow();

        //Window information
        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// Returns true while the window is minimized.
        /// </summary>
        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool IsIconic(IntPtr hWnd);
#endregion
#region Window properties
        /// <summary>
        /// These negative offsets are the nIndex values for GetWindowLong and SetWindowLong;
        /// GWL_STYLE reads the bits tested against the WS_ constants below.
        /// </summary>
        public enum enmGWLConst : int
        {
            GWL_EXSTYLE = -20,
            GWL_HINSTANCE = -6,
            GWL_HWNDPARENT = -8,
            GWL_ID = -12,
            GWL_STYLE = -16,
            GWL_USERDATA = -21,
            GWL_WNDPROC = -4
        }

        /// <summary>
        /// Its value is zero, so style &amp; WS_OVERLAPPED is always 0; a window counts as
        /// overlapped when neither WS_POPUP nor WS_CHILD is set.
        /// </summary>
        public const uint WS_OVERLAPPED = 0;

        public const uint WS_POPUP = 0x80000000;
         
        public const uint WS_CHILD = 0x40000000;
         
        public const uint WS_MINIMIZE = 0x20000000;
         
        public const uint WS_VISIBLE = 0x10000000;
         
        public const uint WS_DISABLED = 0x8000000;
         
        public const uint WS_CLIPSIBLINGS = 0x4000000;
         
        public const uint WS_CLIPCHILDREN = 0x2000000;
         
        public const uint WS_MAXIMIZE = 0x1000000;
         
        /// <summary>
        /// Being two bits, a caption test needs (style &amp; WS_CAPTION) == WS_CAPTION; a nonzero
        /// result alone would also match a window with only WS_BORDER.
        /// </summary>
        public const uint WS_CAPTION = 0xC00000;  /* WS_BORDER | WS_DLGFRAME  */
         
        public const uint WS_BORDER = 0x800000;
         
        public const uint WS_DLGFRAME = 0x400000;
         
        public const uint WS_VSCROLL = 0x200000;
         
        public const uint WS_HSCROLL = 0x100000;
         
        public const uint WS_SYSMENU = 0x80000;
         
        public const uint WS_THICKFRAME = 0x40000;
         
        public const uint WS_GROUP = 0x20000;
         
        public const uint WS_TABSTOP = 0x10000;
         
        /// <summary>
        /// WS_MINIMIZEBOX shares its bit with WS_GROUP, and WS_MAXIMIZEBOX shares its bit with
        /// WS_TABSTOP; which meaning applies depends on whether the window is a captioned window or
        /// a dialog control.
        /// </summary>
        public const uint WS_MINIMIZEBOX = 0x20000;
         
        public const uint WS_MAXIMIZEBOX = 0x10000;


        /// <summary>
        /// Returns the previous value. A frame-related style change shows only after SetWindowPos
        /// with SWP_FRAMECHANGED, usually together with SWP_NOMOVE, SWP_NOSIZE and SWP_NOZORDER so
        /// nothing else moves.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SetWindowLong(IntPtr hwnd, enmGWLConst nIndex, uint dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetWindowLong(IntPtr hwnd, enmGWLConst nIndex);
#endregion

#region Multi-screen
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool GetMonitorInfo_old(IntPtr hWnd, ref MonitorInformation info);

        /// <summary>
        /// Before GetMonitorInfo is called, cbSize must be set to
        /// Marshal.SizeOf(typeof(MONITORINFO)), or the call fails.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct MONITORINFO
        {
            public uint cbSize;                   //Appropriate data buffer size
            public RECT rcMonitor;                //This display area is wide and high
            public RECT rcWork;                   //Working area
            public uint dwFlags;
        }
        /// <summary>
        /// This bit is set in dwFlags only for the primary monitor.
        /// </summary>
        public const uint MONITORINFOF_PRIMARY = 0x00000001;

        // MonitorFromPoint / MonitorFromRect / MonitorFromWindow dwFlags
        public const uint MONITOR_DEFAULTTONEAREST = 0x00000002;
        /// <summary>
        /// With DEFAULTTONULL, the MonitorFrom calls return a zero handle when nothing intersects,
        /// while the other two flags always return a monitor.
        /// </summary>
        public const uint MONITOR_DEFAULTTONULL = 0x00000000;
        public const uint MONITOR_DEFAULTTOPRIMARY = 0x00000001;

        /// <summary>
        /// Its first argument takes a monitor handle from MonitorFromWindow, MonitorFromPoint or
        /// MonitorFromRect.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool GetMonitorInfo(IntPtr hWnd, ref MONITORINFO info);

        /// <summary>
        /// Called once for each monitor that EnumDisplayMonitors finds; returning false stops the
        /// enumeration early.
        /// </summary>
        public delegate bool MonitorEnumDelegate(IntPtr hMonitor, IntPtr hdcMonitor, ref RECT lprcMonitor, IntPtr dwData);

        /// <summary>
        ///     Custom class for working with monitor information
        /// </summary>
        public struct MonitorInformation
        {
            public uint Size;
            /// <summary>
            /// Rectangle holds X, Y, Width and Height, unlike RECT's four edges, so Width comes
            /// from right - left when filling it from a RECT.
            /// </summary>
            public Rectangle MonitorRectangle;
            public Rectangle WorkRectangle;
            public uint Flags;
        }

        /// <summary>
        /// Append Win32 functions
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumDelegate lpfnEnum, IntPtr dwData);

        /// <summary>
        /// The point is in screen coordinates and is passed by value.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr MonitorFromPoint(POINT pt, uint dwFlags);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr MonitorFromRect(ref RECT lprc, uint dwFlags);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr MonitorFromWindow(IntPtr hWnd, uint flags);
#endregion

#region Rectangular structure
        //----------------------------------------------------------
        // 1.Define the editing area structure
        // Min and Max window
        [StructLayout(LayoutKind.Sequential)]
        public struct MinMaxInformation
        {
            /// <summary>
            /// Mirrors the data that lParam points to while handling WindowMessage.GetMinMax; read
            /// it with Marshal.PtrToStructure, change the sizes, and write it back.
            /// </summary>
            public Point reserved;
            public Point MaxSize;
            public Point MaxPosition;
            public Point MinTrackSize;
            public Point MaxTrackSize;
        }
        /// <summary>
        /// coordinate point
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// size
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Right and bottom lie one past the last pixel, so width is right - left; for example,
            /// left 100 and right 900 give 800.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        public struct RECT_old
        {
            /// <summary>
            /// Holds a position and a size, not edges, so it cannot replace RECT in the calls
            /// above.
            /// </summary>
            public int X;
            public int Y;
            public int Width;     
            public int Height;   

        }
#endregion

        //---------------------------------------------------

#region Start the process
        [DllImport("CoreDll.DLL", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int CreateProcess(string imageName, string cmdLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, int boolInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, IntPtr lpszCurrentDir, byte[] si, ProcessInfo pi);

        #region create interface menu
        /// <summary>
        /// Receives the process and thread handles and ids through the CreateProcess declared
        /// above.
        /// </summary>
        public class ProcessInfo
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int ProcessId;
            public int ThreadId;
        }


        #endregion
#endregion
        /// <summary>
        /// put window into full screen
        /// --hwnd window handle
        /// --X Y The size of the display area
        /// </summary>
        /// <param name="hWnd"></param>
        public static void SetWndFullScreen(IntPtr hWnd)
        {
            // Places the window at 0,0 with the size of the primary screen; for example, on a
            // 1920x1080 primary display it becomes 1920x1080. Its style bits stay as they are, so
            // any caption and border take up part of that area.
            WinAPI.SetWindowPos(hWnd, new IntPtr(0), 0, 0, WinAPI.GetSystemMetricsX(), WinAPI.GetSystemMetricsY(), WinAPI.SWP_SHOWWINDOW);
        }
        #region get error message
        [DllImport("CoreDll.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetLastError();
        #endregion
#endregion

        #region Debug
        /// <summary>
        /// Gives counter ticks per second; elapsed seconds are (end - start) / frequency, so 25000
        /// ticks at 10000000 per second is 2.5 ms.
        /// </summary>
        [DllImport("kernel32", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool QueryPerformanceFrequency(out long PerformanceFrequency);

        [DllImport("kernel32", CharSet=CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool QueryPerformanceCounter(out long PerformanceCount);
        #endregion

        #region Operate the INI file
        /// <summary>
        /// Returns the number of characters copied, without the terminating null; text longer than
        /// nSize - 1 is cut off.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetPrivateProfileString(
            string lpAppName,  // points to section name
            string lpKeyName,  // points to key name   
            string lpDefault,  // points to default string
            StringBuilder lpReturnedString,  // points to destination buffer
            int nSize,                       // size of destination buffer
            string lpFileName  // points to initialization filename
            );

        /// <summary>
        ///Read and write INI file API function definition
        /// </summary>
        [DllImport("kernel32.dll",CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int
            GetPrivateProfileStringA(
            string lpApplicationName,			// INI file section
            string lpKeyName,					///< INI file key item
            string lpDefault,					///< Failed to read
            StringBuilder lpReturnedString,     ///< Return value
            int nSize, 					        ///< Number of characters returned to the key buffer value
            string lpFileName	                ///< INI filename
            );

        /// <summary>
        /// A null key deletes the whole section and a null string deletes the key, and SetINIString
        /// passes both straight through.
        /// </summary>
        [DllImport("kernel32.dll",CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int WritePrivateProfileStringA(
            string lpApplicationName, 	///< INI file section name
            string lpKeyName, 			///< Item name
            string lpString,			///< data
            string lpFileName			///<file name
            );

        /// <summary>
        /// Read INI file, get key value
        /// </summary>
        /// <param name="sIniFile">eg:"c:\\ccc.ini",return sDefault if file not found</param>
        /// <param name="sSection">eg:"[INFO]"</param>
        /// <param name="sKey">eg:"KEY"</param>
        /// <param name="sDefault">input empty string if return value not exist</param>
        /// <returns></returns>
        public static string GetINIString(string sIniFile, string sSection, string sKey, string sDefault)
        {
            // When the file does not exist, sDefault comes back without the API being called; the
            // section name is passed on unchanged.
            if (System.IO.File.Exists(sIniFile))
            {
                try
                {
                    // With a 2048-character buffer, any value longer than 2047 characters is
                    // returned truncated.
                    StringBuilder sb = new StringBuilder(2048);
                    GetPrivateProfileString(sSection, sKey, sDefault, sb, sb.Capacity, sIniFile);
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // The exception goes to MBLib.ErrMsg with a null form, and the caller still
                    // gets sDefault.
                    MBLib.ErrMsg((System.Windows.Forms.Form)null, "WinAPI::GetINIString: Exception:", ex);
                    return sDefault;
                }
            }
            else
            {
                return sDefault;
            }
        }

        // return number of chars read, 'returnedString' is left empty and 0 returned if failed
        public static int GetINIString(string sIniFile, string sSection, string sKey, string sDefault, out StringBuilder returnedString)
        {
            // The builder is created before the existence check, so the out value is never null,
            // even on paths that return 0.
            returnedString = new StringBuilder(2048);
            if (System.IO.File.Exists(sIniFile))
            {
                try
                {
                    // When the key is missing, the default is copied and its length returned; for
                    // example, sDefault "abc" gives 3.
                    return GetPrivateProfileString(sSection, sKey, sDefault, returnedString, returnedString.Capacity, sIniFile);
                }
                catch (Exception ex)
                {
                    MBLib.ErrMsg((System.Windows.Forms.Form)null, "WinAPI::GetINIString: Exception:", ex);
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Write INI file, set key value
        /// </summary>
        /// <param name="sIniFile">eg:"c:\\ccc.ini"</param>
        /// <param name="sSection">eg:"[INFO]"</param>
        /// <param name="sID">eg:"KEY"</param>
        /// <param name="sValue">eg:"new string"</param>
        /// <returns>0 for fail,non-zero for success </returns>
        public static int SetINIString(string sIniFile, string sSection, string sID, string sValue)
        {
            try
            {
                string removeSign = "[]";
                // Trim removes any leading and trailing '[' or ']' characters, so "[INFO]" becomes
                // "INFO" and "INFO" stays as it is; a null section throws inside the try, which
                // results in 0.
                return WinAPI.WritePrivateProfileStringA(sSection.Trim(removeSign.ToCharArray()), sID, sValue, sIniFile);
            }
            catch (Exception ex)
            {
                MBLib.ErrMsg((System.Windows.Forms.Form)null, "WinAPI::SetINIString: Exception:", ex);
                return 0;
            }
        }
        #endregion        

        /// <summary>
        /// Create application process
        /// </summary>
        /// <param name="ExeName">path</param>
        /// <param name="CmdLine">parameter</param>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static bool CreateProc(string ExeName, string CmdLine, ProcessInfo pi)
        {
            //Determine whether the pi is null
            if (pi == null)
            {
                // When the caller passes null, a local instance takes its place, and the caller
                // never sees the process data written into it.
                pi = new ProcessInfo();
            }
            byte[] lufs = new byte[128];   // Used to store Lpstartupinfo parameters, manually calculate the length of 68!
            // Runs with no inherited handles, zero creation flags and the default environment and
            // directory, and reports success as any nonzero native result.
            return (WinAPI.CreateProcess(ExeName, CmdLine,        //Executable command + execution parameters
                    IntPtr.Zero, IntPtr.Zero, 0, 0,              //IntPtr.Zero,0,0 That means NULL
                    IntPtr.Zero, IntPtr.Zero, lufs, pi) != 0);
        }
        #region get the resolution
        /// <summary>
        /// Screen X direction resolution
        /// </summary>
        public static int GetSystemMetricsX()
        {
            // Width of the primary display in pixels, for example 1920.
            return WinAPI.GetSystemMetrics(WinAPI.SM_CXSCREEN);
        }
        /// <summary>
        /// Screen Y Direction Resolution
        /// </summary>
        public static int GetSystemMetricsY()
        {
            // Height of the primary display in pixels, for example 1080.
            return WinAPI.GetSystemMetrics(WinAPI.SM_CYSCREEN);
        }
        #endregion

        #region Get window text

        /// <summary>
        /// Get window text
        /// </summary>
        /// <param name="WindowHandle"></param>
        /// <returns></returns>
        public static string GetWindowText(IntPtr WindowHandle)
        {            
            IntPtr length, retval;
            // First call to get the text length
            IntPtr null_ptr = (IntPtr)0;
            // The reported length is in characters and may be larger than the real text, never
            // smaller, so the buffer built from it is always big enough.
            length = SendMessageA(WindowHandle, WM_GETTEXTLENGTH, (IntPtr)0, ref null_ptr);
            StringBuilder text = new StringBuilder(length.ToInt32() + 1);
            // The size passed includes room for the terminating null; for example, "Notepad"
            // reports 7, so the buffer has capacity 8 and 8 is passed.
            retval = (IntPtr)SendMessage(WindowHandle, WM_GETTEXT, length.ToInt32() + 1, text);
            return text.ToString();
        }
        // WM_GETTEXT message from SDK codes
        public const Int32 WM_GETTEXT = 0x000D;
        public const Int32 WM_GETTEXTLENGTH = 0x000E;

        public const int WM_COMMAND = 0x0111;
        /// <summary>
        /// Same value as WindowMessage.LeftButtonDown and MouseFirst.
        /// </summary>
        public const int WM_MOUSEDOWN = 0x0201;
        /// <summary>
        /// When sent to a button, it makes the button act as if the user had clicked it.
        /// </summary>
        public const int BM_CLICK = 0x00F5;

        /// <summary>
        /// Search for matching window text in hWnd
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="sTitle"></param>
        /// <returns></returns>
        public static IntPtr FindWindowWithTitle(IntPtr hWnd, string sTitle)
        {
            // The level searched is the level of hWnd; passing a top-level window walks all
            // top-level windows from the top of the z-order.
            IntPtr FindHandle = WinAPI.GetWindow(hWnd, WinAPI.GW_HWNDFIRST);

            // The loop stops when GetWindow returns zero after the last sibling, or at the break
            // on a match.
            for (; FindHandle.ToInt32() != 0; 
                FindHandle = WinAPI.GetWindow(FindHandle, WinAPI.GW_HWNDNEXT))
            {
                string s = WinAPI.GetWindowText(FindHandle);
                // IndexOf(string) is case-sensitive and culture-aware; "Note" matches "Notepad",
                // and an empty sTitle matches the first window because it is found at index 0.
                if (s.IndexOf(sTitle) >= 0)
                {
                    break;
                }
            }

            // After the break, FindHandle is the match; if the loop ran to the end, it is already
            // zero.
            if(FindHandle.ToInt32() != 0)
                return FindHandle;

            return IntPtr.Zero;
        }
        #endregion
    }
}
