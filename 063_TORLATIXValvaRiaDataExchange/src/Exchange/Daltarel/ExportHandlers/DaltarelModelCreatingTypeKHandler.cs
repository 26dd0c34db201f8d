/*
 * Adds type K records for DALTAREL to the IsyBau0196 model held in the context, as one link of a
 * handler chain whose creators are built fresh on each call.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers
{
    /// <summary>
    /// Builds type K records for DALTAREL, using the IsyBau0196 header and record creators.
    /// </summary>
    class DaltarelModelCreatingTypeKHandler : IsyBauCommonModelCreatingTypeKHandler
    {
        public DaltarelModelCreatingTypeKHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "DALTAREL" });
            // The inherited step runs after the standard check and before the creators are built,
            // so they read the context as that step leaves it.
            base.HandleRequestInternal(context);
            var headerCreator = new IsyBau0196HeaderCreator(context, "K");
            var recordKCreator = new IsyBau0196RecordKCreator(context);
            // A model stored by an earlier handler is reused, so several record types collect in
            // one model; a new one is made only when none is stored yet.
            var outputModel = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();
            CreateModel(headerCreator, recordKCreator, outputModel);
            // Storing the model back lets the next handler in the chain find the records added
            // here.
            context.SetStandardModel(outputModel);
        }
    }
}
