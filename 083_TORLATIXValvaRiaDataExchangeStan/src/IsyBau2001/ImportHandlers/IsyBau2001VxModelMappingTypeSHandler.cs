/*
 * Runs the common S-type mapping from the base class first, then checks that the standard is
 * "ISYBAU 0601". When the parsed model holds a FileS, it maps that file into the ValvaRia model
 * through an IsyBau2001FromFileSCreator. The directory provider is only passed on to the base
 * class; nothing in this class reads it.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers
{
    public class IsyBau2001VxModelMappingTypeSHandler : IsyBauCommonVxModelMappingTypeSHandler
    {
        public IsyBau2001VxModelMappingTypeSHandler(DataExchangeHandler successor, IDirectoryProvider directoryProvider) 
            : base(successor, directoryProvider)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            base.EnsureStandardIsValid(context, "ISYBAU 0601");
            var standardModel = context.GetStandardModel<IsyBau2001StandardModel>();
            if (standardModel.FileS == null)
            {
                return;
            }

            var isyBau2001Creator = new IsyBau2001FromFileSCreator(context);
            this.MapStandardModelToValvariaModel(isyBau2001Creator, standardModel);
        }
    }
}
