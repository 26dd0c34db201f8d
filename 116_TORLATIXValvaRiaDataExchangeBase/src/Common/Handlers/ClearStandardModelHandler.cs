/*
 * A handler step that clears the standard model held by the DataExchangeContext and does no other
 * work.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class ClearStandardModelHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.ClearStandardModelHandler";

        protected override string StatusText
        {
            // This text reuses the translation key and default text of DefaultKeyHandler, so both
            // steps show "Setting default keys".
            get { return Translation.Txt(CLASS_NAME, "DefaultKeyHandler_StatusText", "Setting default keys"); }
        }

        public ClearStandardModelHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            context.ClearStandardModel();
        }
    }
}
