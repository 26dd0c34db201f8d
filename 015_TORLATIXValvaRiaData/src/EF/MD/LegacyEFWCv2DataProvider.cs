/*
 * Serves node and node-metadata data to the WCv2 business layer from a legacy Entity Framework
 * ObjectContext. Instance reads go through LegacyEFMapper, and ExecuteProviderQuery lets callers
 * compose a query on the raw entity set. Two static helpers work on a WCUSEREntities context. One
 * gathers imported geometry by running the GetImportedGeometry feature over a business context
 * built on this provider. The other compares that geometry with each node's shape to reset and set
 * the flag.
 */
using System.Data.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.Logs;
using CalveFen.Business;
using CalveFen.Business.Features;
using CalveFen.Business.Features.Nodes;
using CalveFen.Data;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;

namespace TORLATIX.ValvaRia.Data.EF.MD
{
    
    public class LegacyEFWCv2DataProvider : IWCv2DataProvider
    {
        /// <summary>
        /// Called again for every read; the provider neither caches nor disposes the context it
        /// gets back.
        /// </summary>
        private readonly Func<ObjectContext> _contextReceiver;
        private static readonly ILogger _logger= Logger.Get<LegacyEFWCv2DataProvider>(VXComponent.Database);

        /// <summary>
        /// The flag is first cleared on the flagged nodes of nodePks (on every flagged node when
        /// none are given), and only then set again where a difference is found. Reversing these
        /// two steps would wipe out the new flags.
        /// </summary>
        public static void UpdateNodeImportedGeometryModifiedFlag(WCUSEREntities userContext,
            IEnumerable<Guid> nodePks)
        {
            // An empty list counts as none given, so passing no keys clears and re-checks every
            // node.
            var hasNodePks = nodePks != null && nodePks.Any();
            //Clear
            var clearSql = "UPDATE NODE SET OBJ_Control = OBJ_Control & ~0x200 WHERE NOT OBJ_Control IS NULL AND (OBJ_Control & 0x200) = 0x200";
            // Keys are deduplicated and sent in groups of 1000 as numbered store parameters; e.g.
            // 2,500 keys give three commands with 1000, 1000 and 500 placeholders {0}, {1} and so
            // on.
            if (hasNodePks)
                nodePks.Distinct().Chunk(1000).ToList().ForEach(pkChunk => userContext.ExecuteStoreCommand(
                    clearSql + " AND OBJ_PK IN (" + string.Join(",", pkChunk.Select((_, i) => "{" + i + "}")) + ")", pkChunk.Cast<object>().ToArray()));
            else
                userContext.ExecuteStoreCommand(clearSql);
            // Only nodes that have metadata of type 3 can be flagged; their ids are read once and
            // split into batches of 5000.
            var nodeIds = (hasNodePks
                    ? userContext.NODE_MD.Where(t => t.MD_Type == 3 && nodePks.Contains(t.MD_Object_FK))
                    : userContext.NODE_MD.Where(t => t.MD_Type == 3))
                .Select(t => t.MD_Object_FK)
                .Distinct().ToHashSet().Chunk(5000).ToList();

            // SaveChanges runs once per batch, and only when at least one node in that batch was
            // marked.
            nodeIds.ForEach(chunk =>
            {
                var hasChanges = false;
                var importedNodeShapes = 
                    GetNodesImportedGeometryData(userContext, chunk)
                        .ToDictionary(t => t.Id, t => t.ShapeWkt);
                userContext.NODE.Where(t => chunk.Contains(t.OBJ_PK)).ToList().ForEach(node =>
                {
                    // A node with no imported shape is left unmarked; the WKT strings are compared
                    // as text, so a difference in formatting alone also counts as a change.
                    if (importedNodeShapes.TryGetValue(node.OBJ_PK, out var shape) &&
                        node.OBJ_Shape_WKT != shape)
                    {
                        hasChanges = true;
                        node.V_OBJ_ImportedShapeModified = true;
                    }
                });
                if (hasChanges)
                    userContext.SaveChanges();
            });
        }

