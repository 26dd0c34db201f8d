/*
 * Wraps USRCOLEXT entity rows in the generic BaseObjects container. Two constructors start a new
 * in-memory record with a fresh Guid key and a type code, and one of them also links the record to
 * a column. The other constructors hand existing entities or an error to the base class. The
 * column-name and sort constants give the text for criteria and orderBy strings. USRCOLEXTS passes
 * those strings to the inherited GetObjects, and the static Delete routes a removal to one of two
 * base-class paths depending on options.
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
    public sealed class UserColExt : BaseObjects<UserColExt, USRCOLEXT>
    {
        #region Constants

        #region Column Names

        /// <summary>
        /// Each constant is an entity property name as text, for building criteria strings, sort
        /// strings and field lookups.
        /// </summary>
        public const string EXT_PK = "EXT_PK";
        public const string EXT_TEMPLATE_FK = "EXT_Template_FK";
        public const string EXT_COLUMN_FK = "EXT_Column_FK";
        public const string EXT_TYPE = "EXT_Type";
        public const string EXT_PROPERTY = "EXT_Property";
        public const string EXT_OPERATOR = "EXT_Operator";
        public const string EXT_VALUE = "EXT_Value";
        public const string EXT_CONTROL = "EXT_Control";
        public const string EXT_SORTORDER = "EXT_SortOrder";
        public const string EXT_SYSDATA = "EXT_SysData";
        public const string EXT_DELETED = "EXT_Deleted";
        public const string EXT_TIMESTAMP = "EXT_TimeStamp";
        public const string V_EXT_FIELD = "V_EXT_Field";

        #endregion

        #region SortOrder-By Strings

        public static class SortOrderBy
        {
            /// <summary>
            /// Uses the T0 table alias expected in the criteria and orderBy text given to
            /// USRCOLEXTS.
            /// </summary>
            public const string Default = "T0.EXT_SortOrder";
        }

        #endregion

        #endregion

        #region Constructors

        #region (Public) UserColExt()

        public UserColExt
        (
            string type = "UKN"
        )
            : base(true)
        {
            // Builds a one-element array holding a new record with a fresh key and the given type.
            // EXT_Column_FK stays unassigned here. CreateEntityKey runs only after EXT_PK is set.
            m_object = new USRCOLEXT[1];
            m_object[0] = new USRCOLEXT();
            m_object[0].EXT_PK = Guid.NewGuid();
            m_object[0].EXT_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region (Public) UserColExt(Column)

        public UserColExt
        (
            Guid column,
            string type = "UKN"
        )
            : base(true)
        {
            // Same steps as the type-only constructor, except that EXT_Column_FK is also set
            // before the entity key is created.
            m_object = new USRCOLEXT[1];
            m_object[0] = new USRCOLEXT();
            m_object[0].EXT_PK = Guid.NewGuid();
            m_object[0].EXT_Column_FK = column;
            m_object[0].EXT_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region (Public) UserColExt(Empty)

        /// <summary>
        /// Because C# prefers this overload over the one whose type argument is optional, plain new
        /// UserColExt() lands here and creates no record or key. Pass a type explicitly to get the
        /// default-type constructor.
        /// </summary>
        public UserColExt()
        {
        }

        #endregion

        #region (Public) UserColExt(Object)

        public UserColExt(USRCOLEXT obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColExt(Objects)

        public UserColExt(USRCOLEXT[] obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColExt(Exception)

        public UserColExt(Exception err)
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
            // An options value of 1 or less, zero and negatives included, is sent to DeleteUndo.
            // Anything higher is sent to BaseObjects.Delete with the same arguments.
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #endregion

        #region Static-Methods

        #region (Public, Static) UserColExt.USRCOLEXTS

        public static USRCOLEXT[] USRCOLEXTS
        (
            WCUSEREntities ent,
            string criteria,
            string orderBy,
            int skip,
            int take
        )
        {
            // Hands back raw USRCOLEXT entities, not wrappers. Paging and criteria values go to
            // GetObjects exactly as received.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion

        #endregion
    }
}
