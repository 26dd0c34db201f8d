/*
 * Wraps USRCOLCOND entity rows in the generic BaseObjects container, so they can be created,
 * loaded, queried and deleted like the other business objects. The Guid constructor builds one new
 * record in memory with a fresh key and its extension link. The other constructors pass existing
 * entities or an error straight to the base class. The column-name and sort constants supply the
 * text for the criteria and orderBy strings given to USRCOLCONDS, which defers to the inherited
 * GetObjects.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class UserColCond : BaseObjects<UserColCond, USRCOLCOND>
    {
        #region Constants

        #region Column Names

        /// <summary>
        /// Each constant holds an entity property name as text, for use when criteria, sort strings
        /// or field lookups are built.
        /// </summary>
        public const string COND_PK = "COND_PK";
        public const string COND_EXTENSION_FK = "COND_Extension_FK";
        public const string COND_BOUND_TABLEDIR_FK = "COND_Bound_TableDir_FK";
        public const string COND_BOUND_COLUMN = "COND_Bound_Column";
        public const string COND_OPERATOR = "COND_Operator";
        public const string COND_VALUE = "COND_Value";
        public const string COND_LINKAGE = "COND_Linkage";
        public const string COND_SORTORDER = "COND_SortOrder";
        public const string COND_SYSDATA = "COND_SysData";
        public const string COND_DELETED = "COND_Deleted";
        public const string COND_TIMESTAMP = "COND_TimeStamp";
        public const string V_COND_FIELD = "V_COND_Field";

        #endregion

        #region SortOrder-By Strings

        public static class SortOrderBy
        {
            /// <summary>
            /// Prefixed with the T0 alias that the criteria strings in this program use for the
            /// queried table, so it can be passed directly as the orderBy argument of USRCOLCONDS.
            /// </summary>
            public const string Default = "T0.COND_SortOrder";
        }

        #endregion

        #endregion

        #region Constructors

        #region (Public) UserColCond()

        public UserColCond
        (
            Guid extension
        )
            : base(true)
        {
            // A new record is a one-element array. CreateEntityKey is called only after COND_PK
            // holds its new Guid and the extension link is set, and the object state is replaced
            // last.
            m_object = new USRCOLCOND[1];
            m_object[0] = new USRCOLCOND();
            m_object[0].COND_PK = Guid.NewGuid();
            m_object[0].COND_Extension_FK = extension;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region (Public) UserColCond(Empty)

        /// <summary>
        /// Does not call base(true) and leaves the wrapped array unset. Use the Guid constructor to
        /// start a new record.
        /// </summary>
        public UserColCond()
        {
        }

        #endregion

        #region (Public) UserColCond(Object)

        public UserColCond(USRCOLCOND obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColCond(Objects)

        public UserColCond(USRCOLCOND[] obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColCond(Exception)

        public UserColCond(Exception err)
            : base(err)
        {
        }

        #endregion

        #endregion

        #region Methods

        #region (Public) Delete

        public static ObjectState Delete
        (
            ObjectContext ent,
            BaseObjects obj,
            DateTime undoPoint,
            string user,
            string workstation,
            int options,
            Guid? reference = null
        )
        {
            // An options value of 1 or below, including 0 and negatives, goes to DeleteUndo. A
            // value of 2 or more goes to BaseObjects.Delete. Every other argument is passed on
            // unchanged.
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #endregion

        #region Static-Methods

        #region (Public, Static) UserColCond.USRCOLCONDS

        public static USRCOLCOND[] USRCOLCONDS
        (
            WCUSEREntities ent,
            string criteria,
            string orderBy,
            int skip,
            int take
        )
        {
            // Returns the entity array itself rather than UserColCond wrappers. The criteria,
            // orderBy, skip and take arguments reach GetObjects unchanged.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion

        #endregion
    }
}
