/*
 * Adds the S file part to the ISYBAU 0196 export model. After the standard check and the shared
 * base step, a header creator titled "S" and the 0196 S record creator let CreateModel fill the
 * model, which is then put back into the context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers
{
    public class IsyBau0196ModelCreatingTypeSHandler : IsyBauCommonModelCreatingTypeSHandler
    {
        public IsyBau0196ModelCreatingTypeSHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0196");
            base.HandleRequestInternal(context);

            var headerCreator = new IsyBau0196HeaderCreator(context, "S");
            var recordCreator = new IsyBau0196RecordSCreator(context);
            // Builds on whatever model earlier handlers stored, so the S part is added next to the
            // others rather than replacing them.
            var model = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();

            CreateModel(headerCreator, recordCreator, model);

            context.SetStandardModel(model);
        }
    }
}
