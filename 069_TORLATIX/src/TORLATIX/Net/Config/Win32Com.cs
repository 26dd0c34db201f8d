/*
 * Wraps shell32's SHGetFolderPath to fetch the all-users Documents folder.
 * GetCommonDocumentsFolder fills a MAX_PATH buffer and reports success, or returns an empty path
 * when the call fails or throws.
 */
using System;
using System.Text;

namespace TORLATIX.Net.Config
{
	public static  class Win32Com
	{
		private const int MAX_PATH = 260;

		#region CSIDL_*
		//
		// CSIDL_ flags for shell special folders
		//

		private const uint CSIDL_COMMON_DOCUMENTS = 0x002e; /* All Users\Documents*/
		private const uint SHGFP_TYPE_CURRENT = 0;
		
		public const uint S_OK = 0;
		#endregion
	
		#region Win32API

		[System.Runtime.InteropServices.DllImport("shell32.dll")]
		static extern int SHGetFolderPath(
			IntPtr hwndOwner,
			uint nFolder,
			IntPtr hToken,
			uint dwFlags,
			[System.Runtime.InteropServices.Out] System.Text.StringBuilder lpszPath);
		#endregion

		public static bool 
		GetCommonDocumentsFolder(out String path)
		{
			// The buffer is sized to MAX_PATH, as SHGetFolderPath expects.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MAX_PATH);
			try
			{
				if (SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, SHGFP_TYPE_CURRENT, sb) == S_OK)
				{
					path = sb.ToString();
					return true;
				}
			}
			catch
			{
             // silence is gold
			}
			// Reached on a non-S_OK result or a caught exception; the out parameter has to be
			// assigned on every path.
			path = string.Empty;

			return false;
		}
	}
}
