/*
 * Wraps NODATTR records in the shared BaseObjects machinery. It provides string constants for the
 * ATTR_ fields and constructors that hand a single record, a record array or an exception to the
 * base class. It also has a static listing method that forwards filter, sort and paging arguments
 * unchanged to the base GetObjects.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeAttribute : BaseObjects<NodeAttribute, NODATTR>
    {
        #region Constant

        //-------------------------------------------------------------------------------------------------------//

        public const string ATTR_PK = "ATTR_PK";
        public const string ATTR_NODE_FK = "ATTR_Node_FK";
        public const string ATTR_ATTRIBUTEID = "ATTR_AttributeID";
        public const string ATTR_SHAPE_WKT = "ATTR_Shape_WKT";
        public const string ATTR_DESCRIPTION = "ATTR_Description";

        public const string ATTR_SORTORDER = "ATTR_SortOrder";
        public const string ATTR_SYSDATA = "ATTR_SysData";
        public const string ATTR_DELETED = "ATTR_Deleted";
        public const string ATTR_TIMESTAMP = "ATTR_TimeStamp";

        //-------------------------------------------------------------------------------------------------------//
        #endregion

        #region Standart Methoden

        public NodeAttribute()
        {
        }

        /// <summary>
        /// Wraps one existing record; everything beyond passing it on is done by the base
        /// constructor.
        /// </summary>
        public NodeAttribute(NODATTR obj) : base(obj)
        {
        }

        public NodeAttribute(NODATTR[] obj) : base(obj)
        {
        }

        /// <summary>
        /// Builds an instance around an exception instead of a record, so a failure can travel
        /// where a NodeAttribute result is expected.
        /// </summary>
        public NodeAttribute(Exception err) : base(err)
        {
        }

        //-------------------------------------------------------------------------------------------------------//
        #endregion

        #region Statische Auflistungsmethoden

        public static NODATTR[] NODATTRS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Criteria, orderBy, skip and take are not checked here, so empty strings or negative
            // paging values behave however the base GetObjects handles them.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //-------------------------------------------------------------------------------------------------------//
        #endregion
    }
}
