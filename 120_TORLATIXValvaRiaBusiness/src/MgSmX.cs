/*
 * Wraps MGSMX rows in a sealed BaseObjects<MgSmX, MGSMX> class with pass-through constructors. It
 * exposes the five MSX_ field names as constants and a static MGSMXS query that hands its
 * arguments to the inherited GetObjects.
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
    public sealed class MgSmX : BaseObjects<MgSmX, MGSMX>
    {
        #region Constructors

        public MgSmX()
        {
        }//MgSmX

        public MgSmX(MGSMX obj) : base(obj)
        {
        }//MgSmX

        public MgSmX(MGSMX[] obj) : base(obj)
        {
        }//MgSmX

        public MgSmX(Exception err) : base(err)
        {
        }//MgSmX
        #endregion
        #region Constants

        /// <summary>
        /// Each constant's value is the field name spelled exactly as written, for example
        /// MSX_MethodGroup_FK and MSX_SingleMethod_FK.
        /// </summary>
        public const string MSX_PK = "MSX_PK";
        public const string MSX_METHODGROUP_FK = "MSX_MethodGroup_FK";
        public const string MSX_SINGLEMETHOD_FK = "MSX_SingleMethod_FK";
        public const string MSX_SORTORDER = "MSX_SortOrder";
        public const string MSX_TIMESTAMP = "MSX_TimeStamp";

        #endregion

        #region  MGSMX STATIC
        public static MGSMX[] MGSMXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // MgSmX
} // TORLATIX.ValvaRia.Business
