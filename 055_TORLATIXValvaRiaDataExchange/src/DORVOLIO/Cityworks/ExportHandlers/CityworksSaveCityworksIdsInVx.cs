/*
 * Copies foreign references from the Cityworks standard model into the ValvaRia user database as
 * one handler in a chain. Jobs are updated first, then section inspections and their observations,
 * using only entities whose state is Modified; each is matched to a database row by primary key,
 * and everything is saved once at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using VxEF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers
{
    public class CityworksSaveCityworksIdsInVx : DataExchangeHandler
    {
        private CityworksStandardModel _standardModel;
        private CityworksExportConfig _config;
        private IExportDatabaseProvider _exportDatabaseProvider;

        /// <summary>
        /// The successor is passed to the base handler, and a null provider throws at construction
        /// rather than at run time.
        /// </summary>
        public CityworksSaveCityworksIdsInVx(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            _exportDatabaseProvider = exportDatabaseProvider ?? throw new ArgumentNullException(nameof(exportDatabaseProvider));
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<CityworksExportConfig>();
            _standardModel = context.GetStandardModel<CityworksStandardModel>();

            // The connection and data filter come from the base export config, and the database is
            // disposed when the block ends.
            using (var exportDatabase = _exportDatabaseProvider.GetExportDatabase(_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection, _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, _config.ConfigInfo))
            {
                UpdateForeignIds(exportDatabase.UserDatabase.Entity);
                // One save covers the job, inspection and observation changes made above; if no
                // row matched, nothing is written.
                exportDatabase.UserDatabase.Entity.SaveChanges(false);
            }
        }

        private void UpdateForeignIds(VxEF.WCUSEREntities context)
        {
            UpdateJobs(context);
            UpdateSections(context);
        }

        private void UpdateJobs(VxEF.WCUSEREntities context)
        {
            // Maps JOB_PK to JOB_Foreign_REF for work orders whose job is Modified. For example,
            // job G1 with reference 123 yields {G1: 123}. Two work orders sharing one job PK would
            // make ToDictionary throw.
            Dictionary<Guid, string> jobRefs =
                    _standardModel.WorkOrders.Where(x => x.VxJob != null && x.VxJob.EntityState == EntityState.Modified).
                    Select(x => new { x.VxJob.JOB_PK, x.VxJob.JOB_Foreign_REF }).
                    ToDictionary(x => x.JOB_PK, x => x.JOB_Foreign_REF);

            List<Guid> jobIds = jobRefs.Keys.ToList();

            // Loads only the JOB rows whose keys were collected and copies each reference onto the
            // row tracked by this context, so the final save writes it; an empty key list changes
            // nothing.
            foreach (var job in context.JOB.Where(x => jobIds.Contains(x.JOB_PK)))
            {
                job.JOB_Foreign_REF = jobRefs[job.JOB_PK];
            }
        }

        private void UpdateSections(VxEF.WCUSEREntities context)
        {
            List<TvInspection> inspections = _standardModel.WorkorderInspections.SelectMany(x => x.Value).ToList();

            Dictionary<Guid, string> inspectionRefs =
                inspections.Where(x => x.VxInspection != null && x.VxInspection.EntityState == EntityState.Modified).
                Select(x => new { x.VxInspection.INS_PK, x.VxInspection.INS_Foreign_REF }).
                ToDictionary(x => x.INS_PK, x => x.INS_Foreign_REF);

            List<Guid> inspectionIds = inspectionRefs.Keys.ToList();

            foreach (var inspection in context.SECINSP.Where(x => inspectionIds.Contains(x.INS_PK)))
            {
                inspection.INS_Foreign_REF = inspectionRefs[inspection.INS_PK];
            }

            // Observations are gathered from every inspection, including ones that were not
            // Modified; only each observation's own Modified state decides whether it is taken.
            Dictionary<Guid, string> observationRefs =
                inspections.SelectMany(x => x.TvObservations.Where(o => o.VxObservation != null && o.VxObservation.EntityState == System.Data.Entity.EntityState.Modified)).
                Select(x => new { x.VxObservation.OBS_PK, x.VxObservation.OBS_Foreign_REF }).
                ToDictionary(x => x.OBS_PK, x => x.OBS_Foreign_REF);

            List<Guid> observationIds = observationRefs.Keys.ToList();

            foreach (var observation in context.SECOBS.Where(x => observationIds.Contains(x.OBS_PK)))
            {
                observation.OBS_Foreign_REF = observationRefs[observation.OBS_PK];
            }
        }
    }
}
