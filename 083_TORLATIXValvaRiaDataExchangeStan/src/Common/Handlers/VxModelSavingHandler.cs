/*
 * Writes an imported model's entities into a user database and a metadata database as a late step
 * of an import handler chain. HandleRequestInternal returns at once for Access user databases.
 * Otherwise it clears the standard model, opens both databases and gives sections without a flow
 * direction the value 1. Imports with fewer than 5000 nodes have every entity added through
 * AddImportedObjects and are written with one save per database. Larger imports go through
 * SaveObjectWithReleasingSavedData, which saves and disposes the metadata database first, then
 * writes each user table through SaveInPackages in groups of 2500 and empties each model list once
 * its table is written.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    /// <summary>
    /// Final import handler that writes the imported ValvaRia model into the user database and the
    /// metadata database. Small imports are written in one save. Imports with 5000 or more nodes
    /// are written in batches.
    /// </summary>
    public class VxModelSavingHandler : DataExchangeHandler
    {
        #region Fields

        /// <summary>
        /// Passed to Translation.Txt in StatusText together with a text key and an English fallback
        /// text.
        /// </summary>
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.VxModelSavingHandler";

        /// <summary>
        /// Supplies both target databases from the import configuration's connection. The
        /// constructor guarantees it is not null.
        /// </summary>
        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        #endregion

        #region Constructors

        /// <summary>
        ///     Erstellt eine Instanz von <see cref="VxModelSavingHandler" />.
        /// </summary>
        /// <param name="successor"></param>
        /// <param name="importDatabaseProvider">DB der Zielstadt/-Projektverwaltung</param>
        /// <exception cref="ArgumentNullException"></exception>
        public VxModelSavingHandler(DataExchangeHandler successor,
            ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            // The check runs before anything is stored, so a handler that is built always has a
            // provider.
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            m_importDatabaseProvider = importDatabaseProvider;
        }

        #endregion

        #region Overrides of DataExchangeHandler

        /// <summary>
        ///     Überschreibt den Text zur Anzeige im Statusfenster
        /// </summary>
        protected override string StatusText => Translation.Txt(CLASS_NAME,
            "VxModelSavingHandler_StatusText", "Saving data");

        /// <summary>
        ///     Ausführung der Verarbeitung des Handlers.
        /// </summary>
        /// <param name="context">Gesamter Kontext</param>
        /// <exception cref="ArgumentNullException">Wenn context null ist.</exception>
        /// <exception cref="NullReferenceException">
        ///     Wenn context keine Konfiguration, keine
        ///     Zieldatenbank, kein Valvaria-Model besitzt.
        /// </exception>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both the Access check and the later opening of the databases read the same
            // DatabaseConnection from this import configuration.
            var generalConfig = context.GetConfig<DataExchangeImportConfig>();
            // DatabaseType Valvaria - Acces wird niemals Doppelbelegung unterstützen
            if (generalConfig.DatabaseConnection.WcuserDbType == DatabaseType.MSACCESS)
            {
                // Returning here means nothing from the imported model is written for an Access
                // user database.
                return;
            }

            // wird unter den Exportern noch gebraucht
            // deshalb: Vorteil der Kapselung im Handler aufgeben
            context.ClearStandardModel();

            // Both databases are opened from the same connection settings. The using blocks close
            // them when the handler ends, including when a save throws.
            using (var targetDb = m_importDatabaseProvider
                       .GetUserDatabase(generalConfig.DatabaseConnection))
            using (var targetMetaDb = m_importDatabaseProvider
                       .GetMetaDatabase(generalConfig.DatabaseConnection))
            {
                // The model is fetched after ClearStandardModel, so only the ValvaRia import model
                // is used from this point on.
                var standardModel = context.GetValvariaModel<ValvariaModelImport>();
                EnsureFlowDirectionIsSet(standardModel);
                // Only the node count picks the path. 4999 nodes with any number of sections still
                // take the single-save path, while exactly 5000 nodes take the batched path.
                if (standardModel.Nodes.Count < 5000)
                {
                    // The entities are only queued in the two contexts here. Nothing reaches
                    // either database until the two SaveChanges calls below, user database first.
                    AddImportedObjects(standardModel, targetDb, targetMetaDb);
                    targetDb.Entity.SaveChanges(false);
                    targetMetaDb.Entity.SaveChanges(false);
                }
                else
                {
                    // bei großen Projekten sparen
                    SaveObjectWithReleasingSavedData(standardModel, targetDb, targetMetaDb);
                }
            }
        }

        #region private

        /// <summary>
        ///     Bei Nichtvorhandensein werden leere (hier Flussrichtung) auf
        ///     Standardwerte gesetzt.
        /// </summary>
        /// <param name="model">ValvaRia-Model</param>
        private static void EnsureFlowDirectionIsSet(ValvariaModelImport model)
        {
            // A model with no section list is left alone. Sections that already have a flow
            // direction keep it.
            var sectionsOfModel = model.Sections;
            if (sectionsOfModel == null)
            {
                return;
            }

            // Each section whose OBJ_FlowDir has no value gets 1. Sections with any existing
            // value, including 0, are not touched.
            sectionsOfModel
                .Where(t => !t.OBJ_FlowDir.HasValue)
                .ForEach(t => t.OBJ_FlowDir = 1);
        }

        /// <summary>
        /// Queues every list of the model in its context without saving. Operators, equipment and
        /// participants go to the metadata context, and every other list goes to the user context.
        /// The caller must call SaveChanges on both afterwards.
        /// </summary>
        private static void AddImportedObjects(ValvariaModelImport model,
            UserDatabase userDatabase, MetaDatabase metaDatabase)
        {
            foreach (var job in model.Jobs)
            {
                userDatabase.Entity.JOB.AddObject(job);
            }

            foreach (var jobPx in model.Jobpxs)
            {
                userDatabase.Entity.JOBPX.AddObject(jobPx);
            }

            foreach (var project in model.Projects)
            {
                userDatabase.Entity.PROJECT.AddObject(project);
            }

            foreach (var userVersion in model.UserVersions)
            {
                userDatabase.Entity.USRVER.AddObject(userVersion);
            }

            foreach (var op in model.Operators)
            {
                metaDatabase.Entity.OPERATOR.AddObject(op);
            }

            foreach (var eqip in model.Equipments)
            {
                metaDatabase.Entity.EQUIPMENT.AddObject(eqip);
            }

            foreach (var part in model.Participants)
            {
                metaDatabase.Entity.PARTICIPANT.AddObject(part);
            }

            foreach (var loc in model.Locations)
            {
                userDatabase.Entity.LOCATION.AddObject(loc);
            }

            foreach (var node in model.Nodes)
            {
                userDatabase.Entity.NODE.AddObject(node);
            }

            foreach (var nodeInspection in model.NodeInspections)
            {
                userDatabase.Entity.NODINSP.AddObject(nodeInspection);
            }

            foreach (var nodeObs in model.NodeObservations)
            {
                userDatabase.Entity.NODOBS.AddObject(nodeObs);
            }

            foreach (var nodeObsMm in model.NodeObservationMedias)
            {
                userDatabase.Entity.NODOBSMM.AddObject(nodeObsMm);
            }

            foreach (var nodeStat in model.NodeStat)
            {
                userDatabase.Entity.NODSTAT.AddObject(nodeStat);
            }

            // Node parts whose NOP_Deleted is set are never added, so they are not written. Every
            // other list is added without filtering.
            foreach (var nodePart in model.NodeParts.Where(x => x.NOP_Deleted == null))
            {
                userDatabase.Entity.NODPART.AddObject(nodePart);
            }

            foreach (var nodeEntry in model.NodeEntries)
            {
                userDatabase.Entity.NODENTRY.AddObject(nodeEntry);
            }

            foreach (var section in model.Sections)
            {
                userDatabase.Entity.SECTION.AddObject(section);
            }

            foreach (var secInspection in model.SectionInspections)
            {
                userDatabase.Entity.SECINSP.AddObject(secInspection);
            }

            foreach (var secObs in model.SectionObservations)
            {
                userDatabase.Entity.SECOBS.AddObject(secObs);
            }

            foreach (var secObsMm in model.SectionMedias)
            {
                userDatabase.Entity.SECOBSMM.AddObject(secObsMm);
            }

            foreach (var secstat in model.SectionStat)
            {
                userDatabase.Entity.SECSTAT.AddObject(secstat);
            }

            foreach (var tas in model.TechnicalAssets)
            {
                userDatabase.Entity.TECHASST.AddObject(tas);
            }

            foreach (var nodBlg in model.NodeBuildings)
            {
                userDatabase.Entity.NODBLDG.AddObject(nodBlg);
            }

            foreach (var docu in model.Documents)
            {
                userDatabase.Entity.DOCU.AddObject(docu);
            }

            foreach (var sectionMeasurements in model.MeasurementSections)
            {
                userDatabase.Entity.SECMES.AddObject(sectionMeasurements);
            }

            foreach (var sectionMeasurementsPoint in model.MeasurementSectionPoints)
            {
                userDatabase.Entity.SECMP.AddObject(sectionMeasurementsPoint);
            }

            foreach (var nodeMeasurements in model.MeasurementNodes)
            {
                userDatabase.Entity.NODMES.AddObject(nodeMeasurements);
            }

            foreach (var nodeMeasurementsPoint in model.MeasurementNodePoints)
            {
                userDatabase.Entity.NODMP.AddObject(nodeMeasurementsPoint);
            }

            foreach (var usrList in model.UsrLists)
            {
                userDatabase.Entity.USRLIST.AddObject(usrList);
            }
        }

        /// <summary>
        ///     Speichert das Projekt mit Auslagerung bereits gespeicherter Daten in die
        ///     Datenbank sofern Schwelle überschritten
        ///     Um Schreiboperationen zu beschleunigen werden in Paketen von 2500 gespeichert
        ///     wobei Daten, die vor Schwelle 5000 geschrieben wurden aus ObjectContext
        ///     ausgelagert werden.
        /// </summary>
        /// <param name="model">ValvaRia-Model</param>
        /// <param name="userDatabase">Datenbank</param>
        /// <param name="metaDatabase"></param>
        private void SaveObjectWithReleasingSavedData(ValvariaModelImport model,
            UserDatabase userDatabase, MetaDatabase metaDatabase)
        {
            // These lists are added directly rather than in packages, as on the small path, and
            // are written by the SaveChanges calls below before any node package.
            foreach (var job in model.Jobs)
            {
                userDatabase.Entity.JOB.AddObject(job);
            }

            foreach (var jobPx in model.Jobpxs)
            {
                userDatabase.Entity.JOBPX.AddObject(jobPx);
            }

            foreach (var project in model.Projects)
            {
                userDatabase.Entity.PROJECT.AddObject(project);
            }

            foreach (var userVersion in model.UserVersions)
            {
                userDatabase.Entity.USRVER.AddObject(userVersion);
            }

            foreach (var op in model.Operators)
            {
                metaDatabase.Entity.OPERATOR.AddObject(op);
            }

            foreach (var eqip in model.Equipments)
            {
                metaDatabase.Entity.EQUIPMENT.AddObject(eqip);
            }

            foreach (var part in model.Participants)
            {
                metaDatabase.Entity.PARTICIPANT.AddObject(part);
            }

            // The metadata rows are written and that context disposed before any user table is
            // touched, so the metadata database is finished even if a later user package fails.
            metaDatabase.Entity.SaveChanges(false);
            metaDatabase.Dispose();

            // This save writes the jobs, job entries, projects and user versions before
            // SaveInPackages starts adding nodes and the other large tables.
            userDatabase.Entity.SaveChanges();
            SaveInPackages(userDatabase, BaseObjects<Node, NODE>.TABLE_NAME,
                model.Nodes);
            // After each table has gone through SaveInPackages, its model list is emptied so the
            // model no longer holds those entities while the next table is written. Entities of
            // the last unsaved package are still held by the context until a later save.
            model.Nodes.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeInspection, NODINSP>.TABLE_NAME, model.NodeInspections);
            model.NodeInspections.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeObservation, NODOBS>.TABLE_NAME, model.NodeObservations);
            model.NodeObservations.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeObsMM, NODOBSMM>.TABLE_NAME, model.NodeObservationMedias);
            model.NodeObservationMedias.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeStatistics, NODSTAT>.TABLE_NAME, model.NodeStat);
            model.NodeStat.Clear();
            // The same NOP_Deleted filter as on the small path applies. The Clear on the next line
            // then drops the filtered-out parts from the model as well.
            SaveInPackages(userDatabase, BaseObjects<NodePart, NODPART>.TABLE_NAME,
                model.NodeParts.Where(x => x.NOP_Deleted == null));
            model.NodeParts.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeEntry, NODENTRY>.TABLE_NAME, model.NodeEntries);
            model.NodeEntries.Clear();
            SaveInPackages(userDatabase, BaseObjects<Section, SECTION>.TABLE_NAME,
                model.Sections);
            model.Sections.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<SecInspection, SECINSP>.TABLE_NAME,
                model.SectionInspections);
            model.SectionInspections.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<SecObservation, SECOBS>.TABLE_NAME, model.SectionObservations);
            model.SectionObservations.Clear();
            SaveInPackages(userDatabase, BaseObjects<SecObsMM, SECOBSMM>.TABLE_NAME,
                model.SectionMedias);
            model.SectionMedias.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<SecStatistics, SECSTAT>.TABLE_NAME, model.SectionStat);
            model.SectionStat.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<TechAsset, TECHASST>.TABLE_NAME,
                model.TechnicalAssets);
            model.TechnicalAssets.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeBuilding, NODBLDG>.TABLE_NAME, model.NodeBuildings);
            model.NodeBuildings.Clear();
            SaveInPackages(userDatabase, BaseObjects<Docu, DOCU>.TABLE_NAME,
                model.Documents);
            model.Documents.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<SecMes, SECMES>.TABLE_NAME, model.MeasurementSections);
            model.MeasurementSections.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<SecMesPoint, SECMP>.TABLE_NAME,
                model.MeasurementSectionPoints);
            model.MeasurementSectionPoints.Clear();
            SaveInPackages(userDatabase, BaseObjects<NodeMes, NODMES>.TABLE_NAME,
                model.MeasurementNodes);
            model.MeasurementNodes.Clear();
            SaveInPackages(userDatabase,
                BaseObjects<NodeMesPoint, NODMP>.TABLE_NAME, model.MeasurementNodePoints);
            model.MeasurementNodePoints.Clear();
            // User lists are not packaged. They stay in the context and are written only by the
            // final save below.
            foreach (var usrList in model.UsrLists)
            {
                userDatabase.Entity.USRLIST.AddObject(usrList);
            }

            model.UsrLists.Clear();

            // The final save writes the user lists and every remainder below 2500 that
            // SaveInPackages left unsaved.
            userDatabase.Entity.SaveChanges(false);
            userDatabase.Dispose();
        }

        /// <summary>
        ///     Um Schreiboperationen zu beschleunigen werden in Paketen von 2500 gespeichert
        ///     wobei Daten, die vor Schwelle 5000 geschrieben wurden aus ObjectContext
        ///     ausgelagert werden.
        /// </summary>
        /// <param name="userDatabase">Datenbank</param>
        /// <param name="entitySetName">Zieltabelle</param>
        /// <param name="entities">Enitities der Zieltabelle</param>
        private static void SaveInPackages(UserDatabase userDatabase, string entitySetName,
            IEnumerable<EntityObject> entities)
        {
            var count = 0;
            foreach (var entity in entities)
            {
                // Only entities without an EntityKey are added and counted. Entities that already
                // have a key are passed over and do not count toward the 2500.
                if (entity.EntityKey == null)
                {
                    // The entity set is chosen by name, so any EntityObject list can share this
                    // method with the table name taken from BaseObjects.TABLE_NAME.
                    userDatabase.Entity.AddObject(entitySetName, entity);
                    count++;
                    // Speichern in Paketen
                    if (count >= 2500)
                    {
                        // SaveChanges(false) writes the package without accepting the changes in
                        // the context. The Clear call that follows, before count restarts, keeps
                        // the context from growing with every package.
                        userDatabase.Entity.SaveChanges(false);
                        userDatabase.Entity.Clear();
                        count = 0;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
