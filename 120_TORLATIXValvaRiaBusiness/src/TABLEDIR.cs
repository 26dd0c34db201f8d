using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// This object represents the properties and methods of a Table Directory entry.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class TableDir : BaseObjects<TableDir, TABLEDIR>
    {
        #region IDE Links

        /// <summary>
        /// Define SortOrder options for search method.
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            /// Use unsorted default values
            /// </summary>
            public const string Default = "T0.TDIR_CreationOrder";
            /// <summary>
            /// Sort by Name and Schema
            /// </summary>
            public const string NameType = "T0.TDIR_Key, T0.TDIR_Schema";
            /// <summary>
            /// Sort by Schema and Name
            /// </summary>
            public const string TypeName = "T0.TDIR_Schema, T0.TDIR_Key";
        }

        /// <summary>
        /// These columns define the underlaying data structure. The naming Schema is column name is [TableName]_[ColumnName].
        /// Column names are spelled without blank spaces and remove all "_" apart from the two between table and column name.
        /// </summary>
        public const string TDIR_PK = "TDIR_PK";
        public const string TDIR_KEY = "TDIR_Key";
        public const string TDIR_ORDINAL_REF = "TDIR_Ordinal_REF";
        public const string TDIR_SCHEMA = "TDIR_Schema";
        public const string TDIR_ORIGINALPREFIX = "TDIR_OriginalPrefix";
        public const string TDIR_TARGETPREFIX = "TDIR_TargetPrefix";
        public const string TDIR_DESCRIPTION = "TDIR_Description";
        public const string TDIR_DAT_FLAGS = "TDIR_DAT_Flags";
        public const string TDIR_CLASSNAME = "TDIR_ClassName";
        public const string TDIR_CREATIONORDER = "TDIR_CreationOrder";
        public const string TDIR_TIMESTAMP = "TDIR_TimeStamp";

        #endregion

        #region Constructors

        /// <summary>
        /// Initialises a new Instance of the class.
        /// </summary>
        public TableDir(string key = "New Table Entry", int ordinal = 0, string schema = "Unknown", int creationOrder =0)
            : base(true)
        {
            // A new entry gets a fresh GUID so it has a unique key before it is first saved.
            m_object = new TABLEDIR[1];
            m_object[0] = new TABLEDIR();
            m_object[0].TDIR_PK = Guid.NewGuid();
            m_object[0].TDIR_Key = key;
            m_object[0].TDIR_Ordinal_REF = ordinal;
            m_object[0].TDIR_Schema = schema;
            m_object[0].TDIR_CreationOrder = creationOrder;

            // The entity key must be built after the PK is set, because it is derived from it.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// With a null pk nothing is allocated and the object stays empty, so callers must check
        /// validity before use.
        /// </summary>
        public TableDir(Guid? pk)
            : base(false)
        {
            if (pk != null)
            {
                m_object = new TABLEDIR[1];
                m_object[0] = new TABLEDIR();
                // Only the PK is filled. The other columns keep their defaults until loaded.
                m_object[0].TDIR_PK = (Guid)pk;
                CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        #endregion

        #region Search and Access Methods
        /// <summary>
        /// Search for table entries in desired Schema
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="schemaName"></param>
        /// <param name="emptyItem">Adding an empty item for UI Binding</param>
        /// <returns></returns>
        public static TABLEDIR[] TABLEDIRSBySchema(WCSYSEntities ent, string schemaName, bool emptyItem = false)
        {
            // A null or empty schema leaves the criteria null, so every stored entry of every
            // schema is returned. Single quotes are doubled so a name like O'Brien stays inside
            // the SQL literal.
            var criteria = (string)null;
            if (!string.IsNullOrEmpty(schemaName))
                criteria = "T0.TDIR_Schema = '" + schemaName.Replace("'", "''") + "'";

            var searchObj = TableDir.TABLEDIRS(ent, criteria, SortOrderBy.Default, 0, 0);
            // The blank item carries the schema name (or "" for none) so a bound list still shows
            // which schema it belongs to.
            var emptyObj = new TABLEDIR[] { new TABLEDIR() { TDIR_Key = "", TDIR_Schema=(schemaName ?? "") } };

            // Order of the result is the optional blank item, then stored rows, then built-in
            // entries. Built-ins whose PK already came from the database are skipped, so a stored
            // row overrides its built-in twin. Union also drops duplicates by reference equality.
            return (from r0 in (emptyItem ? emptyObj : new TABLEDIR[0])
                    select r0).Union(
                       from r1 in searchObj
                       select r1).Union(
                   from r2 in TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.TABLEDIRList
                   where (string.IsNullOrEmpty(schemaName) ? true : r2.TDIR_Schema == schemaName) && 
                            !(from r1 in searchObj
                             select r1.TDIR_PK).Contains(r2.TDIR_PK)
                   select r2).ToArray();
        }

        #endregion

        #region BaseObjects Overrides

        /// <summary>
        /// Search through newly created objects by key, before in local memory.
        /// </summary>
        /// <param name="ent">Entities to search key in</param>
        /// <param name="key">Search key</param>
        /// <returns>matching table entry or null, if not found</returns>
        public static TABLEDIR FindByKey(WCSYSEntities ent, string key)
        {
            // An empty key never matches, even though a stored row could hold an empty key.
            if (string.IsNullOrEmpty(key))
                return null;

            //local record state search first..
            var added = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TABLEDIR)));
            // Tracked entities are checked before the query so entries added or edited in this
            // context but not yet saved are found. Entries already marked deleted give null.
            foreach (var obj in added)
            {
                var fs = (TABLEDIR)obj.Entity;
                // Key comparison ignores case, so "Orders" and "ORDERS" are the same entry.
                if (key.Equals(fs.TDIR_Key , StringComparison.OrdinalIgnoreCase))
                {
                    if (obj.State == EntityState.Deleted) return null;
                    return fs;
                }
            }

            //local InnerList search..
            var innerList = from tableDirs in ent.TABLEDIR
                            select tableDirs;
            // The whole table is loaded into memory so the case-insensitive comparison runs in
            // .NET instead of in SQL. For a large table this is a full read on every miss.
            var matching = innerList.ToList().Find(r => r.TDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            return matching;
        }

        /// <summary>
        /// Search through newly created objects by ordinal, before in local memory.
        /// </summary>
        /// <param name="ent">Entities to search ordinal in</param>
        /// <param name="ordinal">Search ordinal</param>
        /// <returns>matching table entry or null, if not found</returns>
        public static TABLEDIR FindByOrdinal(WCSYSEntities ent, int ordinal)
        {
            //local record state search first..
            var added = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TABLEDIR)));
            foreach (var obj in added)
            {
                var fs = (TABLEDIR)obj.Entity;
                // The first tracked entry with this ordinal wins. If ordinals repeat, which one
                // comes back depends on the state manager's order.
                if (fs.TDIR_Ordinal_REF == ordinal)
                {
                    if (obj.State == EntityState.Deleted) return null;
                    return fs;
                }
            }

            //local InnerList search..
            var matching = ent.TABLEDIR.FirstOrDefault(r => r.TDIR_Ordinal_REF == ordinal);
            return matching;
        }

        /// <summary>
        /// Marks unchanged newly created objects at database as deleted. 
        /// Used for objects created and deleted before persistency.
        /// </summary>
        /// <param name="ent">Entity Context</param>
        /// <param name="obj">object to delete</param>
        /// <param name="undoPoint">timestamp of object visible to user. Must differ, if changes occured ...</param>
        /// <param name="user">Session User</param>
        /// <param name="workstation">Session Workstation Name</param>
        /// <param name="options">Additional options (e.g. filter tasks ..)</param>
        /// <param name="reference">Reference delete only</param>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options of 2 and higher delete directly without an undo record. Options of 0, 1 and
            // negative values go through the undo path.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #region Base Implementations

        public CR[] CRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Without a registered select callback, this method returns null instead of an empty
            // array.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";

                // The filter on this entry's PK is always ANDed last, so caller criteria cannot
                // widen the result to other entries. For example, "X = 1" becomes "(X = 1) AND
                // (T0.CR_TableDir_FK = GUID '...')".
                criteria += "(T0.CR_TableDir_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (CR[])OnSelectCallBack(typeof(CryptoRule), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        public CryptoRule NewCryptoRule(string column, string levelMask, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // The empty first argument and the argument order must match what the callback
                // expects for CryptoRule.
                var obj = (CryptoRule)OnNewCallBack(typeof(CryptoRule), new object[] { "", column, levelMask, PrimaryKey, seekFirst });
                // The foreign key is set again after creation so the rule is linked to this entry
                // even if the callback did not link it.
                if (BaseObjects.IsValid(obj))
                    obj.Data.CR_TableDir_FK = PrimaryKey;
                return obj;
            }
            return null;
        }

        #endregion

        #region UnTouched - No Modification necessary

        /// <summary>
        /// Initialises a new Instance of the class.
        /// </summary>
        public TableDir() : base() { }

        public TableDir(TABLEDIR obj) : base(obj) { }

        public TableDir(TABLEDIR[] obj) : base(obj) { }

        public TableDir(Exception err) : base(err) { }

        public static TABLEDIR[] TABLEDIRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<TableDir, TABLEDIR>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
