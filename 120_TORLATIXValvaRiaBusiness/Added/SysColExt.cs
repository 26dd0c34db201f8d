/*
 * Wraps SYSCOLEXT rows of the WCSYSEntities context, each an extension of a system column linked
 * through EXT_Column_FK. Constructors either build a new unsaved extension or wrap loaded entities
 * or an error. Delete picks the undo-recording or the plain delete by options, and SYSCOLEXTS
 * pages through rows by criteria and sort order.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for the extension rows of a system template's column (SYSCOLEXT, hanging off SYSCOL through EXT_Column_FK),
    /// the system counterpart of <see cref="UserColExt"/>.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SysColExt : BaseObjects<SysColExt, SYSCOLEXT>
    {
        /// <summary>
        /// String names of the SYSCOLEXT columns; V_EXT_FIELD is not a column of the entity shown.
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

        /// <summary>
        /// Sort expression on EXT_SortOrder, prefixed with the T0 alias.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.EXT_SortOrder";
        }

        /// <summary>A new unsaved extension linked to the given system column.</summary>
        public SysColExt(Guid column, string type = "UKN")
            : base(true)
        {
            // Sets the key, the column link and the type ("UKN" when none is given);
            // EXT_Template_FK and the remaining fields keep their defaults. CreateEntityKey runs
            // after these are set.
            m_object = new SYSCOLEXT[1];
            m_object[0] = new SYSCOLEXT();
            m_object[0].EXT_PK = Guid.NewGuid();
            m_object[0].EXT_Column_FK = column;
            m_object[0].EXT_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Names no base constructor, so the base's parameterless one runs implicitly.
        /// </summary>
        public SysColExt()
        {
        }

        public SysColExt(SYSCOLEXT obj)
            : base(obj)
        {
        }

        public SysColExt(SYSCOLEXT[] obj)
            : base(obj)
        {
        }

        public SysColExt(Exception err)
            : base(err)
        {
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options of 1 or less go to DeleteUndo and larger values to Delete; options 0 goes to
            // DeleteUndo, options 3 goes to Delete.
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Forwards criteria, orderBy, skip and take unchanged to GetObjects.
        /// </summary>
        public static SYSCOLEXT[] SYSCOLEXTS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
