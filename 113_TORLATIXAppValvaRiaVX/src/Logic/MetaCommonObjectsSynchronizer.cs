/*
 * Moves shared reference data (equipment, operators, work procedures, work groups, their links and
 * participants) between a project's local meta database and a global meta database, and cleans
 * duplicates off the global one. Each sync method opens its own local meta database through
 * GetLocalMeta and runs one MetaSynchronizer call per entity type. Each call gets a lambda that
 * reports whether a record with the same key is already in a collection. Pushing local data to
 * global first deletes and commits the participants no job refers to, so the later sync reads them
 * from a fresh local connection without them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class MetaCommonObjectsSynchronizer
    {
        private readonly WCProject m_localWCProject;
        /// <summary>
        /// Both taken from the project in the constructor, so a project without a UserDatabase
        /// fails there with a NullReferenceException; m_localMeta is used only for the participant
        /// clean-up, while syncs use a separate instance from GetLocalMeta.
        /// </summary>
        private readonly UserDatabase m_localUser;
        private readonly MetaDatabase m_localMeta;
        private readonly MetaDatabase m_globalMeta;

        public MetaCommonObjectsSynchronizer(WCProject localWcProject, MetaDatabase globalMeta)
        {
            m_localWCProject = localWcProject;
            m_localUser = m_localWCProject.UserDatabase;
            m_localMeta = m_localWCProject.UserDatabase.MetaDatabase;
            m_globalMeta = globalMeta;
        }

        /// <summary>
        /// Pulls global records into the local meta, one entity type at a time, in the order shown;
        /// links come last, after the work procedures and groups they refer to.
        /// </summary>
        public void AutoSyncGlobalToLocalMeta()
        {
            using (var sync = new TORLATIX.ValvaRia.LOGIC.MetaSynchronizer())
            {
                sync.LocalMetaDatabase = GetLocalMeta();
                if (sync.LocalMetaDatabase == null)
                {
                    return;
                }

                sync.GlobalMetaDatabase = m_globalMeta;
      
                EQUIPMENT[] _equipmentsCopied;
                // Two equipments match when their EQ_Key values are equal; the other types below
                // use the same pattern with their own key fields.
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.GlobalToLocal, (equipment, equipments) => equipments.Any(f => (f.EQ_Key == equipment.EQ_Key)), out _equipmentsCopied);

                OPERATOR[] _operatorsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.GlobalToLocal, (op, ops) => ops.Any(f => (f.OP_Key == op.OP_Key)), out _operatorsCopied);

                WORKPROC[] _wpsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.GlobalToLocal, (wp, wps) => wps.Any(f => (f.WP_Key == wp.WP_Key)), out _wpsCopied);

                WORKGROUP[] _wgsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.GlobalToLocal, (wg, wgs) => wgs.Any(f => (f.WG_Key == wg.WG_Key)), out _wgsCopied);

                WGWPX[] _wgwpsCopied;
                // A link is copied unless the project already links the same work procedure and
                // work group.
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.GlobalToLocal, (x, xs) => xs.Any(f => (f.WWX_WorkProc_REF == x.WWX_WorkProc_REF && f.WWX_WorkGroup_REF == x.WWX_WorkGroup_REF)), out _wgwpsCopied);

            }
        }

        /// <summary>
        /// Deletes duplicates and soft-deleted rows for operators and equipment in the global meta,
        /// then saves once at the end.
        /// </summary>
        public void RemoveDuplicatesOnGlobal()
        {
            // Only rows with a non-empty key and no deletion mark are grouped, so deleted rows are
            // never kept as the survivor of a group.
            DeletedDuplicates(m_globalMeta.Entity.OPERATOR, t => t.OP_Key, (t) => (t.OP_Key != null && t.OP_Key != "" && t.OP_Deleted == null));
            // Rows with a deletion date are then removed outright, whatever their key.
            DeletedMarkedObjects(m_globalMeta.Entity.OPERATOR, t => t.OP_Deleted.HasValue);

            DeletedDuplicates(m_globalMeta.Entity.EQUIPMENT, t => t.EQ_Key, (t) => (t.EQ_Key != null && t.EQ_Key != "" && t.EQ_Deleted == null));
            DeletedMarkedObjects(m_globalMeta.Entity.EQUIPMENT, t => t.EQ_Deleted.HasValue);

            // Nothing reaches the database before this call, so the deletes from all four steps
            // are saved together.
            m_globalMeta.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Groups the set by key and deletes every member of each group after the first. For
        /// example, three operators with key "A" lose the second and third, and a key seen once
        /// loses nothing.
        /// </summary>
        private void DeletedDuplicates<T, TKey>(System.Data.Entity.Core.Objects.ObjectSet<T> os, Func<T, TKey> groupBy, Func<T, bool> predicate = null)
            where T : EntityObject
        {
            IEnumerable<IGrouping<TKey, T>> items;
            if (predicate == null)
            {
                items = os.AsEnumerable().GroupBy(groupBy);
            }
            else
            {
                // The predicate is a Func, not an expression, so this filters in memory after the
                // whole set has been read.
                items = os.Where(predicate).GroupBy(groupBy);
            }


            foreach (var i in items)
            {
                var itemsForDeletion = i.ToArray();
                // Starting at 1 keeps the first element of each group in source order.
                for (var index = 1; index < itemsForDeletion.Length; index++)
                {
                    var t = itemsForDeletion[index];
                    os.DeleteObject(t);
                }
            }
        }

        private void DeletedMarkedObjects<T>(System.Data.Entity.Core.Objects.ObjectSet<T> os, Func<T, bool> predicate)
            where T : EntityObject
        {
            // The matches are copied into an array first, so the loop deletes from a fixed list
            // rather than while the query is still being read.
            var itemsForDeletion = os.Where(predicate).ToArray();
            foreach (var t in itemsForDeletion)
            {
                os.DeleteObject(t);
            }
        }

        /// <summary>
        /// Participants must be pruned and committed before the sync, because the sync opens a new
        /// local connection that sees only committed data.
        /// </summary>
        public void AutoSyncLocalMetaToGlobal()
        {
            // remove all not "assigned" participants from local meta
            RemoveUnassignedParticipantsFromLocalMeta();
            AutoSyncLocalMetaToGlobalPrivate();
        }

        private void AutoSyncLocalMetaToGlobalPrivate()
        {
            using (var sync = new TORLATIX.ValvaRia.LOGIC.MetaSynchronizer())
            {
                sync.LocalMetaDatabase = GetLocalMeta();
                if (sync.LocalMetaDatabase == null)
                {
                    return;
                }

                sync.GlobalMetaDatabase = m_globalMeta;

              
                PARTICIPANT[] _participantsCopied;
                // Participants have no key field here; two count as the same when both P_Name1 and
                // P_Responsible are equal.
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (participant, participants) => participants.Any(f => (f.P_Name1 == participant.P_Name1 && f.P_Responsible == participant.P_Responsible)), out _participantsCopied);
                
                EQUIPMENT[] _equipmentsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (equipment, equipments) => equipments.Any(f => (f.EQ_Key == equipment.EQ_Key)), out _equipmentsCopied);

                OPERATOR[] _operatorsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (op, ops) => ops.Any(f => (f.OP_Key == op.OP_Key)), out _operatorsCopied);

                WORKPROC[] _wpsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (wp, wps) => wps.Any(f => (f.WP_Key == wp.WP_Key)), out _wpsCopied);

                WORKGROUP[] _wgsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (wg, wgs) => wgs.Any(f => (f.WG_Key == wg.WG_Key)), out _wgsCopied);

               WGWPX[] _wgwpsCopied;
                sync.Synchronize(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, (x, xs) => xs.Any(f => (f.WWX_WorkProc_REF == x.WWX_WorkProc_REF && f.WWX_WorkGroup_REF == x.WWX_WorkGroup_REF)), out _wgwpsCopied);

                WGOPX[] _wgopsCopied;
                // The two link types below are passed null instead of a matching lambda.
                sync.Synchronize<WGOPX>(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, null, out _wgopsCopied);

                WGEQX[] _wgeqCopied;
                sync.Synchronize<WGEQX>(TORLATIX.ValvaRia.LOGIC.SynchronizeDirection.LocalToGlobal, null, out _wgeqCopied);

                // The logo copy runs twice into the same folder, once with the flag false and once
                // with true.
                new TORLATIX.ValvaRia.LOGIC.ParticipantLogo(sync.LocalMetaDatabase).CopyLocalParticipantsLogosToMiscLogoFolder(m_localWCProject.Directory.MiscLogoPath, false);
                new TORLATIX.ValvaRia.LOGIC.ParticipantLogo(sync.LocalMetaDatabase).CopyLocalParticipantsLogosToMiscLogoFolder(m_localWCProject.Directory.MiscLogoPath, true);

                var pd = new TORLATIX.ValvaRia.LOGIC.ParticipantDefault(sync.LocalMetaDatabase);
                // Defaults on the local participants are cleared before RestoreAssignedParticipant
                // is given the global meta and the user database.
                pd.ClearDefaultForAllParticipants();
                pd.RestoreAssignedParticipant(m_globalMeta, m_localUser);
            }
        }

        private void RemoveUnassignedParticipantsFromLocalMeta()
        {
            // this is a list of all Pk of participants assigned in jobs
            var assignedParticipantsPks = m_localUser.Entity.JOBPX.Where(j => j.JPX_Participant_REF != null).Select(j => (j.JPX_Participant_REF.Value)).ToList();

            // If no job assigns a participant, the list is empty and every local participant is
            // selected for deletion.
            var unassignedParticipants = m_localMeta.Entity.PARTICIPANT.Where(p => assignedParticipantsPks.Contains(p.P_PK) == false).ToList();

            // remove participant logos from meta
            new TORLATIX.ValvaRia.LOGIC.ParticipantLogo(m_localMeta).RemoveLocalManyParticipantsLogos(unassignedParticipants, m_localWCProject.Directory.MiscLogoPath);

            // remove participant itself from local Meta database
            unassignedParticipants.ForEach(p => m_localMeta.Entity.DeleteObject(p));

            // commit the changes
            m_localMeta.Commit(true, false);
        }

        /// <summary>
        /// Creates a new MetaDatabase on every call; the sync methods dispose of it with their
        /// MetaSynchronizer.
        /// </summary>
        private MetaDatabase GetLocalMeta()
        {
            return new MetaDatabase(DataConnectorProvider.GetLocalMetaConnector(m_localWCProject), false);
        }
    }
}
