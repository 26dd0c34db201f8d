using System;
using System.IO;

namespace TORLATIX.Core_VX
{
    /// <summary>
    /// File operations of the VX shell on media files (WCProject removes a replaced clip with it).
    /// </summary>
    public static class ShellFile
    {
        /// <summary>
        /// Deletes the file; true when it is gone afterwards (also when it was not there), false
        /// when it could not be deleted (in use, read-only, no right).
        /// </summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                return !File.Exists(path);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
