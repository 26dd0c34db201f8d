/*
 * Writes an import model back into an existing project by merging it row by row into the user and
 * meta databases. HandleRequestInternal takes the import config and model from the exchange
 * context and opens both databases through the import database provider. It then hands each model
 * collection, with the table of the same row type, to Save. Save decides for each row whether to
 * update the stored row or insert it. Nothing reaches the databases until the two SaveChanges
 * calls at the end, user first, then meta.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    /// <summary>
    /// Saving step of the imports that update an existing project (shape files, GDMS, HADDMS): the
    /// model holds rows read from the project database and changed by the mapping beside new rows.
    /// A row whose key the database already holds takes the model's values; any other row is added.
    /// </summary>
    public class UpdatedVxModelSavingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Key under which Translation looks up this class's texts, such as the status text.
        /// </summary>
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers.UpdatedVxModelSavingHandler";

        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        public UpdatedVxModelSavingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            // The provider is required at construction, so a missing one fails here rather than at
            // the first import.
            m_importDatabaseProvider = importDatabaseProvider ?? throw new ArgumentNullException(nameof(importDatabaseProvider));
        }

        protected override string StatusText => Translation.Txt(CLASS_NAME, "UpdatedVxModelSavingHandler_StatusText", "Saving data");

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfig>();
            // The model's collections are the source rows; a collection left null is skipped by
            // Save.
            var model = context.GetValvariaModel<ValvariaModelImport>();

            using (var userDatabase = m_importDatabaseProvider.GetUserDatabase(config.DatabaseConnection))
            using (var metaDatabase = m_importDatabaseProvider.GetMetaDatabase(config.DatabaseConnection))
            {
                var user = userDatabase.Entity;
                var meta = metaDatabase.Entity;
                // Each call pairs a model collection with the entity set of the same row type;
                // operators, equipment and participants go to the meta database, all others to the
                // user database.
                Save(model.Jobs, user.JOB);
                Save(model.Jobpxs, user.JOBPX);
                Save(model.Projects, user.PROJECT);
                Save(model.UserVersions, user.USRVER);
                Save(model.Operators, meta.OPERATOR);
                Save(model.Equipments, meta.EQUIPMENT);
                Save(model.Participants, meta.PARTICIPANT);
                Save(model.Locations, user.LOCATION);
                Save(model.Nodes, user.NODE);
                Save(model.NodeInspections, user.NODINSP);
                Save(model.NodeObservations, user.NODOBS);
                Save(model.NodeObservationMedias, user.NODOBSMM);
                Save(model.NodeStat, user.NODSTAT);
                // A node part the update marked deleted keeps its mark in the database.
                Save(model.NodeParts, user.NODPART);
                Save(model.NodeEntries, user.NODENTRY);
                Save(model.Sections, user.SECTION);
                Save(model.SectionInspections, user.SECINSP);
                Save(model.SectionObservations, user.SECOBS);
                Save(model.SectionMedias, user.SECOBSMM);
                Save(model.SectionStat, user.SECSTAT);
                Save(model.TechnicalAssets, user.TECHASST);
                Save(model.NodeBuildings, user.NODBLDG);
                Save(model.Documents, user.DOCU);
                Save(model.MeasurementSections, user.SECMES);
                Save(model.MeasurementSectionPoints, user.SECMP);
                Save(model.MeasurementNodes, user.NODMES);
                Save(model.MeasurementNodePoints, user.NODMP);
                Save(model.UsrLists, user.USRLIST);

                // The two contexts save separately: if the meta save throws, the user changes are
                // already stored, and if the user save throws, the meta changes are discarded with
                // the context.
                user.SaveChanges();
                meta.SaveChanges();
            }
        }

        /// <summary>Each row updates the stored row with its key, or is added when there is none.</summary>
        private static void Save<T>(IEnumerable<T> rows, ObjectSet<T> table) where T : EntityObject
        {
            if (rows == null)
                return;

            foreach (T row in rows)
            {
                // The key is built from the row's own key properties, so a row read from the
                // database and a new row with the same key values are treated alike.
                EntityKey key = table.Context.CreateEntityKey(table.EntitySet.Name, row);
                // TryGetObjectByKey looks in the context and then in the database, and attaches a
                // row it finds; ApplyCurrentValues needs that tracked row to copy the model's
                // values onto. Example: a section whose key is stored is updated in place, while a
                // section with a new key is inserted.
                if (table.Context.TryGetObjectByKey(key, out _))
                    table.ApplyCurrentValues(row);
                else
                    table.AddObject(row);
            }
        }
    }
}
