/*
 * Maps a parsed type H file into the ValvaRia model. The shared base handler runs first, then the
 * standard is checked. The mapping runs only when a type H part exists, using a new 0196 H creator
 * built on the same context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelMappingTypeHHandler : IsyBauCommonVxModelMappingTypeHHandler
    {
        public IsyBau0196VxModelMappingTypeHHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The shared base step runs before the standard check and before the 0196 mapping.
            base.HandleRequestInternal(context);

            EnsureStandardIsValid(context, "ISYBAU 0196");

            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>();

            if (standardModel.FileH != null)
                MapStandardModelToValvariaModel(new IsyBau0196FromFileHCreator(context), standardModel);
        }
    }
}
