/*
 * Declares how a file is opened as an IFileStreamWrapper, using FileMode, FileAccess and FileShare
 * values and an optional encoding that defaults to null.
 */
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public interface IFileStreamProvider
    {
        IFileStreamWrapper Open(
            string path,
            FileMode mode,
            FileAccess access,
            FileShare share,
            Encoding encoding = null);
    }
}
