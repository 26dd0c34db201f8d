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
    /// Work process record. Besides the BaseObjects behaviour on WORKPROC, it adds creation with a
    /// new key, a lookup by the plain text key, and deletion that picks one of two paths by
    /// options.
    /// </summary>
    [Serializable, DataContract, System.ComponentModel.DefaultProperty("Name")]
    public sealed class WorkProcess : BaseObjects<WorkProcess, WORKPROC>
    {
        #region Properties
        public const string WP_PK = "WP_PK";
        public const string WP_KEY = "WP_Key";
        public const string WP_NUMBER = "WP_Number";
        public const string WP_DESCRIPTION = "WP_Description";
        public const string WP_TEMPLATE_REF = "WP_Template_REF";
        public const string WP_SORTORDER = "WP_SortOrder";
        public const string WP_SYSDATA = "WP_SysData";
        public const string WP_DELETED = "WP_Deleted";
        public const string WP_TIMESTAMP = "WP_TimeStamp";
        #endregion

        #region Constructors
        /// <summary>
        /// Builds one new WORKPROC with a fresh WP_PK and the given WP_Key, and all other columns
        /// keep their defaults. The record is filled in before CreateEntityKey, so the key exists
        /// when it runs. A null or empty key is accepted here, but FindByKey can never return such
        /// a record.
        /// </summary>
        public WorkProcess(string key)
            : base(true)
        {
            m_object = new WORKPROC[1];
            m_object[0] = new WORKPROC();
            m_object[0].WP_PK = Guid.NewGuid();
            m_object[0].WP_Key = key;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Find an object by its key
        /// Looks into the objectstate of the object first and if not found then searches the database
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="key">The plain text key column, used for searching</param>
        /// <returns>The found object or NULL</returns>
        public static WORKPROC FindByKey(WCMETAEntities ent, string key)
        {
            // Null or empty keys return null without touching the context or the database.
            if (string.IsNullOrEmpty(key)) return null;

            // Tracked records are searched first, so records added or edited in this context but
            // not yet saved are found under their current WP_Key.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(WORKPROC))))
            {
                var e = (WORKPROC)entry.Entity;

                // Matching ignores case, so "ab" and "AB" count as the same key, and the first
                // tracked match wins.
                if (key.Equals(e.WP_Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (entry.State == EntityState.Deleted) return null;
                    return e;
                }
            }

            return ent.WORKPROC.FirstOrDefault(r => r.WP_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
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
        public static WORKPROC[] WORKPROCS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkProcess"/> class.
        /// </summary>
        public WorkProcess()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkProcess"/> class.
        /// </summary>
        /// <param name="obj">The existing object instance</param>
        public WorkProcess(WORKPROC obj)
            : base(obj)
        {
        }

        public WorkProcess(WORKPROC[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkProcess"/> class.
        /// </summary>
        /// <param name="err">The exception</param>
        public WorkProcess(Exception err)
            : base(err)
        {
        }
        #endregion

    }
}
