/*
 * Thin file-system implementation of IDirectoryProvider that passes calls straight to System.IO.
 * Its initialisation step does nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers
{
    public class DirectoryProvider : IDirectoryProvider
    {
        public void InitDirectoryProvider(DataExchangeContext context)
        {

        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Returns bare file names without the directory, from the top directory only.
        /// </summary>
        public IEnumerable<string> GetFilesNames(string path, string searchPattern)
        {
            var directory = new DirectoryInfo(path);

            return directory.GetFiles(searchPattern).Select(x => x.Name);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }
    }
}
