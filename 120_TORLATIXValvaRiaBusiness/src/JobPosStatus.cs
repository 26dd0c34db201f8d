/*
 * Wraps the JOBPOSSTAT entity in BaseObjects<JobPosStatus, JOBPOSSTAT>. It adds JPS_ field-name
 * constants, four constructors that hand their argument to the matching base constructor, and
 * JOBPOSSTATS, which forwards a query to the inherited GetObjects.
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
    public sealed class JobPosStatus : BaseObjects<JobPosStatus, JOBPOSSTAT>
    {
        #region Const
        /// <summary>
        /// String values carry the exact mixed-case field spelling, such as "JPS_JobPosition_FK",
        /// unlike the upper-case constant names.
        /// </summary>
        public const string JPS_PK = "JPS_PK";
        public const string JPS_JOBPOSITION_FK = "JPS_JobPosition_FK";
        public const string JPS_STATUS = "JPS_Status";
        public const string JPS_DATE = "JPS_Date";
        public const string JPS_EDITOR = "JPS_Editor";
        public const string JPS_MEMO = "JPS_Memo";
        public const string JPS_SORTORDER = "JPS_SortOrder";
        public const string JPS_SYSDATA = "JPS_SysData";
        public const string JPS_DELETED = "JPS_Deleted";
        public const string JPS_TIMESTAMP = "JPS_TimeStamp";
        #endregion

        public JobPosStatus()
        {
        }

        public JobPosStatus(JOBPOSSTAT obj) : base(obj)
        {
        }

        public JobPosStatus(JOBPOSSTAT[] obj) : base(obj)
        {
        }

        /// <summary>
        /// Builds an instance from an error instead of entity data; what the error turns into is
        /// decided by the base constructor.
        /// </summary>
        public JobPosStatus(Exception err) : base(err)
        {
        }

        public static JOBPOSSTAT[] JOBPOSSTATS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
