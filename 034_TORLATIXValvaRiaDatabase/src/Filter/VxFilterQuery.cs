/*
 * Runs a query over T either directly or, once a contains condition is set, as a series of smaller
 * queries that each filter one column against a chunk of at most 200 GUIDs, merging the chunk
 * results in memory. Skip/take paging and optional de-duplication are applied across those chunks.
 * The instance keeps the query, the columns and the GUID list as mutable state, so AppendQuery and
 * SetContainCondition must run before ExecuteQuery, ExecuteKeyQuery or ExecuteRefKeyQuery. When
 * _query holds SECTION or NODE rows, it can also produce predicates that nest it as a sub-query
 * inside filters on related node, section, inspection or observation tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.Filter
{
    /// <summary>
    /// 帮助生成Iqueryable条件语句
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class VxFilterQuery<T>
    {
        #region Field
        /// <summary>
        /// Replaced by AppendQuery and by ExecuteQuery(true), so these changes accumulate over the
        /// instance's lifetime.
        /// </summary>
        private IQueryable<T> _query;

        /// <summary>
        /// Null means no contains condition, and ExecuteQuery and ExecuteRefKeyQuery then run the
        /// query unbatched. SetContainCondition sets it together with _searchGuids.
        /// </summary>
        private List<string> _containsColumns;

        /// <summary>
        /// Cut into chunks of _guidsLimitToCompareInQuery; each chunk becomes a constant list in
        /// its own query.
        /// </summary>
        private List<Guid> _searchGuids;
        /// <summary>
        /// Name of a Guid-typed property on T whose value is used to drop duplicate rows across
        /// chunks in GetValuesUsingPartitioning.
        /// </summary>
        private string _distinctColumn;
        /// <summary>
        /// Chunk size. For example, 450 GUIDs are sent as the ranges 0–199, 200–399 and 400–449.
        /// </summary>
        private readonly int _guidsLimitToCompareInQuery = 200;
        #endregion
        public VxFilterQuery(IQueryable<T> query, string distinctColumn = "")
        {
            _distinctColumn = distinctColumn;
            _query = query;
        }
        
        /// <summary>
        /// The delegate receives the current query and its result replaces it; returning this
        /// allows chained calls.
        /// </summary>
        public VxFilterQuery<T> AppendQuery(Func<IQueryable<T>, IQueryable<T>> func)
        {
            _query = func(_query);
            return this;
        }

        public void SetContainCondition(string column, List<string> guids)
        {
            // Each string is parsed with new Guid(x), so a malformed string raises a
            // FormatException here rather than at execution.
            SetContainCondition(new List<string> { column }, guids.Select(x => new Guid(x)).ToList());
        }
        public void SetContainCondition(string column, List<Guid> guids)
        {
            SetContainCondition(new List<string> { column }, guids);
        }
        /// <summary>
        /// Replaces any earlier condition rather than merging with it. Each column is queried
        /// separately and the results are concatenated, so a row matching on two columns is read
        /// twice unless it is de-duplicated later.
        /// </summary>
        public void SetContainCondition(List<string> columns, List<Guid> guids)
        {
            _containsColumns = columns;
            _searchGuids = guids;
        }

        /// <summary>
        /// Paging only takes effect when both skip and take are zero or more. Otherwise every row
        /// is read.
        /// </summary>
        public List<T> ExecuteQuery(bool distinctResults = true, int skip = -1, int take = -1)
        {
            if (_containsColumns == null)
            {
                IQueryable<T> query = _query;
                if (skip > -1 && take > -1)
                {
                    query = _query.Skip(skip).Take(take);
                }
                if (!distinctResults)
                {
                    return query.ToList();
                }
                // Distinct runs in memory after ToArray, using T's own equality, and only on the
                // page already read.
                return query.ToArray().Distinct().ToList();
            }

            // Resolved by name from _distinctColumn; a null result makes the partitioning count
            // and keep rows without de-duplicating them.
            var propertyInfo = typeof(T).GetProperty(_distinctColumn);
            var result = GetValuesUsingPartitioning(skip, take, _searchGuids, propertyInfo, _guidsLimitToCompareInQuery, _query, _containsColumns);

            // With a distinct column, duplicates were already dropped by key during partitioning;
            // without one, whole-row Distinct in memory is the only de-duplication.
            if (distinctResults && string.IsNullOrWhiteSpace(_distinctColumn))
            {
                return result.Distinct().ToList();
            }
            return result;
        }
        /// <summary>
        /// The rows as ExecuteQuery() reads them; with withNoTrackingOnly the context does not track
        /// them (read-only rows, e.g. for counting).
        /// </summary>
        public List<T> ExecuteQuery(bool withNoTrackingOnly)
        {
            if (withNoTrackingOnly)
            {
                // The call goes through the non-generic IQueryable overload of Entity Framework's
                // AsNoTracking and is cast back. Because it overwrites _query, every later
                // execution on this instance is also untracked.
                _query = (IQueryable<T>)System.Data.Entity.QueryableExtensions.AsNoTracking((IQueryable)_query);
            }
            return ExecuteQuery(true, -1, -1);
        }

        #region 自定义union查询
        /// <summary>
        /// Each builder in this region returns a predicate only when _query's element type matches
        /// the pattern it tests, and null otherwise. The captured query is not materialized; it is
        /// nested as a sub-query inside the returned expression.
        /// </summary>
        public Expression<Func<NODE, bool>> CreateNodeSectionSubQueryPredicate()
        {
            if (_query is IQueryable<SECTION> sectionQuery)
            {
                // A node matches when some section in the query has it as its To or From node. The
                // casts to Guid? match the nullable reference columns.
                return (node) => sectionQuery.Any((section) => section.OBJ_ToNode_REF == (Guid?)node.OBJ_PK
                                                               || section.OBJ_FromNode_REF == (Guid?)node.OBJ_PK);
            }
            return null;
        }
        /// <summary>
        /// Two levels deep: a node inspection matches when its node is an end point of some section
        /// in the query.
        /// </summary>
        public Expression<Func<NODINSP, bool>> CreateNodeInspSectionSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<SECTION> sectionQuery)
            {
                var nodes = context.NODE.AsQueryable();
                return (nodeInsp) => nodes.Any((node) => node.OBJ_PK == nodeInsp.INS_Node_FK
                                                         && (sectionQuery.Any((section) => section.OBJ_ToNode_REF == (Guid?)node.OBJ_PK
                                                                                           || section.OBJ_FromNode_REF == (Guid?)node.OBJ_PK)));
            }
            return null;
        }

        public Expression<Func<SECTION, bool>> CreateSectionNodeSubQueryPredicate()
        {
            if (_query is IQueryable<NODE> nodeQuery)
            {
                // Reverse of CreateNodeSectionSubQueryPredicate: a section matches when either of
                // its end nodes is in the node query.
                return (section) => nodeQuery.Any((node) => section.OBJ_ToNode_REF == (Guid?)node.OBJ_PK
                                                             || section.OBJ_FromNode_REF == (Guid?)node.OBJ_PK);
            }
            return null;
        }
        public Expression<Func<SECINSP, bool>> CreateSecInspNodeSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<NODE> nodeQuery)
            {
                var section = context.SECTION.AsQueryable();
                // A section inspection matches when its own section has a To or From node in the
                // node query.
                return (secInsp) => section.Any((s) => s.OBJ_PK == secInsp.INS_Section_FK
                                                         && (nodeQuery.Any((node) => s.OBJ_ToNode_REF == (Guid?)node.OBJ_PK
                                                                                     || s.OBJ_FromNode_REF == (Guid?)node.OBJ_PK)));
            }
            return null;
        }
        public Expression<Func<SECINSP, bool>> CreateSecInspLateralSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<SECTION> lateralQuery)
            {
                var sections = context.SECTION.AsQueryable();
                var secObs = context.SECOBS.AsQueryable();
                // Two alternatives. Either the inspected section is referenced by some row of
                // lateralQuery through OBJ_Section_REF, or the inspection has an observation whose
                // OBS_LateralSection_REF points at a row of lateralQuery.
                return (secInsp) => sections.Any((s) => s.OBJ_PK == secInsp.INS_Section_FK &&
                                                            (lateralQuery.Any((l) => l.OBJ_Section_REF == s.OBJ_PK))
                                                       ) ||
                                    (secObs.Any((o) => o.OBS_Inspection_FK == secInsp.INS_PK &&
                                                       (lateralQuery.Any((l) => o.OBS_LateralSection_REF == l.OBJ_PK)))
                                     );
            }
            return null;
        }
        public Expression<Func<SECTION, bool>> CreateSectionLateralSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<SECTION> lateralQuery)
            {
                var secInsp = context.SECINSP.AsQueryable();
                var secObs = context.SECOBS.AsQueryable();
                // A section matches when a row of lateralQuery references it directly. It also
                // matches when one of its inspections has an observation that points at a row of
                // lateralQuery.
                return (section) => (lateralQuery.Any((l) => l.OBJ_Section_REF == section.OBJ_PK)) ||
                                    (secInsp.Any((insp) => insp.INS_Section_FK == section.OBJ_PK &&
                                                            (secObs.Any((obs) => obs.OBS_Inspection_FK == insp.INS_PK &&
                                                                                (lateralQuery.Any((l) => obs.OBS_LateralSection_REF == l.OBJ_PK))))
                                     ));
            }
            return null;
        }
        public Expression<Func<SECTION, bool>> CreateLateralSectionSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<SECTION> sectionQuery)
            {
                var secInsp = context.SECINSP.AsQueryable();
                var secObs = context.SECOBS.AsQueryable();
                // Inverse direction: a row matches when its own OBJ_Section_REF is in
                // sectionQuery, or when an observation pointing at it belongs to an inspection of
                // a section in sectionQuery.
                return (lateral) => (sectionQuery.Any((s) => s.OBJ_PK == lateral.OBJ_Section_REF))
                                    ||
                                    (secObs.Any((obs) => obs.OBS_LateralSection_REF == lateral.OBJ_PK &&
                                                         (secInsp.Any((insp) => insp.INS_PK == obs.OBS_Inspection_FK &&
                                                                                (sectionQuery.Any((s) => s.OBJ_PK == insp.INS_Section_FK)))
                                                         ))
                                    );
            }
            return null;
        }
        public Expression<Func<SECINSP, bool>> CreateLatInspSectionSubQueryPredicate(WCUSEREntities context)
        {
            if (_query is IQueryable<SECTION> sectionQuery)
            {
                var secInsp = context.SECINSP.AsQueryable();
                var secObs = context.SECOBS.AsQueryable();
                var sections = context.SECTION.AsQueryable();
                // An inspection matches when its section s has OBJ_Section_REF in sectionQuery. It
                // also matches when s is referenced by an observation whose inspection belongs to
                // a section in sectionQuery.
                return (insp) => (sections.Any((s) => s.OBJ_PK == insp.INS_Section_FK
                                   && (sectionQuery.Any((l) => l.OBJ_PK == s.OBJ_Section_REF) ||
                                       (secObs.Any((obs) => obs.OBS_LateralSection_REF == s.OBJ_PK &&
                                                            (secInsp.Any((i) => i.INS_PK == obs.OBS_Inspection_FK &&
                                                                                (sectionQuery.Any((l) => l.OBJ_PK == i.INS_Section_FK)))))))))
                                    ;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Loops over columns and, within each column, over GUID chunks, executing one query per
        /// chunk. skipped counts rows still to be passed over and taken counts rows still wanted;
        /// both carry across chunks and columns. Example: skip 250 and take 100 with chunk results
        /// of 180 and 120 rows. The first chunk is dropped whole, leaving skipped 70. From the
        /// second, 50 rows are taken, leaving taken 50 and skipped 0.
        /// </summary>
        protected static List<T> GetValuesUsingPartitioning(int skip, int take, IReadOnlyList<Guid> searchGuids, PropertyInfo distinctProperty, int guidsLimitToCompareInQuery, IQueryable<T> query, IReadOnlyList<string> containsColumns)
        {
            Dictionary<Guid, T> distinctDictionary = new Dictionary<Guid, T>();
            var tableResults = new List<T>();
            var resultsOfColumn = new List<T>(guidsLimitToCompareInQuery);
            var skipped = 0;
            // With paging off, int.MaxValue acts as an unlimited take.
            var taken = int.MaxValue;
            if (skip > -1 && take > -1)
            {
                skipped = skip;
                taken = take;
            }
            foreach (string column in containsColumns)
            {
                int index = 0;
                // The loop stops early once taken reaches zero. Since taken is never reset per
                // column, the take limit covers all columns together.
                while (index <= searchGuids.Count && taken > 0)
                {
                    var partialGuids = searchGuids.Skip(index).Take(guidsLimitToCompareInQuery);
                    index += guidsLimitToCompareInQuery;
                    var newQuery = AddCondition(query, column, partialGuids);
                    // Enumerating newQuery here executes the database query for this chunk.
                    resultsOfColumn.AddRange(newQuery);

                    // The whole chunk falls inside the skip window, so it only reduces skipped and
                    // is discarded.
                    if (resultsOfColumn.Count <= skipped)
                    {
                        skipped -= resultsOfColumn.Count;
                        resultsOfColumn.Clear();
                        continue;
                    }
                    // Without a distinct property, skip and take count raw rows, and several chunk
                    // rows can be added at once.
                    if (distinctProperty == null)
                    {

                        if (skipped == 0)
                        {
                            tableResults.AddRange(resultsOfColumn.Take(taken));
                            taken -= Math.Min(resultsOfColumn.Count, taken);
                        }
                        else if (skipped < resultsOfColumn.Count)
                        {
                            tableResults.AddRange(resultsOfColumn.Skip(skipped).Take(taken));
                            taken -= Math.Min(resultsOfColumn.Count - skipped, taken);
                            skipped = 0;
                        }
                    }
                    else
                        foreach (T item in resultsOfColumn)
                        {
                            // In this branch every row past the skip window reduces taken,
                            // duplicates included, but only the first row per key is kept. The
                            // property value is unboxed to Guid, so it must be a non-null Guid.
                            if (skipped == 0)
                            {
                                if (taken > 0)
                                {
                                    Guid result = (Guid)distinctProperty.GetValue(item, null);
                                    if (!distinctDictionary.ContainsKey(result))
                                    {
                                        tableResults.Add(item);
                                        distinctDictionary.Add(result, item);
                                    }

                                    taken--;
                                }
                            }
                            else
                            {
                                skipped--;
                            }
                        }
                    // The buffer is reused for the next chunk, keeping its allocated capacity.
                    resultsOfColumn.Clear();
                }
            }

            return tableResults;
        }

        /// <summary>
        /// 获取所有结果的个数
        /// s重复的key值不计入结果
        /// </summary>
        /// <returns></returns>
        public int GetResultCount()
        {
            // Counts distinct key values, not rows, so rows sharing a key count once.
            var results = ExecuteKeyQuery().Distinct();
            return results.Count();
        }
        /// <summary>
        /// 获取key值在batches中的记录行
        /// </summary>
        /// <returns></returns>
        public List<Guid> ExecuteKeyQuery()
        {
            // The key column is chosen from the query's element type. For any other type it stays
            // empty, and AddProjection then fails with its "Not supported" exception.
            string keyColumn = string.Empty;
            if (_query is IQueryable<SECTION>)
            {
                keyColumn = "OBJ_PK";
            }
            else if (_query is IQueryable<NODE>)
            {
                keyColumn = "OBJ_PK";
            }
            else if (_query is IQueryable<JOBPOS>)
            {
                keyColumn = "POS_PK";
            }
            else if (_query is IQueryable<SECINSP>)
            {
                keyColumn = "INS_PK";
            }
            else if (_query is IQueryable<NODINSP>)
            {
                keyColumn = "INS_PK";
            }
            else if (_query is IQueryable<NODOBS>)
            {
                keyColumn = "OBS_PK";
            }
            else if (_query is IQueryable<SECOBS>)
            {
                keyColumn = "OBS_PK";
            }
            // Runs through the same batched or unbatched logic as ExecuteRefKeyQuery, so a
            // contains condition also limits the keys.
            return ExecuteRefKeyQuery(keyColumn);
        }
        public List<Guid> ExecuteRefKeyQuery(params string[] keyColumns)
        {
            return ExecuteRefKeyQuery(keyColumns.ToList());
        }

        /// <summary>
        /// Returns the union of the distinct non-null values of all the given columns. The order of
        /// the list follows the HashSet and is not defined.
        /// </summary>
        public List<Guid> ExecuteRefKeyQuery(List<string> keyColumns)
        {
            HashSet<Guid> guids = null;
            if (_containsColumns == null)
            {
                IQueryable<T> query = _query;

                foreach (string keyColumn in keyColumns)
                {
                    // Distinct is part of the projected query, so duplicates are removed before
                    // the values are read.
                    var data = AddProjection(query, keyColumn).Distinct();
                    if (guids == null)
                    {
                        guids = new HashSet<Guid>(data);
                    }
                    else
                    {
                        foreach (Guid result in data)
                        {
                            if (!guids.Contains(result))
                            {
                                guids.Add(result);
                            }
                        }
                    }
                }
                return guids.ToList();
            }
            // Batched path: one projection query runs per column, chunk and key column, and the
            // shared set merges all their values. No paging applies here.
            guids = new HashSet<Guid>();
            int count = _searchGuids.Count;
            foreach (string containsColumn in _containsColumns)
            {
                int index = 0;
                while (index <= count)
                {
                    var partialGuids = _searchGuids.Skip(index).Take(_guidsLimitToCompareInQuery);
                    index += _guidsLimitToCompareInQuery;
                    // The chunk filter is built on the current _query, so conditions added by
                    // AppendQuery still apply.
                    var query = AddCondition(_query, containsColumn, partialGuids);
                    foreach (string keyColumn in keyColumns)
                    {
                        foreach (Guid result in AddProjection(query, keyColumn).Distinct())
                        {
                            if (!guids.Contains(result))
                            {
                                guids.Add(result);
                            }
                        }
                    }
                }
            }
            return guids.ToList();
        }
        /// <summary>
        /// Builds x =&gt; chunk.Contains(x.column) and applies it as a Where. An unknown column or
        /// an unsupported member type is rethrown with a generic message, with the cause kept as
        /// the inner exception.
        /// </summary>
        private static IQueryable<T> AddCondition(IQueryable<T> query, string column, IEnumerable<Guid> partialGuids)
        {
            try
            {
                // The same parameter instance must be used for both the member access and the
                // lambda, otherwise the lambda would refer to an unbound parameter.
                ParameterExpression type = GetTypeExpression<T>();
                MemberExpression member = GetMemberExpression<T>(type, column);
                Expression<Func<T, bool>> expression = ConditionGetPredicateExpression<T>(type, member, partialGuids);
                return query.Where(expression);
            }
            catch (Exception ex)
            {
                throw new Exception($"Not supported table or column for additional condition", ex);
            }

        }

        private static IQueryable<T> AddSkipTakeCondition(IQueryable<T> query, int skip, int take)
        {
            try
            {
                // Any exception from Skip or Take is rethrown with both values in the message.
                return query.Skip(skip).Take(take);
            }
            catch (Exception ex)
            {
                throw new Exception($"Cannot skip {skip} and take {take} records from query", ex);
            }

        }

        private static ParameterExpression GetTypeExpression<TSource>()
        {
            return Expression.Parameter(typeof(TSource));
        }

        private static MemberExpression GetMemberExpression<TSource>(ParameterExpression type, string column)
        {
            return Expression.Property(type, column);
        }

        private static Expression<Func<TSource, bool>> ProjectionGetPredicateExpression<TSource>(ParameterExpression type, MemberExpression member)
        {
            // Builds x => x.column.HasValue, which AddProjection uses to drop nulls before
            // converting a Guid? column to Guid.
            return Expression.Lambda<Func<TSource, bool>>(Expression.Property(member, "HasValue"), type);
        }

        public static Expression<Func<TSource, bool>> ConditionGetPredicateExpression<TSource>(ParameterExpression type, MemberExpression member, IEnumerable<Guid> guids)
        {
            // For a Guid? column the comparison uses .Value, so the call to
            // Enumerable.Contains<Guid> type-checks; a plain Guid column is used as is.
            var property = member.Type == typeof(Guid?) ? Expression.Property(member, "Value") : member;
            // The chunk is embedded as a constant, so the provider sees a fixed list of at most
            // one chunk's values.
            ConstantExpression expression = Expression.Constant(guids);
            return Expression.Lambda<Func<TSource, bool>>(Expression.Call(typeof(Enumerable), "Contains", new Type[]
            {
                typeof(Guid)
            }, new Expression[]
            {
                expression,
                property
            }), type);
        }

        private static Expression<Func<TSource, Guid>> ProjectionGetSelectExpression<TSource>(ParameterExpression type, MemberExpression member)
        {
            // Converting a Guid? member to Guid would fail on null values, which is why
            // AddProjection filters them out first for nullable columns.
            return Expression.Lambda<Func<TSource, Guid>>(Expression.Convert(member, typeof(Guid)), type);
        }

        private static IQueryable<Guid> AddProjection(IQueryable<T> query, string column)
        {
            try
            {
                ParameterExpression type = GetTypeExpression<T>();
                MemberExpression member = GetMemberExpression<T>(type, column);
                Expression<Func<T, Guid>> expression = ProjectionGetSelectExpression<T>(type, member);
                // For a nullable column, rows with a null value are filtered out, so they never
                // reach the conversion and are absent from the key results.
                if (member.Type == typeof(Guid?))
                {
                    Expression<Func<T, bool>> predicate = ProjectionGetPredicateExpression<T>(type, member);
                    return query.Where(predicate).Select(expression);
                }

                return query.Select(expression);
            }
            catch (Exception ex)
            {
                throw new Exception($"Not supported table or column for add projection", ex);
            }

        }
    }
}