        public static IEnumerable<CalveFen.Data.Model.MetaData.Geometry.AssetGeometry> GetNodesImportedGeometryData(
            WCUSEREntities userContext, IEnumerable<Guid> nodePks)
        {
            var hasNodePks = nodePks != null && nodePks.Any();
            var nodeIds = (hasNodePks
                    ? userContext.NODE_MD.Where(t => t.MD_Type == 3 && nodePks.Contains(t.MD_Object_FK))
                    : userContext.NODE_MD.Where(t => t.MD_Type == 3))
                .Select(t => t.MD_Object_FK)
                .Distinct().ToHashSet();
            // The provider wraps the caller's own context, so the feature reads through the same
            // WCUSEREntities instance.
            var mainUncheckedWCv2Context = new WCv2BusinessContext(
                new WCv2DataContext(new LegacyEFWCv2DataProvider(()=>userContext)), new JsonService());
            mainUncheckedWCv2Context.AddFeatureAdapter(new NodeFeatures());
            string message = null;
            object data = null;
            // As an iterator, none of this runs until the result is enumerated; if the feature
            // fails or returns another data type, nothing is yielded.
            if (mainUncheckedWCv2Context.Nodes
                    .ExecuteProviderQuery<NODE>(
                        baseQuery => baseQuery.Where(t => nodeIds.Contains(t.OBJ_PK)))
                    .TryRunFeature(typeof(GetImportedGeometry), ref message, ref data) &&
                data is IEnumerable<CalveFen.Data.Model.MetaData.Geometry.AssetGeometry> nodeShapes)
            {
                foreach (var shapeData in nodeShapes)
                {
                    yield return shapeData;
                }
            }
        }
        
        public LegacyEFWCv2DataProvider(Func<ObjectContext> contextReceiver)
        {
            _contextReceiver = contextReceiver;
        }
        public bool CanExecuteProviderQueries => true;
        /// <summary>
        /// The expression is compiled and applied to an untracked object set, and the mapped rows
        /// are copied into a list so the store query runs before returning; a null context or any
        /// exception is logged and gives an empty result.
        /// </summary>
        public IEnumerable<T> ExecuteProviderQuery<T, TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression)
            where T : WCv2DataModel
            where TProvider : class 
        {
            if (_contextReceiver() is not { } context)
            {
                _logger.Error($"{nameof(_contextReceiver)} didn't returned a context instance");
                return Enumerable.Empty<T>();
            }
            try
            {
                return  GetData(MergeOption.NoTracking, providerQueryExpression.Compile()).Map<T,TProvider>().ToList();
            }
            catch (Exception e)
            {
                _logger.Exception(e);
            }
            return Enumerable.Empty<T>();
        }

        private IQueryable<TEF> CreateQueryable<TEF>(MergeOption mergeOption) where TEF:class
        {
            var query = _contextReceiver().CreateObjectSet<TEF>();
            query.MergeOption = mergeOption;
            return query;
        }

        /// <summary>
        /// ToArray buffers every row before the first yield, so the store query has finished before
        /// any row is handed on.
        /// </summary>
        private IEnumerable<TEF> GetData<TEF>( MergeOption mergeOption, Func<IQueryable<TEF>, IQueryable<TEF>> query) where TEF : class
        {
            foreach (var row in query(CreateQueryable<TEF>(MergeOption.NoTracking)).ToArray())
            {
                yield return row;
            }
        }
        

        /// <summary>
        /// Ids are sent 1000 per query, and each chunk gets the context afresh from the delegate.
        /// </summary>
        public IEnumerable<T> GetItems<T>(IEnumerable<Guid> ids) where T : WCv2DataModel
        {
            foreach (var idChunk in ids.Chunk(1000))
            {
                foreach (var t in LegacyEFMapper.GetItems<T>(_contextReceiver(), idChunk))
                    yield return t;
            }
        }

        /// <summary>
        /// The compiled query filters in memory over every mapped row of the set.
        /// </summary>
        public IEnumerable<T> GetItems<T>(Expression<Func<IEnumerable<T>, IEnumerable<T>>> query) where T : WCv2DataModel
        {
            return LegacyEFMapper.GetItems(_contextReceiver(), query.Compile());
        }

        public IEnumerable<T> GetItems<T>() where T : WCv2DataModel
        {
            return LegacyEFMapper.GetItems<T>(_contextReceiver(), t=>t.Where(x=>true));
        }
    }
}
