/*
 * Wraps INI rows, which are settings addressed by a section and a key and can optionally be tied
 * to a program and a user. The constructor that takes arguments creates one row with a fresh Guid
 * key and the given scope. FindByInitialize first searches the entities the context already
 * tracks. If nothing matches there, it builds a criteria string using the "T0." alias and passes
 * it through INIS to GetObjects. SortOrderBy supplies order strings with the same alias. The
 * program and user links are foreign-key Guids that are resolved only through OnFindCallBack.
 */
using TORLATIX.Core_VX;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.Business
{
    [DataContract, Serializable]
    [DefaultProperty("Name")]
    public sealed class Initialize : BaseObjects<Initialize, INI>
    {
        #region Fields (Properties)
        //Fields
        public const string INI_PK = "INI_PK";
        public const string INI_PROGRAM_FK = "INI_Program_FK";
        public const string INI_USER_FK = "INI_User_FK";
        public const string INI_SECTION = "INI_Section";
        public const string INI_KEY = "INI_Key";
        public const string INI_VALUE = "INI_Value";
        public const string INI_CONTROL = "INI_Control";
        public const string INI_SORTORDER = "INI_SortOrder";
        public const string INI_SYSDATA = "INI_SysData";
        public const string INI_DELETED = "INI_Deleted";
        public const string INI_TIMESTAMP = "INI_TimeStamp";
        #endregion


        #region Constructor
        /// <summary>
        /// Because a parameterless constructor also exists, `new Initialize()` binds to that one,
        /// so this body runs only when at least one argument is given. Leaving program and user
        /// null creates a setting with no scope.
        /// </summary>
        public Initialize(string section = "New Section", string key = "New Section Key", Guid? program = null, Guid? user = null) : base(true)
        {
            m_object = new INI[1];
            m_object[0] = new INI();
            m_object[0].INI_PK = System.Guid.NewGuid();
            m_object[0].INI_Program_FK = program;
            m_object[0].INI_User_FK = user;
            m_object[0].INI_Section = section;
            m_object[0].INI_Key = key;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        public Initialize()
        {
        }

        public Initialize(INI obj) : base(obj)
        {
        }

        public Initialize(INI[] obj) : base(obj)
        {
        }

        public Initialize(Exception err) : base(err)
        {
        }
        #endregion

        #region Sort Order + CmdBar
        /// <summary>
        /// Order strings for GetObjects, for example SectionKey is "T0.INI_Section, T0.INI_Key".
        /// They use the same T0 alias as the criteria built in FindByInitialize.
        /// </summary>
        public static class SortOrderBy
        {
            // OrderBy
            public const string Default = "T0." + INI_SORTORDER;
            public const string SectionKey = "T0." + INI_SECTION + ", " + "T0." + INI_KEY;
            public const string KeySection = "T0." + INI_KEY + ", " + "T0." + INI_SECTION;
        }
        #endregion

        #region Properties (Find) ###
        public static INI[] INIS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Passing null for program and user turns those filters off, so this matches a setting
        /// under any program or user, not only unscoped ones.
        /// </summary>
        public static INI FindBySectionAndKey(WCSYSEntities ent, string section, string key)
        {
            return FindByInitialize(ent, section, key, null, null);
        }

        public static INI FindByInitialize(WCSYSEntities ent, string section, string key, Guid? program, Guid? user)
        {
            // A null or empty section or key returns null before any search.
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(key)) return null;
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(INI))))
            {
                INI obj = (INI)item.Entity;
                // A null program or user makes its condition true. For example, program null with
                // user U matches U's setting under any program. Section and key are compared
                // ignoring case.
                if ((program != null ? obj.INI_Program_FK == program : true) && (user != null ? obj.INI_User_FK == user : true) && section.Equals(obj.INI_Section, StringComparison.OrdinalIgnoreCase) && key.Equals(obj.INI_Key, StringComparison.OrdinalIgnoreCase))
                {
                    // A tracked match marked Deleted ends the search with null, so the database
                    // copy of a row deleted but not saved is not returned.
                    if (item.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }
            // Scope clauses are added only when given, and each ends in " AND " so the key clause
            // can close the string. Section "A'b", key "K" and no scope give "(T0.INI_Section =
            // 'A''b') AND (T0.INI_Key = 'K')", with the single quote doubled.
            string criteria = "";
            if (program != null) criteria += "(T0.INI_Program_FK = GUID'" + program + "') AND ";
            if (user != null) criteria += "(T0.INI_User_FK = GUID'" + user + "') AND ";
            criteria += "(T0.INI_Section = '" + section.Replace("'", "''") + "') AND ";
            criteria += "(T0.INI_Key = '" + key.Replace("'", "''") + "')";
            // Sends -1 for skip and take with no order, and returns the first row or null.
            return INIS(ent, criteria, null, -1, -1).FirstOrDefault();
        }
        #endregion Properties (Find) ###

        #region Methodes ###
        /// <summary>
        /// Options of 2 or more go to Delete. Anything lower goes to DeleteUndo.
        /// </summary>
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }
        #endregion Methodes ###

        #region Method (Program)
        /// <summary>
        /// Ignored while this wrapper is invalid. An obj that fails IsValid sets the program key to
        /// null.
        /// </summary>
        public void SetProgram(_Program obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.INI_Program_FK = obj.PrimaryKey;
                }
                else Data.INI_Program_FK = null;
            }
        }

        /// <summary>
        /// Returns null when there is no callback, this wrapper is invalid, no program key is
        /// stored, or the resolved program has Deleted set.
        /// </summary>
        public _Program GetProgram()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (Data.INI_Program_FK != null)
                    {
                        BaseObjects obj = OnFindCallBack(typeof(_Program), (Guid)Data.INI_Program_FK);
                        if (obj.Deleted == null) return (_Program)obj;
                    }
                }
            }
            return null;
        }
        #endregion Method (Program)
        #region Method (User)
        /// <summary>
        /// Same rules as SetProgram, applied to the user key.
        /// </summary>
        public void SetUser(User obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.INI_User_FK = obj.PrimaryKey;
                }
                else Data.INI_User_FK = null;
            }
        }

        /// <summary>
        /// Same null cases as GetProgram, resolving the user key through OnFindCallBack.
        /// </summary>
        public User GetUser()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (Data.INI_User_FK != null)
                    {
                        BaseObjects obj = OnFindCallBack(typeof(User), (Guid)Data.INI_User_FK);
                        if (obj.Deleted == null) return (User)obj;
                    }
                }
            }
            return null;
        }
        #endregion Method (User)
    }
}
