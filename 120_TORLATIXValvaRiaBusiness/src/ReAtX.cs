/*
 * Wraps REATX rows in a sealed BaseObjects<ReAtX, REATX> class with constructors that forward to
 * the base. It exposes the four RAX_ field names as string constants and a static REATXS query
 * delegating to the inherited GetObjects.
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
    public sealed class ReAtX : BaseObjects<ReAtX, REATX>
    {
        #region Constructors

        public ReAtX()
        {
        }//ReAtX

        public ReAtX(REATX obj) : base(obj)
        {
        }//ReAtX

        public ReAtX(REATX[] obj) : base(obj)
        {
        }//ReAtX

        public ReAtX(Exception err) : base(err)
        {
        }//ReAtX
        #endregion
        #region Constants

        /// <summary>
        /// Values keep the mixed-case field names, such as RAX_Method_FK and RAX_Attribute_FK.
        /// </summary>
        public const string RAX_PK = "RAX_PK";
        public const string RAX_METHOD_FK = "RAX_Method_FK";
        public const string RAX_ATTRIBUTE_FK = "RAX_Attribute_FK";
        public const string RAX_TIMESTAMP = "RAX_TimeStamp";

        #endregion

        #region  REATX STATIC
        public static REATX[] REATXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // ReAtX
} // TORLATIX.ValvaRia.Business
