/*
 * Puts file-system lookups behind an interface set up from a DataExchangeContext. It checks
 * whether a directory or file exists and lists file names that match a search pattern.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers
{
    public interface IDirectoryProvider
    {
        void InitDirectoryProvider(DataExchangeContext context);
        bool DirectoryExists(string path);
        IEnumerable<string> GetFilesNames(string path, string searchPattern);
        bool FileExists(string path);
    }
}
