using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers
{
    /// <summary>
    /// Export handler that builds the "H" file model for the DALTAREL standard, reusing the ISYBAU
    /// 0196 header and a Daltarel-specific record creator.
    /// </summary>
    internal class DaltarelModelCreatingTypeHHandler : IsyBauCommonModelCreatingTypeHHandler
    {
        public DaltarelModelCreatingTypeHHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Rejects any context whose standard is not DALTAREL before the base handler or model
            // creation runs.
            EnsureStandardIsValid(context, new[] { "DALTAREL" });

            base.HandleRequestInternal(context);

            IIsyBauHeaderCreator headerCreator = new IsyBau0196HeaderCreator(context, "H");
            IIsyBauToRecordHCreator recordCreator = new DaltarelRecordHCreator(context);

            // Reuses a model already placed on the context so earlier handlers' content is
            // extended rather than replaced.
            var model = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();

            CreateModel(headerCreator, recordCreator, model);

            // Stores the model back so later handlers in the chain see it.
            context.SetStandardModel(model);
        }
    }
}
