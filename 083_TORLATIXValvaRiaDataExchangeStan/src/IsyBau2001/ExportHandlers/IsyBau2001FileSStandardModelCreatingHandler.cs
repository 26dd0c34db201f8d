/*
 * Builds the ISYBAU 0601 standard model for an S-type export, as one link in a handler chain whose
 * successor goes to the base class. Once the standard is checked and the base class step has run,
 * a header creator for file code "S" and an S record creator fill a model that is taken from the
 * shared context and stored back into it.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    public class IsyBau2001FileSStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeSHandler
    {
        #region Konstruktoren

        public IsyBau2001FileSStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        #endregion

        #region Protected/Private Methoden

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0601");

            base.HandleRequestInternal(context);

            // The header creator gets the file code "S", which matches this handler's record type.
            var headerCreator = new IsyBau2001HeaderCreator(context, "S");
            var recordSCreator = new IsyBau2001RecordSCreator(context);

            // The context's existing model is reused when present; otherwise a new empty model is
            // started.
            var model = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();

            CreateModel(headerCreator, recordSCreator, model);

            // Writing the model back keeps it available in the context for the steps that follow.
            context.SetStandardModel(model);
        }
        #endregion
    }
}
