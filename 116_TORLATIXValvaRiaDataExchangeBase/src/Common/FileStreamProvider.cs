/*
 * Opens a FileStream with the given mode, access and share flags and wraps it in a
 * FileStreamWrapper that writes text in the chosen encoding.
 */
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class FileStreamProvider : IFileStreamProvider
    {
        public IFileStreamWrapper Open(string path, FileMode mode, FileAccess access, FileShare share, Encoding encoding = null)
        {
            var fileStream = new FileStream(path, mode, access, share);
            return new FileStreamWrapper(fileStream, encoding);
        }
    }
}
