/*
 * Recalculates 3D measurements for a set of entities and writes the new shapes back to the
 * database. The changed shapes are matched by primary key against the section, inspection,
 * observation, measurement and node tables. Progress goes to an optional callback as 10 at the
 * start, 10–70 during recalculation, and 70–100 as the database batches are saved.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Measurement3D.Interfaces;
namespace ValvaRia.Measurement3D.VX
{
    public class VxMeasurement3DUpdater
    {
        private UserDatabase _database;
        private Action<int> _progressCallback;

        public VxMeasurement3DUpdater(UserDatabase database, Action<int> progressCallback)
        {
            _database = database;
            _progressCallback = progressCallback;
        }
        /// <summary>
        /// A null collection returns at once without any progress report.
        /// </summary>
        public void UpdateMeasurements(IEnumerable<TORLATIX.ValvaRia.MQData.MQEntity> entities)
        {
            if (entities == null)
                return;

            _progressCallback?.Invoke(10);

            // Maps the recalculation's increment onto 10–70; e.g. 50 gives 10 + (60 × 50) / 100 =
            // 40.
            var recalculationContext = new RecalculationFromMeasurement3dContext()
            {
                ProgressCallback = (increment) => _progressCallback?.Invoke(10 + (60 * increment) / 100),
            };

            var modifiedEntities = Tools.RecalculateCalculate3DMeasurements(entities, recalculationContext);

            // Keys by m_id, so two modified entities with the same id make ToDictionary throw.
            var modifiedEntitiesDictionary = modifiedEntities.ToDictionary(x => x.m_id, x => x);

            _progressCallback?.Invoke(70);

            UpdateModifiedObjects(modifiedEntitiesDictionary);

            _progressCallback?.Invoke(100);
        }

        private void UpdateModifiedObjects(Dictionary<Guid, TORLATIX.ValvaRia.MQData.MQEntity> modifiedEntities)
        {
            int batchSize = 500;
            // Splits the ids into lists of 500; e.g. 1,200 ids give three batches.
            var modifiedKeysBatched = modifiedEntities.Keys.ToList().SplitIntoParts(batchSize);
            int count = 1;

            // Every batch runs inside one ExecuteAction call but is saved separately.
            _database.ExecuteAction(context =>
            {
                foreach (var modifiedKeys in modifiedKeysBatched)
                {
                    // Each batch's ids are looked up in all five tables, and an id found in none
                    // of them is skipped.
                    var sectionsToUpdate = context.SECTION.Where(x => modifiedKeys.Contains(x.OBJ_PK));
                    var inspectionsToUpdate = context.SECINSP.Where(x => modifiedKeys.Contains(x.INS_PK));
                    var observationsToUpdate = context.SECOBS.Where(x => modifiedKeys.Contains(x.OBS_PK));
                    var measurementsToUpdate = context.SECMES.Where(x => modifiedKeys.Contains(x.MES_PK));
                    var nodesToUpdate = context.NODE.Where(x => modifiedKeys.Contains(x.OBJ_PK));

                    sectionsToUpdate.ForEach(s => s.OBJ_Shape_WKT = modifiedEntities[s.OBJ_PK].GetShape());
                    inspectionsToUpdate.ForEach(i => i.INS_Shape_WKT = modifiedEntities[i.INS_PK].GetShape());
                    observationsToUpdate.ForEach(o => o.OBS_Shape_WKT = modifiedEntities[o.OBS_PK].GetShape());
                    // Measurements keep the shape text in MES_TxtValues rather than in a WKT
                    // column.
                    measurementsToUpdate.ForEach(m => m.MES_TxtValues = modifiedEntities[m.MES_PK].GetShape());
                    nodesToUpdate.ForEach(n => n.OBJ_Shape_WKT = modifiedEntities[n.OBJ_PK].GetShape());
                    
                    context.SaveChanges(false);
                    // Integer progress over the batches; with three batches it reports 80, 90 and
                    // 100.
                    _progressCallback?.Invoke(70 + (30 * count) / modifiedKeysBatched.Count);
                    count++;
                }
            });
        }
    }
}
