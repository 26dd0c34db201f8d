/*
 * Wraps the JOBPOSEXT entity in BaseObjects<JobPosExtent, JOBPOSEXT>, following the same pattern
 * as the other job-position wrappers. Its constants give PE_ field names, its constructors only
 * forward to the base, and JOBPOSEXTS passes its query arguments to the inherited GetObjects.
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
    public sealed class JobPosExtent : BaseObjects<JobPosExtent, JOBPOSEXT>
    {
        #region Const
        /// <summary>
        /// Values keep the mixed-case field spelling, for example "PE_From" and "PE_To"; only the
        /// constant names are upper case.
        /// </summary>
        public const string PE_PK = "PE_PK";
        public const string PE_JOBPOSITION_FK = "PE_JobPosition_FK";
        public const string PE_TYPE = "PE_Type";
        public const string PE_TEXT = "PE_Text";
        public const string PE_FROM = "PE_From";
        public const string PE_TO = "PE_To";
        public const string PE_SORTORDER = "PE_SortOrder";
        public const string PE_SYSDATA = "PE_SysData";
        public const string PE_DELETED = "PE_Deleted";
        public const string PE_TIMESTAMP = "PE_TimeStamp";
        #endregion

        public JobPosExtent()
        {
        }

        public JobPosExtent(JOBPOSEXT obj) : base(obj)
        {
        }

        public JobPosExtent(JOBPOSEXT[] obj) : base(obj)
        {
        }

        public JobPosExtent(Exception err) : base(err)
        {
        }

        /// <summary>
        /// All five arguments go unchanged to the inherited GetObjects, so that method decides how
        /// criteria, orderBy, skip and take are read; this wrapper adds nothing.
        /// </summary>
        public static JOBPOSEXT[] JOBPOSEXTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
