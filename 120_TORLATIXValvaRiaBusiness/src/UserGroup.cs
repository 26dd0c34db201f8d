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
    /// This object represents the properties and methods of a User Group.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class UserGroup : BaseObjects<UserGroup, UGROUP>
    {
        #region IDE Links        

        public static class SortOrderBy
        {
            public const string Default = "T0.UG_SortOrder";
            public const string Name = "T0.UG_Key";
            public const string Description = "T0.UG_Description";
        }

        /// <summary>
        /// These columns define the underlaying data structure. The naming Schema is column name is [TableName]_[ColumnName].
        /// Column names are spelled without blank spaces and remove all "_" apart from the two between table and column name.
        /// </summary>
        public const string UG_PK = "UG_PK";
        public const string UG_KEY = "UG_Key";
        public const string UG_DESCRIPTION = "UG_Description";
        public const string UG_ISSYSTEM = "UG_IsSystem";
        public const string UG_DISABLED = "UG_Disabled";
        public const string UG_WEBACCESS = "UG_WebAccess";
        public const string UG_TIMEOUT = "UG_Timeout";
        public const string UG_LEVEL = "UG_Level";
        public const string UG_LANG_REF = "UG_Lang_REF";
        public const string UG_ICON_ID = "UG_Icon_ID";
        public const string UG_ICON_IMAGE = "UG_Icon_Image";
        public const string UG_SORTORDER = "UG_SortOrder";
        public const string UG_SYSDATA = "UG_SysData";
        public const string UG_DELETED = "UG_Deleted";
        public const string UG_TIMESTAMP = "UG_TimeStamp";
        /// <summary>
        /// This is the top value for UG_Level. New groups default to level 5.
        /// </summary>
        public const int HIGHEST_LEVEL = 9;

        /// <summary>
        /// System defined entries in table
        /// </summary>
        public static Guid ADMINS_PK = new Guid("0AF16E4E-22B9-4170-965D-4A9453A73C17");
        /// <summary>
        /// These fixed GUIDs identify the built-in groups, so rows with these PKs must exist with
        /// exactly these values.
        /// </summary>
        public static Guid USERS_PK = new Guid("64404B38-71CC-4DE1-B1A0-3635C55FEB31");
        public static Guid WEBUSERS_PK = new Guid("D89F7332-E9D5-462F-BE2D-215A948324B5");
        public static Guid GUETS_PK = new Guid("5664B067-D812-4D1A-8D47-61CAE46FC213");

        #endregion

        #region Constructors

        /// <summary>
        /// Initialises a new Instance of the class.
        /// </summary>
        public UserGroup(string key = "New User Group", int level = 5, string description = null)
            : base(true)
        {
            m_object = new UGROUP[1];
            m_object[0] = new UGROUP();
            // A fresh GUID is assigned here, so a new group never collides with the built-in PKs
            // above.
            m_object[0].UG_PK = Guid.NewGuid();
            m_object[0].UG_Key = key;
            m_object[0].UG_Level = level;
            m_object[0].UG_Description = description;

            // The key must be created after UG_PK is set.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region BaseObjects Overrides
        /// <summary>
        /// Search through newly created objects by key, before in local memory.
        /// </summary>
        /// <param name="ent">Entities to search key in</param>
        /// <param name="key">Search key</param>
        /// <returns>matching user group or null, if not found</returns>
        public static UGROUP FindByKey(WCSYSEntities ent, string key)
        {
            //local record state search first..
            var added = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(UGROUP)));
            foreach (var obj in added)
            {
                var fs = (UGROUP)obj.Entity;
                // Unlike the table directory lookup, this key comparison is case-sensitive and
                // ordinal. A null key is not rejected, and it matches rows with a null UG_Key.
                if (fs.UG_Key == key)
                {
                    if (obj.State == EntityState.Deleted) return null;
                    return fs;
                }
            }


            //local InnerList search..
            var matching = ent.UGROUP.FirstOrDefault(r => r.UG_Key == key);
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
            // Options of 2 and higher skip the undo record. Lower values use the undo path.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #region Base Implementations

        public USER[] USERS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";

                // This group's PK is always appended last, so only users of this group are
                // returned whatever the criteria are.
                criteria += "(T0.USER_UserGroup_FK = GUID '" + PrimaryKey.ToString() + "')";

                // Without a registered select callback, this method returns null, not an empty
                // array.
                return (USER[])OnSelectCallBack(typeof(User), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        public User NewUser(string key = "New User", string password = null, string description = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // The argument order must match what the callback expects for User. The leading
                // empty string fills the first slot.
                var obj = (User)OnNewCallBack(typeof(User), new object[] { "", key, password, description, PrimaryKey, seekFirst });
                // The group FK is set again after creation so the new user belongs to this group
                // even if the callback did not set it.
                if (BaseObjects.IsValid(obj))
                    obj.Data.USER_UserGroup_FK = PrimaryKey;
                return obj;
            }
            return null;
        }
        #endregion

        #region UnTouched - No Modification necessary

        /// <summary>
        /// Initialises a new Instance of the class.
        /// </summary>
        public UserGroup() : base() { }

        public UserGroup(UGROUP obj) : base(obj) { }

        public UserGroup(UGROUP[] obj) : base(obj) { }

        public UserGroup(Exception err) : base(err) { }

        public static UGROUP[] UGROUPS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<UserGroup, UGROUP>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
