/*
 * Writes the Tyler comment ids, which the export placed on VX inspections, back into the user
 * database. HandleRequestInternal opens an export database from the export config's connection,
 * data filter and config info. It then sets INS_Foreign_REF on the matching SECINSP and NODINSP
 * rows and saves, and the using block disposes the database afterwards.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers
{
    public class TylerSaveTylerIdsInVx : DataExchangeHandler
    {
        private TylerStandardModel _standardModel;
        private TylerExportConfig _config;
        private IExportDatabaseProvider _exportDatabaseProvider;
        public TylerSaveTylerIdsInVx(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            // A missing provider fails at construction instead of when the handler later runs.
            if (exportDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(exportDatabaseProvider));
            }

            _exportDatabaseProvider = exportDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<TylerExportConfig>();
            _standardModel = context.GetStandardModel<TylerStandardModel>();

            using (ExportDatabase exportDatabase = _exportDatabaseProvider.GetExportDatabase(
                _context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter,
                _config.ConfigInfo
            ))
            {
                UpdateForeignIds(exportDatabase.UserDatabase.Entity);
                exportDatabase.UserDatabase.Entity.SaveChanges(false);
            }
        }

        private void UpdateForeignIds(WCUSEREntities context)
        {
            UpdateInspections(context);
        }

        private void UpdateInspections(WCUSEREntities context)
        {
            // Only inspection records whose EntityState is Modified are copied. Comments that
            // carry the same inspection record are collapsed to one entry.
            List<WorkOrderComment> comments = _standardModel.WorkOrderUpdates.SelectMany(x => x.Comments).ToList();
            // Several comments may carry the same section inspection, so entries are grouped by
            // INS_PK and the first comment's reference wins: references "11" and "12" for one key
            // store "11".
            Dictionary<Guid, string> inspectionIdToFormRef = comments
                .Where(x => x.VxInspection != null && x.VxInspection.EntityState == EntityState.Modified)
                .Select(x => new { x.VxInspection.INS_PK, x.VxInspection.INS_Foreign_REF })
                .GroupBy(x => x.INS_PK)
                .ToDictionary(g => g.Key, g => g.First().INS_Foreign_REF);
            List<Guid> inspectionIds = inspectionIdToFormRef.Keys.ToList();
            // Only rows whose key is in the collected list are loaded, so each loaded row finds
            // its reference in the dictionary.
            foreach (SECINSP inspection in context.SECINSP.Where(x => inspectionIds.Contains(x.INS_PK)))
            {
                inspection.INS_Foreign_REF = inspectionIdToFormRef[inspection.INS_PK];
            }

            // Node inspection references are collected in the same way, keyed by INS_PK, from
            // comments whose node inspection is marked Modified.
            Dictionary<Guid, string> nodInspectionIdToFormRef = comments
                .Where(x => x.VxNodInspection != null && x.VxNodInspection.EntityState == EntityState.Modified)
                .Select(x => new { x.VxNodInspection.INS_PK, x.VxNodInspection.INS_Foreign_REF })
                .ToDictionary(x => x.INS_PK, x => x.INS_Foreign_REF);
            List<Guid> nodInspectionIds = nodInspectionIdToFormRef.Keys.ToList();
            // The loaded NODINSP rows take their references from this map, and the caller saves
            // all changes in one SaveChanges call.
            foreach (NODINSP inspection in context.NODINSP.Where(x => nodInspectionIds.Contains(x.INS_PK)))
            {
                inspection.INS_Foreign_REF = nodInspectionIdToFormRef[inspection.INS_PK];
            }
        }
    }
}
