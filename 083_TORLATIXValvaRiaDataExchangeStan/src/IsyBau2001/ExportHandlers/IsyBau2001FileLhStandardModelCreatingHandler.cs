/*
 * Builds the ISYBAU 0601 standard model for an LH-type export, as one link in a handler chain
 * whose successor goes to the base class. The standard is checked and the base class runs first.
 * Then a header creator for file code "LH" and an LH record creator fill a model that is shared
 * through the context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    public class IsyBau2001FileLhStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeLhHandler
    {
        #region Konstruktoren

        public IsyBau2001FileLhStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
        #endregion

        #region Protected/Private Methoden

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0601");

            base.HandleRequestInternal(context);

            var headerCreator = new IsyBau2001HeaderCreator(context, "LH");
            // Unlike the K, LK and S handlers, the LH record creator also gets an operation code
            // creator.
            var recordLhCreator = new IsyBau2001RecordLhCreator(context, new IsyBau2001OpCodeCreator());

            // An existing context model is reused, or a new empty one is made when none is
            // present.
            var model = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();

            CreateModel(headerCreator, recordLhCreator, model);

            // The filled model is written back to the context so later steps can use it.
            context.SetStandardModel(model);
        }
        #endregion
    }
}
