/*
 * Wraps SYSCOLCOND rows of the WCSYSEntities context, each a condition belonging to a column
 * extension through COND_Extension_FK. Constructors either build a new unsaved condition or wrap
 * loaded entities or an error. Delete chooses between the undo-recording delete and the plain one
 * by options, and SYSCOLCONDS pages through rows by criteria and sort order.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for the conditions of a system column's extension (SYSCOLCOND, hanging off SYSCOLEXT through
    /// COND_Extension_FK), the system counterpart of <see cref="UserColCond"/>.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SysColCond : BaseObjects<SysColCond, SYSCOLCOND>
    {
        /// <summary>
        /// String names of the SYSCOLCOND columns; V_COND_FIELD is not a column of the entity
        /// shown.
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

        /// <summary>
        /// Sort expression on COND_SortOrder, prefixed with the T0 alias.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.COND_SortOrder";
        }

        /// <summary>A new unsaved condition of the given column extension.</summary>
        public SysColCond(Guid extension)
            : base(true)
        {
            // Only the key and the extension link are set; operator, value, linkage and sort order
            // keep their defaults until the caller fills them.
            m_object = new SYSCOLCOND[1];
            m_object[0] = new SYSCOLCOND();
            m_object[0].COND_PK = Guid.NewGuid();
            m_object[0].COND_Extension_FK = extension;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Names no base constructor, so the base's parameterless one runs implicitly.
        /// </summary>
        public SysColCond()
        {
        }

        public SysColCond(SYSCOLCOND obj)
            : base(obj)
        {
        }

        public SysColCond(SYSCOLCOND[] obj)
            : base(obj)
        {
        }

        public SysColCond(Exception err)
            : base(err)
        {
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options of 1 or less, negatives included, go to DeleteUndo; 2 and above go to
            // Delete. Example: options 1 goes to DeleteUndo, options 2 goes to Delete.
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Forwards criteria, orderBy, skip and take unchanged to GetObjects.
        /// </summary>
        public static SYSCOLCOND[] SYSCOLCONDS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
