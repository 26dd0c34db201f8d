/*
 * Creates the Wellator export directory when the export config asks for multiple files. The config
 * comes from the shared context, and ExportFileName is used as a directory path.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    public class WellatorCreateExportDirectoryHandler : DataExchangeHandler
    {
        public WellatorCreateExportDirectoryHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeExportConfigWellator>();

            // A single-file export needs no directory, so nothing is created.
            if (!config.ExportToMultipleFiles)
                    return;

            // An existing directory is reused unchanged.
            if (System.IO.Directory.Exists(config.ExportFileName))
                return;

            System.IO.Directory.CreateDirectory(config.ExportFileName);
        }

    }
}
