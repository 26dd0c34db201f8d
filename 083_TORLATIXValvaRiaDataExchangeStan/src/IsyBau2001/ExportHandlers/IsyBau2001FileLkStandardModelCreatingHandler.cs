/*
 * Builds the ISYBAU 0601 standard model for an LK-type export, as one link in a handler chain
 * whose successor goes to the base class. It checks the standard, runs the base class step, then
 * uses a header creator for file code "LK" and an LK record creator to fill the model kept in the
 * shared context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    public class IsyBau2001FileLkStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeLkHandler
    {
        #region Konstruktoren

        public IsyBau2001FileLkStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        #endregion

        #region Protected/Private Methoden

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0601");

            // The base class step runs before the creators are built or the model is fetched.
            base.HandleRequestInternal(context);

            var headerCreator = new IsyBau2001HeaderCreator(context, "LK");
            var recordLkCreator = new IsyBau2001RecordLkCreator(context);

            // A model the context already holds is reused, so its contents are passed to
            // CreateModel. A new one is made only when none exists.
            var model = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();

            CreateModel(headerCreator, recordLkCreator, model);

            // Setting the model back shares it through the context with later steps.
            context.SetStandardModel(model);
        }
        #endregion
    }
}
