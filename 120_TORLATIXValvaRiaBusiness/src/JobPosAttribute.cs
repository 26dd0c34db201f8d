/*
 * Wraps the JOBPOSATTR entity in the shared generic base BaseObjects<JobPosAttribute, JOBPOSATTR>.
 * It adds only field-name constants, constructors that forward to the base, and a static query
 * that forwards to the inherited GetObjects. Because the generic arguments bind this wrapper to
 * JOBPOSATTR, the query returns JOBPOSATTR arrays.
 */
namespace TORLATIX.ValvaRia.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using TORLATIX.ValvaRia.Data.EF;

    [Serializable]
    [DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class JobPosAttribute : BaseObjects<JobPosAttribute, JOBPOSATTR>
    {
        #region Const
        /// <summary>
        /// Each value keeps the mixed-case field spelling while the constant name is upper case, so
        /// any text matched against fields must use the value, not the constant name.
        /// </summary>
        public const string PA_PK = "PA_PK";
        public const string PA_JOBPOSITION_FK = "PA_JobPosition_FK";
        public const string PA_TYPE = "PA_Type";
        public const string PA_TEXT = "PA_Text";
        public const string PA_QUANTITY = "PA_Quantity";
        public const string PA_UNIT = "PA_Unit";
        public const string PA_SORTORDER = "PA_SortOrder";
        public const string PA_SYSDATA = "PA_SysData";
        public const string PA_DELETED = "PA_Deleted";
        public const string PA_TIMESTAMP = "PA_TimeStamp";
        #endregion

        public JobPosAttribute()
        {
        }

        public JobPosAttribute(JOBPOSATTR obj) : base(obj)
        {
        }

        public JobPosAttribute(JOBPOSATTR[] obj) : base(obj)
        {
        }

        public JobPosAttribute(Exception err) : base(err)
        {
        }

        public static JOBPOSATTR[] JOBPOSATTRS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
