/*
 * Adds type S records for DALTAREL to the IsyBau0196 model in the context; each call checks the
 * standard, runs the inherited step, then fills the model.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers
{
    /// <summary>
    /// Builds type S records for DALTAREL with the IsyBau0196 header and S record creators.
    /// </summary>
    class DaltarelModelCreatingTypeSHandler : IsyBauCommonModelCreatingTypeSHandler
    {
        public DaltarelModelCreatingTypeSHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "DALTAREL" });
            // Order matters: the standard is checked first, and the creators are built only after
            // the inherited step has run on the context.
            base.HandleRequestInternal(context);
            var headerCreator = new IsyBau0196HeaderCreator(context, "S");
            var recordSCreator = new IsyBau0196RecordSCreator(context);
            // Taking the stored model keeps S records in the same model as other record types; a
            // fresh model is used only when none exists.
            var outputModel = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();
            CreateModel(headerCreator, recordSCreator, outputModel);
            // Later handlers pick up this model from the context.
            context.SetStandardModel(outputModel);
        }
    }
}
