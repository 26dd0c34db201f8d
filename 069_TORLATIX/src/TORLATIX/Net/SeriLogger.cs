using Serilog;
using Serilog.Events;
using System;
using System.IO;

namespace TORLATIX.Net
{
    public static class SeriLogger
    {
        /// <summary>
        /// Any setup failure is swallowed, leaving Log.Logger unchanged and logging silently
        /// absent.
        /// </summary>
        public static void Configure()
        {
            try
            {
                string myDoc = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                // The folder name is appended with plain concatenation rather than Path.Combine,
                // so it must begin with its own directory separator for the path to land inside
                // CommonDocuments.
                string myLogDir = myDoc + EncryptedStrings.Table.LogFolder();
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(myLogDir);
                // Events pass through a 10000-entry background buffer, so logging calls return
                // without waiting for disk writes.
                Log.Logger = new LoggerConfiguration()
                  .MinimumLevel.Debug()
                  .WriteTo.Async(
                     a => a.RollingFile(
                        new JsonFormatter(),
                        Path.Combine(Path.GetFullPath(myLogDir), EncryptedStrings.Table.LogFileName()),
                        LogEventLevel.Verbose,
                        shared: false,
                        retainedFileCountLimit: 31,  // One month worth of daily files
                        fileSizeLimitBytes: 1073741824, //1GB
                        flushToDiskInterval: TimeSpan.FromSeconds(1)
                     ),
                     bufferSize: 10000
                  )
                   .CreateLogger();

            }
            catch
            {
            }

        }
    }
}
