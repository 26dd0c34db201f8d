namespace TORLATIX.ValvaRia.Business
{
    using TORLATIX.ValvaRia.Data.EF;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.SqlServerCe;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Link record between a single method and a cost position. Its behaviour comes from
    /// BaseObjects working on SMCPX entities.
    /// </summary>
    [Serializable, DataContract, System.ComponentModel.DefaultProperty("Name")]
    public sealed class SmCpX : BaseObjects<SmCpX, SMCPX>
    {
        #region Properties
        /// <summary>
        /// Values are SMCPX column names spelled exactly as in the model. As plain strings, they
        /// must be kept in step with the columns by hand.
        /// </summary>
        public const string SCX_PK = "SCX_PK";
        public const string SCX_SINGLEMETHOD_FK = "SCX_SingleMethod_FK";
        public const string SCX_COSTPOSITION_FK = "SCX_CostPosition_FK";
        public const string SCX_SORTORDER = "SCX_SortOrder";
        public const string SCX_TIMESTAMP = "SCX_TimeStamp";
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SmCpX"/> class.
        /// </summary>
        public SmCpX()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmCpX"/> class.
        /// </summary>
        /// <param name="obj">The existing object instance</param>
        public SmCpX(SMCPX obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps several SMCPX records in one business object.
        /// </summary>
        public SmCpX(SMCPX[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmCpX"/> class.
        /// </summary>
        /// <param name="err">The exception</param>
        public SmCpX(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get an array of objects
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="criteria">The criteria for reading the records, separated by |</param>
        /// <param name="orderBy">The sorting of the records</param>
        /// <param name="skip">Amount of records that are skipped before the next set of records are returned</param>
        /// <param name="take">Maximum amount of records that are returned</param>
        /// <returns>An array of objects</returns>
        public static SMCPX[] SMCPXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // skip and take go straight to GetObjects, so skip 0, take 10 returns at most the
            // first ten matching links.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

    }
}
