/*
 * Fills the H-file part of an IsyBau 2001 standard model for export. After checking the standard
 * and running the base handler, it builds an "H" header creator and a record creator. It then
 * fills either the model already in the context or a new one through CreateModel, and stores it
 * back in the context. Reusing an existing model lets parts built by other handlers stay in the
 * same model.
 */
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
    /// <summary>
    /// Creates ISYBau 2001 model from Export-Model
    /// </summary>
    public class IsyBau2001FileHStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeHHandler
    {
        //#region ---Constructors/dtaros/init---

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="successor">Successor</param>
        public IsyBau2001FileHStandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "ISYBAU 0601" });
            // The base handler runs after the standard check and before the creators are built, so
            // whatever it prepares in the context is available to them.
            base.HandleRequestInternal(context);
            var headerCreator = new IsyBau2001HeaderCreator(context, "H");
            var recordResultHCreator = new IsyBau2001RecordHCreator(context);


            var model = context.GetStandardModel<IsyBau2001StandardModel>();
            // When no earlier handler has stored a standard model, a new empty one is started.
            model = model ?? new IsyBau2001StandardModel();

            CreateModel(headerCreator, recordResultHCreator, model);
            // Stores the model back so that later handlers, such as the file export, can read it.
            context.SetStandardModel(model);
        }
    }
}
