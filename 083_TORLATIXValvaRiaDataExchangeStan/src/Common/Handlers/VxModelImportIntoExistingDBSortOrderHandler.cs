/*
 * Gives sort order numbers to the records of an imported model whose timestamp is null, so that
 * they continue after the numbers already held by rows that are not deleted in the user database.
 * The handler is one link in a chain. HandleRequestInternal takes the import model and import
 * config from the shared context, opens a user database from the config's connection, and passes
 * both to FillSortOrderBasedOnExistingProject. Most record kinds use one running counter per
 * table. Node inspections, node parts, section inspections and node entries use one counter per
 * parent key. Observations restart at 1 for each inspection, and sections keep separate counters
 * for "LAT" and for all other types.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using System;
using System.Data.Entity;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    /// <summary>
    /// Chain link: the successor goes to the base handler, which decides when HandleRequestInternal
    /// runs relative to the other handlers.
    /// </summary>
    public class VxModelImportIntoExistingDBSortOrderHandler : DataExchangeHandler
    {

        /// <summary>
        /// Supplies a user database for each request; the constructor sets it once and it is
        /// non-null after construction.
        /// </summary>
        private ImportDatabaseProvider _importDatabaseProvider;

        public VxModelImportIntoExistingDBSortOrderHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) 
            : base(successor)
        {
            // Rejects a missing provider when the handler is built rather than when the first
            // request arrives.
            if (importDatabaseProvider == null){
                throw new ArgumentNullException("importDatabaseProvider");
            }
            this._importDatabaseProvider = importDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ValvariaModelImport model = context.GetValvariaModel<ValvariaModelImport>();
            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
            // The database lives only for this call, and the using block disposes it even if
            // filling throws. The model is changed in memory and nothing is saved here.
            using (var userDatabase = this._importDatabaseProvider.GetUserDatabase(config.DatabaseConnection))
            {
                FillSortOrderBasedOnExistingProject(model, userDatabase);
            }
        }

        /// <summary>
        /// Each block casts the sort order to int? so that Max over an empty set gives null, and ??
        /// 0 then +1 makes the first number 1. For example, with live jobs at 3 and 7 and a deleted
        /// job at 9, numbering starts at 8, so two unstamped imported jobs get 8 and 9.
        /// </summary>
        protected void FillSortOrderBasedOnExistingProject(ValvariaModelImport model, UserDatabase userDatabase){
            var jobSortOrder = (userDatabase.Entity.JOB
                                            .Where(job => job.JOB_Deleted == null)
                                            .Max(job => (int?)job.JOB_SortOrder) ?? 0) + 1;
            // Only jobs with a null timestamp are renumbered, in the order model.Jobs enumerates
            // them. Stamped jobs keep their incoming values.
            foreach(var job in model.Jobs.Where(job => job.JOB_TimeStamp == null)){
                job.JOB_SortOrder = jobSortOrder++;
            }

            var locationSortOrder = (userDatabase.Entity.LOCATION
                                                .Where(loc => loc.LOC_Deleted == null)
                                                .Max(loc => (int?)loc.LOC_SortOrder) ?? 0) + 1;
            foreach(var location in model.Locations.Where(loc => loc.LOC_TimeStamp == null)){
                location.LOC_SortOrder = locationSortOrder++;
            }

            var nodeSortOrder = (userDatabase.Entity.NODE
                                        .Where(nod => nod.OBJ_Deleted == null)
                                        .Max(nod => (int?)nod.OBJ_SortOrder) ?? 0) + 1;
            foreach (var node in model.Nodes.Where(nod => nod.OBJ_TimeStamp == null))
            {
                node.OBJ_SortOrder = nodeSortOrder++;
            }

            // Inspections are grouped by node key, and each group queries the database for its own
            // maximum. For example, if node A already has inspections up to 4, its two unstamped
            // ones get 5 and 6, while a node with none in the database starts at 1.
            foreach(var inspectionsGroup in model.NodeInspections.Where(nodinsp => nodinsp.INS_TimeStamp == null)
                                                                .GroupBy(nodinsp => nodinsp.INS_Node_FK)){
                var nodInspSortOrder = (userDatabase.Entity.NODINSP
                                                    .Where(nodinsp => nodinsp.INS_Node_FK == inspectionsGroup.Key &&
                                                                      nodinsp.INS_Deleted == null)
                                                    .Max(nodinsp => (int?)nodinsp.INS_SortOrder) ?? 0) + 1;
                foreach (var nodInsp in inspectionsGroup)
                {
                    nodInsp.INS_SortOrder = nodInspSortOrder++;
                }
            }

            // Node observations ignore the database: numbering restarts at 1 for each inspection
            // key and follows the model's order.
            foreach(var observationGroup in model.NodeObservations.Where(nodobs => nodobs.OBS_TimeStamp == null)
                                                                .GroupBy(nodobs => nodobs.OBS_Inspection_FK)){
                var sortOrder = 1;
                foreach (var nob in observationGroup)
                {
                    nob.OBS_SortOrder = sortOrder++;
                }
            }

            // Node observation media share one counter across the whole table, not one per
            // observation.
            var nodeObsMedTransferSortOrder = (userDatabase.Entity.NODOBSMM
                                                            .Where(nodobsmm => nodobsmm.OMM_Deleted == null)
                                                            .Max(nodobsmm => (int?)nodobsmm.OMM_SortOrder) ?? 0) + 1;
            foreach (var nodObsMD in model.NodeObservationMedias.Where(nodobsmm => nodobsmm.OMM_TimeStamp == null))
            {
                nodObsMD.OMM_SortOrder = nodeObsMedTransferSortOrder++;
            }

            var nodeStatSortOrder = (userDatabase.Entity.NODSTAT
                                                .Where(nodstat => nodstat.STA_Deleted == null)
                                                .Max(nodstat => (int?)nodstat.STA_SortOrder) ?? 0) + 1;
            foreach (var nodStat in model.NodeStat.Where(nodstat => nodstat.STA_TimeStamp == null))
            {
                nodStat.STA_SortOrder = nodeStatSortOrder++;
            }

            // Parts are numbered per node, sorted by their incoming sort order, so their relative
            // order stays the same while the values shift. For example, with an existing maximum
            // of 3, incoming parts at 5 and 2 become 5 and 4 respectively.
            foreach(var nodePartGroup in model.NodeParts.Where(nodpart => nodpart.NOP_TimeStamp == null)
                                                    .GroupBy(x => x.NOP_Node_FK)){
                var fileSortOrder = (userDatabase.Entity.NODPART
                                                .Where(nodpart => nodpart.NOP_Node_FK == nodePartGroup.Key &&
                                                                  nodpart.NOP_Deleted == null)
                                                .Max(nodpart => (int?)nodpart.NOP_SortOrder) ?? 0) + 1;
                foreach (var nodePart in nodePartGroup.OrderBy(nodpart => nodpart.NOP_SortOrder))
                {
                    nodePart.NOP_SortOrder = fileSortOrder++;
                }
            }

            // The same SECTION table gives two maxima, one over rows whose type is not "LAT" and
            // one over "LAT" rows, so the two kinds number independently.
            var sectionSortOrder = (userDatabase.Entity.SECTION
                                    .Where(sec => sec.OBJ_Type != "LAT" &&
                                                  sec.OBJ_Deleted == null)
                                    .Max(sec => (int?)sec.OBJ_SortOrder) ?? 0) + 1;
            var latSortOrder = (userDatabase.Entity.SECTION
                                .Where(sec => sec.OBJ_Type == "LAT" &&
                                              sec.OBJ_Deleted == null)
                                .Max(sec => (int?)sec.OBJ_SortOrder) ?? 0) + 1;
            foreach(var leadingQuestion in model.Sections.Where(sec => sec.OBJ_TimeStamp == null)
                                                    .GroupBy(sec => sec.OBJ_Type)){
                foreach(var section in leadingQuestion){
                    // Grouping by type only picks the counter. Any key other than "LAT", including
                    // null, advances the non-LAT counter, and the model's order is kept within
                    // each group.
                    section.OBJ_SortOrder = (leadingQuestion.Key == "LAT") ? latSortOrder++ : sectionSortOrder++;
                }
            }

            // Section inspections follow the same per-parent pattern as node inspections, keyed by
            // section, with one database query per section.
            foreach(var secInspGroup in model.SectionInspections.Where(secinsp => secinsp.INS_TimeStamp == null)
                                                            .GroupBy(secinsp => secinsp.INS_Section_FK)){
                var secInspSortOrder = (userDatabase.Entity.SECINSP
                                                .Where(secinsp => secinsp.INS_Section_FK == secInspGroup.Key &&
                                                                  secinsp.INS_Deleted == null)
                                                .Max(secinsp => (int?)secinsp.INS_SortOrder) ?? 0) + 1;
                foreach (var secInsp in secInspGroup)
                {
                    secInsp.INS_SortOrder = secInspSortOrder++;
                }
            }
            
            // Numbering restarts at 1 for each inspection and goes by ascending distance, so
            // observations along a section are numbered from start to end whatever their order in
            // the model.
            foreach (var observationGroup in model.SectionObservations.Where(secobs => secobs.OBS_TimeStamp == null)
                                                                .GroupBy(secobs => secobs.OBS_Inspection_FK)){
                var sortOrder = 1;
                foreach (var secObs in observationGroup.OrderBy(secobs => secobs.OBS_Distance))
                {
                    secObs.OBS_SortOrder = sortOrder++;
                }
            }

            // Section media continue one counter across the whole table.
            var secObsMedTransferSortOrder = (userDatabase.Entity.SECOBSMM
                                                            .Where(secobsmm => secobsmm.OMM_Deleted == null)
                                                            .Max(secobsmm => (int?)secobsmm.OMM_SortOrder) ?? 0) + 1;
            foreach (var secObsMD in model.SectionMedias.Where(secobsmm => secobsmm.OMM_TimeStamp == null))
            {
                secObsMD.OMM_SortOrder = secObsMedTransferSortOrder++;
            }

            // Section statistics continue after the maximum for the whole table.
            var secStatSortOrder = (userDatabase.Entity.SECSTAT
                                                .Where(secstat => secstat.STA_Deleted == null)
                                                .Max(secstat => (int?)secstat.STA_SortOrder) ?? 0) + 1;
            foreach (var secStat in model.SectionStat.Where(secstat => secstat.STA_TimeStamp == null))
            {
                secStat.STA_SortOrder = secStatSortOrder++;
            }

            // Technical assets continue after the maximum for the whole table.
            var taSortOrder = (userDatabase.Entity.TECHASST
                                            .Where(techasset => techasset.TEA_Deleted == null)
                                            .Max(techasset => (int?)techasset.TEA_SortOrder) ?? 0) + 1;
            foreach (var ta in model.TechnicalAssets.Where(techasset => techasset.TEA_TimeStamp == null))
            {
                ta.TEA_SortOrder = taSortOrder++;
            }

            // Node buildings continue after the maximum for the whole table.
            var nodeBuildingsSortOrder = (userDatabase.Entity.NODBLDG
                                                    .Where(nodbld => nodbld.NOB_Deleted == null)
                                                    .Max(nodbld => (int?)nodbld.NOB_SortOrder) ?? 0) + 1;
            foreach (var nodeBuilding in model.NodeBuildings.Where(nodbld => nodbld.NOB_TimeStamp == null))
            {
                nodeBuilding.NOB_SortOrder = nodeBuildingsSortOrder++;
            }

            // Documents continue after the maximum for the whole table.
            var docSortOrder = (userDatabase.Entity.DOCU
                                        .Where(doc => doc.DOC_Deleted == null)
                                        .Max(doc => (int?)doc.DOC_SortOrder) ?? 0) + 1;
            foreach (var doc in model.Documents.Where(doc => doc.DOC_TimeStamp == null))
            {
                doc.DOC_SortOrder = docSortOrder++;
            }

            // Node entries are numbered per node key, continuing after that node's highest sort
            // order among entries that are not deleted.
            foreach (var nodEntriesGroup in model.NodeEntries.Where(nodentry => nodentry.NOE_TimeStamp == null)
                                                        .GroupBy(nodEntry => nodEntry.NOE_Node_FK))
            {
                var nodEntrySortOrder = (userDatabase.Entity.NODENTRY
                                                    .Where(nodentry => nodentry.NOE_Node_FK == nodEntriesGroup.Key &&
                                                                       nodentry.NOE_Deleted == null)
                                                    .Max(nodentry => (int?)nodentry.NOE_SortOrder) ?? 0) + 1;
                foreach (var nodEntry in nodEntriesGroup)
                {
                    nodEntry.NOE_SortOrder = nodEntrySortOrder++;
                }
            }
        }

    }
}
