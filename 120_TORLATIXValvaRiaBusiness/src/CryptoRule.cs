/*
 * Wraps CR entity rows for the business layer, each row tying a column name and a level mask to an
 * optional mandator, user group and table directory. The constructor that takes arguments builds
 * one new CR with a fresh Guid key. The two lookups first scan entities the context already
 * tracks, so unsaved changes win over the database, and only then query the database. Delete goes
 * to BaseObjects.Delete or BaseObjects.DeleteUndo depending on the options value. The mandator and
 * user group links are stored as foreign-key Guids and turned back into objects only through
 * OnFindCallBack, which must be assigned before the getters return anything.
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
    public sealed class CryptoRule : BaseObjects<CryptoRule, CR>
    {
        #region Fields (Properties)
        //Fields
        public const string CR_PK = "CR_PK";
        /// <summary>
        /// Column-name constants spelled exactly like the CR properties they stand for.
        /// </summary>
        public const string CR_MANDATOR_FK = "CR_Mandator_FK";
        public const string CR_USERGROUP_FK = "CR_UserGroup_FK";
        public const string CR_TABLEDIR_FK = "CR_TableDir_FK";
        public const string CR_COLUMNNAME = "CR_ColumnName";
        public const string CR_LEVELMASK = "CR_LevelMask";
        public const string CR_TIMESTAMP = "CR_TimeStamp";
        #endregion


        #region Constructor
        /// <summary>
        /// The default mask is ten '0' characters. Because the parameterless constructor below also
        /// exists, C# binds `new CryptoRule()` to that one, so this body runs only when at least
        /// one argument is passed.
        /// </summary>
        public CryptoRule(string column = "New CryptoLib Rule", string levelMask = "0000000000") : base(true)
        {
            // The wrapper holds exactly one CR, and its key is set before CreateEntityKey is
            // called.
            m_object = new CR[1];
            m_object[0] = new CR();
            m_object[0].CR_PK = System.Guid.NewGuid();
            m_object[0].CR_ColumnName = column;
            m_object[0].CR_LevelMask = levelMask;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        public CryptoRule()
        {
        }

        public CryptoRule(CR obj) : base(obj)
        {
        }

        public CryptoRule(CR[] obj) : base(obj)
        {
        }

        public CryptoRule(Exception err) : base(err)
        {
        }
        #endregion

        #region Properties (Find) ###
        /// <summary>
        /// Passes criteria, order and paging values unchanged to GetObjects.
        /// </summary>
        public static CR[] CRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns null for a null or empty column. Matching ignores case, so "Email" finds a row
        /// named "EMAIL".
        /// </summary>
        public static CR FindByColumnName(WCSYSEntities ent, string column)
        {
            if (string.IsNullOrEmpty(column)) return null;
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CR))))
            {
                CR obj = (CR)item.Entity;
                if (column.Equals(obj.CR_ColumnName, StringComparison.OrdinalIgnoreCase))
                {
                    // A match the context has marked Deleted returns null at once instead of
                    // falling through to the database, so a row deleted but not yet saved is not
                    // found again.
                    if (item.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }
            // Runs only when no tracked CR matched.
            return ent.CR.FirstOrDefault(r => r.CR_ColumnName.Equals(column, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Same two-stage search as FindByColumnName, but both the table-directory key and the
        /// column name must match.
        /// </summary>
        public static CR FindByTableDirAndColumnName(WCSYSEntities ent, Guid tableDir, string column)
        {
            if (string.IsNullOrEmpty(column)) return null;
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CR))))
            {
                CR obj = (CR)item.Entity;
                if (obj.CR_TableDir_FK == tableDir && column.Equals(obj.CR_ColumnName, StringComparison.OrdinalIgnoreCase))
                {
                    if (item.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }
            return ent.CR.FirstOrDefault(r => r.CR_TableDir_FK == tableDir && r.CR_ColumnName.Equals(column, StringComparison.OrdinalIgnoreCase));
        }
        #endregion Properties (Find) ###

        #region Methodes ###
        /// <summary>
        /// An options value of 2 or more goes to Delete. Any value of 1 or less, including 0 and
        /// negatives, goes to DeleteUndo.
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


        #region Method (Mandator)
        /// <summary>
        /// Does nothing while this wrapper fails IsValid. An obj that fails IsValid clears the link
        /// instead of leaving the old key.
        /// </summary>
        public void SetMandator(Mandator obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.CR_Mandator_FK = obj.PrimaryKey;
                }
                else Data.CR_Mandator_FK = null;
            }
        }

        /// <summary>
        /// Returns null when no callback is set, this wrapper is invalid, no key is stored, or the
        /// resolved object has Deleted set.
        /// </summary>
        public Mandator GetMandator()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (Data.CR_Mandator_FK != null)
                    {
                        BaseObjects obj = OnFindCallBack(typeof(Mandator), (Guid)Data.CR_Mandator_FK);
                        if (obj.Deleted == null) return (Mandator)obj;
                    }
                }
            }
            return null;
        }
        #endregion Method (Mandator)
        #region Method (UserGroup)
        /// <summary>
        /// Same rules as SetMandator, applied to the user group key.
        /// </summary>
        public void SetUserGroup(UserGroup obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.CR_UserGroup_FK = obj.PrimaryKey;
                }
                else Data.CR_UserGroup_FK = null;
            }
        }

        /// <summary>
        /// Same null cases as GetMandator, resolving the user group key through OnFindCallBack.
        /// </summary>
        public UserGroup GetUserGroup()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (Data.CR_UserGroup_FK != null)
                    {
                        BaseObjects obj = OnFindCallBack(typeof(UserGroup), (Guid)Data.CR_UserGroup_FK);
                        if (obj.Deleted == null) return (UserGroup)obj;
                    }
                }
            }
            return null;
        }
        #endregion Method (UserGroup)
    }
}
