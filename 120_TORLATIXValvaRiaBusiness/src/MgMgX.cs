/*
 * Wraps MGMGX rows in a sealed BaseObjects<MgMgX, MGMGX> class whose constructors forward to the
 * base. It exposes the five MMX_ field names as constants and a static MGMGXS query that delegates
 * to the inherited GetObjects.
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
    public sealed class MgMgX : BaseObjects<MgMgX, MGMGX>
    {
        #region Constructors

        public MgMgX()
        {
        }//MgMgX

        public MgMgX(MGMGX obj) : base(obj)
        {
        }//MgMgX

        public MgMgX(MGMGX[] obj) : base(obj)
        {
        }//MgMgX

        public MgMgX(Exception err) : base(err)
        {
        }//MgMgX
        #endregion
        #region Constants

        /// <summary>
        /// Values keep the mixed-case field spelling, for example MMX_Parent_FK and MMX_Child_FK,
        /// so callers can name fields without retyping literals.
        /// </summary>
        public const string MMX_PK = "MMX_PK";
        public const string MMX_PARENT_FK = "MMX_Parent_FK";
        public const string MMX_CHILD_FK = "MMX_Child_FK";
        public const string MMX_SORTORDER = "MMX_SortOrder";
        public const string MMX_TIMESTAMP = "MMX_TimeStamp";

        #endregion

        #region  MGMGX STATIC
        public static MGMGX[] MGMGXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // MgMgX
} // TORLATIX.ValvaRia.Business
