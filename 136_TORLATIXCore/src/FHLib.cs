using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TORLATIX.Core
{
    //
    //  FileHanding helper class
    //
    //  Class provides a set of functions to handle files
    //
    //
    //  **********************************************************
    //
    public class FHLib
    {
        private const string    CLASS_NAME           = "clsFileHandling";


        #region [ Win32 API functions ]

        /// <summary>
        /// SearchPathW returns the length of the found path, 0 when nothing is found, or the
        /// required size when the buffer is too small.
        /// </summary>
        class Win32Com
        {
            [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Unicode, EntryPoint="SearchPathW")]
            internal static extern int SearchPathW(string lpPath, string lpFileName,
                                                   string lpExtension, int nBufferLength, 
                                                   StringBuilder lpBuffer, int[] lpFilePart);
        }
         #endregion

        #region [ public enumerations ]
        /// <summary>
        /// Flags combine with |. All = -1 sets every bit; AllLocal = -65537 is ~65536, every bit
        /// except SearchPath (1 &lt;&lt; 16 = 65536).
        /// </summary>
        [Flags()]       // operator usage allowed
        public enum enmSearchFlags
        {
            AsmPath     = (1 << 0),
            AsmSubPath  = (1 << 1),
            AppPath     = (1 << 2),
            AppSubPath  = (1 << 3),
            ExtraDir    = (1 << 4),
            ExtraSubDir = (1 << 5),
            SearchPath  = (1 << 16),
            All         = -1,
            AllLocal    = -65537,    //All & ~enmSearchFlags.SearchPath
        }

        #endregion

        #region [ public methods ]

        //-- SearchFile ------------------------------------------------------------
        //
        //  Searches for specified 'fileName' within different types of directories.
        //
        //----------------------------------------------------------------------
        //
        public static bool   SearchFile(string            fileName, 
                                        string            extraDir, 
                                        string            assemblyDir,
                                        string            subDir, 
                                        enmSearchFlags    flags, 
                                        out string        foundDir)
        {
            // Places are tried in a fixed order: extra dir, its subdir, assembly dir, its subdir,
            // application root, its subdir, then the Windows search path; the first hit wins
            // regardless of flag order. Each directory argument whose flag is set must be
            // non-null, as Path.Combine rejects null.
            bool  found    = false;
            string testpath = "";

            //
            //  test for file within extra directory
            //
            if ((flags & enmSearchFlags.ExtraDir) != 0)
            {
                testpath = Path.Combine(extraDir, fileName);

                found = File.Exists(testpath);
            }

            //
            //  test for file within extra directory including a (sub)directory
            //
            if (!found && ((flags & enmSearchFlags.ExtraSubDir) != 0))
            {
                testpath = Path.Combine(extraDir, subDir);
                testpath = Path.Combine(testpath, fileName);

                found = File.Exists(testpath);
            }

            // 
            //  test for file within assembly directory
            //
            if (!found && ((flags & enmSearchFlags.AsmPath) != 0))
            {
                testpath = Path.Combine(assemblyDir, fileName);

                found = File.Exists(testpath);
            }

            // 
            //  test for file within assembly directory including a (sub)directory
            //
            if (!found && ((flags & enmSearchFlags.AsmSubPath) != 0))
            {
                testpath = Path.Combine(assemblyDir, subDir);
                testpath = Path.Combine(testpath, fileName);

                found = File.Exists(testpath);
            }

            // 
            //  test for file within application path
            //
            if (!found && ((flags & enmSearchFlags.AppPath) != 0))
            {
                testpath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, fileName);

                found = File.Exists(testpath);
            }

            // 
            //  test for file within application (sub)directory
            //
            if (!found && ((flags & enmSearchFlags.AppSubPath) != 0))
            {
                testpath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, subDir);
                testpath = Path.Combine(testpath, fileName);

                found = File.Exists(testpath);
            }

            // 
            //  test for file in the PATH environment variable used by Windows to search for executable files
            //  implemented by Windows Kernel function SearchPathW()
            //
            if (!found && ((flags & enmSearchFlags.SearchPath) != 0))
            {
                // A null lpPath below makes Windows use its standard search order, not only PATH.
                StringBuilder     buffer = new StringBuilder(260 + 1);  //max length defined by MAX_PATH constant in kernel32.dll

                if (Win32Com.SearchPathW(null, fileName, null, buffer.Capacity, buffer, null) != 0)
                {
                    testpath = buffer.ToString();
                    found    = true;
                }
            }

            // foundDir comes from the last path tried, found or not, so it is only meaningful when
            // true is returned.
            foundDir = Path.GetDirectoryName(testpath);

            return found;

        }   // end SearchFile

        //------------------------------------------------------------------------------
        public static FileInfo[] GetSortedFilenames(DirectoryInfo directory, string searchPattern)
        { 
	        // Returns null, not an empty array, when the directory does not exist.
	        FileInfo[] coFilenames = null;

            if (directory.Exists == true)
            {
                coFilenames = directory.GetFiles(searchPattern);
                // Sorted by file name only, using culture-sensitive string comparison.
                Array.Sort(coFilenames, new clsFileNameComparer());
            }

	        return coFilenames;

        }   // end GetSortedFilenames

        //**************************************************************************
        #endregion



        //--- class clsFileNameComparer -----------------------------------
        //
        //  Defines method for comparing two file objects
        //
        //-----------------------------------------------------------------
        public class clsFileNameComparer : IComparer
        {
            // Compares the names of both files
            //
            public int Compare( Object object1, Object object2 )
            {
                // For non-FileInfo arguments the message is shown and the cast below then throws
                // InvalidCastException.
                if(!(object1 is FileInfo) | !(object2 is FileInfo))
	                MBLib.ErrMsg("clsFileNameComparer.Compare: object object1 or object2 is not of type FileInfo");

                FileInfo f1 = (FileInfo)object1;
                FileInfo f2 = (FileInfo)object2;

                return f1.Name.CompareTo(f2.Name);

            }   // end Compare
        }   // end clsFileNameComparer
   
    }   // end FHLib
}
