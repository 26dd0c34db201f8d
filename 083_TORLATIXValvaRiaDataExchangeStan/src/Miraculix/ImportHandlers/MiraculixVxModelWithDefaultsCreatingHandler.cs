/*
 * Starts the import by building the target model from the context through MiraculixModelBuilder.
 * It then stores that model, together with a new empty media model, back into the same context.
 * Later handlers, such as the UK key step, read the stored model through GetValvariaModel. An
 * import database provider is required at construction and kept in a field.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    /// <summary>
    /// Handler used to build a <see cref="ValvariaModelImport"/> from the context data. The built model and an empty media model are stored into handler context.
    /// </summary>
    public class MiraculixVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        public MiraculixVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            // A null provider fails when the handler is created rather than partway through an
            // import.
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            this.m_importDatabaseProvider = importDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The builder takes the whole context and reads its input from there; the resulting
            // model is stored before this method returns.
            ValvariaModelImport importModel = new MiraculixModelBuilder(context).CreateValvaRiaModel();
            context.SetValvariaModel(importModel);
            context.SetMediaModel(new MediaImportModel());
        }
    }
}
