/*
 * Wraps the METHODGROUP entity in a sealed business class built on BaseObjects<MethodGroup,
 * METHODGROUP>, adding no state of its own. The constructors hand the base class one row, an array
 * of rows or an exception. The constants give the MG_ field names as strings. METHODGROUPS is a
 * static entry point that passes its filter, sort and paging arguments unchanged to the inherited
 * GetObjects.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class MethodGroup : BaseObjects<MethodGroup, METHODGROUP>
    {
        #region Constructors

        public MethodGroup()
        {
        }//MethodGroup

        /// <summary>
        /// Each constructor only forwards its argument to the base constructor of the same shape,
        /// so anything kept about the row, the rows or the error lives in BaseObjects.
        /// </summary>
        public MethodGroup(METHODGROUP obj) : base(obj)
        {
        }//MethodGroup

        public MethodGroup(METHODGROUP[] obj) : base(obj)
        {
        }//MethodGroup

        public MethodGroup(Exception err) : base(err)
        {
        }//MethodGroup
        #endregion
        #region Constants

        /// <summary>
        /// Each value is a field name in its mixed-case spelling, while the identifier is
        /// upper-case; changing a string here changes the name every caller of that constant passes
        /// on.
        /// </summary>
        public const string MG_PK = "MG_PK";
        public const string MG_REHAB_FK = "MG_Rehab_FK";
        public const string MG_METHODGROUP_REF = "MG_MethodGroup_REF";
        public const string MG_KEY = "MG_Key";
        public const string MG_TYPE = "MG_Type";
        public const string MG_COSTTYPE = "MG_CostType";
        public const string MG_EVALGROUP = "MG_EvalGroup";
        public const string MG_DEFECTGROUP = "MG_DefectGroup";
        public const string MG_NUMBER = "MG_Number";
        public const string MG_POSITION = "MG_Position";
        public const string MG_TEXT1 = "MG_Text1";
        public const string MG_TEXT2 = "MG_Text2";
        public const string MG_TEXT3 = "MG_Text3";
        public const string MG_LIFETIME = "MG_Lifetime";
        public const string MG_LEVEL = "MG_Level";
        public const string MG_STANDARD = "MG_Standard";
        public const string MG_COLOR = "MG_Color";
        public const string MG_SYMBOL = "MG_Symbol";
        public const string MG_MEMO = "MG_Memo";
        public const string MG_SMDGX_REF = "MG_SmDgX_REF";
        public const string MG_SORTORDER = "MG_SortOrder";
        public const string MG_SYSDATA = "MG_SysData";
        public const string MG_DELETED = "MG_Deleted";
        public const string MG_TIMESTAMP = "MG_TimeStamp";

        #endregion

        #region  METHODGROUP STATIC
        /// <summary>
        /// Returns raw METHODGROUP entities, not wrappers. The caller supplies the context, and any
        /// check on criteria, orderBy, skip or take happens inside GetObjects, since nothing is
        /// checked here.
        /// </summary>
        public static METHODGROUP[] METHODGROUPS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // MethodGroup
} // TORLATIX.ValvaRia.Business
