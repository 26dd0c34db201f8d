/*
 * Wraps SYSDAT rows in the generic BaseObjects container and adds lookups over them.
 * SYSDATSByCollective filters through SYSDATS, which passes criteria to GetObjects, then merges in
 * rows from ValvaRiaData.DATS.DATList. FindByType checks the context's tracked entities before the
 * store, and Delete routes to BaseObjects.Delete or DeleteUndo depending on options.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract, DefaultProperty("Name")]
    public sealed partial class SysDAT : BaseObjects<SysDAT, SYSDAT>
    {

        #region constructors
        /// <summary>
        /// The T0 prefix matches the table alias used in the criteria strings built below.
        /// </summary>
        public static class SortOrderBy
        {
            public const string
                Default = "T0.DAT_SortOrder",
                Type = "T0.DAT_Type",
                Description = "T0.DAT_Description";
        }
        #endregion

        #region fields
        public const string DAT_PK = "DAT_PK";
        public const string DAT_TYPE = "DAT_Type";
        public const string DAT_DESCRIPTION = "DAT_Description";
        public const string DAT_TABLE_ID = "DAT_Table_ID";
        public const string DAT_COLLECTIVE = "DAT_Collective";
        public const string DAT_SORTORDER = "DAT_SortOrder";
        public const string DAT_SYSDATA = "DAT_SysData";
        public const string DAT_DELETED = "DAT_Deleted";
        public const string DAT_TIMESTAMP = "DAT_TimeStamp";
        #endregion

        #region constructors
        /// <summary>
        /// CreateEntityKey runs after the fields are set, so the key is built from the new Guid.
        /// </summary>
        public SysDAT(int type = 0, string description = "New Data Array Type") : base(true)
        {
            m_object = new SYSDAT[1];
            m_object[0] = new SYSDAT();
            m_object[0].DAT_PK = System.Guid.NewGuid();
            m_object[0].DAT_Type = type;
            m_object[0].DAT_Description = description;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        public static SYSDAT[] SYSDATSByCollective(WCSYSEntities ent, string collective, bool emptyItem = false)
        {
            string query = null;
            // A null or empty collective leaves the criteria null, so every row is read. Doubling
            // quotes turns O'Neil into T0.DAT_Collective = 'O''Neil'.
            if (!string.IsNullOrEmpty(collective))
                query = "T0.DAT_Collective = '" + collective.Replace("'", "''") + "'";
            SYSDAT[] result = SYSDATS(ent, query, SortOrderBy.Default, 0, 0);
            // The blank row keeps the requested collective, or an empty string when none is given.
            var empty = (emptyItem ? new SYSDAT[] { new SYSDAT() { DAT_Description = "", DAT_Collective = collective ?? "" } } : new SYSDAT[] { });
            // Result order is the optional blank row, then the queried rows by DAT_SortOrder, then
            // DATList entries of the collective (any collective when none is given) whose DAT_PK
            // the query did not return.
            return empty.Select(r0 => r0).Union(result.Select(r1 => r1)).Union(ValvaRiaData.DATS.DATList.Where((r2) => (string.IsNullOrEmpty(collective) ? true : r2.DAT_Collective == collective) && !result.Select((r1) => r1.DAT_PK).Contains(r2.DAT_PK))).ToArray();
        }
        public static SYSDAT FindByType(WCSYSEntities ent, int type)
        {
            // Tracked entities in all four states are searched first, so unsaved additions count,
            // and the first one with this type decides.
            foreach (ObjectStateEntry entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where((r) => r.Entity.GetType().Equals(typeof(SYSDAT))))
            {
                var e = (SYSDAT)entry.Entity;
                if (e.DAT_Type == type)
                {
                    // A tracked row pending deletion hides the type, even if the store still holds
                    // that row.
                    if (entry.State == EntityState.Deleted)
                        return null;
                    return e;
                }
            }
            return ent.SYSDAT.FirstOrDefault((r) => r.DAT_Type == type);
        }
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = default(Guid?))
        {
            // Options of 2 or more delete through BaseObjects.Delete, and lower values go to
            // DeleteUndo with the same arguments.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        public SysDAT() : base() { }
        public SysDAT(SYSDAT obj) : base(obj) { }
        public SysDAT(SYSDAT[] obj) : base(obj) { }
        public SysDAT(System.Exception err) : base(err) { }
        public static SYSDAT[] SYSDATS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return SysDAT.GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
