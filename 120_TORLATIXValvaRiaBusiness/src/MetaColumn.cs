namespace TORLATIX.ValvaRia.Business
{
    using TORLATIX.ValvaRia.Data.EF;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.SqlServerCe;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Column metadata record, identified by its table directory and column name. It adds creation,
    /// a lookup by that pair, and deletion that picks one of two paths by options.
    /// </summary>
    [Serializable, DataContract, System.ComponentModel.DefaultProperty("Name")]
    public sealed class MetaColumn : BaseObjects<MetaColumn, METACOL>
    {
        #region Properties
        /// <summary>
        /// Values are METACOL column names spelled exactly as in the model. As plain strings, they
        /// must be kept in step with the columns by hand.
        /// </summary>
        public const string MC_PK = "MC_PK";
        public const string MC_TABLEDIR_REF = "MC_TableDir_REF";
        public const string MC_COLUMN = "MC_Column";
        public const string MC_INDEXCOL = "MC_IndexCol";
        public const string MC_CAPTION = "MC_Caption";
        public const string MC_DISPLAYLENGTH = "MC_DisplayLength";
        public const string MC_CONTROLTYPE = "MC_ControlType";
        public const string MC_VISIBLE = "MC_Visible";
        public const string MC_SORTORDER = "MC_SortOrder";
        public const string MC_SYSDATA = "MC_SysData";
        public const string MC_DELETED = "MC_Deleted";
        public const string MC_TIMESTAMP = "MC_TimeStamp";
        #endregion

        #region Constructors
        /// <summary>
        /// Builds one new METACOL with a fresh MC_PK under the given table directory. Column and
        /// index names fall back to fixed placeholders. Two columns created with defaults under the
        /// same directory therefore share "New Column", and the lookup returns whichever tracked
        /// one it meets first.
        /// </summary>
        public MetaColumn(Guid tableDir, string column = "New Column", string indexColumn = "Index Column Name")
            : base(true)
        {
            m_object = new METACOL[1];
            m_object[0] = new METACOL();
            m_object[0].MC_PK = Guid.NewGuid();
            m_object[0].MC_TableDir_REF = tableDir;
            m_object[0].MC_Column = column;
            m_object[0].MC_IndexCol = indexColumn;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Find an object based on its tabledir and column name
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="tableDir">The table directory reference</param>
        /// <param name="column">The column name</param>
        /// <returns>The found object or NULL</returns>
        public static METACOL FindByTableDirAndColumn(WCMETAEntities ent, Guid tableDir, string column)
        {
            // Null or empty column names return null before any search.
            if (string.IsNullOrEmpty(column)) return null;

            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METACOL))))
            {
                var e = (METACOL)entry.Entity;

                // Both parts must match. The table directory must match exactly, while the column
                // name ignores case, so "Name" and "NAME" count as the same column.
                if (e.MC_TableDir_REF == tableDir && column.Equals(e.MC_Column, StringComparison.OrdinalIgnoreCase))
                {
                    if (entry.State == EntityState.Deleted) return null;
                    return e;
                }
            }

            return ent.METACOL.FirstOrDefault(r => r.MC_TableDir_REF == tableDir && r.MC_Column.Equals(column, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Delete an object and save it in the UndoBase
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="obj">The object that can be deleted</param>
        /// <param name="undoPoint">Point in time when this deletion is managed</param>
        /// <param name="user">The user that deleted the object</param>
        /// <param name="workstation">The workstation where the object was deleted</param>
        /// <param name="options">Additional options</param>
        /// <param name="reference">Primary key of the object being deleted</param>
        /// <returns>The ObjectState of the deleted object recorded in UndoBase</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // options of 2 and above use BaseObjects.Delete, while 1, 0 and negative values use
            // DeleteUndo.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Get an array of objects
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="criteria">The criteria for reading the records, separated by |</param>
        /// <param name="orderBy">The sorting of the records</param>
        /// <param name="skip">Amount of records that are skipped before the next set of records are returned</param>
        /// <param name="take">Maximum amount of records that are returned</param>
        /// <returns>An array of objects</returns>
        public static METACOL[] METACOLS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MetaColumn"/> class.
        /// </summary>
        public MetaColumn()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaColumn"/> class.
        /// </summary>
        /// <param name="obj">The existing object instance</param>
        public MetaColumn(METACOL obj)
            : base(obj)
        {
        }

        public MetaColumn(METACOL[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaColumn"/> class.
        /// </summary>
        /// <param name="err">The exception</param>
        public MetaColumn(Exception err)
            : base(err)
        {
        }
        #endregion

        #region SortOrderBy
        /// <summary>
        /// Sort orders
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            /// Raw sort expressions for the orderBy argument. They name columns through the alias
            /// T0, so they only fit a query that gives METACOL that alias.
            /// </summary>
            public const string Default = "T0.MC_SortOrder";
            public const string Column = "T0.MC_Column";
            public const string TableColumn = "T0.MC_TableDir_REF, T0.MC_Column";
        }
        #endregion

    }
}
