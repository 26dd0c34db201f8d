/*
 * Adds the LH file part to the ISYBAU 0196 export model. After validation and the shared base
 * step, a header creator titled "LH" and an LH record creator are passed to CreateModel. This is
 * the only handler whose record creator also gets an operation-code creator.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers
{
    public class IsyBau0196ModelCreatingTypeLhHandler : IsyBauCommonModelCreatingTypeLhHandler
    {
        public IsyBau0196ModelCreatingTypeLhHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0196");
            base.HandleRequestInternal(context);

            var headerCreator = new IsyBau0196HeaderCreator(context, "LH");
            var recordCreator = new IsyBau0196RecordLhCreator(context, new IsyBau0196OpCodeCreator());
            // Uses the model left by an earlier handler when there is one, so the LH data lands
            // next to the other file parts.
            var model = context.GetStandardModel<IsyBau0196StandardModel>() ?? new IsyBau0196StandardModel();

            CreateModel(headerCreator, recordCreator, model);

            context.SetStandardModel(model);
        }
    }
}
