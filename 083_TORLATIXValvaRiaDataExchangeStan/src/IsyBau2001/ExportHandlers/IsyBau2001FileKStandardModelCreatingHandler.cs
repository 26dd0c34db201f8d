/*
 * Builds the ISYBAU 0601 standard model for a K-type export, as one link in a handler chain whose
 * successor goes to the base class. After the standard check and the base class step, a header
 * creator for file code "K" and a K record creator fill a model that is read from the shared
 * context and stored back into it.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    public class IsyBau2001FileKStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeKHandler
    {
        #region Konstruktoren

        public IsyBau2001FileKStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        #endregion

        #region Protected/Private Methoden

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard check comes first, ahead of base processing and any model work.
            EnsureStandardIsValid(context, "ISYBAU 0601");

            base.HandleRequestInternal(context);

            var headerCreator = new IsyBau2001HeaderCreator(context, "K");
            var recordKCreator = new IsyBau2001RecordKCreator(context);

            // A model already held by the context is reused, not replaced, so what it holds goes
            // into CreateModel.
            var model = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();

            CreateModel(headerCreator, recordKCreator, model);

            // Storing the model back makes it reachable through the context for later steps.
            context.SetStandardModel(model);
        }
        #endregion
    }
}
