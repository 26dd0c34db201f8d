/*
 * Wraps SMDGX rows in a sealed BaseObjects<SmDgX, SMDGX> class whose constructors take one entity,
 * an array or an exception and forward each to the base. Most of the class is string constants
 * carrying the SDX_ field names, and the static SMDGXS method delegates list queries to the
 * inherited GetObjects.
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
    /// <summary>
    /// No instance members are added, so reading, saving and state tracking all come from
    /// BaseObjects.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SmDgX : BaseObjects<SmDgX, SMDGX>
    {
        #region Constructors

        public SmDgX()
        {
        }//SmDgX

        public SmDgX(SMDGX obj) : base(obj)
        {
        }//SmDgX

        public SmDgX(SMDGX[] obj) : base(obj)
        {
        }//SmDgX

        public SmDgX(Exception err) : base(err)
        {
        }//SmDgX
        #endregion
        #region Constants

        /// <summary>
        /// Each value repeats its identifier in the mixed case the entity uses, for example
        /// SDX_DEFECTMASK holds SDX_DefectMask.
        /// </summary>
        public const string SDX_PK = "SDX_PK";
        /// <summary>
        /// Fields ending in _FK or _REF are kept with those suffixes as written: SDX_Rehab_FK,
        /// SDX_MethodGroup_FK, SDX_SingleMethod_FK, SDX_Catalog_REF, SDX_BaseCode_REF and
        /// SDX_CharExt_REF.
        /// </summary>
        public const string SDX_REHAB_FK = "SDX_Rehab_FK";
        public const string SDX_KEY = "SDX_Key";
        public const string SDX_TYPE = "SDX_Type";
        public const string SDX_METHODGROUP_FK = "SDX_MethodGroup_FK";
        public const string SDX_SINGLEMETHOD_FK = "SDX_SingleMethod_FK";
        public const string SDX_CATALOG_REF = "SDX_Catalog_REF";
        public const string SDX_BASECODE_REF = "SDX_BaseCode_REF";
        public const string SDX_CHAREXT_REF = "SDX_CharExt_REF";
        public const string SDX_DEFECTMASK = "SDX_DefectMask";
        public const string SDX_DEFECTCODE = "SDX_DefectCode";
        public const string SDX_OBSERVATION = "SDX_Observation";
        public const string SDX_MATERIAL = "SDX_Material";
        public const string SDX_SHAPE = "SDX_Shape";
        public const string SDX_SIZE1 = "SDX_Size1";
        public const string SDX_SIZE2 = "SDX_Size2";
        public const string SDX_CONSTRUCTION = "SDX_Construction";
        public const string SDX_OBJECTTYPE = "SDX_ObjectType";
        public const string SDX_WHOLELENGTH = "SDX_WholeLength";
        public const string SDX_DEFAULTLENGTH = "SDX_DefaultLength";
        public const string SDX_ATTRIBUTELIMIT = "SDX_AttributeLimit";
        public const string SDX_ACCESSIBLE = "SDX_Accessible";
        public const string SDX_STANDARD = "SDX_Standard";
        public const string SDX_MEMO = "SDX_Memo";
        public const string SDX_CONTROL = "SDX_Control";
        public const string SDX_EVALGROUP = "SDX_EvalGroup";
        public const string SDX_DEFECTGROUP = "SDX_DefectGroup";
        public const string SDX_TIFFANYGROUP = "SDX_TiffanyGroup";
        public const string SDX_PRIORITY = "SDX_Priority";
        /// <summary>
        /// Action1 to Action3 and Size1 and Size2 are distinct fields, each with its own constant.
        /// </summary>
        public const string SDX_ACTION1 = "SDX_Action1";
        public const string SDX_ACTION2 = "SDX_Action2";
        public const string SDX_ACTION3 = "SDX_Action3";
        public const string SDX_SORTORDER = "SDX_SortOrder";
        public const string SDX_SYSDATA = "SDX_SysData";
        public const string SDX_DELETED = "SDX_Deleted";
        public const string SDX_TIMESTAMP = "SDX_TimeStamp";

        #endregion

        #region  SMDGX STATIC
        /// <summary>
        /// Passes context, criteria, sort text and paging counts to GetObjects unchanged and
        /// returns its SMDGX array.
        /// </summary>
        public static SMDGX[] SMDGXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } //SmDgX
} // TORLATIX.ValvaRia.Business
