namespace TORLATIX.ValvaRia.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Runtime.Serialization;
    using TORLATIX.ValvaRia.Data.EF;


    /// <summary>
    /// Project user (database-user relationship) business object.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class ProjectUX : BaseObjects<ProjectUX, PROJUX>
    {
        #region Column names
        /// <summary>Name of primary key column.</summary>
        public const string PUX_PK = "PUX_PK";
        /// <summary>Name of column containing foreign key for ProjectDir table.</summary>
        public const string PUX_PROJECTDIR_FK = "PUX_ProjectDir_FK";
        /// <summary>Name of column containing foreign key for User table.</summary>
        public const string PUX_USER_FK = "PUX_User_FK";
        /// <summary>Name of column containing start date of subscription.</summary>
        public const string PUX_STARTDATE = "PUX_StartDate";
        /// <summary>Name of column containing expirationd date of subscription.</summary>
        public const string PUX_EXPIRATIONDATE = "PUX_ExpirationDate";
        /// <summary>Name of column for database timestamp.</summary>
        public const string PUX_TIMESTAMP = "PUX_TimeStamp";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectUX"/> class.
        /// </summary>
        /// <param name="projectDir">Project associated with user.</param>
        /// <param name="user">User to associate with project.</param>
        public ProjectUX(Guid projectDir, Guid user)
            : base(true)
        {
            // Builds a single-row link between a project entry and a user, with a fresh Guid as
            // the link's own primary key. The primary key is set before CreateEntityKey runs, so
            // that call sees the new Guid.
            this.m_object = new PROJUX[1];
            this.m_object[0] = new PROJUX();
            this.m_object[0].PUX_PK = Guid.NewGuid();
            this.m_object[0].PUX_ProjectDir_FK = projectDir;
            this.m_object[0].PUX_User_FK = user;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #region Static Methods

        /// <summary>
        /// Searches a project/user relationship.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="projectDir">Project associated with user.</param>
        /// <param name="user">User to associate with project.</param>
        /// <returns>PROJUX object matching the specified project/user relationship.</returns>
        public static PROJUX FindByProjectDirAndUser(WCSYSEntities ent, Guid projectDir, Guid user)
        {
            // Only tracked links in the Added or Deleted state are scanned. A link added in this
            // context is found before it is saved. A link marked for deletion yields null, even
            // though its row stays stored until the context saves. Unchanged or modified tracked
            // links are skipped here and are found only through the database query.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROJUX))))
            {
                var row = (PROJUX)entry.Entity;
                if (row.PUX_ProjectDir_FK == projectDir && row.PUX_User_FK == user)
                {
                    if (entry.State == EntityState.Deleted)
                    {
                        return null; // NO
                    }

                    return row; // YES
                }
            }

            // Reached only when no added or deleted tracked link matches. Returns null when the
            // pair has no stored row.
            return ent.PROJUX.FirstOrDefault(r => r.PUX_ProjectDir_FK == projectDir && r.PUX_User_FK == user);
        }

        /// <summary>
        /// Removes a business object entry from the EDM permanently without keeping a copy in History.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="obj">Business object to remove.</param>
        /// <param name="undoPoint">Common undo history tag a whole set of records.</param>
        /// <param name="user">Name of user triggering the undo history entry.</param>
        /// <param name="workstation">Name of workstation used when creating undo history entry.</param>
        /// <param name="options">Option flags.</param>
        /// <param name="reference">Reference to me link to connect two undo points (default=<c>NULL</c>).</param>
        /// <returns>Current business object state.</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Every options value goes to BaseObjects.Delete. Unlike ProjectDir.Delete, there is
            // no DeleteUndo path for options 0 or 1.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion        

        #region Inheritance
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectUX"/> class.
        /// </summary>
        public ProjectUX()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectUX"/> class.
        /// </summary>
        /// <param name="obj">Data entity to construct business object from.</param>
        public ProjectUX(PROJUX obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectUX"/> class.
        /// </summary>
        /// <param name="obj">Data entities to construct business object from.</param>
        public ProjectUX(PROJUX[] obj)
            : base(obj)
        {
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectUX"/> class.
        /// </summary>
        /// <param name="err">Exception object to cache and return with IsValid() functionality.</param>
        public ProjectUX(Exception err)
            : base(err)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a set of project/user relationships.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="criteria">Optional filter criteria.</param>
        /// <param name="orderBy">Optional sort criteria.</param>
        /// <param name="skip">Optional number of entries to skip.</param>
        /// <param name="take">Optional number of entries to take.</param>
        /// <returns>Collection of project/user relationships.</returns>
        /// <remarks>Use a negative number for skip and/or take to disable paging.</remarks>
        public static PROJUX[] PROJUXS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Thin wrapper over GetObjects. A negative skip or take turns paging off.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
