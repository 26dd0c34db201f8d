/*
 * Import handler step for ISYBAU 2017 in a chain of handlers. It checks the context against the
 * standard label "ISYBAU 2017" and then runs the shared ISYBAU XML model parsing.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers
{
    using Base.Infrastructure;
    using IsyBauCommon.Import;

    public class IsyBau2017ModelParsingHandler : IsyBauXmlModelParsingHandler
    {
        public IsyBau2017ModelParsingHandler(DataExchangeHandler successor) :
            base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 2017");
            base.HandleRequestInternal(context);
        }
    }
}
