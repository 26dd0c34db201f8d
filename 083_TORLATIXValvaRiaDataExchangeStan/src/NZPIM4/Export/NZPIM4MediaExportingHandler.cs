/*
 * Copies media using the base MediaExportingHandler unchanged. Only the status text and the
 * progress estimate are supplied here. The translation scope string is the file handler's class
 * name, so this message is looked up under NZPIM4FileExportingHandler.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export
{
    public class NZPIM4MediaExportingHandler : MediaExportingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export.NZPIM4FileExportingHandler";
        protected override string StatusText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyingMediasStep", "Copying medias ...");

        public NZPIM4MediaExportingHandler(DataExchangeHandler successor) : base(successor) { }

        public override void EstimateRequest(DataExchangeContext context)
        {
            // One progress step is reserved for the copy, then the estimate moves on to the next
            // handler.
            context.ProgressInfo.StepsCount += 1;
            NextHandlerEstimateRequest(context);
        }
    }
}
