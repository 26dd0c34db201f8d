/*
 * Maps a parsed type S file into the ValvaRia model. The directory provider is passed to the
 * shared base handler, which runs first; the standard is checked after that. The mapping runs only
 * when a type S part exists, using a new 0196 S creator.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelMappingTypeSHandler : IsyBauCommonVxModelMappingTypeSHandler
    {
        public IsyBau0196VxModelMappingTypeSHandler(DataExchangeHandler successor, IDirectoryProvider directoryProvider)
            : base(successor, directoryProvider)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            EnsureStandardIsValid(context, "ISYBAU 0196");

            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>();

            // Without a type S part, only the base step runs.
            if (standardModel.FileS != null)
                MapStandardModelToValvariaModel(new IsyBau0196FromFileSCreator(context), standardModel);
        }
    }
}
