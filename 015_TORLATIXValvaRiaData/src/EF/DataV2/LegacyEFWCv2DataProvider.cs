/*
 * Implements IWCv2DataProvider over an EF ObjectContext that a delegate supplies on each call.
 * ExecuteProviderQuery and Find compose the caller's expression onto a NoTracking queryable and
 * run it inside TryExecuteOnContext, which logs failures and turns them into empty results. The
 * GetItems overloads go straight to LegacyEFMapper, with no such guard. The static helpers wrap a
 * WCUSEREntities context in a WCv2DataContext built on this provider. Through it they reach the
 * business layer for section search and for maintaining the imported-geometry-modified flag on
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core.Logs;
using CalveFen.Business;
using CalveFen.Business.Collections;
using CalveFen.Business.Features;
using CalveFen.Business.Features.Nodes;
using CalveFen.Business.Model;
using CalveFen.Data;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.MetaData.Geometry;

namespace TORLATIX.ValvaRia.Data.EF.DataV2
{
    public class LegacyEFWCv2DataProvider : IWCv2DataProvider
    {
        /// <summary>
        /// Invoked anew by every operation, including once in TryExecuteOnContext only for the null
        /// check and again when the query is built.
        /// </summary>
        private readonly Func<ObjectContext> _contextReceiver;

        private static readonly ILogger _logger = Logger.Get<LegacyEFWCv2DataProvider>(VXComponent.Other);

        /// <summary>
        /// The provider's receiver always returns the supplied userContext, so business-layer
        /// queries run on the same context the static helpers use.
        /// </summary>
        private static WCv2DataContext CreateDataContext(WCUSEREntities userContext)
        {
            return new WCv2DataContext(new LegacyEFWCv2DataProvider(() => userContext));

        }

        /// <summary>
        /// First clears bit 0x200 of OBJ_Control on the given nodes (every node when none are given), then sets the
        /// imported-shape-modified flag only on nodes whose current WKT differs from their imported
        /// geometry. A null or empty nodePks checks every node that has geometry metadata.
        /// </summary>
        public static void UpdateNodeImportedGeometryModifiedFlag(WCUSEREntities userContext, IEnumerable<Guid> nodePks)
        {
            // Only rows with a non-null OBJ_Control that currently has the bit set are touched.
            var clearFlagsSql = @"UPDATE NODE SET OBJ_Control = OBJ_Control & ~0x200 WHERE NOT OBJ_Control IS NULL AND (OBJ_Control & 0x200) = 0x200";
            // Runs directly against the store, limited to nodePks when given, and is
            // not part of the later SaveChanges.
            if (nodePks?.Any() == true)
            {
                // Ids are de-duplicated and sent in groups of 1000. For a chunk of three ids,
                // placeholders becomes "{0},{1},{2}", and the ids are passed as the matching
                // store-command parameters.
                foreach (var pkChunk in nodePks.Distinct().Chunk(1000))
                {
                    var placeholders = string.Join(",", pkChunk.Select((_, i) => "{" + i + "}"));
                    userContext.ExecuteStoreCommand(clearFlagsSql + " AND OBJ_PK IN (" + placeholders + ")", pkChunk.Cast<object>().ToArray());
                }
            }
            else
            {
                userContext.ExecuteStoreCommand(clearFlagsSql);
            }

            // Only nodes that own Geometry metadata can receive the flag, narrowed to nodePks when
            // any are given.
            var nodeMetaDataIdset = nodePks?.Any() == true
                ? userContext.NODE_MD.Where(t => t.MD_Type == (int)NodeMetaDataType.Geometry && nodePks.Contains(t.MD_Object_FK)).Select(t => t.MD_Object_FK).Distinct().ToHashSet()
                : userContext.NODE_MD.Where(t => t.MD_Type == (int)NodeMetaDataType.Geometry).Select(t => t.MD_Object_FK).Distinct().ToHashSet();

            // Each chunk of up to 5000 ids loads its imported geometry, then the tracked NODE
            // entities, and compares WKT. Nodes without an imported entry, or with an equal WKT,
            // are left unchanged.
            foreach(var chunk in nodeMetaDataIdset.Chunk(chunkSize: 5000).ToList())
            {
                var hasChanges = false;
                // ToDictionary throws if two geometries share an Id.
                var importedNodeShapes = GetNodesImportedGeometryData(userContext, chunk).ToDictionary(t => t.Id, t => t.ShapeWkt);

                userContext.NODE.Where(t => chunk.Contains(t.OBJ_PK)).ToList().ForEach(node =>
                {
                    if (importedNodeShapes.TryGetValue(node.OBJ_PK, out var importedNodeWkt) && node.OBJ_Shape_WKT != importedNodeWkt)
                    {
                        hasChanges = true;
                        node.V_OBJ_ImportedShapeModified = true;
                    }
                });



                // Each chunk is saved on its own, so chunks saved earlier stay saved if a later
                // chunk fails.
                if (hasChanges)
                {
                    userContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// As an iterator, nothing here runs until enumeration. It rebuilds the geometry-owning id
        /// set, queries those nodes through a business context with NodeFeatures registered, and
        /// yields the GetImportedGeometry result. It yields nothing if the feature does not run or
        /// returns another type.
        /// </summary>
        public static IEnumerable<AssetGeometry> GetNodesImportedGeometryData(WCUSEREntities userContext, IEnumerable<Guid> nodePks)
        {
            var nodeMetaDataIdset = nodePks?.Any() == true
                ? userContext.NODE_MD.Where(t => t.MD_Type == (int)NodeMetaDataType.Geometry && nodePks.Contains(t.MD_Object_FK)).Select(t => t.MD_Object_FK).Distinct().ToHashSet()
                : userContext.NODE_MD.Where(t => t.MD_Type == (int)NodeMetaDataType.Geometry).Select(t => t.MD_Object_FK).Distinct().ToHashSet();


            var businessContext = new WCv2BusinessContext(CreateDataContext(userContext), new JsonService());

            businessContext.AddFeatureAdapter(new NodeFeatures());

            var nodes = businessContext.Nodes.ExecuteProviderQuery<NODE>(baseQuery => baseQuery.Where(node => nodeMetaDataIdset.Contains(node.OBJ_PK)));

            if(nodes.TryRunFeature(typeof(GetImportedGeometry), out _, out var result) && result is IEnumerable<AssetGeometry> geometries)
            {
                foreach(var geometry in geometries)
                {
                    yield return geometry;
                }
            }
        }

        /// <summary>
        /// Returns ids of sections whose OBJ_Deleted is null and whose OBJ_Key matches searchText,
        /// as decided by the dataset's Find.
        /// </summary>
        public static IEnumerable<Guid> SearchSectionsWithName(WCUSEREntities userContext, string searchText)
        {

            var dataset = CreateDataContext(userContext).GetDataSet<Section>();

            return dataset.NewQuery<SECTION>(baseQuery => baseQuery.Where(t => t.OBJ_Deleted == null))
                .Find(searchText, ["OBJ_Key"]);
        }

        public LegacyEFWCv2DataProvider(Func<ObjectContext> contextReceiver)
        {
            _contextReceiver = contextReceiver;
        }

        public bool CanExecuteProviderQueries => true;

        /// <summary>
        /// Returns false with a default result when the receiver yields null or the action throws;
        /// both cases are logged, and no exception is rethrown.
        /// </summary>
        private bool TryExecuteOnContext<T>(Func<T> action, out T result)
        {
            result = default;
            if (_contextReceiver() == null)
            {
                _logger.Error($"{nameof(_contextReceiver)} didn't returned a context instance");
                return false;
            }
            try
            {

                result = action();
                return true;
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }

            return false;
        }

        public IEnumerable<T> ExecuteProviderQuery<T, TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression) where T : WCv2DataModel
            where TProvider : class
        {
            // The compiled expression is applied to an IQueryable, so EF still translates it.
            // ToList forces execution inside the try so store errors are caught here, and
            // NoTracking leaves the returned entities unattached.
            if (TryExecuteOnContext(() => GetData(MergeOption.NoTracking, providerQueryExpression.Compile()).Map<T, TProvider>().ToList(), out var result))
            {
                return result;
            }
            return Enumerable.Empty<T>();
        }

        public IEnumerable<Guid> Find<T, TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression, string searchText, IEnumerable<string> searchFields) where T : WCv2DataModel where TProvider : class
        {
            if (TryExecuteOnContext(() => Find(MergeOption.NoTracking, providerQueryExpression.Compile(), searchText, searchFields), out var result))
            {
                return result;
            }
            return Enumerable.Empty<Guid>();
        }

        /// <summary>
        /// Sets MergeOption on the object set itself, so it applies to queries composed from this
        /// queryable.
        /// </summary>
        private IQueryable<TEF> CreateQueryable<TEF>(MergeOption mergeOption) where TEF : class
        {
            ObjectSet<TEF> objectSet = _contextReceiver().CreateObjectSet<TEF>();
            objectSet.MergeOption = mergeOption;
            return objectSet.AsQueryable();
        }

        /// <summary>
        /// ToArray runs the query at the first enumeration, so database errors surface there.
        /// </summary>
        private IEnumerable<TEF> GetData<TEF>(MergeOption mergeOption, Func<IQueryable<TEF>, IQueryable<TEF>> query) where TEF : class
        {
            foreach (var item in query(CreateQueryable<TEF>(mergeOption)).ToArray())
            {
                yield return item;
            }
        }

        /// <summary>
        /// The composed queryable, not materialized rows, is handed to EFSearchHelper.
        /// </summary>
        private IEnumerable<Guid> Find<TEF>(MergeOption mergeOption, Func<IQueryable<TEF>, IQueryable<TEF>> query, string searchText, IEnumerable<string> searchFields) where TEF : class
        {
            return EFSearchHelper.Find(query(CreateQueryable<TEF>(mergeOption)), searchText, searchFields);
        }

        public IEnumerable<T> GetItems<T>(IEnumerable<Guid> ids) where T : WCv2DataModel
        {
            // Chunks of 1000 cap the size of each id filter. The context is fetched per chunk as
            // enumeration proceeds.
            foreach(var chunk in ids.Chunk(1000))
            {
                foreach (var item in LegacyEFMapper.GetItems<T>(_contextReceiver(), chunk))
                {
                    yield return item;
                }
            }
            
        }

        public IEnumerable<T> GetItems<T>(Expression<Func<IEnumerable<T>, IEnumerable<T>>> query) where T : WCv2DataModel
        {
            // Filtering runs over mapped models in memory. Errors propagate to the caller because
            // TryExecuteOnContext is not used.
            return LegacyEFMapper.GetItems(_contextReceiver(), query.Compile());
        }

        public IEnumerable<T> GetItems<T>() where T : WCv2DataModel
        {
            // The always-true filter returns every mapped row of the type's table.
            return LegacyEFMapper.GetItems<T>(_contextReceiver(), t => t.Where(x => true));
        }
    }
}
