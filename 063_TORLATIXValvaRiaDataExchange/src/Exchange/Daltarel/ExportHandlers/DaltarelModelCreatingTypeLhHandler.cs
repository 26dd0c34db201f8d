/*
 * Adds type LH records for DALTAREL to the IsyBau0196 model held in the context, building a header
 * creator tagged "LH" and a record creator on each call.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers
{
    /// <summary>
    /// Builds type LH records for DALTAREL; the LH record creator also needs an op-code creator.
    /// </summary>
    class DaltarelModelCreatingTypeLhHandler : IsyBauCommonModelCreatingTypeLhHandler
    {
        public DaltarelModelCreatingTypeLhHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "DALTAREL" });
            // Runs the inherited LH step only after the standard check passes, and before any
            // creator reads the context.
            base.HandleRequestInternal(context);
            var headerCreator = new IsyBau0196HeaderCreator(context, "LH");
            var recordLhCreator = new IsyBau0196RecordLhCreator(context, new IsyBau0196OpCodeCreator());
            // Reuses the model an earlier handler stored, so LH records join the other types in
            // one model; a new model is created only when the context has none.
            var outputModel = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();
            CreateModel(headerCreator, recordLhCreator, outputModel);
            // The same model goes back into the context for later handlers to extend.
            context.SetStandardModel(outputModel);
        }
    }
}
