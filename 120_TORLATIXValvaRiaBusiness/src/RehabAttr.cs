/*
 * Wraps REHABATTR rows in a sealed BaseObjects<RehabAttr, REHABATTR> class. The constructors
 * accept one entity, an array or an exception and pass each to the base. The RA_ constants name
 * the entity's fields as strings, and REHABATTRS forwards filter, sort and paging arguments to the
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
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class RehabAttr : BaseObjects<RehabAttr, REHABATTR>
    {
        #region Constructors

        public RehabAttr()
        {
        }//RehabAttr

        public RehabAttr(REHABATTR obj) : base(obj)
        {
        }//RehabAttr

        public RehabAttr(REHABATTR[] obj) : base(obj)
        {
        }//RehabAttr

        public RehabAttr(Exception err) : base(err)
        {
        }//RehabAttr
        #endregion
        #region Constants

        /// <summary>
        /// Each value is the field name in mixed case, matching the identifier apart from letter
        /// case, for example RA_TableDir_REF and RA_FromInfo.
        /// </summary>
        public const string RA_PK = "RA_PK";
        public const string RA_REHAB_FK = "RA_Rehab_FK";
        public const string RA_TYPEFLAG = "RA_TypeFlag";
        public const string RA_TYPE = "RA_Type";
        public const string RA_CODE = "RA_Code";
        public const string RA_DESCRIPTION = "RA_Description";
        public const string RA_QUANTITY1 = "RA_Quantity1";
        public const string RA_QUANTITY2 = "RA_Quantity2";
        public const string RA_TABLEDIR_REF = "RA_TableDir_REF";
        public const string RA_FIELD = "RA_Field";
        public const string RA_PROPERTY = "RA_Property";
        public const string RA_FROMINFO = "RA_FromInfo";
        public const string RA_TOINFO = "RA_ToInfo";
        public const string RA_LENGTH = "RA_Length";
        public const string RA_SORTORDER = "RA_SortOrder";
        public const string RA_SYSDATA = "RA_SysData";
        public const string RA_DELETED = "RA_Deleted";
        public const string RA_TIMESTAMP = "RA_TimeStamp";

        #endregion

        #region  REHABATTR STATIC
        /// <summary>
        /// Returns the raw entity array from GetObjects; skip and take are passed as given, so
        /// their handling of zero or negative values is decided there.
        /// </summary>
        public static REHABATTR[] REHABATTRS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // RehabAttr
} // TORLATIX.ValvaRia.Business
