/*
 * Specializes the shared ISYBAU XML Vx model mapping handler for ISYBAU 2006 in the same way as
 * the parsing step. It adds only a call to EnsureStandardIsValid with "ISYBAU 2006" ahead of the
 * inherited handling.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers
{
    public class IsyBau2006VxModelMappingHandler : IsyBauXmlVxModelMappingHandler
    {
        public IsyBau2006VxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs first, so the inherited handling starts only after this call returns.
            EnsureStandardIsValid(context, new[] { "ISYBAU 2006" });

            base.HandleRequestInternal(context);
        }
    }
}
