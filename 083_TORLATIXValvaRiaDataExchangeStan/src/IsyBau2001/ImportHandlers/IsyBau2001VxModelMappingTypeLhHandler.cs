/*
 * Runs the common LH-type mapping from the base class first, then checks that the standard is
 * "ISYBAU 0601". When the parsed model holds a FileLh, it maps that file into the ValvaRia model
 * through an IsyBau2001FromFileLhCreator. Without a FileLh, only the base step has any effect.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers
{
    public class IsyBau2001VxModelMappingTypeLhHandler : IsyBauCommonVxModelMappingTypeLhHandler
    {
        public IsyBau2001VxModelMappingTypeLhHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            base.EnsureStandardIsValid(context, "ISYBAU 0601");
            var standardModel = context.GetStandardModel<IsyBau2001StandardModel>();
            if (standardModel.FileLh == null)
            {
                return;
            }

            var isybau2006Creator = new IsyBau2001FromFileLhCreator(context);
            this.MapStandardModelToValvariaModel(isybau2006Creator, standardModel);
        }
    }
}
