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
    /// Link record between a work group and a work process, looked up by that pair rather than by a
    /// text key.
    /// </summary>
    [Serializable, DataContract, System.ComponentModel.DefaultProperty("Name")]
    public sealed class WgWpX : BaseObjects<WgWpX, WGWPX>
    {
        #region Properties
        public const string WWX_PK = "WWX_PK";
        public const string WWX_WORKGROUP = "WWX_WorkGroup";
        public const string WWX_WORKPROC = "WWX_WorkProc";
        public const string WWX_LOGIN = "WWX_Login";
        public const string WWX_WORKGROUP_REF = "WWX_WorkGroup_REF";
        public const string WWX_WORKPROC_REF = "WWX_WorkProc_REF";
        public const string WWX_EXPORTTYPE = "WWX_ExportType";
        public const string WWX_EXPORTHOST = "WWX_ExportHost";
        public const string WWX_EXPORTFOLDER = "WWX_ExportFolder";
        public const string WWX_EXPORTUSER = "WWX_ExportUser";
        public const string WWX_EXPORTPASSWORD = "WWX_ExportPassword";
        public const string WWX_MESSAGETYPE = "WWX_MessageType";
        public const string WWX_MESSAGERECEIVER = "WWX_MessageReceiver";
        public const string WWX_PLANNAME = "WWX_PlanName";
        public const string WWX_SORTORDER = "WWX_SortOrder";
        public const string WWX_SYSDATA = "WWX_SysData";
        public const string WWX_DELETED = "WWX_Deleted";
        public const string WWX_TIMESTAMP = "WWX_TimeStamp";
        #endregion

        #region Constructors
        /// <summary>
        /// Creates one new WGWPX with a fresh WWX_PK and the given login. The work group and
        /// process references are left for the caller, so FindByGroupAndProcess matches the record
        /// by real keys only after they are set.
        /// </summary>
        public WgWpX(string login)
            : base(true)
        {
            m_object = new WGWPX[1];
            m_object[0] = new WGWPX();
            m_object[0].WWX_PK = Guid.NewGuid();
            m_object[0].WWX_Login = login;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Find an object by its workgroup and process
        /// Looks into the objectstate of the object first and if not found then searches the database
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="workGroup">The workgroup that the process belongs to</param>
        /// <param name="workProc">The process reference</param>
        /// <returns>The found object or NULL</returns>
        public static WGWPX FindByGroupAndProcess(WCMETAEntities ent, Guid workGroup, Guid workProc)
        {
            // Unlike the other lookups here, only Added and Deleted entries are scanned. A pair
            // added in this context is found before saving. An Unchanged or Modified pair is found
            // only by the database query, which compares stored values, so in-memory changes to
            // its references are not seen.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(WGWPX))))
            {
                var e = (WGWPX)entry.Entity;

                if (e.WWX_WorkGroup_REF == workGroup && e.WWX_WorkProc_REF == workProc)
                {
                    // A pending deletion hides the pair, even though the row stays in the database
                    // until the context is saved.
                    if (entry.State == EntityState.Deleted) return null;
                    return e;
                }
            }

            return ent.WGWPX.FirstOrDefault(r => r.WWX_WorkGroup_REF == workGroup && r.WWX_WorkProc_REF == workProc);
        }

        /// <summary>
        /// Delete an object
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="obj">The object that can be deleted</param>
        /// <param name="undoPoint">Point in time when this deletion is managed</param>
        /// <param name="user">The user that deleted the object</param>
        /// <param name="workstation">The workstation where the object was deleted</param>
        /// <param name="options">Additional options</param>
        /// <returns>The ObjectState of the deleted object</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // There is no DeleteUndo path here: every options value goes to BaseObjects.Delete,
            // and no reference key is passed.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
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
        public static WGWPX[] WGWPXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // skip and take are passed straight to GetObjects, so skip 20, take 10 returns rows 21
            // to 30 of the sorted result.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WgWpX"/> class.
        /// </summary>
        public WgWpX()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WgWpX"/> class.
        /// </summary>
        /// <param name="obj">The existing object instance</param>
        public WgWpX(WGWPX obj)
            : base(obj)
        {
        }

        public WgWpX(WGWPX[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WgWpX"/> class.
        /// </summary>
        /// <param name="err">The exception</param>
        public WgWpX(Exception err)
            : base(err)
        {
        }
        #endregion

    }
}
