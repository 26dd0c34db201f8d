using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    /// <summary>
    /// Ensures the folder of the export file exists before anything tries to write the file.
    /// </summary>
    internal class CreateExportDirectoryHandler : DataExchangeHandler
    {
        public CreateExportDirectoryHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var exportConfig = context.GetConfig<DataExchangeExportConfig>();
            var directory = Path.GetDirectoryName(exportConfig.ExportFileName);
            // GetDirectoryName returns null for a root path or null input and an empty string for
            // a bare file name, and then there is nothing to create.
            if (string.IsNullOrEmpty(directory) || Directory.Exists(directory))
                return;

            Directory.CreateDirectory(directory);
        }
    }
}
