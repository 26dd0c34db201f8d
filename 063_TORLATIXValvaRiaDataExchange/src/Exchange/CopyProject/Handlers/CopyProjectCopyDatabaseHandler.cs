using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Threading;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers
{
    /// <summary>
    /// Copy database objects into the project.
    /// </summary>
    internal class CopyProjectCopyDatabaseHandler : DataExchangeHandler
    {
        #region Vars

        /// <summary>
        /// This is the number of nodes or sections added to the destination context before it is
        /// committed and cleared.
        /// </summary>
        private const int SAVE_AFTER_N_OBJECTS = 1000;
        private DataExchangeCopyProjectConfig config;
        private readonly HashSet<Guid> addedLocations = new HashSet<Guid>();
        private readonly HashSet<Guid> addedTechAsst = new HashSet<Guid>();

        #endregion

        #region Constructor

        /// <summary>
        /// Copy database objects into the project.
        /// </summary>
        /// <param name="successor">The subsequent chain of responsibility handler.</param>
        public CopyProjectCopyDatabaseHandler(DataExchangeHandler successor) : base(successor) { }

        #endregion

        #region Methods

        /// <summary>
        /// Handle the copy of the database.
        /// </summary>
        /// <param name="ctx">The data context.</param>
        protected override void HandleRequestInternal(DataExchangeContext ctx)
        {
            // Get the configuration.
            this.config = ctx.GetConfig<DataExchangeCopyProjectConfig>();

            // Copy the database.
            CopyMetaDatabase();
            // The user database must be copied after the meta database, because the project record
            // steps that follow read and rewrite the copied user data.
            CopyUserDatabase();


            // Save at the end.
            UpdateProjectMetaDbRelation();

            // Update reference.
            UpdateDocuReferencesToProject();

            // Copy all Rehabilitation catalogs.
            CopyRehabCatalogs();

            // Copy map data.
            CopyMapData();
        }

        /// <summary>
        /// Copy Rehabilitation catalogs.
        /// </summary>
        private void CopyRehabCatalogs()
        {
            // Path to original Rehab catalogs.
            string originalRehabCatalogsPath = Path.Combine(this.config.OriginalProjectPath, "Module\\Rehab");

            // Path to destination (new) project.
            string projectRehabCatalogsPath = Path.Combine(this.config.ProjectPath, "Module\\Rehab");

            // Copy folder.
            CoreLib.CopyDirectory(originalRehabCatalogsPath, projectRehabCatalogsPath);
        }

        /// <summary>
        /// Copy map data.
        /// </summary>
        private void CopyMapData()
        {
            // Path to original map path.
            string originalMapPath = Path.Combine(this.config.OriginalProjectPath, "Module\\Map");

            // Path to destination (new) map path.
            string projectMapPath = Path.Combine(this.config.ProjectPath, "Module\\Map");

            // Copy folder.
            CoreLib.CopyDirectory(originalMapPath, projectMapPath);

        }

        /// <summary>
        /// Update the key and path of the project.
        /// </summary>
        private void UpdateProjectMetaDbRelation()
        {
            // NOTE: If the copy will work on windows we encounter a race condition here that the db will be locked.
            // For this reason in test cases we need to invoke a wait. To be sure the db is unlocked.
            Thread.Sleep(250);

            // Open the user database.
            using (DataConnector connector = new DataConnector(this.config.DatabaseConnection.GetUserConnectorInfo()))
            using (UserDatabase database = new UserDatabase(new DataConnector(connector, "WCUSER")))
            {
                // Get a new PRJ_PK
                Guid newProjectId = Guid.NewGuid();

                // Fix project meta relation.
                PROJECT project = database.Entity.PROJECT.FirstOrDefault();
                // The project row is detached, given a new PRJ_PK and added again, so the save
                // inserts a second PROJECT row instead of updating the key of the first. The old
                // row is deleted once SECTION and NODE point at the new key.
                database.Entity.Detach(project);
                project.PRJ_PK = newProjectId;
                project.PRJ_MetaDatabaseType = this.config.DatabaseConnection.WcmetaDbType.ToString();
                project.PRJ_MetaDatabase = this.config.DatabaseConnection.WcmetaDatabase;
                project.PRJ_MetaServerOrPath = this.config.DatabaseConnection.WcmetaServer;
                project.PRJ_MetaUser = this.config.DatabaseConnection.WcmetaUsername;
                project.PRJ_MetaPassword = this.config.DatabaseConnection.WcmetaPassword;
                project.PRJ_Key = Guid.NewGuid().ToString();

                // Set the project path.
                project.PRJ_Path = this.config.ProjectPath;
                // For ODBC_Address and SQLite meta databases, PRJ_MetaService is cleared. For
                // other meta types the value copied from the source project is kept.
                if (this.config.DatabaseConnection.WcmetaDbType == DatabaseType.ODBC_Address ||
                    this.config.DatabaseConnection.WcmetaDbType == DatabaseType.SQLite)
                {
                    project.PRJ_MetaService = null;
                }

                // Add the new project.
                database.Entity.PROJECT.AddObject(project);

                // Save project.
                database.Entity.SaveChanges();

                // Update the PRJ_PK reference for each entity.
                if (this.config.DatabaseConnection.WcuserDbType == DatabaseType.Oracle)
                {
                    // On Oracle the Guid is written as a RAW string literal. Every SECTION and
                    // NODE row is repointed without a WHERE clause, which relies on the copied
                    // database holding exactly one project.
                    database.Entity.ExecuteStoreCommand("UPDATE \"SECTION\" SET \"OBJ_Project_FK\" = '" + CoreLib.ToRAWString(newProjectId) + "'");
                    database.Entity.ExecuteStoreCommand("UPDATE \"NODE\" SET \"OBJ_Project_FK\" = '" + CoreLib.ToRAWString(newProjectId) + "'");
                }
                else
                {
                    // For other providers the Guid is passed as a store command parameter ({0})
                    // instead of being built into the SQL text.
                    database.Entity.ExecuteStoreCommand("UPDATE SECTION SET OBJ_Project_FK = {0}", newProjectId);
                    database.Entity.ExecuteStoreCommand("UPDATE NODE SET OBJ_Project_FK = {0}", newProjectId);
                }

                // Delete all other projects as well.
                database.Entity.PROJECT.DeleteObject(database.Entity.PROJECT.FirstOrDefault(x => x.PRJ_PK != newProjectId));

                // Save project.
                database.Entity.SaveChanges();

                // Update the PRJ_Key
                if (this.config.DatabaseConnection.WcuserDbType == DatabaseType.Oracle)
                {
                    // PRJ_Key gets the project name only after the old project row is gone. Every
                    // PROJECT row is updated, so this touches just the new record.
                    database.Entity.ExecuteStoreCommand("UPDATE \"PROJECT\" SET \"PRJ_Key\" = {0}", this.config.ProjectName);
                }
                else
                {
                    database.Entity.ExecuteStoreCommand("UPDATE PROJECT SET PRJ_Key = {0}", this.config.ProjectName);
                }

                // Final save.
                database.Entity.SaveChanges();
            }
        }

        /// <summary>
        /// Copy the meta database.
        /// </summary>
        private void CopyMetaDatabase()
        {
            // This replaces the destination meta database with a copy of the original, using the
            // system database given by the application environment.
            using (DataConnector connector = new DataConnector(this.config.DatabaseConnection.GetMetaConnectorInfo()))
            using (MetaDatabase database = new MetaDatabase(new DataConnector(connector, "WCMETA")))
            {
                // Copy the files from the existing database to the new one.
                database.CopyFrom(new DataConnector(this.config.OriginalDatabaseConnection.GetMetaConnectorInfo()), TORLATIXCommon.Application.Environment.SystemDatabase);
            }
        }

        /// <summary>
        /// Copy the user database.
        /// </summary>
        private void CopyUserDatabase()
        {
            // The fast path copies the whole user database in one step. It applies only when there
            // is no filter, all object kinds are selected, inspection data and media are both
            // included, and no per-record callback is set; any of these forces the slower
            // entity-by-entity copy.
            using (DataConnector connector = new DataConnector(this.config.DatabaseConnection.GetUserConnectorInfo()))
            using (UserDatabase destDatabase = new UserDatabase(new DataConnector(connector, "WCUSER")))
            {
                // If there are no filter or empty export definition, and all objects, and everything is copied, do not take long road through reading, just copy.
                if (!this.config.ExportQueriesDefinition.HasFilter &&
                    this.config.LimitExportedData == LimitExportedData.All &&
                    this.config.CopyInspectionData &&
                    this.config.CopyMediaFiles &&
                    this.config.AfterRecordContextChanged == null) // <<-- this uses the other way... but is really slow. Very useful for waiting screen. Performance hit is very low on 90k item export.
                {
                    // Copy the files from the existing database to the new one.
                    destDatabase.CopyFrom(new DataConnector(this.config.OriginalDatabaseConnection.GetUserConnectorInfo()), TORLATIXCommon.Application.Environment.SystemDatabase);

                    // Done.
                    return;
                }
                else
                {
                    // Disable variable track changes.
                    destDatabase.ChangeTracking(true);
                }

                // Open the source database.
                using (DataConnector srcConnector = new DataConnector(this.config.OriginalDatabaseConnection.GetUserConnectorInfo()))
                using (UserDatabase srcDatabase = new UserDatabase(new DataConnector(srcConnector, "WCUSER")))
                {
                    // Disable variable track changes.
                    srcDatabase.ChangeTracking(true);

                    // Open the Meta database from the source.
                    using (DataConnector metaConnector = new DataConnector(this.config.OriginalDatabaseConnection.GetMetaConnectorInfo()))
                    using (MetaDatabase metaDatabase = new MetaDatabase(new DataConnector(metaConnector, "WCMETA")))
                    {
                        // Get query definitions.
                        VxFilterExportQueries filterQueries = this.PrepareExportQueries(srcDatabase.Entity, metaDatabase.Entity);
                        // Sorting by OBJ_SortOrder makes the sequential counters in CopyNodeEx and
                        // CopySectionEx renumber objects in their original order. Example: sort
                        // orders 5, 9, 20 become 1, 2, 3.
                        this.AddSortingBySortOrder(filterQueries);

                        // Copy the database with the inspection.
                        this.CopyUserDataBaseWithFilter(destDatabase, srcDatabase, filterQueries);
                    }
                }
            }
        }

        /// <summary>
        /// Adds sorting.
        /// </summary>
        /// <param name="filterQueries">The filter queries.</param>
        private void AddSortingBySortOrder(VxFilterExportQueries filterQueries)
        {
            // Sorting by OBJ_SortOrder
            filterQueries.SectionQuery.AppendQuery(x =>
            {
                // The ordering is appended to the query's existing filter rather than replacing
                // it.
                return (from s in x
                        orderby s.OBJ_SortOrder
                        select s);
            });

            filterQueries.LateralQuery.AppendQuery(x =>
            {
                return (from l in x
                        orderby l.OBJ_SortOrder
                        select l);
            });

            filterQueries.NodeQuery.AppendQuery(x =>
            {
                return (from n in x
                        orderby n.OBJ_SortOrder
                        select n);

            });
        }

        /// <summary>
        /// Update the references on the DOCU table to point to the new project.
        /// </summary>
        private void UpdateDocuReferencesToProject()
        {
            // Open the user database.
            using (DataConnector connector = new DataConnector(this.config.DatabaseConnection.GetUserConnectorInfo()))
            using (UserDatabase database = new UserDatabase(new DataConnector(connector, "WCUSER")))
            {
                // Get the project.
                Guid prjPk = database.Entity.PROJECT.FirstOrDefault()?.PRJ_PK ?? Guid.Empty;

                // An empty user database yields Guid.Empty, and then no document is touched.
                if (prjPk != Guid.Empty)
                {
                    // Get the project table id
                    Guid projectTableId = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetTableId("PROJECT");

                    // Fix project docu relation.
                    foreach (DOCU docu in database.Entity.DOCU.Where(x => x.DOC_TableDir_REF == projectTableId))
                    {
                        // Project-level documents are re-pointed at the single remaining project
                        // key, which UpdateProjectMetaDbRelation replaced with a new Guid.
                        docu.DOC_Record_REF = prjPk;
                    }
                    database.Entity.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Copy user database with inspections.
        /// </summary>
        /// <param name="destDatabase">Destination database.</param>
        /// <param name="srcDatabase">Source database.</param>
        /// <param name="filterQueries">The query definitions with filter.</param>
        private void CopyUserDataBaseWithFilter(UserDatabase destDatabase, UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            // Read the projects -- destination is copy of source, so we can fit first() here.
            PROJECT project = srcDatabase.Entity.PROJECT.FirstOrDefault();

            // Save the original project path for relative attachments.
            this.config.OriginalProjectPath = project.PRJ_Path;

            // Reset the project id.
            project.PRJ_PK = Guid.NewGuid();

            // Copy the project first.
            this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "PROJECT", entityObject: project);

            // Commit the project first.
            destDatabase.Commit();

            // Copy the USR tables
            this.CopyUSRTables(destDatabase, srcDatabase);

            // Copy job related tables.
            this.CopyJobRelatedTables(destDatabase, srcDatabase, filterQueries);

            // Copy the nodes.
            this.CopyNodeRelatedTables(destDatabase, srcDatabase, filterQueries);

            // Copy the sections.
            this.CopySectionRelatedTables(destDatabase, srcDatabase, filterQueries);

            // Copy Documents
            this.CopyDocu(destDatabase, srcDatabase, filterQueries);
        }

        /// <summary>
        /// Copy the media.
        /// </summary>
        private void CopyDocu(TORLATIX.ValvaRia.Database.UserDatabase destDatabase, TORLATIX.ValvaRia.Database.UserDatabase srcDatabase, TORLATIX.ValvaRia.DataExchange.Base.Filter.VxFilterExportQueries filterQueries)
        {

            // All ids of objects to copy, starting with the projects.
            HashSet<Guid> objectPks = new HashSet<Guid>(srcDatabase.Entity.PROJECT.Select(t => t.PRJ_PK));

            // Sections, lateral
            objectPks.AddRange(destDatabase.Entity.SECTION.Where(s => (s.OBJ_Deleted == null)).Select(t => t.OBJ_PK));

            // Sections, lateral inspections
            objectPks.AddRange(destDatabase.Entity.SECINSP.Where(i => (i.INS_Deleted == null)).Select(t => t.INS_PK));

            // Sections, lateral observations
            objectPks.AddRange(destDatabase.Entity.SECOBS.Where(o => (o.OBS_Deleted == null)).Select(t => t.OBS_PK));

            // Sections, lateral observations media
            objectPks.AddRange(destDatabase.Entity.SECOBSMM.Where(m => (m.OMM_Deleted == null)).Select(t => t.OMM_PK));

            // Sections, lateral measurements
            objectPks.AddRange(destDatabase.Entity.SECMES.Where(m => (m.MES_Deleted == null)).Select(t => t.MES_PK));

            // Nodes all
            objectPks.AddRange(destDatabase.Entity.NODE.Where(n => (n.OBJ_Deleted == null)).Select(t => t.OBJ_PK));

            // Nodes, inspections
            objectPks.AddRange(destDatabase.Entity.NODINSP.Where(i => (i.INS_Deleted == null)).Select(t => t.INS_PK));

            // Nodes, observations
            objectPks.AddRange(destDatabase.Entity.NODOBS.Where(o => (o.OBS_Deleted == null)).Select(t => t.OBS_PK));

            // Nodes, observations media
            objectPks.AddRange(destDatabase.Entity.NODOBSMM.Where(o => (o.OMM_Deleted == null)).Select(t => t.OMM_PK));

            // Nodes, measurement
            objectPks.AddRange(destDatabase.Entity.NODMES.Where(m => (m.MES_Deleted == null)).Select(t => t.MES_PK));

            // Nodes, entry
            objectPks.AddRange(destDatabase.Entity.NODENTRY.Where(e => (e.NOE_Deleted == null)).Select(t => t.NOE_PK));

            // Nodes, part
            objectPks.AddRange(destDatabase.Entity.NODPART.Where(p => (p.NOP_Deleted == null)).Select(t => t.NOP_PK));

            // Jobs
            objectPks.AddRange(destDatabase.Entity.JOB.Where(j => (j.JOB_Deleted == null)).Select(t => t.JOB_PK));

            // Job variables
            objectPks.AddRange(destDatabase.Entity.JOBVAR.Where(v => (v.JV_Deleted == null)).Select(t => t.JV_PK));

            // Job positions
            objectPks.AddRange(destDatabase.Entity.JOBPOS.Where(p => (p.POS_Deleted == null)).Select(t => t.POS_PK));

            // Job invoices
            objectPks.AddRange(destDatabase.Entity.JOBINVOICE.Where(i => (i.JI_Deleted == null)).Select(t => t.JI_PK));

            // Job position media
            objectPks.AddRange(destDatabase.Entity.JOBPOSMM.Where(m => (m.OMM_Deleted == null)).Select(t => t.OMM_PK));

            // Job invoice positions
            objectPks.AddRange(destDatabase.Entity.JOBINVPOS.Where(p => (p.POS_Deleted == null)).Select(t => t.POS_PK));

            // Enumerate it one by one to not override entity some how...
            foreach (var t in (from t in srcDatabase.Entity.DOCU
                         where (t.DOC_Record_REF != null
                                && t.DOC_Deleted == null)
                         select t))
            {
                // Only documents whose record was copied into the destination, or that belong to
                // the source project, are copied. Documents of filtered-out objects are left
                // behind.
                if (objectPks.Contains(t.DOC_Record_REF.Value))
                {
                    // We want to copy all media...
                    if (t.DOC_Type != "PRJ_PI" || this.config.CopyMediaFiles)
                    {
                        this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "DOCU", entityObject: t);
                    }
                }
            }
        }

        /// <summary>
        /// Copy node.
        /// </summary>
        private void CopyNodeRelatedTables(UserDatabase destDatabase, UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            // Counts nodes since the last commit, so the destination context is flushed and
            // cleared every SAVE_AFTER_N_OBJECTS (1000) nodes to keep memory bounded.
            int ct = 0;

            // Get the filtered nodes.
            List<NODE> nodes = filterQueries.NodeQuery.ExecuteQuery(true, -1, -1).DistinctBy(x => x.OBJ_PK).ToList();

            // Get the queries.
            List<NODINSP> filteredInspections = null;
            ObjectSet<NODSTAT> statistics = null;
            ObjectSet<NODOBS> observations = null;
            ObjectSet<NODOBSMM> observationMedias = null;
            ObjectSet<NODMES> measurements = null;
            ObjectSet<NODMP> measurementPositions = null;

            if (this.config.CopyInspectionData)
            {
                // When no node inspection filter exists, every NODINSP row is loaded into memory
                // and then matched to each node below.
                filteredInspections = filterQueries.NodeInspectionQuery?.ExecuteQuery(true, -1, -1) ?? srcDatabase.Entity.NODINSP.ToList();
                statistics = srcDatabase.Entity.NODSTAT;
                observations = srcDatabase.Entity.NODOBS;
                measurements = srcDatabase.Entity.NODMES;
                measurementPositions = srcDatabase.Entity.NODMP;
                observationMedias = srcDatabase.Entity.NODOBSMM;
            }

            // Buildings, entries and parts are copied whether or not inspection data is included.
            ObjectSet<NODBLDG> buildings = srcDatabase.Entity.NODBLDG;
            ObjectSet<NODENTRY> entries = srcDatabase.Entity.NODENTRY;
            ObjectSet<NODPART> parts = srcDatabase.Entity.NODPART;


            // Simple progress update.
            if (this.config.ActionAsSimpleProgress && this.config.AfterRecordContextChanged != null)
            {
                this.config.AfterRecordContextChanged(this, "Exporting node tree...", null);
            }

            // Copy every node.
            int nodeCounter = 0;
            // The nodes were made distinct by OBJ_PK above, because the same node added twice
            // would fail on insert.
            foreach (var node in nodes)
            {
                // Create a list of all item containers.
                List<ItemContainer> inspectionList = new List<ItemContainer>();

                // Copy each item
                foreach (var buildItem in buildings.Where(r => r.NOB_Node_FK == node.OBJ_PK))
                {
                    this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "NODBLDG", entityObject: buildItem);
                }

                // Copy each item
                foreach (var entryItem in entries.Where(r => r.NOE_Node_FK == node.OBJ_PK))
                {
                    this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "NODENTRY", entityObject: entryItem);
                }

                // Copy each item
                foreach (var partItem in parts.Where(r => r.NOP_Node_FK == node.OBJ_PK))
                {
                    this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "NODPART", entityObject: partItem);
                }

                // Copy each inspection
                if (this.config.CopyInspectionData)
                {
                    // Get the targeted inspections.
                    foreach (var inspection in filteredInspections.Where(r => r.INS_Node_FK == node.OBJ_PK && r.INS_Deleted == null).ToList())
                    {
                        // Container for object building.
                        ItemContainer inspectionContainer = new ItemContainer();
                        inspectionContainer.Parent = inspection;

                        // Copy each item statistic
                        foreach (var item in statistics.Where(r => r.STA_Inspection_FK == inspection.INS_PK))
                        {
                            inspectionContainer.Statistics.Add(item);
                        }

                        // Copy each item observation
                        foreach (NODOBS item in observations.Where(r => r.OBS_Inspection_FK == inspection.INS_PK && r.OBS_Deleted == null).ToList())
                        {
                            // Create a container.
                            ItemContainer observationContainer = new ItemContainer();
                            observationContainer.Parent = item;
                            inspectionContainer.Childs.Add(observationContainer);

                            // Copy each different object
                            foreach (NODOBSMM Media in observationMedias.Where(r => r.OMM_Observation_FK == item.OBS_PK && r.OMM_Deleted == null).ToList())
                            {
                                // Create a container.
                                ItemContainer observationMediaContainer = new ItemContainer();
                                observationMediaContainer.Parent = Media;
                                observationContainer.Childs.Add(observationMediaContainer);
                            }
                        }

                        // Copy each item measurement
                        foreach (NODMES item in measurements.Where(r => r.MES_Inspection_FK == (Guid?)inspection.INS_PK).ToList())
                        {
                            // Create a container.
                            ItemContainer measurementNposContainer = new ItemContainer();
                            measurementNposContainer.Parent = item;
                            inspectionContainer.Childs.Add(measurementNposContainer);

                            // Copy each different object
                            foreach (NODMP mp in measurementPositions.Where(r => r.MP_Measurement_FK == item.MES_PK))
                            {
                                // Create a container.
                                ItemContainer measurementNposMpContainer = new ItemContainer();
                                measurementNposMpContainer.Parent = mp;
                                measurementNposContainer.Childs.Add(measurementNposMpContainer);
                            }
                        }

                        // Append the container.
                        inspectionList.Add(inspectionContainer);
                    }
                }

                // Copy the node item.
                this.CopyNodeEx(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, node: node, order: ++nodeCounter, inspectionList);
                // After each batch commit the context is cleared, so the next batch starts empty.
                // If a commit did not execute, it is rolled back before clearing, and that batch's
                // rows are dropped.
                ct++;
                if (ct >= SAVE_AFTER_N_OBJECTS)
                {
                    destDatabase.Commit();
                    if (!destDatabase.CurrentState.Executed)
                    {
                        destDatabase.Rollback();
                    }
                    destDatabase.Clear();
                    ct = 0;
                }

            }
            // This final commit flushes the remainder of the batch. Example: 2500 nodes give
            // commits at 1000, at 2000 and here for the last 500.
            destDatabase.Commit();
            if (!destDatabase.CurrentState.Executed)
            {
                destDatabase.Rollback();
            }
            destDatabase.Clear();
        }

        /// <summary>
        /// Copy section.
        /// </summary>
        private void CopySectionRelatedTables(UserDatabase destDatabase, UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            // Simple progress update.
            if (this.config.ActionAsSimpleProgress && this.config.AfterRecordContextChanged != null)
            {
                this.config.AfterRecordContextChanged(this, "Exporting section tree...", null);
            }

            // Copy main track.
            List<SECTION> mainTrackObjects = filterQueries.SectionQuery.ExecuteQuery(true, -1, -1).ToList();
            List<SECINSP> mainTrackInspections = new List<SECINSP>();
            // Inspections are queried only when there are sections. An empty list makes the
            // overload fall back to reading the inspections of the given sections directly.
            if (mainTrackObjects.Count > 0)
            {
                mainTrackInspections = filterQueries.SectionInspectionQuery?.ExecuteQuery(true, -1, -1) ?? new List<SECINSP>();
            }
            this.CopySectionRelatedTables(
                destDatabase,
                srcDatabase,
                mainTrackObjects.DistinctBy(t => t.OBJ_PK).ToList(),
                mainTrackInspections.DistinctBy(t => t.INS_PK).ToList());

            // Simple progress update.
            if (this.config.ActionAsSimpleProgress && this.config.AfterRecordContextChanged != null)
            {
                this.config.AfterRecordContextChanged(this, "Exporting lateral tree...", null);
            }

            // Copy lateral
            List<SECTION> lateralObjects = filterQueries.LateralQuery.ExecuteQuery(true, -1, -1).ToList();
            List<SECINSP> lateralInspections = new List<SECINSP>();
            if (lateralObjects.Count > 0)
            {
                lateralInspections = filterQueries.LateralInspectionQuery?.ExecuteQuery(true, -1, -1) ?? new List<SECINSP>();
            }
            this.CopySectionRelatedTables(
                destDatabase,
                srcDatabase,
                lateralObjects.DistinctBy(t => t.OBJ_PK).ToList(),
                lateralInspections.DistinctBy(t => t.INS_PK).ToList());
        }

        /// <summary>
        /// Copy the given sections including their inspections.
        /// </summary>
        /// <param name="destDatabase">Destination database.</param>
        /// <param name="srcDatabase">Source database.</param>
        /// <param name="itemsToCopy">The sections to copy.</param>
        /// <param name="inspections">The inspections to copy.</param>
        private void CopySectionRelatedTables(UserDatabase destDatabase, UserDatabase srcDatabase, List<SECTION> itemsToCopy, List<SECINSP> inspections)
        {
            // Fix col isolation
            if (inspections == null || inspections.Count == 0)
            {

                // No inspections, but have some itemsToCopy, just handle inspections for corresponding section(s)
                var sectPks = itemsToCopy.Select(x => x.OBJ_PK).ToList();
                // This fallback loads only the non-deleted inspections of the given sections, so
                // the copy has the inspections that belong to the copied objects.
                inspections = srcDatabase.Entity.SECINSP.Where(t => t.INS_Deleted == null && sectPks.Contains(t.INS_Section_FK)).ToList();
            }

            // Create counter for save.
            int ct = 0;

            // Declare object handler.
            List<SECINSP> filteredInspections = null;
            ObjectSet<SECSTAT> statistics = null;
            ObjectSet<SECOBS> observations = null;
            ObjectSet<SECOBSMM> observationMedias = null;
            ObjectSet<SECMES> measurements = null;
            ObjectSet<SECMP> measurementPositions = null;

            if (this.config.CopyInspectionData)
            {
                filteredInspections = inspections;
                statistics = srcDatabase.Entity.SECSTAT;
                observations = srcDatabase.Entity.SECOBS;
                measurements = srcDatabase.Entity.SECMES;
                measurementPositions = srcDatabase.Entity.SECMP;
                observationMedias = srcDatabase.Entity.SECOBSMM;
            }

            // The sort order restarts at 1 for each call, so main track and laterals are numbered
            // separately.
            int sectionCounter = 0;
            foreach (var section in itemsToCopy)
            {
                // Create a list of all item containers.
                List<ItemContainer> inspectionList = new List<ItemContainer>();

                // Copy each inspection.
                if (this.config.CopyInspectionData)
                {
                    // Get the targeted inspections.
                    foreach (SECINSP inspection in filteredInspections.Where(r => r.INS_Section_FK == section.OBJ_PK && r.INS_Deleted == null).ToList())
                    {
                        // Container for object building.
                        ItemContainer inspectionContainer = new ItemContainer();
                        inspectionContainer.Parent = inspection;

                        // Copy each item statistic
                        foreach (SECSTAT item in statistics.Where(r => r.STA_Inspection_FK == inspection.INS_PK).ToList())
                        {
                            inspectionContainer.Statistics.Add(item);
                        }

                        // Copy each item observation
                        foreach (SECOBS item in observations.Where(r => r.OBS_Inspection_FK == inspection.INS_PK && r.OBS_Deleted == null).ToList())
                        {
                            // Create a container.
                            ItemContainer observationContainer = new ItemContainer();
                            observationContainer.Parent = item;
                            inspectionContainer.Childs.Add(observationContainer);

                            // Copy each different object
                            foreach (SECOBSMM Media in observationMedias.Where(r => r.OMM_Observation_FK == item.OBS_PK && r.OMM_Deleted == null).ToList())
                            {
                                // Create a container.
                                ItemContainer observationMediaContainer = new ItemContainer();
                                observationMediaContainer.Parent = Media;
                                observationContainer.Childs.Add(observationMediaContainer);
                            }
                        }

                        // Copy each item measurement
                        foreach (SECMES item in measurements.Where(r => r.MES_Inspection_FK == (Guid?)inspection.INS_PK).ToList())
                        {
                            // Create a container.
                            ItemContainer measurementNposContainer = new ItemContainer();
                            measurementNposContainer.Parent = item;
                            inspectionContainer.Childs.Add(measurementNposContainer);

                            // Copy each different object
                            foreach (SECMP mp in measurementPositions.Where(r => r.MP_Measurement_FK == item.MES_PK))
                            {
                                // Create a container.
                                ItemContainer measurementNposMpContainer = new ItemContainer();
                                measurementNposMpContainer.Parent = mp;
                                measurementNposContainer.Childs.Add(measurementNposMpContainer);
                            }
                        }

                        // Append the container.
                        inspectionList.Add(inspectionContainer);
                    }
                }

                // Copy the section item.
                this.CopySectionEx(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, section: section, order: ++sectionCounter, inspectionList);
                ct++;
                if (ct >= SAVE_AFTER_N_OBJECTS)
                {
                    destDatabase.Commit();
                    if (!destDatabase.CurrentState.Executed)
                    {
                        destDatabase.Rollback();
                    }
                    destDatabase.Clear();
                    ct = 0;
                }
            }
            // Unlike the node path, this final commit has no rollback or clear, so the tracked
            // entities remain in the destination context for the lateral pass and for CopyDocu.
            destDatabase.Commit();
        }

        /// <summary>
        /// The user template, symbol, list, class and column tables are copied in full, unfiltered,
        /// before the job, node and section data. The caller then commits them together with the
        /// job tables.
        /// </summary>
        private void CopyUSRTables(UserDatabase destDatabase, UserDatabase srcDatabase)
        {
            // Copy Template Table
            foreach (USRTPL templ in srcDatabase.Entity.USRTPL)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRTPL", entityObject: templ);
            }

            // Copy Symbol Table
            foreach (USRSYMBOL symbol in srcDatabase.Entity.USRSYMBOL)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRSYMBOL", entityObject: symbol);
            }

            // Copy List Table
            foreach (USRLIST list in srcDatabase.Entity.USRLIST)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRLIST", entityObject: list);
            }

            // Copy Class Table
            foreach (USRCLASS matrixClass in srcDatabase.Entity.USRCLASS)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRCLASS", entityObject: matrixClass);
            }

            // Copy ColExt Table
            foreach (USRCOLEXT colExt in srcDatabase.Entity.USRCOLEXT)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRCOLEXT", entityObject: colExt);
            }

            // Copy ColCond Table
            foreach (USRCOLCOND colCond in srcDatabase.Entity.USRCOLCOND)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRCOLCOND", entityObject: colCond);
            }

            // Copy Col Table
            foreach (USRCOL usrCol in srcDatabase.Entity.USRCOL)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "USRCOL", entityObject: usrCol);
            }
        }

        /// <summary>
        /// Gets relative job pks for the export 
        /// </summary>
        /// <param name="filterQueries"></param>
        private static List<Guid> GetRelatedJobPks(UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            // Job keys are gathered from the inspections of each object kind. An inspection filter
            // is used only when its object query returns rows.
            var ret = new List<Guid>();
            // Sections
            if (filterQueries.SectionQuery?.ExecuteQuery(true, -1, -1).Count > 0) 
            {
                var jobList = filterQueries.SectionInspectionQuery?.ExecuteRefKeyQuery("INS_Job_FK");
                if (jobList != null && jobList.Count() > 0)
                {
                    ret.AddRange(jobList);
                }
            }
            // Laterals
            if (filterQueries.LateralQuery?.ExecuteQuery(true, -1, -1).Count > 0) 
            {
                var jobList = filterQueries.LateralInspectionQuery?.ExecuteRefKeyQuery("INS_Job_FK");
                if (jobList != null && jobList.Count() > 0)
                {
                    ret.AddRange(jobList);
                }
            }
            // Nodes
            if (filterQueries.NodeQuery?.ExecuteQuery(true, -1, -1).Count > 0)
            {
                var jobList = filterQueries.NodeInspectionQuery?.ExecuteRefKeyQuery("INS_Job_FK");
                if (jobList != null && jobList.Count() > 0)
                {
                    ret.AddRange(jobList);
                }
            }

            // if we don't have any job, we should export at least one default job record for the object 
            // or first job in the system for empty network/project
            if (ret.Count == 0 || !srcDatabase.Entity.JOB.Any(t => ret.Contains(t.JOB_PK) && t.JOB_Type == "TVI"))
                ret.AddRange(srcDatabase.Entity.JOB.Where(t => t.JOB_IsDefault == true && t.JOB_Type == "TVI").Select(t => t.JOB_PK));

            // last effort
            if (ret.Count == 0)
            {
                // No job is added here if no TVI job matches the condition.
                JOB firstJob = srcDatabase.Entity.JOB.FirstOrDefault(t => t.JOB_Type == "TVI" && t.JOB_Deleted == null);
                if (firstJob != null)
                {
                    ret.Add(firstJob.JOB_PK);
                }
            }

            // Add all positions that used some of exproted Pk
            var relatedPosPks = GetRelatedJobPosPks(srcDatabase, filterQueries);
            ret.AddRange(srcDatabase.Entity.JOBPOS.Where(t => t.POS_Deleted == null && relatedPosPks.Contains(t.POS_PK)).Select(t => t.POS_Job_FK).Distinct().ToList());

            ret = ret.Distinct().ToList();
            return ret;

        }

        /// <summary>
        /// Gets job positions PKs related to export of inspections 
        /// </summary>
        private static List<Guid> GetRelatedJobPosPks(UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            var ret = new List<Guid>();
            List<Guid> sectionPks = null;
            // An explicit JobPos filter takes precedence. Only without one are positions derived
            // from the filtered inspections through POS_Inspection_REF.
            List<Guid> candidatePks = filterQueries.JobPosQuery?.ExecuteKeyQuery();
            if (candidatePks?.Count > 0)
            {
                ret.AddRange(candidatePks);
            }
            else
            {
                sectionPks = filterQueries.SectionInspectionQuery?.ExecuteKeyQuery();
                if (sectionPks?.Count > 0)
                {
                    ret.AddRange(srcDatabase.Entity.JOBPOS.Where(t => t.POS_Inspection_REF != null && sectionPks.Contains(t.POS_Inspection_REF.Value)).Select(t => t.POS_PK));
                }
                sectionPks = filterQueries.LateralInspectionQuery?.ExecuteKeyQuery();
                if (sectionPks?.Count > 0)
                {
                    ret.AddRange(srcDatabase.Entity.JOBPOS.Where(t => t.POS_Inspection_REF != null && sectionPks.Contains(t.POS_Inspection_REF.Value)).Select(t => t.POS_PK));
                }
                sectionPks = filterQueries.NodeInspectionQuery?.ExecuteKeyQuery(); 
                if (sectionPks?.Count > 0)
                {
                    ret.AddRange(srcDatabase.Entity.JOBPOS.Where(t => t.POS_Inspection_REF != null && sectionPks.Contains(t.POS_Inspection_REF.Value)).Select(t => t.POS_PK));
                }

                ret = ret.Distinct().ToList();
            }
            return ret;
        }

        /// <summary>
        /// Copy part of database related to jobs 
        /// </summary>
        private void CopyJobRelatedTables(UserDatabase destDatabase, UserDatabase srcDatabase, VxFilterExportQueries filterQueries)
        {
            // Technical assistance rows are copied unfiltered.
            var techAsst = srcDatabase.Entity.TECHASST;

            var jobPks = GetRelatedJobPks(srcDatabase, filterQueries); 
            var jobs = jobPks != null ? srcDatabase.Entity.JOB.Where(t => jobPks.Contains(t.JOB_PK)) : srcDatabase.Entity.JOB;

            var jobVars = jobPks != null ? srcDatabase.Entity.JOBVAR.Where(t => t.JV_Job_FK != null && jobPks.Contains(t.JV_Job_FK.Value)) : srcDatabase.Entity.JOBVAR;

            var jobPosPks = GetRelatedJobPosPks(srcDatabase, filterQueries);

            // JOBPOS must be exported before JOBPX. JOBPX may link to POS records with JPX_Position_FK 
            // (participant's decision on a specific finding position), and those POS records must already exist in the target database.
            var jobPosQuery = jobPosPks?.Count > 0 ? srcDatabase.Entity.JOBPOS.Where(t => jobPosPks.Contains(t.POS_PK))
                : jobPks?.Count > 0 ? srcDatabase.Entity.JOBPOS.Where(t => jobPks.Contains(t.POS_Job_FK)) : srcDatabase.Entity.JOBPOS;

            // remove duplicities 
            IEnumerable<JOBPX> jobPx = jobPks != null
                ? srcDatabase.Entity.JOBPX.Where(t => jobPks.Contains(t.JPX_Job_FK)).ToList().GroupBy(x => new { x.JPX_Job_FK, x.JPX_Participant_REF }).Select(x => x.FirstOrDefault())
                : srcDatabase.Entity.JOBPX;

            // Already Distinct by def.
            var jobInvoice = jobPks != null ? srcDatabase.Entity.JOBINVOICE.Where(t => jobPks.Contains(t.JI_Job_FK)) : srcDatabase.Entity.JOBINVOICE;
            // The invoice keys are materialised first, so the invoice positions can be filtered
            // with a plain list Contains.
            var invoicePks = jobPks != null ? jobInvoice.Select(t => t.JI_PK).ToList() : null;
            var jobInvPos = jobPks != null ? srcDatabase.Entity.JOBINVPOS.Where(t => invoicePks.Contains(t.POS_JobInvoice_FK)) : srcDatabase.Entity.JOBINVPOS;

            // Copy TECH_ASST table
            foreach (TECHASST item in techAsst)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "TECHASST", entityObject: item);
            }
            
            // Copy JOB table
            foreach (JOB item in jobs)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOB", entityObject: item);
            }

            // Copy JOBVAR table
            foreach (JOBVAR item in jobVars)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOBVAR", entityObject: item);
            }

            // Copy JOBPOS table
            foreach (JOBPOS item in jobPosQuery)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOBPOS", entityObject: item);
            }
            
            // Copy JOBPX table
            foreach (JOBPX item in jobPx)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOBPX", entityObject: item);
            }
            
            // Copy JOBINVOICE table
            foreach (JOBINVOICE item in jobInvoice)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOBINVOICE", entityObject: item);
            }
            
            // Copy JOBINVPOS table
            foreach (JOBINVPOS item in jobInvPos)
            {
                this.ChangeContext(destEntity: destDatabase.Entity, srcEntity: srcDatabase.Entity, tableName: "JOBINVPOS", entityObject: item);
            }

            // Commit
            destDatabase.Commit();
            // Everything added since the project commit is committed here in one save: the USR
            // tables and all job tables.
            if (!destDatabase.CurrentState.Executed)
            {
                destDatabase.Rollback();
            }
            destDatabase.Clear();
        }

        /// <summary>
        /// Copy a complete section node including all inspections.
        /// </summary>
        /// <param name="destEntity"></param>
        /// <param name="srcEntity"></param>
        /// <param name="section"></param>
        /// <param name="order"></param>
        /// <param name="inspectionList"></param>
        private void CopySectionEx(WCUSEREntities destEntity, WCUSEREntities srcEntity, SECTION section, int order, List<ItemContainer> inspectionList)
        {
            // Update the object.
            this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: "SECTION", entityObject: section);

            // Check if there is an inspection to copy.
            foreach (ItemContainer inspectionItem in inspectionList)
            {
                // Copy first children (Statics)
                foreach (EntityObject item in inspectionItem.Statistics)
                {
                    this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: "SECSTAT", entityObject: item);
                }

                // Copy every item in inspectionlist.
                this.CopyObjectItem(destEntity, srcEntity, "SECINSP", inspectionItem);
            }

            // Set the sortorder.
            section.OBJ_SortOrder = order;

        }

        /// <summary>
        /// Copy a complete node including all inspections.
        /// </summary>
        /// <param name="destEntity"></param>
        /// <param name="srcEntity"></param>
        /// <param name="node"></param>
        /// <param name="order"></param>
        /// <param name="inspectionList"></param>
        private void CopyNodeEx(WCUSEREntities destEntity, WCUSEREntities srcEntity, NODE node, int order, List<ItemContainer> inspectionList)
        {
            // Update the object.
            this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: "NODE", entityObject: node);

            // Check if there is an inspection to copy.
            foreach (ItemContainer inspectionItem in inspectionList)
            {
                // Copy first children (Statics)
                foreach (EntityObject item in inspectionItem.Statistics)
                {
                    this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: "NODSTAT", entityObject: item);
                }

                // Copy every item in inspectionlist.
                this.CopyObjectItem(destEntity, srcEntity, "NODINSP", inspectionItem);
            }

            // Set the sortorder.
            node.OBJ_SortOrder = order;
        }

        /// <summary>
        /// Copy a single childitem using recursion.
        /// </summary>
        /// <param name="destEntity"></param>
        /// <param name="srcEntity"></param>
        /// <param name="objectType"></param>
        /// <param name="item"></param>
        private void CopyObjectItem(WCUSEREntities destEntity, WCUSEREntities srcEntity, string objectType, ItemContainer item)
        {
            // Write Object.
            this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: objectType, entityObject: item.Parent as EntityObject);

            // An item with children forwards each child to the table that matches its type. A leaf
            // observation has OBS_Control reset to 0 instead.
            if (item.Childs != null)
            {
                // switch on type.
                foreach (ItemContainer child in item.Childs)
                {
                    switch (objectType)
                    {
                        case "SECINSP":
                            if (child.Parent is SECOBS)
                            {
                                this.CopyObjectItem(destEntity, srcEntity, "SECOBS", child);
                            }
                            else if (child.Parent is SECMES)
                            {
                                this.CopyObjectItem(destEntity, srcEntity, "SECMES", child);
                            }
                            break;
                        case "NODINSP":
                            // For node inspections the statistics are added once for every child,
                            // and CopyNodeEx has already added them before this call.
                            foreach (EntityObject statistic in item.Statistics)
                            {
                                this.ChangeContext(destEntity: destEntity, srcEntity: srcEntity, tableName: "NODSTAT", entityObject: statistic);
                            }

                            if (child.Parent is NODOBS)
                            {
                                this.CopyObjectItem(destEntity, srcEntity, "NODOBS", child);
                            }
                            else if (child.Parent is NODMES)
                            {
                                this.CopyObjectItem(destEntity, srcEntity, "NODMES", child);
                            }
                            break;
                        case "SECOBS":
                            this.CopyObjectItem(destEntity, srcEntity, "SECOBSMM", child);
                            break;
                        case "SECMES":
                            this.CopyObjectItem(destEntity, srcEntity, "SECMP", child);
                            break;
                        case "NODOBS":
                            this.CopyObjectItem(destEntity, srcEntity, "NODOBSMM", child);
                            break;
                        case "NODMES":
                            this.CopyObjectItem(destEntity, srcEntity, "NODMP", child);
                            break;
                    }
                }
            }
            else
            {
                if (objectType == "SECOBS")
                {
                    // Hurricane, typical ValvaRia problem.
                    (item.Parent as SECOBS).OBS_Control = 0;
                }
                else if (objectType == "NODOBS")
                {
                    // Hurricane, typical ValvaRia problem.
                    (item.Parent as NODOBS).OBS_Control = 0;
                }
            }
        }

        /// <summary>
        /// Update internal knowledge of entity from other entity.
        /// </summary>
        /// <param name="destEntity">Ref on destination entity.</param>
        /// <param name="srcEntity">Ref on source entity.</param>
        /// <param name="tableName">Table name</param>
        /// <param name="entityObject">Entity Object.</param>
        private void ChangeContext(WCUSEREntities destEntity, WCUSEREntities srcEntity, string tableName, EntityObject entityObject)
        {

            // Remove changed tracking.
            ObjectStateEntry entityStateEntry;
            // Detaching from the source context is what lets the same entity instance be added to
            // the destination context below; an entity attached to two ObjectContexts at once is
            // rejected by Entity Framework. Entities that are already detached, such as the
            // project detached earlier or a JOBINVPOS replacement built below, skip this step.
            if (entityObject.EntityState != System.Data.Entity.EntityState.Detached && srcEntity.ObjectStateManager.TryGetObjectStateEntry(entityObject, out entityStateEntry))
            {
                srcEntity.Detach(entityObject);
            }

            if (entityObject is NODE node)
            {
                // Set the project.
                node.OBJ_Project_FK = destEntity.PROJECT.First().PRJ_PK;
            }
            else if (entityObject is SECTION section)
            {
                // Set the project.
                section.OBJ_Project_FK = destEntity.PROJECT.First().PRJ_PK;
            }
            else if (entityObject is JOBINVPOS vat) // This one changes the FK which is part of PK, so we cant just update entity, we must create new instance with new keys.
            {
                // Add a copy of vat.
                JOBINVPOS vatAdd = new JOBINVPOS();
                vatAdd.CopyFrom(vat, "POS_", true);
                
                // Add the VAT as main object.
                entityObject = vatAdd;
            }
            else if (entityObject is DOCU doc)
            {
                // A document whose table directory matches this fixed id is re-pointed at the
                // destination project. The test compares the upper-case text form of the Guid, so
                // the literal must stay upper case to match.
                if(doc.DOC_TableDir_REF?.ToString()?.ToUpper() == "05C88654-22B8-49E1-A63A-6E52C5F2833E")
                {
                    doc.DOC_Record_REF = destEntity.PROJECT.First().PRJ_PK;
                }
            }

            // === No more changes to the object allowed after here, since we are adding it to the context down here.

            // Add the object to destination.
            destEntity.AddObject(tableName, entityObject);

            // Invoke Report Action.
            if (this.config.ActionAsSimpleProgress)
            {
                // Only output if we really want it and only for SECTION and NODE, all other list entries should be SECTION or NODE child entries.
                if (this.config.AfterRecordContextChanged != null && (tableName == "NODE" || tableName == "SECTION"))
                {
                    this.config.AfterRecordContextChanged(this, tableName, entityObject);
                }
            }
            else
            {
                if (this.config.AfterRecordContextChangedList != null && this.config.AfterRecordContextChangedList.Contains(tableName) && this.config.AfterRecordContextChanged != null)
                {
                    this.config.AfterRecordContextChanged(this, tableName, entityObject);
                }
            }
        }

        /// <summary>
        /// Prepare an instance of VxFilterExportQueries based on definition
        /// </summary>
        /// <param name="userEntities">Refference on user entities.</param>
        /// <param name="metaEntities">Refference on meta entities.</param>
        /// <returns>Instance of <see cref="VxFilterExportQueries"/>.</returns>
        private VxFilterExportQueries PrepareExportQueries(WCUSEREntities userEntities, WCMETAEntities metaEntities)
        {
            // When the definition yields no queries, the limit branches build them from an empty
            // query for the kept object kind. The excluded kinds get an always-false condition so
            // they return no rows.
            IVxFilter vxFilter = VxFilterProvider.VxFilter;
            VxFilterExportQueries queries = vxFilter.PrepareExportQueries(this.config.ExportQueriesDefinition, userEntities, metaEntities) as VxFilterExportQueries;

            // Main track only
            if (this.config.LimitExportedData == LimitExportedData.SectionsAndNodes)
            {
                if (queries == null)
                {
                    queries = vxFilter.PrepareExportQueries(SewerItemType.Section, userEntities, metaEntities, vxFilter.EmptyQuery) as VxFilterExportQueries;
                }

                queries.LateralQuery.AppendQuery(q => q.Where(x => false));
                return queries;

            }
            // Lateral only
            else if (this.config.LimitExportedData == LimitExportedData.OnlyLateral)
            {
                if (queries == null)
                {
                    queries = vxFilter.PrepareExportQueries(SewerItemType.Lateral, userEntities, metaEntities, vxFilter.EmptyQuery) as VxFilterExportQueries;
                }

                queries.SectionQuery.AppendQuery(q => q.Where(x => false));
                return queries;
            }
            // Node Only
            else if (this.config.LimitExportedData == LimitExportedData.OnlyNode)
            {
                if (queries == null)
                {
                    queries = vxFilter.PrepareExportQueries(SewerItemType.Node, userEntities, metaEntities, vxFilter.EmptyQuery) as VxFilterExportQueries;
                }

                queries.SectionQuery.AppendQuery(q => q.Where(x => false));
                queries.LateralQuery.AppendQuery(q => q.Where(x => false));
                return queries;
            }
            else
            {
                if (queries == null)
                {
                    // With no filter and no limit, the queries cover all non-deleted sections,
                    // laterals (OBJ_Type "LAT"), nodes, their inspections and job positions.
                    VxFilterExportQueries qr = new VxFilterExportQueries();
                    
                    // Collect section
                    qr.SectionQuery = new VxFilterQuery<SECTION>(userEntities.SECTION.Where(x => x.OBJ_Deleted == null && x.OBJ_Type != "LAT"), "");
                    qr.SectionInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Where(x => x.INS_Deleted == null && x.SECTION.OBJ_Type != "LAT"), "");

                    // Collect lateral
                    qr.LateralQuery = new VxFilterQuery<SECTION>(userEntities.SECTION.Where(x => x.OBJ_Deleted == null && x.OBJ_Type == "LAT"), "");
                    qr.LateralInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Where(x => x.INS_Deleted == null && x.SECTION.OBJ_Type == "LAT"), "");

                    // Collect nodes
                    qr.NodeQuery = new VxFilterQuery<NODE>(userEntities.NODE.Where(x => x.OBJ_Deleted == null), "");
                    qr.NodeInspectionQuery = new VxFilterQuery<NODINSP>(userEntities.NODINSP.Where(x => x.INS_Deleted == null), "");

                    qr.JobPosQuery = new VxFilterQuery<JOBPOS>(userEntities.JOBPOS.Where(x => x.POS_Deleted == null), "");

                    queries = qr;
                }

                return queries;
            }
        }


        /// <summary>
        /// Helper class to hold possible multiple construct for summarization.
        /// </summary>
        private class ItemContainer
        {
            /// <summary>
            /// Parent holds the entity being copied. Childs holds its dependent rows, which
            /// CopyObjectItem copies recursively after it.
            /// </summary>
            public object Parent;
            public List<EntityObject> Statistics = new List<EntityObject>();
            public List<NODBLDG> Buildings = new List<NODBLDG>();
            public List<NODENTRY> Entries = new List<NODENTRY>();
            public List<NODPART> Parts = new List<NODPART>();
            public List<ItemContainer> Childs = new List<ItemContainer>();
        }

        #endregion
    }
}
