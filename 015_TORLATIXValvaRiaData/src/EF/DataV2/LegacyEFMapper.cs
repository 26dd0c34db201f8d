/*
 * Converts EF entity rows into CalveFen model objects, but only for two pairs, NODE to Node and
 * NODE_MD to NodeMetaData, chosen by comparing the requested types at runtime. Map is the single
 * converter. Both GetItems overloads open an object set on the given context, optionally filter
 * it, and pass it through Map. Any other model type yields an empty sequence rather than an error,
 * and results stay deferred until the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;

namespace TORLATIX.ValvaRia.Data.EF.DataV2
{
    static class LegacyEFMapper
    {
        /// <summary>
        /// Dispatches on the exact type pair: Map&lt;Node, NODE&gt; converts, while a mismatched
        /// pair such as Map&lt;Node, NODE_MD&gt; falls through to the empty result. The final
        /// Cast&lt;T&gt; succeeds because T equals the converted type.
        /// </summary>
        public static IEnumerable<T> Map<T, TEF>(this IEnumerable<TEF> entities) where TEF : class
        {
            var modelType = typeof(T);
            var efType = typeof(TEF);


            if(modelType == typeof(NodeMetaData) && efType == typeof(NODE_MD))
            {
                return ToModelType(entities.Cast<NODE_MD>()).Cast<T>();
            }
            else if(modelType == typeof(Node) && efType == typeof(NODE))
            {
                return ToModelType(entities.Cast<NODE>()).Cast<T>();
            }
            
            return [];
        }

        /// <summary>
        /// The query delegate receives already-mapped models, so every row of the table is read and
        /// the filtering happens in memory.
        /// </summary>
        internal static IEnumerable<T> GetItems<T>(System.Data.Entity.Core.Objects.ObjectContext context, Func<IEnumerable<T>, IEnumerable<T>> query)
        {
            var modelType = typeof(T);

            if(modelType == typeof(NodeMetaData))
            {
                return query(Map<T, NODE_MD>(context.CreateObjectSet<NODE_MD>()));
            }
            else if(modelType == typeof(Node))
            {
                return query(Map<T, NODE>(context.CreateObjectSet<NODE>()));
            }
            return [];
        }

        /// <summary>
        /// Here the id filter is applied to the object set before mapping, so it becomes part of
        /// the store query.
        /// </summary>
        internal static IEnumerable<T> GetItems<T>(System.Data.Entity.Core.Objects.ObjectContext context, IEnumerable<Guid> ids)
        {
            var efType = typeof(T);
            if (efType == typeof(NodeMetaData))
            {
                return Map<T, NODE_MD>(context.CreateObjectSet<NODE_MD>().Where(n => ids.Contains(n.MD_Object_FK)));
            }
            else if (efType == typeof(Node))
            {
                return Map<T, NODE>(context.CreateObjectSet<NODE>().Where(n => ids.Contains(n.OBJ_PK)));
            }

            return [];
        }

        private static IEnumerable<Node> ToModelType(IEnumerable<NODE> nodeMetaDatas)
        {
            return nodeMetaDatas.Select((NODE node) => new Node
            {
                Id = node.OBJ_PK,
                Name = node.OBJ_Key,
                Type = node.OBJ_Type,
            });
        }

        private static IEnumerable<NodeMetaData> ToModelType(IEnumerable<NODE_MD> nodeMetaDatas)
        {
            return nodeMetaDatas.Select((NODE_MD nodeMd) => new NodeMetaData
            {
                Id = nodeMd.MD_PK,
                ObjectId = nodeMd.MD_Object_FK,
                Type = nodeMd.MD_Type,
                Index = nodeMd.MD_Index,
                Data = nodeMd.MD_MetaData,
            });
        }
    }
}
