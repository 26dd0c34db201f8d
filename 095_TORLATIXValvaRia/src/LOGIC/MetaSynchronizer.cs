/*
 * Copies meta entities between a global and a local MetaDatabase, which callers assign through the
 * two properties. Synchronize<T> loads every T row from both sides without tracking and keeps the
 * source rows whose entity key the destination lacks. An optional caller predicate can drop more
 * rows, and the rest are added to the destination and saved. SynchronizeSingleRecord works on one
 * record through the BaseObjects wrapper instead: it updates the prefixed columns of a matching
 * destination record, or inserts a copy, then commits. Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class MetaSynchronizer : IDisposable
    {
        #region Fields
        /// <summary>
        /// Both fields stay null until the properties are set, and Synchronize returns 0 while
        /// either is null.
        /// </summary>
        private MetaDatabase m_globalMetaDatabase;
        private MetaDatabase m_localMetaDatabase;
        #endregion
        #region Construction & Destruction
        public MetaSynchronizer()
        {
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion
        #region Copy Meta
        /// <summary>
        /// Overload with no extra filter that discards the copied array.
        /// </summary>
        public int Synchronize<T>(SynchronizeDirection direction) where T : EntityObject, new()
        {
            return Synchronize<T>(direction, null, out _);
        } 
        /// <summary>
        /// Synchronizes the direction
        /// </summary>
        /// <typeparam name="T">Meta object to synchronize</typeparam>
        /// <param name="direction">Synchronize direction</param>
        /// <param name="uniqueCondition">Additional unique condition</param>
        /// <param name="copiedEntities">Copied entities</param>
        public int Synchronize<T>(SynchronizeDirection direction, Func<T, T[], bool> uniqueCondition, out T[] copiedEntities) where T : EntityObject, new()
        {
            string entityTypeName = typeof(T).Name;
            copiedEntities = null;            
            MetaDatabase sourceDatabase = null, destinationDatabase = null;
            // The direction picks source and destination. Any other enum value leaves both null,
            // so the method returns 0.
            switch (direction)
            {
                case SynchronizeDirection.GlobalToLocal:
                    sourceDatabase = m_globalMetaDatabase;
                    destinationDatabase = m_localMetaDatabase;
                    break;
                case SynchronizeDirection.LocalToGlobal:
                    sourceDatabase = m_localMetaDatabase;
                    destinationDatabase = m_globalMetaDatabase;
                    break;
                default:
                    break;
            }
            if (sourceDatabase == null || destinationDatabase == null)
                return 0;

            //Copy Operation
            var destinationEntities = destinationDatabase.Entity.CreateQuery<T>(String.Format("SELECT VALUE {0} FROM {0}", entityTypeName), new ObjectParameter[0]).Execute(MergeOption.NoTracking).ToArray();
            var destinationKeys = new HashSet<EntityKey>(destinationEntities.Select(dst => dst.EntityKey));
            // Rows are matched by EntityKey only. A source row whose key already exists in the
            // destination is never copied or updated, even if its other columns differ.
            T[] filteredEntities = sourceDatabase.Entity.CreateQuery<T>(String.Format("SELECT VALUE {0} FROM {0}", entityTypeName), new ObjectParameter[0]).Execute(MergeOption.NoTracking).Where(src => !destinationKeys.Contains(src.EntityKey)).ToArray();
            // A row is excluded when uniqueCondition returns true for it. This lets the caller
            // reject rows that clash with destination rows on fields other than the key.
            if (uniqueCondition != null)
                filteredEntities = filteredEntities.Where(f => !uniqueCondition(f, destinationEntities)).ToArray();
            // copiedEntities is set before saving, so it still lists the rows when the save fails
            // and 0 is returned.
            copiedEntities = filteredEntities;
            foreach (var entityObject in filteredEntities)
                destinationDatabase.Entity.AddObject(entityTypeName, entityObject);

            try
            {
                // The saved rows are accepted, so the next type's save on the same destination
                // does not insert them again. Any failure clears the destination and returns 0
                // without rethrowing.
                return destinationDatabase.Entity.SaveChanges();
            }
            catch
            {
                destinationDatabase.Clear();
                return 0;
            }
        }
        #endregion

        private static void UpdateInDestDatabase<T>(T source, T dest, string[] syncColumns, MetaDatabase destDatabase) where T : BaseObjects, new()
        {
            foreach (var col in syncColumns)
            {
                // Keys and sort order are kept from the destination record. With prefix "P_", for
                // example, P_PK and P_SortOrder are skipped while P_Name1 is copied.
                if (col.EndsWith("_PK") || col.EndsWith("_SortOrder"))
                    continue;

                dest[col] = source[col];
            }
            destDatabase.Update(dest);
        }

        private static void InsertToDestDatabase<T>(T source, MetaDatabase sourceDatabase, MetaDatabase destDatabase) where T : BaseObjects, new()
        {
            var cbType = typeof(T);
            // The source is detached from its own database before a copy is built from the first
            // element of its underlying object array.
            sourceDatabase.Detach(source);
            var dest = (T)destDatabase.NewCB(cbType, new object[] { ((object[])source.Object)[0] });
            dest.Insertable = true;
            destDatabase.Insert(dest);
        }

        public static void SynchronizeSingleRecord<T>(EntityObject sourceObj, string prefix, MetaDatabase sourceDatabase,MetaDatabase destDatabase) where T : BaseObjects, new()
        {
            var cbType = typeof(T);
            var cb = (T)Activator.CreateInstance(cbType, sourceObj);            
            // Only properties whose names start with prefix are copied on update; an insert uses
            // the whole record instead.
            var syncColumns = cb.GetFieldProperties().Where(r => r.Name.StartsWith(prefix)).Select(p => p.Name).ToArray();

            // An invalid wrapper ends the call without touching the destination.
            if (!BaseObjects.IsValid(cb))
                return;

            // The destination record is looked up by the source's primary key; a found record is
            // updated and a missing one inserted.
            var destCb = (T)destDatabase.FindCB(cbType, cb.PrimaryKey);
            if (BaseObjects.IsFound(destCb))
                UpdateInDestDatabase(cb, destCb, syncColumns, destDatabase);
            else
                InsertToDestDatabase(cb, sourceDatabase, destDatabase);

            destDatabase.Commit(true);

            // If the commit did not execute, the destination is rolled back.
            if (!destDatabase.CurrentState.Executed)
                destDatabase.Rollback();            
        }

        #region Properties
        public MetaDatabase GlobalMetaDatabase
        {
            get { return m_globalMetaDatabase; }
            set
            {
                m_globalMetaDatabase = value;
            }
        }
        public MetaDatabase LocalMetaDatabase
        {
            get { return m_localMetaDatabase; }
            set
            {
                m_localMetaDatabase = value;
            }
        }
        #endregion
    }
}
