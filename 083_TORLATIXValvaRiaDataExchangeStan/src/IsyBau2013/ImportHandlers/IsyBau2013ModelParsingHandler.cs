/*
 * Parsing step in a chain of import handlers. It checks the context against the ISYBAU 2013
 * standard, then hands over to the shared ISYBAU XML parsing.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ImportHandlers
{
    public class IsyBau2013ModelParsingHandler : IsyBauXmlModelParsingHandler
    {
        public IsyBau2013ModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            this.EnsureStandardIsValid(context, "ISYBAU 2013");
            base.HandleRequestInternal(context);
        }
    }
}
