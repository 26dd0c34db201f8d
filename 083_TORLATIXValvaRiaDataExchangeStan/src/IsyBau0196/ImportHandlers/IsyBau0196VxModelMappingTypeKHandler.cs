/*
 * Maps a parsed type K file into the ValvaRia model. The shared base handler runs first, then the
 * standard is checked. The mapping runs only when a type K part exists, using a new 0196 K creator
 * built on the same context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelMappingTypeKHandler : IsyBauCommonVxModelMappingTypeKHandler
    {
        public IsyBau0196VxModelMappingTypeKHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            EnsureStandardIsValid(context, "ISYBAU 0196");
            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>();

            // Without a type K part, only the base step runs.
            if (standardModel.FileK != null)
                MapStandardModelToValvariaModel(new IsyBau0196FromFileKCreator(context), standardModel);
        }
    }
}
