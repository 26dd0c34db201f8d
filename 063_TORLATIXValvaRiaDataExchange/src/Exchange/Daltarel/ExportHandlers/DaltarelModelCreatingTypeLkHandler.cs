/*
 * Adds type LK records for DALTAREL to the IsyBau0196 model in the context, as one step of the
 * handler chain; the header creator receives "LK" to match the record type.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers
{
    /// <summary>
    /// Builds type LK records for DALTAREL with the IsyBau0196 header and LK record creators.
    /// </summary>
    class DaltarelModelCreatingTypeLkHandler : IsyBauCommonModelCreatingTypeLkHandler
    {
        public DaltarelModelCreatingTypeLkHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "DALTAREL" });
            // The inherited step comes after the standard check and before the creators, so they
            // see the context as it leaves it.
            base.HandleRequestInternal(context);
            var headerCreator = new IsyBau0196HeaderCreator(context, "LK");
            var recordLkCreator = new IsyBau0196RecordLkCreator(context);
            // If an earlier handler already stored a model it is extended rather than replaced;
            // otherwise an empty one is started.
            var outputModel = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();
            CreateModel(headerCreator, recordLkCreator, outputModel);
            // Writing the model back keeps a single shared model across the chain.
            context.SetStandardModel(outputModel);
        }
    }
}
