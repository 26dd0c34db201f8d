/*
 * Copies work order basics from a local meta database to a global one. FindObjectsToSynchronize
 * first collects the workgroups, workprocesses and workgroup/workprocess relations that the local
 * context tracks as modified. SynchronizeObjectsToGlobalMeta then deletes global link rows that no
 * longer exist locally and commits. Next it copies each collected record field by field, and it
 * finally lets MetaSynchronizer push records that exist only locally. Collect before anything
 * saves the local context, because saving resets tracked states and the lists would come back
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class WorkOrderBasicsSynchronizer
    {
        private readonly MetaDatabase m_localMeta;
        private readonly MetaDatabase m_globalMeta;

        public WorkOrderBasicsSynchronizer(MetaDatabase localMeta, MetaDatabase globalMeta)
        {
            this.m_localMeta = localMeta;
            this.m_globalMeta = globalMeta;
        }

        /// <summary>
        /// AsEnumerable loads every row and filters in memory, since EntityState is tracker state
        /// and not a column. Only unsaved edits count, and rows in the Added state are left to the
        /// insert step.
        /// </summary>
        public ObjectsToSynchronize FindObjectsToSynchronize()
        {
            return new ObjectsToSynchronize
            {
                ModifiedWorkgroups = m_localMeta.Entity.WORKGROUP.AsEnumerable().Where(w => w.EntityState == System.Data.Entity.EntityState.Modified).ToList(),
                ModifiedWorkprocesses = m_localMeta.Entity.WORKPROC.AsEnumerable().Where(w => w.EntityState == System.Data.Entity.EntityState.Modified).ToList(),
                ModifiedProcessGroupRelations = m_localMeta.Entity.WGWPX.AsEnumerable().Where(w => w.EntityState == System.Data.Entity.EntityState.Modified).ToList()
            };
        }

        public void SynchronizeObjectsToGlobalMeta(ObjectsToSynchronize objectsToSynchronize)
        {
            // Only the three link tables are pruned. Rows of WORKGROUP and WORKPROC are never
            // deleted here. The deletions are only marked and take effect at the commit that
            // follows.
            RemoveDeletedWgopsInGlobalMeta();
            RemoveDeletedWgeqsInGlobalMeta();
            RemoveDeletedWgWpsInGlobalMeta();
            m_globalMeta.Commit(true);

            // Each table's TABLE_PREFIX goes with its records, so that column names resolve per
            // table.
            SyncChangedDataToGlobalMeta<TORLATIX.ValvaRia.Business.WorkGroup, WORKGROUP>(objectsToSynchronize.ModifiedWorkgroups, TORLATIX.ValvaRia.Business.WorkGroup.TABLE_PREFIX);
            SyncChangedDataToGlobalMeta<TORLATIX.ValvaRia.Business.WorkProcess, WORKPROC>(objectsToSynchronize.ModifiedWorkprocesses, TORLATIX.ValvaRia.Business.WorkProcess.TABLE_PREFIX);
            SyncChangedDataToGlobalMeta<TORLATIX.ValvaRia.Business.WgWpX, WGWPX>(objectsToSynchronize.ModifiedProcessGroupRelations, TORLATIX.ValvaRia.Business.WgWpX.TABLE_PREFIX);
            SyncInsertedObjectsToGlobalMeta();
        }

        /// <summary>
        /// Synchronizes all workprocesses, workgroups and their relations
        /// that are created in the local DB but not in the global DB.
        /// </summary>
        private void SyncInsertedObjectsToGlobalMeta()
        {
            using(MetaSynchronizer synchronizer = new MetaSynchronizer())
            {
                synchronizer.LocalMetaDatabase = m_localMeta;
                synchronizer.GlobalMetaDatabase = m_globalMeta;
                // Runs the two base tables before the three link tables, all in the
                // local-to-global direction.
                synchronizer.Synchronize<WORKPROC>(SynchronizeDirection.LocalToGlobal);
                synchronizer.Synchronize<WORKGROUP>(SynchronizeDirection.LocalToGlobal);
                synchronizer.Synchronize<WGWPX>(SynchronizeDirection.LocalToGlobal);
                synchronizer.Synchronize<WGOPX>(SynchronizeDirection.LocalToGlobal);
                synchronizer.Synchronize<WGEQX>(SynchronizeDirection.LocalToGlobal);
            }
        }

        private void RemoveDeletedWgeqsInGlobalMeta()
        {
            // Every local key is loaded into memory and used as the filter on the global query.
            // Example: local {A, B} and global {A, B, C} marks C for deletion.
            List<Guid> localWgeqs = this.m_localMeta.Entity.WGEQX.Select(w => w.WGEQX_PK).ToList();
            List<WGEQX> wgoxToDelete = this.m_globalMeta.Entity.WGEQX.Where(w => !localWgeqs.Contains(w.WGEQX_PK)).ToList();
            wgoxToDelete.ForEach(w => m_globalMeta.Entity.WGEQX.DeleteObject(w));
        }

        private void RemoveDeletedWgWpsInGlobalMeta()
        {
            // Same pruning as for WGEQX, keyed on WWX_PK.
            List<Guid> localWgeqs = this.m_localMeta.Entity.WGWPX.Select(w => w.WWX_PK).ToList();
            List<WGWPX> wgoxToDelete = this.m_globalMeta.Entity.WGWPX.Where(w => !localWgeqs.Contains(w.WWX_PK)).ToList();
            wgoxToDelete.ForEach(w => m_globalMeta.Entity.WGWPX.DeleteObject(w));
        }

        private void RemoveDeletedWgopsInGlobalMeta()
        {
            List<Guid> localWgops = this.m_localMeta.Entity.WGOPX.Select(w => w.WGOPX_PK).ToList();
            List<WGOPX> wgopxToDelete = this.m_globalMeta.Entity.WGOPX.Where(w => !localWgops.Contains(w.WGOPX_PK)).ToList();
            // Same pruning as for WGEQX, keyed on WGOPX_PK.
            wgopxToDelete.ForEach(w => m_globalMeta.Entity.WGOPX.DeleteObject(w));
        }

        private void SyncChangedDataToGlobalMeta<TBaseObject, TEntity>(List<TEntity> changedEntities, string prefix) where TBaseObject : TORLATIX.ValvaRia.Business.BaseObjects, new() where TEntity : System.Data.Entity.Core.Objects.DataClasses.EntityObject
        {
            foreach(TEntity entity in changedEntities)
            {
                // Copies one record at a time, so a failure stops the remaining records of this
                // list and of the later lists.
                MetaSynchronizer.SynchronizeSingleRecord<TBaseObject>(entity, prefix, m_localMeta, m_globalMeta);
            }
        }

        /// <summary>
        /// Carries the lists from FindObjectsToSynchronize to SynchronizeObjectsToGlobalMeta. A
        /// null list throws when iterated.
        /// </summary>
        public class ObjectsToSynchronize
        {
            public List<WORKGROUP> ModifiedWorkgroups { get; set; }
            public List<WORKPROC> ModifiedWorkprocesses { get; set; }
            public List<WGWPX> ModifiedProcessGroupRelations { get; set; }
        }
    }
}
