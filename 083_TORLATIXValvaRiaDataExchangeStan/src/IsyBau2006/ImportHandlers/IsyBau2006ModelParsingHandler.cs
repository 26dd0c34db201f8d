/*
 * Specializes the shared ISYBAU XML model parsing handler for ISYBAU 2006. Its only addition is a
 * call to EnsureStandardIsValid with the single name "ISYBAU 2006" before the inherited handling
 * runs.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers
{
    public class IsyBau2006ModelParsingHandler : IsyBauXmlModelParsingHandler
    {
        public IsyBau2006ModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Placed before the base call, so the inherited handling starts only after this call
            // returns.
            EnsureStandardIsValid(context, new[] { "ISYBAU 2006" });

            base.HandleRequestInternal(context);
        }
    }
}
