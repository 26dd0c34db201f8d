/*
 * Maps a parsed type LH file into the ValvaRia model. The shared base handler runs first, then the
 * standard is checked. The mapping runs only when an LH part exists, using a new 0196 LH creator
 * built on the same context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelMappingTypeLhHandler : IsyBauCommonVxModelMappingTypeLhHandler
    {
        public IsyBau0196VxModelMappingTypeLhHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            EnsureStandardIsValid(context, "ISYBAU 0196");

            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>();

            // Without an LH part, only the base step runs.
            if (standardModel.FileLh != null)
                MapStandardModelToValvariaModel(new IsyBau0196FromFileLhCreator(context), standardModel);
        }
    }
}
