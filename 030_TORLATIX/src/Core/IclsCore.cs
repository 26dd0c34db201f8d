/*
 * Declares the COM-visible interface for core helpers: assembly version, file version and location
 * queries, a set of read-only application and user data paths, the running application's name and
 * path, placement of a window relative to a monitor or another window with the new left and top
 * returned as out values, main and current window handles, and a few folder, file size and garbage
 * collection utilities.
 */
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    [ComVisible(true)]
    [Guid("DD9AD9AA-0E89-4b26-81BD-3BA0DD87B33F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IclsCore
    {
        /// <summary>
        /// The four version parts come back as out ints, which COM sees as pointer arguments.
        /// </summary>
        [DispId(1)] void GetAssVersionC(out int major, out int minor, out int build, out int revision);
        [DispId(2)] void GetAssFileVersionC(out int major, out int minor, out int build, out int revision);
        [DispId(3)] string GetAssLocationC();

        //AppData paths
        [DispId(4)] string CompanyNameC { get; }
        [DispId(5)] string AppDataPathW8C { get; }
        [DispId(6)] string AppDataPathW8SettingsC { get; }
        [DispId(7)] string AppDataPathMiscSettingsC { get; }
        [DispId(8)] string SettingsSubFolderC { get; }
        [DispId(9)] string AbsCommonDataPathC { get; }
        [DispId(10)] string AbsCommonCompanyDataPathC { get; }
        [DispId(11)] string AbsUserDataPathC { get; }
        [DispId(12)] string AbsUserCompanyDataPathC { get; }

        //app configuration relevant paths and names
        [DispId(13)] string RunningAppNameC { get; set; }

        //window functions
        [DispId(14)] bool WindowToMonitorC(System.IntPtr hWnd, out int newLeft, out int newTop, clsMaW.enmPositions posHor, clsMaW.enmPositions posVert);
        [DispId(15)] bool WindowToSuperiorWindowC(System.IntPtr hWnd, System.IntPtr hWndSuperior, out int newLeft, out int newTop, clsMaW.enmPositions posHor, clsMaW.enmPositions posVert, bool forceAllVisible);
        [DispId(16)] System.IntPtr hWndAppMainWinC { get; set; }
        [DispId(17)] System.IntPtr hWndAppCurWinC { get; set; }
        [DispId(18)] bool WindowToMonitorOfWindowC(System.IntPtr hWnd, System.IntPtr hWndSuperior, out int newLeft, out int newTop, clsMaW.enmPositions posHor, clsMaW.enmPositions posVert);
        [DispId(19)] bool WindowDockToSuperiorWindowC(System.IntPtr hWnd, System.IntPtr hWndSuperior, out int newLeft, out int newTop, clsMaW.enmPositions posHor, clsMaW.enmPositions posVert, bool forceAllVisible, bool dockTopBtm);
        //path, where main app executable DLL is located
        [DispId(21)] string RunningAppPathC { get; set; }

        /// <summary>
        /// Clients of an IUnknown interface call by slot order, not by DispId, so the gap after
        /// DispId 19 changes nothing, but inserting a member above shifts every later slot.
        /// </summary>
        [DispId(22)] void GarbageCollectionC();
        [DispId(23)] void OpenRunningAppFolderC();
        [DispId(24)] void OpenRunningAppConfigFolderC();
        [DispId(25)] double GetFileSizeC(string FileName);
    }
}
