/*
 * Maps legacy Entity Framework rows (NODE, NODE_MD) onto the model types Node and NodeMetaData,
 * choosing the projection by checking the generic types at run time. GetItems opens the object set
 * that matches the requested model type. It then either applies the caller's query to the mapped
 * rows or filters by ids before mapping. Any other type gives an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;

namespace TORLATIX.ValvaRia.Data.EF.MD
{

    internal static class LegacyEFMapper
    {
        /// <summary>
        /// Only the pairs NodeMetaData/NODE_MD and Node/NODE are recognised; a mismatched pair such
        /// as Map&lt;Node, NODE_MD&gt; returns an empty sequence rather than throwing.
        /// </summary>
        public static IEnumerable<T> Map<T,TEF>(this IEnumerable<TEF> entities) where TEF:class
        {
            var tType = typeof(T);
            var efType = typeof(TEF);

            if (tType == typeof(NodeMetaData) && efType == typeof(NODE_MD))
                return ToModelType(entities.Cast<NODE_MD>()).Cast<T>();
            
            if(tType == typeof(Node) && efType == typeof(NODE))
                return ToModelType(entities.Cast<NODE>()).Cast<T>();

            return Enumerable.Empty<T>();

        }

        private static IEnumerable<CalveFen.Data.Model.Node> ToModelType(IEnumerable<NODE> nodeMetaDatas)
        {
            // The projection is lazy, so rows are converted only as the result is enumerated.
            return nodeMetaDatas.Select( node=>new CalveFen.Data.Model.Node()
            {
                Id=node.OBJ_PK,
                Name=node.OBJ_Key,
                Type=node.OBJ_Type,
            });
        }
        private static IEnumerable<CalveFen.Data.Model.NodeMetaData> ToModelType(IEnumerable<NODE_MD> nodeMetaDatas)
        {
            return nodeMetaDatas.Select(nodeMd=>new CalveFen.Data.Model.NodeMetaData
            {
                Id=nodeMd.MD_PK,
                ObjectId=nodeMd.MD_Object_FK,
                Type=nodeMd.MD_Type,
                Index =nodeMd.MD_Index,
                Data=nodeMd.MD_MetaData,
            });
        }

        internal static IEnumerable<T> GetItems<T>(ObjectContext context, Func<IEnumerable<T>, IEnumerable<T>> query)
        {
            var tType = typeof(T);

            // Map works on IEnumerable, so the caller's query runs in memory over mapped objects,
            // after every row of the set has been read.
            if (tType == typeof(NodeMetaData))
                return query(context.CreateObjectSet<NODE_MD>().Map<T, NODE_MD>());

            if (tType == typeof(Node))
                return query(context.CreateObjectSet<NODE>().Map<T, NODE>());

            return Enumerable.Empty<T>();
        }
        internal static IEnumerable<T> GetItems<T>(ObjectContext context, IEnumerable<Guid> ids)
        {
            var tType = typeof(T);

            // Here the id filter runs on the object set before mapping, so only matching rows are
            // read; for metadata the ids match MD_Object_FK, the owning node's id, not MD_PK.
            if (tType == typeof(NodeMetaData))
                return context.CreateObjectSet<NODE_MD>().Where(n => ids.Contains(n.MD_Object_FK)).Map<T, NODE_MD>();

            if (tType == typeof(Node))
                return context.CreateObjectSet<NODE>().Where(n => ids.Contains(n.OBJ_PK)).Map<T, NODE>();

            return Enumerable.Empty<T>();
        }
    }
}
