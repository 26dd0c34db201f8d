using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ExportHandlers
{
    /// <summary>
    /// File export for the DALTAREL variant; only the standard check differs, and writing is left
    /// to the inherited ExportToFiles.
    /// </summary>
    public class DaltarelExportToFilesHandler : IsyBau0196ExportToFilesHandler
    {
        public DaltarelExportToFilesHandler(DataExchangeHandler successor, IFileStreamProvider streamProvider) : base(successor, streamProvider)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Fails early when the context is for another standard, so nothing is written for a
            // mismatched request.
            EnsureStandardIsValid(context, new[] { "DALTAREL" });
            ExportToFiles(context);
        }
    }
}
