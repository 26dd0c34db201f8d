/*
 * Wraps TYPE rows, which are name and code pairs such as entries of a named type list. TYPESByName
 * merges the rows read from the database with the built-in ValvaRiaData.TYPES.TYPEList and can put
 * a blank entry in front. TYPENames reduces that merged list to its distinct names.
 * FindByNameAndCode searches entities the context tracks before it queries the database. Delete
 * goes to BaseObjects.Delete or BaseObjects.DeleteUndo depending on the options value.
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
    public sealed class _Type : BaseObjects<_Type, TYPE>
    {
        #region Fields (Properties)
        //Fields
        public const string TYP_PK = "TYP_PK";
        public const string TYP_NAME = "TYP_Name";
        public const string TYP_CODE = "TYP_Code";
        public const string TYP_DESCRIPTION = "TYP_Description";
        public const string TYP_USEDAT = "TYP_UsedAt";
        public const string TYP_ISSYSTEM = "TYP_IsSystem";
        public const string TYP_COLOR = "TYP_Color";
        public const string TYP_ICON_ID = "TYP_Icon_ID";
        public const string TYP_ICON_IMAGE = "TYP_Icon_Image";
        public const string TYP_LANG_REF = "TYP_Lang_REF";
        public const string TYP_SORTORDER = "TYP_SortOrder";
        public const string TYP_SYSDATA = "TYP_SysData";
        public const string TYP_DELETED = "TYP_Deleted";
        public const string TYP_TIMESTAMP = "TYP_TimeStamp";
        #endregion

        #region Constructor
        /// <summary>
        /// `new _Type()` binds here rather than to the optional-argument constructor further down.
        /// </summary>
        public _Type()
        {
        }

        public _Type(TYPE obj) : base(obj)
        {
        }

        public _Type(TYPE[] obj) : base(obj)
        {
        }

        public _Type(Exception err) : base(err)
        {
        }
        #endregion

        #region Sort Order + CmdBar
        public static class SortOrderBy
        {
            // OrderBy
            public const string Default = "T0." + TYP_SORTORDER;
            public const string NameCode = "T0." + TYP_NAME + ", " + "T0." + TYP_CODE;
            public const string CodeName = "T0." + TYP_CODE + ", " + "T0." + TYP_NAME;
        }
        #endregion
        /// <summary>
        /// Reads and writes base.Object directly and is marked as a data member, so serialization
        /// carries whatever the base class holds.
        /// </summary>
        [DataMember]
        public object[] MiscData
        {
            get { return base.Object; }
            set { base.Object = value; }
        }

        #region Constructor
        /// <summary>
        /// Runs only when a name or a code is passed. It creates one TYPE with a fresh Guid key.
        /// </summary>
        public _Type(string name = "New Type Name", string code = "New Type Code") : base(true)
        {
            m_object = new TYPE[1];
            m_object[0] = new TYPE();
            m_object[0].TYP_PK = System.Guid.NewGuid();
            m_object[0].TYP_Name = name;
            m_object[0].TYP_Code = code;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion Constructor

        #region Properties (Find) ###
        public static TYPE[] TYPES(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// An empty typeName adds no criteria, so every row is read. A missing orderBy falls back
        /// to TYP_SortOrder. Skip and take are passed as 0.
        /// </summary>
        public static TYPE[] TYPESByName(WCSYSEntities ent, string typeName, string orderBy, bool emptyItem = false)
        {
            string criteria = null;
            if (string.IsNullOrEmpty(typeName) == false) criteria = "T0." + TYP_NAME + " = '" + typeName.Replace("'", "''") + "'";
            if (string.IsNullOrEmpty(orderBy)) orderBy = "T0." + TYP_SORTORDER;
            TYPE[] objs = TYPES(ent, criteria, orderBy, 0, 0);
            // With emptyItem set, a blank TYPE with code "" and name typeName (or "") is placed
            // first in the result.
            TYPE[] objsEmpty = emptyItem == false ? new TYPE[] { } : new TYPE[] { new TYPE() { TYP_Code = "", TYP_Name = typeName ?? "" } };
            // The result is ordered: blank item, database rows, then built-ins. A built-in is
            // included only if its name matches typeName (or typeName is empty) and its key was
            // not already read. If the database gives A and B and the built-ins are B and C, the
            // result is A, B, C, with B taken from the database.
            return objsEmpty.Select(r => r).Union(objs.Select(r => r).Union(ValvaRiaData.TYPES.TYPEList.Where(r => (string.IsNullOrEmpty(typeName) || r.TYP_Name == typeName) && objs.Select(r1 => r1.TYP_PK).Contains(r.TYP_PK) == false))).ToArray();
        }

        public static string[] TYPENames(WCSYSEntities ent, bool emptyItem = false)
        {
            // Groups by name and sorts the names. With emptyItem set, an empty string comes first.
            return TYPESByName(ent, null, null, emptyItem).GroupBy(r => r.TYP_Name).OrderBy(r => r.Key).Select(r => r.Key).ToArray();
        }

        /// <summary>
        /// Returns null for an empty name. The name is compared ignoring case, but the code must
        /// match exactly, so "x" does not find code "X".
        /// </summary>
        public static TYPE FindByNameAndCode(WCSYSEntities ent, string name, string code)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TYPE))))
            {
                TYPE obj = (TYPE)item.Entity;
                if (name.Equals(obj.TYP_Name, StringComparison.OrdinalIgnoreCase) && obj.TYP_Code == code)
                {
                    // A tracked match marked Deleted returns null without querying the database.
                    if (item.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }
            return ent.TYPE.FirstOrDefault(r => r.TYP_Name.Equals(name, StringComparison.OrdinalIgnoreCase) && r.TYP_Code == code);
        }
        #endregion Properties (Find) ###

        #region Methodes ###
        /// <summary>
        /// Options of 2 or more call Delete. Values of 1 or less call DeleteUndo.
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
    }
}
